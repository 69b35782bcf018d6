// Test helper: runs every test's UI work on one UI thread (WinForms under Mono wants one), shows
// dialogs modally with a script that runs once they show, and closes the message boxes the code
// under test opens, keeping their texts.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Dorvitec.Generic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuabeNia.Tests
{
    public static class Ui
    {
        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
        private static Thread _Thread;

        /// <summary>The texts of the message boxes closed since the last Run.</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>Runs the action on the UI thread, signed in as the user, and rethrows what it threw.</summary>
        public static void Run(Action action, string user = "admin")
        {
            lock (Queue)
            {
                if (_Thread == null)
                {
                    _Thread = new Thread(() => { foreach (Action a in Queue.GetConsumingEnumerable()) a(); });
                    _Thread.IsBackground = true;
                    _Thread.SetApartmentState(ApartmentState.STA);
                    _Thread.Start();
                }
            }
            ExceptionDispatchInfo error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                Queue.Add(() =>
                {
                    System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer();
                    try
                    {
                        Messages.Clear();
                        GlobalDorvitec.SignIn(user);
                        watcher.Interval = 50;
                        watcher.Tick += (s, e) => CloseMessageBoxes();
                        watcher.Start();
                        action();
                    }
                    catch (Exception ex)
                    {
                        error = ExceptionDispatchInfo.Capture(ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex);
                    }
                    finally
                    {
                        watcher.Dispose();
                        done.Set();
                    }
                });
                if (!done.Wait(TimeSpan.FromSeconds(60)))
                    throw new TimeoutException("The UI action did not end.");
            }
            if (error != null)
                error.Throw();
        }

        /// <summary>Shows the form modally, runs the script once it shows, and returns how it closed.</summary>
        public static DialogResult ShowDialog(Form form, Action script)
        {
            ExceptionDispatchInfo error = null;
            form.Shown += (s, e) => form.BeginInvoke((Action)(() =>
            {
                try
                {
                    script();
                }
                catch (Exception ex)
                {
                    error = ExceptionDispatchInfo.Capture(ex);
                }
                if (form.Visible)
                    form.Close();
            }));
            DialogResult result = form.ShowDialog();
            if (error != null)
                error.Throw();
            return result;
        }

        /// <summary>Lets the form's pending events (timers, buffered edits, layouts) run.</summary>
        public static void DoEvents(int milliseconds = 0)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (DateTime.Now < end);
        }

        /// <summary>Calls a private member of the code under test, as its event wiring would.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>A private field of the code under test, such as a designer control.</summary>
        public static T Field<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        private static void CloseMessageBoxes()
        {
            foreach (Form form in new List<Form>(OpenForms()))
            {
                if (form.GetType().Name != "MessageBoxForm")
                    continue;
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                Messages.Add(text == null ? form.Text : Convert.ToString(text.GetValue(form)));
                form.Close();
            }
        }

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form form in Application.OpenForms)
                yield return form;
        }
    }
}
