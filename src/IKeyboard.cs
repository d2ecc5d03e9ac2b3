/*
 * Declares the dual COM interface for reading the label, name and up or down state of an integer
 * key. Because it is imported and dual, members must keep both their declaration order and their
 * DispIds to line up with the COM vtable and IDispatch.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("D6F968E7-2993-48D7-AF24-8B602D925B2C")]
	public interface IKeyboard
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetKeyLabel([In] int key);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetKeyName([In] int key);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		bool IsKeyDown([In] int key);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		bool IsKeyUp([In] int key);
	}
}
