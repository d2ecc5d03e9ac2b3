/*
 * Wraps the COM keyboard object so .NET code can query key labels, names and state, and subscribe
 * to KeyDown and KeyUp. Method calls are forwarded to the COM instance under the same DispIds
 * declared in IKeyboard.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	/// <summary>
	/// Creatable, aggregatable COM class. Key events reach .NET through the
	/// _IKeyboardEvents source interface.
	/// </summary>
	[Guid("25BBE090-583A-4903-A61B-D0EC629AC4EC"), ComSourceInterfaces(typeof(_IKeyboardEvents)), ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FAggregatable)]
	public class KeyboardClass : IKeyboard, Keyboard, _IKeyboardEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetKeyLabel([In] int key);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetKeyName([In] int key);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern bool IsKeyDown([In] int key);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern bool IsKeyUp([In] int key);

		/// <summary>
		/// Subscribing hooks the handler to the COM object's _IKeyboardEvents connection point, and
		/// the handler receives the key code as an int.
		/// </summary>
		public virtual extern event _IKeyboardEvents_KeyDownEventHandler KeyDown;

		public virtual extern event _IKeyboardEvents_KeyUpEventHandler KeyUp;
	}
}
