using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Dorralor.WinForms.Tests
{
    /// <summary>
    /// Drives a control the way Windows would, by calling its protected On... handlers.
    /// </summary>
    internal static class Ui
    {
        public static void Raise(Control control, string handler, EventArgs e)
        {
            var method = control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null);
            method.Invoke(control, new object[] { e });
        }

        public static void Click(Control control, Point p)
        {
            Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
        }

        public static void Press(Control control, char key)
        {
            Raise(control, "OnKeyPress", new KeyPressEventArgs(key));
        }

        public static Point Centre(Rectangle r) => new Point(r.X + r.Width / 2, r.Y + r.Height / 2);

        /// <summary>
        /// Runs act once ready() holds, from a timer, so it runs inside a modal loop that the
        /// caller is about to start (a dialog, a message box, a dropped-down menu).
        /// </summary>
        public static void Soon(Func<bool> ready, Action act)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                if (!ready())
                    return;
                timer.Stop();
                timer.Dispose();
                act();
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next modal window (a dialog or a message box) once it is open: runs answer
        /// on it, then closes it.
        /// </summary>
        public static void AnswerNextDialog(Action<Form> answer)
        {
            Func<Form> modal = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
            Soon(() => modal() != null, () =>
            {
                var form = modal();
                answer(form);
                form.Close();
            });
        }

        /// <summary>
        /// Closes a dropped-down menu (Mono's ContextMenu.Hide), ending its modal tracking.
        /// </summary>
        public static void HideMenu(Menu menu) => typeof(ContextMenu).GetMethod("Hide", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(menu, null);

        /// <summary>
        /// Moves or clicks the real pointer on the X display, so that X sends the events a user's would.
        /// </summary>
        public static void Xdotool(string arguments)
        {
            using var process = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false });
            process.WaitForExit();
        }

        /// <summary>
        /// Handles the window messages until done() holds or the time is up.
        /// </summary>
        public static void PumpUntil(Func<bool> done, int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// What the X display shows of a control's client area.
        /// </summary>
        public static Bitmap Screen(Control control)
        {
            var bitmap = new Bitmap(control.Width, control.Height);
            using (var g = Graphics.FromImage(bitmap))
                g.CopyFromScreen(control.PointToScreen(Point.Empty), Point.Empty, control.Size);
            return bitmap;
        }

        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }
}
