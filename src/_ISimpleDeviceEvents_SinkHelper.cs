/*
 * Receives _ISimpleDeviceEvents calls from COM and forwards each one to its delegate when that
 * delegate is set, ignoring the other event. The provider assigns one delegate and the cookie
 * after creating the sink.
 */
using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _ISimpleDeviceEvents_SinkHelper : _ISimpleDeviceEvents
	{
		public _ISimpleDeviceEvents_DeviceChangeEventHandler m_DeviceChangeDelegate;
		public _ISimpleDeviceEvents_ActionExecuteEventHandler m_ActionExecuteDelegate;
		public int m_dwCookie;

		public void DeviceChange(int reserved)
		{
			if (this.m_DeviceChangeDelegate != null)
			{
				this.m_DeviceChangeDelegate(reserved);
			}
		}

		public void ActionExecute(string Id, bool pressed)
		{
			if (this.m_ActionExecuteDelegate != null)
			{
				this.m_ActionExecuteDelegate(Id, pressed);
			}
		}

		/// <summary>
		/// Internal, so only this assembly creates sinks. The fields start at zero and null until
		/// the provider fills them.
		/// </summary>
		internal _ISimpleDeviceEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_DeviceChangeDelegate = null;
			this.m_ActionExecuteDelegate = null;
		}
	}
}
