// Stand-in for the driver's COM object as the event providers see it: a connection point
// container with one connection point for each source interface's IID. It raises events the way
// the driver does, on every sink advised at that source interface, and does the runtime's part of
// the hookup: it creates an events interface's provider on itself and hands it back. Windows COM
// and the driver are not here; members nothing calls throw NotImplementedException.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Stubs
{
	public sealed class DriverStandIn : IConnectionPointContainer
	{
		private readonly Dictionary<Guid, ConnectionPoint> m_Points = new Dictionary<Guid, ConnectionPoint>();
		private readonly Dictionary<Type, object> m_Providers = new Dictionary<Type, object>();

		/// <summary>
		/// What the runtime does when a program subscribes on an events interface: create the
		/// provider that its ComEventInterfaceAttribute names, once for this object.
		/// </summary>
		public T Hook<T>() where T : class
		{
			if (!this.m_Providers.TryGetValue(typeof(T), out object provider))
			{
				Type providerType = typeof(T).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
				provider = Activator.CreateInstance(providerType, this);
				this.m_Providers.Add(typeof(T), provider);
			}
			return (T)provider;
		}

		/// <summary>
		/// Calls every sink advised at source interface T, in the order they were advised.
		/// </summary>
		public void Raise<T>(Action<T> call)
		{
			foreach (object sink in this.Point(typeof(T).GUID).m_Sinks.Values.ToList())
			{
				call((T)sink);
			}
		}

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			ppCP = this.Point(riid);
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
		{
			throw new NotImplementedException();
		}

		private ConnectionPoint Point(Guid iid)
		{
			if (!this.m_Points.TryGetValue(iid, out ConnectionPoint point))
			{
				point = new ConnectionPoint();
				this.m_Points.Add(iid, point);
			}
			return point;
		}

		private sealed class ConnectionPoint : IConnectionPoint
		{
			public readonly SortedDictionary<int, object> m_Sinks = new SortedDictionary<int, object>();
			private int m_LastCookie;

			public void Advise(object pUnkSink, out int pdwCookie)
			{
				pdwCookie = ++this.m_LastCookie;
				this.m_Sinks.Add(pdwCookie, pUnkSink);
			}

			public void Unadvise(int dwCookie)
			{
				this.m_Sinks.Remove(dwCookie);
			}

			public void GetConnectionInterface(out Guid pIID)
			{
				throw new NotImplementedException();
			}

			public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
			{
				throw new NotImplementedException();
			}

			public void EnumConnections(out IEnumConnections ppEnum)
			{
				throw new NotImplementedException();
			}
		}
	}
}
