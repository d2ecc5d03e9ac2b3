using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	/// <summary>
	/// Managed face of _ISensorEvents. The attribute tells the runtime which provider to create
	/// when a program subscribes.
	/// </summary>
	[ComEventInterface(typeof(_ISensorEvents), typeof(_ISensorEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _ISensorEvents_Event
	{
		event _ISensorEvents_SensorInputEventHandler SensorInput;
	}
}
