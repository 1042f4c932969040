/*
 * A horizontal slider holding an integer from 0 to 200. Mouse presses and drags map the pointer's
 * x to a value snapped to steps of 5, and arrow, Home and End keys change it as well. Every change
 * goes through the Value setter, which clamps, repaints, raises ValueChanged and notifies
 * accessibility clients. Screen readers see and set the value as a percent string.
 */
using System.Drawing.Drawing2D;

namespace SchoolApp;

internal sealed class CallVolumeSlider : Control
{
    internal event EventHandler? ValueChanged;
    private int _value;
    /// <summary>
    /// Values are clamped to 0–200. An unchanged value returns early, so ValueChanged fires only on
    /// a real change. Values set from code are not snapped to 5.
    /// </summary>
    internal int Value { get => _value; set { var next = Math.Clamp(value, 0, 200); if (next == _value) return; _value = next; Invalidate(); ValueChanged?.Invoke(this, EventArgs.Empty); AccessibilityNotifyClients(AccessibleEvents.ValueChange, -1); } }
    internal CallVolumeSlider() { SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true); TabStop = true; Cursor = Cursors.Hand; AccessibleRole = AccessibleRole.Slider; }
    private int Inset => 12 * DeviceDpi / 96;
    /// <summary>
    /// Example: Width 224 at 96 DPI gives Inset 12 and a 200-pixel track. x = 115 gives 103 * 200 /
    /// 200 = 103, then 103 / 5 = 20.6, which rounds to 21, so the value is 105. Math.Max keeps the
    /// divisor at least 1 when the control is narrower than both insets. Positions past either end
    /// are handled by the clamp.
    /// </summary>
    private void SetAt(int x) => Value = (int)(Math.Round((x - Inset) * 200.0 / Math.Max(1, Width - 2 * Inset) / 5) * 5);
    /// <summary>
    /// Capturing the mouse keeps drag updates coming while the pointer is outside the control.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); if (e.Button == MouseButtons.Left) { Focus(); Capture = true; SetAt(e.X); } }
    protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (Capture) SetAt(e.X); }
    protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); Capture = false; }
    /// <summary>
    /// The focus ring is painted only while focused, so a focus change repaints.
    /// </summary>
    protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
    protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
    /// <summary>
    /// Arrow, Home and End keys are claimed as input keys, so they reach OnKeyDown instead of
    /// moving focus.
    /// </summary>
    protected override bool IsInputKey(Keys keyData) => (keyData & Keys.KeyCode) is Keys.Left or Keys.Right or Keys.Up or Keys.Down or Keys.Home or Keys.End || base.IsInputKey(keyData);
    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        // Arrows move by 5, and Home and End jump to the limits. The setter clamps overshoot.
        int? next = e.KeyCode switch { Keys.Left or Keys.Down => Value - 5, Keys.Right or Keys.Up => Value + 5, Keys.Home => 0, Keys.End => 200, _ => null };
        if (next is { } v) { Value = v; e.Handled = true; }
    }
    protected override void OnPaint(PaintEventArgs e)
    {
        var g = e.Graphics; g.Clear(BackColor); g.SmoothingMode = SmoothingMode.AntiAlias;
        // The thumb's x maps Value linearly onto the track between the insets, so 100 lands in the
        // middle.
        var dpi = DeviceDpi / 96f; var y = Height / 2f; var x = Inset + (Width - 2 * Inset) * Value / 200f;
        using var track = new Pen(Color.FromArgb(54, 72, 95), 5 * dpi) { StartCap = LineCap.Round, EndCap = LineCap.Round };
        g.DrawLine(track, Inset, y, Width - Inset, y);
        using var progress = new Pen(Color.FromArgb(97, 192, 169), 5 * dpi) { StartCap = LineCap.Round, EndCap = LineCap.Round };
        // At 0 no filled segment is drawn, leaving the thumb on the bare track.
        if (Value > 0) g.DrawLine(progress, Inset, y, x, y);
        using var thumb = new SolidBrush(Color.FromArgb(231, 246, 244)); g.FillEllipse(thumb, x - 7 * dpi, y - 7 * dpi, 14 * dpi, 14 * dpi);
        if (Focused) { using var ring = new Pen(Color.FromArgb(109, 203, 185), dpi); g.DrawEllipse(ring, x - 10 * dpi, y - 10 * dpi, 20 * dpi, 20 * dpi); }
    }
    protected override AccessibleObject CreateAccessibilityInstance() => new SliderAccessibility(this);
    /// <summary>
    /// Accessibility reads the value as "105%". Set strips trailing % signs before parsing, ignores
    /// unparsable text, and passes through the clamp.
    /// </summary>
    private sealed class SliderAccessibility : ControlAccessibleObject { private readonly CallVolumeSlider _slider; internal SliderAccessibility(CallVolumeSlider slider) : base(slider) => _slider = slider; public override string Value { get => _slider.Value + "%"; set { if (int.TryParse(value?.TrimEnd('%'), out var v)) _slider.Value = v; } } }
}
