/*
 * Receives conference voice packets, decodes them and mixes all remote senders into a looping
 * DirectSound buffer. OnWriteBuffer decodes a packet (PCM as is, a DeCompress from
 * decompArrayList, or a per-sender Speex decoder), applies fade or silence through a SoundFilter,
 * and AddData queues the bytes in that sender's SoundBuffer inside listOfUsers. A background
 * thread wakes each time the play cursor finishes one of four equal segments; Play then mixes one
 * frame per remote sender, clamps it, and writes it at writePos. On a dropout the last frame is
 * replayed up to three times before silence is written. listOfUsers is the lock shared by the
 * network side (AddData) and the playback thread (PlayChunk), and SetAudioDevice must have built
 * the buffer and notifications before StartPlaying.
 */
using System;
using System.Threading;
using Microsoft.DirectX.DirectSound;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;

namespace VoiceConf
{
	/// <summary>
	/// Owns the playback device, the ring buffer, the per-sender jitter buffers and the playback
	/// statistics.
	/// </summary>
	public class PlaySnd : IDisposable
	{
	    //********** Properties **********

        // global objects
		public WaveLib.WaveFormatEx compressWaveFormat;

        /// <summary>
        /// Runs PThreadProc. StartPlaying creates it only when null and StopPlaying sets it back to
        /// null, so each start gets a new Thread, since a Thread can be started only once.
        /// </summary>
        private Thread playThread = null;
        private Device playbackDevice = null;
        /// <summary>
        /// Looping secondary buffer of totalBufferSize bytes, written only by writeDataToPlayBuffer
        /// in whole PLAYBUFFERSIZE frames.
        /// </summary>
        public SecondaryBuffer playbackBuffer = null;
        private BufferDescription playbackBufferDescription;
        /// <summary>
        /// Number of equal segments in the ring and of notification positions, so the ring holds
        /// PLAYBUFFERSIZE * 4 bytes.
        /// </summary>
        private const int bufferPositions = 4;
        private const int silentBoundary = 135;
        private WaveFormat waveFormat;

        // Notifications
        private AutoResetEvent notificationEvent;
        /// <summary>
        /// Ties positionNotify to playbackBuffer so that notificationEvent is signalled at each
        /// segment end.
        /// </summary>
        private Notify playDataNotify;
        private BufferPositionNotify[] positionNotify = new BufferPositionNotify[5];

        // variables
        private int totalBufferSize;
        /// <summary>
        /// Byte offset of the next frame in playbackBuffer, always a multiple of PLAYBUFFERSIZE and
        /// wrapped modulo totalBufferSize.
        /// </summary>
        private int writePos;
        /// <summary>
        /// When true it ends the PThreadProc loop and makes Play do nothing.
        /// </summary>
        private bool isFinished;
        /// <summary>
        /// One SoundBuffer per sender id, appended by AddData. The list object itself is the lock
        /// taken by AddData and PlayChunk; each entry also has its own soundBufferLock.
        /// </summary>
        private System.Collections.ArrayList listOfUsers;
        private object jBufLock = new object();
        /// <summary>
        /// Bytes per frame; with 16-bit mono samples a frame holds PLAYBUFFERSIZE / 2 samples, for
        /// example 640 bytes give 320 samples.
        /// </summary>
        private int PLAYBUFFERSIZE = ConfigManager.BufferSize;
        private int ECHOBUFFER = ConfigManager.EchoDelay;
        /// <summary>
        /// Capacity handed to every new SoundBuffer in AddData.
        /// </summary>
        private int RECEIVE_QUEUE_SIZE = ConfigManager.BufferAmount;
        /// <summary>
        /// Searched in order by formaterType in OnWriteBuffer, so the first matching decompressor
        /// is used.
        /// </summary>
        public DeCompress[] decompArrayList;
        public VoiceManager vm;
	    /// <summary>
	    /// Tracks whether setAutoMicMute has muted the microphone, so it mutes and unmutes only on
	    /// a change.
	    /// </summary>
	    private bool micMuted = false;
	    private float[] fBuffer;
	    /// <summary>
	    /// Counts quiet mixed frames since the mic was last auto-muted. It is reset only when
	    /// muting, so louder frames in between do not clear it.
	    /// </summary>
	    private int silentCounter = 0;
	    /// <summary>
	    /// Copy of the last mixed frame, reused for the first frames of a dropout.
	    /// </summary>
	    private float[] lastAudioBuffer;
	    /// <summary>
	    /// Counts frames written since the last real mix. It keeps growing during silence and
	    /// returns to 0 when data is mixed again.
	    /// </summary>
	    private int nofReplayLastBuffer = 0;
	    /// <summary>
	    /// Set after a replayed or silent frame so that the next real frame is faded in.
	    /// </summary>
	    private bool lastBufferWasReplayOrSilent = false;
	    public PlayStatisticsInfo playStats = new PlayStatisticsInfo ();
        /// <summary>
        /// Keyed by channel + senderId, plus the fixed keys "lastWasReplay" and "underrun" used by
        /// PlayChunk.
        /// </summary>
        private Dictionary<String, SoundFilter> soundFilters = new Dictionary<String, SoundFilter>();
	    private bool isPlaying = false;
	    /// <summary>
	    /// The four timestamps below only feed the interval values in the RX log lines.
	    /// </summary>
	    private DateTime lastPlayTime = DateTime.Now;
        private DateTime lastPlayLockTime = DateTime.Now;
        private DateTime lastAddDataTime = DateTime.Now;
        private DateTime lastAddDataLockTime = DateTime.Now;
        /// <summary>
        /// Null unless a test file is present; when set, Play feeds test data before every chunk.
        /// </summary>
        private AudioTest audioTest;

	    /// <summary>
	    /// Updated for every incoming packet. PlayChunk logs the statistics once when more than 10
	    /// seconds pass without one.
	    /// </summary>
	    private DateTime lastPacketRecTime = DateTime.Now;
        /// <summary>
        /// Latch that keeps the 10-second statistics line to one entry per gap and mutes some
        /// per-frame logging. The next packet clears it.
        /// </summary>
        private bool rxNoFramePacketsReceived = false;

        /// <summary>
        /// Together with wavBytesList, keeps a rolling recording of the PCM written to the sound
        /// card when ConfigManager.wavRxRecord is on.
        /// </summary>
        WavHandler wh = new WavHandler();
        List<byte> wavBytesList = new List<byte>();

        long lastPacketId;
    //********** Constructors **********

        public PlaySnd(VoiceManager vManager, AudioDevice playbackDevice)
        {
	        isFinished=false;
	        listOfUsers = new System.Collections.ArrayList();
	        vm = vManager;
	        // SetAudioDevice repeats initializeAudio and then creates the device, the buffer and
	        // the notifications; playback does not start until StartPlaying.
	        initializeAudio();
	        SetAudioDevice(playbackDevice);
        }

        ~PlaySnd()
        {
        	Dispose();
        }

        /// <summary>
        /// StopPlaying already aborts and clears playThread, so after it the thread block below
        /// finds null. The buffer is disposed before the device it was created on, and each finally
        /// clears the field even when Dispose throws, so a later call skips it.
        /// </summary>
        public void Dispose()
        {
	        this.StopPlaying();
	        
	        if(playThread != null)
	        {
		        try
		        {
			        playThread.Abort();
		        }
		        finally
		        {
			        playThread = null;
		        }
	        }
            if (playbackBuffer != null)
            {
                try
                {
                    playbackBuffer.Dispose();
                }
                finally
                {
                    playbackBuffer = null;
                }
            }
            if (playbackDevice != null)
            {
                try
                {
                    playbackDevice.Dispose();
                }
                finally
                {
                    playbackDevice = null;
                }
            }
        }

        /// <summary>
        /// Stops playback and disposes only the device; the playbackBuffer field is left as it is.
        /// </summary>
        public void freeAudioResources()
	    {
		    this.StopPlaying();
		    if(playbackDevice != null)
		    {
			    try
			    {
				    playbackDevice.Dispose();
			    }
			    finally
			    {
				    playbackDevice = null;
			    }
		    }
	    }

        //********** Methods **********

        public bool IsPlaying 
	    {
		    get { return isPlaying; }
	    }

        public BufferDescription getPlayBufferDescr
        {
            get { return playbackBufferDescription; }
        }

        public PlayStatisticsInfo getPlayStats
        {
            get { return playStats; }
        }

        /// <summary>
        /// Rebuilds every format and size from the current configuration. It is called again by
        /// SetAudioDevice, so a device change picks up a new ConfigManager.BufferSize.
        /// </summary>
        private void initializeAudio()
	    {
	  
            PLAYBUFFERSIZE = ConfigManager.BufferSize;
            // Sized in samples, so it matches one mixed frame of PLAYBUFFERSIZE / 2 floats.
            lastAudioBuffer = new float[PLAYBUFFERSIZE / 2];

            this.waveFormat = new WaveFormat();
            this.waveFormat.Channels = 1;
            this.waveFormat.FormatTag = WaveFormatTag.Pcm;
            this.waveFormat.SamplesPerSecond = WaveParameters.SAMPLESEC;
            this.waveFormat.BitsPerSample = 16;
            // For 1 channel of 16 bits, BlockAlign is 1 * 2 = 2 bytes and AverageBytesPerSecond is
            // 2 * SAMPLESEC.
            this.waveFormat.BlockAlign = (short)(this.waveFormat.Channels * (this.waveFormat.BitsPerSample / 8));
            this.waveFormat.AverageBytesPerSecond = this.waveFormat.BlockAlign * this.waveFormat.SamplesPerSecond;

            // For example, 640-byte frames give a ring of 2560 bytes with four segments.
            totalBufferSize = (PLAYBUFFERSIZE) * bufferPositions;
            // ControlPositionNotify is needed for the Notify object in setNotifications;
            // GlobalFocus keeps the buffer audible when the window loses focus.
            this.playbackBufferDescription = new BufferDescription() { ControlPositionNotify = true, BufferBytes = this.totalBufferSize, Format = this.waveFormat, GlobalFocus = true };

            // Tag 1 is WAVE_FORMAT_PCM. The block align and byte rate below are computed the same
            // way as for waveFormat.
            compressWaveFormat.wFormatTag = 1;
            compressWaveFormat.nCHannels = 1;
            compressWaveFormat.nSamplesPerSec = (uint)WaveParameters.SAMPLESEC;
            compressWaveFormat.wBitsPerSample = 16;
            compressWaveFormat.cbSize = 0;
            compressWaveFormat.nBlockAlign =
                (short)(compressWaveFormat.nCHannels * ((int)compressWaveFormat.wBitsPerSample / 8));
            compressWaveFormat.nAvgBytesPerSec =
                (uint)(compressWaveFormat.nBlockAlign * ((long)compressWaveFormat.nSamplesPerSec));
	    	
	        decompArrayList = new DeCompress[] { new MsAdpcmDeCompress (), new GSMDeCompress () };
	        
	        fBuffer = new float[PLAYBUFFERSIZE / 2];
	        for(int i=0;i<PLAYBUFFERSIZE / 2;i++)
		    {
		    	fBuffer[i]=0f;
		    }

            // The test object is kept only when its test file exists; otherwise Play skips test
            // data.
            audioTest = new AudioTest(this,PLAYBUFFERSIZE);
            if (!audioTest.audioTestFilePresent()) audioTest = null;
	    }
	    public void incOverruns()
        {
            playStats.overruns++;
        }
	    public void incNoDataInBuffer()
        {
            playStats.noDataInBuffer++;
        }

        public void setQueueLengthRead(int length)
        {
            playStats.queueLengthRead=length;
        }

        public void setQueueLengthWrite(int length)
        {
            playStats.queueLengthWrite=length;
        }

        public void setPacketId(long length)
        {
            playStats.packetId=length;
        }

        public void resetPlaybackDriverCount ()
        {
            playStats.plackbackDriverCount=0;
        }
        public void resetDataReceivedCounter ()
        {
            playStats.dataReceived=0;
        }

        /// <summary>
        /// plackbackDriverCount is not cleared here; resetPlaybackDriverCount does that separately.
        /// </summary>
        public void resetPlaybackCounters()
        {
            playStats.overruns = 0;
            playStats.playedFrames = 0;
            playStats.silenceFrames = 0;
            playStats.underruns = 0;
            playStats.noDataInBuffer = 0;
            playStats.writeDataToPlayBuffer_Exception_Counter = 0;
            playStats.writeDataToPlayBuffer_Length_Error = 0;
            playStats.dataReceived = 0;
            playStats.fadeSound = 0;
            playStats.playSilence = 0;
            playStats.queueLengthRead = 0;
            playStats.queueLengthWrite = 0;
            playStats.unknownId=0;
            playStats.uknownIdWasThis="";
            playStats.packetId = 0;
            playStats.sequenceError = 0;
            playStats.skippedPackage = 0;
            playStats.packageRepeated = 0;
        }

        /// <summary>
        /// Stops playback if the thread was running, disposes the old buffer and device, rebuilds
        /// formats, opens the new device, creates the buffer and notifications, then restarts
        /// playback if it was running. Exceptions during the rebuild are caught and logged, and the
        /// restart is still attempted.
        /// </summary>
        public void SetAudioDevice(AudioDevice newDevice)
        {
	        bool wasPlaying=false;
	
	        // wasPlaying can be true only when a device exists and the thread is alive.
	        if(this.playbackDevice != null && (this.playThread != null))
	        {
		        wasPlaying=this.playThread.IsAlive;
	        }
	
	        if(wasPlaying)
	        {
		        this.StopPlaying();
	        }

            try
	        {
		        if (this.playbackBuffer != null) 
	            {
		            this.playbackBuffer.Dispose();
	            }
		        if (this.playbackDevice != null)
	            {
		            this.playbackDevice.Dispose();
	            }
	
		        this.initializeAudio();
		
		        this.playbackDevice = new Device(newDevice.Guid());
		        // Binds the device to the VoiceConfForm window at Priority cooperative level,
		        // which DirectSound requires before buffers are created.
		        this.playbackDevice.SetCooperativeLevel(VoiceManager.VoiceConfForm, CooperativeLevel.Priority);
	
		        this.playbackBuffer = new SecondaryBuffer(this.playbackBufferDescription, this.playbackDevice);
	                   		        
		        this.setNotifications();
	        }
	        catch (Exception ex)
	        {
		        VoiceManager.log.Info("SetAudioDevice failed: " + ex.Message);
	        }
	        if(wasPlaying)
	        {
		        // StopPlaying set playThread to null, so StartPlaying creates a fresh thread here.
		        this.StartPlaying();
	        }
        }

        /// <summary>
        /// Places one notification at the last byte of each segment, all on the same event. With
        /// 640-byte frames the offsets are 639, 1279, 1919 and 2559, so each signal means one
        /// segment has just finished playing and can be refilled.
        /// </summary>
        public void setNotifications()
        {
            if (this.notificationEvent != null)
            {
                this.notificationEvent.Close();
            }
            this.notificationEvent = new AutoResetEvent(false);
            for (int i = 0; i < bufferPositions; i++)
            {
                this.positionNotify[i].Offset = ((PLAYBUFFERSIZE) * i) + (PLAYBUFFERSIZE - 1);
                this.positionNotify[i].EventNotifyHandle = this.notificationEvent.SafeWaitHandle.DangerousGetHandle();
            }
            playDataNotify = null;
            this.playDataNotify = new Notify(this.playbackBuffer);
            if(playDataNotify!=null)
            {
            	this.playDataNotify.SetNotificationPositions(this.positionNotify, bufferPositions);
            }
        }

        /// <summary>
        /// Thread body. Each signal of the shared event results in one Play call while isPlaying is
        /// true.
        /// </summary>
        private void PThreadProc()
        {
            do
            {
		        if(this.isPlaying)
		        {
			        try
			        {
				        // The ThreadAbortException raised by StopPlaying is rethrown by the
				        // first catch below, so Abort still ends the thread.
				        this.notificationEvent.WaitOne(Timeout.Infinite, true);
                        // Counts driver wakeups, whether or not Play finds room to write.
                        playStats.plackbackDriverCount++;
				        this.Play();
			        }
			        catch (ThreadAbortException)
			        {
				        throw;
			        }
			        catch (Exception ex)
			        {
				        VoiceManager.log.Info("Playback thread: " + ex.Message);
				        Thread.Sleep(10);
			        }
		        }

            } while (!isFinished);
        }

        /// <summary>
        /// Starts the buffer looping from offset 0 before starting the thread, so the first
        /// notification comes from a running cursor. isPlaying is set last.
        /// </summary>
        public void StartPlaying()
        {
            if (this.playThread == null)
            {
                this.playThread = new Thread(new ThreadStart(this.PThreadProc));
            }
            try
            {
                this.playbackBuffer.Play(0, BufferPlayFlags.Looping);
            }
            catch (Exception)
            {
            }
            if(this.playThread != null)
            {
                this.playThread.Start();
            }
            this.isPlaying = true;
        }

        /// <summary>
        /// isPlaying is cleared before the 200 ms sleep, so the thread runs at most the Play it is
        /// already waiting for. The buffer is then stopped, the thread aborted and the field
        /// cleared for the next StartPlaying.
        /// </summary>
        public void StopPlaying()
        {
            
	        this.isPlaying=false;
	        System.Threading.Thread.Sleep(200);
            if (this.playbackBuffer != null)
            {
                try
                {
                    playbackBuffer.Stop();
                }
                catch (Exception)
                {
                }
            }
            if(this.playThread != null)
	        {
		        this.playThread.Abort();
	        }
           this.playThread = null;
        }

        /// <summary>
        /// Free bytes in the ring from writePos up to the play cursor. With a 2560-byte ring,
        /// writePos 1920 and cursor 640 give 2560 - 1920 + 640 = 1280; writePos 640 and cursor 1280
        /// give 640. If the cursor equals writePos the result is 0. If reading PlayPosition throws,
        /// the cursor is taken as 0.
        /// </summary>
        private int getSpace()
        {
            int playPos = 0;
            try
            {
                playPos = this.playbackBuffer.PlayPosition;
            }
            catch (Exception)
            {
            }
            
            if (playPos < this.writePos)
            {
                return ((totalBufferSize) - this.writePos) + playPos;
            }
            else
            {
                return playPos - writePos;
            }
        }
        
        public void Play()
        {
            if (!this.isFinished)
            {

                int space = this.getSpace();

                // Writes only when at least one whole frame fits; the full space is passed on so
                // PlayChunk can write several frames in one wakeup.
                if (space >= PLAYBUFFERSIZE)
                {
			        
			        if (audioTest != null) audioTest.addTestData();
			        
			        this.PlayChunk(space);// play what was retrieved
                }
            }
            
           
        }

        /// <summary>
        /// Mixes and writes frames while space remains and any remote sender still has queued
        /// chunks. Each pass writes exactly one frame: real mixed data, a replay, or silence. The
        /// whole mix holds the listOfUsers lock, so AddData waits meanwhile. Always returns false.
        /// </summary>
        private bool PlayChunk(int space)
        {
	        System.TimeSpan diff1 = System.DateTime.Now-lastPlayTime;
	        if (ConfigManager.logRxPlayChunk)
	        {
	            VoiceManager.log.Info("RX70 PlayChunkEntered " + diff1.TotalMilliseconds);
	        }
	        lastPlayTime = System.DateTime.Now;

	        lock(listOfUsers)
            {
                System.TimeSpan diff3 = System.DateTime.Now - lastPlayLockTime;
                if (ConfigManager.logRxPlayChunkLock)
                {
                    VoiceManager.log.Info("RX71 PlayChunkLocked " + diff3.TotalMilliseconds);
                }
                lastPlayLockTime = System.DateTime.Now;

                bool dataAvailable = false;
                // Allocated zero-filled in samples; the mix adds each sender's samples onto it.
                float[] fPlayBufAll = new float[PLAYBUFFERSIZE / 2];
                float[] fPlayBufTmp = new float[0];
                bool wieder = false;

                do
                {
                    dataAvailable = false;
                    Array.Clear(fPlayBufAll, 0, fPlayBufAll.Length);

                    foreach (SoundBuffer sb in listOfUsers)
                    {
                        lock (sb.soundBufferLock)
                        {
                            string senderId = sb.senderId;
                            // Frames from the local machine are never mixed, so the user does not
                            // hear their own sending.
                            if (senderId == vm.localMachineName) continue;

                            // The sender's gain is the attendee volume times the volume of that
                            // attendee's channel.
                            float amplifierFactor = vm.GetAttendeeVolume(senderId) *vm.GetChannelVolumeFromAttendee(senderId);

                            String senderChannel = "";
                            if (sb.getWaitingChunks() > 0)
                            {
                                float avgLastBuf = 0;

                                // A sender's buffer stays in prefetch until at least
                                // jbPrefetchSize chunks are queued; only then are its frames
                                // taken.
                                if (sb.getBuffering() && sb.getWaitingChunks() >= ConfigManager.jbPrefetchSize)
                                {
                                    sb.setBuffering(false);
                                    if (ConfigManager.logPrefetchStartStop) VoiceManager.log.Info("RX72 StopPrefetch  JB-Count " + sb.getWaitingChunks() + " " + sb.getSeqNosInJBuf());
                                }
	
	
                                if (!sb.getBuffering())
                                {
                                    byte[] btBuf;

                                    if (sb.getDataFromBuff(out btBuf, out senderChannel))
                                    {
                                        fPlayBufTmp = ConvertByteArrayToFloatArray(btBuf);
                                        // Grows the mix only if a sender's frame is longer. A
                                        // longer mix no longer matches PLAYBUFFERSIZE bytes, so
                                        // writeDataToPlayBuffer counts a length error instead of
                                        // writing it.
                                        resizeBuf(ref fPlayBufAll, fPlayBufTmp.Length);
                                        for (int i = 0; i < fPlayBufTmp.Length; i++)
                                        {
                                            float current = amplifierFactor * fPlayBufTmp[i];
                                            avgLastBuf = avgLastBuf + current;
                                            fPlayBufAll[i] = fPlayBufAll[i] + current;

                                        }
                                        // Signed mean of the scaled samples, and its absolute
                                        // value goes to the volume meter. Samples 100 and -100
                                        // give a mean of 0.
                                        avgLastBuf = avgLastBuf / fPlayBufTmp.Length;
                                        vm.getVolumeMeter().AddValue(senderChannel, Math.Abs(avgLastBuf));
                                        dataAvailable = true;
                                    }
                                }
                                else
                                {
                                    if ((ConfigManager.logRxGetDataFromBuff && !rxNoFramePacketsReceived) || ConfigManager.logRxPlaySilence) VoiceManager.log.Info("RX73 getDataFromBuf BUT_PREFETCH_ONGOING ch " + senderChannel + " JB-Count " + sb.getWaitingChunks() + " " + sb.getSeqNosInJBuf());
                                }

                            }
	                        else
	                        {
                                if ((ConfigManager.logRxGetDataFromBuff && !rxNoFramePacketsReceived) || ConfigManager.logRxPlaySilence) VoiceManager.log.Info("RX74 getDataFromBuf BUF_WAS_EMPTY ch " + senderChannel + " JB-Count " + sb.getWaitingChunks() + " " + sb.getSeqNosInJBuf());
	                        }
                        }
	                }

				
	                if(dataAvailable)
	                {
                        // Clamps the summed senders to ±32767 so the later cast to short stays in
                        // range; -32768 is never produced.
                        for (int i = 0; i < fPlayBufAll.Length; i++)
		                {
			                if (fPlayBufAll[i] > Int16.MaxValue)
			                {
				                fPlayBufAll[i] = Int16.MaxValue;
			                }
			                else if (fPlayBufAll[i] < -Int16.MaxValue)
			                {
				                fPlayBufAll[i] = -Int16.MaxValue;
			                }
		                }

                        if (vm.useAutoMicMute)
                        {
                            setAutoMicMute(fPlayBufAll);
                        }

                        // The first real frame after a replay or silence is faded in. The shared
                        // "lastWasReplay" filter is started only if it is not already fading.
                        if (lastBufferWasReplayOrSilent)
                        {
                            SoundFilter sf = getSoundFilter("lastWasReplay", "");
                            if (!sf.fadingSound)
                                {
                                    sf.initFadeSound();
                                }

                                if (sf.fadingSound)
                                {
                                    fPlayBufAll = sf.fadeSound(fPlayBufAll, 1, SoundFilter.FadeDirection.In);
                                }
						    playStats.fadeSound++;
                        }

	            
	                    // Keeps this mix for replay if the next pass finds no data.
	                    fPlayBufAll.CopyTo(lastAudioBuffer, 0);
	                    writeDataToPlayBuffer(ConvertFloatArrayToByteArray(fPlayBufAll));
	                    playStats.playedFrames++;
	                    nofReplayLastBuffer = 0;
	                    lastBufferWasReplayOrSilent=false;
	                }
	                else
	                {
	                    // Post-increment lets values 0, 1 and 2 pass, so the first three empty
	                    // frames of a dropout replay the last audio and the fourth and later ones
	                    // write silence.
	                    if (nofReplayLastBuffer++ < 3)
	                    {
                            SoundFilter sf = getSoundFilter("underrun", "");
                            // The result of reverseBuffer replaces lastAudioBuffer, so each
                            // further replay works on the previous replay's output.
                            lastAudioBuffer = sf.reverseBuffer(lastAudioBuffer);

                            if (ConfigManager.logRxGetDataFromBuff) VoiceManager.log.Info("RX76 getDataFromBuf REPLAY_LAST");
	                        writeDataToPlayBuffer(ConvertFloatArrayToByteArray(this.lastAudioBuffer));
	                        playStats.underruns++;
	                        lastBufferWasReplayOrSilent=true;
	                    }
	                    else
	                    {
                            if (ConfigManager.logRxPlaySilence) VoiceManager.log.Info("RX77 getDataFromBuf PLAY_SILENCE");

                            // fPlayBufAll is cleared at the start of each pass, so this writes a
                            // silent frame that keeps the ring filled.
                            writeDataToPlayBuffer(ConvertFloatArrayToByteArray(fPlayBufAll));
                            playStats.silenceFrames++;
                            lastBufferWasReplayOrSilent = true;
    
                            TimeSpan time = DateTime.Now - lastPacketRecTime;
                            // Logs the full statistics once per gap longer than 10 seconds;
                            // rxNoFramePacketsReceived stays set until OnWriteBuffer receives a
                            // packet.
                            if (time.TotalSeconds > 10 && !rxNoFramePacketsReceived)
                            {
                                rxNoFramePacketsReceived = true;
                                VoiceManager.log.Info("##### RX stat:  plackbackDriverCount "+playStats.plackbackDriverCount+" playedFrames " + playStats.playedFrames + " underruns " + playStats.underruns + " silenceFrames " + playStats.silenceFrames +
                                    " overruns " + playStats.overruns + " noDataInBuffer " + playStats.noDataInBuffer + " dataReceived " + playStats.dataReceived + " fadeSound " + playStats.fadeSound +
                                    " playSilence " + playStats.playSilence + " unknownId " + playStats.unknownId + " sequenceError " + playStats.sequenceError + " skippedPackage " + playStats.skippedPackage + " packageRepeated " + playStats.packageRepeated + " writeDataToPlayBuffer_Exception_Counter " + playStats.writeDataToPlayBuffer_Exception_Counter + " writeDataToPlayBuffer_Length_Error " + playStats.writeDataToPlayBuffer_Length_Error);
                            } 
	                    }
	                }
		        
		
	                // Another pass is made only if some remote sender still has queued chunks and
	                // another whole frame fits.
	                wieder = false;
	                foreach (SoundBuffer sb in listOfUsers)
	                {
		                lock (sb.soundBufferLock)
		                {
		                    string senderId = sb.senderId;

		                    if (senderId == vm.localMachineName) continue;

			                if (sb.getWaitingChunks() > 0)
			                {
				                wieder = true;
			                }
		                }
		            }
		
		            space = space - PLAYBUFFERSIZE;
	            }while ((space >= PLAYBUFFERSIZE) && (wieder));
	        }

	        return false;
        }

        /// <summary>
        /// Writes one PCM frame at writePos and advances it. Frames of any other length are only
        /// counted, which keeps writePos on segment boundaries.
        /// </summary>
        public void writeDataToPlayBuffer(byte[] data)
        {
            if (ConfigManager.wavRxRecord)
            {
                // The byte count divided by 2 * SamplesPerSecond gives recorded seconds. For
                // example, at 16000 samples per second and 10 seconds to record, once 320000 bytes
                // are held the oldest data.Length bytes are dropped before the new frame is
                // appended.
                if (wavBytesList.Count / (2 * waveFormat.SamplesPerSecond) >= ConfigManager.wavSecondsToRec)
                {
                    wavBytesList.RemoveRange(0, data.Length);
                }
                foreach (byte by in data)
                {
                    wavBytesList.Add(by);
                }

                if (ConfigManager.wavSaveRxRecToFile)
                {
                    // The save flag is cleared before saving, so each request writes the file
                    // once.
                    ConfigManager.wavSaveRxRecToFile = false;
                    wh.SaveWaveFile(waveFormat, wavBytesList.ToArray(), "VCArx.wav");
                }
            }

            if (data.Length == (PLAYBUFFERSIZE))
            {
                try
                {
                    this.playbackBuffer.Write(this.writePos, data, LockFlag.None);
                    // For example, in a 2560-byte ring with 640-byte frames, (1920 + 640) % 2560 =
                    // 0 wraps back to the start.
                    this.writePos = (this.writePos + (PLAYBUFFERSIZE)) % this.totalBufferSize;
                    if (ConfigManager.logRxWriteDataToPlayBuffer) VoiceManager.log.Info("RX80 writeDataToPlayBuf");
                    if (ConfigManager.logRxWriteDataToPlayBufferWithFrame) VoiceManager.log.Info("RF PCM-FRAME=" + BitConverter.ToString(data, 0, 20) + "..." + BitConverter.ToString(data, data.Length-11, 10));
                }
                catch (Exception)
                {
                    playStats.writeDataToPlayBuffer_Exception_Counter++;
                }
            }
            else
            {
                playStats.writeDataToPlayBuffer_Length_Error++;
            }
        }

        /// <summary>
        /// Entry point for one received packet. With reorderCompressedFrames set, the payload goes
        /// to AddData undecoded and unfiltered; otherwise it is decoded, faded or silenced here
        /// first. Either way lastPacketRecTime is refreshed and the no-packet latch cleared.
        /// </summary>
        public void OnWriteBuffer(NetDataLib.DataPacket aPacket, string channel, bool playSilence)
	    {
	    	if (ConfigManager.reorderCompressedFrames)
	    	{
	    		
		
	    		string senderId=aPacket.mSenderId;
                // The cast to uint keeps the sequence number within 0 to 4294967295 before it is
                // widened to long.
                long packetCounter = (uint)aPacket.mContentsData.mSequenceNumber;
                VoiceConfTypes.SoundFormatterType fType = (VoiceConfTypes.SoundFormatterType)aPacket.mContentsData.mFormatterType;
                byte[] data = aPacket.mContentsData.GetBinary();

                TimeSpan diff2 = DateTime.Now-lastPacketRecTime;
                if (ConfigManager.logRxOnWriteBufFrames) VoiceManager.log.Info("RX23 onWriteBuffer " + diff2.TotalMilliseconds + " sn " + packetCounter.ToString() + " SenderID " + senderId +" speexReorder");
                if (ConfigManager.logRxWriteDataToPlayBufferWithFrame) VoiceManager.log.Info("RF SPEEX-FRAME " + BitConverter.ToString(data, 0, 20) + "..." + BitConverter.ToString(data, data.Length-11, 10));
                lastPacketRecTime = DateTime.Now;
                rxNoFramePacketsReceived = false;

                playStats.dataReceived++;
                getSoundFilter(channel, senderId);
                // Empty payloads are dropped after being counted as received.
                if (data.Length>0) AddData(data, senderId, packetCounter, channel, fType, playSilence);
	    	}
	    	else
	    	{
	    		string senderId=aPacket.mSenderId;
                long packetCounter = (uint)aPacket.mContentsData.mSequenceNumber;
                VoiceConfTypes.SoundFormatterType fType = (VoiceConfTypes.SoundFormatterType)aPacket.mContentsData.mFormatterType;
                byte[] data = aPacket.mContentsData.GetBinary();

                TimeSpan diff2 = DateTime.Now-lastPacketRecTime;
                lastPacketId = packetCounter;
                if (ConfigManager.logRxOnWriteBufFrames) VoiceManager.log.Info("RX23 onWriteBuffer " + diff2.TotalMilliseconds + " sn " + packetCounter.ToString() + " SenderID " + senderId); 
                if (ConfigManager.logRxWriteDataToPlayBufferWithFrame) VoiceManager.log.Info("RF SPEEX-FRAME " + BitConverter.ToString(data, 0, 20) + "..." + BitConverter.ToString(data, data.Length-11, 10));
                lastPacketRecTime = DateTime.Now;
                rxNoFramePacketsReceived = false;

                float[] testFloat = new float[1];
	
                playStats.dataReceived++;
                // Creates the filter on first use; it carries the silent and fading state of this
                // channel and sender between packets.
                SoundFilter sf = getSoundFilter(channel, senderId);
                byte[] newData;

                if (fType == VoiceConfTypes.SoundFormatterType.PCM_UNCOMPRESSED)
                {
                    newData = data;
                }
                else
                {
                    int index;
                    // When no decompressor matches, index ends equal to decompArrayList.Length,
                    // which sends control to the Speex check below.
                    for (index = 0; index < decompArrayList.Length; index++)
                    {
                        if (decompArrayList[index].formaterType == fType)
                        {
                            break;
                        }
                    }

                    if (index < decompArrayList.Length)
                    {
                        newData = decompArrayList[index].DeCompSound(compressWaveFormat, data, data.Length);
                    }
                    else if (fType == VoiceConfTypes.SoundFormatterType.SPEEX)
                    {
                        // One decoder is obtained per sender id, and its float output is converted
                        // to 16-bit bytes.
                        Speex.SoundDecompressor sDecomp = vm.getSpeexDecompressor(senderId);
                        testFloat = sDecomp.DecompressSound(data);

                        newData = ConvertFloatArrayToByteArray(testFloat);
                    }
                    else
                    {
                        // Packets in any other format are dropped without updating the filter
                        // state.
                        return;
                    }
                }

                // Starts a fade-in when sound follows a silent packet from the same channel and
                // sender.
                if (!playSilence && sf.lastBufferWasSilent)
                {
                    sf.initFadeSound();
                }

                if (sf.fadingSound)
                {
                    // The Speex path already holds float samples in testFloat; other formats are
                    // converted from bytes first.
                    if (fType != VoiceConfTypes.SoundFormatterType.SPEEX)
                    {
                        testFloat = ConvertByteArrayToFloatArray(newData);
                    }
                    testFloat = sf.fadeSound(testFloat, 25, SoundFilter.FadeDirection.In);
                    newData = ConvertFloatArrayToByteArray(testFloat);
                    playStats.fadeSound++;
                }

                if (playSilence)
                {
                    // Silent packets are replaced by the filter's silent buffer but still queued,
                    // so the sender's buffer keeps receiving frames.
                    newData = sf.getSilentBuffer(newData);
                    playStats.playSilence++;
                }

                if (newData.Length>0) AddData(newData, senderId, packetCounter, channel, fType, playSilence);
                // Remembered so that the next non-silent packet from this channel and sender
                // triggers the fade-in above.
                sf.lastBufferWasSilent = playSilence;
	    	}
	    }

	    /// <summary>
	    /// Returns the filter for channel + senderId, creating it on first request.
	    /// </summary>
	    public SoundFilter getSoundFilter(String channel, String senderId)
	    {
            lock (soundFilters)
            {
                if (!soundFilters.ContainsKey(channel + senderId))
                {
                    soundFilters.Add(channel + senderId, new SoundFilter(channel + senderId));
                }
                SoundFilter sf;
                soundFilters.TryGetValue(channel + senderId, out sf);
                return sf;
            }
	    }

	    /// <summary>
	    /// Queues a frame in the SoundBuffer whose senderId equals id, creating one with
	    /// RECEIVE_QUEUE_SIZE capacity on first sight. Buffers are found by sender only, so all
	    /// channels of one sender share a buffer. unknownId counts each buffer created.
	    /// </summary>
	    public void AddData(byte[] data, string id, long packetId, string channel, VoiceConfTypes.SoundFormatterType fType, bool playSilence)
        {
	        
            System.TimeSpan diff1 = System.DateTime.Now - lastAddDataTime;
            if (ConfigManager.logRxAddData)
            {
                VoiceManager.log.Info("RX30 AddDataEntered " + diff1.TotalMilliseconds+" sn " + packetId.ToString());
            }
            lastAddDataTime = System.DateTime.Now;

            lock (listOfUsers)
            {
                System.TimeSpan diff3 = System.DateTime.Now - lastAddDataLockTime;
                if (ConfigManager.logRxAddDataLock)
                {
                    VoiceManager.log.Info("RX31 AddDataLocked " + diff3.TotalMilliseconds + " sn " + packetId.ToString());
                }
                lastAddDataLockTime = System.DateTime.Now;
                int index;

                // Linear search; index ends equal to Count when no buffer matches.
                for (index = 0; index < listOfUsers.Count; index++)
                {
                    if (((SoundBuffer)listOfUsers[index]).senderId == id)
                    {
                        break;
                    }
                }

                if (index < listOfUsers.Count)
                {
                    ((SoundBuffer)listOfUsers[index]).addDataToBuff(data, data.Length, packetId, channel, fType, playSilence);
                }
                else // new ques
                {
                    SoundBuffer sb = new SoundBuffer(this, this.RECEIVE_QUEUE_SIZE, id);
                    sb.addDataToBuff(data, data.Length, packetId, channel, fType, playSilence);
                    listOfUsers.Add(sb);
                    playStats.unknownId++;
                    playStats.uknownIdWasThis = id + " index: " + index + " channel:" + channel + " users Count:" + listOfUsers.Count;
                }

            }
        }

        /// <summary>
        /// Reads 16-bit samples in machine byte order, so bytes 0x10, 0x27 give 10000 on
        /// little-endian hardware. A trailing odd byte is ignored.
        /// </summary>
        public float[] ConvertByteArrayToFloatArray(byte[] byteArray)
        {
            float[] dataInFloat = new float[byteArray.Length / 2];    
            for (int i = 0; i < dataInFloat.Length; i++)
            {
                dataInFloat[i] = (float)BitConverter.ToInt16(byteArray, i * 2);
            }
            return dataInFloat;
        }

        public byte[] ConvertFloatArrayToByteArray(float[] convertee)
        {
            byte[] byteArray = new byte[convertee.Length * 2];
            for (int i = 0; i < convertee.Length; i++)
            {
                // Math.Round rounds halves to even by default, so 2.5 becomes 2 and 3.5 becomes 4.
                short value = (short)Math.Round(convertee[i]);
                BitConverter.GetBytes(value).CopyTo(byteArray, 2 * i);
            }
            return byteArray;
        }

	    /// <summary>
	    /// Grows buf only when it is shorter than needed. Existing mixed samples are kept and the
	    /// new tail is zero.
	    /// </summary>
	    private void resizeBuf(ref float[] buf, int neededSize)
	    {
		    if(buf.Length < neededSize)
		    {
			    float[] tmp = new float[neededSize];
			    buf.CopyTo(tmp,0);
			    buf=tmp;
		    }
	    }

	    /// <summary>
	    /// Mutes the microphone when the mean absolute level of the mix exceeds the VoiceManager
	    /// threshold, and unmutes it after more than 100 mixed frames below 300. The GUI is
	    /// refreshed on each change. An empty buffer gives a NaN mean, and no comparison with NaN
	    /// is true.
	    /// </summary>
	    private void setAutoMicMute(float[] fPlayBuffer)
	    {
	        float average = 0;
	        for(int i = 0; i < fPlayBuffer.Length; i++)
	        {
	            average += Math.Abs(fPlayBuffer [i]);
	        }
	        average = average / fPlayBuffer.Length;
	        
			if (!micMuted && average > vm.getMuteMicThresholdLevel())
			{
				Trace.WriteLine("Muting mic");
	            
				vm.Mic.MuteMic ();
				micMuted = true;
				silentCounter = 0;
				vm.updateGui();
			}
			else if (micMuted && average < 300)
			{
				if (++silentCounter > 100)
				{
					Trace.WriteLine("Unmuting mic");
					vm.Mic.UnMuteMic ();
					micMuted = false;
					vm.updateGui();
				}
			}
	    }

	    /// <summary>
	    /// Removes the first SoundBuffer with no waiting chunks and recurses until none is left
	    /// empty. It takes no lock itself.
	    /// </summary>
	    private void CleanUpList()
	    {
	        int i;
	        for (i = 0; i < listOfUsers.Count; i++)
	        {
	            SoundBuffer sb = (SoundBuffer)this.listOfUsers[i];
	            if (sb.getWaitingChunks() == 0)
	            {
	                break;
	            }
	        }
	        if (i != listOfUsers.Count)
	        {
	            listOfUsers.RemoveAt(i);
	            CleanUpList();
	        }
	    }
	}
}
