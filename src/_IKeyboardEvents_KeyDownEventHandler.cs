/*
 * Handler signature for KeyDown events; it receives the key code reported by the COM keyboard.
 */
using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	[ComVisible(false)]
	public delegate void _IKeyboardEvents_KeyDownEventHandler([In] int keyCode);
}
