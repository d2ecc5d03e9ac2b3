/*
 * Handler signature for ActionExecute; the Id arrives marshaled from a COM BSTR.
 */
using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	[ComVisible(false)]
	public delegate void _ISimpleDeviceEvents_ActionExecuteEventHandler([In][MarshalAs(UnmanagedType.BStr)] string Id, [In] bool pressed);
}
