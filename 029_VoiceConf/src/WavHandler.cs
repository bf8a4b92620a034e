/*
 * Supplies test audio as a looping byte source and writes received audio out as PCM WAV files.
 * SetWavFile picks a test file by sample rate, parses it through loadWavFile into waveFormat and
 * wavBytes, and resets the read position. GetNextBytes then hands out consecutive slices of
 * wavBytes under threadLock, wrapping to the start. SaveWaveFile also stores its arguments in the
 * waveFormat, fileName and wavBytes fields, so a save replaces the loaded input data; its background
 * thread writes its own copy of them. SetWavFile must succeed before GetNextBytes is called, because wavBytes is
 * null until then.
 */
using System;
using System.Text;
using log4net;
using Microsoft.DirectX.DirectSound;
using System.IO;
using System.Threading;
using System.Reflection;

namespace VoiceConf
{
    class WavHandler
    {
        public static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private object threadLock = new object();

        private WaveFormat waveFormat;
        private string fileName;
        private byte[] wavBytes; //complete wave file
        private int byteCount; //counts through filewav bytes

        /// <summary>
        /// Returns true only when the file opened, parsed and declares exactly the requested sample
        /// rate; every failure is logged and returns false.
        /// </summary>
        public bool SetWavFile(int sampleRate)
        {
            FileStream wavFileStream = null;

            lock (threadLock)
            {
                byteCount = 0;
            }

            try
            {
                // Only 16000 and 8000 choose a file. Any other rate leaves fileName as it was,
                // which is null on a fresh instance, so FileStream throws into the catch.
                if (sampleRate == 16000)
                {
                    fileName = "Test16kHz.wav";
                }
                else if (sampleRate == 8000)
                {
                    fileName = "Test8kHz.wav";
                }
                wavFileStream = new FileStream(fileName, FileMode.Open); //File is in path \Client\bin\Debug

                loadWavFile(wavFileStream, out waveFormat, out wavBytes);
                // A failed parse leaves a default WaveFormat whose rate is 0, so it ends here as a
                // mismatch and returns false.
                if (waveFormat.SamplesPerSecond == sampleRate)
                {
                    log.Debug("Wav input file set to: " + fileName);
                    return true;
                }
                log.Warn("Samplerate mismatch for Wav input file: " + fileName);
                return false;
            }
            catch (Exception ex)
            {
                log.WarnFormat("Could not open/read wav file {0}. Error {1}", fileName, ex.Message);
                return false;
            }
            finally
            {
                if (wavFileStream != null)
                {
                    wavFileStream.Close();
                    wavFileStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Copies count bytes from byteCount onward, then advances. The wrap test looks one slice
        /// ahead: with 1000 data bytes and count 320, slices start at 0, 320 and 640, then
        /// byteCount becomes 960, and because 960+320 &gt;= 1000 it resets to 0, so bytes 960 to
        /// 999 are never returned. A count larger than the data makes BlockCopy throw.
        /// </summary>
        public byte[] GetNextBytes(int count, WaveFormat VCAwaveFormat)
        {
            byte[] newBytes = new byte[count];

            lock (threadLock)
            {
                Buffer.BlockCopy(wavBytes, byteCount, newBytes, 0, count);
                byteCount += count;

                if (byteCount + count >= wavBytes.Length)
                {
                    byteCount = 0;
                }
            }
            return newBytes;
        }

        /// <summary>
        /// Expects a fixed layout: the RIFF header, then the fmt chunk at once, then the data chunk
        /// at once. No chunk search is done, so any other chunk between them is read as if it were
        /// the data header. On error the stream is still closed and the outputs become a default
        /// WaveFormat and null.
        /// </summary>
        private void loadWavFile(FileStream fs, out WaveFormat waveFormat, out byte[] fileWavData)
        {
            try
            {
                BinaryReader wavFileRead = new BinaryReader(fs);
                wavFileRead.ReadInt32();	// riff id
                wavFileRead.ReadInt32();	// riff size
                wavFileRead.ReadInt32();	// wave id
                wavFileRead.ReadInt32();	// format header
                int fmtsize = wavFileRead.ReadInt32();
                wavFileRead.ReadInt16();		// format tag
                short channels = wavFileRead.ReadInt16();
                int samplesPerSec = wavFileRead.ReadInt32();
                int avgBytesPerSec = wavFileRead.ReadInt32();
                short blockAlign = wavFileRead.ReadInt16();
                short bitsPerSample = wavFileRead.ReadInt16();

                // An 18-byte fmt chunk ends with a size field and that many extra bytes, which are
                // skipped to reach the data chunk; a 16-byte chunk has neither.
                if (fmtsize == 18)
                {
                    int fmtextra = wavFileRead.ReadInt16();
                    wavFileRead.ReadBytes(fmtextra);
                }

                wavFileRead.ReadInt32(); //data ID
                int dataBytes = wavFileRead.ReadInt32();

                fileWavData = wavFileRead.ReadBytes(dataBytes);

                WaveFormat newWf = new WaveFormat();
                newWf.SamplesPerSecond = samplesPerSec;
                newWf.AverageBytesPerSecond = avgBytesPerSec;
                newWf.BlockAlign = blockAlign;
                newWf.BitsPerSample = bitsPerSample;
                newWf.Channels = channels; //soundFormatter can only work with mono channel audio
                waveFormat = newWf;
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error opening/reading FileStream {0}. Error {1}", fs.Name, ex.Message);
                waveFormat = new WaveFormat();
                fileWavData = null;
            }
            finally
            {
                fs.Close();
                fs.Dispose();
            }
        }

        /// <summary>
        /// Stores the arguments in the shared fields and returns at once. The thread is handed its
        /// own copy of the arguments, so later calls do not change what it writes.
        /// </summary>
        public void SaveWaveFile(WaveFormat wf, byte[] wavBytes, string fileName)
        {
            lock (threadLock)
            {
                waveFormat = wf;
                this.fileName = fileName;
                this.wavBytes = wavBytes;
            }

            Thread wavSaveThread = new Thread(saveWaveFileProc);
            wavSaveThread.Priority = ThreadPriority.BelowNormal;
            wavSaveThread.Start(new object[] { wf, wavBytes, fileName });
        }

        private void saveWaveFileProc(object state)
        {
            object[] args = (object[])state;
            WaveFormat waveFormat = (WaveFormat)args[0];
            byte[] wavBytes = (byte[])args[1];
            string fileName = (string)args[2];
            // The header is always 44 bytes: 12 for RIFF, 8 for the fmt chunk header, 16 for its
            // PCM body and 8 for the data header. This fixed-size MemoryStream writes into
            // wavHeader in place.
            byte[] wavHeader = new byte[44];
            MemoryStream memStream = new MemoryStream(wavHeader, 0, 44, true);
            UTF8Encoding encoding = new UTF8Encoding();
            FileStream wavFile = null;
            try
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                wavFile = new FileStream(fileName, FileMode.Create);

                short waveFormatPCM = 1;

                // write the RIFF chunk
                memStream.Write(encoding.GetBytes("RIFF"), 0, 4);
                // Worked example: 32000 data bytes give a RIFF size of 32036 and a 32044-byte
                // file.
                memStream.Write(BitConverter.GetBytes(wavBytes.Length + 36), 0, 4); //bytes in file starting form next
                memStream.Write(encoding.GetBytes("WAVE"), 0, 4);

                memStream.Write(encoding.GetBytes("fmt "), 0, 4);
                memStream.Write(BitConverter.GetBytes(16), 0, 4);

                //write the WAVEFORMATEX chunk
                memStream.Write(BitConverter.GetBytes(waveFormatPCM), 0, 2);
                memStream.Write(BitConverter.GetBytes(waveFormat.Channels), 0, 2);
                memStream.Write(BitConverter.GetBytes(waveFormat.SamplesPerSecond), 0, 4);
                memStream.Write(BitConverter.GetBytes(waveFormat.AverageBytesPerSecond), 0, 4);
                memStream.Write(BitConverter.GetBytes(waveFormat.BlockAlign), 0, 2);
                memStream.Write(BitConverter.GetBytes(waveFormat.BitsPerSample), 0, 2);

                //data header
                memStream.Write(encoding.GetBytes("data"), 0, 4);
                memStream.Write(BitConverter.GetBytes(wavBytes.Length), 0, 4); //number of bytes in data alone

                //write the whole thing to file
                wavFile.Write(wavHeader, 0, wavHeader.Length);
                wavFile.Write(wavBytes, 0, wavBytes.Length);
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error saving file {0}. Error {1}", fileName, ex.Message);
            }
            finally
            {
                if (wavFile != null)
                {
                    wavFile.Close();
                    wavFile.Dispose();
                }
                memStream.Close();
                memStream.Dispose();

                log.Debug("RX Rec Wav file saved to: " + fileName);
            }
        }
    }
}
