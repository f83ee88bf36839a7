using System;
using System.Windows.Interop;

namespace Dorralor.Demo.WPF {
    public sealed partial class ShellWindow {
        /// <summary>
        ///   Sets the window's big and small icon (taskbar, Alt+Tab, caption) from the program's own
        ///   icon resource, each loaded at the size the system uses for it.
        /// </summary>
        private void ApplyTaskbarIcon() {
            IntPtr window = new WindowInteropHelper(this).Handle;
            if (window == IntPtr.Zero) return;
            try {
                IntPtr module = GetModuleHandle(null);
                IntPtr big = LoadImage(module, new IntPtr(ApplicationIconOrdinal), ImageIcon,
                    GetSystemMetrics(SystemMetricIconWidth), GetSystemMetrics(SystemMetricIconHeight), 0);
                IntPtr small = LoadImage(module, new IntPtr(ApplicationIconOrdinal), ImageIcon,
                    GetSystemMetrics(SystemMetricSmallIconWidth), GetSystemMetrics(SystemMetricSmallIconHeight), 0);
                if (big != IntPtr.Zero) SendMessage(window, SetIcon, new IntPtr(IconBig), big);
                if (small != IntPtr.Zero) SendMessage(window, SetIcon, new IntPtr(IconSmall), small);
            }
            catch (Exception ex) { App.Write("  taskbar icon     : " + ex.Message); }
        }
    }
}
