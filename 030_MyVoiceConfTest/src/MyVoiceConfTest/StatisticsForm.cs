/*
 * Shows live recording and playback statistics from a VoiceManager, refreshed by a one-second
 * timer that calls UpdateCounters on each tick. Three timestamps let each group update at its own
 * pace. Recorded frames and the playback driver count are shown and then reset in the VoiceManager
 * once a minute. Playback counters refresh every second. Audio levels refresh every couple of
 * seconds, after which their statistics are reset. Close and Stop both halt the timer before
 * closing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using VoiceConf;
using log4net;
using ElteNo;

namespace MyVoiceConfTest
{
	public class statisticsForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Source of every statistic shown; it is checked for null on each tick before use.
        /// </summary>
        private VoiceManager voiceManager;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox AudioStatsGroupBox;
        private System.Windows.Forms.Label RecordedFramesLabel;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Label PlaybackFramesLabel;
        private System.Windows.Forms.Label UnderrunsLabel;
        private System.Windows.Forms.Label SilenceFramesLabel;
        private System.Windows.Forms.Label OverrunsLabel;
        private System.Windows.Forms.Label RecordedFramesCounter;
        private System.Windows.Forms.Timer UpdateTimer1;
        private System.Windows.Forms.Label PlaybackFramesCounter;
        private System.Windows.Forms.Label PlayOverrunsCounter;
        private System.Windows.Forms.Label PlaySilenceCounter;
        private System.Windows.Forms.Label PlayUnderrunsCounter;
        private System.Windows.Forms.Label PlaybackDriverCounter;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Start of the current one-minute window for recorded frames and the playback driver
        /// count; it also drives the seconds-to-update countdown.
        /// </summary>
        private System.DateTime RecPlayFrameCounterUpdateTime = new DateTime();
        private System.DateTime PlayUpdateTime = new DateTime();
        private System.Windows.Forms.Button Reset;
        private System.DateTime recStatTime = new DateTime();
        private Label SecsLabel;
        private Label ToUpdateLabel;
        private Label SecsToUpdate;
        private Label NinetyNinePeekLevel;
        private Label NinetyNinePeekLabel;
        private Label NinetyFivePeekLevel;
        private Label ninetyfivepeeklabel;
        private Label AverageAudioLevel;
        private Label averageaudiolevellabel;

        /// <summary>
        /// Setting the three timestamps here means the first one-minute refresh comes a minute
        /// after the form opens. The timer is already enabled by InitializeComponent, but its ticks
        /// arrive through the message loop after this constructor returns.
        /// </summary>
        public statisticsForm( VoiceManager voiceMng )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            voiceManager = voiceMng;
            RecPlayFrameCounterUpdateTime = DateTime.Now;
            PlayUpdateTime = DateTime.Now;
            recStatTime = DateTime.Now;
		}

        private void UpdateTimer1_Tick(object sender, System.EventArgs e)
        {
            UpdateCounters();
        }

        private void UpdateCounters()
        {
            // Ticks keep arriving after the voice manager is gone; returning early leaves every
            // label at its last value.
            if (VoiceManager.isDisposed() || voiceManager == null)
            {
                return;
            }
            TimeSpan diffRecPlayFrame = DateTime.Now - RecPlayFrameCounterUpdateTime;
            TimeSpan diffPlayUpdate = DateTime.Now - PlayUpdateTime;
            TimeSpan diffrecStat = DateTime.Now - recStatTime;
            PlayStatisticsInfo playStat = new PlayStatisticsInfo();
            RecordingStatisticsInfo recStat = new RecordingStatisticsInfo();
            playStat = voiceManager.getPlayStats();
            recStat = voiceManager.getRecordingStats();
            
            // This uses only the seconds part of the elapsed time. At 35 s the label shows 25; at
            // 60 s Minutes becomes 1 and the block below reads and resets the counts.
            int tmpSecToUpdate = 60 - diffRecPlayFrame.Seconds;
            SecsToUpdate.Text = tmpSecToUpdate.ToString();
            if (diffRecPlayFrame.Minutes > 0)
            {
                RecPlayFrameCounterUpdateTime = DateTime.Now;
                RecordedFramesCounter.Text = recStat.recordedFrames.ToString();
                PlaybackDriverCounter.Text = playStat.plackbackDriverCount.ToString();
                // Resetting right after reading makes the next value shown cover only the
                // following minute.
                voiceManager.resetRecordedFramesCounter();
                voiceManager.resetPlaybackDriverCounter();
            }
            // This needs at least one whole second since the last refresh, so with the 1000 ms
            // timer it runs on about every tick.
            if (diffPlayUpdate.Seconds > 0)
            {
                PlaybackFramesCounter.Text = playStat.playedFrames.ToString();
                PlayOverrunsCounter.Text = playStat.overruns.ToString();
                PlayUnderrunsCounter.Text = playStat.underruns.ToString();
                PlaySilenceCounter.Text = playStat.silenceFrames.ToString();
                PlayUpdateTime = DateTime.Now;
            }
            // The seconds part must reach 2, so levels refresh about every two to three ticks.
            // Resetting afterwards makes each reading cover only that window.
            if (diffrecStat.Seconds > 1)
            {
                AverageAudioLevel.Text = recStat.averageLevel.ToString() + " %";
                NinetyFivePeekLevel.Text = recStat.ninetyFivePeekPercent.ToString("0") + " %";
                NinetyNinePeekLevel.Text = recStat.ninetyNinePeekPercent.ToString("0") + " %";
                recStatTime = DateTime.Now;
                voiceManager.resetRecordFrameStat();
            }
            
        }

        private void closeButton_Click(object sender, System.EventArgs e)
        {
            // Stopping first keeps ticks from calling UpdateCounters while the form closes.
            UpdateTimer1.Stop();
            this.Close();
        }

        public void Stop()
        {
            UpdateTimer1.Stop();
            this.Close();
        }

        /// <summary>
        /// Clears the playback counters at the source and zeroes their labels at once, without
        /// waiting for the next refresh. Recorded frames and audio levels are left untouched.
        /// </summary>
        private void Reset_Click(object sender, System.EventArgs e)
        {
            voiceManager.resetPlaybackCounters();
            PlaybackFramesCounter.Text = "0";
            PlayOverrunsCounter.Text = "0";
            PlayUnderrunsCounter.Text = "0";
            PlaySilenceCounter.Text = "0";
        }

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(statisticsForm));
            this.AudioStatsGroupBox = new System.Windows.Forms.GroupBox();
            this.NinetyNinePeekLevel = new System.Windows.Forms.Label();
            this.NinetyNinePeekLabel = new System.Windows.Forms.Label();
            this.NinetyFivePeekLevel = new System.Windows.Forms.Label();
            this.ninetyfivepeeklabel = new System.Windows.Forms.Label();
            this.AverageAudioLevel = new System.Windows.Forms.Label();
            this.averageaudiolevellabel = new System.Windows.Forms.Label();
            this.SecsToUpdate = new System.Windows.Forms.Label();
            this.ToUpdateLabel = new System.Windows.Forms.Label();
            this.SecsLabel = new System.Windows.Forms.Label();
            this.PlaybackDriverCounter = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.PlayOverrunsCounter = new System.Windows.Forms.Label();
            this.PlaySilenceCounter = new System.Windows.Forms.Label();
            this.PlayUnderrunsCounter = new System.Windows.Forms.Label();
            this.PlaybackFramesCounter = new System.Windows.Forms.Label();
            this.RecordedFramesCounter = new System.Windows.Forms.Label();
            this.OverrunsLabel = new System.Windows.Forms.Label();
            this.SilenceFramesLabel = new System.Windows.Forms.Label();
            this.UnderrunsLabel = new System.Windows.Forms.Label();
            this.PlaybackFramesLabel = new System.Windows.Forms.Label();
            this.RecordedFramesLabel = new System.Windows.Forms.Label();
            this.closeButton = new System.Windows.Forms.Button();
            this.UpdateTimer1 = new System.Windows.Forms.Timer(this.components);
            this.Reset = new System.Windows.Forms.Button();
            this.AudioStatsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // AudioStatsGroupBox
            // 
            this.AudioStatsGroupBox.Controls.Add(this.NinetyNinePeekLevel);
            this.AudioStatsGroupBox.Controls.Add(this.NinetyNinePeekLabel);
            this.AudioStatsGroupBox.Controls.Add(this.NinetyFivePeekLevel);
            this.AudioStatsGroupBox.Controls.Add(this.ninetyfivepeeklabel);
            this.AudioStatsGroupBox.Controls.Add(this.AverageAudioLevel);
            this.AudioStatsGroupBox.Controls.Add(this.averageaudiolevellabel);
            this.AudioStatsGroupBox.Controls.Add(this.SecsToUpdate);
            this.AudioStatsGroupBox.Controls.Add(this.ToUpdateLabel);
            this.AudioStatsGroupBox.Controls.Add(this.SecsLabel);
            this.AudioStatsGroupBox.Controls.Add(this.PlaybackDriverCounter);
            this.AudioStatsGroupBox.Controls.Add(this.label2);
            this.AudioStatsGroupBox.Controls.Add(this.PlayOverrunsCounter);
            this.AudioStatsGroupBox.Controls.Add(this.PlaySilenceCounter);
            this.AudioStatsGroupBox.Controls.Add(this.PlayUnderrunsCounter);
            this.AudioStatsGroupBox.Controls.Add(this.PlaybackFramesCounter);
            this.AudioStatsGroupBox.Controls.Add(this.RecordedFramesCounter);
            this.AudioStatsGroupBox.Controls.Add(this.OverrunsLabel);
            this.AudioStatsGroupBox.Controls.Add(this.SilenceFramesLabel);
            this.AudioStatsGroupBox.Controls.Add(this.UnderrunsLabel);
            this.AudioStatsGroupBox.Controls.Add(this.PlaybackFramesLabel);
            this.AudioStatsGroupBox.Controls.Add(this.RecordedFramesLabel);
            resources.ApplyResources(this.AudioStatsGroupBox, "AudioStatsGroupBox");
            this.AudioStatsGroupBox.Name = "AudioStatsGroupBox";
            this.AudioStatsGroupBox.TabStop = false;
            // 
            // NinetyNinePeekLevel
            // 
            resources.ApplyResources(this.NinetyNinePeekLevel, "NinetyNinePeekLevel");
            this.NinetyNinePeekLevel.Name = "NinetyNinePeekLevel";
            // 
            // NinetyNinePeekLabel
            // 
            resources.ApplyResources(this.NinetyNinePeekLabel, "NinetyNinePeekLabel");
            this.NinetyNinePeekLabel.Name = "NinetyNinePeekLabel";
            // 
            // NinetyFivePeekLevel
            // 
            resources.ApplyResources(this.NinetyFivePeekLevel, "NinetyFivePeekLevel");
            this.NinetyFivePeekLevel.Name = "NinetyFivePeekLevel";
            // 
            // ninetyfivepeeklabel
            // 
            resources.ApplyResources(this.ninetyfivepeeklabel, "ninetyfivepeeklabel");
            this.ninetyfivepeeklabel.Name = "ninetyfivepeeklabel";
            // 
            // AverageAudioLevel
            // 
            resources.ApplyResources(this.AverageAudioLevel, "AverageAudioLevel");
            this.AverageAudioLevel.Name = "AverageAudioLevel";
            // 
            // averageaudiolevellabel
            // 
            resources.ApplyResources(this.averageaudiolevellabel, "averageaudiolevellabel");
            this.averageaudiolevellabel.Name = "averageaudiolevellabel";
            // 
            // SecsToUpdate
            // 
            resources.ApplyResources(this.SecsToUpdate, "SecsToUpdate");
            this.SecsToUpdate.Name = "SecsToUpdate";
            // 
            // ToUpdateLabel
            // 
            resources.ApplyResources(this.ToUpdateLabel, "ToUpdateLabel");
            this.ToUpdateLabel.Name = "ToUpdateLabel";
            // 
            // SecsLabel
            // 
            resources.ApplyResources(this.SecsLabel, "SecsLabel");
            this.SecsLabel.Name = "SecsLabel";
            // 
            // PlaybackDriverCounter
            // 
            resources.ApplyResources(this.PlaybackDriverCounter, "PlaybackDriverCounter");
            this.PlaybackDriverCounter.Name = "PlaybackDriverCounter";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // PlayOverrunsCounter
            // 
            resources.ApplyResources(this.PlayOverrunsCounter, "PlayOverrunsCounter");
            this.PlayOverrunsCounter.Name = "PlayOverrunsCounter";
            // 
            // PlaySilenceCounter
            // 
            resources.ApplyResources(this.PlaySilenceCounter, "PlaySilenceCounter");
            this.PlaySilenceCounter.Name = "PlaySilenceCounter";
            // 
            // PlayUnderrunsCounter
            // 
            resources.ApplyResources(this.PlayUnderrunsCounter, "PlayUnderrunsCounter");
            this.PlayUnderrunsCounter.Name = "PlayUnderrunsCounter";
            // 
            // PlaybackFramesCounter
            // 
            resources.ApplyResources(this.PlaybackFramesCounter, "PlaybackFramesCounter");
            this.PlaybackFramesCounter.Name = "PlaybackFramesCounter";
            // 
            // RecordedFramesCounter
            // 
            resources.ApplyResources(this.RecordedFramesCounter, "RecordedFramesCounter");
            this.RecordedFramesCounter.Name = "RecordedFramesCounter";
            // 
            // OverrunsLabel
            // 
            resources.ApplyResources(this.OverrunsLabel, "OverrunsLabel");
            this.OverrunsLabel.Name = "OverrunsLabel";
            // 
            // SilenceFramesLabel
            // 
            resources.ApplyResources(this.SilenceFramesLabel, "SilenceFramesLabel");
            this.SilenceFramesLabel.Name = "SilenceFramesLabel";
            // 
            // UnderrunsLabel
            // 
            resources.ApplyResources(this.UnderrunsLabel, "UnderrunsLabel");
            this.UnderrunsLabel.Name = "UnderrunsLabel";
            // 
            // PlaybackFramesLabel
            // 
            resources.ApplyResources(this.PlaybackFramesLabel, "PlaybackFramesLabel");
            this.PlaybackFramesLabel.Name = "PlaybackFramesLabel";
            // 
            // RecordedFramesLabel
            // 
            resources.ApplyResources(this.RecordedFramesLabel, "RecordedFramesLabel");
            this.RecordedFramesLabel.Name = "RecordedFramesLabel";
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // UpdateTimer1
            // 
            this.UpdateTimer1.Enabled = true;
            this.UpdateTimer1.Interval = 1000;
            this.UpdateTimer1.Tick += new System.EventHandler(this.UpdateTimer1_Tick);
            // 
            // Reset
            // 
            resources.ApplyResources(this.Reset, "Reset");
            this.Reset.Name = "Reset";
            this.Reset.UseVisualStyleBackColor = true;
            this.Reset.Click += new System.EventHandler(this.Reset_Click);
            // 
            // statisticsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.closeButton;
            this.ControlBox = false;
            this.Controls.Add(this.Reset);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.AudioStatsGroupBox);
            this.Name = "statisticsForm";
            this.AudioStatsGroupBox.ResumeLayout(false);
            this.AudioStatsGroupBox.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
