/*
 * Declares the dual COM interface for connecting to, disconnecting from and configuring a device.
 * Members are bound by declaration order in the vtable and by DispId over IDispatch, so neither
 * may change.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("CB3BF65E-0816-482A-BB11-64AF1E837812")]
	public interface ISimpleDevice
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Connect();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Disconnect();

		/// <summary>
		/// The name is passed as a COM BSTR, and the object parameters below are passed as
		/// VARIANTs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void LoadPreferences([In][MarshalAs(UnmanagedType.BStr)] string PreferencesName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void WriteActions([In][MarshalAs(UnmanagedType.Struct)] object varActions);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void WriteImages([In][MarshalAs(UnmanagedType.Struct)] object varImages);
	}
}
