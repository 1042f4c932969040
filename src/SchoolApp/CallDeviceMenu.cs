namespace SchoolApp;

/// <summary>The device picker's popup: the call windows' dark colours, a check beside the chosen device.</summary>
internal sealed class CallDeviceMenu : ContextMenuStrip
{
    internal CallDeviceMenu()
    {
        ShowImageMargin = false; ShowCheckMargin = true; BackColor = Color.FromArgb(24, 34, 51);
        Renderer = new DarkRenderer();
    }

    private sealed class DarkRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e) => e.Graphics.Clear(Color.FromArgb(24, 34, 51));
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            using var pen = new Pen(Color.FromArgb(58, 77, 101));
            e.Graphics.DrawRectangle(pen, 0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1);
        }
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            using var brush = new SolidBrush(e.Item.Selected ? Color.FromArgb(35, 48, 68) : Color.FromArgb(24, 34, 51));
            e.Graphics.FillRectangle(brush, 2, 0, e.Item.Width - 4, e.Item.Height);
        }
        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            using var pen = new Pen(Color.FromArgb(105, 187, 170), 2);
            var r = e.ImageRectangle; var y = r.Top + r.Height / 2;
            e.Graphics.DrawLines(pen, new[] { new Point(r.Left + 2, y), new Point(r.Left + r.Width / 3 + 1, r.Bottom - 3), new Point(r.Right - 2, r.Top + 3) });
        }
    }
}
