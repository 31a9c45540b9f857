// Stand-in for Unity Analytics (UnityEngine.Analytics): CustomEvent writes the event and its values as
// one line instead of sending them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }

	public static class Analytics
	{
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			string values = eventData == null ? "" : string.Join(", ", eventData.Select(kv => kv.Key + "=" + kv.Value));
			Host.Write("Analytics: " + customEventName + " {" + values + "}");
			return AnalyticsResult.Ok;
		}
	}
}
