using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	/// <summary>
	/// The type a program creates: new BriteZaInfo() makes a BriteZaInfoClass.
	/// </summary>
	[ComImport, CoClass(typeof(BriteZaInfoClass)), Guid("00612962-8FB6-47B2-BF98-4E8C0FF5F559")]
	public interface BriteZaInfo : ITDxInfo
	{
	}
}
