/*
 * Gives the App collection's tests one shared, running ApplicationForm and ways to reach it. The
 * constructor blocks until the form's Shown event has fired. Do and Get run work on the form's UI
 * thread through Control.Invoke. WaitFor polls a condition on that thread until it holds or times
 * out. Field reads a named field by reflection, searching the object's type and then its base
 * types.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Midanex;
using Xunit;

namespace Midanex.Tests
{
    /// <summary>
    /// Starts one ApplicationForm on its own UI thread, as Program.Main does, for all the tests of
    /// the "App" collection. It is never disposed: its Dispose ends the process.
    /// </summary>
    public class AppFixture
    {
        public ApplicationForm Form;

        public AppFixture()
        {
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                Form = new ApplicationForm();
                // Its finalizer would dispose it, which ends the test process.
                GC.SuppressFinalize(Form);
                Program._application = Form;
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            // Waits at most 60 seconds. If Shown never fires, the fixture's constructor fails, and
            // xUnit then fails every test in the App collection.
            Assert.True(shown.WaitOne(TimeSpan.FromSeconds(60)), "the main window did not show");
        }

        public void Do(Action<ApplicationForm> action)
        {
            Form.Invoke((MethodInvoker)(() => action(Form)));
        }

        public T Get<T>(Func<ApplicationForm, T> func)
        {
            return (T)Form.Invoke(func, Form);
        }

        public void WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // The condition runs on the UI thread through Get, so it may read controls. It is
            // checked every 100 ms, and the test fails once 20 seconds (by default) have passed
            // without it holding.
            while (!Get(f => condition()))
            {
                Assert.True(DateTime.Now < end, "timed out waiting");
                Thread.Sleep(100);
            }
        }

        public static T Field<T>(object o, string name)
        {
            // Climbs from the runtime type through its base types because GetField does not return
            // a private field declared on a base class.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null)
                {
                    return (T)f.GetValue(o);
                }
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
