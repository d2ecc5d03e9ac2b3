/*
 * Handler signature for sensor input events, which carry no arguments.
 */
using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	[ComVisible(false)]
	public delegate void _ISensorEvents_SensorInputEventHandler();
}
