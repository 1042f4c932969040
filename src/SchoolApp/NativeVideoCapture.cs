/*
 * Captures video from a camera or from a screen or window the user picks, and raises each frame as
 * a tightly packed BGRA byte array with its width and height. Camera frames arrive through a frame
 * reader handler, and screen frames through a free-threaded frame pool handler. Both pass through
 * a shared throttle that caps the frame rate and lets only one frame be processed at a time, then
 * through one routine that copies the pixels out. Setup methods check the disposed flag after
 * their awaits, so a Dispose during startup halts further work.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.WindowsRuntime;
namespace SchoolApp {
internal sealed class NativeVideoCapture : IDisposable {
	#region Native interop
	[DllImport("d3d11.dll")]
	static extern int D3D11CreateDevice(IntPtr adapter, int driver, IntPtr software, uint flags, IntPtr levels, uint levelCount, uint version, out IntPtr device, out int level, out IntPtr context);
	[DllImport("d3d11.dll")]
	static extern int CreateDirect3D11DeviceFromDXGIDevice(IntPtr dxgi, out IntPtr device);
	#endregion
	/// <summary>
	/// Shared by Dispose and ScreenFrame so the frame pool is never recreated with a device that
	/// Dispose is tearing down.
	/// </summary>
	readonly object _gate = new();
	internal string Name { get; private set; } = "";
	/// <summary>
	/// Arguments are pixel bytes, width and height; the array length is always width*height*4.
	/// </summary>
	internal event Action<byte[], int, int> Frame;
	internal event Action Closed;
	internal event Action<string>Error;
	Windows.Media.Capture.MediaCapture _camera;
	Windows.Media.Capture.Frames.MediaFrameReader _reader;
	Windows.Graphics.Capture.GraphicsCaptureItem _item;
	Windows.Graphics.Capture.GraphicsCaptureSession _session;
	Windows.Graphics.Capture.Direct3D11CaptureFramePool _frames;
	Windows.Graphics.DirectX.Direct3D11.IDirect3DDevice _device;
	volatile bool _disposed;
	/// <summary>
	/// Holds 1 while a frame is being processed and 0 otherwise; EnterFrame sets it with
	/// CompareExchange and the owning handler clears it in its finally block.
	/// </summary>
	int _busy;
	/// <summary>
	/// Stopwatch timestamp of the last accepted frame; its starting value of 0 lets the first frame
	/// pass.
	/// </summary>
	long _lastFrame;
	/// <summary>
	/// Returns one anonymous object per video capture device, carrying its id, name as label, and
	/// kind.
	/// </summary>
	internal static async Task<IEnumerable<object>>DevicesAsync()=>(await Windows.Devices.Enumeration.DeviceInformation.FindAllAsync(Windows.Devices.Enumeration.DeviceClass.VideoCapture)).Select(d=>(object)new{id=d.Id,label=d.Name,kind="videoinput"}).ToArray();
	internal async Task StartCameraAsync(string id){
		bool Preferred(Windows.Media.Capture.Frames.MediaFrameSource s)=>s.Info.SourceKind==Windows.Media.Capture.Frames.MediaFrameSourceKind.Color;
		var choices=await Windows.Devices.Enumeration.DeviceInformation.FindAllAsync(Windows.Devices.Enumeration.DeviceClass.VideoCapture);
		// Falls back to the first device when no id matches, and throws only when there are no
		// devices at all.
		var info=choices.FirstOrDefault(d=>d.Id==id)??choices.FirstOrDefault()??throw new InvalidOperationException("No camera is available.");
		var camera=new Windows.Media.Capture.MediaCapture();
		_camera=camera; Name=info.Name;
		await camera.InitializeAsync(new Windows.Media.Capture.MediaCaptureInitializationSettings{VideoDeviceId=info.Id,StreamingCaptureMode=Windows.Media.Capture.StreamingCaptureMode.Video,MemoryPreference=Windows.Media.Capture.MediaCaptureMemoryPreference.Cpu});
		// Dispose may have run during the await; _camera was set before it, so Dispose releases
		// the camera.
		if(_disposed)return;
		var source=camera.FrameSources.Values.FirstOrDefault(Preferred)??throw new InvalidOperationException("Camera does not provide a color video stream.");
		// Takes the largest-area format within 1280x720 and at most 30 fps, so 640x480@30 and
		// 1280x720@30 yield 1280x720. A zero denominator is skipped to avoid dividing by zero.
		// When nothing qualifies, the current format stays.
		var format=source.SupportedFormats.Where(f=>f.VideoFormat.Width<=1280&&f.VideoFormat.Height<=720&&f.FrameRate.Denominator>0&&f.FrameRate.Numerator/(double)f.FrameRate.Denominator<=30).OrderByDescending(f=>f.VideoFormat.Width*f.VideoFormat.Height).FirstOrDefault();
		if(format!=null)await source.SetFormatAsync(format);
		if(_disposed)return;
		var reader=await camera.CreateFrameReaderAsync(source,Windows.Media.MediaProperties.MediaEncodingSubtypes.Bgra8);
		// The reader is not stored yet, so Dispose cannot reach it and it must be released here.
		if(_disposed){reader.Dispose();return;}
		_reader=reader; reader.AcquisitionMode=Windows.Media.Capture.Frames.MediaFrameReaderAcquisitionMode.Realtime;
		reader.FrameArrived+=CameraFrame;
		var status=await reader.StartAsync();
		if(status!=Windows.Media.Capture.Frames.MediaFrameReaderStartStatus.Success)throw new InvalidOperationException("Camera could not start: "+status);
	}
	void CameraFrame(Windows.Media.Capture.Frames.MediaFrameReader sender,Windows.Media.Capture.Frames.MediaFrameArrivedEventArgs args){
		bool own=false;
		try{
			using var reference=sender.TryAcquireLatestFrame();
			// Frames are acquired and disposed even when throttled, so the reader does not hold
			// them. own records whether this call took the busy flag, so only the owner clears it.
			// Camera frames are capped at 24 fps.
			if(reference==null||!(own=EnterFrame(24)))return;
			using var source=reference.VideoMediaFrame?.SoftwareBitmap;
			if(source!=null)Deliver(source);
		}catch(Exception ex){if(!_disposed)Error?.Invoke(ex.Message);}
		finally{if(own)Interlocked.Exchange(ref _busy,0);}
	}
	internal async Task<bool>PickScreenAsync(IntPtr owner){
		if(!Windows.Graphics.Capture.GraphicsCaptureSession.IsSupported())throw new NotSupportedException("Screen sharing requires Windows 10 version 1903 or later.");
		Windows.Graphics.Capture.GraphicsCapturePicker picker=new();
		// The picker needs an owner window handle; it returns null when the user cancels.
		WinRT.Interop.InitializeWithWindow.Initialize(picker,owner);var item=await picker.PickSingleItemAsync();
		if(item==null||_disposed)return false;
		StartScreen(item);return true;
	}
	internal void StartScreen(Windows.Graphics.Capture.GraphicsCaptureItem item){
		if(_disposed)throw new ObjectDisposedException(nameof(NativeVideoCapture));
		// Closed fires when the captured window or display goes away.
		_item=item; Name=item.DisplayName; item.Closed+=ItemClosed;
		_device=CreateDevice();
		// Uses two buffers sized to the item's current size; ScreenFrame resizes the pool later.
		_frames=Windows.Graphics.Capture.Direct3D11CaptureFramePool.CreateFreeThreaded(_device,Windows.Graphics.DirectX.DirectXPixelFormat.B8G8R8A8UIntNormalized,2,item.Size);
		_frames.FrameArrived+=ScreenFrame;
		_session=_frames.CreateCaptureSession(item);
		_session.IsCursorCaptureEnabled=true;
		_session.StartCapture();
	}
	void ItemClosed(Windows.Graphics.Capture.GraphicsCaptureItem sender,object args)=>Closed?.Invoke();
	bool EnterFrame(int fps){
		// Rejects the frame when disposed, when less than 1000/fps ms has passed (66.7 ms at 15
		// fps), or when another frame is in progress. The timestamp is updated only after the busy
		// flag is won.
		if(_disposed||Stopwatch.GetElapsedTime(_lastFrame).TotalMilliseconds<1000.0/fps||Interlocked.CompareExchange(ref _busy,1,0)!=0)return false;
		_lastFrame=Stopwatch.GetTimestamp();return true;
	}
	/// <summary>
	/// Catches everything inside, because an exception leaving an async void method would not reach
	/// any caller.
	/// </summary>
	async void ScreenFrame(Windows.Graphics.Capture.Direct3D11CaptureFramePool sender,object args){
		bool own=false;
		try{
			using var frame=sender.TryGetNextFrame();
			if(frame==null||!(own=EnterFrame(15)))return;
			using var source=await Windows.Graphics.Imaging.SoftwareBitmap.CreateCopyFromSurfaceAsync(frame.Surface);
			if(!_disposed)Deliver(source);
			// When the content size no longer matches the copied bitmap, for example a window
			// resized from 800x600 to 1024x768, the pool is recreated at the new size. This runs
			// under _gate so Dispose cannot dispose the device in between.
			lock(_gate)if(!_disposed&&_device!=null&&frame.ContentSize.Width>0&&frame.ContentSize.Height>0&&(frame.ContentSize.Width!=source.PixelWidth||frame.ContentSize.Height!=source.PixelHeight))
				sender.Recreate(_device,Windows.Graphics.DirectX.DirectXPixelFormat.B8G8R8A8UIntNormalized,2,frame.ContentSize);
		}catch(Exception ex){if(!_disposed)Error?.Invoke(ex.Message);}
		finally{if(own)Interlocked.Exchange(ref _busy,0);}
	}
	void Deliver(Windows.Graphics.Imaging.SoftwareBitmap bitmap){
		// Converts only non-BGRA bitmaps; otherwise bgra stays null and using skips it.
		using var bgra=bitmap.BitmapPixelFormat==Windows.Graphics.Imaging.BitmapPixelFormat.Bgra8?null:Windows.Graphics.Imaging.SoftwareBitmap.Convert(bitmap,Windows.Graphics.Imaging.BitmapPixelFormat.Bgra8,Windows.Graphics.Imaging.BitmapAlphaMode.Ignore);
		// checked makes an oversized width*height*4 throw instead of wrapping; 1920x1080 needs
		// 8,294,400 bytes.
		var pixels=bgra??bitmap;var bytes=new byte[checked(pixels.PixelWidth*pixels.PixelHeight*4)];
		pixels.CopyToBuffer(bytes.AsBuffer());
		if(!_disposed)Frame?.Invoke(bytes,pixels.PixelWidth,pixels.PixelHeight);
	}
	static Windows.Graphics.DirectX.Direct3D11.IDirect3DDevice CreateDevice(){
		const int hardware=1,warp=5,bgraSupport=32,sdk=7;
		// Tries the hardware driver first, then warp if that fails, both requesting bgraSupport
		// for the B8G8R8A8 frame pool.
		int code=D3D11CreateDevice(IntPtr.Zero,hardware,IntPtr.Zero,bgraSupport,IntPtr.Zero,0,sdk,out var d3d,out _,out var context);
		if(code<0)code=D3D11CreateDevice(IntPtr.Zero,warp,IntPtr.Zero,bgraSupport,IntPtr.Zero,0,sdk,out d3d,out _,out context);
		// Throws if both attempts failed.
		Marshal.ThrowExceptionForHR(code);
		IntPtr dxgi=IntPtr.Zero,interop=IntPtr.Zero;
		try{
			var dxgiId=new Guid("54ec77fa-1377-44e6-8c32-88fd5f44c84c");
			Marshal.ThrowExceptionForHR(Marshal.QueryInterface(d3d,in dxgiId,out dxgi));
			Marshal.ThrowExceptionForHR(CreateDirect3D11DeviceFromDXGIDevice(dxgi,out interop));
			// The finally releases each raw COM reference obtained in this method.
			return WinRT.MarshalInterface<Windows.Graphics.DirectX.Direct3D11.IDirect3DDevice>.FromAbi(interop);
		}finally{if(interop!=IntPtr.Zero)Marshal.Release(interop);if(dxgi!=IntPtr.Zero)Marshal.Release(dxgi);if(context!=IntPtr.Zero)Marshal.Release(context);Marshal.Release(d3d);}
	}
	public void Dispose(){
		// Screen capture objects are released under _gate to exclude the Recreate call in
		// ScreenFrame; a second call returns early.
		lock(_gate){
			if(_disposed)return;
			_disposed=true;
			if(_item!=null)_item.Closed-=ItemClosed;
			if(_frames!=null)_frames.FrameArrived-=ScreenFrame;
			_session?.Dispose();_frames?.Dispose();_device?.Dispose();
		}
		// Camera objects are released outside the lock; CameraFrame and Deliver check _disposed,
		// so a frame in flight raises no event afterwards.
		if(_reader!=null)_reader.FrameArrived-=CameraFrame;
		_reader?.Dispose();_camera?.Dispose();
	}
}}
