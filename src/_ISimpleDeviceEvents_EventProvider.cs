/*
 * Connects .NET DeviceChange and ActionExecute handlers to a COM device's connection point. Each
 * subscription gets its own sink helper advised on that point, and sinks of both kinds share one
 * list with their cookies. The point is looked up on the first subscription and released when a
 * removal empties the list, so it is found again on the next subscription. A lock on the provider
 * serializes adds, removes and Release; Dispose or the finalizer calls Release to unadvise
 * whatever remains.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace BriteZa.TelvoTo
{
	internal sealed class _ISimpleDeviceEvents_EventProvider : _ISimpleDeviceEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Shared by DeviceChange and ActionExecute sinks, so removing the last handler of one
		/// event keeps the point open while handlers of the other remain.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			Guid guid = new Guid(new byte[]
			{
				22,
				162,
				227,
				143,
				53,
				226,
				166,
				73,
				145,
				54,
				249,
				216,
				31,
				218,
				222,
				245
			});
			// If FindConnectionPoint fails, it throws and leaves m_ConnectionPoint null, so the
			// next add retries.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out IConnectionPoint connectionPoint);
			this.m_ConnectionPoint = connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public void add_DeviceChange(_ISimpleDeviceEvents_DeviceChangeEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				// A DeviceChange sink still receives ActionExecute calls from COM, but drops them
				// because its ActionExecute delegate stays null.
				_ISimpleDeviceEvents_SinkHelper sinkHelper = new _ISimpleDeviceEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(sinkHelper, out int cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_DeviceChangeDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_DeviceChange(_ISimpleDeviceEvents_DeviceChangeEventHandler handler)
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
							_ISimpleDeviceEvents_SinkHelper sinkHelper = (_ISimpleDeviceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							if (sinkHelper.m_DeviceChangeDelegate != null && sinkHelper.m_DeviceChangeDelegate.Equals(handler))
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

		public void add_ActionExecute(_ISimpleDeviceEvents_ActionExecuteEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_ISimpleDeviceEvents_SinkHelper sinkHelper = new _ISimpleDeviceEvents_SinkHelper();
				// Advise hands the sink to COM before its delegate is set, so a call arriving in
				// that gap reaches a null delegate and is skipped.
				this.m_ConnectionPoint.Advise(sinkHelper, out int cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_ActionExecuteDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_ActionExecute(_ISimpleDeviceEvents_ActionExecuteEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					// Example: with sinks [DeviceChange d1, ActionExecute a1, ActionExecute a2],
					// removing a2 reads count 3, skips indexes 0 and 1, removes index 2 and keeps
					// the point. Only a removal that starts at count 1 releases the point.
					int count = this.m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < count)
					{
						do
						{
							_ISimpleDeviceEvents_SinkHelper sinkHelper = (_ISimpleDeviceEvents_SinkHelper)this.m_aEventSinkHelpers[i];
							// Only the first match is removed, so a handler subscribed twice needs
							// two removals; an unmatched handler leaves everything unchanged.
							if (sinkHelper.m_ActionExecuteDelegate != null && sinkHelper.m_ActionExecuteDelegate.Equals(handler))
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

		event _ISimpleDeviceEvents_DeviceChangeEventHandler _ISimpleDeviceEvents_Event.DeviceChange
		{
			add { this.add_DeviceChange(value); }
			remove { this.remove_DeviceChange(value); }
		}

		/// <summary>
		/// Explicit implementation, so event syntax on _ISimpleDeviceEvents_Event goes through the
		/// locked add and remove methods.
		/// </summary>
		event _ISimpleDeviceEvents_ActionExecuteEventHandler _ISimpleDeviceEvents_Event.ActionExecute
		{
			add { this.add_ActionExecute(value); }
			remove { this.remove_ActionExecute(value); }
		}

		public _ISimpleDeviceEvents_EventProvider(object pContainer)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
		}

		public void Dispose()
		{
			this.Release();
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Runs Release during finalization when Dispose was not called.
		/// </summary>
		~_ISimpleDeviceEvents_EventProvider()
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
					foreach (_ISimpleDeviceEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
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
