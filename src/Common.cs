namespace NinjaMission {

	public class Common {

		// One status per power-up; the older Android save holds exactly 8.
		public static int[] powerUpsStatus = new int[8];
	}
}
