/*
 * Connects .NET KeyDown and KeyUp handlers to a COM object's connection point. Each subscription
 * creates its own sink helper, advises it, and keeps it with its cookie in one shared list.
 * Removal finds the matching sink, unadvises it and drops it. The connection point is looked up on
 * the first subscription and released when the last sink goes, and every method touching this
 * state locks the provider itself.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace BriteZa.TelvoTo
{
	internal sealed class _IKeyboardEvents_EventProvider : _IKeyboardEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds the sinks of both events. It is null before the first subscription and again after
		/// the last removal.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			// The connection point is located by the GUID built from these bytes. If the lookup
			// throws, m_ConnectionPoint stays null, so the next subscription calls Init again.
			Guid guid = new Guid(new byte[]
			{
				168,
				176,
				107,
				107,
				145,
				68,
				207,
				64,
				177,
				169,
				193,
				90,
				128,
				31,
				225,
				81
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out IConnectionPoint connectionPoint);
			this.m_ConnectionPoint = connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public void add_KeyDown(_IKeyboardEvents_KeyDownEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				// A fresh sink per handler gives each subscription its own cookie. A KeyDown sink
				// also receives KeyUp calls, but ignores them because its KeyUp delegate is null.
				_IKeyboardEvents_SinkHelper sinkHelper = new _IKeyboardEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(sinkHelper, out int cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_KeyDownDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_KeyDown(_IKeyboardEvents_KeyDownEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					// Count is read before RemoveAt, so a value of 1 means the list is now empty.
					// Example: with sinks [KeyDown h1, KeyUp h2], removing h1 reads count 2 and
					// keeps the point; removing h2 next reads count 1 and releases it.
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < count)
					{
						do
						{
							_IKeyboardEvents_SinkHelper sinkHelper = (_IKeyboardEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// Delegate equality picks the first sink with the same target and
							// method. A handler added twice needs two removals, and an unknown
							// handler changes nothing.
							if (sinkHelper.m_KeyDownDelegate != null && sinkHelper.m_KeyDownDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < count);
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_KeyUp(_IKeyboardEvents_KeyUpEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IKeyboardEvents_SinkHelper sinkHelper = new _IKeyboardEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(sinkHelper, out int cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_KeyUpDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_KeyUp(_IKeyboardEvents_KeyUpEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < count)
					{
						do
						{
							_IKeyboardEvents_SinkHelper sinkHelper = (_IKeyboardEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (sinkHelper.m_KeyUpDelegate != null && sinkHelper.m_KeyUpDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(i);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < count);
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// C# += and -= on the event interface are routed to the lock-taking add and remove methods
		/// above.
		/// </summary>
		event _IKeyboardEvents_KeyDownEventHandler _IKeyboardEvents_Event.KeyDown
		{
			add { this.add_KeyDown(value); }
			remove { this.remove_KeyDown(value); }
		}

		event _IKeyboardEvents_KeyUpEventHandler _IKeyboardEvents_Event.KeyUp
		{
			add { this.add_KeyUp(value); }
			remove { this.remove_KeyUp(value); }
		}

		/// <summary>
		/// The cast throws InvalidCastException if the object is not a connection point container.
		/// </summary>
		public _IKeyboardEvents_EventProvider(object pContainer)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
		}

		/// <summary>
		/// Finalization is suppressed after Release so the finalizer does not unadvise the same
		/// cookies a second time.
		/// </summary>
		public void Dispose()
		{
			this.Release();
			GC.SuppressFinalize(this);
		}

		~_IKeyboardEvents_EventProvider()
		{
			this.Release();
		}

		/// <summary>
		/// Unadvises every sink still in the list and releases the connection point. The GC runs
		/// it too, so nothing it meets escapes.
		/// </summary>
		private void Release()
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint != null)
				{
					foreach (_IKeyboardEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
					{
						this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					Marshal.ReleaseComObject(this.m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
	}
}
