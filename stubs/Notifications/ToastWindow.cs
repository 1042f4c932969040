// Stand-in for the Windows notification centre: each shown toast is a small borderless topmost
// window stacked at the primary screen's bottom-right corner, with the toast's texts and buttons.
// The windows live on one background STA thread with its own message loop, so Show works from
// any thread whether or not the caller runs one.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.Toolkit.Uwp.Notifications;

/// <summary>
/// Unlike in Windows, a toast here never times out and leaves no history behind. It stays on screen
/// until it is clicked or closed by tag or by Clear, and once closed it is gone.
/// </summary>
sealed class ToastWindow : Form
{
    const int Width_ = 340, Margin_ = 12;
    static readonly List<ToastWindow> Open_ = new();
    static Control _ui;
    readonly string _tag;

    ToastWindow(string tag, string[] texts, string attribution, string argument, (string Content, string Argument)[] buttons)
    {
        _tag = tag;
        FormBorderStyle = FormBorderStyle.None;
        StartPosition = FormStartPosition.Manual;
        ShowInTaskbar = false;
        TopMost = true;
        BackColor = Color.FromArgb(43, 43, 43);
        ForeColor = Color.White;
        Font = new Font(FontFamily.GenericSansSerif, 9f);
        int y = Margin_;
        void Line(string text, Font font, Color color)
        {
            var size = TextRenderer.MeasureText(text, font, new Size(Width_ - 2 * Margin_, 0), TextFormatFlags.WordBreak);
            var label = new Label { Text = text, UseMnemonic = false, Font = font, ForeColor = color, Bounds = new Rectangle(Margin_, y, Width_ - 2 * Margin_, Math.Min(size.Height + 4, 64)) };
            label.Click += (_, _) => Activate(argument);
            Controls.Add(label);
            y += label.Height;
        }
        for (int i = 0; i < texts.Length; i++)
            Line(texts[i], i == 0 ? new Font(Font, FontStyle.Bold) : Font, ForeColor);
        if (!string.IsNullOrEmpty(attribution)) Line(attribution, Font, Color.Silver);
        if (buttons.Length > 0)
        {
            int w = (Width_ - Margin_ * (buttons.Length + 1)) / buttons.Length;
            for (int i = 0; i < buttons.Length; i++)
            {
                var b = buttons[i];
                var button = new Button { Text = b.Content, FlatStyle = FlatStyle.Flat, BackColor = Color.FromArgb(70, 70, 70), Bounds = new Rectangle(Margin_ + i * (w + Margin_), y + 4, w, 28) };
                button.Click += (_, _) => Activate(b.Argument);
                Controls.Add(button);
            }
            y += 36;
        }
        ClientSize = new Size(Width_, y + Margin_ - 4);
        Click += (_, _) => Activate(argument);
    }

    protected override bool ShowWithoutActivation => true;

    void Activate(string argument)
    {
        ToastNotificationManagerCompat.Activate(argument);
        Close();
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        base.OnFormClosed(e);
        Open_.Remove(this);
        Stack();
    }

    /// <summary>Newest at the bottom, older ones above it.</summary>
    static void Stack()
    {
        var area = Screen.PrimaryScreen.WorkingArea;
        int bottom = area.Bottom - Margin_;
        for (int i = Open_.Count - 1; i >= 0; i--)
        {
            var w = Open_[i];
            w.Location = new Point(area.Right - w.Width - Margin_, bottom - w.Height);
            bottom -= w.Height + Margin_;
        }
    }

    internal static void Open(string tag, string[] texts, string attribution, string argument, (string, string)[] buttons) => OnUi(() =>
    {
        var w = new ToastWindow(tag, texts, attribution, argument, buttons);
        Open_.Add(w);
        Stack();
        w.Show();
    });

    /// <summary>Closes the toasts with this tag, or all of them for null.</summary>
    internal static void Close(string tag)
    {
        if (_ui != null) OnUi(() =>
        {
            foreach (var w in Open_.ToArray())
                if (tag == null || w._tag == tag) w.Close();
        });
    }

    static void OnUi(Action action)
    {
        lock (Open_)
        {
            if (_ui == null)
            {
                using var ready = new ManualResetEventSlim();
                var thread = new Thread(() =>
                {
                    var ui = new Control();
                    _ = ui.Handle;
                    _ui = ui;
                    ready.Set();
                    Application.Run();
                }) { IsBackground = true, Name = "Toast windows" };
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                ready.Wait();
            }
        }
        _ui.BeginInvoke(action);
    }
}
