using System;
using System.Windows.Forms;
using System.Media;
using System.Collections;
using System.Security.Cryptography;
using NetDataLib;
using Microsoft.DirectX.DirectSound;
using Speex;
using System.Runtime.InteropServices;
using VoiceConfTypes;

namespace VoiceConf
{
	/// <summary>
	/// SoundBuffer handles all nonblocking operations on input buffers
	/// </summary>
	internal class SoundBuffer
	{
		//JitterBuffer(s)
		private SortedList jBuf;                                      //buffer for incoming data 
		private long lastSeqNoFetchFromJBuf;                          //used to remove too old packets.
		private DateTime lastPacketIntoJbTime = DateTime.Now;         //controll to clean the jb

		//monitoring - only for testing
		private bool isbuffering;
		
		private SortedList recSeqNosList;                             //buffer to find duplicated received packets 
		private DateTime getDataFromBufTime = DateTime.Now;

		//shrink to prefetch
		private bool shrinkToPrefetchOngoing;
		private DateTime shrinkToPrefetchTime = DateTime.Now;
		private int shrinkToPrefetchDelOldestIntervalCounter;

        // For making the soundbuffer threadsafe!
        public Object soundBufferLock = new object();

		private string m_senderId;        
		private int queueSize;
		private PlaySnd buffOwner;

		public SoundBuffer(PlaySnd owner, int inQueueSize, string id)
		{            
			queueSize = inQueueSize;
			m_senderId = id;
			jBuf = new SortedList();
			recSeqNosList = new SortedList();
            m_senderId = id;
            buffOwner = owner;
		}

		public int getWaitingChunks()
		{
			return jBuf.Count;
		} 

		public string senderId
		{
			get{return m_senderId;}
		}

		public bool getBuffering()
		{
			return isbuffering;
		}

        public void setBuffering(bool var)
		{
			isbuffering = var;
		}

		public string getSeqNosInJBuf()
		{
			/* debug helper function: get jBuf seq nos in string */
			string seqNos = "";
			
			seqNos = " jBuf:";
			for ( int i=0; i<jBuf.Count; i++ )
			{
				seqNos += " " + jBuf.GetKey(i);
			}
			return seqNos;
		}
	
        public void addDataToBuff(byte[] data, int size, long packetId, string channel, VoiceConfTypes.SoundFormatterType fType, bool playSilence)
		{ /* called every 20 ms when UDP packets arrive */

			try
			{
                lock (soundBufferLock)
                {
			        // Store the sequence number of the packet that went int jb as current ...
			        buffOwner.setPacketId(packetId);

			        // Store the jb size as current size                    
			        buffOwner.setQueueLengthWrite(jBuf.Count);         

			        // When the total span exceeds 2 seconds, the duplicate history is cleared and
			        // the late-packet border is
			        // reset to this packet, so a sender that restarts its numbering after a pause
			        // is not rejected as late.
			        TimeSpan tsLastPacket = DateTime.Now - lastPacketIntoJbTime;
			        if ( tsLastPacket.TotalSeconds > 2 )
				    { 
					    if (ConfigManager.logRxAddDataToBuf)
					    {
						    VoiceManager.log.Info("RX40 addDataToBuf LONG_TIME_SINCE_LAST_ACCEPTED_FRAME_CLEAN_UP" +
							    " sn " + packetId.ToString() +
							    " ch " + channel +
							    " JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
					    }
					    recSeqNosList.Clear();              
					    lastPacketIntoJbTime = DateTime.Now; 
					    lastSeqNoFetchFromJBuf = packetId;  
				    }

				    /* drop packet if already received */
				    if ( recSeqNosList.IndexOfKey(packetId) >= 0 )
				    {
					    if (ConfigManager.logRxAddDataToBuf)
					    {
						    VoiceManager.log.Info("RX41 addDataToBuf SKIP_DUPLICATED_FRAME" +
							    " sn " + packetId.ToString() +
							    " ch " + channel +
							    " New-JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
					    }
					    buffOwner.playStats.packageRepeated++;
					    return;
				    }

				    /* drop too late received packets */
				    if ( packetId < lastSeqNoFetchFromJBuf )
				    {
					    if (ConfigManager.logRxAddDataToBuf)
					    {
						    VoiceManager.log.Info("RX42 addDataToBuf SKIP_TOO_LATE_PACKET" +
							    " sn " + packetId.ToString() +
							    " ch " + channel +
							    " New-JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
					    }
					    buffOwner.playStats.skippedPackage++;
					    return;
				    }

				    /* shrink to prefetch */
				    if ( ! shrinkToPrefetchOngoing && (jBuf.Count >= ConfigManager.shrinkToPrefetchBorder) )
				    {
					    /* start shrinking jitter buffer */
					    if ( ConfigManager.shrinkToPrefetchDelSilence    || 
						     ConfigManager.shrinkToPrefetchDelOldest )
					    {
						    shrinkToPrefetchOngoing = true;
						    TimeSpan ts = DateTime.Now - shrinkToPrefetchTime;
						    if ( ConfigManager.logRxAddDataToBuf && ConfigManager.shrinkToPrefetchDelOldest)
						    {
							    VoiceManager.log.Info("RX50 addDataToBuf SHRINK_JB_STARTED " + ts.TotalMilliseconds +
								    " ch " + channel + 
								    " jbPrefetchSize " + ConfigManager.jbPrefetchSize +
								    " jBufMaxSize " + ConfigManager.jBufMaxSize +
								    " shrinkToPrefetchBorder " + ConfigManager.shrinkToPrefetchBorder + 
								    " shrinkDelOldest " + 
								    " New-JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
						    }
						    else if ( ConfigManager.logRxAddDataToBuf && ConfigManager.shrinkToPrefetchDelSilence)
						    {
							    VoiceManager.log.Info("RX50 addDataToBuf SHRINK_JB_STARTED " + ts.TotalMilliseconds +
								    " ch " + channel + 
								    " jbPrefetchSize " + ConfigManager.jbPrefetchSize +
								    " jBufMaxSize " + ConfigManager.jBufMaxSize +
								    " shrinkToPrefetchBorder " + ConfigManager.shrinkToPrefetchBorder + 
								    " shrinkOnSilence " + 
								    " New-JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
						    }
						    shrinkToPrefetchTime = DateTime.Now;
					    }
				    }

				    /* drop silence packets while shrinking */
				    if ( ! ConfigManager.reorderCompressedFrames  &&  shrinkToPrefetchOngoing  &&  ConfigManager.shrinkToPrefetchDelSilence)
				    {
					    if ( jBuf.Count > ConfigManager.jbPrefetchSize )
					    {
						    int calcVal = 0;
						    int PcmMaxVal = 0;
						    int max = 0;
						    // Samples are 16-bit little-endian pairs. For example, bytes 0x10,
						    // 0xFF give the short 0xFF10 = -240, which counts as 240.
						    for(int i=0; i<data.Length; i+=2)
						    {
							    max = (short)(data[i+1]<<8 | data[i]);
							    max = Math.Abs(max);

							    if( max > PcmMaxVal)
							    {
								    PcmMaxVal = max;
							    }
						    }
						    int meanVal = 0;
						    int sum = 0;                    
						    for(int i=0; i<data.Length; i+=2)
						    {
							    int byteCouple;
							    byteCouple = (short)(data[i+1]<<8 | data[i]);
							    byteCouple = Math.Abs(byteCouple);
							    sum = sum + byteCouple;
						    }
						    // The mean is the sum of absolute values divided by the sample count.
						    // For example, 160 samples with a sum of 16000 give 100.
						    meanVal = sum / (data.Length/2);
						    if ( ConfigManager.calcAvgPcmSampleValue )
						    {
							    calcVal = meanVal;
						    }
						    else
						    {
							    calcVal = PcmMaxVal;
						    }
                            if (ConfigManager.logRxAddDataToBuf)
                            {
                                VoiceManager.log.Info("RX54 addDataToBuf SHRINK_JB_calcVal " + calcVal + 
                                    " ( meanVal " + meanVal + " maxVal " + PcmMaxVal + " border " + ConfigManager.pcmSilenceLevel + " )");  
                            }
						    /* true silence detection ? */
						    if (calcVal < ConfigManager.pcmSilenceLevel)
						    {
							    /* drop packet because of silence (because shrinking jb) */
							    if ( ConfigManager.logRxAddDataToBuf)
							    {
								    VoiceManager.log.Info("RX51 addDataToBuf SHRINK_JB_SKIP_SILENCE " + 
									    " sn " + packetId.ToString() +
									    " ch " + channel +
									    " New-JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
							    }
							    return; //skipped
						    }
					    }
					    else
					    {
						    /* stop shrinking jitter buffer */
						    shrinkToPrefetchOngoing = false;
						    TimeSpan ts = DateTime.Now - shrinkToPrefetchTime;
						    if ( ConfigManager.logRxGetDataFromBuff)
						    {
							    VoiceManager.log.Info("RX52 addDataToBuf SHRINK_JB_FINISHED " + ts.TotalMilliseconds +
								    " ch " + channel + 
								    " New-JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
						    }
					    }
				    }
      
				    /*check the Queue*/
				    if (jBuf.Count >= ConfigManager.jBufMaxSize)
					{ 
						/* remove oldest packet from jitter buffer */
                        long removedSeqNo = (long)jBuf.GetKey(0);
                        jBuf.RemoveAt(0);
                        
                        if (ConfigManager.logRxAddDataToBuf)
                        {
                            VoiceManager.log.Info("RX43 addDataToBuf REMOVE_OLDEST" +
                                " sn " + packetId.ToString() +
                                " ch " + channel +
                                " removedSn " + removedSeqNo.ToString() +
                                " New-JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
                        }

						buffOwner.incOverruns();						
					}
					
					
					/** JB operation START */
					
					// Add to buffer        
					SoundData Sound = new SoundData(data, size, channel, fType, playSilence);
                    // SortedList keeps frames ordered by sequence number, so index 0 is always the
                    // next frame to play, whatever order the packets arrived in.
                    jBuf.Add(packetId, Sound);

					/* seqNo for duplicated detection */
					if (recSeqNosList.Count >= ConfigManager.recSeqNosListMaxSize)
					{ 
					    recSeqNosList.RemoveAt(0);
					}
                    recSeqNosList.Add(packetId, packetId);

                    if (ConfigManager.logRxAddDataToBuf)
                    {
                        VoiceManager.log.Info("RX44 addDataToBuf ADD_FRAME" +
                            " sn " + packetId.ToString() +
                            " ch " + channel +
                            " New-JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
                    }

                    // This is only updated for accepted frames, so duplicates and late packets do
                    // not postpone the long-gap clean-up.
                    lastPacketIntoJbTime = DateTime.Now;
                    /** JB operation END */
                }
			}
			catch(Exception f)
			{
				VoiceManager.log.Error("PlaySnd addDataToBuff exception: ", f);
			}
		}

        /// <summary>
        /// This function fetches a packet from buffer and returns it in its two parameters. 
        /// The return value is true, if a fetch was done (even if the packet is silence after resampling)
        /// If return value is false, the returned data may be null or not playable
        /// </summary>
		public bool getDataFromBuff(out byte[] data, out string channel)
		{
            bool retVal = false;
            data = null;
            channel = null;
            VoiceConfTypes.SoundFormatterType fType;
            bool playSilence = false;
            byte[] frameData;
            try
            {
                lock (soundBufferLock)
                {
					/* monitoring statistics: queuelength */
					buffOwner.setQueueLengthRead(jBuf.Count);

					/* get nect buffer from playbuffer or silence */
					bool loop = true;
					// The loop repeats only when a shrink step marks the fetched frame as dropped.
					// The next oldest frame is then fetched in the same call, so one call can
					// consume several frames.
					while ( loop )
					{
						loop = false;
						/* get from jitter buffer */
						if ( jBuf.Count > 0 )
						{                              
                            SoundData Sound = (SoundData)jBuf.GetByIndex(0);
							long seqNo = (long)jBuf.GetKey(0);
							jBuf.RemoveAt(0);
							// Fetching sets the border below which later arrivals are dropped as
							// too late.
							lastSeqNoFetchFromJBuf = seqNo;

							frameData = Sound.getSoundDataFromBuff();
							channel = Sound.channel;
                            fType = Sound.FType;
                            playSilence = Sound.PlaySilence;

							if (ConfigManager.logRxGetDataFromBuff)
							{
								VoiceManager.log.Info("RX90 getDataFromBuf Frame from jb" +
									" sn " + seqNo +
									" ch " + channel +
									" New-JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
							}

							// When the last frame is taken, buffering is switched on, so playback
							// waits for the buffer to refill to the prefetch size.
							if (jBuf.Count == 0)
							{
								if (ConfigManager.jbPrefetch  || ConfigManager.jbPrefetchSize == 0)
								{
									//buffer becomes empty    
									setBuffering(true);
									if (ConfigManager.logPrefetchStartStop)
									{
                                        VoiceManager.log.Info("RX61 StartPrefetch" +
                                            " ch " + channel +
											" jbPrefetchSize " + ConfigManager.jbPrefetchSize +
											" jBufMaxSize " + ConfigManager.jBufMaxSize +
											" JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
									}
								}
							}
			  
							if ( ConfigManager.reorderCompressedFrames)
							{
                                float[] newFrame = new float[1];

								/* get filter from current senderId. The filter is empty of there was not any new frame from the sender before. */
								SoundFilter sFilter = buffOwner.getSoundFilter(channel, senderId);

								if ( fType == VoiceConfTypes.SoundFormatterType.PCM_UNCOMPRESSED )
								{
									data = frameData;
                                    retVal = true;
								}
								else
								{									
									/* decompress with right decompressor */
                                    int i = 0;
									DeCompress[] decomp = buffOwner.decompArrayList;
									// If no decompressor in the list matches, i ends equal to
									// decomp.Length. Speex is then tried, and any other format
									// yields no playable data.
									for (i=0; i<decomp.Length; i++)
									{
										if ( decomp[i].formaterType == fType )
										{
											/* found right formater */
											break;
										}
									}
									if ( i<decomp.Length)
									{
										data = decomp[i].DeCompSound(buffOwner.compressWaveFormat, frameData, frameData.Length);							
                                        retVal = true;
									}
									else if ( fType == VoiceConfTypes.SoundFormatterType.SPEEX )
									{
										SoundDecompressor d = buffOwner.vm.getSpeexDecompressor(senderId);
										newFrame = d.DecompressSound(frameData);
										data = buffOwner.ConvertFloatArrayToByteArray(newFrame);
                                        retVal = true;
									}
									else
									{
										/* unknown sender codec */
										retVal = false;
                                    }
                                }


                                /* SHRINK JB - additional pull for fast shrinking */
                                if ( shrinkToPrefetchOngoing  &&  ConfigManager.shrinkToPrefetchDelOldest )
                                {
									/* delete additional packets in shrink to prefetch phase */
									shrinkToPrefetchDelOldestIntervalCounter++;
									if (shrinkToPrefetchDelOldestIntervalCounter >= ConfigManager.shrinkToPrefetchDelOldestInterval)
									{
										/* reset and skip once */
										shrinkToPrefetchDelOldestIntervalCounter = 0;

										if ( jBuf.Count > ConfigManager.jbPrefetchSize )
										{
											/* continue removing */
											loop = true;
											retVal = false;              // get packet again ..

											if ( ConfigManager.logRxGetDataFromBuff)
											{ 
											    VoiceManager.log.Info("RX56 getDataFromBuf SHRINK_JB_REMOVE_OLDEST " +
											    " ch " + channel  +
												" removedSn " + seqNo.ToString() +
												" New-JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
											}
										}
										else
										{
											/* stop shrink jbBuf */
											shrinkToPrefetchOngoing = false;
											TimeSpan ts = DateTime.Now - shrinkToPrefetchTime;
											if ( ConfigManager.logRxGetDataFromBuff)
											{
												VoiceManager.log.Info("RX52 getDataFromBuf SHRINK_JB_FINISHED " + ts.TotalMilliseconds +
													" ch " + channel + 
													" New-JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
											}
										}
									}
                                }
                                else if ( shrinkToPrefetchOngoing  && ConfigManager.shrinkToPrefetchDelSilence )
                                {
									// This is the same silence test as on arrival, applied to the
									// decoded PCM. Silent frames are skipped while the buffer is
									// still above prefetch size.
									if ( jBuf.Count > ConfigManager.jbPrefetchSize )
									{
										int calcVal;
										int PcmMaxVal = 0;
										int max = 0;
										for( int i=0; i<data.Length; i+=2)
										{
											max = (short)(data[i+1]<<8 | data[i]);
											max = Math.Abs(max);

											if( max > PcmMaxVal)
											{
												PcmMaxVal = max;
											}
										}
									
										int meanVal = 0;
										int sum = 0;                    
										for( int i=0; i<data.Length; i+=2)
										{
											int byteCouple;
											byteCouple = (short)(data[i+1]<<8 | data[i]);
											byteCouple = Math.Abs(byteCouple);
											sum = sum + byteCouple;
										}
										meanVal = sum / (data.Length/2);
										if ( ConfigManager.calcAvgPcmSampleValue )
										{
											calcVal = meanVal;
										}
										else
										{
											calcVal = PcmMaxVal;
										}
                                        if (ConfigManager.logRxAddDataToBuf)
                                        {
                                            VoiceManager.log.Info("RX54 getDataFromBuf SHRINK_JB_calcVal " + calcVal + 
                                                " ( meanVal " + meanVal + " maxVal " + PcmMaxVal + " border " + ConfigManager.pcmSilenceLevel + " )");  
                                        }
										/* true silence detection ? */
										if (calcVal < ConfigManager.pcmSilenceLevel)
										{
											/* continue removing */
											loop = true;
											retVal = false;              // get packet again ..

											if ( ConfigManager.logRxAddDataToBuf)
											{
												VoiceManager.log.Info("RX51 getDataFromBuf SHRINK_JB_SKIP_SILENCE " + 
													" sn " + seqNo.ToString() +
													" ch " + channel +
													" New-JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
											}
										}
									}
									else
									{
										/* stop shrink jbBuf */
										shrinkToPrefetchOngoing = false;
										TimeSpan ts = DateTime.Now - shrinkToPrefetchTime;
										if ( ConfigManager.logRxGetDataFromBuff)
										{
											VoiceManager.log.Info("RX52 getDataFromBuf SHRINK_JB_FINISHED " + ts.TotalMilliseconds +
												" ch " + channel + 
												" New-JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
										}
									}
                                }

								if ( retVal == true)
								{
									/* valid pcm frame found */
									if ( ConfigManager.logRxGetDataFromBuff) 
                                        {
                                            VoiceManager.log.Info("RX92 getDataFromBuf validPcmFrameFound" +
                                            " reorderCompressedFrames" +
                                            " sn " + seqNo +
                                            " ch " + channel +
											" New-JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
										}


									// Fade-in starts on the first non-silent frame after a silent
									// one. This softens the jump from silence back to speech.
									if ( ! playSilence )
									{
										if ( sFilter.lastBufferWasSilent )
										{
                                            sFilter.initFadeSound();
										}
								    }

									if ( sFilter.fadingSound )
									{ 
										/* fade in */
										if ( fType != VoiceConfTypes.SoundFormatterType.SPEEX )
										{
											// Speex output is already float in newFrame; other
											// formats are converted from bytes before fading. The
											// fade always spans 25 frames.
											newFrame = buffOwner.ConvertByteArrayToFloatArray(data);
										}
                                        newFrame = sFilter.fadeSound(newFrame, 25, SoundFilter.FadeDirection.In);
                                        data = buffOwner.ConvertFloatArrayToByteArray(newFrame);
                                        buffOwner.playStats.fadeSound++;
                                    }
									if ( playSilence )
									{
										/* playlenth of the shrinked buffer reached --> start fade out mode */
										data = sFilter.getSilentBuffer(data);
										buffOwner.playStats.playSilence++;
									}

									if ( data.Length > 0 )
									{
										retVal = true;
									}
									sFilter.lastBufferWasSilent = playSilence;
								}
							}
							else
							{
								/* already speex decoded data in jBuf */
								if ( ConfigManager.logRxGetDataFromBuff) 
                                {
                                        VoiceManager.log.Info("RX93 getDataFromBuf validPcmFrameFound jBuf after speex decoder" +
                                        " sn " + seqNo +
                                        " ch " + channel +
										" New-JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
									}
								data = frameData;
								retVal = true;
							}

							// Timing statistics are only taken for frames that are actually
							// returned, so dropped shrink frames do not count as played intervals.
							if ( retVal == true )
							{
								/* statistic */
								TimeSpan tsTimestamp = DateTime.Now - VoiceManager.appStartTime;
								TimeSpan tsLastPacket = DateTime.Now - getDataFromBufTime;
                                
								if (ConfigManager.logRxGetDataFromBuff)
								{
									VoiceManager.log.Info("RX60 getDataFromBuf OK " + tsLastPacket.TotalMilliseconds +
										" sn " + seqNo.ToString() +
										" ts " + tsTimestamp.TotalMilliseconds +
										" ch " + channel +
										" New-JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
								}
								getDataFromBufTime = DateTime.Now;
							}
						}
						else
						{
							/* buffer was empty -> play buffer is reused next round */
							buffOwner.incNoDataInBuffer();

                            if (ConfigManager.logRxGetDataFromBuff)
                            {
                                VoiceManager.log.Info("RX62 getDataFromBuf BUF_WAS_EMPTY" +
									" ch " + channel +									
									" JB-Count " + jBuf.Count + " " + getSeqNosInJBuf());  
                            }
							// With an empty buffer, data stays null and the call returns false.
							// The caller must not play data in that case.
							retVal = false;
						}
			        }
                }
            }
            catch( Exception f )
            {
                VoiceManager.log.Error("PlaySnd getDataFromBuff exception: ", f);
                // Any exception turns into a logged "no data" result. The frame already removed
                // from jBuf is lost.
                return false;
            }
            return retVal;
        }

        /// <summary>
        /// SoundData is one buffered frame. It holds the caller's array reference and its metadata
        /// as received.
        /// </summary>
        private class SoundData
        {
            private int size;
            private byte[] data;
            private string Channel;
            private VoiceConfTypes.SoundFormatterType fType;
            private bool playSilence;

            public SoundData(byte[] _data, Int32 _size, string _channel, VoiceConfTypes.SoundFormatterType _fType, bool _playSilence)
            {
                size = _size;
                data = new byte[size];
                // The stored array is the one passed in, not the freshly allocated one. The caller
                // must not reuse it while the frame is queued.
                data = _data;
                channel = _channel;
                fType = _fType;
                playSilence = _playSilence;
            }

            public byte[] getSoundDataFromBuff()
            {
                return data;
            }

            public string channel
            {
                get { return Channel; }
                set { Channel = value; }
            }

            public int Size
            {
                get { return size; }
            }

            public VoiceConfTypes.SoundFormatterType FType
            {
                get { return fType; }
                set { fType = value; }
            }

            public bool PlaySilence
            {
                get { return playSilence; }
                set { playSilence = value; }
            }

        }
    }


    /// <summary>
    /// Soundfilter handles all silence operations on input buffers
    /// </summary>
    public class SoundFilter
    {
        private String channelID;

        /// <summary>
        /// buffer for fadeSound() function
        /// </summary>
        private float[] fFadeBuffer;

		/// <summary>
		/// This is reused for every silent frame and only reallocated when the length changes. A
		/// new byte array is all zeros, so the content is silence as long as nobody writes into the
		/// returned array.
		/// </summary>
		private byte[] silentBuffer = new byte[100];

        /// <summary>
        /// This sound is currently faded in. Uses three parameters:
        /// numFadedBuffers, numBuffersToFade, direction
        /// </summary>
        public bool fadingSound;

        /// <summary>
        /// counter for fadeSound() function
        /// </summary>
        private int numFadedBuffers;

        /// <summary>
        /// was the last played buffer silence ?
        /// </summary>
        public bool lastBufferWasSilent;

        public enum FadeDirection { In, Out };


        /// <summary>
        /// Create an SoundFilter object
        /// </summary>
        public SoundFilter(
            String channelID_)
        {
            channelID = channelID_;
        }

		/// <summary>
		/// Returns a zero buffer with the same length as playBuffer.
		/// </summary>
		public byte[] getSilentBuffer(byte[] playBuffer)
		{
			if ( playBuffer.Length != silentBuffer.Length)
			{
				silentBuffer = new byte[playBuffer.Length];
			}

			return silentBuffer;
		}

        /// <summary>
        /// InitFadeSound(), FadeSound() and ReverseBuffer() from DirectSoundLib are changed versions of
        /// DirectX-SDK-Sample "BassTrebleShift" and the documentation to this sample "9a49ff..Samples_TasksandSectionsSamples.htm".
        /// The samples are available here: http://www.microsoft.com/downloads/details.aspx?familyid=6d566546-6a7c-44eb-a365-515a8f884155&displaylang=en
        /// 
        /// Fade in a sound using numBuffersToFade buffers of same length as playBuffer.
        /// </summary>
        public void initFadeSound()
        {
            numFadedBuffers = 0;
            fadingSound = true;
        }

        /// <summary>
        /// The ramp spans numBuffersToFade frames of playBuffer length and is rebuilt only when
        /// that total changes. For example, 320 samples times 25 frames gives 8000 entries with a
        /// step of 0.000125, rising from 0.000125 to 1.0 for In.
        /// </summary>
        private float[] getFadeBuffer(float[] playBuffer, int numBuffersToFade, FadeDirection direction)
        {
            /* initialize fFadeBuffer once */
            if (fFadeBuffer == null ||
                fFadeBuffer.Length != playBuffer.Length * numBuffersToFade)
            {
                fFadeBuffer = new float[playBuffer.Length * numBuffersToFade];
                float step = 1.0f / fFadeBuffer.Length;
                if (direction == FadeDirection.In)
                {
                    for (int i = 0; i < fFadeBuffer.Length; i++)
                    {
                        float part = i * step + step;
                        fFadeBuffer[i] = part;
                    }
                }
                if (direction == FadeDirection.Out)
                {
                    for (int i = 0; i < fFadeBuffer.Length; i++)
                    {
                        float part = i * step + step;
                        fFadeBuffer[i] = 1.0f - part;
                    }
                }
            }
            return fFadeBuffer;
        }

        /// <summary>
        /// InitFadeSound(), FadeSound() and ReverseBuffer() from DirectSoundLib are changed versions of
        /// DirectX-SDK-Sample "BassTrebleShift" and the documentation to this sample "9a49ff..Samples_TasksandSectionsSamples.htm".
        /// The samples are available here: http://www.microsoft.com/downloads/details.aspx?familyid=6d566546-6a7c-44eb-a365-515a8f884155&displaylang=en
        /// 
        /// Fade in a sound using numBuffersToFade buffers of same length as playBuffer.
        /// </summary>
        public float[] fadeSound(float[] playBuffer, int numBuffersToFade, FadeDirection direction)
        {
            /* initialize fFadeBuffer once, need pcm domain */
            getFadeBuffer(playBuffer, numBuffersToFade, direction);

            for (int ind = 0; ind < playBuffer.Length; ind++)
            {
                float floatTmp = 0;
                // Each call applies the next slice of the ramp. Call k uses entries from k times
                // the frame length onward, so gain rises across the frames instead of restarting
                // in each one.
                int curPart = numFadedBuffers * playBuffer.Length;
                curPart += ind; //faded Part + position in buffer

                // Samples past the end of the ramp are written as 0.
                if (curPart < fFadeBuffer.Length)
                    floatTmp = playBuffer[ind] * fFadeBuffer[curPart];

                playBuffer[ind] = floatTmp;
            }

            numFadedBuffers++;
            // Fading ends after exactly numBuffersToFade calls. initFadeSound restarts it from the
            // beginning.
            if (numFadedBuffers == numBuffersToFade)
                fadingSound = false;

            return playBuffer;
        }

        /// <summary>
        /// ReverseBuffer() from DirectSoundLib is a changed version of
        /// DirectX-SDK-Sample "BassTrebleShift" and the documentation to this sample "9a49ff..Samples_TasksandSectionsSamples.htm".
        /// The samples are available here: http://www.microsoft.com/downloads/details.aspx?familyid=6d566546-6a7c-44eb-a365-515a8f884155&displaylang=en
        /// 
        /// Reverses the buffer, used for talk spurt beginning localization.
        /// </summary>
        public float[] reverseBuffer(float[] playBuffer)
        {
            // Returns a new array, leaving the input unchanged.
            float[] tmp = new float[playBuffer.Length];
            for (int i = 0; i < playBuffer.Length; i++)
            {
                tmp[i] = playBuffer[playBuffer.Length - 1 - i];
            }

            return tmp;
        }
    }
}
