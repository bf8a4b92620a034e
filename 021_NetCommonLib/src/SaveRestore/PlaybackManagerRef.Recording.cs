using System;
using System.IO;

namespace SaveRestore
{
    public partial class PlaybackManagerRef
    {
        /// <summary>
        /// Starts a new playback file: the events go between <exp> and </exp>, the closing tag
        /// that resumeRecording steps back over.
        /// </summary>
        public void startRecording()
        {
            if (mFileStream != null)
            {
                stopRecording();
            }
            Directory.CreateDirectory(Path.GetDirectoryName(mFileName.Replace('\\', Path.DirectorySeparatorChar)));
            mFileStream = new FileStream(mFileName, FileMode.Create);
            mStreamWriter = new StreamWriter(mFileStream);
            mStreamWriter.WriteLine("<exp>");
            mStreamWriter.Flush();
            mIsPausedRecording = false;
        }

        /// <summary>
        /// Closes the file with </exp>; events are dropped until recording is started or resumed.
        /// </summary>
        public void stopRecording()
        {
            if (mFileStream != null)
            {
                mStreamWriter.Write("</exp>");
                mStreamWriter.Close();
                mFileStream = null;
                mStreamWriter = null;
            }
            mIsPausedRecording = true;
        }
    }
}
