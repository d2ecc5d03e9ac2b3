/*
 * Declares the dispatch-only event interface a device calls back on. DispId 1 reports a device
 * change with an int argument, and DispId 2 reports an action by string Id and pressed flag.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("8FE3A216-E235-49A6-9136-F9D81FDADEF5"), ComImport]
	public interface _ISimpleDeviceEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void DeviceChange([In] int reserved);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void ActionExecute([In][MarshalAs(UnmanagedType.BStr)] string Id, [In] bool pressed);
	}
}
