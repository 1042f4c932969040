// Stand-in for the WebView2 SDK (Microsoft.Web.WebView2.WinForms): paints what headless Chromium shows and forwards input to it.
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms;

public class WebView2 : Control
{
    private Task? _initialization;
    private SynchronizationContext? _ui;
    private Bitmap? _frame;
    private Color _background = Color.White;

    // Mono closes its netlink socket when the last NetworkChange handler goes, but leaves a receive pending on that
    // descriptor number, which then takes the reads of the next socket given the number: a DevTools connection starting
    // then fails. The timetable window subscribes and, when the wallpaper cannot attach, closes at once; one handler
    // held from the first control on keeps that socket open.
    static WebView2() => System.Net.NetworkInformation.NetworkChange.NetworkAvailabilityChanged += (_, _) => { };

    public WebView2() => SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.Selectable, true);

    /// <summary>Null until EnsureCoreWebView2Async has completed.</summary>
    public CoreWebView2? CoreWebView2 { get; private set; }

    public Color DefaultBackgroundColor
    {
        get => _background;
        set { _background = value; _ = CoreWebView2?.SetBackground(value); Invalidate(); }
    }

    /// <summary>Starts this control's Chromium and attaches to its page; completes when the page can be used.</summary>
    public Task EnsureCoreWebView2Async(CoreWebView2Environment? environment = null) => _initialization ??= InitializeAsync(environment);

    private async Task InitializeAsync(CoreWebView2Environment? environment)
    {
        _ui = SynchronizationContext.Current;
        environment ??= await CoreWebView2Environment.CreateAsync();
        var size = ClientSize;
        var core = await Core.CoreWebView2.CreateAsync(environment, this, size, _background);
        if (IsDisposed) { core.Close(); throw new ObjectDisposedException(nameof(WebView2)); }
        CoreWebView2 = core;
        if (ClientSize != size) _ = core.Resize(ClientSize);
    }

    public Task<string> ExecuteScriptAsync(string script) =>
        CoreWebView2?.ExecuteScriptAsync(script) ?? throw new InvalidOperationException("CoreWebView2 is not initialized.");

    /// <summary>Runs an event on the UI thread, as WebView2 raises its events there.</summary>
    internal void Raise(Action action)
    {
        if (_ui is null) action();
        else _ui.Post(_ => { if (!IsDisposed) action(); }, null);
    }

    internal void ShowFrame(Bitmap frame)
    {
        _frame?.Dispose();
        _frame = frame;
        Invalidate();
    }

    protected override void OnPaintBackground(PaintEventArgs e) { }
    protected override void OnPaint(PaintEventArgs e)
    {
        using (var brush = new SolidBrush(Color.FromArgb(255, _background))) e.Graphics.FillRectangle(brush, ClientRectangle);
        if (_frame != null) e.Graphics.DrawImageUnscaled(_frame, 0, 0);
        base.OnPaint(e);
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        _ = CoreWebView2?.Resize(ClientSize);
    }

    protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); Focus(); CoreWebView2?.Mouse("mousePressed", e); }
    protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); CoreWebView2?.Mouse("mouseReleased", e); }
    protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); CoreWebView2?.Mouse("mouseMoved", e); }
    protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); CoreWebView2?.Mouse("mouseWheel", e); }

    // Every key goes to the page, as in a browser.
    protected override bool IsInputKey(Keys keyData) => true;
    protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); CoreWebView2?.Key(e.KeyCode); }
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        base.OnKeyPress(e);
        if (!char.IsControl(e.KeyChar)) CoreWebView2?.InsertText(e.KeyChar.ToString());
    }

    /// <summary>Closing the control ends its Chromium.</summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing) { CoreWebView2?.Close(); _frame?.Dispose(); _frame = null; }
        base.Dispose(disposing);
    }
}
