// Stand-in for UnityEngine.Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool enabledField = true;
		// OnEnable was sent and OnDisable not yet; such a behaviour gets Start and Update.
		internal bool live;
		internal bool started;

		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField == value)
					return;
				enabledField = value;
				if (Host.hold > 0 || !gameObject.activeInHierarchy)
					return;
				if (value)
				{
					Host.Wake(this);
					Host.Enable(this);
				}
				else
					Host.Disable(this);
			}
		}
	}
}
