/*
 * Wraps a creatable COM class so .NET code can create it with new and ask it, through ITDxInfo,
 * for a revision string returned as a COM BSTR.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	[ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("1A960ECE-0E57-4A68-B694-8373114F1FF4")]
	public class BriteZaInfoClass : ITDxInfo, BriteZaInfo
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string RevisionNumber();
	}
}
