/*
 * Exposes static tuning and logging switches, held on ConfigManager (one is on
 * NetDataLib.DataTransmitJob), as checkboxes and numeric fields, and writes each edit straight
 * back to its static. updateDebugConfigParams loads every value into the controls at construction
 * and on each activation. Assigning Checked or Value raises the same handlers a user edit does, so
 * that load also rewrites the statics and logs. Most handlers copy one value and log it through
 * VoiceManager.log with a '##########' marker. Others apply presets to groups of log flags, keep
 * the two shrink modes exclusive, convert the dynamic prefetch intervals to ms or seconds, and
 * show log file paths.
 */
using System.Windows.Forms;
using System.IO;
using VoiceConf;

namespace MyVoiceConfTest
{
    public partial class DebugForm : Form
    {
        private VoiceConferenceForm mainForm;
        /// <summary>
        /// Holds the result of ConfigManager.sGet(). Every setting in this form is read and written
        /// through ConfigManager's static members instead of this instance.
        /// </summary>
        private ConfigManager CM;

        public static bool debugLogTxRecordSound = false;

        private bool loggingStopped;

        private FileInfo fileInfo;

        /// <summary>
        /// InitializeComponent must run before updateDebugConfigParams, because the refresh assigns
        /// to the controls it creates. The designer defaults (for example jBufMaxSize 6 and
        /// jbPrefetchSize 2) are then replaced by whatever ConfigManager currently holds.
        /// </summary>
        public DebugForm(VoiceConferenceForm form)
        {
            this.mainForm = form;
            InitializeComponent();
            this.CM = ConfigManager.sGet();
            this.updateDebugConfigParams();
        }

        private void DebugForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Hides the form instead of closing it, so the instance and its controls survive. Showing
        /// it again raises Activated, which reloads everything from ConfigManager.
        /// </summary>
        private void debugFormCloseButton_Click(object sender, System.EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Copies every setting the form exposes from the statics into the controls, settles
        /// shrink-mode exclusivity and enabled states, then logs the result. An assignment that
        /// changes a control raises its handler, which writes the same value back and may log. A
        /// value outside a NumericUpDown's Minimum..Maximum range makes the Value setter throw
        /// ArgumentOutOfRangeException. That range is 0 to 100 unless the designer widens it, as it
        /// does to 5000 for recSeqNosListMaxSize, 1000 for pcmSilenceLevel and 10000 for the two
        /// interval fields.
        /// </summary>
        private void updateDebugConfigParams()
        {          
            this.reorderCompressedFramesCheckBox.Checked = ConfigManager.reorderCompressedFrames;

            // The TX and RX log flags are plain on/off switches. Each assignment fires its handler
            // only when it differs from the checkbox's current state.
            this.logStartRecordingCheckBox.Checked = ConfigManager.logStartRecording;
            this.logTxRecSoundSpeexFramesCheckBox.Checked = ConfigManager.logTxRecSoundSpeexFrames;
            // This flag lives on NetDataLib.DataTransmitJob, not ConfigManager, and its handler
            // writes it back to the same place.
            this.logTxSendRawSpeexFramesCheckBox.Checked = NetDataLib.DataTransmitJob.logTxSendRawSpeexFrames;
            this.logTxSendMessageCheckBox.Checked = ConfigManager.logTxSendMessage;
            this.logTxFetchAudioFramesCheckBox.Checked = ConfigManager.logTxFetchAudiFrames;
            this.logTxFetchAudioFramesWithFrameCheckBox.Checked = ConfigManager.logTxFetchAudiFramesWithFrame;

            this.logRxProcessChatSpeexFramesCheckBox.Checked = ConfigManager.logRxProcChatSpeexFrames;
            this.logRxOnWriteBufFramesCheckBox.Checked = ConfigManager.logRxOnWriteBufFrames;
            this.logRxAddDataToBufCheckBox.Checked = ConfigManager.logRxAddDataToBuf;
            this.logRxPlayChunkCheckBox.Checked = ConfigManager.logRxPlayChunk;
            this.logRxPlayChunkLockCheckBox.Checked = ConfigManager.logRxPlayChunkLock;
            this.logRxAddDataCheckBox.Checked = ConfigManager.logRxAddData;
            this.logRxAddDataLockCheckBox.Checked = ConfigManager.logRxAddDataLock;
            this.logRxGetDataFromBuffCheckBox.Checked = ConfigManager.logRxGetDataFromBuff;
            this.logRxWriteDataToPlayBufferCheckBox.Checked = ConfigManager.logRxWriteDataToPlayBuffer;
            this.logRxWriteDataToPlayBufferWithFrameCheckBox.Checked = ConfigManager.logRxWriteDataToPlayBufferWithFrame;
            this.logPrefetchStartStopCheckBox.Checked = ConfigManager.logPrefetchStartStop;
            this.logRxPlaySilenceCheckBox.Checked = ConfigManager.logRxPlaySilence;

            this.jbPrefetchCheckBox.Checked = ConfigManager.jbPrefetch;
            this.jbPrefetchSizeNumericUpDown.Value = ConfigManager.jbPrefetchSize;

            // If the value differs, this assignment fires jBufMaxSizeNumericUpDown_ValueChanged,
            // which recomputes shrinkToPrefetchBorder from the current
            // shrinkToPrefetchStartBorder.
            this.jBufMaxSizeNumericUpDown.Value = ConfigManager.jBufMaxSize;
            this.recSeqNosListMaxSizeNumericUpDown.Value = ConfigManager.recSeqNosListMaxSize;

            this.dynJbPrefetchCheckBox.Checked = ConfigManager.dynJbPrefetch;
            this.maxDynJbPrefetchSizeNumericUpDown.Value = ConfigManager.maxDynJbPrefetchSize;

            this.dynPrefetchUpJbEmptyNosNumericUpDown.Value = ConfigManager.dynPrefetchUpJbEmptyNos;
            // The stored value is scaled by BufferSize/(SampleRate*2) seconds per unit and shown
            // in milliseconds. Casting to decimal first keeps the product exact and allows a
            // fractional result. Example: BufferSize 640 and SampleRate 16000 give 640000/32000 =
            // 20 ms per unit, so a stored 50 shows as 1000.
            // dynPrefetchUpIntNumericUpDown_ValueChanged applies the inverse.
            this.dynPrefetchUpIntNumericUpDown.Value = (decimal)ConfigManager.dynPrefetchUpInt * 1000 * ConfigManager.BufferSize / (ConfigManager.SampleRate * 2);
            // Same scaling as the up interval but shown in seconds, without the factor of 1000.
            // With BufferSize 640 and SampleRate 16000, a stored 250 shows as 250*640/32000 = 5.
            this.dynPrefetchDownIntNumericUpDown.Value = (decimal)ConfigManager.dynPrefetchDownInt * ConfigManager.BufferSize / 
                (ConfigManager.SampleRate * 2);

            this.useFetchAudioTimerCheckBox.Checked = ConfigManager.useFetchAudioTimer;
            this.fetchOneAudioFramePerIntervalCheckBox.Checked = ConfigManager.fetchOneAudioFramePerInterval;
            this.fetchAudioTimerIntervalNumericUpDown.Value = ConfigManager.fetchAudioTimerDelay;
            this.fetchAudioTimerResolutionNumericUpDown.Value = ConfigManager.fetchAudioTimerResolution;

            // Setting this box raises its handler first. When it becomes checked, the handler
            // unchecks shrinkToPrefetchDelOldestCheckBox, and that box's own handler writes false
            // to ConfigManager.shrinkToPrefetchDelOldest before the code below runs.
            this.shrinkToPrefetchDelSilenceCheckBox.Checked = ConfigManager.shrinkToPrefetchDelSilence;
            this.shrinkToPrefetchStartBorderNumericUpDown.Value = ConfigManager.shrinkToPrefetchStartBorder;
            this.pcmSilenceLevelNumericUpDown.Value = ConfigManager.pcmSilenceLevel;
            this.calcAvgPcmSampleValueCheckBox.Checked = ConfigManager.calcAvgPcmSampleValue;

            // Keeps the two shrink modes exclusive: with delete-on-silence on, delete-oldest is
            // shown unchecked whatever ConfigManager.shrinkToPrefetchDelOldest held.
            if (ConfigManager.shrinkToPrefetchDelSilence)
            {
                this.shrinkToPrefetchDelOldestCheckBox.Checked = false;
            }
            else
            {
                this.shrinkToPrefetchDelOldestCheckBox.Checked = ConfigManager.shrinkToPrefetchDelOldest;
            }

            this.shrinkToPrefetchDelOldestIntervalNumericUpDown.Value = ConfigManager.shrinkToPrefetchDelOldestInterval;

            // Enabled states follow the modes. Silence level and the avg checkbox are enabled only
            // with delete-on-silence, the oldest-interval field only with delete-oldest, and the
            // start border with either. Each branch here only ever enables the border, so the
            // final test is what disables it when neither mode is on.
            if (this.shrinkToPrefetchDelSilenceCheckBox.Checked)
            {
                this.shrinkToPrefetchStartBorderNumericUpDown.Enabled = true;
                this.pcmSilenceLevelNumericUpDown.Enabled = true;
                this.calcAvgPcmSampleValueCheckBox.Enabled = true;
            }
            else
            {
                this.pcmSilenceLevelNumericUpDown.Enabled = false;
                this.calcAvgPcmSampleValueCheckBox.Enabled = false;
            }

            if (this.shrinkToPrefetchDelOldestCheckBox.Checked)
            {
                this.shrinkToPrefetchDelOldestIntervalNumericUpDown.Enabled = true;
                this.shrinkToPrefetchStartBorderNumericUpDown.Enabled = true;
            }
            else
            {

                this.shrinkToPrefetchDelOldestIntervalNumericUpDown.Enabled = false;
            }

            if( (!this.shrinkToPrefetchDelSilenceCheckBox.Checked) && (!this.shrinkToPrefetchDelOldestCheckBox.Checked) )
            {
                this.shrinkToPrefetchStartBorderNumericUpDown.Enabled = false;
            }

            // Writes the values to the log each time the form refreshes, so the log records the
            // settings in force at every activation.
            VoiceManager.log.Info("########## ConfigManager.reorderCompressedFrames=" + ConfigManager.reorderCompressedFrames.ToString());

            VoiceManager.log.Info("########## ConfigManager.jBufMaxSize=" + ConfigManager.jBufMaxSize.ToString());
            VoiceManager.log.Info("########## ConfigManager.recSeqNosListMaxSize=" + ConfigManager.recSeqNosListMaxSize);

            VoiceManager.log.Info("########## ConfigManager.useFetchAudioTimer=" + ConfigManager.useFetchAudioTimer);
            VoiceManager.log.Info("########## ConfigManager.fetchAudioTimerDelay=" + ConfigManager.fetchAudioTimerDelay + " ConfigManager.fetchAudioTimerResolution = " + ConfigManager.fetchAudioTimerResolution + 
                                  " ConfigManager.fetchOneAudioFramePerInterval=" + ConfigManager.fetchOneAudioFramePerInterval.ToString());

            this.logShrinkToPrefetchConfigParams();
            this.logPrefetchConfigParams();
        }

        /// <summary>
        /// Logs all prefetch-related values together, not just jbPrefetch, so each line shows the
        /// whole prefetch state after the change.
        /// </summary>
        private void jbPrefetchCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.jbPrefetch = this.jbPrefetchCheckBox.Checked;
            VoiceManager.log.Info("########## ConfigManager.jbPrefetch=" + ConfigManager.jbPrefetch.ToString() + " ConfigManager.jbPrefetchSize=" + ConfigManager.jbPrefetchSize + " ConfigManager.dynJbPrefetch=" +
                                  ConfigManager.dynJbPrefetch + " ConfigManager.maxDynJbPrefetchSize=" + ConfigManager.maxDynJbPrefetchSize +
                                  " ConfigManager.jBufMaxSize=" + ConfigManager.jBufMaxSize);
        }

        private void jbPrefetchSizeNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            ConfigManager.jbPrefetchSize = (int)this.jbPrefetchSizeNumericUpDown.Value;
            VoiceManager.log.Info("########## ConfigManager.jbPrefetch=" + ConfigManager.jbPrefetch.ToString() + " ConfigManager.jbPrefetchSize=" + ConfigManager.jbPrefetchSize + " ConfigManager.dynJbPrefetch=" +
                                  ConfigManager.dynJbPrefetch + " ConfigManager.maxDynJbPrefetchSize=" + ConfigManager.maxDynJbPrefetchSize +
                                  " ConfigManager.jBufMaxSize=" + ConfigManager.jBufMaxSize);
        }

        private void jBufMaxSizeNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            ConfigManager.jBufMaxSize = (int)this.jBufMaxSizeNumericUpDown.Value;
            // The border is the start-border percentage of jBufMaxSize, computed with integer
            // division. jBufMaxSize 6 at 50 gives 300/100 = 3, and at 40 gives 240/100 = 2,
            // dropping the remainder. The same formula runs again whenever either factor changes.
            ConfigManager.shrinkToPrefetchBorder = ConfigManager.jBufMaxSize * ConfigManager.shrinkToPrefetchStartBorder / 100; 
            VoiceManager.log.Info("########## ConfigManager.jBufMaxSize=" + ConfigManager.jBufMaxSize.ToString() + " ConfigManager.shrinkToPrefetchBorder=" + ConfigManager.shrinkToPrefetchBorder);
        }

        private void recSeqNosListMaxSizeNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            ConfigManager.recSeqNosListMaxSize = (int) this.recSeqNosListMaxSizeNumericUpDown.Value;
            VoiceManager.log.Info("########## ConfigManager.recSeqNosListMaxSize=" + ConfigManager.recSeqNosListMaxSize);
        }

        /// <summary>
        /// Shows the expected path of the application's own log file next to the file used by
        /// log4net's LogFileAppender, so a tester can find both.
        /// </summary>
        private void debugFormTestButton_Click(object sender, System.EventArgs e)
        {
            this.debugFormTextBox.Text = "TEST";
            // The path is built here, not queried from log4net. It is a fixed subfolder under the
            // user's LocalApplicationData, and the name joins a prefix, today's date in the
            // current culture's short format, and this process's id.
            string logfile = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), @"Temp\SimMan3G\Client\Logs");
            logfile = Path.Combine(logfile, ("VoiceConferenceApplicationLog-" + System.DateTime.Today.ToShortDateString()) + "-" + System.Diagnostics.Process.GetCurrentProcess().Id + ".txt");
            this.debugFormTextBox.Text = logfile;

            // The repository is cast with 'as', so a repository that is not a Hierarchy skips the
            // log4net part and the text box keeps only the built path.
            log4net.Repository.Hierarchy.Hierarchy h =
                log4net.LogManager.GetRepository() as log4net.Repository.Hierarchy.Hierarchy;
            if (h != null)
            {
                // Precondition: the root logger must have an appender named LogFileAppender that
                // is a FileAppender, because the direct cast and the fa.File access both rely on
                // it.
                log4net.Appender.FileAppender fa =
                (log4net.Appender.FileAppender)h.Root.GetAppender("LogFileAppender");
                debugFormTextBox.Text = "VCA log file = " + logfile + System.Environment.NewLine + "Log4Net log file = " + fa.File.ToString();
            }
        }

        /// <summary>
        /// Each handler like this copies one checkbox into its static log flag. The preset handlers
        /// further down change these flags only by setting checkboxes, so their changes also pass
        /// through here.
        /// </summary>
        private void logTxRecSoundSpeexFramesCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.logTxRecSoundSpeexFrames = this.logTxRecSoundSpeexFramesCheckBox.Checked;
        }

        private void logTxSendRawSpeexFrameCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Writes to DataTransmitJob rather than ConfigManager, matching where
            // updateDebugConfigParams reads this flag.
            NetDataLib.DataTransmitJob.logTxSendRawSpeexFrames = this.logTxSendRawSpeexFramesCheckBox.Checked;
        }

        private void logRxProcessChatSpeexFramesCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.logRxProcChatSpeexFrames = this.logRxProcessChatSpeexFramesCheckBox.Checked;
        }

        private void logRxOnWriteBufFramesCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.logRxOnWriteBufFrames = this.logRxOnWriteBufFramesCheckBox.Checked;
        }

        private void logRxAddDataToBufCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.logRxAddDataToBuf = this.logRxAddDataToBufCheckBox.Checked;
        }

        private void logRxPlayChunkCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.logRxPlayChunk = this.logRxPlayChunkCheckBox.Checked;
        }

        private void logRxPlayChunkLockCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.logRxPlayChunkLock = this.logRxPlayChunkLockCheckBox.Checked;
        }

        private void logRxAddDataCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.logRxAddData = this.logRxAddDataCheckBox.Checked;
        }

        private void logRxAddDataLockCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.logRxAddDataLock = this.logRxAddDataLockCheckBox.Checked;
        }

        private void logRxGetDataFromBuffCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.logRxGetDataFromBuff = this.logRxGetDataFromBuffCheckBox.Checked;
        }

        private void logRxPlaySilenceCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.logRxPlaySilence = this.logRxPlaySilenceCheckBox.Checked;
        }

        private void logRxWriteDataToPlayBufferCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.logRxWriteDataToPlayBuffer = this.logRxWriteDataToPlayBufferCheckBox.Checked;
        }

        private void logTxSendMessageCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.logTxSendMessage = this.logTxSendMessageCheckBox.Checked;
        }

        private void logRxWriteDataToPlayBufferWithFrameCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.logRxWriteDataToPlayBufferWithFrame = this.logRxWriteDataToPlayBufferWithFrameCheckBox.Checked;
        }

        private void logTxFetchAudioFramesWithFrameCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.logTxFetchAudiFramesWithFrame = this.logTxFetchAudioFramesWithFrameCheckBox.Checked;
        }

        private void logStartRecordingCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.logStartRecording = this.logStartRecordingCheckBox.Checked;
        }

        private void logPrefetchStartStopCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.logPrefetchStartStop = this.logPrefetchStartStopCheckBox.Checked;
        }

        /// <summary>
        /// Writes whatever the tester typed in the text box to the log with the marker, so a moment
        /// in a test run can be tagged in the log.
        /// </summary>
        private void logTextButton_Click(object sender, System.EventArgs e)
        {
            VoiceManager.log.Info("########## " + this.debugFormTextBox.Text);
        }

        private void logTxFetchAudioFramesCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.logTxFetchAudiFrames = this.logTxFetchAudioFramesCheckBox.Checked;
        }

        /// <summary>
        /// Checking turns on the full TX set except the 'log PCM and SPEEX frames' box, and
        /// unchecking clears every TX flag, including ones set by hand. defaultTxLogsCheckBox is
        /// unchecked first because, if it was checked, its handler's else branch clears all TX
        /// boxes. Unchecking it afterwards would wipe the set just applied.
        /// </summary>
        private void allTxLogsCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.allTxLogsCheckBox.Checked)
            {
                this.defaultTxLogsCheckBox.Checked = false;
                this.logStartRecordingCheckBox.Checked = true;
                this.logTxRecSoundSpeexFramesCheckBox.Checked = true;
                this.logTxSendRawSpeexFramesCheckBox.Checked = true;
                this.logTxSendMessageCheckBox.Checked = true;
                this.logTxFetchAudioFramesCheckBox.Checked = true;
                this.logTxFetchAudioFramesWithFrameCheckBox.Checked = false;
            }
            else
            {
 
                this.logStartRecordingCheckBox.Checked = false;
                this.logTxRecSoundSpeexFramesCheckBox.Checked = false;
                this.logTxSendRawSpeexFramesCheckBox.Checked = false;
                this.logTxSendMessageCheckBox.Checked = false;
                this.logTxFetchAudioFramesCheckBox.Checked = false;
                this.logTxFetchAudioFramesWithFrameCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// The default TX set turns on start recording, send message and fetch audio frames, and
        /// turns off the Speex frame, raw send and frame-dump logs. allTxLogsCheckBox is unchecked
        /// first for the same reason: its else branch would otherwise clear the boxes set here.
        /// </summary>
        private void defaultTxLogsCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.defaultTxLogsCheckBox.Checked)
            {
                this.allTxLogsCheckBox.Checked = false;
                this.logStartRecordingCheckBox.Checked = true;
                this.logTxRecSoundSpeexFramesCheckBox.Checked = false;
                this.logTxSendRawSpeexFramesCheckBox.Checked = false;
                this.logTxSendMessageCheckBox.Checked = true;
                this.logTxFetchAudioFramesCheckBox.Checked = true;
                this.logTxFetchAudioFramesWithFrameCheckBox.Checked = false;
            }
            else
            {
                this.logStartRecordingCheckBox.Checked = false;
                this.logTxRecSoundSpeexFramesCheckBox.Checked = false;
                this.logTxSendRawSpeexFramesCheckBox.Checked = false;
                this.logTxSendMessageCheckBox.Checked = false;
                this.logTxFetchAudioFramesCheckBox.Checked = false;
                this.logTxFetchAudioFramesWithFrameCheckBox.Checked = false;
            }
        }


        /// <summary>
        /// Turns on every RX flag except the write-with-frame dump. As in the TX presets, the other
        /// preset is cleared before the set is applied, so that preset's clearing branch cannot
        /// undo it.
        /// </summary>
        private void allRxLogsCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.allRxLogsCheckBox.Checked)
            {
                this.defaultRxLogsCheckBox.Checked = false;
                this.logRxProcessChatSpeexFramesCheckBox.Checked = true;
                this.logRxOnWriteBufFramesCheckBox.Checked = true;
                this.logRxAddDataToBufCheckBox.Checked = true;
                this.logRxGetDataFromBuffCheckBox.Checked = true;
                this.logRxWriteDataToPlayBufferCheckBox.Checked = true;
                this.logRxPlayChunkCheckBox.Checked = true;
                this.logRxPlayChunkLockCheckBox.Checked = true;
                this.logRxAddDataCheckBox.Checked = true;
                this.logRxAddDataLockCheckBox.Checked = true;
                this.logRxWriteDataToPlayBufferWithFrameCheckBox.Checked = false;
                this.logPrefetchStartStopCheckBox.Checked = true;
                this.logRxPlaySilenceCheckBox.Checked = true;
            }
            else
            {
                this.logRxProcessChatSpeexFramesCheckBox.Checked = false;
                this.logRxOnWriteBufFramesCheckBox.Checked = false;
                this.logRxAddDataToBufCheckBox.Checked = false;
                this.logRxPlayChunkCheckBox.Checked = false;
                this.logRxPlayChunkLockCheckBox.Checked = false;
                this.logRxAddDataCheckBox.Checked = false;
                this.logRxAddDataLockCheckBox.Checked = false;
                this.logRxGetDataFromBuffCheckBox.Checked = false;
                this.logRxWriteDataToPlayBufferCheckBox.Checked = false;
                this.logRxWriteDataToPlayBufferWithFrameCheckBox.Checked = false;
                this.logPrefetchStartStopCheckBox.Checked = false;
                this.logRxPlaySilenceCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// The default RX set turns on process chat frames, on-write-buffer, add-to-buffer,
        /// get-from-buffer and prefetch start/stop. It turns off the play-chunk, add-data, both
        /// lock logs, write-to-play-buffer, the frame dump and play-silence.
        /// </summary>
        private void defaultRxLogsCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.defaultRxLogsCheckBox.Checked)
            {
                this.allRxLogsCheckBox.Checked = false;
                this.logRxProcessChatSpeexFramesCheckBox.Checked = true;
                this.logRxOnWriteBufFramesCheckBox.Checked = true;
                this.logRxAddDataToBufCheckBox.Checked = true;
                this.logRxGetDataFromBuffCheckBox.Checked = true;
                this.logRxWriteDataToPlayBufferCheckBox.Checked = false;
                this.logRxPlayChunkCheckBox.Checked = false;
                this.logRxPlayChunkLockCheckBox.Checked = false;
                this.logRxAddDataCheckBox.Checked = false;
                this.logRxAddDataLockCheckBox.Checked = false;
                this.logRxWriteDataToPlayBufferWithFrameCheckBox.Checked = false;
                this.logPrefetchStartStopCheckBox.Checked = true;
                this.logRxPlaySilenceCheckBox.Checked = false;
            }
            else
            {
                this.logRxProcessChatSpeexFramesCheckBox.Checked = false;
                this.logRxOnWriteBufFramesCheckBox.Checked = false;
                this.logRxAddDataToBufCheckBox.Checked = false;
                this.logRxPlayChunkCheckBox.Checked = false;
                this.logRxPlayChunkLockCheckBox.Checked = false;
                this.logRxAddDataCheckBox.Checked = false;
                this.logRxAddDataLockCheckBox.Checked = false;
                this.logRxGetDataFromBuffCheckBox.Checked = false;
                this.logRxWriteDataToPlayBufferCheckBox.Checked = false;
                this.logRxWriteDataToPlayBufferWithFrameCheckBox.Checked = false;
                this.logPrefetchStartStopCheckBox.Checked = false;
                this.logRxPlaySilenceCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Each of the three fetch-timer handlers logs delay, resolution and one-frame-per-interval
        /// together, so any single change shows the whole timer setup.
        /// </summary>
        private void fetchAudioTimerIntervalNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            ConfigManager.fetchAudioTimerDelay = (int)this.fetchAudioTimerIntervalNumericUpDown.Value;
            VoiceManager.log.Info("########## ConfigManager.fetchAudioTimerDelay=" + ConfigManager.fetchAudioTimerDelay + " ConfigManager.fetchAudioTimerResolution = " + ConfigManager.fetchAudioTimerResolution + 
                                  " ConfigManager.fetchOneAudioFramePerInterval=" + ConfigManager.fetchOneAudioFramePerInterval.ToString());
        }

        private void fetchAudioTimerResolutionNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            ConfigManager.fetchAudioTimerResolution = (int)this.fetchAudioTimerResolutionNumericUpDown.Value;
            VoiceManager.log.Info("########## ConfigManager.fetchAudioTimerDelay=" + ConfigManager.fetchAudioTimerDelay + " ConfigManager.fetchAudioTimerResolution = " + ConfigManager.fetchAudioTimerResolution + 
                                  " ConfigManager.fetchOneAudioFramePerInterval=" + ConfigManager.fetchOneAudioFramePerInterval.ToString());
        }

        private void fetchOneAudioFramePerIntervalCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.fetchOneAudioFramePerInterval = this.fetchOneAudioFramePerIntervalCheckBox.Checked;
            VoiceManager.log.Info("########## ConfigManager.fetchAudioTimerDelay=" + ConfigManager.fetchAudioTimerDelay + " ConfigManager.fetchAudioTimerResolution = " + ConfigManager.fetchAudioTimerResolution + 
                                  " ConfigManager.fetchOneAudioFramePerInterval=" + ConfigManager.fetchOneAudioFramePerInterval.ToString());
        }

        private void useFetchAudioTimerCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.useFetchAudioTimer = useFetchAudioTimerCheckBox.Checked;
            VoiceManager.log.Info("########## ConfigManager.useFetchAudioTimer=" + ConfigManager.useFetchAudioTimer);
        }

        /// <summary>
        /// Activated fires every time the window regains focus, not only when it is first shown.
        /// Settings changed elsewhere while it was in the background are therefore reloaded, and
        /// logged, on every return.
        /// </summary>
        private void DebugForm_Activated(object sender, System.EventArgs e)
        {
            this.updateDebugConfigParams();
        }

        /// <summary>
        /// Writes the flag before the exclusivity step. Checking this mode unchecks
        /// delete-on-silence, which runs the silence handler nested: it writes false to
        /// ConfigManager.shrinkToPrefetchDelSilence and disables the silence-level controls before
        /// this handler continues.
        /// </summary>
        private void shrinkToPrefetchDelOldestCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
             ConfigManager.shrinkToPrefetchDelOldest = this.shrinkToPrefetchDelOldestCheckBox.Checked;

			 if (this.shrinkToPrefetchDelOldestCheckBox.Checked)
             {
                 this.shrinkToPrefetchDelSilenceCheckBox.Checked = false;
                 this.shrinkToPrefetchDelOldestIntervalNumericUpDown.Enabled = true;
                 this.shrinkToPrefetchStartBorderNumericUpDown.Enabled = true;
             }
             else
             {
                 this.shrinkToPrefetchDelOldestIntervalNumericUpDown.Enabled = false;
             }

             // The border field is shared by both modes, so it is disabled only when both are off.
             // Checked is already updated when the nested handler runs, so that handler sees this
             // mode on and leaves the border enabled.
             if ((!this.shrinkToPrefetchDelSilenceCheckBox.Checked) && (!this.shrinkToPrefetchDelOldestCheckBox.Checked))
             {
                 this.shrinkToPrefetchStartBorderNumericUpDown.Enabled = false;
             }

             this.logShrinkToPrefetchConfigParams();
        }

        private void shrinkToPrefetchDelOldestIntervalNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            ConfigManager.shrinkToPrefetchDelOldestInterval = (int)this.shrinkToPrefetchDelOldestIntervalNumericUpDown.Value;
            this.logShrinkToPrefetchConfigParams();
        }

        private void shrinkToPrefetchDelSilenceCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {

            ConfigManager.shrinkToPrefetchDelSilence = this.shrinkToPrefetchDelSilenceCheckBox.Checked;

            // Mirror of the delete-oldest handler. Checking unchecks delete-oldest, whose handler
            // writes false to ConfigManager.shrinkToPrefetchDelOldest and disables the interval
            // field, then enables the border, silence level and avg controls. Unchecking disables
            // only the silence-specific controls.
            if (this.shrinkToPrefetchDelSilenceCheckBox.Checked)
            {
                this.shrinkToPrefetchDelOldestCheckBox.Checked = false;
                this.shrinkToPrefetchStartBorderNumericUpDown.Enabled = true;
                this.pcmSilenceLevelNumericUpDown.Enabled = true;
                this.calcAvgPcmSampleValueCheckBox.Enabled = true;
            }
            else
            {
                this.pcmSilenceLevelNumericUpDown.Enabled = false;
                this.calcAvgPcmSampleValueCheckBox.Enabled = false;
            }

            if ((!this.shrinkToPrefetchDelSilenceCheckBox.Checked) && (!this.shrinkToPrefetchDelOldestCheckBox.Checked))
            {
                this.shrinkToPrefetchStartBorderNumericUpDown.Enabled = false;
            }

            this.logShrinkToPrefetchConfigParams();
        }

        private void shrinkToPrefetchStartBorderNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            ConfigManager.shrinkToPrefetchStartBorder = (int)this.shrinkToPrefetchStartBorderNumericUpDown.Value;
            // Same integer percentage as in the jBufMaxSize handler: a border of 75 with
            // jBufMaxSize 6 gives 450/100 = 4.
            ConfigManager.shrinkToPrefetchBorder = ConfigManager.jBufMaxSize * ConfigManager.shrinkToPrefetchStartBorder / 100; 
            this.logShrinkToPrefetchConfigParams();
        }

        private void pcmSilenceLevelNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            ConfigManager.pcmSilenceLevel = (int)this.pcmSilenceLevelNumericUpDown.Value;
            ConfigManager.shrinkToPrefetchBorder = ConfigManager.jBufMaxSize * ConfigManager.shrinkToPrefetchStartBorder / 100; 
            this.logShrinkToPrefetchConfigParams();
        }

        private void calcAvgPcmSampleValueCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.calcAvgPcmSampleValue = this.calcAvgPcmSampleValueCheckBox.Checked;
            this.logShrinkToPrefetchConfigParams();
        }

        private void reorderCompressedFramesCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.reorderCompressedFrames = this.reorderCompressedFramesCheckBox.Checked;
            VoiceManager.log.Info("########## ConfigManager.reorderCompressedFrames=" + ConfigManager.reorderCompressedFrames.ToString());
        }

        /// <summary>
        /// updateDebugConfigParams does not read this value back. The box therefore starts
        /// unchecked from the designer, whatever ConfigManager.wavTxFromFile holds, and is not
        /// refreshed on activation. The same holds for wavRxRecordCheckBox.
        /// </summary>
        private void wavTxFromFileCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.wavTxFromFile = this.wavTxFromFileCheckBox.Checked;
            VoiceManager.log.Info("########## ConfigManager.wavTxFromFile=" + ConfigManager.wavTxFromFile);
        }

        private void wavRxRecordCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.wavRxRecord = this.wavRxRecordCheckBox.Checked;
            VoiceManager.log.Info("########## ConfigManager.wavRxRecord=" + ConfigManager.wavRxRecord);
        }

        /// <summary>
        /// Only raises the flag. Nothing in this form ever sets it back to false.
        /// </summary>
        private void wavSaveRxRecToFileButton_Click(object sender, System.EventArgs e)
        {
            ConfigManager.wavSaveRxRecToFile = true;
            VoiceManager.log.Info("########## ConfigManager.wavSaveRxRecToFile=" + ConfigManager.wavSaveRxRecToFile);
        }

        /// <summary>
        /// The dynamic prefetch controls are disabled in the designer and nothing here enables
        /// them. Their handlers therefore run only when updateDebugConfigParams assigns a changed
        /// value.
        /// </summary>
        private void dynJbPrefetchCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.dynJbPrefetch = this.dynJbPrefetchCheckBox.Checked;
            this.logPrefetchConfigParams();
        }

        private void maxDynJbPrefetchSizeNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            ConfigManager.maxDynJbPrefetchSize = (int)this.maxDynJbPrefetchSizeNumericUpDown.Value;
            this.logPrefetchConfigParams();
        }

        private void dynPrefetchUpJbEmptyNosNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            ConfigManager.dynPrefetchUpJbEmptyNos = (int)this.dynPrefetchUpJbEmptyNosNumericUpDown.Value;
            this.logPrefetchConfigParams();
        }

        private void dynPrefetchUpIntNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            // Inverse of the display scaling: ms * SampleRate * 2 / (1000 * BufferSize), all in
            // int, so the result truncates. With BufferSize 640 and SampleRate 16000, 1000 ms
            // gives 32000000/640000 = 50, and 1010 ms also gives 50.
            ConfigManager.dynPrefetchUpInt = ((int)this.dynPrefetchUpIntNumericUpDown.Value) * ConfigManager.SampleRate * 2 / (1000 * ConfigManager.BufferSize);
            this.logPrefetchConfigParams();
        }

        private void dynPrefetchDownIntNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            // Converts seconds to stored units without the factor of 1000. With the same figures,
            // 5 s gives 5*32000/640 = 250.
            ConfigManager.dynPrefetchDownInt = ((int)this.dynPrefetchDownIntNumericUpDown.Value) * ConfigManager.SampleRate * 2 / ConfigManager.BufferSize;
            this.logPrefetchConfigParams();
        }

        /// <summary>
        /// Reads the two interval fields back from the controls to print the ms and sec forms
        /// beside the stored counts. The printed pair therefore matches only once both controls
        /// hold the converted values.
        /// </summary>
        private void logPrefetchConfigParams()
        {
            VoiceManager.log.Info("########## PREFETCH ConfigManager. jbPrefetch=" + ConfigManager.jbPrefetch.ToString() +
                 " jbPrefetchSize=" + ConfigManager.jbPrefetchSize + " dynJbPrefetch=" + ConfigManager.dynJbPrefetch + " maxDynJbPrefetchSize=" + ConfigManager.maxDynJbPrefetchSize +
                 " dynPrefetchUpJbEmptyNos=" + ConfigManager.dynPrefetchUpJbEmptyNos + " dynPrefetchUpInt=" + ConfigManager.dynPrefetchUpInt + " (" + (int)this.dynPrefetchUpIntNumericUpDown.Value + " ms)" +
                 " dynPrefetchDownInt=" + ConfigManager.dynPrefetchDownInt + " (" + (int)this.dynPrefetchDownIntNumericUpDown.Value + " sec)" + " jBufMaxSize=" + ConfigManager.jBufMaxSize);
        }

        /// <summary>
        /// Prints the start border with a '%' suffix next to the derived shrinkToPrefetchBorder,
        /// along with jBufMaxSize and jbPrefetchSize, so the border can be checked against the size
        /// it was computed from.
        /// </summary>
        private void logShrinkToPrefetchConfigParams()
        {
            VoiceManager.log.Info("########## SHRINK_TO_PREFETCH ConfigManager. shrinkToPrefetchDelOldest=" + ConfigManager.shrinkToPrefetchDelOldest.ToString() +
                                  " shrinkToPrefetchDelSilence=" + ConfigManager.shrinkToPrefetchDelSilence.ToString() + " shrinkToPrefetchStartBorder=" +
                                  ConfigManager.shrinkToPrefetchStartBorder + "% shrinkToPrefetchBorder=" + ConfigManager.shrinkToPrefetchBorder + " shrinkToPrefetchDelOldestInterval=" + ConfigManager.shrinkToPrefetchDelOldestInterval +
                                  " calcAvgPcmSampleValue=" + ConfigManager.calcAvgPcmSampleValue + " pcmSilenceLevel=" + ConfigManager.pcmSilenceLevel + " jBufMaxSize=" + ConfigManager.jBufMaxSize.ToString() +
                                  " jbPrefetchSize=" + ConfigManager.jbPrefetchSize);
        }

        /// <summary>
        /// While checked, this disables the manual jitter-buffer controls; their values and the
        /// matching ConfigManager settings stay unchanged. Like the wav boxes, it is not reloaded
        /// by updateDebugConfigParams, so it starts unchecked from the designer.
        /// </summary>
        private void jbParamsFromSoundQualityCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ConfigManager.jbParamsFromSoundQuality = this.jbParamsFromSoundQualityCheckBox.Checked;
            VoiceManager.log.Info("########## ConfigManager.jbParamsFromSoundQuality=" + ConfigManager.jbParamsFromSoundQuality.ToString());

            if (this.jbParamsFromSoundQualityCheckBox.Checked)
            {
                this.reorderCompressedFramesCheckBox.Enabled = false;
                this.jBufMaxSizeNumericUpDown.Enabled = false;
                this.jbPrefetchSizeNumericUpDown.Enabled = false;
                this.shrinkToPrefetchDelSilenceCheckBox.Enabled = false;
                this.shrinkToPrefetchDelOldestCheckBox.Enabled = false;
            }
            else
            {
                this.reorderCompressedFramesCheckBox.Enabled = true;
                this.jBufMaxSizeNumericUpDown.Enabled = true;
                this.jbPrefetchSizeNumericUpDown.Enabled = true;
                this.shrinkToPrefetchDelSilenceCheckBox.Enabled = true;
                this.shrinkToPrefetchDelOldestCheckBox.Enabled = true;
            }
        }

    }
}
