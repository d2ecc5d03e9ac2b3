/*
 * Receives _IKeyboardEvents calls from COM and forwards each one to the delegate stored for it,
 * skipping any event whose delegate is null. The provider fills in the cookie and a single
 * delegate after creating the sink.
 */
using System.Runtime.InteropServices;

namespace BriteZa.TelvoTo
{
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IKeyboardEvents_SinkHelper : _IKeyboardEvents
	{
		public _IKeyboardEvents_KeyDownEventHandler m_KeyDownDelegate;
		public _IKeyboardEvents_KeyUpEventHandler m_KeyUpDelegate;
		public int m_dwCookie;

		public void KeyDown(int keyCode)
		{
			if (this.m_KeyDownDelegate != null)
			{
				this.m_KeyDownDelegate(keyCode);
			}
		}

		public void KeyUp(int keyCode)
		{
			if (this.m_KeyUpDelegate != null)
			{
				this.m_KeyUpDelegate(keyCode);
			}
		}

		internal _IKeyboardEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_KeyDownDelegate = null;
			this.m_KeyUpDelegate = null;
		}
	}
}
