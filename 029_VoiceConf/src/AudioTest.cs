/*
 * Loops a recorded test file into a PlaySnd player in BUFFERSIZE chunks, then pads the playback
 * with silence and starts over. The constructor reads the whole file named by ConfigManager into
 * memory. Each addTestData call then sends one uncompressed PCM chunk, or one zero-filled frame
 * once the data runs short. After silenceFrames silent calls, the next call resets the position
 * and sends nothing.
 */
using System;
using System.IO;

using VoiceConfTypes;
using System.Windows.Forms;

namespace VoiceConf
{
    public class AudioTest
    {
        const int silenceFrames = 80;

        private PlaySnd player;
        private FileStream audioTestFile;
        private byte[] fileData;
        byte[] silenceBuff;
        int BUFFERSIZE;
        int bytesRead = 0;
        int srcIndex = 0;
        int addSilenceCounter = 0;
        string filename;
        private ConfigManager CM;

        public AudioTest(PlaySnd playerObj, int buffSize)
        {
            player = playerObj;
            BUFFERSIZE = buffSize;

            //Debug init
            CM = ConfigManager.sGet();
            filename = ConfigManager.AudioTestFileName;
            // When the file can't be opened, audioTestFile stays null, so audioTestFilePresent
            // returns false and addTestData does nothing.
            if (filename != null)
            {
                try
                {
                    // Create an instance of FileStream to read from a file.
                    audioTestFile = new FileStream(filename, System.IO.FileMode.Open);
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show("ERROR in VCA AudioTest: Audio-test inputfile " + filename + " not found!!");
                    return;
                }

                silenceBuff = new byte[BUFFERSIZE];
                for (int i = 0; i < BUFFERSIZE; i++)
                    silenceBuff[i] = 0;

                fileData = new byte[audioTestFile.Length];
                bytesRead = audioTestFile.Read(fileData, 0, (int)(audioTestFile.Length));
                audioTestFile.Close();
            }

        }

        ~AudioTest()
        {
        }

        public bool audioTestFilePresent()
        {
            if (audioTestFile != null)
                return true;
            else
                return false;
        }

        public void addTestData()
        {
            if (audioTestFile != null)
            {
                byte[] dataBuff = new byte[BUFFERSIZE];
                // A chunk is sent only while more than BUFFERSIZE bytes remain. For example, with
                // 1000 bytes and BUFFERSIZE 320, chunks start at 0, 320 and 640. The 40 bytes left
                // then lead to 80 silent calls and one reset call.
                if (fileData.Length - srcIndex > BUFFERSIZE)
                {
                    Array.Copy(fileData, srcIndex, dataBuff, 0, BUFFERSIZE);

                    player.AddData(dataBuff, "TESTAUDIO", 1L, "TESTAUDIO",
                        VoiceConfTypes.SoundFormatterType.PCM_UNCOMPRESSED, false);
                    srcIndex += BUFFERSIZE;
                }
                else
                {
                    if (addSilenceCounter++ < silenceFrames)
                    {

                        // Add a frame with silence.
                        player.AddData(silenceBuff, "TESTAUDIO", 1L, "TESTAUDIO",
                        VoiceConfTypes.SoundFormatterType.PCM_UNCOMPRESSED, false);
                    }
                    else
                    {
                        srcIndex = 0;
                        addSilenceCounter = 0;
                    }
                }

            }
        }
    }
}
