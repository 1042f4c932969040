/*
 * A checkbox drawn as an on/off switch: a pill-shaped track that changes colour with Checked, and
 * a round thumb at the left or right end. It draws no text. It outlines the track while it has
 * focus.
 */
using System.Drawing.Drawing2D;

namespace SchoolApp;

internal sealed class CallToggle : CheckBox
{
    internal CallToggle() { SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true); Cursor = Cursors.Hand; Text = ""; TabStop = true; }
    /// <summary>
    /// The switch look depends only on Checked, so every change repaints it.
    /// </summary>
    protected override void OnCheckedChanged(EventArgs e) { base.OnCheckedChanged(e); Invalidate(); }
    protected override void OnPaint(PaintEventArgs e)
    {
        var g = e.Graphics; g.Clear(BackColor); g.SmoothingMode = SmoothingMode.AntiAlias;
        // The track is 46 by 26 logical pixels, scaled by DPI and centred in the control whatever
        // its size.
        var dpi = DeviceDpi / 96f; var width = 46f * dpi; var height = 26f * dpi;
        var rect = new RectangleF((Width - width) / 2, (Height - height) / 2, width, height);
        using var track = CallActionButton.Rounded(rect, height / 2); using var trackBrush = new SolidBrush(Checked ? Color.FromArgb(75, 180, 149) : Color.FromArgb(61, 76, 98));
        g.FillPath(trackBrush, track);
        // The thumb diameter is the track height less 6, leaving a 3-pixel margin. At 96 DPI, d =
        // 20 and the checked thumb's left edge is rect.Right - 23.
        var d = height - 6 * dpi; using var thumb = new SolidBrush(Color.FromArgb(244, 249, 255));
        g.FillEllipse(thumb, Checked ? rect.Right - d - 3 * dpi : rect.Left + 3 * dpi, rect.Top + 3 * dpi, d, d);
        if (Focused) { using var pen = new Pen(Color.FromArgb(163, 215, 241), dpi); g.DrawPath(pen, track); }
    }
}
