using System.Drawing.Drawing2D;

namespace SchoolApp;

/// <summary>A person in the call: initials in a circle, name and detail; a green ring while speaking.</summary>
internal sealed class CallParticipantTile : Control
{
    internal string PersonName { get; set; } = "";
    internal string Detail { get; set; } = "";
    internal bool Speaking { get; set; }

    internal CallParticipantTile()
    {
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        ForeColor = Color.FromArgb(244, 249, 255); AccessibleRole = AccessibleRole.StaticText;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        var g = e.Graphics; g.Clear(BackColor); g.SmoothingMode = SmoothingMode.AntiAlias;
        var dpi = DeviceDpi / 96f;
        using var card = CallActionButton.Rounded(new RectangleF(1, 1, Width - 3, Height - 3), 18 * dpi);
        using var cardBrush = new SolidBrush(Color.FromArgb(24, 34, 51));
        g.FillPath(cardBrush, card);
        using var border = new Pen(Speaking ? Color.FromArgb(68, 214, 150) : Color.FromArgb(44, 58, 77), (Speaking ? 3 : 1) * dpi);
        g.DrawPath(border, card);
        var size = Math.Min(Width, Height) * 0.42f;
        var circle = new RectangleF((Width - size) / 2, Height * 0.12f, size, size);
        using var avatar = new SolidBrush(Color.FromArgb(52, 84, 122));
        g.FillEllipse(avatar, circle);
        if (Speaking) { using var ring = new Pen(Color.FromArgb(68, 214, 150), 3 * dpi); g.DrawEllipse(ring, circle); }
        var initials = string.Concat(PersonName.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Take(2).Select(w => char.ToUpperInvariant(w[0])));
        using var initialsFont = new Font("Segoe UI Semibold", Math.Max(6f, size / dpi / 3.2f));
        var flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
        TextRenderer.DrawText(g, initials, initialsFont, Rectangle.Round(circle), ForeColor, flags);
        var top = (int)(circle.Bottom + 8 * dpi); var line = (int)(24 * dpi);
        using var nameFont = new Font("Segoe UI Semibold", 11F);
        TextRenderer.DrawText(g, PersonName, nameFont, new Rectangle(6, top, Width - 12, line), ForeColor, flags);
        TextRenderer.DrawText(g, Detail, Font, new Rectangle(6, top + line, Width - 12, line), Color.FromArgb(143, 164, 185), flags);
    }
}
