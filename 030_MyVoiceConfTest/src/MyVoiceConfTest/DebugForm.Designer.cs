namespace MyVoiceConfTest
{
    partial class DebugForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.debugFormCloseButton = new System.Windows.Forms.Button();
            this.dynJbPrefetchCheckBox = new System.Windows.Forms.CheckBox();
            this.logTxRecSoundSpeexFramesCheckBox = new System.Windows.Forms.CheckBox();
            this.logTxSendRawSpeexFramesCheckBox = new System.Windows.Forms.CheckBox();
            this.logRxProcessChatSpeexFramesCheckBox = new System.Windows.Forms.CheckBox();
            this.logRxOnWriteBufFramesCheckBox = new System.Windows.Forms.CheckBox();
            this.logRxPlayChunkCheckBox = new System.Windows.Forms.CheckBox();
            this.logRxPlayChunkLockCheckBox = new System.Windows.Forms.CheckBox();
            this.logRxAddDataCheckBox = new System.Windows.Forms.CheckBox();
            this.logRxAddDataLockCheckBox = new System.Windows.Forms.CheckBox();
            this.logRxAddDataToBufCheckBox = new System.Windows.Forms.CheckBox();
            this.logRxGetDataFromBuffCheckBox = new System.Windows.Forms.CheckBox();
            this.logRxWriteDataToPlayBufferCheckBox = new System.Windows.Forms.CheckBox();
            this.jbPrefetchCheckBox = new System.Windows.Forms.CheckBox();
            this.jbPrefetchSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.debugFormTextBox = new System.Windows.Forms.TextBox();
            this.debugFormTestButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.jBufMaxSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.allTxLogsCheckBox = new System.Windows.Forms.CheckBox();
            this.allRxLogsCheckBox = new System.Windows.Forms.CheckBox();
            this.logTextButton = new System.Windows.Forms.Button();
            this.logTxSendMessageCheckBox = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.recSeqNosListMaxSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.logTxFetchAudioFramesCheckBox = new System.Windows.Forms.CheckBox();
            this.fetchAudioTimerIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.fetchAudioTimerResolutionNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.fetchOneAudioFramePerIntervalCheckBox = new System.Windows.Forms.CheckBox();
            this.useFetchAudioTimerCheckBox = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.logRxWriteDataToPlayBufferWithFrameCheckBox = new System.Windows.Forms.CheckBox();
            this.logTxFetchAudioFramesWithFrameCheckBox = new System.Windows.Forms.CheckBox();
            this.logStartRecordingCheckBox = new System.Windows.Forms.CheckBox();
            this.logPrefetchStartStopCheckBox = new System.Windows.Forms.CheckBox();
            this.logRxPlaySilenceCheckBox = new System.Windows.Forms.CheckBox();
            this.defaultRxLogsCheckBox = new System.Windows.Forms.CheckBox();
            this.defaultTxLogsCheckBox = new System.Windows.Forms.CheckBox();
            this.shrinkToPrefetchDelOldestCheckBox = new System.Windows.Forms.CheckBox();
            this.shrinkToPrefetchDelOldestIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.shrinkToPrefetchDelSilenceCheckBox = new System.Windows.Forms.CheckBox();
            this.shrinkToPrefetchStartBorderNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.pcmSilenceLevelNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.calcAvgPcmSampleValueCheckBox = new System.Windows.Forms.CheckBox();
            this.reorderCompressedFramesCheckBox = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.maxDynJbPrefetchSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.wavTxFromFileCheckBox = new System.Windows.Forms.CheckBox();
            this.wavRxRecordCheckBox = new System.Windows.Forms.CheckBox();
            this.wavSaveRxRecToFileButton = new System.Windows.Forms.Button();
            this.dynPrefetchUpIntNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.dynPrefetchDownIntNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.dynPrefetchUpJbEmptyNosNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.jbParamsFromSoundQualityCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.jbPrefetchSizeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jBufMaxSizeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recSeqNosListMaxSizeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fetchAudioTimerIntervalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fetchAudioTimerResolutionNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shrinkToPrefetchDelOldestIntervalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shrinkToPrefetchStartBorderNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmSilenceLevelNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDynJbPrefetchSizeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynPrefetchUpIntNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynPrefetchDownIntNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynPrefetchUpJbEmptyNosNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // debugFormCloseButton
            // 
            this.debugFormCloseButton.Location = new System.Drawing.Point(341, 692);
            this.debugFormCloseButton.Name = "debugFormCloseButton";
            this.debugFormCloseButton.Size = new System.Drawing.Size(75, 30);
            this.debugFormCloseButton.TabIndex = 0;
            this.debugFormCloseButton.Text = "Close";
            this.debugFormCloseButton.UseVisualStyleBackColor = true;
            this.debugFormCloseButton.Click += new System.EventHandler(this.debugFormCloseButton_Click);
            // 
            // dynJbPrefetchCheckBox
            // 
            this.dynJbPrefetchCheckBox.AutoSize = true;
            this.dynJbPrefetchCheckBox.Checked = true;
            this.dynJbPrefetchCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dynJbPrefetchCheckBox.Enabled = false;
            this.dynJbPrefetchCheckBox.Location = new System.Drawing.Point(5, 106);
            this.dynJbPrefetchCheckBox.Name = "dynJbPrefetchCheckBox";
            this.dynJbPrefetchCheckBox.Size = new System.Drawing.Size(94, 17);
            this.dynJbPrefetchCheckBox.TabIndex = 2;
            this.dynJbPrefetchCheckBox.Text = "dynJbPrefetch";
            this.dynJbPrefetchCheckBox.UseVisualStyleBackColor = true;
            this.dynJbPrefetchCheckBox.CheckedChanged += new System.EventHandler(this.dynJbPrefetchCheckBox_CheckedChanged);
            // 
            // logTxRecSoundSpeexFramesCheckBox
            // 
            this.logTxRecSoundSpeexFramesCheckBox.AutoSize = true;
            this.logTxRecSoundSpeexFramesCheckBox.Location = new System.Drawing.Point(5, 534);
            this.logTxRecSoundSpeexFramesCheckBox.Name = "logTxRecSoundSpeexFramesCheckBox";
            this.logTxRecSoundSpeexFramesCheckBox.Size = new System.Drawing.Size(196, 17);
            this.logTxRecSoundSpeexFramesCheckBox.TabIndex = 3;
            this.logTxRecSoundSpeexFramesCheckBox.Text = "TX2 - logTxRecSoundSpeexFrames";
            this.logTxRecSoundSpeexFramesCheckBox.UseVisualStyleBackColor = true;
            this.logTxRecSoundSpeexFramesCheckBox.CheckedChanged += new System.EventHandler(this.logTxRecSoundSpeexFramesCheckBox_CheckedChanged);
            // 
            // logTxSendRawSpeexFramesCheckBox
            // 
            this.logTxSendRawSpeexFramesCheckBox.AutoSize = true;
            this.logTxSendRawSpeexFramesCheckBox.Location = new System.Drawing.Point(5, 578);
            this.logTxSendRawSpeexFramesCheckBox.Name = "logTxSendRawSpeexFramesCheckBox";
            this.logTxSendRawSpeexFramesCheckBox.Size = new System.Drawing.Size(192, 17);
            this.logTxSendRawSpeexFramesCheckBox.TabIndex = 4;
            this.logTxSendRawSpeexFramesCheckBox.Text = "TX4 - logTxSendRawSpeexFrames";
            this.logTxSendRawSpeexFramesCheckBox.UseVisualStyleBackColor = true;
            this.logTxSendRawSpeexFramesCheckBox.CheckedChanged += new System.EventHandler(this.logTxSendRawSpeexFrameCheckBox_CheckedChanged);
            // 
            // logRxProcessChatSpeexFramesCheckBox
            // 
            this.logRxProcessChatSpeexFramesCheckBox.AutoSize = true;
            this.logRxProcessChatSpeexFramesCheckBox.Location = new System.Drawing.Point(5, 344);
            this.logRxProcessChatSpeexFramesCheckBox.Name = "logRxProcessChatSpeexFramesCheckBox";
            this.logRxProcessChatSpeexFramesCheckBox.Size = new System.Drawing.Size(207, 17);
            this.logRxProcessChatSpeexFramesCheckBox.TabIndex = 4;
            this.logRxProcessChatSpeexFramesCheckBox.Text = "RX1 - logRxProcessChatSpeexFrames";
            this.logRxProcessChatSpeexFramesCheckBox.UseVisualStyleBackColor = true;
            this.logRxProcessChatSpeexFramesCheckBox.CheckedChanged += new System.EventHandler(this.logRxProcessChatSpeexFramesCheckBox_CheckedChanged);
            // 
            // logRxOnWriteBufFramesCheckBox
            // 
            this.logRxOnWriteBufFramesCheckBox.AutoSize = true;
            this.logRxOnWriteBufFramesCheckBox.Location = new System.Drawing.Point(5, 366);
            this.logRxOnWriteBufFramesCheckBox.Name = "logRxOnWriteBufFramesCheckBox";
            this.logRxOnWriteBufFramesCheckBox.Size = new System.Drawing.Size(172, 17);
            this.logRxOnWriteBufFramesCheckBox.TabIndex = 4;
            this.logRxOnWriteBufFramesCheckBox.Text = "RX2 - logRxOnWriteBufFrames";
            this.logRxOnWriteBufFramesCheckBox.UseVisualStyleBackColor = true;
            this.logRxOnWriteBufFramesCheckBox.CheckedChanged += new System.EventHandler(this.logRxOnWriteBufFramesCheckBox_CheckedChanged);
            // 
            // logRxPlayChunkCheckBox
            // 
            this.logRxPlayChunkCheckBox.AutoSize = true;
            this.logRxPlayChunkCheckBox.Location = new System.Drawing.Point(234, 435);
            this.logRxPlayChunkCheckBox.Name = "logRxPlayChunkCheckBox";
            this.logRxPlayChunkCheckBox.Size = new System.Drawing.Size(134, 17);
            this.logRxPlayChunkCheckBox.TabIndex = 4;
            this.logRxPlayChunkCheckBox.Text = "RX7 - logRxPlayChunk";
            this.logRxPlayChunkCheckBox.UseVisualStyleBackColor = true;
            this.logRxPlayChunkCheckBox.CheckedChanged += new System.EventHandler(this.logRxPlayChunkCheckBox_CheckedChanged);
            // 
            // logRxPlayChunkLockCheckBox
            // 
            this.logRxPlayChunkLockCheckBox.AutoSize = true;
            this.logRxPlayChunkLockCheckBox.Location = new System.Drawing.Point(234, 458);
            this.logRxPlayChunkLockCheckBox.Name = "logRxPlayChunkLockCheckBox";
            this.logRxPlayChunkLockCheckBox.Size = new System.Drawing.Size(158, 17);
            this.logRxPlayChunkLockCheckBox.TabIndex = 4;
            this.logRxPlayChunkLockCheckBox.Text = "RX7 - logRxPlayChunkLock";
            this.logRxPlayChunkLockCheckBox.UseVisualStyleBackColor = true;
            this.logRxPlayChunkLockCheckBox.CheckedChanged += new System.EventHandler(this.logRxPlayChunkLockCheckBox_CheckedChanged);
            // 
            // logRxAddDataCheckBox
            // 
            this.logRxAddDataCheckBox.AutoSize = true;
            this.logRxAddDataCheckBox.Location = new System.Drawing.Point(234, 389);
            this.logRxAddDataCheckBox.Name = "logRxAddDataCheckBox";
            this.logRxAddDataCheckBox.Size = new System.Drawing.Size(125, 17);
            this.logRxAddDataCheckBox.TabIndex = 4;
            this.logRxAddDataCheckBox.Text = "RX3 - logRxAddData";
            this.logRxAddDataCheckBox.UseVisualStyleBackColor = true;
            this.logRxAddDataCheckBox.CheckedChanged += new System.EventHandler(this.logRxAddDataCheckBox_CheckedChanged);
            // 
            // logRxAddDataLockCheckBox
            // 
            this.logRxAddDataLockCheckBox.AutoSize = true;
            this.logRxAddDataLockCheckBox.Location = new System.Drawing.Point(234, 412);
            this.logRxAddDataLockCheckBox.Name = "logRxAddDataLockCheckBox";
            this.logRxAddDataLockCheckBox.Size = new System.Drawing.Size(149, 17);
            this.logRxAddDataLockCheckBox.TabIndex = 4;
            this.logRxAddDataLockCheckBox.Text = "RX3 - logRxAddDataLock";
            this.logRxAddDataLockCheckBox.UseVisualStyleBackColor = true;
            this.logRxAddDataLockCheckBox.CheckedChanged += new System.EventHandler(this.logRxAddDataLockCheckBox_CheckedChanged);
            // 
            // logRxAddDataToBufCheckBox
            // 
            this.logRxAddDataToBufCheckBox.AutoSize = true;
            this.logRxAddDataToBufCheckBox.Location = new System.Drawing.Point(5, 389);
            this.logRxAddDataToBufCheckBox.Name = "logRxAddDataToBufCheckBox";
            this.logRxAddDataToBufCheckBox.Size = new System.Drawing.Size(154, 17);
            this.logRxAddDataToBufCheckBox.TabIndex = 4;
            this.logRxAddDataToBufCheckBox.Text = "RX4 - logRxAddDataToBuf";
            this.logRxAddDataToBufCheckBox.UseVisualStyleBackColor = true;
            this.logRxAddDataToBufCheckBox.CheckedChanged += new System.EventHandler(this.logRxAddDataToBufCheckBox_CheckedChanged);
            // 
            // logRxGetDataFromBuffCheckBox
            // 
            this.logRxGetDataFromBuffCheckBox.AutoSize = true;
            this.logRxGetDataFromBuffCheckBox.Location = new System.Drawing.Point(5, 412);
            this.logRxGetDataFromBuffCheckBox.Name = "logRxGetDataFromBuffCheckBox";
            this.logRxGetDataFromBuffCheckBox.Size = new System.Drawing.Size(165, 17);
            this.logRxGetDataFromBuffCheckBox.TabIndex = 5;
            this.logRxGetDataFromBuffCheckBox.Text = "RX6 - logRxGetDataFromBuff";
            this.logRxGetDataFromBuffCheckBox.UseVisualStyleBackColor = true;
            this.logRxGetDataFromBuffCheckBox.CheckedChanged += new System.EventHandler(this.logRxGetDataFromBuffCheckBox_CheckedChanged);
            // 
            // logRxWriteDataToPlayBufferCheckBox
            // 
            this.logRxWriteDataToPlayBufferCheckBox.AutoSize = true;
            this.logRxWriteDataToPlayBufferCheckBox.Location = new System.Drawing.Point(5, 435);
            this.logRxWriteDataToPlayBufferCheckBox.Name = "logRxWriteDataToPlayBufferCheckBox";
            this.logRxWriteDataToPlayBufferCheckBox.Size = new System.Drawing.Size(192, 17);
            this.logRxWriteDataToPlayBufferCheckBox.TabIndex = 6;
            this.logRxWriteDataToPlayBufferCheckBox.Text = "RX8 - logRxWriteDataToPlayBuffer";
            this.logRxWriteDataToPlayBufferCheckBox.UseVisualStyleBackColor = true;
            this.logRxWriteDataToPlayBufferCheckBox.CheckedChanged += new System.EventHandler(this.logRxWriteDataToPlayBufferCheckBox_CheckedChanged);
            // 
            // jbPrefetchCheckBox
            // 
            this.jbPrefetchCheckBox.AutoSize = true;
            this.jbPrefetchCheckBox.Checked = true;
            this.jbPrefetchCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.jbPrefetchCheckBox.Location = new System.Drawing.Point(5, 78);
            this.jbPrefetchCheckBox.Name = "jbPrefetchCheckBox";
            this.jbPrefetchCheckBox.Size = new System.Drawing.Size(74, 17);
            this.jbPrefetchCheckBox.TabIndex = 7;
            this.jbPrefetchCheckBox.Text = "jbPrefetch";
            this.jbPrefetchCheckBox.UseVisualStyleBackColor = true;
            this.jbPrefetchCheckBox.CheckedChanged += new System.EventHandler(this.jbPrefetchCheckBox_CheckedChanged);
            // 
            // jbPrefetchSizeNumericUpDown
            // 
            this.jbPrefetchSizeNumericUpDown.Location = new System.Drawing.Point(250, 77);
            this.jbPrefetchSizeNumericUpDown.Name = "jbPrefetchSizeNumericUpDown";
            this.jbPrefetchSizeNumericUpDown.Size = new System.Drawing.Size(50, 20);
            this.jbPrefetchSizeNumericUpDown.TabIndex = 8;
            this.jbPrefetchSizeNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.jbPrefetchSizeNumericUpDown.ValueChanged += new System.EventHandler(this.jbPrefetchSizeNumericUpDown_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(169, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "jbPrefetchSize:";
            // 
            // debugFormTextBox
            // 
            this.debugFormTextBox.Location = new System.Drawing.Point(5, 644);
            this.debugFormTextBox.Multiline = true;
            this.debugFormTextBox.Name = "debugFormTextBox";
            this.debugFormTextBox.Size = new System.Drawing.Size(322, 78);
            this.debugFormTextBox.TabIndex = 13;
            // 
            // debugFormTestButton
            // 
            this.debugFormTestButton.Location = new System.Drawing.Point(341, 615);
            this.debugFormTestButton.Name = "debugFormTestButton";
            this.debugFormTestButton.Size = new System.Drawing.Size(75, 23);
            this.debugFormTestButton.TabIndex = 14;
            this.debugFormTestButton.Text = "Test";
            this.debugFormTestButton.UseVisualStyleBackColor = true;
            this.debugFormTestButton.Click += new System.EventHandler(this.debugFormTestButton_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(172, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "JBuf max Size:";
            // 
            // jBufMaxSizeNumericUpDown
            // 
            this.jBufMaxSizeNumericUpDown.Location = new System.Drawing.Point(250, 51);
            this.jBufMaxSizeNumericUpDown.Name = "jBufMaxSizeNumericUpDown";
            this.jBufMaxSizeNumericUpDown.Size = new System.Drawing.Size(50, 20);
            this.jBufMaxSizeNumericUpDown.TabIndex = 16;
            this.jBufMaxSizeNumericUpDown.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.jBufMaxSizeNumericUpDown.ValueChanged += new System.EventHandler(this.jBufMaxSizeNumericUpDown_ValueChanged);
            // 
            // allTxLogsCheckBox
            // 
            this.allTxLogsCheckBox.AutoSize = true;
            this.allTxLogsCheckBox.Location = new System.Drawing.Point(64, 490);
            this.allTxLogsCheckBox.Name = "allTxLogsCheckBox";
            this.allTxLogsCheckBox.Size = new System.Drawing.Size(76, 17);
            this.allTxLogsCheckBox.TabIndex = 18;
            this.allTxLogsCheckBox.Text = "All TX logs";
            this.allTxLogsCheckBox.UseVisualStyleBackColor = true;
            this.allTxLogsCheckBox.CheckedChanged += new System.EventHandler(this.allTxLogsCheckBox_CheckedChanged);
            // 
            // allRxLogsCheckBox
            // 
            this.allRxLogsCheckBox.AutoSize = true;
            this.allRxLogsCheckBox.Location = new System.Drawing.Point(61, 327);
            this.allRxLogsCheckBox.Name = "allRxLogsCheckBox";
            this.allRxLogsCheckBox.Size = new System.Drawing.Size(77, 17);
            this.allRxLogsCheckBox.TabIndex = 18;
            this.allRxLogsCheckBox.Text = "All RX logs";
            this.allRxLogsCheckBox.UseVisualStyleBackColor = true;
            this.allRxLogsCheckBox.CheckedChanged += new System.EventHandler(this.allRxLogsCheckBox_CheckedChanged);
            // 
            // logTextButton
            // 
            this.logTextButton.Location = new System.Drawing.Point(341, 656);
            this.logTextButton.Name = "logTextButton";
            this.logTextButton.Size = new System.Drawing.Size(75, 29);
            this.logTextButton.TabIndex = 19;
            this.logTextButton.Text = "Log text";
            this.logTextButton.UseVisualStyleBackColor = true;
            this.logTextButton.Click += new System.EventHandler(this.logTextButton_Click);
            // 
            // logTxSendMessageCheckBox
            // 
            this.logTxSendMessageCheckBox.AutoSize = true;
            this.logTxSendMessageCheckBox.Location = new System.Drawing.Point(5, 557);
            this.logTxSendMessageCheckBox.Name = "logTxSendMessageCheckBox";
            this.logTxSendMessageCheckBox.Size = new System.Drawing.Size(137, 17);
            this.logTxSendMessageCheckBox.TabIndex = 20;
            this.logTxSendMessageCheckBox.Text = "TX3 - logSendMessage";
            this.logTxSendMessageCheckBox.UseVisualStyleBackColor = true;
            this.logTxSendMessageCheckBox.CheckedChanged += new System.EventHandler(this.logTxSendMessageCheckBox_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 328);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 13);
            this.label5.TabIndex = 21;
            this.label5.Text = "RX:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(332, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(119, 13);
            this.label6.TabIndex = 22;
            this.label6.Text = "recSeqNosListMaxSize:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 491);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(24, 13);
            this.label7.TabIndex = 23;
            this.label7.Text = "TX:";
            // 
            // recSeqNosListMaxSizeNumericUpDown
            // 
            this.recSeqNosListMaxSizeNumericUpDown.Location = new System.Drawing.Point(457, 51);
            this.recSeqNosListMaxSizeNumericUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.recSeqNosListMaxSizeNumericUpDown.Name = "recSeqNosListMaxSizeNumericUpDown";
            this.recSeqNosListMaxSizeNumericUpDown.Size = new System.Drawing.Size(49, 20);
            this.recSeqNosListMaxSizeNumericUpDown.TabIndex = 24;
            this.recSeqNosListMaxSizeNumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.recSeqNosListMaxSizeNumericUpDown.ValueChanged += new System.EventHandler(this.recSeqNosListMaxSizeNumericUpDown_ValueChanged);
            // 
            // logTxFetchAudioFramesCheckBox
            // 
            this.logTxFetchAudioFramesCheckBox.AutoSize = true;
            this.logTxFetchAudioFramesCheckBox.Location = new System.Drawing.Point(5, 511);
            this.logTxFetchAudioFramesCheckBox.Name = "logTxFetchAudioFramesCheckBox";
            this.logTxFetchAudioFramesCheckBox.Size = new System.Drawing.Size(169, 17);
            this.logTxFetchAudioFramesCheckBox.TabIndex = 25;
            this.logTxFetchAudioFramesCheckBox.Text = "TX1 - logTxFetchAudioFrames";
            this.logTxFetchAudioFramesCheckBox.UseVisualStyleBackColor = true;
            this.logTxFetchAudioFramesCheckBox.CheckedChanged += new System.EventHandler(this.logTxFetchAudioFramesCheckBox_CheckedChanged);
            // 
            // fetchAudioTimerIntervalNumericUpDown
            // 
            this.fetchAudioTimerIntervalNumericUpDown.Location = new System.Drawing.Point(142, 281);
            this.fetchAudioTimerIntervalNumericUpDown.Name = "fetchAudioTimerIntervalNumericUpDown";
            this.fetchAudioTimerIntervalNumericUpDown.Size = new System.Drawing.Size(40, 20);
            this.fetchAudioTimerIntervalNumericUpDown.TabIndex = 26;
            this.fetchAudioTimerIntervalNumericUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.fetchAudioTimerIntervalNumericUpDown.ValueChanged += new System.EventHandler(this.fetchAudioTimerIntervalNumericUpDown_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(5, 283);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(126, 13);
            this.label8.TabIndex = 27;
            this.label8.Text = "Fetch audio - Timer delay";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(188, 283);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(81, 13);
            this.label9.TabIndex = 27;
            this.label9.Text = "Timer resolution";
            // 
            // fetchAudioTimerResolutionNumericUpDown
            // 
            this.fetchAudioTimerResolutionNumericUpDown.Location = new System.Drawing.Point(275, 281);
            this.fetchAudioTimerResolutionNumericUpDown.Name = "fetchAudioTimerResolutionNumericUpDown";
            this.fetchAudioTimerResolutionNumericUpDown.Size = new System.Drawing.Size(40, 20);
            this.fetchAudioTimerResolutionNumericUpDown.TabIndex = 26;
            this.fetchAudioTimerResolutionNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.fetchAudioTimerResolutionNumericUpDown.ValueChanged += new System.EventHandler(this.fetchAudioTimerResolutionNumericUpDown_ValueChanged);
            // 
            // fetchOneAudioFramePerIntervalCheckBox
            // 
            this.fetchOneAudioFramePerIntervalCheckBox.AutoSize = true;
            this.fetchOneAudioFramePerIntervalCheckBox.Checked = true;
            this.fetchOneAudioFramePerIntervalCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fetchOneAudioFramePerIntervalCheckBox.Location = new System.Drawing.Point(5, 299);
            this.fetchOneAudioFramePerIntervalCheckBox.Name = "fetchOneAudioFramePerIntervalCheckBox";
            this.fetchOneAudioFramePerIntervalCheckBox.Size = new System.Drawing.Size(218, 17);
            this.fetchOneAudioFramePerIntervalCheckBox.TabIndex = 28;
            this.fetchOneAudioFramePerIntervalCheckBox.Text = "Fetch only one audio frame each interval";
            this.fetchOneAudioFramePerIntervalCheckBox.UseVisualStyleBackColor = true;
            this.fetchOneAudioFramePerIntervalCheckBox.CheckedChanged += new System.EventHandler(this.fetchOneAudioFramePerIntervalCheckBox_CheckedChanged);
            // 
            // useFetchAudioTimerCheckBox
            // 
            this.useFetchAudioTimerCheckBox.AutoSize = true;
            this.useFetchAudioTimerCheckBox.Checked = true;
            this.useFetchAudioTimerCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.useFetchAudioTimerCheckBox.Location = new System.Drawing.Point(5, 263);
            this.useFetchAudioTimerCheckBox.Name = "useFetchAudioTimerCheckBox";
            this.useFetchAudioTimerCheckBox.Size = new System.Drawing.Size(346, 17);
            this.useFetchAudioTimerCheckBox.TabIndex = 29;
            this.useFetchAudioTimerCheckBox.Text = "Use fetch audio timer (use sleep if false) - Requires new SPEAK (F5)";
            this.useFetchAudioTimerCheckBox.UseVisualStyleBackColor = true;
            this.useFetchAudioTimerCheckBox.CheckedChanged += new System.EventHandler(this.useFetchAudioTimerCheckBox_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(5, 247);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(24, 13);
            this.label10.TabIndex = 21;
            this.label10.Text = "TX:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(2, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(78, 13);
            this.label11.TabIndex = 21;
            this.label11.Text = "RX JitterBuffer:";
            // 
            // logRxWriteDataToPlayBufferWithFrameCheckBox
            // 
            this.logRxWriteDataToPlayBufferWithFrameCheckBox.AutoSize = true;
            this.logRxWriteDataToPlayBufferWithFrameCheckBox.Location = new System.Drawing.Point(5, 458);
            this.logRxWriteDataToPlayBufferWithFrameCheckBox.Name = "logRxWriteDataToPlayBufferWithFrameCheckBox";
            this.logRxWriteDataToPlayBufferWithFrameCheckBox.Size = new System.Drawing.Size(183, 17);
            this.logRxWriteDataToPlayBufferWithFrameCheckBox.TabIndex = 30;
            this.logRxWriteDataToPlayBufferWithFrameCheckBox.Text = "RX - log PCM and SPEEX frames";
            this.logRxWriteDataToPlayBufferWithFrameCheckBox.UseVisualStyleBackColor = true;
            this.logRxWriteDataToPlayBufferWithFrameCheckBox.CheckedChanged += new System.EventHandler(this.logRxWriteDataToPlayBufferWithFrameCheckBox_CheckedChanged);
            // 
            // logTxFetchAudioFramesWithFrameCheckBox
            // 
            this.logTxFetchAudioFramesWithFrameCheckBox.AutoSize = true;
            this.logTxFetchAudioFramesWithFrameCheckBox.Location = new System.Drawing.Point(5, 621);
            this.logTxFetchAudioFramesWithFrameCheckBox.Name = "logTxFetchAudioFramesWithFrameCheckBox";
            this.logTxFetchAudioFramesWithFrameCheckBox.Size = new System.Drawing.Size(182, 17);
            this.logTxFetchAudioFramesWithFrameCheckBox.TabIndex = 31;
            this.logTxFetchAudioFramesWithFrameCheckBox.Text = "TX - log PCM and SPEEX frames";
            this.logTxFetchAudioFramesWithFrameCheckBox.UseVisualStyleBackColor = true;
            this.logTxFetchAudioFramesWithFrameCheckBox.CheckedChanged += new System.EventHandler(this.logTxFetchAudioFramesWithFrameCheckBox_CheckedChanged);
            // 
            // logStartRecordingCheckBox
            // 
            this.logStartRecordingCheckBox.AutoSize = true;
            this.logStartRecordingCheckBox.Location = new System.Drawing.Point(5, 598);
            this.logStartRecordingCheckBox.Name = "logStartRecordingCheckBox";
            this.logStartRecordingCheckBox.Size = new System.Drawing.Size(134, 17);
            this.logStartRecordingCheckBox.TabIndex = 32;
            this.logStartRecordingCheckBox.Text = "TX - logStartRecording";
            this.logStartRecordingCheckBox.UseVisualStyleBackColor = true;
            this.logStartRecordingCheckBox.CheckedChanged += new System.EventHandler(this.logStartRecordingCheckBox_CheckedChanged);
            // 
            // logPrefetchStartStopCheckBox
            // 
            this.logPrefetchStartStopCheckBox.AutoSize = true;
            this.logPrefetchStartStopCheckBox.Location = new System.Drawing.Point(234, 344);
            this.logPrefetchStartStopCheckBox.Name = "logPrefetchStartStopCheckBox";
            this.logPrefetchStartStopCheckBox.Size = new System.Drawing.Size(154, 17);
            this.logPrefetchStartStopCheckBox.TabIndex = 33;
            this.logPrefetchStartStopCheckBox.Text = "RX7 - logPrefetchStartStop";
            this.logPrefetchStartStopCheckBox.UseVisualStyleBackColor = true;
            this.logPrefetchStartStopCheckBox.CheckedChanged += new System.EventHandler(this.logPrefetchStartStopCheckBox_CheckedChanged);
            // 
            // logRxPlaySilenceCheckBox
            // 
            this.logRxPlaySilenceCheckBox.AutoSize = true;
            this.logRxPlaySilenceCheckBox.Location = new System.Drawing.Point(234, 368);
            this.logRxPlaySilenceCheckBox.Name = "logRxPlaySilenceCheckBox";
            this.logRxPlaySilenceCheckBox.Size = new System.Drawing.Size(187, 17);
            this.logRxPlaySilenceCheckBox.TabIndex = 34;
            this.logRxPlaySilenceCheckBox.Text = "RX7 - logRxPlaySilence/bufEmpty";
            this.logRxPlaySilenceCheckBox.UseVisualStyleBackColor = true;
            this.logRxPlaySilenceCheckBox.CheckedChanged += new System.EventHandler(this.logRxPlaySilenceCheckBox_CheckedChanged);
            // 
            // defaultRxLogsCheckBox
            // 
            this.defaultRxLogsCheckBox.AutoSize = true;
            this.defaultRxLogsCheckBox.Location = new System.Drawing.Point(181, 328);
            this.defaultRxLogsCheckBox.Name = "defaultRxLogsCheckBox";
            this.defaultRxLogsCheckBox.Size = new System.Drawing.Size(100, 17);
            this.defaultRxLogsCheckBox.TabIndex = 35;
            this.defaultRxLogsCheckBox.Text = "Default RX logs";
            this.defaultRxLogsCheckBox.UseVisualStyleBackColor = true;
            this.defaultRxLogsCheckBox.CheckedChanged += new System.EventHandler(this.defaultRxLogsCheckBox_CheckedChanged);
            // 
            // defaultTxLogsCheckBox
            // 
            this.defaultTxLogsCheckBox.AutoSize = true;
            this.defaultTxLogsCheckBox.Location = new System.Drawing.Point(184, 490);
            this.defaultTxLogsCheckBox.Name = "defaultTxLogsCheckBox";
            this.defaultTxLogsCheckBox.Size = new System.Drawing.Size(99, 17);
            this.defaultTxLogsCheckBox.TabIndex = 35;
            this.defaultTxLogsCheckBox.Text = "Default TX logs";
            this.defaultTxLogsCheckBox.UseVisualStyleBackColor = true;
            this.defaultTxLogsCheckBox.CheckedChanged += new System.EventHandler(this.defaultTxLogsCheckBox_CheckedChanged);
            // 
            // shrinkToPrefetchDelOldestCheckBox
            // 
            this.shrinkToPrefetchDelOldestCheckBox.AutoSize = true;
            this.shrinkToPrefetchDelOldestCheckBox.Location = new System.Drawing.Point(5, 179);
            this.shrinkToPrefetchDelOldestCheckBox.Name = "shrinkToPrefetchDelOldestCheckBox";
            this.shrinkToPrefetchDelOldestCheckBox.Size = new System.Drawing.Size(212, 17);
            this.shrinkToPrefetchDelOldestCheckBox.TabIndex = 36;
            this.shrinkToPrefetchDelOldestCheckBox.Text = "shrinkToPrefetch - DeleteOldest   every";
            this.shrinkToPrefetchDelOldestCheckBox.UseVisualStyleBackColor = true;
            this.shrinkToPrefetchDelOldestCheckBox.CheckedChanged += new System.EventHandler(this.shrinkToPrefetchDelOldestCheckBox_CheckedChanged);
            // 
            // shrinkToPrefetchDelOldestIntervalNumericUpDown
            // 
            this.shrinkToPrefetchDelOldestIntervalNumericUpDown.Location = new System.Drawing.Point(220, 178);
            this.shrinkToPrefetchDelOldestIntervalNumericUpDown.Name = "shrinkToPrefetchDelOldestIntervalNumericUpDown";
            this.shrinkToPrefetchDelOldestIntervalNumericUpDown.Size = new System.Drawing.Size(41, 20);
            this.shrinkToPrefetchDelOldestIntervalNumericUpDown.TabIndex = 37;
            this.shrinkToPrefetchDelOldestIntervalNumericUpDown.ValueChanged += new System.EventHandler(this.shrinkToPrefetchDelOldestIntervalNumericUpDown_ValueChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(267, 180);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(38, 13);
            this.label12.TabIndex = 38;
            this.label12.Text = "frames";
            // 
            // shrinkToPrefetchDelSilenceCheckBox
            // 
            this.shrinkToPrefetchDelSilenceCheckBox.AutoSize = true;
            this.shrinkToPrefetchDelSilenceCheckBox.Location = new System.Drawing.Point(5, 198);
            this.shrinkToPrefetchDelSilenceCheckBox.Name = "shrinkToPrefetchDelSilenceCheckBox";
            this.shrinkToPrefetchDelSilenceCheckBox.Size = new System.Drawing.Size(196, 17);
            this.shrinkToPrefetchDelSilenceCheckBox.TabIndex = 39;
            this.shrinkToPrefetchDelSilenceCheckBox.Text = "shrinkToPrefetch - DeleteOnSilence";
            this.shrinkToPrefetchDelSilenceCheckBox.UseVisualStyleBackColor = true;
            this.shrinkToPrefetchDelSilenceCheckBox.CheckedChanged += new System.EventHandler(this.shrinkToPrefetchDelSilenceCheckBox_CheckedChanged);
            // 
            // shrinkToPrefetchStartBorderNumericUpDown
            // 
            this.shrinkToPrefetchStartBorderNumericUpDown.Location = new System.Drawing.Point(242, 221);
            this.shrinkToPrefetchStartBorderNumericUpDown.Name = "shrinkToPrefetchStartBorderNumericUpDown";
            this.shrinkToPrefetchStartBorderNumericUpDown.Size = new System.Drawing.Size(42, 20);
            this.shrinkToPrefetchStartBorderNumericUpDown.TabIndex = 40;
            this.shrinkToPrefetchStartBorderNumericUpDown.ValueChanged += new System.EventHandler(this.shrinkToPrefetchStartBorderNumericUpDown_ValueChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(291, 223);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(85, 13);
            this.label14.TabIndex = 38;
            this.label14.Text = "% of max JB size";
            // 
            // pcmSilenceLevelNumericUpDown
            // 
            this.pcmSilenceLevelNumericUpDown.Location = new System.Drawing.Point(309, 197);
            this.pcmSilenceLevelNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.pcmSilenceLevelNumericUpDown.Name = "pcmSilenceLevelNumericUpDown";
            this.pcmSilenceLevelNumericUpDown.Size = new System.Drawing.Size(40, 20);
            this.pcmSilenceLevelNumericUpDown.TabIndex = 41;
            this.pcmSilenceLevelNumericUpDown.ValueChanged += new System.EventHandler(this.pcmSilenceLevelNumericUpDown_ValueChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(213, 199);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(91, 13);
            this.label16.TabIndex = 38;
            this.label16.Text = "PCM silence level";
            // 
            // calcAvgPcmSampleValueCheckBox
            // 
            this.calcAvgPcmSampleValueCheckBox.AutoSize = true;
            this.calcAvgPcmSampleValueCheckBox.Location = new System.Drawing.Point(355, 199);
            this.calcAvgPcmSampleValueCheckBox.Name = "calcAvgPcmSampleValueCheckBox";
            this.calcAvgPcmSampleValueCheckBox.Size = new System.Drawing.Size(84, 17);
            this.calcAvgPcmSampleValueCheckBox.TabIndex = 42;
            this.calcAvgPcmSampleValueCheckBox.Text = "avg (or max)";
            this.calcAvgPcmSampleValueCheckBox.UseVisualStyleBackColor = true;
            this.calcAvgPcmSampleValueCheckBox.CheckedChanged += new System.EventHandler(this.calcAvgPcmSampleValueCheckBox_CheckedChanged);
            // 
            // reorderCompressedFramesCheckBox
            // 
            this.reorderCompressedFramesCheckBox.AutoSize = true;
            this.reorderCompressedFramesCheckBox.Checked = true;
            this.reorderCompressedFramesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.reorderCompressedFramesCheckBox.Location = new System.Drawing.Point(5, 52);
            this.reorderCompressedFramesCheckBox.Name = "reorderCompressedFramesCheckBox";
            this.reorderCompressedFramesCheckBox.Size = new System.Drawing.Size(151, 17);
            this.reorderCompressedFramesCheckBox.TabIndex = 43;
            this.reorderCompressedFramesCheckBox.Text = "reorderCompressedFrames";
            this.reorderCompressedFramesCheckBox.UseVisualStyleBackColor = true;
            this.reorderCompressedFramesCheckBox.CheckedChanged += new System.EventHandler(this.reorderCompressedFramesCheckBox_CheckedChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(100, 223);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(137, 13);
            this.label15.TabIndex = 45;
            this.label15.Text = "shrinkToPrefetch starting at";
            // 
            // maxDynJbPrefetchSizeNumericUpDown
            // 
            this.maxDynJbPrefetchSizeNumericUpDown.Enabled = false;
            this.maxDynJbPrefetchSizeNumericUpDown.Location = new System.Drawing.Point(250, 105);
            this.maxDynJbPrefetchSizeNumericUpDown.Name = "maxDynJbPrefetchSizeNumericUpDown";
            this.maxDynJbPrefetchSizeNumericUpDown.Size = new System.Drawing.Size(50, 20);
            this.maxDynJbPrefetchSizeNumericUpDown.TabIndex = 46;
            this.maxDynJbPrefetchSizeNumericUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.maxDynJbPrefetchSizeNumericUpDown.ValueChanged += new System.EventHandler(this.maxDynJbPrefetchSizeNumericUpDown_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Enabled = false;
            this.label2.Location = new System.Drawing.Point(129, 107);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "maxDynJbPrefetchSize:";
            // 
            // wavTxFromFileCheckBox
            // 
            this.wavTxFromFileCheckBox.AutoSize = true;
            this.wavTxFromFileCheckBox.Location = new System.Drawing.Point(338, 511);
            this.wavTxFromFileCheckBox.Name = "wavTxFromFileCheckBox";
            this.wavTxFromFileCheckBox.Size = new System.Drawing.Size(97, 17);
            this.wavTxFromFileCheckBox.TabIndex = 47;
            this.wavTxFromFileCheckBox.Text = "wavTxFromFile";
            this.wavTxFromFileCheckBox.UseVisualStyleBackColor = true;
            this.wavTxFromFileCheckBox.CheckedChanged += new System.EventHandler(this.wavTxFromFileCheckBox_CheckedChanged);
            // 
            // wavRxRecordCheckBox
            // 
            this.wavRxRecordCheckBox.AutoSize = true;
            this.wavRxRecordCheckBox.Location = new System.Drawing.Point(338, 534);
            this.wavRxRecordCheckBox.Name = "wavRxRecordCheckBox";
            this.wavRxRecordCheckBox.Size = new System.Drawing.Size(94, 17);
            this.wavRxRecordCheckBox.TabIndex = 47;
            this.wavRxRecordCheckBox.Text = "wavRxRecord";
            this.wavRxRecordCheckBox.UseVisualStyleBackColor = true;
            this.wavRxRecordCheckBox.CheckedChanged += new System.EventHandler(this.wavRxRecordCheckBox_CheckedChanged);
            // 
            // wavSaveRxRecToFileButton
            // 
            this.wavSaveRxRecToFileButton.Location = new System.Drawing.Point(338, 557);
            this.wavSaveRxRecToFileButton.Name = "wavSaveRxRecToFileButton";
            this.wavSaveRxRecToFileButton.Size = new System.Drawing.Size(123, 23);
            this.wavSaveRxRecToFileButton.TabIndex = 48;
            this.wavSaveRxRecToFileButton.Text = "wavSaveRxRecToFile";
            this.wavSaveRxRecToFileButton.UseVisualStyleBackColor = true;
            this.wavSaveRxRecToFileButton.Click += new System.EventHandler(this.wavSaveRxRecToFileButton_Click);
            // 
            // dynPrefetchUpIntNumericUpDown
            // 
            this.dynPrefetchUpIntNumericUpDown.Enabled = false;
            this.dynPrefetchUpIntNumericUpDown.Location = new System.Drawing.Point(250, 131);
            this.dynPrefetchUpIntNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.dynPrefetchUpIntNumericUpDown.Name = "dynPrefetchUpIntNumericUpDown";
            this.dynPrefetchUpIntNumericUpDown.Size = new System.Drawing.Size(50, 20);
            this.dynPrefetchUpIntNumericUpDown.TabIndex = 49;
            this.dynPrefetchUpIntNumericUpDown.ValueChanged += new System.EventHandler(this.dynPrefetchUpIntNumericUpDown_ValueChanged);
            // 
            // dynPrefetchDownIntNumericUpDown
            // 
            this.dynPrefetchDownIntNumericUpDown.Enabled = false;
            this.dynPrefetchDownIntNumericUpDown.Location = new System.Drawing.Point(457, 131);
            this.dynPrefetchDownIntNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.dynPrefetchDownIntNumericUpDown.Name = "dynPrefetchDownIntNumericUpDown";
            this.dynPrefetchDownIntNumericUpDown.Size = new System.Drawing.Size(50, 20);
            this.dynPrefetchDownIntNumericUpDown.TabIndex = 49;
            this.dynPrefetchDownIntNumericUpDown.ValueChanged += new System.EventHandler(this.dynPrefetchDownIntNumericUpDown_ValueChanged);
            // 
            // dynPrefetchUpJbEmptyNosNumericUpDown
            // 
            this.dynPrefetchUpJbEmptyNosNumericUpDown.Enabled = false;
            this.dynPrefetchUpJbEmptyNosNumericUpDown.Location = new System.Drawing.Point(457, 105);
            this.dynPrefetchUpJbEmptyNosNumericUpDown.Name = "dynPrefetchUpJbEmptyNosNumericUpDown";
            this.dynPrefetchUpJbEmptyNosNumericUpDown.Size = new System.Drawing.Size(50, 20);
            this.dynPrefetchUpJbEmptyNosNumericUpDown.TabIndex = 49;
            this.dynPrefetchUpJbEmptyNosNumericUpDown.ValueChanged += new System.EventHandler(this.dynPrefetchUpJbEmptyNosNumericUpDown_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Enabled = false;
            this.label3.Location = new System.Drawing.Point(314, 107);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(140, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "dynPrefetchUpJbEmptyNos:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Enabled = false;
            this.label13.Location = new System.Drawing.Point(118, 133);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(130, 13);
            this.label13.TabIndex = 9;
            this.label13.Text = "dynPrefetchUpDelay (ms):";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Enabled = false;
            this.label17.Location = new System.Drawing.Point(306, 133);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(148, 13);
            this.label17.TabIndex = 9;
            this.label17.Text = "dynPrefetchDownDelay (sec):";
            // 
            // jbParamsFromSoundQualityCheckBox
            // 
            this.jbParamsFromSoundQualityCheckBox.AutoSize = true;
            this.jbParamsFromSoundQualityCheckBox.Location = new System.Drawing.Point(5, 29);
            this.jbParamsFromSoundQualityCheckBox.Name = "jbParamsFromSoundQualityCheckBox";
            this.jbParamsFromSoundQualityCheckBox.Size = new System.Drawing.Size(191, 17);
            this.jbParamsFromSoundQualityCheckBox.TabIndex = 50;
            this.jbParamsFromSoundQualityCheckBox.Text = "Use sound quality to set JB params";
            this.jbParamsFromSoundQualityCheckBox.UseVisualStyleBackColor = true;
            this.jbParamsFromSoundQualityCheckBox.CheckedChanged += new System.EventHandler(this.jbParamsFromSoundQualityCheckBox_CheckedChanged);
            // 
            // DebugForm
            // 
            this.AcceptButton = this.debugFormCloseButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(519, 731);
            this.Controls.Add(this.jbParamsFromSoundQualityCheckBox);
            this.Controls.Add(this.dynPrefetchUpJbEmptyNosNumericUpDown);
            this.Controls.Add(this.dynPrefetchDownIntNumericUpDown);
            this.Controls.Add(this.dynPrefetchUpIntNumericUpDown);
            this.Controls.Add(this.wavSaveRxRecToFileButton);
            this.Controls.Add(this.wavRxRecordCheckBox);
            this.Controls.Add(this.wavTxFromFileCheckBox);
            this.Controls.Add(this.maxDynJbPrefetchSizeNumericUpDown);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.reorderCompressedFramesCheckBox);
            this.Controls.Add(this.calcAvgPcmSampleValueCheckBox);
            this.Controls.Add(this.pcmSilenceLevelNumericUpDown);
            this.Controls.Add(this.shrinkToPrefetchStartBorderNumericUpDown);
            this.Controls.Add(this.shrinkToPrefetchDelSilenceCheckBox);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.shrinkToPrefetchDelOldestIntervalNumericUpDown);
            this.Controls.Add(this.shrinkToPrefetchDelOldestCheckBox);
            this.Controls.Add(this.defaultTxLogsCheckBox);
            this.Controls.Add(this.defaultRxLogsCheckBox);
            this.Controls.Add(this.logRxPlaySilenceCheckBox);
            this.Controls.Add(this.logPrefetchStartStopCheckBox);
            this.Controls.Add(this.logStartRecordingCheckBox);
            this.Controls.Add(this.logTxFetchAudioFramesWithFrameCheckBox);
            this.Controls.Add(this.logRxWriteDataToPlayBufferWithFrameCheckBox);
            this.Controls.Add(this.useFetchAudioTimerCheckBox);
            this.Controls.Add(this.fetchOneAudioFramePerIntervalCheckBox);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.fetchAudioTimerResolutionNumericUpDown);
            this.Controls.Add(this.fetchAudioTimerIntervalNumericUpDown);
            this.Controls.Add(this.logTxFetchAudioFramesCheckBox);
            this.Controls.Add(this.recSeqNosListMaxSizeNumericUpDown);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.logTxSendMessageCheckBox);
            this.Controls.Add(this.logTextButton);
            this.Controls.Add(this.allRxLogsCheckBox);
            this.Controls.Add(this.allTxLogsCheckBox);
            this.Controls.Add(this.jBufMaxSizeNumericUpDown);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.debugFormTestButton);
            this.Controls.Add(this.debugFormTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.jbPrefetchSizeNumericUpDown);
            this.Controls.Add(this.jbPrefetchCheckBox);
            this.Controls.Add(this.logRxWriteDataToPlayBufferCheckBox);
            this.Controls.Add(this.logRxGetDataFromBuffCheckBox);
            this.Controls.Add(this.logRxAddDataLockCheckBox);
            this.Controls.Add(this.logRxAddDataCheckBox);
            this.Controls.Add(this.logRxPlayChunkLockCheckBox);
            this.Controls.Add(this.logRxPlayChunkCheckBox);
            this.Controls.Add(this.logRxAddDataToBufCheckBox);
            this.Controls.Add(this.logRxOnWriteBufFramesCheckBox);
            this.Controls.Add(this.logRxProcessChatSpeexFramesCheckBox);
            this.Controls.Add(this.logTxSendRawSpeexFramesCheckBox);
            this.Controls.Add(this.logTxRecSoundSpeexFramesCheckBox);
            this.Controls.Add(this.dynJbPrefetchCheckBox);
            this.Controls.Add(this.debugFormCloseButton);
            this.Name = "DebugForm";
            this.Text = "Debug";
            this.Activated += new System.EventHandler(this.DebugForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.jbPrefetchSizeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jBufMaxSizeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recSeqNosListMaxSizeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fetchAudioTimerIntervalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fetchAudioTimerResolutionNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shrinkToPrefetchDelOldestIntervalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shrinkToPrefetchStartBorderNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmSilenceLevelNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDynJbPrefetchSizeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynPrefetchUpIntNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynPrefetchDownIntNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynPrefetchUpJbEmptyNosNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button debugFormCloseButton;
        private System.Windows.Forms.CheckBox dynJbPrefetchCheckBox;
        private System.Windows.Forms.CheckBox logTxRecSoundSpeexFramesCheckBox;
        private System.Windows.Forms.CheckBox logTxSendRawSpeexFramesCheckBox;
        private System.Windows.Forms.CheckBox logRxProcessChatSpeexFramesCheckBox;
        private System.Windows.Forms.CheckBox logRxOnWriteBufFramesCheckBox;
        private System.Windows.Forms.CheckBox logRxPlayChunkCheckBox;
        private System.Windows.Forms.CheckBox logRxPlayChunkLockCheckBox;
        private System.Windows.Forms.CheckBox logRxAddDataCheckBox;
        private System.Windows.Forms.CheckBox logRxAddDataLockCheckBox;
        private System.Windows.Forms.CheckBox logRxAddDataToBufCheckBox;
        private System.Windows.Forms.CheckBox logRxGetDataFromBuffCheckBox;
        private System.Windows.Forms.CheckBox logRxWriteDataToPlayBufferCheckBox;
        private System.Windows.Forms.CheckBox jbPrefetchCheckBox;
        private System.Windows.Forms.NumericUpDown jbPrefetchSizeNumericUpDown;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox debugFormTextBox;
        private System.Windows.Forms.Button debugFormTestButton;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown jBufMaxSizeNumericUpDown;
        private System.Windows.Forms.CheckBox allTxLogsCheckBox;
        private System.Windows.Forms.CheckBox allRxLogsCheckBox;
        private System.Windows.Forms.Button logTextButton;
        private System.Windows.Forms.CheckBox logTxSendMessageCheckBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown recSeqNosListMaxSizeNumericUpDown;
        private System.Windows.Forms.CheckBox logTxFetchAudioFramesCheckBox;
        private System.Windows.Forms.NumericUpDown fetchAudioTimerIntervalNumericUpDown;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown fetchAudioTimerResolutionNumericUpDown;
        private System.Windows.Forms.CheckBox fetchOneAudioFramePerIntervalCheckBox;
        private System.Windows.Forms.CheckBox useFetchAudioTimerCheckBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox logRxWriteDataToPlayBufferWithFrameCheckBox;
        private System.Windows.Forms.CheckBox logTxFetchAudioFramesWithFrameCheckBox;
        private System.Windows.Forms.CheckBox logStartRecordingCheckBox;
        private System.Windows.Forms.CheckBox logPrefetchStartStopCheckBox;
        private System.Windows.Forms.CheckBox logRxPlaySilenceCheckBox;
        private System.Windows.Forms.CheckBox defaultRxLogsCheckBox;
        private System.Windows.Forms.CheckBox defaultTxLogsCheckBox;
        private System.Windows.Forms.CheckBox shrinkToPrefetchDelOldestCheckBox;
        private System.Windows.Forms.NumericUpDown shrinkToPrefetchDelOldestIntervalNumericUpDown;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox shrinkToPrefetchDelSilenceCheckBox;
        private System.Windows.Forms.NumericUpDown shrinkToPrefetchStartBorderNumericUpDown;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown pcmSilenceLevelNumericUpDown;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox calcAvgPcmSampleValueCheckBox;
        private System.Windows.Forms.CheckBox reorderCompressedFramesCheckBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown maxDynJbPrefetchSizeNumericUpDown;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox wavTxFromFileCheckBox;
        private System.Windows.Forms.CheckBox wavRxRecordCheckBox;
        private System.Windows.Forms.Button wavSaveRxRecToFileButton;
        private System.Windows.Forms.NumericUpDown dynPrefetchUpIntNumericUpDown;
        private System.Windows.Forms.NumericUpDown dynPrefetchDownIntNumericUpDown;
        private System.Windows.Forms.NumericUpDown dynPrefetchUpJbEmptyNosNumericUpDown;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox jbParamsFromSoundQualityCheckBox;
    }
}
