using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	/// <summary>
	/// Managed face of _ISimpleDeviceEvents. The attribute tells the runtime which provider to
	/// create when a program subscribes.
	/// </summary>
	[ComEventInterface(typeof(_ISimpleDeviceEvents), typeof(_ISimpleDeviceEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _ISimpleDeviceEvents_Event
	{
		event _ISimpleDeviceEvents_DeviceChangeEventHandler DeviceChange;

		event _ISimpleDeviceEvents_ActionExecuteEventHandler ActionExecute;
	}
}
