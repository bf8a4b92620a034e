 /*
  * Captures 16-bit stereo PCM from a DirectSound capture buffer, either on a polling thread or on
  * a winmm multimedia timer, as ConfigManager.useFetchAudioTimer selects in StartRecording. Both
  * paths read one stereo frame of RECBUFFERSIZE * 2 bytes from a ring buffer and average it into
  * RECBUFFERSIZE mono bytes. They then update recordingStats and hand the frame to
  * BufferCompleted. BufferCompleted drives auto-mute, fades, noise reduction and encoding, and
  * gives the bytes to the VoiceManager for sending. StartRecording and StopRecording share
  * recordingChangeLock, and SetAudioDevice rebuilds device and buffer, restarting capture if it
  * was running.
  */
 using VoiceConfTypes;
using System;
using System.Runtime.InteropServices;
using Microsoft.DirectX.DirectSound;
using System.Threading;
using System.Collections;
using System.Reflection;

namespace VoiceConf
{
     internal class RecordSound : IDisposable
    {
        /// <summary>
        /// Size in bytes of one mono frame; each read from the capture buffer takes twice this
        /// because it records stereo. initializeAudio re-reads it from ConfigManager.
        /// </summary>
        private int RECBUFFERSIZE = ConfigManager.BufferSize;
         /// <summary>
         /// Number of stereo frames the ring buffer holds; totalBufferSize is RECBUFFERSIZE * 2 *
         /// bufferPositions.
         /// </summary>
         private const int bufferPositions = 4;
        /// <summary>
        /// Describes the mono 16-bit PCM handed to the MS ADPCM and GSM compressors; filled in
        /// initializeAudio.
        /// </summary>
        private WaveLib.WaveFormatEx compressWaveFormat;
        /// <summary>
        /// Callback signature passed to timeSetEvent; FetchAudioTimerEvent matches it.
        /// </summary>
        public delegate void TimerEventHandler(uint id, uint msg, ref int userCtx, int rsv1, int rsv2);
        [DllImport("WinMM.dll", SetLastError = true)]
        private static extern uint timeSetEvent(int msDelay, int msResolution, TimerEventHandler handler, ref int userCtx, int eventType);
        [DllImport("WinMM.dll", SetLastError = true)]
        private static extern uint timeKillEvent(uint timerEventId);

        private Capture captureDevice = null;
        public CaptureBuffer captureBuffer = null;
        private CaptureBufferDescription captureBufferDescription;
        private WaveFormat waveFormat;
        private BufferPositionNotify[] positionNotify = new BufferPositionNotify[bufferPositions + 1];
        /// <summary>
        /// Ring buffer length in bytes; both read positions wrap modulo this value.
        /// </summary>
        private int totalBufferSize;
        /// <summary>
        /// Set by StartRecording and StopRecording; the fetch paths keep delivering frames while
        /// this is true or a fade-out is still running.
        /// </summary>
        private bool isRecording = false;
        private Thread recorderThread = null;
        /// <summary>
        /// Only ever false in this class, so ThreadProc leaves its loop through the recording check
        /// or an abort.
        /// </summary>
        private bool isFinished = false;
        /// <summary>
        /// Running level and peak figures, updated once per frame by calculateFrameStats and read
        /// through getRecordingStats.
        /// </summary>
        private RecordingStatisticsInfo recordingStats = new RecordingStatisticsInfo();

        public bool IsRecording
        {
            get { return isRecording; }
        }
        VoiceManager vManager;
        ArrayList codecArrayList;

        VoiceConfTypes.SoundFormatterType mActiveCodec;
        /// <summary>
        /// Static, so the timing logs measure against the last fetch made by any RecordSound
        /// instance.
        /// </summary>
        private static DateTime lastFetchAudioTime = DateTime.Now;
        private static DateTime lastFetchAudioTimerTime = DateTime.Now;
        /// <summary>
        /// Counts quiet frames while auto-muted; setAutoMute unmutes once it passes 30.
        /// </summary>
        private int silentCounter;
        /// <summary>
        /// True while setAutoMute holds the speakers muted because the microphone picked up sound.
        /// </summary>
        private bool useAutoMute = false;
        /// <summary>
        /// Remembered so the fetch paths can call SetAudioDevice with the same device to rebuild
        /// capture after an ArgumentException.
        /// </summary>
        private AudioDevice audioDevice;

        /// <summary>
        /// Registers only the MS ADPCM and GSM compressors; Speex and uncompressed PCM are handled
        /// separately in BufferCompleted. initializeAudio may replace the PCM default from
        /// configuration, then SetAudioDevice creates the capture device and buffer.
        /// </summary>
        public RecordSound(VoiceManager vm, AudioDevice captureDevice)
        {
            log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            vManager = vm;
            isFinished = false;
            isRecording = false;
            //Add supported codecs
            codecArrayList = new ArrayList();
            codecArrayList.Add(new MsAdpcmCompress());
            codecArrayList.Add(new GSMCompress());
            mActiveCodec = VoiceConfTypes.SoundFormatterType.PCM_UNCOMPRESSED;

            initializeAudio();
            SetAudioDevice(captureDevice);

            wavHandler.SetWavFile(waveFormat.SamplesPerSecond);
        }

        /// <summary>
        /// The finalizer runs the full Dispose, including StopRecording with its 200 ms wait.
        /// </summary>
        ~RecordSound()
        {
            Dispose();
        }

        /// <summary>
        /// Builds the stereo capture format and the mono compression format and picks the codec
        /// from ConfigManager.Compression; an unrecognised value leaves mActiveCodec as it was.
        /// SetAudioDevice calls it again, so the buffer size is re-read whenever the device
        /// changes.
        /// </summary>
        private void initializeAudio()
        {
            RECBUFFERSIZE = ConfigManager.BufferSize;
            waveFormat = new WaveFormat();
            waveFormat.Channels = 2;
            waveFormat.FormatTag = WaveFormatTag.Pcm;
            waveFormat.SamplesPerSecond = WaveParameters.SAMPLESEC;
            waveFormat.BitsPerSample = 16;
            // Two channels of two bytes each give 4 bytes per stereo sample pair.
            waveFormat.BlockAlign = (short)(waveFormat.Channels * (waveFormat.BitsPerSample / 8));
            waveFormat.AverageBytesPerSecond = waveFormat.BlockAlign * waveFormat.SamplesPerSecond;

            // With RECBUFFERSIZE 640 this is 640 * 2 * 4 = 5120 bytes, room for four stereo frames
            // of 1280 bytes.
            totalBufferSize = RECBUFFERSIZE * 2 * bufferPositions;

            captureBufferDescription = new CaptureBufferDescription();
            captureBufferDescription.BufferBytes = totalBufferSize;
            captureBufferDescription.Format = waveFormat;

            compressWaveFormat.wFormatTag = (short)WaveLib.WaveFormats.Pcm;
            compressWaveFormat.nCHannels = 1;
            compressWaveFormat.nSamplesPerSec = (uint)WaveParameters.SAMPLESEC;
            compressWaveFormat.wBitsPerSample = 16;
            compressWaveFormat.cbSize = 0;
            compressWaveFormat.nBlockAlign =
               (short)(compressWaveFormat.nCHannels * (compressWaveFormat.wBitsPerSample / 8));
            compressWaveFormat.nAvgBytesPerSec = (uint)(compressWaveFormat.nBlockAlign * compressWaveFormat.nSamplesPerSec);

            if (ConfigManager.Compression == "adpcm")
            {
                mActiveCodec = VoiceConfTypes.SoundFormatterType.MS_ADPCM;
            }
            else if (ConfigManager.Compression == "gsm")
            {
                mActiveCodec = VoiceConfTypes.SoundFormatterType.GSM_6_10;
            }
            else if (ConfigManager.Compression == "speex")
            {
                mActiveCodec = VoiceConfTypes.SoundFormatterType.SPEEX;
            }

            if (ConfigManager.wavTxFromFile)
            {
                wavHandler.SetWavFile(waveFormat.SamplesPerSecond);
            }
        }

        public RecordingStatisticsInfo getRecordingStats
        {
            get { return recordingStats; }
        }

        /// <summary>
        /// Clears only the frame counter; resetFrameStats clears the level and peak figures.
        /// </summary>
        public void resetRecordedFrames()
        {
            recordingStats.recordedFrames = 0;
        }

        /// <summary>
        /// Resets the accumulators so calculateFrameStats starts its averages and percentages again
        /// from the next frame.
        /// </summary>
        public void resetFrameStats()
        {
            recordingStats.ninetyFivePeekCount = 0;
            recordingStats.ninetyNinePeekCount = 0;
            recordingStats.averageCounter = 0;
            recordingStats.averageLevel = 0;
            recordingStats.totalLevel = 0;
            recordingStats.ninetyFivePeekPercent = 0;
            recordingStats.ninetyNinePeekPercent = 0;
        }
         /// <summary>
         /// Serializes StartRecording and StopRecording, including the 200 ms wait inside
         /// StopRecording.
         /// </summary>
         object recordingChangeLock = new object();

         /// <summary>
         /// StartRecording arms the fade-in and StopRecording the fade-out; BufferCompleted applies
         /// each while its fadingSound flag is set.
         /// </summary>
         SoundFilter FadeInRecordingSoundFilter = new SoundFilter("fadeInRecording");
         SoundFilter FadeOutRecordingSoundFilter = new SoundFilter("fadeOutRecording");

         /// <summary>
         /// Stops capture, then aborts the polling thread and releases buffer and device, nulling
         /// each field even if its disposal throws. A second call finds the fields null and only
         /// repeats StopRecording.
         /// </summary>
         public void Dispose()
        {
            GC.SuppressFinalize(this);
            StopRecording();
            if (recorderThread != null)
            {
                try 
                {
                    recorderThread.Abort();
                }
                finally
                {
                    recorderThread = null;
                }
            }
            if (captureBuffer != null)
            {
                try
                {
                    captureBuffer.Dispose();
                }
                finally
                {
                    captureBuffer = null;
                }
            }
            if (captureDevice != null)
            {
                try
                {
                    captureDevice.Dispose();
                }
                finally
                {
                    captureDevice = null;
                }
            }
        }

         /// <summary>
         /// Releases the capture device but leaves captureBuffer in place; the polling thread is
         /// aborted by StopRecording itself.
         /// </summary>
         public void freeAudioResources()
         {
             StopRecording();
             if (captureDevice != null)
             {
                 try
                 {
                     captureDevice.Dispose();
                 }
                 finally
                 {
                     captureDevice = null;
                 }
             }
         }


        public CaptureBufferDescription getCaptureBufferDescr()
        {
            return captureBufferDescription;
        }

        DateTime lastAudioSendTime = DateTime.Now;
         
        /// <summary>
        /// Arms the fade-in, marks recording active, starts the fetch path configuration selects,
        /// then starts the capture buffer. The polling thread is created only if none exists, while
        /// a timer is requested on every call in timer mode.
        /// </summary>
        public void StartRecording()
        {
            lock (recordingChangeLock)
            {
                // prepare filter
                FadeInRecordingSoundFilter.initFadeSound();
                isRecording = true;

                if (ConfigManager.useFetchAudioTimer)
                {
                    try
                    {
                        if (ConfigManager.logStartRecording)
                        {
                            VoiceManager.log.Info("##### StartRecording - TIMER - fetchOneAudioFramePerInterval " + ConfigManager.fetchOneAudioFramePerInterval
                                 + " fetchAudioTimerDelay " + ConfigManager.fetchAudioTimerDelay
                                 + " fetchAudioTimerResolution " + ConfigManager.fetchAudioTimerResolution
                                + " totalBufferSize " + totalBufferSize);
                        }
                        // timeSetEvent takes the user context by reference; FetchAudioTimerEvent
                        // does not read it.
                        int dummy = 0;
                        // Created once per instance and held in a field, so the delegate given to
                        // native code stays reachable while the timer can call it.
                        if (TimerDelegate == null)
                        {
                            TimerDelegate = new TimerEventHandler(this.FetchAudioTimerEvent);
                        }
                        if (fetchAudioFrameTimer != 0)
                        {
                            timeKillEvent(fetchAudioFrameTimer);
                        }
                        fetchAudioFrameTimer = timeSetEvent(ConfigManager.fetchAudioTimerDelay, ConfigManager.fetchAudioTimerResolution, TimerDelegate, ref dummy, 1);
                    }
                    catch (Exception ex)
                    {
                        VoiceManager.log.Info("EXCEPTION RecordSound StartRecording Start timer exception ", ex);
                    }
                }
                else
                {
                    if (ConfigManager.logStartRecording)
                    {
                        VoiceManager.log.Info("##### StartRecording SLEEP - totalBufferSize " + totalBufferSize);
                    }
                    if (recorderThread == null)
                    {
                        recorderThread = new Thread(new ThreadStart(this.ThreadProc));
                        recorderThread.Start();
                    }
                }
                // Start(true) captures continuously around the ring buffer; a failure is ignored
                // and the fetch paths then see Capturing as false.
                try
                {
                    if (captureBuffer != null)
                    {
                        captureBuffer.Start(true);
                    }
                }
                catch (Exception)
                {
                }
                // Reset here so StopRecording reports the mean frame rate of this recording only.
                fetchedAudioFramesLastRecording = 0;
                startRecordingTime = System.DateTime.Now;
            }
        }

        /// <summary>
        /// Id of the timer this instance started; 0 when none runs.
        /// </summary>
        uint fetchAudioFrameTimer = 0;
        int fetchedAudioFramesLastRecording = 0;
        DateTime startRecordingTime = System.DateTime.Now;
        /// <summary>
        /// Arms the fade-out and clears isRecording, but both fetch paths keep delivering frames
        /// while fadingSound is true, so the 200 ms sleep lets the faded frames go out before the
        /// timer is killed and the buffer stopped.
        /// </summary>
        public void StopRecording()
        {
            lock (recordingChangeLock)
            {
                // prepare the filter
                FadeOutRecordingSoundFilter.initFadeSound();

                isRecording = false;

                // wait for the filter to finish (200 ms)
                System.Threading.Thread.Sleep(200);

                if (fetchAudioFrameTimer != 0)
                {
                    timeKillEvent(fetchAudioFrameTimer);
                    fetchAudioFrameTimer = 0;
                }

                TimeSpan timeSpan = DateTime.Now - startRecordingTime;
                // Example: 500 frames over 10 s gives 50 frames per second and 0.02 s between
                // frames; zero elapsed time or zero frames yields 0 instead of dividing by zero.
                double framesPerInterval = timeSpan.TotalSeconds > 0 ? fetchedAudioFramesLastRecording / timeSpan.TotalSeconds : 0;
                double intervalPerFrame = fetchedAudioFramesLastRecording > 0 ? timeSpan.TotalSeconds / fetchedAudioFramesLastRecording : 0;
                if (ConfigManager.logStartRecording)
                {
                    VoiceManager.log.Info("##### StopRecording  fetchedAudioFramesLastRecording "
                        + fetchedAudioFramesLastRecording + " timeSpan " + timeSpan.TotalSeconds
                        + "s.  Mean frames per sec " + framesPerInterval + " Mean time between frames: " + intervalPerFrame);
                }

                try
                {
                    if (captureBuffer != null)
                    {
                        captureBuffer.Stop();
                    }
                }
                catch (Exception)
                {
                }
                // Aborting ends the polling loop even while it sleeps; ThreadProc catches the
                // ThreadAbortException.
                if (recorderThread != null && recorderThread != Thread.CurrentThread)
                {
                    recorderThread.Abort();
                }
                recorderThread = null;

            }
        }

        


        /// <summary>
        /// Treats the buffer as RECBUFFERSIZE / 2 mono 16-bit samples. The peak percentages and
        /// average level cover every frame since resetFrameStats, not just this one.
        /// </summary>
        private void calculateFrameStats(byte[] buffer)
        {

            long sumLevel = 0;
            short tmpByteVal;
            int ninetyFiveCount = 0;
            int ninetyNineCount = 0;

            for (int i = 0; i < RECBUFFERSIZE / 2; i++)
            {
                tmpByteVal = BitConverter.ToInt16(buffer, (i * 2));
                // Math.Abs throws OverflowException for short.MinValue, so that value is clamped
                // to -32767 first.
                if (tmpByteVal == -32768)
                {
                    tmpByteVal = -32767;
                }
                tmpByteVal = Math.Abs(tmpByteVal);
                if (tmpByteVal > recordingStats.PERCENT95_PEEK_LEVEL)
                {
                    ninetyFiveCount++;
                }
                if (tmpByteVal > recordingStats.PERCENT99_PEEK_LEVEL)
                {
                    ninetyNineCount++;
                }
                sumLevel += tmpByteVal;
            }

            recordingStats.ninetyFivePeekCount += ninetyFiveCount;
            recordingStats.ninetyNinePeekCount += ninetyNineCount;
            recordingStats.averageCounter++;
            // Example: 64 samples over the threshold across 2 frames of 320 samples gives 64 / 640
            // * 100 = 10.
            recordingStats.ninetyFivePeekPercent =
                (decimal.Divide(recordingStats.ninetyFivePeekCount,
                                (decimal)(recordingStats.averageCounter * (RECBUFFERSIZE / 2)))) * 100;
            recordingStats.ninetyNinePeekPercent =
                (decimal.Divide(recordingStats.ninetyNinePeekCount,
                                (decimal)(recordingStats.averageCounter * (RECBUFFERSIZE / 2)))) * 100;


            recordingStats.totalLevel += sumLevel;
            //Convert averagelevel to percent
            recordingStats.averageLevel = (long)(decimal.Divide(recordingStats.totalLevel, (decimal)(recordingStats.averageCounter * ((RECBUFFERSIZE / 2)))));
            // Scaled to percent of full scale and truncated: a mean of 3276 gives 3276 / 32767 *
            // 100 = 9.998, stored as 9.
            recordingStats.averageLevel = (long)(decimal.Divide(recordingStats.averageLevel, (decimal)32767) * 100);
        }
        /// <summary>
        /// Tears down any existing buffer and device, rebuilds both for newDevice, and restarts
        /// capture only if a device existed before and recording was active. Creation errors are
        /// logged, and captureBuffer may be left unset.
        /// </summary>
        public void SetAudioDevice(AudioDevice newDevice)
        {
            audioDevice = newDevice;
            // Read before StopRecording clears isRecording, so the restart decision reflects the
            // state on entry.
            bool recordingWasActive = isRecording;
            bool wasInitialized = false;

            if (captureDevice != null)
            {
                wasInitialized = true;
                // StopRecording runs here only when a polling thread exists.
                if (recorderThread != null)
                {
                    StopRecording();
                }
                try
                {
                    if (captureBuffer != null)
                    {
                        captureBuffer.Dispose();
                    }
                    if (captureDevice != null)
                    {
                        captureDevice.Dispose();
                    }
                }
                catch (Exception)
                {
                }
            }
            else if (captureBuffer != null)
            {
                try
                {
                    captureBuffer.Dispose();
                }
                catch (Exception)
                {
                }
            }
            captureBuffer = null;
            captureDevice = null;
            try
            {
                initializeAudio();
                captureDevice = new Capture(newDevice.Guid());
                captureBuffer = new CaptureBuffer(captureBufferDescription, captureDevice);
            }
            catch (Exception ex)
            {
                VoiceManager.log.Info("EXCEPTION RecordSound SetAudioDevice ", ex);
            }

            if (wasInitialized)
            {
                if (recordingWasActive)
                {
                    StartRecording();
                }
            }
        }

        /// <summary>
        /// Created on this instance's first timer start and never replaced.
        /// </summary>
        TimerEventHandler TimerDelegate = null;
        /// <summary>
        /// Byte offset in the ring buffer where the timer path reads its next stereo frame; it
        /// advances by RECBUFFERSIZE * 2 modulo totalBufferSize.
        /// </summary>
        int LastReadPos = 0;

        

        /// <summary>
        /// Polling loop: waits in 10 ms steps until a full stereo frame is ready past buffPos,
        /// reads and downmixes it, and passes it on. It runs while recording or while a fade-out is
        /// pending; an ArgumentException rebuilds the device, and other exceptions are ignored so
        /// the loop continues.
        /// </summary>
        private void ThreadProc()
        {

            int playpos, recpos;
            // Local, so every new polling thread starts reading at offset 0 of the ring buffer.
            int buffPos = 0;
            int readyBytes = 0;

            try
            {
                while (!isFinished)
                {

                    if (!isRecording && !FadeOutRecordingSoundFilter.fadingSound)
                    {
                        break;
                    }
                    
                    try
                    {
                        do
                        {
                            captureBuffer.GetCurrentPosition(out playpos, out recpos);
                            // The capture position has wrapped, so ready bytes are the tail after
                            // buffPos plus the head up to recpos; with totalBufferSize 5120,
                            // buffPos 3840 and recpos 1280 give 1280 + 1280 = 2560.
                            if (recpos < buffPos)
                            {
                                readyBytes = (totalBufferSize - buffPos) + recpos;
                            }
                            else
                            {
                                readyBytes = recpos - buffPos;
                            }

                            TimeSpan timeActual = DateTime.Now - lastFetchAudioTimerTime;

                            if (ConfigManager.logTxFetchAudiFrames && readyBytes >= totalBufferSize)
                            {
                                VoiceManager.log.Info("TX10 ThreadProc " + timeActual.TotalMilliseconds
                                                 + " ReadyBytes " + readyBytes + " DIRECTSOUND_BUFF_FULL");
                            }
                            else if (ConfigManager.logTxFetchAudiFrames)
                            {
                                VoiceManager.log.Info("TX10 ThreadProc " + timeActual.TotalMilliseconds
                                                 + " ReadyBytes " + readyBytes);
                            }
                            lastFetchAudioTimerTime = System.DateTime.Now;


                            if (readyBytes < (RECBUFFERSIZE * 2))
                            {
                                Thread.Sleep(10);
                            }
                        } while (readyBytes < (RECBUFFERSIZE * 2) && captureBuffer.Capturing);


                        if (captureBuffer != null && captureBuffer.Capturing)
                        {
                            byte[] localData = new byte[RECBUFFERSIZE];
                            byte[] readData = (byte[])captureBuffer.Read(
                                               buffPos,
                                               typeof(byte),
                                               LockFlag.None,
                                               RECBUFFERSIZE * 2);
                          
                            // Downmix: output byte j holds mono sample j / 2, whose stereo pair
                            // starts at byte 2j, left at 2j and right at 2j + 2. Left 1000 and
                            // right 1003 average to 1001.5, which Math.Round makes 1002.
                            for (int j = 0; j < RECBUFFERSIZE; j += 2)
                            {
                                float v1 = BitConverter.ToInt16(readData, j * 2);
                                float v2 = BitConverter.ToInt16(readData, j * 2 + 2);
                                
                                var avg = 0.5*(v1 + v2);
                                BitConverter.GetBytes((short)Math.Round(avg)).CopyTo(localData, j);
                            }

                            TimeSpan timeSpan = DateTime.Now - lastFetchAudioTime;
                            if (ConfigManager.logTxFetchAudiFrames)
                            {
                                VoiceManager.log.Info("TX11 ThreadProc " + timeSpan.TotalMilliseconds
                                    + " Fetch " + RECBUFFERSIZE + " of " + readyBytes);
                            }
                            if (ConfigManager.logTxFetchAudiFramesWithFrame)
                            {
                                VoiceManager.log.Info("TX12 ThreadProc PCM-FRAME " + BitConverter.ToString(localData, 0, 20)
                                    + "..." + BitConverter.ToString(localData, localData.Length - 11, 10));
                            }
                            lastFetchAudioTime = System.DateTime.Now;
                            fetchedAudioFramesLastRecording++;
                            
                            calculateFrameStats(localData);
                            
                            // Advances one stereo frame and wraps; with 5120 bytes and 1280-byte
                            // frames the position cycles 0, 1280, 2560, 3840, 0.
                            buffPos = (buffPos + (RECBUFFERSIZE * 2)) % totalBufferSize;
                            recordingStats.recordedFrames++;

                            BufferCompleted(localData, localData.Length);
                        }
                    }
                    catch (ArgumentException)
                    {
                        // Recreates capture for the same device; the loop carries on only while
                        // this is still the polling thread.
                        SetAudioDevice(audioDevice);
                        if (recorderThread != Thread.CurrentThread)
                        {
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        Thread.Sleep(10);
                    }
                }

            }
            catch (ThreadAbortException)
            {
            }
        }

        /// <summary>
        /// Timer callback: reads every complete stereo frame past LastReadPos, or just one when
        /// fetchOneAudioFramePerInterval is set, and hands each to BufferCompleted. A tick with
        /// less than a frame ready does nothing, and later ticks collect the rest.
        /// </summary>
        void FetchAudioTimerEvent(uint id, uint msg, ref int userCtx, int rsv1, int rsv2)
        {

            int playpos, recpos;
            int readyBytes = 0;

            try
            {
                if (isRecording || FadeOutRecordingSoundFilter.fadingSound)
                {
                    do
                    {

                        if (captureBuffer != null && captureBuffer.Capturing)
                        {

                            captureBuffer.GetCurrentPosition(out playpos, out recpos);
                            if (recpos < LastReadPos)
                            {
                                readyBytes = (totalBufferSize - LastReadPos) + recpos;
                            }
                            else
                            {
                                readyBytes = recpos - LastReadPos;
                            }

                            TimeSpan timeActual = DateTime.Now - lastFetchAudioTimerTime;

                            if (ConfigManager.logTxFetchAudiFrames && readyBytes >= totalBufferSize)
                            {
                                VoiceManager.log.Info("TX15 TimerEvent " + timeActual.TotalMilliseconds
                                                 + " ReadyBytes " + readyBytes + " DIRECTSOUND_BUFF_FULL");
                            }
                            else if (ConfigManager.logTxFetchAudiFrames)
                            {
                                VoiceManager.log.Info("TX15 TimerEvent " + timeActual.TotalMilliseconds
                                                 + " ReadyBytes " + readyBytes);
                            }
                            lastFetchAudioTimerTime = System.DateTime.Now;



                            // Capturing is checked again because the buffer may have stopped after
                            // the position was read.
                            if (readyBytes >= (RECBUFFERSIZE * 2) && captureBuffer.Capturing)
                            {
                                byte[] localData = new byte[RECBUFFERSIZE];
                                byte[] readData = (byte[])captureBuffer.Read(
                                                   LastReadPos,
                                                   typeof(byte),
                                                   LockFlag.None,
                                                   RECBUFFERSIZE * 2);
                                
                                for (int j = 0; j < RECBUFFERSIZE; j += 2)
                                {
                                    float v1 = BitConverter.ToInt16(readData, j * 2);
                                    float v2 = BitConverter.ToInt16(readData, j * 2 + 2);

                                    var avg = 0.5 * (v1 + v2);
                                    BitConverter.GetBytes((short)Math.Round(avg)).CopyTo(localData, j);
                                }

                                TimeSpan timeSpan = DateTime.Now - lastFetchAudioTime;
                                if (ConfigManager.logTxFetchAudiFrames)
                                {
                                    VoiceManager.log.Info("TX16 TimerEvent " + timeSpan.TotalMilliseconds
                                        + " Fetch " + RECBUFFERSIZE + " of " + readyBytes);
                                }
                                if (ConfigManager.logTxFetchAudiFramesWithFrame)
                                {
                                    VoiceManager.log.Info("TF TimerEvent PCM-FRAME " + BitConverter.ToString(localData, 0, 20)
                                        + "..." + BitConverter.ToString(localData, localData.Length - 11, 10));
                                }
                                lastFetchAudioTime = System.DateTime.Now;
                                fetchedAudioFramesLastRecording++;

                                calculateFrameStats(localData);

                                LastReadPos = (LastReadPos + (RECBUFFERSIZE * 2)) % totalBufferSize;
                                recordingStats.recordedFrames++;

                                BufferCompleted(localData, localData.Length);

                                // Counts down the bytes already taken so the loop drains the rest;
                                // 3000 ready bytes with 1280-byte frames give two reads and leave
                                // 440.
                                readyBytes = readyBytes - (RECBUFFERSIZE * 2);
                            }
                        }
                        else
                        {
                            readyBytes = 0;
                        }
                    } while (!ConfigManager.fetchOneAudioFramePerInterval && readyBytes >= (RECBUFFERSIZE * 2));
                }
            }
            catch (ArgumentException ex)
            {
                SetAudioDevice(audioDevice);
                VoiceManager.log.Info("EXCEPTION FetchAudioTimerEvent ArgumentException ", ex);
            }
            catch (Exception ex)
            {
                VoiceManager.log.Info("EXCEPTION FetchAudioTimerEvent exception EXCEPTION", ex);
            }
        }

        /// <summary>
        /// Supplies replacement audio when ConfigManager.wavTxFromFile is set.
        /// </summary>
        WavHandler wavHandler = new WavHandler();
        /// <summary>
        /// Processes one mono frame of size bytes: optional wav-file replacement, auto-mute
        /// detection on the raw bytes, fade-out then fade-in, optional noise reduction, then
        /// encoding. MS ADPCM and GSM go through the matching Compress in codecArrayList and Speex
        /// through vManager.speexCompressor. Anything else is sent as uncompressed PCM.
        /// </summary>
        private void BufferCompleted(byte[] data, int size)
        {
            try
            {
                if (ConfigManager.wavTxFromFile)
                {
                    // If reading from the file fails, the captured frame is kept and only the
                    // message is logged.
                    data = wavHandler.GetNextBytes(size, waveFormat);
                }
            }
            catch (Exception e)
            {
                VoiceManager.log.Info("Exception for GetNextBytes. Message: " + e.Message);
            }
            // Copies into a fresh array of size bytes so later steps leave the caller's buffer
            // untouched.
            byte[] audioData = new byte[size];
            data.CopyTo(audioData, 0);
            
            if (vManager.useAutoSpeakerMute)
            {
                // Runs on the bytes before any fading or noise reduction.
                setAutoMute(audioData);
            }

            // Samples stay on the 16-bit integer scale, -32768 to 32767, as floats.
            float[] soundArray = ConvertByteArrayToFloatArray(audioData);

            var filteredArray = soundArray;

            if (FadeOutRecordingSoundFilter.fadingSound)
            {
                filteredArray = FadeOutRecordingSoundFilter.fadeSound(filteredArray, 25, SoundFilter.FadeDirection.Out);
            }
            // If both fades are active in one frame, the fade-in works on samples already faded
            // out.
            if (FadeInRecordingSoundFilter.fadingSound)
            {
                filteredArray = FadeInRecordingSoundFilter.fadeSound(filteredArray, 25, SoundFilter.FadeDirection.In);    
            }
            
            if (ConfigManager.sGet().IsManikin && ConfigManager.useNoiseReduction)
            {
                // Its return value is not used, so only changes it makes to filteredArray itself
                // reach the encoder.
                vManager.soundPreprocessor.Preprocess(filteredArray);
            }
            
            int codecIndex;
            VoiceConfTypes.SoundFormatterType codecUsed = mActiveCodec;

            // Linear search for a compressor whose formaterType matches; codecIndex ends equal to
            // Count when none does, as for Speex and PCM.
            for (codecIndex = 0; codecIndex < codecArrayList.Count; codecIndex++)
            {
                if (((Compress)codecArrayList[codecIndex]).formaterType == codecUsed)
                {
                    break;
                }
            }

            if (codecIndex < codecArrayList.Count)
            {
                audioData = ConvertFloatArrayToByteArray(filteredArray);
                // The compressors get the mono compressWaveFormat and the frame size in bytes.
                audioData = ((Compress)codecArrayList[codecIndex]).compressSound(compressWaveFormat, audioData, size);
                vManager.sendMessage(audioData, codecUsed);
                VoiceManager.log.Info("TX20 RecordSound RecSnd-AUDIO");
                return;

            }
            else if (codecUsed == VoiceConfTypes.SoundFormatterType.SPEEX)
            {
                // Time since the previous Speex send, used only for logging.
                var tempTimeSpan = DateTime.Now - lastAudioSendTime;  

                if (ConfigManager.logTxRecSoundSpeexFrames)
                {
                    VoiceManager.log.Info("TX21 RecSnd-SPEEX " + tempTimeSpan.TotalMilliseconds);
                }
                audioData = vManager.speexCompressor.CompressSound(filteredArray);
                if (ConfigManager.logTxFetchAudiFramesWithFrame)
                {
                    VoiceManager.log.Info("TF SPEEX-FRAME " + System.BitConverter.ToString(audioData, 0, 20)
                        + "..." + BitConverter.ToString(audioData, audioData.Length - 11, 10));
                }

                // An empty Speex result is not sent, yet lastAudioSendTime still advances.
                if (audioData.Length > 0)
                {
                    vManager.sendMessage(audioData, codecUsed);
                }
                tempTimeSpan = DateTime.Now - lastAudioSendTime;
                lastAudioSendTime = System.DateTime.Now;

                return;
            }

            // Reached for PCM_UNCOMPRESSED or any codec with no compressor, sending the filtered
            // 16-bit mono frame unencoded.
            audioData = ConvertFloatArrayToByteArray(filteredArray);
            VoiceManager.log.Info("TX23 RecSnd-PCM");
            vManager.sendMessage(audioData, VoiceConfTypes.SoundFormatterType.PCM_UNCOMPRESSED);
            return;
        }

        /// <summary>
        /// Uses the count of zero bytes in the raw frame as a measure of quiet. Fewer than 60
        /// counts as sound and mutes the speakers. While auto-muted, frames with more than 100
        /// count as quiet, and after more than 30 of them the speakers are unmuted. Counts from 60
        /// to 100 change nothing.
        /// </summary>
        private void setAutoMute(byte[] recdata)
        {
            int compareZero = 0;
            foreach (byte forloope in recdata)
            {
                if (forloope == 0)
                {
                    compareZero++;
                }
            }

            if (compareZero < 60)
            {
                useAutoMute = true;
                if (!vManager.isSpeakerMuted())
                {
                    vManager.muteAll();
                    // Reset only when this call newly mutes, so the quiet frames that end
                    // auto-mute need not be consecutive.
                    silentCounter = 0;
                    vManager.updateGui.Invoke();
                }

            }
            else if (useAutoMute && compareZero > 100) // Use > 100 to wiat for some silence to quit automute
            {
                silentCounter++;
                if (silentCounter > 30)
                {
                    useAutoMute = false;
                    if (vManager.isSpeakerMuted())
                    {
                        vManager.unMuteAll();
                        vManager.updateGui.Invoke();
                    }
                }
            }
        }

        /// <summary>
        /// Takes effect from the next frame, since BufferCompleted reads mActiveCodec once per
        /// frame.
        /// </summary>
        public void SetActiveCodec(VoiceConfTypes.SoundFormatterType fType)
        {
            mActiveCodec = fType;
        }

        public VoiceConfTypes.SoundFormatterType GetActiveCodec()
        {
            return mActiveCodec;
        }



        /// <summary>
        /// Reads 16-bit samples in machine byte order, two bytes each; an odd trailing byte is
        /// dropped.
        /// </summary>
        private float[] ConvertByteArrayToFloatArray(byte[] byteArray)
        {
            float[] floatArray = new float[byteArray.Length / 2];
            for (int i = 0; i < floatArray.Length; i++)
            {
                floatArray[i] = BitConverter.ToInt16(byteArray, i * 2);
            }
            return floatArray;
        }

        /// <summary>
        /// Rounds each value to the nearest integer and writes it as a 16-bit sample of two bytes.
        /// </summary>
        private byte[] ConvertFloatArrayToByteArray(float[] convertee)
        {
            byte[] resultat = new byte[convertee.Length * 2];
            for (int i = 0; i < convertee.Length; i++)
            {
                BitConverter.GetBytes((short)Math.Round(convertee[i])).CopyTo(resultat, 2 * i);
            }
            return resultat;
        }

    }
}
