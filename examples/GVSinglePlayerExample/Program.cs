// The host's part for the player control's events, which the runtime's COM interop plays for a real
// control: create the event provider named by the event interface, handing it the control's connection
// points (the stand-in from stubs/ConnectionPoints), subscribe, let the control fire, unsubscribe.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using ConnectionPoints;
using GVSINGLEPLAYERLib;

class Program
{
    static void Main()
    {
        var control = new ConnectionPointContainer(typeof(_DGVSinglePlayerEvents));
        var info = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_DGVSinglePlayerEvents_Event), typeof(ComEventInterfaceAttribute));
        var events = (_DGVSinglePlayerEvents_Event)Activator.CreateInstance(info.EventProvider,
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { control }, null);
        Console.WriteLine("provider: " + events.GetType().Name);

        _DGVSinglePlayerEvents_SearchEventHandler search = (ok, start, end, now) =>
            Console.WriteLine($"Search: ok={ok} {start} .. {end}, now {now}");
        events.Search += search;
        events.Merging += percent => Console.WriteLine($"Merging: {percent}%");
        events.LoginFail += status => Console.WriteLine($"LoginFail: status {status}");

        control.Fire("Search", true, "2024-05-01 10:00:00", "2024-05-01 10:05:00", "2024-05-01 10:02:30");
        control.Fire("Merging", 40);
        control.Fire("LoginFail", 3);

        events.Search -= search;
        Console.WriteLine("Search handler removed");
        control.Fire("Search", true, "2024-05-01 11:00:00", "2024-05-01 11:05:00", "2024-05-01 11:01:00");
        control.Fire("Merging", 100);
        // Merging and LoginFail stay subscribed: removing the last subscription releases the connection
        // point with Marshal.ReleaseComObject, which throws for a managed object under Mono.
    }
}
