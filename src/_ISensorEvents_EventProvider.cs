/*
 * Connects .NET SensorInput handlers to a COM object's connection point, giving each handler its
 * own advised sink. The sinks are kept with their cookies in a list. The connection point is found
 * on the first subscription and released once the last sink is removed. All changes happen under a
 * lock on the provider, and Dispose or the finalizer unadvises any sinks still listed.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace BriteZa.TelvoTo
{
	internal sealed class _ISensorEvents_EventProvider : _ISensorEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Null until the first subscription and again after the last removal, which is why remove
		/// checks it first.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			Guid guid = new Guid(new byte[]
			{
				74,
				154,
				146,
				230,
				65,
				111,
				198,
				70,
				146,
				82,
				168,
				204,
				83,
				71,
				44,
				177
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out IConnectionPoint connectionPoint);
			this.m_ConnectionPoint = connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public void add_SensorInput(_ISensorEvents_SensorInputEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				// Each handler gets its own sink and cookie, so the same handler subscribed twice
				// holds two sinks and needs two removals.
				_ISensorEvents_SinkHelper sinkHelper = new _ISensorEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(sinkHelper, out int cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_SensorInputDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_SensorInput(_ISensorEvents_SensorInputEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					// Count is read before RemoveAt, so count <= 1 means the removed sink was the
					// only one. The point is then released and both fields are nulled, so the next
					// add calls Init again.
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < count)
					{
						do
						{
							_ISensorEvents_SinkHelper sinkHelper = (_ISensorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (sinkHelper.m_SensorInputDelegate != null && sinkHelper.m_SensorInputDelegate.Equals(handler))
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

		event _ISensorEvents_SensorInputEventHandler _ISensorEvents_Event.SensorInput
		{
			add { this.add_SensorInput(value); }
			remove { this.remove_SensorInput(value); }
		}

		/// <summary>
		/// pContainer must implement IConnectionPointContainer, or the cast throws.
		/// </summary>
		public _ISensorEvents_EventProvider(object pContainer)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
		}

		/// <summary>
		/// Once Release has run here, the finalizer is suppressed so it does not unadvise the same
		/// cookies again.
		/// </summary>
		public void Dispose()
		{
			this.Release();
			GC.SuppressFinalize(this);
		}

		~_ISensorEvents_EventProvider()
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
					foreach (_ISensorEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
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
