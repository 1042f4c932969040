/*
 * Checks update offers, installer download checks, queued error reports and the call playback
 * buffer. The network tests use LocalHttp, whose handler sets the status and body of every
 * response and whose Requests list records what the client sent.
 */
using System.Security.Cryptography;
using System.Text;

namespace SchoolApp.Tests;

public class UpdateAndReportTests
{
    [Fact]
    public async Task UpdateCheckReadsTheOfferAndNothingWhenUpToDate()
    {
        var available = true;
        // The captured flag switches the reply between an offer and no update without restarting
        // the listener.
        using var server = new LocalHttp((_, _) => (200, available
            ? """{"update_available":true,"is_mandatory":true,"latest_version":{"version":"1.4.0","version_code":10400,"download_url":"http://x/setup.exe","file_size":12,"checksum_sha256":"ab"}}"""
            : """{"update_available":false}"""));
        var config = new AppConfig { ApiBaseUrl = server.Url };
        var update = await UpdateChecker.CheckForUpdateAsync(config);
        // An offer without release notes yields an empty string for them.
        Assert.Equal(("1.4.0", 10400, true, 12L, "ab", ""), (update!.Version, update.VersionCode, update.IsMandatory, update.FileSize, update.Checksum, update.ReleaseNotes));
        // The request must report the client's own version code, 10302.
        Assert.Contains("\"version_code\":10302", server.Requests[0].Body);
        available = false;
        Assert.Null(await UpdateChecker.CheckForUpdateAsync(config));
    }

    [Fact]
    public async Task DownloadWithAWrongOrMissingChecksumIsDeletedAndNotRun()
    {
        using var server = new LocalHttp((_, _) => (200, "installer"));
        // First the Base64 SHA-256 of the body, then an empty checksum. Both must end with no
        // install and no installer left in the temp folder.
        foreach (var checksum in new[] { Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("installer"))), "" })
        {
            var update = new UpdateInfo { Version = "9.9.9", DownloadUrl = server.Url + "/setup.exe", Checksum = checksum };
            Assert.False(await UpdateChecker.DownloadAndInstallAsync(update));
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "SchoolAppUpdate", "StudyTrailSetup_9.9.9.exe")));
        }
    }

    [Fact]
    public async Task FailedReportsAreQueuedAndSentLater()
    {
        var up = false;
        // Answers 500 until up is set, then 201.
        using var server = new LocalHttp((_, _) => (up ? 201 : 500, "{}"));
        ErrorReporter.Initialize(new AppConfig { ApiBaseUrl = server.Url, AuthToken = "t" });
        var queue = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SchoolApp", "error_queue");
        // The queue folder is emptied first so that Single sees only this report.
        foreach (var file in Directory.GetFiles(queue)) File.Delete(file);
        ErrorReporter.ReportException(new InvalidOperationException("boom"), "Tests", "Report");
        // Reporting is not awaited, so the test polls until the failed send has written its queue
        // file.
        await Wait.Until(() => Directory.GetFiles(queue).Length > 0);
        var queued = Assert.Single(Directory.GetFiles(queue));
        Assert.Contains("\"error_message\": \"boom\"", File.ReadAllText(queued));
        up = true;
        await ErrorReporter.SendQueuedReportsAsync();
        Assert.False(File.Exists(queued));
        // The queued file holds indented JSON, but the sent report must be compact.
        Assert.Contains(server.Requests, r => r.Path == "/api/configuration/app/error-report/" && r.Body.Contains("\"component\":\"Tests\""));
    }

    [Fact]
    public void PlaybackBufferWaitsFor60MillisecondsAndRefillsAfterAnUnderrun()
    {
        var buffer = new NativePlaybackBuffer();
        var output = new float[480];
        // 2000 samples are not enough to start playback, so the read yields silence.
        buffer.Add(Pcm(2000, 16384));
        buffer.Read(output, 0, 480);
        Assert.All(output, v => Assert.Equal(0f, v));
        // With 880 more, 2880 in all, playback starts, and 16384 plays as 16384/32768 = 0.5.
        buffer.Add(Pcm(880, 16384));
        buffer.Read(output, 0, 480);
        Assert.All(output, v => Assert.Equal(0.5f, v));
        buffer.Add(Pcm(12000, -32768));
        var rest = new float[12480];
        // -32768 plays as -1, and once the 12000 new samples run out, the rest of the read is
        // silence.
        buffer.Read(rest, 0, rest.Length);
        Assert.Equal(-1f, rest[0]);
        Assert.Equal(0f, rest[12000]);
        buffer.Add(Pcm(100, 16384));
        // After that underrun, 100 samples are not enough to restart playback.
        buffer.Read(output, 0, 100);
        Assert.Equal(0f, output[0]);
    }

    /// <summary>
    /// Each sample is a 16-bit value in the machine's byte order, two bytes per sample.
    /// </summary>
    private static byte[] Pcm(int samples, short value) =>
        Enumerable.Range(0, samples).SelectMany(_ => BitConverter.GetBytes(value)).ToArray();
}
