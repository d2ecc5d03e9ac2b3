/*
 * Declares a dual COM interface with one call, which returns a revision string marshaled from a
 * COM BSTR.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("00612962-8FB6-47B2-BF98-4E8C0FF5F559")]
	public interface ITDxInfo
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string RevisionNumber();
	}
}
