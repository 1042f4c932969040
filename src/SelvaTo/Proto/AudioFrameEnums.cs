namespace SelvaTo.Proto {
  /// <summary>
  /// The numeric values are part of the protobuf wire format.
  /// </summary>
  public enum AudioStreamType {
    [global::Google.Protobuf.Reflection.OriginalName("AUDIO_STREAM_NATIVE")] AudioStreamNative = 0,
    [global::Google.Protobuf.Reflection.OriginalName("AUDIO_STREAM_HTML")] AudioStreamHtml = 1,
  }

  public enum AudioSourceType {
    [global::Google.Protobuf.Reflection.OriginalName("AUDIO_SOURCE_NATIVE")] AudioSourceNative = 0,
    [global::Google.Protobuf.Reflection.OriginalName("AUDIO_SOURCE_PLATFORM")] AudioSourcePlatform = 1,
  }
}
