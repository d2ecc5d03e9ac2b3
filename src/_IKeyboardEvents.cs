/*
 * Declares the dispatch-only event interface the COM keyboard calls back on. Calls arrive through
 * IDispatch::Invoke, so DispIds 1 and 2, not declaration order, select KeyDown and KeyUp.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("6B6BB0A8-4491-40CF-B1A9-C15A801FE151")]
	public interface _IKeyboardEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void KeyDown([In] int keyCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void KeyUp([In] int keyCode);
	}
}
