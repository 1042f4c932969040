// Stand-in for NAudio.Wasapi's endpoint enumeration (Windows' MMDevice API): one capture endpoint,
// "Stand-in microphone", and one render endpoint, "Stand-in speakers", both active and the default.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using NAudio.CoreAudioApi.Interfaces;

namespace NAudio.CoreAudioApi
{
    public enum DataFlow { Render, Capture }
    public enum DeviceState { Active = 1 }
    public enum Role { Communications = 2 }
    public enum AudioClientShareMode { Shared }

    public class MMDevice : IDisposable
    {
        internal MMDevice(string id, string name, DataFlow flow) { ID = id; FriendlyName = name; Flow = flow; }
        public string ID { get; }
        public string FriendlyName { get; }
        internal DataFlow Flow { get; }
        public void Dispose() { }
    }

    public class MMDeviceEnumerator : IDisposable
    {
        public IEnumerable<MMDevice> EnumerateAudioEndPoints(DataFlow dataFlow, DeviceState stateMask) => Endpoints.All.Where(d => d.Flow == dataFlow);
        // An unknown id fails as Windows does: "Element not found" (ERROR_NOT_FOUND).
        public MMDevice GetDevice(string id) => Endpoints.All.FirstOrDefault(d => d.ID == id) ?? throw new COMException("Element not found.", unchecked((int)0x80070490));
        public MMDevice GetDefaultAudioEndpoint(DataFlow dataFlow, Role role) => Endpoints.All.First(d => d.Flow == dataFlow);
        public void Dispose() { }
    }
}

// DesktopApi names this namespace in a using, so it has to exist; it holds the two endpoints.
namespace NAudio.CoreAudioApi.Interfaces
{
    static class Endpoints
    {
        internal static readonly MMDevice[] All = [new("stand-in-microphone", "Stand-in microphone", DataFlow.Capture), new("stand-in-speakers", "Stand-in speakers", DataFlow.Render)];
    }
}
