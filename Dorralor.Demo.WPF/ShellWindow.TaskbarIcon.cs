using System;
using System.Windows.Interop;

namespace Dorralor.Demo.WPF {
    public sealed partial class ShellWindow {
        /// <summary>The icons are loaded once and kept for the program's life, however often they are applied.</summary>
        private static IntPtr _bigIcon, _smallIcon;

        /// <summary>
        ///   Sets the window's big and small icon (taskbar, Alt+Tab, caption) from the program's own
        ///   icon resource, each loaded at the size the system uses for it.
        /// </summary>
        private void ApplyTaskbarIcon() {
            IntPtr window = new WindowInteropHelper(this).Handle;
            if (window == IntPtr.Zero) return;
            try {
                IntPtr module = GetModuleHandle(null);
                if (_bigIcon == IntPtr.Zero) _bigIcon = LoadImage(module, new IntPtr(ApplicationIconOrdinal), ImageIcon,
                    GetSystemMetrics(SystemMetricIconWidth), GetSystemMetrics(SystemMetricIconHeight), 0);
                if (_smallIcon == IntPtr.Zero) _smallIcon = LoadImage(module, new IntPtr(ApplicationIconOrdinal), ImageIcon,
                    GetSystemMetrics(SystemMetricSmallIconWidth), GetSystemMetrics(SystemMetricSmallIconHeight), 0);
                if (_bigIcon != IntPtr.Zero) SendMessage(window, SetIcon, new IntPtr(IconBig), _bigIcon);
                if (_smallIcon != IntPtr.Zero) SendMessage(window, SetIcon, new IntPtr(IconSmall), _smallIcon);
            }
            catch (Exception ex) { App.Write("  taskbar icon     : " + ex.Message); }
        }
    }
}
