/*
 * Declares the dispatch-only event interface for sensor input, invoked through IDispatch with
 * DispId 1 and no arguments.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("E6929A4A-6F41-46C6-9252-A8CC53472CB1")]
	public interface _ISensorEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void SensorInput();
	}
}
