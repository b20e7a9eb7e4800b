using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinTailMulti.Tests
{
    /// <summary>
    /// Drives the program's forms the way its own event wiring does: private handlers are called by
    /// name, and the dialogs they open are answered and recorded.
    /// </summary>
    static class Ui
    {
        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>Calls a handler (private or public) whose parameters take these arguments.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length
                    && m.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(ok => ok));
            try
            {
                return info.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Runs action; every form it opens besides the ones open before (message boxes, dialogs)
        /// is recorded by its texts and closed, with answer deciding its result.
        /// </summary>
        public static List<string> Dialogs(Action action, Action<Form> answer = null)
        {
            // A quit message that the program's CloseAll posted earlier would end the next modal
            // loop at once; the program's own loop takes it, so it is let by here.
            Pump(100);
            List<string> seen = new List<string>();
            HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f) && f.Visible).ToList())
                {
                    seen.Add(form.Text + ": " + string.Join(" ", AllControls(form).Select(c => c.Text)));
                    before.Add(form);
                    if (answer != null) answer(form);
                    else form.Close();
                }
            };
            timer.Start();
            try
            {
                action();
                Pump(300);
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }

        public static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child)) yield return grandChild;
            }
        }

        /// <summary>Lets the message loop run for the given time.</summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Pumps until condition holds, for at most the given time.</summary>
        public static bool Until(Func<bool> condition, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wtm-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string TempFile(string name, string text)
        {
            string path = Path.Combine(TempDir(), name);
            File.WriteAllText(path, text);
            return path;
        }
    }
}
