/*
 * Receives SensorInput calls from COM and invokes the stored delegate if one is set. The provider
 * assigns the delegate and cookie after Advise.
 */
using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _ISensorEvents_SinkHelper : _ISensorEvents
	{
		public _ISensorEvents_SensorInputEventHandler m_SensorInputDelegate;
		public int m_dwCookie;

		public void SensorInput()
		{
			if (this.m_SensorInputDelegate != null)
			{
				this.m_SensorInputDelegate();
			}
		}

		internal _ISensorEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_SensorInputDelegate = null;
		}
	}
}
