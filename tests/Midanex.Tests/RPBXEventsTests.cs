/*
 * Checks the RPBX control's event provider, created as the runtime creates it, against the managed
 * connection-point container. Each test subscribes Hit, fires events by method name and counts the
 * calls. xUnit gives each test its own instance, so every test starts with a fresh container,
 * provider and a counter at zero, with the OnDisconnect handler already subscribed.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using ConnectionPoints;
using RPBXLib;
using Xunit;

namespace Midanex.Tests
{
    public class RPBXEventsTests
    {
        private readonly ConnectionPointContainer control = new ConnectionPointContainer(typeof(_DRPBXEvents));
        private readonly _DRPBXEvents_Event events;
        private int calls;

        public RPBXEventsTests()
        {
            // As the runtime does: the provider named by the interface's ComEventInterface attribute.
            var info = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_DRPBXEvents_Event), typeof(ComEventInterfaceAttribute));
            events = (_DRPBXEvents_Event)Activator.CreateInstance(info.EventProvider,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { control }, null);
            // Never removed: removing the last subscription calls Marshal.ReleaseComObject, which
            // throws for the managed stand-in under Mono.
            events.OnDisconnect += () => { };
        }

        private void Hit() => calls++;

        [Fact]
        public void AnAddedHandlerRunsUntilRemoved()
        {
            events.OnLoginOK += Hit;
            control.Fire("OnLoginOK");
            events.OnLoginOK -= Hit;
            control.Fire("OnLoginOK");
            // One fire happens while Hit is subscribed and one after it is removed, so only the
            // first one counts.
            Assert.Equal(1, calls);
        }

        [Fact]
        public void AHandlerAddedTwiceNeedsTwoRemoves()
        {
            events.OnFileReady += Hit;
            events.OnFileReady += Hit;
            events.OnFileReady -= Hit;
            control.Fire("OnFileReady");
            events.OnFileReady -= Hit;
            control.Fire("OnFileReady");
            // The first removal drops only one of the two subscriptions, so the first fire counts
            // once. After the second removal, the next fire counts nothing.
            Assert.Equal(1, calls);
        }

        [Fact]
        public void RemovingAHandlerOfOneEventLeavesAnotherEventsHandler()
        {
            events.OnDownloadComplete += Hit;
            events.OnDownloadFail += Hit;
            events.OnDownloadComplete -= Hit;
            control.Fire("OnDownloadComplete");
            // Removing Hit from OnDownloadComplete must not touch the same delegate on
            // OnDownloadFail, so only the OnDownloadFail fire counts.
            control.Fire("OnDownloadFail");
            Assert.Equal(1, calls);
        }
    }
}
