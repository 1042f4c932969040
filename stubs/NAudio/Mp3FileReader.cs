// Stand-in for the NAudio assembly's Mp3FileReader, whose decoder needs Windows' ACM codec
// (Msacm32.dll): NLayer decodes the file into 32-bit float samples.
using NLayer;

namespace NAudio.Wave;

public class Mp3FileReader : WaveStream
{
    readonly MpegFile _file;

    public Mp3FileReader(string mp3FileName)
    {
        _file = new MpegFile(mp3FileName);
        WaveFormat = WaveFormat.CreateIeeeFloatWaveFormat(_file.SampleRate, _file.Channels);
    }

    public override WaveFormat WaveFormat { get; }
    public override long Length => _file.Length;
    public override long Position { get => _file.Position; set => _file.Position = value; }
    public override int Read(byte[] buffer, int offset, int count) => _file.ReadSamples(buffer, offset, count);

    protected override void Dispose(bool disposing)
    {
        if (disposing) _file.Dispose();
        base.Dispose(disposing);
    }
}
