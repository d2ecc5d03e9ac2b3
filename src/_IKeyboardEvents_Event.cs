using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	/// <summary>
	/// Managed face of _IKeyboardEvents. The attribute tells the runtime which provider to create
	/// when a program subscribes.
	/// </summary>
	[ComEventInterface(typeof(_IKeyboardEvents), typeof(_IKeyboardEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _IKeyboardEvents_Event
	{
		event _IKeyboardEvents_KeyDownEventHandler KeyDown;

		event _IKeyboardEvents_KeyUpEventHandler KeyUp;
	}
}
