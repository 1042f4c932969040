/*
 * A padded panel that paints its background as a rounded, outlined card. The area outside the
 * rounded shape is filled with the parent's colour, so the corners blend into the surface behind.
 */
using System.Drawing.Drawing2D;

namespace SchoolApp;

internal sealed class CallSettingsCard : Panel
{
    internal CallSettingsCard()
    {
        DoubleBuffered = true;
        BackColor = Color.FromArgb(16, 22, 34);
        Padding = new Padding(20);
    }
    protected override void OnPaintBackground(PaintEventArgs e)
    {
        e.Graphics.Clear(Parent?.BackColor ?? BackColor);
        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
        // The corner radius scales with DPI: 20 pixels at 96 DPI and 40 at 192.
        using var path = CallActionButton.Rounded(new RectangleF(1, 1, Width - 3, Height - 3), 20 * DeviceDpi / 96f);
        using var brush = new SolidBrush(Color.FromArgb(24, 34, 51));
        e.Graphics.FillPath(brush, path);
        using var pen = new Pen(Color.FromArgb(44, 58, 77));
        e.Graphics.DrawPath(pen, path);
    }
}
