using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using BriteZa.TelvoTo;
using Stubs;
using Xunit;

public class EventProviderTests
{
	private readonly DriverStandIn driver = new DriverStandIn();
	private readonly List<string> got = new List<string>();

	[Fact]
	public void DeviceEventsReachTheirHandlersUntilRemoved()
	{
		var device = this.driver.Hook<_ISimpleDeviceEvents_Event>();
		_ISimpleDeviceEvents_DeviceChangeEventHandler change = reserved => this.got.Add("change " + reserved);
		_ISimpleDeviceEvents_ActionExecuteEventHandler action = (id, pressed) => this.got.Add(id + " " + pressed);
		device.DeviceChange += change;
		device.ActionExecute += action;
		device.DeviceChange += reserved => this.got.Add("kept " + reserved);
		this.RaiseDevice(1);
		device.DeviceChange -= change;
		device.ActionExecute -= action;
		this.RaiseDevice(2);
		// Round 1 calls both DeviceChange handlers in subscribe order, then ActionExecute (a bool
		// prints as "True"). After both removals, round 2 reaches only the handler that stayed.
		Assert.Equal(new[] { "change 1", "kept 1", "Fit True", "kept 2" }, this.got);
	}

	[Fact]
	public void KeyboardEventsReachTheirHandlersUntilRemoved()
	{
		var keyboard = this.driver.Hook<_IKeyboardEvents_Event>();
		_IKeyboardEvents_KeyDownEventHandler down = key => this.got.Add("down " + key);
		_IKeyboardEvents_KeyUpEventHandler up = key => this.got.Add("up " + key);
		keyboard.KeyDown += down;
		keyboard.KeyUp += up;
		keyboard.KeyUp += key => this.got.Add("kept " + key);
		this.RaiseKeyboard(1);
		keyboard.KeyDown -= down;
		keyboard.KeyUp -= up;
		this.RaiseKeyboard(2);
		// KeyDown has one handler and KeyUp has two, so round 1 gives three strings. Round 2 gives
		// only "kept 2".
		Assert.Equal(new[] { "down 1", "up 1", "kept 1", "kept 2" }, this.got);
	}

	[Fact]
	public void SensorInputReachesItsHandlersUntilRemoved()
	{
		var sensor = this.driver.Hook<_ISensorEvents_Event>();
		_ISensorEvents_SensorInputEventHandler removed = () => this.got.Add("removed");
		sensor.SensorInput += removed;
		sensor.SensorInput += () => this.got.Add("kept");
		this.driver.Raise<_ISensorEvents>(events => events.SensorInput());
		sensor.SensorInput -= removed;
		this.driver.Raise<_ISensorEvents>(events => events.SensorInput());
		Assert.Equal(new[] { "removed", "kept", "kept" }, this.got);
	}

	[Fact]
	public void DisposeDropsEverySubscription()
	{
		var device = this.driver.Hook<_ISimpleDeviceEvents_Event>();
		var keyboard = this.driver.Hook<_IKeyboardEvents_Event>();
		var sensor = this.driver.Hook<_ISensorEvents_Event>();
		device.DeviceChange += reserved => this.got.Add("change");
		device.ActionExecute += (id, pressed) => this.got.Add("action");
		keyboard.KeyDown += key => this.got.Add("down");
		keyboard.KeyUp += key => this.got.Add("up");
		sensor.SensorInput += () => this.got.Add("sensor");
		((IDisposable)device).Dispose();
		((IDisposable)keyboard).Dispose();
		((IDisposable)sensor).Dispose();
		// After the three Dispose calls, no raise may reach any handler. The test fails if a
		// single string is recorded.
		this.RaiseDevice(1);
		this.RaiseKeyboard(1);
		this.driver.Raise<_ISensorEvents>(events => events.SensorInput());
		Assert.Empty(this.got);
	}

	[Fact]
	public void HandlersAreCountedOneSinkEach()
	{
		var keyboard = this.driver.Hook<_IKeyboardEvents_Event>();
		// Subscribing the same delegate twice is expected to give two calls per raise, and each
		// `-=` takes away only one of them.
		_IKeyboardEvents_KeyDownEventHandler twice = key => this.got.Add("twice " + key);
		keyboard.KeyDown += twice;
		keyboard.KeyDown += twice;
		keyboard.KeyUp += key => this.got.Add("up " + key);
		// A new lambda is a different delegate from every subscribed one, so this removal and the
		// next are expected to change nothing and not throw.
		keyboard.KeyDown -= key => this.got.Add("never added");
		keyboard.KeyUp -= key => this.got.Add("never added");
		this.RaiseKeyboard(1);
		keyboard.KeyDown -= twice;
		this.RaiseKeyboard(2);
		keyboard.KeyDown -= twice;
		this.RaiseKeyboard(3);
		// Round 1 gives twice, twice, up. After one removal, round 2 gives twice, up. After the
		// second removal, round 3 gives only up.
		Assert.Equal(new[] { "twice 1", "twice 1", "up 1", "twice 2", "up 2", "up 3" }, this.got);
	}

	[Fact]
	public void TypesAreJoinedAsTheRuntimeNeeds()
	{
		Assert.Equal(typeof(DeviceClass), typeof(Device).GetCustomAttribute<CoClassAttribute>().CoClass);
		Assert.Equal(typeof(KeyboardClass), typeof(Keyboard).GetCustomAttribute<CoClassAttribute>().CoClass);
		Assert.Equal(typeof(BriteZaInfoClass), typeof(BriteZaInfo).GetCustomAttribute<CoClassAttribute>().CoClass);
		foreach (var coclass in new[] { typeof(DeviceClass), typeof(KeyboardClass) })
		{
			// Single fails the test unless the coclass has exactly one interface marked with
			// ComEventInterfaceAttribute.
			var events = coclass.GetInterfaces().Single(i => i.IsDefined(typeof(ComEventInterfaceAttribute)));
			var attribute = events.GetCustomAttribute<ComEventInterfaceAttribute>();
			Assert.Equal(coclass.GetCustomAttribute<ComSourceInterfacesAttribute>().Value, attribute.SourceInterface.FullName);
			// Hook casts the provider to the events interface, so the provider type must implement
			// it.
			Assert.True(events.IsAssignableFrom(attribute.EventProvider));
		}
	}

	/// <summary>
	/// DeviceChange is raised before ActionExecute, so in each round its strings come first.
	/// </summary>
	private void RaiseDevice(int reserved)
	{
		this.driver.Raise<_ISimpleDeviceEvents>(events => events.DeviceChange(reserved));
		this.driver.Raise<_ISimpleDeviceEvents>(events => events.ActionExecute("Fit", true));
	}

	private void RaiseKeyboard(int key)
	{
		this.driver.Raise<_IKeyboardEvents>(events => events.KeyDown(key));
		this.driver.Raise<_IKeyboardEvents>(events => events.KeyUp(key));
	}
}
