/*
 * Declares the video enums of a protobuf schema, with OriginalName tying each C# member to its
 * schema name so Google.Protobuf can map between the two.
 */
using Google.Protobuf.Reflection;

namespace SelvaTo.Proto;

/// <summary>
/// Members hold wire numbers, not degrees: _90 is sent as 1 and _270 as 3.
/// </summary>
public enum VideoRotation
{
    [OriginalName("VIDEO_ROTATION_0")] _0 = 0,
    [OriginalName("VIDEO_ROTATION_90")] _90 = 1,
    [OriginalName("VIDEO_ROTATION_180")] _180 = 2,
    [OriginalName("VIDEO_ROTATION_270")] _270 = 3,
}

public enum VideoEncoderBackend
{
    /// <summary>
    /// Zero is the protobuf default, so an unset backend reads as EncoderBackendAuto.
    /// </summary>
    [OriginalName("ENCODER_BACKEND_AUTO")] EncoderBackendAuto = 0,
    [OriginalName("ENCODER_BACKEND_SOFTWARE")] EncoderBackendSoftware = 1,
    [OriginalName("ENCODER_BACKEND_HARDWARE")] EncoderBackendHardware = 2,
    [OriginalName("ENCODER_BACKEND_NVENC")] EncoderBackendNvenc = 3,
    [OriginalName("ENCODER_BACKEND_VAAPI")] EncoderBackendVaapi = 4,
    [OriginalName("ENCODER_BACKEND_VIDEOTOOLBOX")] EncoderBackendVideotoolbox = 5,
    [OriginalName("ENCODER_BACKEND_PRE_ENCODED")] EncoderBackendPreEncoded = 6,
}

public enum VideoQuality
{
    /// <summary>
    /// An unset quality field decodes as Low, the zero value.
    /// </summary>
    [OriginalName("VIDEO_QUALITY_LOW")] Low = 0,
    [OriginalName("VIDEO_QUALITY_MEDIUM")] Medium = 1,
    [OriginalName("VIDEO_QUALITY_HIGH")] High = 2,
}

public enum VideoStreamType
{
    [OriginalName("VIDEO_STREAM_NATIVE")] VideoStreamNative = 0,
    [OriginalName("VIDEO_STREAM_WEBGL")] VideoStreamWebgl = 1,
    [OriginalName("VIDEO_STREAM_HTML")] VideoStreamHtml = 2,
}

public enum VideoSourceType
{
    [OriginalName("VIDEO_SOURCE_NATIVE")] VideoSourceNative = 0,
    [OriginalName("VIDEO_SOURCE_ENCODED")] VideoSourceEncoded = 1,
}
