using System;
using BriteZa.TelvoTo;
using Stubs;

// On Windows a program writes `var device = new Device(); device.DeviceChange += ...;` and the
// runtime hooks the provider on the driver's object. Here the stand-in plays the driver.
var driver = new DriverStandIn();
_ISimpleDeviceEvents_Event device = driver.Hook<_ISimpleDeviceEvents_Event>();
_IKeyboardEvents_Event keyboard = driver.Hook<_IKeyboardEvents_Event>();
_ISensorEvents_Event sensor = driver.Hook<_ISensorEvents_Event>();

device.DeviceChange += reserved => Console.WriteLine($"DeviceChange {reserved}");
device.ActionExecute += (id, pressed) => Console.WriteLine($"ActionExecute {id} {pressed}");
_IKeyboardEvents_KeyDownEventHandler first = key => Console.WriteLine($"first KeyDown {key}");
keyboard.KeyDown += first;
keyboard.KeyDown += key => Console.WriteLine($"second KeyDown {key}");
sensor.SensorInput += () => Console.WriteLine("SensorInput");

void RaiseAll()
{
	driver.Raise<_ISimpleDeviceEvents>(events => events.DeviceChange(0));
	driver.Raise<_ISimpleDeviceEvents>(events => events.ActionExecute("Fit", true));
	driver.Raise<_IKeyboardEvents>(events => events.KeyDown(27));
	driver.Raise<_ISensorEvents>(events => events.SensorInput());
}

RaiseAll();
keyboard.KeyDown -= first;
Console.WriteLine("-- first KeyDown handler removed");
RaiseAll();
