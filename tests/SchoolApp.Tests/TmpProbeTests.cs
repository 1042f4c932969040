namespace SchoolApp.Tests;
public class TmpProbeTests : IClassFixture<SchoolServer>
{
    private readonly SchoolServer _server;
    public TmpProbeTests(SchoolServer server) => _server = server;
    [Fact]
    public async Task Probe()
    {
        var config = new AppConfig { ApiBaseUrl = _server.Url, AuthToken = await _server.SignInAsync("student") };
        var states = new List<string>();
        var service = Ui.Run(() => new NativeCallService(config)).Result;
        service.StateChanged += s => { lock (states) states.Add(s?.ToString() ?? "null"); };
        var result = await Ui.Run(() => service.StartAsync("start", "1", false, false)).Result;
        Thread.Sleep(8000);
        System.Diagnostics.Process.Start("import", "-window root /tmp/probe2.png").WaitForExit();
        File.WriteAllText("/tmp/probe2.txt", string.Join("\n", states));
        await Ui.Run(() => service.LeaveAsync(true)).Result;
        Thread.Sleep(2000);
        Assert.False(service.Active);
    }
}
