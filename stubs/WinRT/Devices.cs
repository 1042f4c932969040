// Stand-in for Windows.Devices.Enumeration: the one camera, "Stand-in camera".
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Windows.Devices.Enumeration;

public enum DeviceClass { VideoCapture = 4 }

public sealed class DeviceInformation
{
    public string Id { get; private set; }
    public string Name { get; private set; }

    /// <summary>
    /// The class argument is ignored and the one camera always comes back, where Windows lists the
    /// attached devices of that class.
    /// </summary>
    public static Task<IReadOnlyList<DeviceInformation>> FindAllAsync(DeviceClass deviceClass) =>
        Task.FromResult<IReadOnlyList<DeviceInformation>>(new[] { new DeviceInformation { Id = "stand-in-camera", Name = "Stand-in camera" } });
}
