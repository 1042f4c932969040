// Stand-in for Microsoft.Toolkit.Uwp.Notifications (the toast builder, its arguments and buttons):
// only the members the app calls. Audio and images are accepted and ignored; Show() hands the
// texts and buttons to ToastWindow.
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.UI.Notifications;

namespace Microsoft.Toolkit.Uwp.Notifications;

public enum ToastScenario { Default, IncomingCall }
public enum ToastGenericAppLogoCrop { Default, Circle }
public delegate void CustomizeToast(ToastNotification toast);

public sealed class ToastAudio { public bool Silent { get; set; } }

/// <summary>key=value pairs joined by ';', with '%', ';' and '=' escaped as %25, %3B and %3D.</summary>
public sealed class ToastArguments
{
    readonly List<KeyValuePair<string, string>> _pairs = new();

    internal void Set(string key, string value)
    {
        _pairs.RemoveAll(p => p.Key == key);
        _pairs.Add(new(key, value));
    }

    public bool TryGetValue(string key, out string value)
    {
        var i = _pairs.FindIndex(p => p.Key == key);
        value = i < 0 ? null : _pairs[i].Value;
        return i >= 0;
    }

    public static ToastArguments Parse(string toastArgumentsStr)
    {
        var args = new ToastArguments();
        foreach (var part in (toastArgumentsStr ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = part.IndexOf('=');
            args.Set(Decode(eq < 0 ? part : part.Substring(0, eq)), eq < 0 ? null : Decode(part.Substring(eq + 1)));
        }
        return args;
    }

    public override string ToString() =>
        string.Join(";", _pairs.Select(p => p.Value == null ? Encode(p.Key) : Encode(p.Key) + "=" + Encode(p.Value)));

    static string Encode(string s) => s.Replace("%", "%25").Replace(";", "%3B").Replace("=", "%3D");
    static string Decode(string s) => s.Replace("%3B", ";").Replace("%3D", "=").Replace("%25", "%");
}

public sealed class ToastButton
{
    internal string Content = "";
    internal readonly ToastArguments Arguments = new();

    public ToastButton SetContent(string content) { Content = content; return this; }
    public ToastButton AddArgument(string key, string value) { Arguments.Set(key, value); return this; }
    /// <summary>
    /// Returns the button unchanged here, whereas the toolkit marks the button's activation as
    /// background.
    /// </summary>
    public ToastButton SetBackgroundActivation() => this;
}

public sealed class ToastContentBuilder
{
    readonly ToastArguments _arguments = new();
    readonly List<string> _texts = new();
    readonly List<ToastButton> _buttons = new();
    string _attribution;

    public ToastContentBuilder AddArgument(string key, string value) { _arguments.Set(key, value); return this; }
    public ToastContentBuilder AddText(string text) { _texts.Add(text); return this; }
    public ToastContentBuilder AddAttributionText(string text) { _attribution = text; return this; }
    public ToastContentBuilder AddButton(ToastButton button) { _buttons.Add(button); return this; }
    public ToastContentBuilder AddAudio(ToastAudio audio) => this;
    public ToastContentBuilder AddAudio(Uri src, bool? loop = null, bool? silent = null) => this;
    public ToastContentBuilder AddHeroImage(Uri uri) => this;
    public ToastContentBuilder AddAppLogoOverride(Uri uri, ToastGenericAppLogoCrop? hintCrop = null) => this;
    /// <summary>
    /// Ignored here; in the toolkit it sets the toast's scenario, such as the incoming-call layout.
    /// </summary>
    public ToastContentBuilder SetToastScenario(ToastScenario scenario) => this;

    /// <summary>Returns the shown toast: the app assigns Show()'s result to a variable.</summary>
    public ToastNotification Show() => Show(null);

    public ToastNotification Show(CustomizeToast customize)
    {
        var toast = new ToastNotification();
        customize?.Invoke(toast);
        // Of the customized toast only Tag is read, so that the toast can later be closed by tag;
        // Group, expiration and any other setting made in customize have no effect here.
        ToastWindow.Open(toast.Tag, _texts.ToArray(), _attribution, _arguments.ToString(),
            _buttons.Select(b => (b.Content, b.Arguments.ToString())).ToArray());
        return toast;
    }
}

public sealed class ToastNotificationActivatedEventArgsCompat
{
    public string Argument { get; internal set; }
}

public static class ToastNotificationManagerCompat
{
    /// <summary>Raised on a pool thread, as Windows does.</summary>
    public static event Action<ToastNotificationActivatedEventArgsCompat> OnActivated;
    public static ToastNotificationHistoryCompat History { get; } = new();

    /// <summary>
    /// Here this only closes every open toast window; the toolkit also removes the app's
    /// notification registration.
    /// </summary>
    public static void Uninstall() => ToastWindow.Close(null);

    internal static void Activate(string argument) =>
        System.Threading.ThreadPool.QueueUserWorkItem(_ => OnActivated?.Invoke(new() { Argument = argument }));
}

public sealed class ToastNotificationHistoryCompat
{
    internal ToastNotificationHistoryCompat() { }
    public void Remove(string tag) { if (!string.IsNullOrEmpty(tag)) ToastWindow.Close(tag); }
    public void Clear() => ToastWindow.Close(null);
}
