/*
 * Carries a call's audio between Windows WASAPI devices and a native RTC layer reached through
 * NativeRtc request messages. Microphone data is buffered, downmixed and resampled to 48 kHz mono,
 * then cut into 480-sample (10 ms) frames. A background pump passes these frames through an audio
 * processing module and on to the native audio source. Remote streams fill playback buffers that
 * one mixer combines; the playout path applies gain or deafening and feeds the played 10 ms frames
 * back to the module as its reverse stream. The module handle is shared under _apmGate, and the
 * capture pipeline under _inputGate.
 */
using System.Runtime.CompilerServices;
using SelvaTo.Proto;
using NAudio.CoreAudioApi;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Threading.Channels;
namespace SchoolApp;
sealed class NativeCallAudio:IDisposable{
 readonly Task _pump;
 WasapiCapture? _capture;WasapiOut? _playout;
 MMDevice? _inputDevice,_outputDevice;
 BufferedWaveProvider? _input;ISampleProvider? _samples;int _partialCount;
 ulong _apm;
 readonly object _apmGate=new(),_inputGate=new();
 /// <summary>
 /// ReadFully makes the mixer pad with silence, so playout keeps running even with no remote
 /// streams.
 /// </summary>
 readonly MixingSampleProvider _mix=new(WaveFormat.CreateIeeeFloatWaveFormat(48000,1)){ReadFully=true};
 readonly ConcurrentDictionary<ulong,NativePlaybackBuffer>_remote=new();
 readonly ConcurrentDictionary<ulong,ISampleProvider>_mixInputs=new();
 /// <summary>
 /// Holds at most 20 frames (200 ms); when the pump falls behind, the oldest frame is discarded.
 /// </summary>
 internal static Channel<short[]> CreateCaptureQueue()=>Channel.CreateBounded<short[]>(new BoundedChannelOptions(20){FullMode=BoundedChannelFullMode.DropOldest,SingleReader=true});
 readonly Channel<short[]> _captureFrames=CreateCaptureQueue();
 readonly CancellationTokenSource _stop=new();
 /// <summary>
 /// Collects one 10 ms frame across capture callbacks; _partialCount is how much of it is filled.
 /// </summary>
 readonly float[] _partial=new float[480];
 volatile bool _transmitting,_deafened;
 volatile bool _disposed;
 volatile float _inputGain=1,_outputGain=1;
 internal ulong Source{get;}
 internal event Action<string>? Error;
 internal bool Transmitting{get=>_transmitting;set=>_transmitting=value;}
 internal bool Deafened{get=>_deafened;set=>_deafened=value;}
 /// <summary>
 /// The source's own processing flags are off because echo cancellation and noise suppression go
 /// through the separate module created in Configure.
 /// </summary>
 internal NativeCallAudio(){Source=NativeRtc.Send(new FfiRequest(){NewAudioSource=new(){Type=AudioSourceType.AudioSourceNative,SampleRate=48000,NumChannels=1,QueueSizeMs=100,Options=new(){EchoCancellation=false,NoiseSuppression=false,AutoGainControl=false}}}).NewAudioSource!.Source.Handle.Id;_pump=Task.Run(PumpAsync);}
 /// <summary>
 /// Each device is disposed once enumeration moves past it, so callers get only the copied id,
 /// label and kind.
 /// </summary>
 internal static IEnumerable<object> Devices(){using var e=new MMDeviceEnumerator();foreach(var f in new[]{DataFlow.Capture,DataFlow.Render})foreach(var d in e.EnumerateAudioEndPoints(f,DeviceState.Active))using(d)yield return new{id=d.ID,label=d.FriendlyName,kind=f==DataFlow.Capture?"audioinput":"audiooutput"};}
 internal void Configure(CallPreferences next,CallPreferences? previous){SetVolumes(next.InputVolume,next.OutputVolume);
  // A new module is built only on the first call or when noise suppression changes; it is fully
  // set up before the swap, and the old handle is dropped under the lock so no frame uses it
  // afterwards.
  if(previous is null||previous.NoiseSuppression!=next.NoiseSuppression){var apm=NativeRtc.Send(new FfiRequest{NewApm=new(){EchoCancellerEnabled=true,GainControllerEnabled=false,HighPassFilterEnabled=true,NoiseSuppressionEnabled=next.NoiseSuppression}}).NewApm!.Apm.Handle.Id;NativeRtc.Send(new FfiRequest{ApmSetStreamDelay=new(){ApmHandle=apm,DelayMs=100}});lock(_apmGate){NativeRtc.Drop(_apm);_apm=apm;}}
  if(_playout is null||previous?.OutputDevice!=next.OutputDevice)StartOutput(next.OutputDevice);if(_capture is null||previous?.InputDevice!=next.InputDevice)StartInput(next.InputDevice);}
 /// <summary>
 /// Volumes are percentages clamped to 0–200, so 150 gives a gain of 1.5.
 /// </summary>
 internal void SetVolumes(int input,int output){_inputGain=Math.Clamp(input,0,200)/100f;_outputGain=Math.Clamp(output,0,200)/100f;}
 /// <summary>
 /// Saturates instead of wrapping: 20000 at gain 2 gives 40000, clamped to 32767.
 /// </summary>
 internal static void ApplyGain(short[] frame,float gain){for(int i=0;i<frame.Length;i++)frame[i]=(short)Math.Clamp(frame[i]*gain,short.MinValue,short.MaxValue);}
 MMDevice Device(string id,DataFlow flow){using var e=new MMDeviceEnumerator();
  // A blank id or "default" uses the communications default; an unknown id reports Error and falls
  // back to it.
  if(!string.IsNullOrWhiteSpace(id)&&id!="default")try{return e.GetDevice(id);}catch{Error?.Invoke("Selected audio device is unavailable; using the system default.");}
  return e.GetDefaultAudioEndpoint(flow,Role.Communications);}
 void StartInput(string id){StopInput();_inputDevice=Device(id,DataFlow.Capture);var capture=new WasapiCapture(_inputDevice,true,20);_capture=capture;
  WaveFormat f=capture.WaveFormat is WaveFormatExtensible ex?ex.ToStandardWaveFormat():capture.WaveFormat;
  // ReadFully=false makes Read return only buffered samples, which lets the loop in Capture stop
  // at zero.
  _input=new BufferedWaveProvider(f){BufferDuration=TimeSpan.FromMilliseconds(200),DiscardOnBufferOverflow=true,ReadFully=false};
  ISampleProvider s=_input.ToSampleProvider();if(s.WaveFormat.Channels>1)s=new MonoSamples(s);
  if(s.WaveFormat.SampleRate!=48000)s=new WdlResamplingSampleProvider(s,48000);_samples=s;_partialCount=0;
  capture.DataAvailable+=Capture;
  capture.RecordingStopped+=(_,data)=>{if(data.Exception is not null&&!_disposed)Error?.Invoke(data.Exception.Message);};
  capture.StartRecording();}
 /// <summary>
 /// The sender check ignores late callbacks from a capture that has since been replaced.
 /// </summary>
 void Capture(object? sender,WaveInEventArgs data){lock(_inputGate){if(_disposed||sender!=_capture||_input is null||_samples is null)return;_input.AddSamples(data.Buffer,0,data.BytesRecorded);
   while(true){int n=_samples.Read(_partial,_partialCount,480-_partialCount);if(n==0)return;_partialCount+=n;if(_partialCount<480)continue;
    // The buffer is reset even when not transmitting, so frames stay 480 samples apart.
    if(_transmitting){short[] frame=new short[480];for(int i=0;i<480;i++)frame[i]=(short)Math.Clamp(_partial[i]*32767,short.MinValue,short.MaxValue);_captureFrames.Writer.TryWrite(frame);}_partialCount=0;}}}
 async Task PumpAsync(){
  try{await foreach(var frame in _captureFrames.Reader.ReadAllAsync(_stop.Token)){
   // Pinning keeps the address handed to native code fixed until the finally block frees it.
   if(!_transmitting)continue;var h=GCHandle.Alloc(frame,GCHandleType.Pinned);try{
    // Size is in bytes: 480 samples × 2. The module changes the frame in place before gain is
    // applied.
    lock(_apmGate)if(_apm!=0)NativeRtc.Check(NativeRtc.Send(new FfiRequest{ApmProcessStream=new(){ApmHandle=_apm,DataPtr=(ulong)h.AddrOfPinnedObject(),Size=960,SampleRate=48000,NumChannels=1}}).ApmProcessStream.Error);
    // Transmitting is checked again because it may have turned off while the frame was processed.
    ApplyGain(frame,_inputGain);if(!_transmitting)continue;
    NativeRtc.Check((await NativeRtc.SendAsync(new FfiRequest{CaptureAudioFrame=new(){SourceHandle=Source,Buffer=new(){DataPtr=(ulong)h.AddrOfPinnedObject(),NumChannels=1,SampleRate=48000,SamplesPerChannel=480}}})).CaptureAudioFrame.Error);
   }finally{h.Free();}}
  }catch(OperationCanceledException){}catch(Exception e){if(!_disposed)Error?.Invoke(e.Message);}}
 sealed class OutputSamples(NativeCallAudio owner):ISampleProvider{
  readonly short[]_reverse=new short[480];int _count;NativeCallAudio _owner=owner;
  public WaveFormat WaveFormat=>_owner._mix.WaveFormat;
  /// <summary>
  /// Gain is applied to the samples actually played, and every 480 of them go to the module as the
  /// echo reference; _count carries over between reads.
  /// </summary>
  public int Read(float[] buffer,int offset,int count){int n=_owner._mix.Read(buffer,offset,count);for(int i=offset;i<offset+n;i++){float v=_owner._deafened?0:Math.Clamp(buffer[i]*_owner._outputGain,-1,1);buffer[i]=v;_reverse[_count++]=(short)(v*32767);if(_count==480){_owner.Reverse(_reverse);_count=0;}}return n;}}
 sealed class MonoSamples(ISampleProvider source):ISampleProvider{
  readonly ISampleProvider _source=source;float[]_buffer=Array.Empty<float>();
  public WaveFormat WaveFormat{get;}=WaveFormat.CreateIeeeFloatWaveFormat(source.WaveFormat.SampleRate,1);
  /// <summary>
  /// Reads count×channels interleaved values and averages each frame, so stereo 0.2 and 0.4 give
  /// 0.3.
  /// </summary>
  public int Read(float[] buffer,int offset,int count){int ch=_source.WaveFormat.Channels,total=count*ch;if(_buffer.Length<total)_buffer=new float[total];int frames=_source.Read(_buffer,0,total)/ch;
   for(int i=0;i<frames;i++){float sum=0;for(int c=0;c<ch;c++)sum+=_buffer[i*ch+c];buffer[offset+i]=sum/ch;}return frames;}}
 /// <summary>
 /// _remote is used to look up a stream in Receive; _mixInputs is used to remove it from the mixer.
 /// </summary>
 internal void AddRemote(ulong stream){var b=new NativePlaybackBuffer();_remote[stream]=b;_mixInputs[stream]=b;_mix.AddMixerInput(b);}
 internal void RemoveRemote(ulong stream){_remote.TryRemove(stream,out _);if(_mixInputs.TryRemove(stream,out var input))_mix.RemoveMixerInput(input);}
 /// <summary>
 /// Byte length is samples × channels × 2; checked throws if it overflows int. Unknown streams are
 /// ignored.
 /// </summary>
 internal void Receive(ulong stream,AudioFrameBufferInfo info){if(_disposed||!_remote.TryGetValue(stream,out var target))return;byte[]bytes=new byte[checked((int)(info.SamplesPerChannel*info.NumChannels*2))];Marshal.Copy(new IntPtr((long)info.DataPtr),bytes,0,bytes.Length);target.Add(bytes);}
 void Reverse(short[] frame){var h=GCHandle.Alloc(frame,GCHandleType.Pinned);try{lock(_apmGate)if(_apm!=0)NativeRtc.Send(new FfiRequest{ApmProcessReverseStream=new(){ApmHandle=_apm,DataPtr=(ulong)h.AddrOfPinnedObject(),Size=960,SampleRate=48000,NumChannels=1}});}finally{h.Free();}}
 void StartOutput(string id){_playout?.Stop();_playout?.Dispose();_playout=null;_outputDevice?.Dispose();_outputDevice=null;_outputDevice=Device(id,DataFlow.Render);_playout=new WasapiOut(_outputDevice,AudioClientShareMode.Shared,true,60);_playout.Init(new SampleToWaveProvider(new OutputSamples(this)));_playout.PlaybackStopped+=(_,data)=>{if(data.Exception is not null&&!_disposed)Error?.Invoke(data.Exception.Message);};_playout.Play();}
 /// <summary>
 /// The handler is detached first; clearing the pipeline under _inputGate makes any callback still
 /// running return early.
 /// </summary>
 void StopInput(){var capture=_capture;_capture=null;if(capture is not null){capture.DataAvailable-=Capture;capture.StopRecording();capture.Dispose();}lock(_inputGate){_input=null;_samples=null;_partialCount=0;}_inputDevice?.Dispose();_inputDevice=null;}
 /// <summary>
 /// FinishAsync is not awaited, so native handles are released after Dispose returns.
 /// </summary>
 public void Dispose(){if(_disposed)return;_disposed=true;Transmitting=false;StopInput();_playout?.Stop();_playout?.Dispose();_outputDevice?.Dispose();_captureFrames.Writer.TryComplete();_stop.Cancel();_ = FinishAsync();}
 /// <summary>
 /// Waiting for the pump ensures no send still uses the source or module when they are dropped.
 /// </summary>
 async Task FinishAsync(){await _pump.ConfigureAwait(false);NativeRtc.Drop(Source);lock(_apmGate){NativeRtc.Drop(_apm);_apm=0;}_stop.Dispose();}
}
