// Stand-in for DirectSound's devices and buffers: a virtual sound card. A clock thread moves the
// play and capture cursors of running buffers at their format's byte rate. Capture fills its ring
// from a looped 16-bit PCM WAV file (appSetting VirtualSoundCard.CaptureWav; silence without one),
// playback drains its ring into a WAV file (VirtualSoundCard.PlaybackWav), and position
// notifications are signalled when the play cursor crosses them. The mixer's microphone and
// speaker volume and mute (WaveLib.MixerLib.MixerNative) are applied. The device list is one
// default device plus one per line of the file named by VirtualSoundCard.DeviceList, read at each
// enumeration, so devices can come and go.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;
using WaveLib.MixerLib;

namespace Microsoft.DirectX.DirectSound
{
    internal static class VirtualSoundCard
    {
        public const string DefaultDevice = "Virtual Sound Card";
        private static readonly List<RingBuffer> running = new List<RingBuffer>();
        private static Thread clock;
        private static WavSource source;
        private static WavSink sink;

        public static List<DeviceInformation> ListDevices()
        {
            List<DeviceInformation> list = new List<DeviceInformation>();
            list.Add(new DeviceInformation { Description = DefaultDevice, DriverGuid = Guid.Empty, ModuleName = "" });
            string file = ConfigurationManager.AppSettings["VirtualSoundCard.DeviceList"];
            if (file != null && File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    string name = line.Trim();
                    if (name.Length > 0)
                    {
                        using (MD5 md5 = MD5.Create())
                        {
                            Guid guid = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name)));
                            list.Add(new DeviceInformation { Description = name, DriverGuid = guid, ModuleName = "" });
                        }
                    }
                }
            }
            return list;
        }

        public static void CheckDevice(Guid guid)
        {
            foreach (DeviceInformation info in ListDevices())
            {
                if (info.DriverGuid == guid)
                    return;
            }
            throw new ArgumentException("No such sound device: " + guid);
        }

        public static WavSource Source
        {
            get
            {
                lock (running)
                {
                    if (source == null)
                        source = new WavSource(ConfigurationManager.AppSettings["VirtualSoundCard.CaptureWav"]);
                    return source;
                }
            }
        }

        public static WavSink Sink
        {
            get
            {
                lock (running)
                {
                    if (sink == null)
                        sink = new WavSink(ConfigurationManager.AppSettings["VirtualSoundCard.PlaybackWav"]);
                    return sink;
                }
            }
        }

        public static void Start(RingBuffer buffer)
        {
            lock (running)
            {
                if (!running.Contains(buffer))
                    running.Add(buffer);
                if (clock == null)
                {
                    clock = new Thread(Tick) { IsBackground = true, Name = "VirtualSoundCard clock" };
                    clock.Start();
                }
            }
        }

        public static void Stop(RingBuffer buffer)
        {
            lock (running)
            {
                running.Remove(buffer);
            }
            if (sink != null)
                sink.Flush();
        }

        private static void Tick()
        {
            int flushCounter = 0;
            while (true)
            {
                Thread.Sleep(5);
                RingBuffer[] buffers;
                lock (running)
                {
                    buffers = running.ToArray();
                }
                foreach (RingBuffer buffer in buffers)
                {
                    buffer.Advance();
                }
                if (++flushCounter % 100 == 0 && sink != null)
                    sink.Flush();
            }
        }

        /// <summary>Volume 0..65535 and mute of a mixer line as a gain factor.</summary>
        public static float Gain(uint volumeControl, uint muteControl)
        {
            if (MixerNative.GetValue(muteControl) != 0)
                return 0f;
            return MixerNative.GetValue(volumeControl) / (float)MixerNative.MaxVolume;
        }
    }

    /// <summary>A ring of bytes whose cursor moves with the clock while it runs.</summary>
    public abstract class RingBuffer : IDisposable
    {
        protected readonly byte[] ring;
        protected readonly WaveFormat format;
        private DateTime startTime;
        private long startBytes;
        protected long doneBytes;
        protected bool looping;
        private bool running;

        protected RingBuffer(int bytes, WaveFormat format)
        {
            ring = new byte[bytes];
            this.format = format;
        }

        protected void StartClock(bool loop)
        {
            lock (ring)
            {
                looping = loop;
                startTime = DateTime.UtcNow;
                startBytes = doneBytes;
                running = true;
            }
            VirtualSoundCard.Start(this);
        }

        protected void StopClock()
        {
            lock (ring)
            {
                running = false;
            }
            VirtualSoundCard.Stop(this);
        }

        protected bool Running
        {
            get { return running; }
        }

        protected int Cursor
        {
            get { lock (ring) { return (int)(doneBytes % ring.Length); } }
        }

        internal void Advance()
        {
            lock (ring)
            {
                if (!running)
                    return;
                int align = Math.Max(1, (int)format.BlockAlign);
                long target = startBytes + (long)((DateTime.UtcNow - startTime).TotalSeconds * format.AverageBytesPerSecond);
                target -= target % align;
                if (!looping && target > startBytes + ring.Length)
                    target = startBytes + ring.Length;
                if (target > doneBytes)
                {
                    Process(doneBytes, target);
                    doneBytes = target;
                }
                if (!looping && doneBytes >= startBytes + ring.Length)
                    running = false;
            }
        }

        /// <summary>Handles the bytes from total position 'from' up to 'to' as the cursor passes them.</summary>
        protected abstract void Process(long from, long to);

        public virtual void Dispose()
        {
            StopClock();
        }
    }

    public class Device : IDisposable
    {
        internal readonly Guid guid;

        public Device(Guid guid)
        {
            VirtualSoundCard.CheckDevice(guid);
            this.guid = guid;
        }

        public void SetCooperativeLevel(Control owner, CooperativeLevel level)
        {
        }

        public void Dispose()
        {
        }
    }

    public class Capture : IDisposable
    {
        internal readonly Guid guid;

        public Capture(Guid guid)
        {
            VirtualSoundCard.CheckDevice(guid);
            this.guid = guid;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>A looping playback buffer; what the play cursor passes goes to the WAV sink.</summary>
    public class SecondaryBuffer : RingBuffer
    {
        internal BufferPositionNotify[] notifications = new BufferPositionNotify[0];
        private readonly Dictionary<IntPtr, EventWaitHandle> events = new Dictionary<IntPtr, EventWaitHandle>();

        public SecondaryBuffer(BufferDescription description, Device device)
            : base(description.BufferBytes, description.Format)
        {
        }

        public int PlayPosition
        {
            get { return Cursor; }
        }

        public void Play(int priority, BufferPlayFlags flags)
        {
            StartClock(flags == BufferPlayFlags.Looping);
        }

        public void Stop()
        {
            StopClock();
        }

        public void Write(int offset, byte[] data, LockFlag flags)
        {
            lock (ring)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    ring[(offset + i) % ring.Length] = data[i];
                }
            }
        }

        protected override void Process(long from, long to)
        {
            byte[] played = new byte[to - from];
            for (long p = from; p < to; p++)
            {
                played[p - from] = ring[p % ring.Length];
            }
            VirtualSoundCard.Sink.Write(format, played,
                VirtualSoundCard.Gain(MixerNative.SpeakerVolumeControl, MixerNative.SpeakerMuteControl));
            foreach (BufferPositionNotify n in notifications)
            {
                long first = from - from % ring.Length + n.Offset;
                if (first < from)
                    first += ring.Length;
                if (first < to)
                    Signal(n.EventNotifyHandle);
            }
        }

        private void Signal(IntPtr handle)
        {
            EventWaitHandle ev;
            if (!events.TryGetValue(handle, out ev))
            {
                ev = new EventWaitHandle(false, EventResetMode.AutoReset);
                ev.SafeWaitHandle = new SafeWaitHandle(handle, false);
                events.Add(handle, ev);
            }
            ev.Set();
        }
    }

    public class Notify
    {
        private readonly SecondaryBuffer buffer;

        public Notify(SecondaryBuffer buffer)
        {
            this.buffer = buffer;
        }

        public void SetNotificationPositions(BufferPositionNotify[] positions, int count)
        {
            BufferPositionNotify[] copy = new BufferPositionNotify[count];
            Array.Copy(positions, copy, count);
            buffer.notifications = copy;
        }
    }

    /// <summary>A capture buffer filled from the WAV source as the capture cursor moves.</summary>
    public class CaptureBuffer : RingBuffer
    {
        public CaptureBuffer(CaptureBufferDescription description, Capture capture)
            : base(description.BufferBytes, description.Format)
        {
        }

        public bool Capturing
        {
            get { return Running; }
        }

        public void Start(bool looping)
        {
            StartClock(looping);
        }

        public void Stop()
        {
            StopClock();
        }

        public void GetCurrentPosition(out int capturePosition, out int readPosition)
        {
            capturePosition = Cursor;
            readPosition = capturePosition;
        }

        public Array Read(int offset, Type returnedDataType, LockFlag flags, params int[] ranks)
        {
            byte[] data = new byte[ranks[0]];
            lock (ring)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = ring[(offset + i) % ring.Length];
                }
            }
            return data;
        }

        protected override void Process(long from, long to)
        {
            byte[] captured = VirtualSoundCard.Source.Read(format, (int)(to - from),
                VirtualSoundCard.Gain(MixerNative.MicVolumeControl, MixerNative.MicMuteControl));
            for (long p = from; p < to; p++)
            {
                ring[p % ring.Length] = captured[p - from];
            }
        }
    }

    /// <summary>Capture and playback opened together; here plain buffers, with no echo cancellation.</summary>
    public class FullDuplex : IDisposable
    {
        private readonly CaptureBuffer captureBuffer;
        private readonly SecondaryBuffer secondaryBuffer;

        public FullDuplex(Guid captureGuid, Guid playbackGuid, CaptureBufferDescription captureDescription,
            BufferDescription bufferDescription, Control owner, CooperativeLevel level,
            ref CaptureBuffer captureBuffer, ref SecondaryBuffer secondaryBuffer)
        {
            captureBuffer = new CaptureBuffer(captureDescription, new Capture(captureGuid));
            secondaryBuffer = new SecondaryBuffer(bufferDescription, new Device(playbackGuid));
            this.captureBuffer = captureBuffer;
            this.secondaryBuffer = secondaryBuffer;
        }

        public void Dispose()
        {
            captureBuffer.Dispose();
            secondaryBuffer.Dispose();
        }
    }
}
