/*
 * Builds a call-settings dialog that edits a private copy of the app's call preferences. The
 * caller's config stays unchanged, and the caller can read Preferences once the dialog closes with
 * OK. The constructor lays out a header, a two-card body and a footer, using local helpers that
 * append rows to a card's inner TableLayoutPanel. Device pickers and volume sliders go into the
 * left card; switches and the push-to-talk shortcut recorder go into the right. Slider moves raise
 * VolumesChanged at once, before anything is saved. Shortcut recording runs through the shared
 * _shortcutCapture delegate: the button's click sets it, ProcessCmdKey feeds it the next
 * non-modifier key, and the delegate clears itself.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SchoolApp;

internal sealed class CallSettingsWindow : Form
{
    private static readonly Color Canvas = Color.FromArgb(16, 22, 34);
    private static readonly Color Card = Color.FromArgb(24, 34, 51);
    private static readonly Color Muted = Color.FromArgb(146, 164, 188);
    /// <summary>
    /// Non-null only while the shortcut button is waiting for a key; ProcessCmdKey sends keystrokes
    /// here instead of to normal dialog handling.
    /// </summary>
    private Action<Keys>? _shortcutCapture;
    /// <summary>
    /// Working copy changed directly by every control callback; nothing is written back to the
    /// config passed in.
    /// </summary>
    internal CallPreferences Preferences { get; }
    /// <summary>
    /// Raised on every slider change with (input, output) volume. Both values are read from
    /// Preferences after the moved slider's value has been stored.
    /// </summary>
    internal event System.Action<int, int>? VolumesChanged;

    internal CallSettingsWindow(AppConfig config, System.Text.Json.JsonElement devices)
    {
        // Only the exact value "en" selects English; any other language value, including null,
        // gets the Uzbek text.
        string L(string en, string uz) => config.DesktopLanguage == "en" ? en : uz;
        // Converts design pixels at 96 DPI to the current DPI with integer math. For example, at
        // 144 DPI, S(24) = 24 * 144 / 96 = 36.
        int S(int value) => value * DeviceDpi / 96;
        // A JSON round trip gives an independent copy, so edits and a later Cancel never touch
        // config.Call. The null-forgiving operator assumes config.Call serializes to an object.
        Preferences = System.Text.Json.JsonSerializer.Deserialize<CallPreferences>(System.Text.Json.JsonSerializer.Serialize(config.Call))!;
        // Brings the copied values into range before any control reads them as initial state.
        Preferences.Normalize();
        AutoScaleDimensions = new SizeF(96F, 96F); AutoScaleMode = AutoScaleMode.Dpi;
        var workingArea = Screen.FromPoint(Cursor.Position).WorkingArea;
        // Both size and minimum size are capped by the working area of the screen under the
        // cursor, so on a small display the window can be smaller than its nominal minimum.
        Size = new Size(Math.Min(S(900), workingArea.Width), Math.Min(S(710), workingArea.Height));
        MinimumSize = new Size(Math.Min(S(790), workingArea.Width), Math.Min(S(600), workingArea.Height));
        StartPosition = FormStartPosition.CenterParent; BackColor = Canvas; ForeColor = Color.FromArgb(234, 242, 252); Font = new Font("Segoe UI", 10F);
        Text = L("Call settings", "Qo‘ng‘iroq sozlamalari");
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        // The chrome call needs a real window handle, so it runs when the handle is created rather
        // than here.
        HandleCreated += (_, _) => CallWindowChrome.Apply(this);
        var shell = new TableLayoutPanel
        {
            Dock = DockStyle.Fill,
            ColumnCount = 1,
            RowCount = 3,
            Padding = new Padding(S(24), S(14), S(24), S(16))
        };
        // Fixed-height header, body that takes all remaining height, fixed-height footer.
        shell.RowStyles.Add(new RowStyle(SizeType.Absolute, S(80)));
        shell.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        shell.RowStyles.Add(new RowStyle(SizeType.Absolute, S(72)));

        var header = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 2 };
        header.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
        header.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
        header.Controls.Add(new Label { Text = Text, Font = new Font("Segoe UI Semibold", 22F), Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft }, 0, 0);
        header.Controls.Add(new Label { Text = L("Sound and video, the way you like them.", "Ovoz va tasvir — sizga qulay tarzda."), ForeColor = Muted, Dock = DockStyle.Fill }, 0, 1);
        shell.Controls.Add(header, 0, 0);
        var body = new TableLayoutPanel
        {
            Dock = DockStyle.Fill,
            ColumnCount = 2,
            RowCount = 1,
            Margin = Padding.Empty
        };
        body.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 53F));
        body.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 47F));
        body.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        // Each call returns the card's inner list; DevicePicker and Slider append to devicesList
        // and Switch and AddRow calls append to voice, so both must exist before those helpers
        // run.
        var devicesList = CardSection(L("Your devices", "Qurilmalaringiz"), "\uE7F6", 0);
        var voice = CardSection(L("Your voice", "Ovozingiz"), "\uE720", 1);
        DevicePicker(L("Microphone", "Mikrofon"), "audioinput", Preferences.InputDevice, v => Preferences.InputDevice = v);
        Slider(L("Input volume", "Mikrofon ovozi"), Preferences.InputVolume, v => Preferences.InputVolume = v);
        DevicePicker(L("Speaker / headphones", "Karnay / quloqchin"), "audiooutput", Preferences.OutputDevice, v => Preferences.OutputDevice = v);
        Slider(L("Output volume", "Eshitish ovozi"), Preferences.OutputVolume, v => Preferences.OutputVolume = v);
        DevicePicker(L("Camera", "Kamera"), "videoinput", Preferences.CameraDevice, v => Preferences.CameraDevice = v);
        // A trailing 100% row soaks up leftover height, keeping the fixed rows packed at the top.
        devicesList.RowCount++;
        devicesList.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        Switch(L("Noise suppression", "Shovqinni kamaytirish"), L("Reduce background noise on this computer, before your voice joins the call.", "Atrofdagi shovqinni ushbu kompyuterda kamaytiradi."), Preferences.NoiseSuppression, v => Preferences.NoiseSuppression = v);
        // Declared before the switch so its callback can capture it; the button is assigned only
        // afterwards, hence the null check inside the callback.
        Button? shortcut = null;
        Switch(L("Push to talk", "Bosib gapirish"), L("Keep your microphone quiet until you hold your chosen shortcut.", "Gapirish uchun tanlangan tugmalarni ushlab turing."), Preferences.PushToTalk, v =>
        {
            Preferences.PushToTalk = v;
            if (shortcut != null)
                shortcut.Enabled = v;
        });
        // Each call adds one fixed-height row, scaled by S, and docks the control into it, so the
        // order of calls is the top-to-bottom order on screen.
        void AddRow(TableLayoutPanel list, Control control, int height)
        {
            list.RowCount++;
            list.RowStyles.Add(new RowStyle(SizeType.Absolute, S(height)));
            control.Dock = DockStyle.Fill; list.Controls.Add(control, 0, list.RowCount - 1);
        }

        AddRow(voice, new Label { Text = L("Keyboard shortcut", "Tugmalar birikmasi"), ForeColor = Muted, TextAlign = ContentAlignment.MiddleLeft }, 26);
        // Starts enabled only when push-to-talk is on; the push-to-talk switch keeps Enabled in
        // step afterwards.
        shortcut = new CallActionButton
        {
            Text = FormatShortcut(),
            AccessibleName = L("Record push to talk shortcut", "Gapirish tugmalarini tanlash"),
            Enabled = Preferences.PushToTalk,
            FlatStyle = FlatStyle.Flat,
            BackColor = Color.FromArgb(35, 48, 68),
            ForeColor = ForeColor,
            Cursor = Cursors.Hand
        };
        shortcut.FlatAppearance.BorderColor = Color.FromArgb(69, 90, 116);
        shortcut.Click += (_, _) =>
        {
            shortcut.Text = L("Press your shortcut…", "Tugmalarni bosing…");
            // Escape cancels without changing the stored key; any other combination, with modifier
            // flags included in the value, is stored as an int. Either way capture ends and the
            // label is refreshed.
            _shortcutCapture = keys => { if (keys != Keys.Escape) Preferences.PushToTalkKey = (int)keys; _shortcutCapture = null; shortcut.Text = FormatShortcut(); };
        };
        // Losing focus abandons an unfinished capture, so a later keystroke elsewhere is not
        // recorded as the shortcut.
        shortcut.Leave += (_, _) => { _shortcutCapture = null; shortcut.Text = FormatShortcut(); };
        AddRow(voice, shortcut, 42);
        AddRow(voice, new Label { Text = L("Click to change · Esc to cancel", "O‘zgartirish uchun bosing · Bekor qilish: Esc"), ForeColor = Muted, Padding = new Padding(0, S(6), 0, 0), Font = new Font("Segoe UI", 9F) }, 46);
        AddRow(voice, new Label { Text = L("Volume above 100% boosts sound. Echo cancellation stays on.", "100% dan yuqori ovoz kuchaytiriladi. Aks-sado kamaytirish doim yoqilgan."), ForeColor = Muted, Padding = new Padding(0,S(12),0,0) }, 68);
        voice.RowCount++; voice.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        shell.Controls.Add(body, 0, 1);
        var footer = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 1, Padding = new Padding(0, S(12), 0, 0) };
        footer.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        footer.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, S(100)));
        footer.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, S(168)));
        footer.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        footer.Controls.Add(new Label { Text = L("Saved on this device", "Ushbu qurilmada saqlanadi"), ForeColor = Muted, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
        // The buttons' DialogResult values close the form as OK or Cancel, and AcceptButton and
        // CancelButton map Enter and Escape to them.
        var cancel = new CallActionButton { Text = L("Cancel", "Bekor qilish"), DialogResult = DialogResult.Cancel, Dock = DockStyle.Fill }; var save = new CallActionButton { Text = L("Save settings", "Saqlash"), Selected = true, DialogResult = DialogResult.OK, Dock = DockStyle.Fill };
        footer.Controls.Add(cancel); footer.Controls.Add(save); shell.Controls.Add(footer, 0, 2);
        Controls.Add(shell); AcceptButton = save; CancelButton = cancel;

        // Places a card in the given body column, with an outer margin only on the side facing the
        // other card, and starts its list with an icon-and-title header row.
        TableLayoutPanel CardSection(string title, string glyph, int column)
        {
            var card = new CallSettingsCard
            {
                Dock = DockStyle.Fill,
                Margin = new Padding(column == 0 ? 0 : S(8), 0, column == 0 ? S(8) : 0, 0),
                Padding = new Padding(S(20))
            };
            // AutoScroll lets a card's rows scroll when the window is too short to show them all.
            var list = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 0, AutoScroll = true, BackColor = Card, Margin = Padding.Empty };
            card.Controls.Add(list); body.Controls.Add(card, column, 0);
            var sectionHeader = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1, BackColor = Card, Margin = Padding.Empty };
            sectionHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, S(32)));
            sectionHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            sectionHeader.Controls.Add(new Label { Text = glyph, Font = new Font("Segoe MDL2 Assets", 17F), ForeColor = Color.FromArgb(112, 202, 179), Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
            sectionHeader.Controls.Add(new Label { Text = title, Font = new Font("Segoe UI Semibold", 13F), Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
            AddRow(list, sectionHeader, 44);
            return list;
        }

        // Options always begin with "default", followed by entries from the devices JSON whose
        // kind matches. If devices is not a JSON array, only the default option is offered.
        void DevicePicker(string title, string kind, string selected, Action<string> changed)
        {
            AddRow(devicesList, new Label { Text = title, TextAlign = ContentAlignment.BottomLeft, ForeColor = Muted }, 30);
            var select = new CallDevicePicker
            {
                BackColor = Card,
                ForeColor = ForeColor,
                AccessibleName = title,
                Margin = new Padding(3, S(8), 3, 0)
            };
            select.Choices.Add(("default", L("System default", "Tizim tanlagan qurilma")));
            if (devices.ValueKind == System.Text.Json.JsonValueKind.Array)
            {
                foreach (var device in devices.EnumerateArray())
                {
                    // GetProperty throws when an entry lacks "kind", "id" or "label".
                    if (device.GetProperty("kind").GetString() != kind) continue;
                    var id = device.GetProperty("id").GetString();
                    // Entries with a missing or empty id, or the id "default", are skipped so
                    // "default" appears only once.
                    if (id is null || id.Length == 0 || id == "default") continue;
                    // Unlabeled devices are numbered by list position. The first device added
                    // after "default" sees Count 1 and becomes "Device 1".
                    select.Choices.Add((id, string.IsNullOrWhiteSpace(device.GetProperty("label").GetString()) ? L("Device ", "Qurilma ") + select.Choices.Count : device.GetProperty("label").GetString()!));
                }
            }
            // A stored id that is no longer offered falls back to "default". The next line writes
            // that fallback into Preferences so the saved value matches what is shown.
            select.SelectedId = select.Choices.Any(v => v.Id == selected) ? selected : "default";
            if (select.SelectedId != selected) changed(select.SelectedId);
            select.Text = select.Choices.First(v => v.Id == select.SelectedId).Name;
            // Subscribed only after the initial selection, so setting up the picker does not
            // report a change.
            select.SelectionChanged += changed;
            AddRow(devicesList, select, 50);
        }

        // Adds two rows to the devices card: a title with a live percentage readout, then the
        // slider itself.
        void Slider(string title, int value, Action<int> changed)
        {
            var row = new TableLayoutPanel { ColumnCount = 2, RowCount = 1, Dock = DockStyle.Fill, Margin = new Padding(0, S(8), 0, 0), BackColor = Card };
            row.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F)); row.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, S(62)));
            row.Controls.Add(new Label { Text = title, ForeColor = Muted, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
            var amount = new Label { Text = value + "%", ForeColor = Color.FromArgb(127, 216, 189), Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleRight, Font = new Font("Segoe UI Semibold", 10F) }; row.Controls.Add(amount);
            AddRow(devicesList, row, 34);
            var slider = new CallVolumeSlider
            {
                Value = value,
                BackColor = Card,
                AccessibleName = title
            };
            slider.ValueChanged += (_, _) =>
            {
                // The new value is stored before VolumesChanged fires, so listeners receive the
                // updated volume.
                changed(slider.Value);
                amount.Text = slider.Value + "%";
                VolumesChanged?.Invoke(Preferences.InputVolume, Preferences.OutputVolume);
            };
            AddRow(devicesList, slider, 32);
        }

        // Adds a title-and-toggle row plus a description row to the voice card; each toggle change
        // goes straight to the callback.
        void Switch(string title, string description, bool value, Action<bool> changed)
        {
            var row = new TableLayoutPanel { ColumnCount = 2, RowCount = 1, Margin = Padding.Empty, BackColor = Card }; row.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F)); row.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, S(56)));
            row.Controls.Add(new Label { Text = title, Font = new Font("Segoe UI Semibold", 11F), Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
            var toggle = new CallToggle
            {
                Checked = value,
                BackColor = Card,
                Dock = DockStyle.Fill,
                AccessibleName = title
            };
            toggle.CheckedChanged += (_, _) => changed(toggle.Checked);
            row.Controls.Add(toggle);
            AddRow(voice, row, 44);
            AddRow(voice, new Label { Text = description, ForeColor = Muted, Padding = new Padding(0,0,S(8),0) }, 62);
        }
        // Keys.ToString joins combined flag names with ", "; replacing that separator with " + "
        // gives the shortcut label.
        string FormatShortcut() => ((Keys)Preferences.PushToTalkKey).ToString().Replace(", ", " + ");
    }

    /// <summary>
    /// While capturing, every key is swallowed by returning true. A lone modifier press is skipped,
    /// so capture waits for a main key pressed together with any held modifiers.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (_shortcutCapture is not null)
        {
            // Strips modifier flags so only the base key is tested against the modifier key codes.
            var key = keyData & Keys.KeyCode;
            if (key is not (Keys.ShiftKey or Keys.ControlKey or Keys.Menu))
                _shortcutCapture(keyData);
            return true;
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }
}

/// <summary>
/// Sets a Desktop Window Manager attribute on a form's native window.
/// </summary>
internal static class CallWindowChrome
{
    [System.Runtime.InteropServices.DllImport("dwmapi.dll")]
    private static extern int DwmSetWindowAttribute(nint window, int attribute, ref int value, int size);

    internal static void Apply(Form window)
    {
        int dark = 1;
        // A missing dwmapi.dll is ignored, and the call's return code is not checked, so applying
        // chrome never stops the window from opening.
        try { DwmSetWindowAttribute(window.Handle, 20, ref dark, sizeof(int)); }
        catch (DllNotFoundException) { }
    }
}
