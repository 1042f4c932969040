using System;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Toolkit.Uwp.Notifications;

namespace SchoolApp;

internal static class Program
{
    private static Mutex _mutex;
    private const string MutexName = "SchoolApp_SingleInstance_Mutex";
    private const string PipeName = "SchoolApp_SingleInstance_Pipe";
    private static CancellationTokenSource _pipeServerCts;

    [STAThread]
    static void Main(string[] args)
    {
        // Worker processes skip the mutex and pipe entirely, so they can run alongside the main
        // instance.
        if (args.Length == 2 && args[0] == "--native-call-worker")
        {
            NativeCallProcess.RunWorker(args[1]);
            return;
        }
        // Load the settings first so error reporting is available before sign-in.
        var appConfig = AppConfig.Load();
        // Set up before the exception handlers below, which report through it.
        ErrorReporter.Initialize(appConfig);

        // Catch unhandled exceptions on the UI thread, log them locally and report them.
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
        Application.ThreadException += (s, e) =>
        {
            LogToFile($"UNHANDLED THREAD EXCEPTION: {e.Exception.Message}\n{e.Exception.StackTrace}");
            ErrorReporter.ReportException(e.Exception, component: "Application",
                action: "ThreadException", severity: "critical");
        };

        // Also log exceptions on non-UI threads
        AppDomain.CurrentDomain.UnhandledException += (s, e) =>
        {
            var ex = e.ExceptionObject as Exception;
            LogToFile($"UNHANDLED DOMAIN EXCEPTION: {ex?.Message}\n{ex?.StackTrace}");
        };

        // Single instance check
        _mutex = new Mutex(true, MutexName, out bool isNewInstance);

        if (!isNewInstance)
        {
            // Another instance is already running - signal it to show window
            LogToFile("Another instance detected, signaling it to show window...");
            // The second process exits right after signalling, whether or not the signal got
            // through.
            SignalExistingInstance();
            return;
        }

        try
        {
            LogToFile("Application starting");
            Application.SetHighDpiMode(HighDpiMode.PerMonitorV2);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Refresh the saved access token on startup when it needs it; failures are ignored.
            if (appConfig.RememberMe && DesktopSession.NeedsRefresh(appConfig.AuthToken))
            {
                // Runs synchronously before any window exists so the token check below sees the
                // refreshed value.
                try { DesktopApi.RefreshAsync(appConfig, appConfig.AuthToken).GetAwaiter().GetResult(); }
                catch { }
            }

            // Check if we need to login (no token saved)
            if (string.IsNullOrEmpty(appConfig.AuthToken))
            {
                // Skip login dialog if started with --background flag (from startup)
                bool isBackground = args.Contains("--background", StringComparer.OrdinalIgnoreCase);

                if (!isBackground)
                {
                    // Show the login window
                    string token = LoginWindow.ShowLogin(appConfig);
                    // A null or empty token means the dialog was closed without signing in; the
                    // process exits and the finally block releases the mutex.
                    if (string.IsNullOrEmpty(token))
                    {
                        // User closed the login window without logging in - app exits
                        return;
                    }
                }
                // If background mode, app starts without token - user can sign in later from settings
            }

            // The tray app must exist before the pipe server starts, because incoming signals call
            // into it.
            using var trayApp = new TrayApplication(appConfig);

            // Start the pipe server for single-instance signaling
            _pipeServerCts = new CancellationTokenSource();
            StartPipeServer(trayApp, _pipeServerCts.Token);

            // Only open main window for normal launches (no --background arg)
            // When launched at Windows startup, --background is passed and app starts hidden
            if (!args.Contains("--background", StringComparer.OrdinalIgnoreCase))
            {
                LogToFile("Opening main window on startup (no --background flag)");
                trayApp.OpenMainWindow();
            }
            else
            {
                LogToFile("Starting in background mode (--background flag present)");
            }

            // Run the application with just the tray icon
            // This keeps the process running while the user interacts with the tray menu
            Application.Run();
        }
        finally
        {
            _pipeServerCts?.Cancel();
            _pipeServerCts?.Dispose();
            // Released on the thread that created it; Main is that thread throughout.
            _mutex?.ReleaseMutex();
            _mutex?.Dispose();
            // Removes toast registration and history when the app exits.
            ToastNotificationManagerCompat.Uninstall();
        }
    }

    private static void LogToFile(string message)
    {
        try
        {
            var logPath = System.IO.Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "SchoolApp", "program.log");
            var logDir = System.IO.Path.GetDirectoryName(logPath);
            if (!string.IsNullOrEmpty(logDir) && !System.IO.Directory.Exists(logDir))
            {
                System.IO.Directory.CreateDirectory(logDir);
            }
            string timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            string logEntry = $"[{timestamp}] {message}{Environment.NewLine}";
            System.IO.File.AppendAllText(logPath, logEntry);
        }
        catch { }
    }

    private static void SignalExistingInstance()
    {
        try
        {
            using var client = new NamedPipeClientStream(".", PipeName, PipeDirection.Out);
            // One second lets a first instance that is still starting up have its pipe server
            // ready before giving up.
            client.Connect(1000); // 1 second timeout
            using var writer = new System.IO.StreamWriter(client);
            writer.WriteLine("SHOW_WINDOW");
            writer.Flush();
            LogToFile("Successfully signaled existing instance to show window");
        }
        catch (TimeoutException)
        {
            LogToFile("Failed to connect to existing instance (timeout)");
        }
        catch (Exception ex)
        {
            LogToFile($"Failed to signal existing instance: {ex.Message}");
        }
    }

    private static void StartPipeServer(TrayApplication trayApp, CancellationToken cancellationToken)
    {
        Task.Run(async () =>
        {
            LogToFile("Pipe server started, listening for signals...");
            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    // Recreated on every loop because a server stream serves one connection;
                    // maxInstances 1 means clients queue for the next loop.
                    using var server = new NamedPipeServerStream(
                        PipeName,
                        PipeDirection.In,
                        1,
                        PipeTransmissionMode.Byte,
                        PipeOptions.Asynchronous);

                    await server.WaitForConnectionAsync(cancellationToken);

                    using var reader = new System.IO.StreamReader(server);
                    string message = await reader.ReadLineAsync();
                    LogToFile($"Received pipe message: {message}");

                    // Any other message, or null from a client that closed early, is logged and
                    // ignored.
                    if (message == "SHOW_WINDOW")
                    {
                        // Show main window on UI thread
                        trayApp.InvokeOnUIThread(() =>
                        {
                            LogToFile("Opening main window from pipe signal");
                            trayApp.OpenMainWindow();
                        });
                    }
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    LogToFile($"Pipe server error: {ex.Message}");
                    // The one second pause stops a repeating error from spinning the loop;
                    // cancellation during the wait escapes this catch and ends the task.
                    await Task.Delay(1000, cancellationToken);
                }
            }
            LogToFile("Pipe server stopped");
        }, cancellationToken);
    }
}
