// The host's part for the RPBX control's events, which the runtime's COM interop plays for a real
// control: create the event provider named by the event interface, handing it the control's connection
// points (the stand-in from stubs/ConnectionPoints), subscribe, let the control fire, unsubscribe.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using ConnectionPoints;
using RPBXLib;

class Program
{
    static void Main()
    {
        var control = new ConnectionPointContainer(typeof(_DRPBXEvents));
        var info = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_DRPBXEvents_Event), typeof(ComEventInterfaceAttribute));
        var events = (_DRPBXEvents_Event)Activator.CreateInstance(info.EventProvider,
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { control }, null);
        Console.WriteLine("provider: " + events.GetType().Name);

        _DRPBXEvents_OnLoginOKEventHandler loginOK = () => Console.WriteLine("OnLoginOK");
        events.OnLoginOK += loginOK;
        events.OnDownloadComplete += () => Console.WriteLine("OnDownloadComplete");
        events.OnDisconnect += () => Console.WriteLine("OnDisconnect");

        control.Fire("OnLoginOK");
        control.Fire("OnDownloadComplete");
        control.Fire("OnDisconnect");

        events.OnLoginOK -= loginOK;
        Console.WriteLine("OnLoginOK handler removed");
        control.Fire("OnLoginOK");
        control.Fire("OnDisconnect");
        // OnDownloadComplete and OnDisconnect stay subscribed: removing the last subscription releases the
        // connection point with Marshal.ReleaseComObject, which throws for a managed object under Mono.
    }
}
