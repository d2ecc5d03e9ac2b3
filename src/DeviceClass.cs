/*
 * Wraps a creatable COM device object. Constructing it creates the COM instance, and its method
 * calls go through ISimpleDevice. Its two events are fed by the _ISimpleDeviceEvents source
 * interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	[Guid("82C5AB54-C92C-4D52-AAC5-27E25E22604C"), ComSourceInterfaces(typeof(_ISimpleDeviceEvents)), ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class DeviceClass : ISimpleDevice, Device, _ISimpleDeviceEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Connect();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Disconnect();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void LoadPreferences([In][MarshalAs(UnmanagedType.BStr)] string PreferencesName);

		/// <summary>
		/// The argument is marshaled as a COM VARIANT, so any object that converts to one can be
		/// passed. The DispIds on these methods match those declared in ISimpleDevice.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void WriteActions([In][MarshalAs(UnmanagedType.Struct)] object varActions);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void WriteImages([In][MarshalAs(UnmanagedType.Struct)] object varImages);

		public virtual extern event _ISimpleDeviceEvents_DeviceChangeEventHandler DeviceChange;

		public virtual extern event _ISimpleDeviceEvents_ActionExecuteEventHandler ActionExecute;
	}
}
