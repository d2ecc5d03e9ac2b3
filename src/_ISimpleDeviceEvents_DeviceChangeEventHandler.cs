/*
 * Handler signature for DeviceChange, receiving the int argument the device sends.
 */
using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	[ComVisible(false)]
	public delegate void _ISimpleDeviceEvents_DeviceChangeEventHandler([In] int reserved);
}
