/*
 * Keeps one reusable bitmap holding the latest frame and paints it centred, scaled to fit, rotated
 * by the angle given with that frame and optionally flipped, under a translucent caption strip.
 * Present copies caller pixels into the bitmap and requests a repaint, OnPaint draws it, and
 * Dispose frees it, all under one lock, so frames can arrive from another thread while painting
 * runs.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SchoolApp;

/// <summary>Control that draws the latest decoded frame, optionally rotated and mirrored, with a caption bar.</summary>
internal sealed class NativeVideoSurface : Control
{
    private Bitmap? _frame;
    private bool _disposed;
    private int _rotation;
    internal bool Mirror { get; set; }
    /// <summary>
    /// Guards _frame, _rotation and _disposed, which Present, OnPaint and Dispose all share.
    /// </summary>
    private readonly object _gate = new();

    internal string Caption { get; set; } = "";

    internal NativeVideoSurface()
    {
        DoubleBuffered = true;
        BackColor = Color.FromArgb(10, 17, 28);
        ForeColor = Color.White;
        Margin = new Padding(6);
    }

    /// <summary>
    /// Expects tightly packed rows of width*4 bytes in the premultiplied 32-bit layout; the bitmap
    /// is reallocated only when the frame size changes.
    /// </summary>
    internal void Present(byte[] bytes, int width, int height, int rotation = 0)
    {
        lock (_gate)
        {
            if (_disposed || IsDisposed || Disposing) return;
            if (_frame is null || _frame.Width != width || _frame.Height != height)
            {
                _frame?.Dispose();
                _frame = new Bitmap(width, height, PixelFormat.Format32bppPArgb);
            }
            var data = _frame.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppPArgb);
            try
            {
                // Copies row by row because the bitmap's Stride may differ from width*4; source
                // row y starts at byte y*width*4.
                for (var y = 0; y < height; y++)
                    Marshal.Copy(bytes, y * width * 4, data.Scan0 + y * data.Stride, width * 4);
            }
            finally { _frame.UnlockBits(data); }
            _rotation = rotation;
        }
        if (IsHandleCreated) Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        lock (_gate)
        {
            if (_frame is not null)
            {
                var state = e.Graphics.Save();
                var r = _rotation is 90 or 270;
                // At 90 or 270 degrees the on-screen width and height swap. A 640x480 frame at 90
                // in a 320x320 control gives scale min(320/480, 320/640) = 0.5, drawing 320x240
                // that appears as 240x320.
                var srcW = r ? _frame.Height : _frame.Width;
                var srcH = r ? _frame.Width : _frame.Height;
                var scale = Math.Min((float)Width / srcW, (float)Height / srcH);
                e.Graphics.TranslateTransform(Width / 2f, Height / 2f);
                e.Graphics.RotateTransform(_rotation);
                if (Mirror) e.Graphics.ScaleTransform(-1f, 1f);
                e.Graphics.DrawImage(_frame, -_frame.Width * scale / 2f, -_frame.Height * scale / 2f,
                    _frame.Width * scale, _frame.Height * scale);
                e.Graphics.Restore(state);
            }
        }
        using var shade = new SolidBrush(Color.FromArgb(165, 8, 15, 25));
        e.Graphics.FillRectangle(shade, 0, Height - 34, Width, 34);
        TextRenderer.DrawText(e.Graphics, Caption, Font, new Rectangle(12, Height - 31, Math.Max(0, Width - 24), 28), ForeColor,
            TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            lock (_gate)
            {
                _disposed = true;
                _frame?.Dispose();
                _frame = null;
            }
        }
        base.Dispose(disposing);
    }
}
