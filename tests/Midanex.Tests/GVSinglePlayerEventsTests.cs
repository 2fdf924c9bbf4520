/*
 * Checks the event provider that the runtime's COM interop names for the player control's event
 * interface, running it against the managed connection-point container. Each test subscribes
 * handlers through the provider, raises events with Fire by source-method name and compares the
 * strings recorded in got. xUnit builds a new instance for each test, so each test gets a fresh
 * container, provider and list, with the Disconnect handler already subscribed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using ConnectionPoints;
using GVSINGLEPLAYERLib;
using Xunit;

namespace Midanex.Tests
{
    public class GVSinglePlayerEventsTests
    {
        private readonly ConnectionPointContainer control = new ConnectionPointContainer(typeof(_DGVSinglePlayerEvents));
        private readonly _DGVSinglePlayerEvents_Event events;
        private readonly List<string> got = new List<string>();

        public GVSinglePlayerEventsTests()
        {
            events = Provider(control);
            // Never removed: removing the last subscription calls Marshal.ReleaseComObject, which
            // throws for the managed stand-in under Mono.
            events.Disconnect += () => got.Add("Disconnect");
        }

        // As the runtime does: the provider named by the interface's ComEventInterface attribute.
        private static _DGVSinglePlayerEvents_Event Provider(ConnectionPointContainer control)
        {
            var info = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_DGVSinglePlayerEvents_Event), typeof(ComEventInterfaceAttribute));
            return (_DGVSinglePlayerEvents_Event)Activator.CreateInstance(info.EventProvider,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { control }, null);
        }

        [Fact]
        public void HandlersReceiveTheirEventsArgumentsUntilRemoved()
        {
            _DGVSinglePlayerEvents_MergingEventHandler merging = p => got.Add("Merging " + p);
            events.Search += (ok, start, end, now) => got.Add($"A {ok} {start} {end} {now}");
            events.Search += (ok, start, end, now) => got.Add($"B {ok} {start} {end} {now}");
            events.Merging += merging;
            // Both Search handlers are expected to receive the four arguments unchanged, A before
            // B, which is the order they were added.
            control.Fire("Search", true, "10:00", "10:05", "10:02");
            control.Fire("Merging", 40);
            events.Merging -= merging;
            // This fire comes after Merging's only handler has been removed, so "Merging 100" must
            // not appear.
            control.Fire("Merging", 100);
            Assert.Equal(new[] { "A True 10:00 10:05 10:02", "B True 10:00 10:05 10:02", "Merging 40" }, got);
        }

        [Fact]
        public void AHandlerAddedTwiceNeedsTwoRemoves()
        {
            _DGVSinglePlayerEvents_LoginFailEventHandler failed = status => got.Add("LoginFail " + status);
            events.LoginFail += failed;
            events.LoginFail += failed;
            events.LoginFail -= failed;
            // One of the two subscriptions is still in place, so status 1 is recorded exactly
            // once. The second removal leaves none, so status 2 is not recorded.
            control.Fire("LoginFail", 1);
            events.LoginFail -= failed;
            control.Fire("LoginFail", 2);
            Assert.Equal(new[] { "LoginFail 1" }, got);
        }

        [Fact]
        public void RemovingAHandlerNeverAddedDoesNothing()
        {
            events.NowTime += now => got.Add("A " + now);
            // Neither removing a different lambda nor removing through a second provider over the
            // same container may disturb the A handler.
            events.NowTime -= now => got.Add("B " + now);
            Provider(control).NowTime -= now => got.Add("C " + now);
            control.Fire("NowTime", "10:02");
            Assert.Equal(new[] { "A 10:02" }, got);
        }
    }
}
