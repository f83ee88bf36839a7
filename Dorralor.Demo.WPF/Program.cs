using System;
using System.Windows;
using System.Windows.Threading;

namespace Dorralor.Demo.WPF;

/// <summary>
///     The demo host.
///     <para>
///         It does no more than start the dispatcher with the shell window and surface a failure.
///     </para>
/// </summary>
public sealed class App : Application {
    /// <summary>The entry point.</summary>
    [STAThread]
    public static void Main() {
        // Subscribed before the application so that an exception thrown while anything is being built is
        // reported rather than lost.
        AppDomain.CurrentDomain.UnhandledException += OnDomainException;

        // The dispatcher handler is attached before Run so that exceptions raised on the UI thread
        // while the shell loads are shown too.
        App application = new App();
        application.DispatcherUnhandledException += OnDispatcherException;
        application.ShutdownMode = ShutdownMode.OnMainWindowClose;

        // An exception escaping Run is reported and then rethrown, so the process still ends with
        // the failure.
        try {
            application.Run(new ShellWindow());
        } catch (Exception exception) {
            Report(exception, "building the shell");
            throw;
        }
    }

    internal static void Write(string message) {
        System.Diagnostics.Trace.WriteLine(message);
    }

    private static void OnDispatcherException(object sender, DispatcherUnhandledExceptionEventArgs e) {
        Report(e.Exception, "the dispatcher");
        // Marked handled, so the failure is shown once here and does not escape Run to be shown again.
        e.Handled = true;
    }

    private static void OnDomainException(object sender, UnhandledExceptionEventArgs e) {
        // ExceptionObject need not be an Exception; anything else becomes null and is shown as an
        // unknown failure.
        Report(e.ExceptionObject as Exception, "a background thread");
    }

    private static void Report(Exception exception, string origin) {
        try {
            MessageBox.Show(exception == null ? "An unknown failure occurred." : exception.ToString(),
                "Dorralor Hypernova WPF demo - unhandled exception", MessageBoxButton.OK,
                MessageBoxImage.Error);
        } catch {
            // The UI may be the very thing that failed.
        }
    }
}
