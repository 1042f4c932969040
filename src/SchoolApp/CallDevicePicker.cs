/*
 * A flat button that draws itself as a dark rounded dropdown showing the name of the choice whose
 * Id equals SelectedId, with a chevron on the right. Clicking it opens a context menu listing
 * Choices. Picking an item updates SelectedId and Text, raises SelectionChanged with the chosen
 * Id, and repaints. Menu items are built from Choices on the first click only, so Choices needs to
 * be filled before then.
 */
using System.Drawing.Drawing2D;

namespace SchoolApp;

internal sealed class CallDevicePicker : Button
{
    private ContextMenuStrip? _menu;
    internal event Action<string>? SelectionChanged;

    internal List<(string Id, string Name)> Choices { get; } = [];
    internal string SelectedId { get; set; } = "default";

    internal CallDevicePicker()
    {
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
        FlatStyle = FlatStyle.Flat; FlatAppearance.BorderSize = 0; Cursor = Cursors.Hand; AccessibleRole = AccessibleRole.ComboBox;
    }
    protected override void OnPaint(PaintEventArgs e)
    {
        var g = e.Graphics; g.Clear(Parent?.BackColor ?? BackColor); g.SmoothingMode = SmoothingMode.AntiAlias;
        var dpi = DeviceDpi / 96f;
        using var path = CallActionButton.Rounded(new RectangleF(1, 1, Width - 3, Height - 3), 10 * dpi);
        using var brush = new SolidBrush(Color.FromArgb(35, 48, 68));
        g.FillPath(brush, path);
        using var pen = new Pen(Focused ? Color.FromArgb(105, 187, 170) : Color.FromArgb(58, 77, 101));
        g.DrawPath(pen, path);
        // If no choice matches SelectedId, FirstOrDefault returns a default tuple whose Name is
        // null, so the label falls back to an empty string.
        var label = Choices.FirstOrDefault(x => x.Id == SelectedId).Name ?? "";
        // The text starts 14 logical pixels from the left and leaves 48 on the right for the
        // chevron. At 144 DPI (dpi = 1.5) that is x = 21 and width Width - 72.
        TextRenderer.DrawText(g, label, Font, new Rectangle((int)(14 * dpi), 0, Width - (int)(48 * dpi), Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        // The chevron's centre sits 22 logical pixels in from the right edge, halfway down.
        var cx = Width - 22 * dpi; var cy = Height / 2f;
        using var arrow = new Pen(Color.FromArgb(174, 196, 214), 1.5f * dpi);
        g.DrawLines(arrow, new[] { new PointF(cx - 4 * dpi, cy - 2 * dpi), new PointF(cx, cy + 2 * dpi), new PointF(cx + 4 * dpi, cy - 2 * dpi) });
    }
    protected override void OnClick(EventArgs e)
    {
        base.OnClick(e);
        // The menu is created once and reused. Each item carries its Id in Tag, which the
        // check-mark pass below uses.
        if (_menu is null) { _menu = new CallDeviceMenu { Font = Font, ForeColor = ForeColor }; foreach (var choice in Choices) { var item = new ToolStripMenuItem(choice.Name) { Tag = choice.Id, ToolTipText = choice.Name, ForeColor = ForeColor, AutoSize = false, Height = 44 * DeviceDpi / 96 }; item.Click += (_, _) => { SelectedId = choice.Id; Text = choice.Name; SelectionChanged?.Invoke(choice.Id); Invalidate(); }; _menu.Items.Add(item); } }
        // Check marks and widths are refreshed before every show, because SelectedId can be
        // changed from code and Width can change between clicks.
        foreach (ToolStripMenuItem item in _menu.Items) { item.Checked = (string?)item.Tag == SelectedId; item.Width = Width - 12 * DeviceDpi / 96; }
        _menu.MinimumSize = new Size(Width, 0);
        // The menu opens 4 logical pixels below the button and is at least as wide as it.
        _menu.Show(this, new Point(0, Height + 4 * DeviceDpi / 96));
    }
    protected override void Dispose(bool disposing) { if (disposing) _menu?.Dispose(); base.Dispose(disposing); }
}
