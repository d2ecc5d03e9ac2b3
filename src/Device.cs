using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	/// <summary>
	/// The type a program creates: new Device() makes a DeviceClass, whose events come through
	/// _ISimpleDeviceEvents_Event.
	/// </summary>
	[ComImport, CoClass(typeof(DeviceClass)), Guid("CB3BF65E-0816-482A-BB11-64AF1E837812")]
	public interface Device : ISimpleDevice, _ISimpleDeviceEvents_Event
	{
	}
}
