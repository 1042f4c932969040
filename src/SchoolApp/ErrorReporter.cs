/*
 * Turns exceptions and error messages into reports, posts them as snake_case JSON to the
 * configured API, and falls back to a disk queue. Initialize must run first: it stores the config
 * that sending needs, creates the queue folder, hooks the process-wide exception events and starts
 * draining the queue. Each Report call builds a report and starts a send without awaiting it. A
 * report that is rate limited or fails to send becomes a timestamped JSON file; the queue is
 * trimmed to the newest 100, and SendQueuedReportsAsync resends the oldest ten per call.
 * Diagnostics go to a local log whose writes never throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace SchoolApp;

public static class ErrorReporter
{
    /// <summary>
    /// Stays null until Initialize runs; sending and queue draining refuse to work while it is
    /// null.
    /// </summary>
    private static AppConfig? _config;
    private static readonly string LogPath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "SchoolApp",
        "error_reporter.log");

    /// <summary>
    /// Queued file names start with a UTC timestamp, so an ordinal sort of paths is oldest-first.
    /// </summary>
    private static readonly string QueuePath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        "SchoolApp",
        "error_queue");

    private static readonly HttpClient _httpClient = new HttpClient();
    /// <summary>
    /// Starts at MinValue so the first report is never rate limited.
    /// </summary>
    private static DateTime _lastReportTime = DateTime.MinValue;
    private static readonly TimeSpan _minReportInterval = TimeSpan.FromSeconds(5);

    public const string AppVersion = "1.3.2";
    public const int AppVersionCode = 10302;

    public static void Initialize(AppConfig config)
    {
        _config = config;

        if (!Directory.Exists(QueuePath))
            Directory.CreateDirectory(QueuePath);

        AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        TaskScheduler.UnobservedTaskException += OnUnobservedTaskException;

        Log("ErrorReporter initialized");
        // Fire-and-forget; SendQueuedReportsAsync catches its own exceptions.
        _ = SendQueuedReportsAsync();
    }

    public static void ReportException(Exception ex, string? component = null, string? action = null, string severity = "error", Dictionary<string, object>? extraData = null)
    {
        try
        {
            // ex.ToString() supplies the stack trace plus any inner exceptions; FullName can be
            // null, so the short Name is the fallback.
            var report = CreateReport(
                ex.GetType().FullName ?? ex.GetType().Name,
                ex.Message,
                ex.ToString(),
                component,
                action,
                severity,
                extraData);

            // The caller is not blocked; failures end up in the queue rather than propagating.
            _ = SendOrQueueReportAsync(report);
        }
        catch (Exception ex2)
        {
            Log($"Failed to report exception: {ex2.Message}");
        }
    }

    public static void ReportError(string errorType, string errorMessage, string? component = null, string? action = null, string severity = "error", Dictionary<string, object>? extraData = null)
    {
        try
        {
            var report = CreateReport(
                errorType,
                errorMessage,
                null,
                component,
                action,
                severity,
                extraData);

            _ = SendOrQueueReportAsync(report);
        }
        catch (Exception ex)
        {
            Log($"Failed to report error: {ex.Message}");
        }
    }

    public static void ReportWarning(string message, string? component = null, Dictionary<string, object>? extraData = null)
    {
        // Warnings use the fixed type "Warning" with no action.
        ReportError("Warning", message, component, null, "warning", extraData);
    }

    private static ErrorReport CreateReport(
        string errorType,
        string errorMessage,
        string? stackTrace,
        string? component,
        string? action,
        string severity,
        Dictionary<string, object>? extraData)
    {
        // Nulls become empty strings or an empty dictionary, so every field serializes with a
        // value. The "o" format gives an ISO 8601 round-trip UTC timestamp.
        return new ErrorReport
        {
            AppName = "SchoolApp",
            AppVersion = AppVersion,
            Platform = "windows",
            OsVersion = GetOsVersion(),
            DeviceModel = GetDeviceModel(),
            Severity = severity,
            ErrorType = errorType,
            ErrorMessage = errorMessage,
            StackTrace = stackTrace ?? "",
            Component = component ?? "",
            Action = action ?? "",
            ExtraData = extraData ?? new Dictionary<string, object>(),
            ClientTimestamp = DateTime.UtcNow.ToString("o")
        };
    }

    private static string GetOsVersion()
    {
        try
        {
            return $"Windows {Environment.OSVersion.Version}";
        }
        catch
        {
            return "Windows";
        }
    }

    private static string GetDeviceModel()
    {
        try
        {
            return $"{Environment.MachineName} ({RuntimeInformation.OSArchitecture})";
        }
        catch
        {
            return "Unknown";
        }
    }

    private static async Task SendOrQueueReportAsync(ErrorReport report)
    {
        // Rate limiting to prevent server spam
        if (DateTime.Now - _lastReportTime < _minReportInterval)
        {
            Log("Rate limited, queueing report");
            QueueReport(report);
            return;
        }

        // The time is recorded before the send, so a failed attempt still starts the five-second
        // window.
        _lastReportTime = DateTime.Now;

        if (!await SendReportAsync(report))
        {
            QueueReport(report);
        }
    }

    private static async Task<bool> SendReportAsync(ErrorReport report)
    {
        if (_config == null)
        {
            Log("Config not initialized");
            return false;
        }

        try
        {
            // Snake-case naming turns, for example, ErrorMessage into error_message and
            // ClientTimestamp into client_timestamp.
            var json = JsonSerializer.Serialize(report, new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower
            });

            var content = new StringContent(json, Encoding.UTF8, "application/json");
            var url = _config.ApiBaseUrl + "/api/configuration/app/error-report/";

            var request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Content = content;

            // Without a token the report is sent with no Authorization header.
            if (!string.IsNullOrEmpty(_config.AuthToken))
            {
                request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(
                    "Bearer", _config.AuthToken);
            }

            var response = await _httpClient.SendAsync(request);

            if (response.IsSuccessStatusCode)
            {
                Log($"Error report sent successfully: {report.ErrorType}");
                return true;
            }

            // Any non-success status returns false, which makes the caller queue the report.
            Log($"Failed to send error report: {response.StatusCode}");
            return false;
        }
        catch (Exception ex)
        {
            Log($"Exception sending error report: {ex.Message}");
            return false;
        }
    }

    private static void QueueReport(ErrorReport report)
    {
        try
        {
            // The GUID keeps two reports written in the same millisecond from colliding; the
            // timestamp prefix keeps name order chronological.
            var fileName = $"{DateTime.UtcNow:yyyyMMddHHmmssfff}_{Guid.NewGuid():N}.json";
            var filePath = Path.Combine(QueuePath, fileName);

            // Written with the same naming policy that SendQueuedReportsAsync reads back with.
            var json = JsonSerializer.Serialize(report, new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower,
                WriteIndented = true
            });

            File.WriteAllText(filePath, json);
            Log($"Report queued: {fileName}");

            CleanupQueue();
        }
        catch (Exception ex)
        {
            Log($"Failed to queue report: {ex.Message}");
        }
    }

    private static void CleanupQueue()
    {
        try
        {
            // Sorts newest first and keeps 100 files, deleting the rest. With 105 files, the 5
            // oldest are removed.
            var files = Directory.GetFiles(QueuePath, "*.json")
                .OrderByDescending(f => f)
                .Skip(100)
                .ToList();

            foreach (var file in files)
            {
                File.Delete(file);
            }
        }
        catch { }
    }

    public static async Task SendQueuedReportsAsync()
    {
        if (_config == null) return;

        try
        {
            // Takes only the ten oldest files per call; the rest wait for a later call.
            var files = Directory.GetFiles(QueuePath, "*.json")
                .OrderBy(f => f)
                .Take(10)
                .ToList();

            foreach (var file in files)
            {
                try
                {
                    var json = await File.ReadAllTextAsync(file);
                    var report = JsonSerializer.Deserialize<ErrorReport>(json,
                        new JsonSerializerOptions
                        {
                            PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower
                        });

                    if (report != null)
                    {
                        // This bypasses the rate limit. A failed resend leaves the file in place
                        // for the next pass instead of queueing a duplicate.
                        var success = await SendReportAsync(report);
                        if (success)
                        {
                            File.Delete(file);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log($"Failed to process queued report {Path.GetFileName(file)}: {ex.Message}");
                }

                // Spaces the resends half a second apart.
                await Task.Delay(500);
            }
        }
        catch (Exception ex)
        {
            Log($"Failed to send queued reports: {ex.Message}");
        }
    }

    private static void OnUnhandledException(object? sender, UnhandledExceptionEventArgs e)
    {
        try
        {
            // ExceptionObject can be a non-Exception object, which is ignored here.
            if (e.ExceptionObject is Exception ex)
            {
                Log($"Unhandled exception: {ex.Message}");
                ReportException(ex, "AppDomain", "UnhandledException", "critical");
                // Blocks for one second so the send started just above has a chance to progress
                // before the process ends.
                Task.Delay(1000).Wait();
            }
        }
        catch { }
    }

    private static void OnUnobservedTaskException(object? sender, UnobservedTaskExceptionEventArgs e)
    {
        try
        {
            Log($"Unobserved task exception: {e.Exception.Message}");
            ReportException(e.Exception, "TaskScheduler", "UnobservedTaskException");
            // Marks the exception as observed after reporting it.
            e.SetObserved();
        }
        catch { }
    }

    /// <summary>
    /// Creates the folder if needed and swallows every failure, so logging never throws into the
    /// reporter.
    /// </summary>
    private static void Log(string message)
    {
        try
        {
            var dir = Path.GetDirectoryName(LogPath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);

            var timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            var logLine = $"[{timestamp}] {message}{Environment.NewLine}";
            File.AppendAllText(LogPath, logLine);
        }
        catch { }
    }
}

/// <summary>
/// Serialized both for the API and for queue files; deserializing queued files relies on the public
/// setters and parameterless construction. After such a read, ExtraData values come back as
/// JsonElement rather than their original types.
/// </summary>
public class ErrorReport
{
    public string AppName { get; set; } = "";
    public string AppVersion { get; set; } = "";
    public string Platform { get; set; } = "";
    public string OsVersion { get; set; } = "";
    public string DeviceModel { get; set; } = "";
    public string Severity { get; set; } = "error";
    public string ErrorType { get; set; } = "";
    public string ErrorMessage { get; set; } = "";
    public string StackTrace { get; set; } = "";
    public string Component { get; set; } = "";
    public string Action { get; set; } = "";
    public Dictionary<string, object> ExtraData { get; set; } = new();
    public string ClientTimestamp { get; set; } = "";
}
