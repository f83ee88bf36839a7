using System;
using System.Drawing;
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
    }
}
