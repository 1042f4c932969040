/*
 * Holds a page script that mutes the page's message, notification and ringtone sounds, leaving
 * other audio alone.
 */
namespace SchoolApp;

/// <summary>Keeps desktop alarm and chime audio inside the native app.</summary>
internal static class DesktopAlertAudio
{
    /// <summary>
    /// A window flag blocks double wrapping; unparsable URLs stay untagged, and play on a tagged
    /// object resolves without sound.
    /// </summary>
    internal const string Script = """
(() => {
    if (window.__schoolNativeAlerts) return;
    window.__schoolNativeAlerts = true;
    const alerts = new WeakSet(), NativeAudio = window.Audio;
    window.Audio = new Proxy(NativeAudio, {
        construct(target, args) {
            const audio = Reflect.construct(target, args);
            try {
                if (/\/sounds\/(?:message|notification|ringtone)\.mp3$/.test(new URL(args[0], location.href).pathname)) alerts.add(audio);
            } catch {}
            return audio;
        }
    });
    const play = HTMLMediaElement.prototype.play;
    HTMLMediaElement.prototype.play = function() {
        if (alerts.has(this)) return Promise.resolve();
        return play.call(this);
    };
})();
""";
}
