/*
 * Plain container of playback counters and the last unknown identifier. All fields are public and
 * start at zero or an empty string. It has no logic, so the code that updates or reports these
 * values works on the fields directly.
 */
namespace VoiceConf
{
    public class PlayStatisticsInfo
    {
        public int plackbackDriverCount = 0;
        public int playedFrames = 0;
        public int underruns = 0;
        public int silenceFrames = 0;
        public int overruns = 0;
        public int noDataInBuffer = 0;
        public int writeDataToPlayBuffer_Exception_Counter = 0;
        public int writeDataToPlayBuffer_Length_Error = 0;
        public int dataReceived = 0;
        public int fadeSound = 0;
        public int playSilence = 0;


        public int queueLengthRead = 0;
        public int queueLengthWrite = 0;
        public int unknownId = 0;
        /// <summary>
        /// The only 64-bit counter; the other counts are int.
        /// </summary>
        public long packetId = 0;
        public string uknownIdWasThis = "";
        public int sequenceError = 0;
        public int skippedPackage = 0;
        public int packageRepeated = 0;

        public PlayStatisticsInfo()
        {
        }
    }
}
