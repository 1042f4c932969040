// Stand-in for Windows.UI.Notifications.ToastNotification: only the Tag a customize action sets.
namespace Windows.UI.Notifications;

public sealed class ToastNotification
{
    public string Tag { get; set; } = "";
}
