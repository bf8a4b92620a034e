namespace MyVoiceConfTest
{
    public partial class ConfigurationForm : System.Windows.Forms.Form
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationForm));
            this.configurationFormCloseButton = new System.Windows.Forms.Button();
            this.InstructorAudioControlsGroupBox = new System.Windows.Forms.GroupBox();
            this.InstructorLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.InstructorOtherSettingsGB = new System.Windows.Forms.GroupBox();
            this.InstructorAutoMuteSpeakerCheckBox = new System.Windows.Forms.CheckBox();
            this.InstructorHeadsetCheckBox = new System.Windows.Forms.CheckBox();
            this.InstructorAutoMuteMicCheckBox = new System.Windows.Forms.CheckBox();
            this.MainVolumeGB = new System.Windows.Forms.GroupBox();
            this.InstructorMicVolumeLabel = new System.Windows.Forms.Label();
            this.InstructorSpeakerVolumeLabel = new System.Windows.Forms.Label();
            this.InstructorSpeakerVolumeTB = new System.Windows.Forms.TrackBar();
            this.InstructorSpeakerMuteCheckBox = new System.Windows.Forms.CheckBox();
            this.InstructorMicVolumeTB = new System.Windows.Forms.TrackBar();
            this.InstructorMicMuteCheckBox = new System.Windows.Forms.CheckBox();
            this.InstructorMicAutoMuteGB = new System.Windows.Forms.GroupBox();
            this.MicAutoMuteLevelLabel = new System.Windows.Forms.Label();
            this.InstructorMicAutoMuteThresholdTB = new System.Windows.Forms.TrackBar();
            this.ManikinAudioControlsGroupBox = new System.Windows.Forms.GroupBox();
            this.ManikinFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.ManikinOtherSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.ManikinEchoCancellerCheckBox = new System.Windows.Forms.CheckBox();
            this.ManikinMainVolume = new System.Windows.Forms.GroupBox();
            this.ManikinMicVolumeLabel = new System.Windows.Forms.Label();
            this.ManikinSpeakerVolumeLabel = new System.Windows.Forms.Label();
            this.ManikinSpeakerVolumeTB = new System.Windows.Forms.TrackBar();
            this.ManikinSpeakerMuteCheckBox = new System.Windows.Forms.CheckBox();
            this.ManikinMicVolumeTB = new System.Windows.Forms.TrackBar();
            this.ManikinMicMuteCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.NoiseReductionCheckBox = new System.Windows.Forms.CheckBox();
            this.HighQualityButton = new System.Windows.Forms.RadioButton();
            this.NormalQualityButton = new System.Windows.Forms.RadioButton();
            this.InstructorAudioControlsGroupBox.SuspendLayout();
            this.InstructorLayoutPanel.SuspendLayout();
            this.InstructorOtherSettingsGB.SuspendLayout();
            this.MainVolumeGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InstructorSpeakerVolumeTB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InstructorMicVolumeTB)).BeginInit();
            this.InstructorMicAutoMuteGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InstructorMicAutoMuteThresholdTB)).BeginInit();
            this.ManikinAudioControlsGroupBox.SuspendLayout();
            this.ManikinFlowLayoutPanel.SuspendLayout();
            this.ManikinOtherSettingsGroupBox.SuspendLayout();
            this.ManikinMainVolume.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ManikinSpeakerVolumeTB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ManikinMicVolumeTB)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // configurationFormCloseButton
            // 
            resources.ApplyResources(this.configurationFormCloseButton, "configurationFormCloseButton");
            this.configurationFormCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.configurationFormCloseButton.Name = "configurationFormCloseButton";
            this.configurationFormCloseButton.UseVisualStyleBackColor = true;
            this.configurationFormCloseButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // InstructorAudioControlsGroupBox
            // 
            this.InstructorAudioControlsGroupBox.Controls.Add(this.InstructorLayoutPanel);
            resources.ApplyResources(this.InstructorAudioControlsGroupBox, "InstructorAudioControlsGroupBox");
            this.InstructorAudioControlsGroupBox.Name = "InstructorAudioControlsGroupBox";
            this.InstructorAudioControlsGroupBox.TabStop = false;
            // 
            // InstructorLayoutPanel
            // 
            this.InstructorLayoutPanel.Controls.Add(this.InstructorOtherSettingsGB);
            this.InstructorLayoutPanel.Controls.Add(this.MainVolumeGB);
            this.InstructorLayoutPanel.Controls.Add(this.InstructorMicAutoMuteGB);
            resources.ApplyResources(this.InstructorLayoutPanel, "InstructorLayoutPanel");
            this.InstructorLayoutPanel.Name = "InstructorLayoutPanel";
            // 
            // InstructorOtherSettingsGB
            // 
            this.InstructorOtherSettingsGB.Controls.Add(this.InstructorAutoMuteSpeakerCheckBox);
            this.InstructorOtherSettingsGB.Controls.Add(this.InstructorHeadsetCheckBox);
            this.InstructorOtherSettingsGB.Controls.Add(this.InstructorAutoMuteMicCheckBox);
            resources.ApplyResources(this.InstructorOtherSettingsGB, "InstructorOtherSettingsGB");
            this.InstructorOtherSettingsGB.Name = "InstructorOtherSettingsGB";
            this.InstructorOtherSettingsGB.TabStop = false;
            // 
            // InstructorAutoMuteSpeakerCheckBox
            // 
            resources.ApplyResources(this.InstructorAutoMuteSpeakerCheckBox, "InstructorAutoMuteSpeakerCheckBox");
            this.InstructorAutoMuteSpeakerCheckBox.Name = "InstructorAutoMuteSpeakerCheckBox";
            this.InstructorAutoMuteSpeakerCheckBox.UseVisualStyleBackColor = true;
            this.InstructorAutoMuteSpeakerCheckBox.CheckedChanged += new System.EventHandler(this.autoMuteSpeakerCheckBox_CheckedChanged);
            // 
            // InstructorHeadsetCheckBox
            // 
            resources.ApplyResources(this.InstructorHeadsetCheckBox, "InstructorHeadsetCheckBox");
            this.InstructorHeadsetCheckBox.Checked = true;
            this.InstructorHeadsetCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.InstructorHeadsetCheckBox.Name = "InstructorHeadsetCheckBox";
            this.InstructorHeadsetCheckBox.UseVisualStyleBackColor = true;
            this.InstructorHeadsetCheckBox.CheckedChanged += new System.EventHandler(this.headsetCheckBox_CheckedChanged);
            // 
            // InstructorAutoMuteMicCheckBox
            // 
            resources.ApplyResources(this.InstructorAutoMuteMicCheckBox, "InstructorAutoMuteMicCheckBox");
            this.InstructorAutoMuteMicCheckBox.Name = "InstructorAutoMuteMicCheckBox";
            this.InstructorAutoMuteMicCheckBox.UseVisualStyleBackColor = true;
            this.InstructorAutoMuteMicCheckBox.CheckedChanged += new System.EventHandler(this.autoMuteCheckBox_CheckedChanged);
            // 
            // MainVolumeGB
            // 
            this.MainVolumeGB.Controls.Add(this.InstructorMicVolumeLabel);
            this.MainVolumeGB.Controls.Add(this.InstructorSpeakerVolumeLabel);
            this.MainVolumeGB.Controls.Add(this.InstructorSpeakerVolumeTB);
            this.MainVolumeGB.Controls.Add(this.InstructorSpeakerMuteCheckBox);
            this.MainVolumeGB.Controls.Add(this.InstructorMicVolumeTB);
            this.MainVolumeGB.Controls.Add(this.InstructorMicMuteCheckBox);
            resources.ApplyResources(this.MainVolumeGB, "MainVolumeGB");
            this.MainVolumeGB.Name = "MainVolumeGB";
            this.MainVolumeGB.TabStop = false;
            // 
            // InstructorMicVolumeLabel
            // 
            resources.ApplyResources(this.InstructorMicVolumeLabel, "InstructorMicVolumeLabel");
            this.InstructorMicVolumeLabel.Name = "InstructorMicVolumeLabel";
            // 
            // InstructorSpeakerVolumeLabel
            // 
            resources.ApplyResources(this.InstructorSpeakerVolumeLabel, "InstructorSpeakerVolumeLabel");
            this.InstructorSpeakerVolumeLabel.Name = "InstructorSpeakerVolumeLabel";
            // 
            // InstructorSpeakerVolumeTB
            // 
            resources.ApplyResources(this.InstructorSpeakerVolumeTB, "InstructorSpeakerVolumeTB");
            this.InstructorSpeakerVolumeTB.Maximum = 65535;
            this.InstructorSpeakerVolumeTB.Name = "InstructorSpeakerVolumeTB";
            this.InstructorSpeakerVolumeTB.TickFrequency = 100;
            this.InstructorSpeakerVolumeTB.TickStyle = System.Windows.Forms.TickStyle.None;
            this.InstructorSpeakerVolumeTB.Scroll += new System.EventHandler(this.trkSpeakerVolume_Scroll);
            // 
            // InstructorSpeakerMuteCheckBox
            // 
            resources.ApplyResources(this.InstructorSpeakerMuteCheckBox, "InstructorSpeakerMuteCheckBox");
            this.InstructorSpeakerMuteCheckBox.Name = "InstructorSpeakerMuteCheckBox";
            this.InstructorSpeakerMuteCheckBox.UseVisualStyleBackColor = true;
            this.InstructorSpeakerMuteCheckBox.CheckedChanged += new System.EventHandler(this.muteSpeakerCheckBox_CheckedChanged);
            // 
            // InstructorMicVolumeTB
            // 
            resources.ApplyResources(this.InstructorMicVolumeTB, "InstructorMicVolumeTB");
            this.InstructorMicVolumeTB.Maximum = 65535;
            this.InstructorMicVolumeTB.Name = "InstructorMicVolumeTB";
            this.InstructorMicVolumeTB.TickFrequency = 10;
            this.InstructorMicVolumeTB.TickStyle = System.Windows.Forms.TickStyle.None;
            this.InstructorMicVolumeTB.Scroll += new System.EventHandler(this.trkMicVolume_Scroll);
            // 
            // InstructorMicMuteCheckBox
            // 
            resources.ApplyResources(this.InstructorMicMuteCheckBox, "InstructorMicMuteCheckBox");
            this.InstructorMicMuteCheckBox.Name = "InstructorMicMuteCheckBox";
            this.InstructorMicMuteCheckBox.UseVisualStyleBackColor = true;
            this.InstructorMicMuteCheckBox.CheckedChanged += new System.EventHandler(this.muteMicrophoneCheckBox_CheckedChanged);
            // 
            // InstructorMicAutoMuteGB
            // 
            this.InstructorMicAutoMuteGB.Controls.Add(this.MicAutoMuteLevelLabel);
            this.InstructorMicAutoMuteGB.Controls.Add(this.InstructorMicAutoMuteThresholdTB);
            resources.ApplyResources(this.InstructorMicAutoMuteGB, "InstructorMicAutoMuteGB");
            this.InstructorMicAutoMuteGB.Name = "InstructorMicAutoMuteGB";
            this.InstructorMicAutoMuteGB.TabStop = false;
            // 
            // MicAutoMuteLevelLabel
            // 
            resources.ApplyResources(this.MicAutoMuteLevelLabel, "MicAutoMuteLevelLabel");
            this.MicAutoMuteLevelLabel.Name = "MicAutoMuteLevelLabel";
            // 
            // InstructorMicAutoMuteThresholdTB
            // 
            resources.ApplyResources(this.InstructorMicAutoMuteThresholdTB, "InstructorMicAutoMuteThresholdTB");
            this.InstructorMicAutoMuteThresholdTB.Maximum = 65535;
            this.InstructorMicAutoMuteThresholdTB.Name = "InstructorMicAutoMuteThresholdTB";
            this.InstructorMicAutoMuteThresholdTB.TickStyle = System.Windows.Forms.TickStyle.None;
            this.InstructorMicAutoMuteThresholdTB.Value = 300;
            this.InstructorMicAutoMuteThresholdTB.ValueChanged += new System.EventHandler(this.muteMicThresholdTrackBar_ValueChanged);
            // 
            // ManikinAudioControlsGroupBox
            // 
            this.ManikinAudioControlsGroupBox.Controls.Add(this.ManikinFlowLayoutPanel);
            resources.ApplyResources(this.ManikinAudioControlsGroupBox, "ManikinAudioControlsGroupBox");
            this.ManikinAudioControlsGroupBox.Name = "ManikinAudioControlsGroupBox";
            this.ManikinAudioControlsGroupBox.TabStop = false;
            // 
            // ManikinFlowLayoutPanel
            // 
            this.ManikinFlowLayoutPanel.Controls.Add(this.ManikinOtherSettingsGroupBox);
            this.ManikinFlowLayoutPanel.Controls.Add(this.ManikinMainVolume);
            resources.ApplyResources(this.ManikinFlowLayoutPanel, "ManikinFlowLayoutPanel");
            this.ManikinFlowLayoutPanel.Name = "ManikinFlowLayoutPanel";
            // 
            // ManikinOtherSettingsGroupBox
            // 
            this.ManikinOtherSettingsGroupBox.Controls.Add(this.ManikinEchoCancellerCheckBox);
            resources.ApplyResources(this.ManikinOtherSettingsGroupBox, "ManikinOtherSettingsGroupBox");
            this.ManikinOtherSettingsGroupBox.Name = "ManikinOtherSettingsGroupBox";
            this.ManikinOtherSettingsGroupBox.TabStop = false;
            // 
            // ManikinEchoCancellerCheckBox
            // 
            resources.ApplyResources(this.ManikinEchoCancellerCheckBox, "ManikinEchoCancellerCheckBox");
            this.ManikinEchoCancellerCheckBox.Name = "ManikinEchoCancellerCheckBox";
            this.ManikinEchoCancellerCheckBox.UseVisualStyleBackColor = true;
            this.ManikinEchoCancellerCheckBox.CheckedChanged += new System.EventHandler(this.ManikinEchoCancellerCheckBox_CheckedChanged);
            // 
            // ManikinMainVolume
            // 
            this.ManikinMainVolume.Controls.Add(this.ManikinMicVolumeLabel);
            this.ManikinMainVolume.Controls.Add(this.ManikinSpeakerVolumeLabel);
            this.ManikinMainVolume.Controls.Add(this.ManikinSpeakerVolumeTB);
            this.ManikinMainVolume.Controls.Add(this.ManikinSpeakerMuteCheckBox);
            this.ManikinMainVolume.Controls.Add(this.ManikinMicVolumeTB);
            this.ManikinMainVolume.Controls.Add(this.ManikinMicMuteCheckBox);
            resources.ApplyResources(this.ManikinMainVolume, "ManikinMainVolume");
            this.ManikinMainVolume.Name = "ManikinMainVolume";
            this.ManikinMainVolume.TabStop = false;
            // 
            // ManikinMicVolumeLabel
            // 
            resources.ApplyResources(this.ManikinMicVolumeLabel, "ManikinMicVolumeLabel");
            this.ManikinMicVolumeLabel.Name = "ManikinMicVolumeLabel";
            // 
            // ManikinSpeakerVolumeLabel
            // 
            resources.ApplyResources(this.ManikinSpeakerVolumeLabel, "ManikinSpeakerVolumeLabel");
            this.ManikinSpeakerVolumeLabel.Name = "ManikinSpeakerVolumeLabel";
            // 
            // ManikinSpeakerVolumeTB
            // 
            resources.ApplyResources(this.ManikinSpeakerVolumeTB, "ManikinSpeakerVolumeTB");
            this.ManikinSpeakerVolumeTB.Maximum = 65535;
            this.ManikinSpeakerVolumeTB.Name = "ManikinSpeakerVolumeTB";
            this.ManikinSpeakerVolumeTB.TickFrequency = 100;
            this.ManikinSpeakerVolumeTB.TickStyle = System.Windows.Forms.TickStyle.None;
            this.ManikinSpeakerVolumeTB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ManikinSpeakerVolumeTB_MouseUp);
            // 
            // ManikinSpeakerMuteCheckBox
            // 
            resources.ApplyResources(this.ManikinSpeakerMuteCheckBox, "ManikinSpeakerMuteCheckBox");
            this.ManikinSpeakerMuteCheckBox.Name = "ManikinSpeakerMuteCheckBox";
            this.ManikinSpeakerMuteCheckBox.UseVisualStyleBackColor = true;
            this.ManikinSpeakerMuteCheckBox.CheckedChanged += new System.EventHandler(this.ManikinSpeakerMuteCheckBox_CheckedChanged);
            // 
            // ManikinMicVolumeTB
            // 
            resources.ApplyResources(this.ManikinMicVolumeTB, "ManikinMicVolumeTB");
            this.ManikinMicVolumeTB.Maximum = 65535;
            this.ManikinMicVolumeTB.Name = "ManikinMicVolumeTB";
            this.ManikinMicVolumeTB.TickFrequency = 10;
            this.ManikinMicVolumeTB.TickStyle = System.Windows.Forms.TickStyle.None;
            this.ManikinMicVolumeTB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ManikinMicVolumeTB_MouseUp);
            // 
            // ManikinMicMuteCheckBox
            // 
            resources.ApplyResources(this.ManikinMicMuteCheckBox, "ManikinMicMuteCheckBox");
            this.ManikinMicMuteCheckBox.Name = "ManikinMicMuteCheckBox";
            this.ManikinMicMuteCheckBox.UseVisualStyleBackColor = true;
            this.ManikinMicMuteCheckBox.CheckedChanged += new System.EventHandler(this.ManikinMicMuteCheckBox_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.NoiseReductionCheckBox);
            this.groupBox1.Controls.Add(this.HighQualityButton);
            this.groupBox1.Controls.Add(this.NormalQualityButton);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // NoiseReductionCheckBox
            // 
            resources.ApplyResources(this.NoiseReductionCheckBox, "NoiseReductionCheckBox");
            this.NoiseReductionCheckBox.Name = "NoiseReductionCheckBox";
            this.NoiseReductionCheckBox.UseVisualStyleBackColor = true;
            this.NoiseReductionCheckBox.CheckedChanged += new System.EventHandler(this.NoiseReductionCheckBox_CheckedChanged);
            // 
            // HighQualityButton
            // 
            resources.ApplyResources(this.HighQualityButton, "HighQualityButton");
            this.HighQualityButton.Name = "HighQualityButton";
            this.HighQualityButton.TabStop = true;
            this.HighQualityButton.UseVisualStyleBackColor = true;
            this.HighQualityButton.CheckedChanged += new System.EventHandler(this.HighQualityButton_CheckedChanged);
            // 
            // NormalQualityButton
            // 
            resources.ApplyResources(this.NormalQualityButton, "NormalQualityButton");
            this.NormalQualityButton.Name = "NormalQualityButton";
            this.NormalQualityButton.TabStop = true;
            this.NormalQualityButton.UseVisualStyleBackColor = true;
            this.NormalQualityButton.CheckedChanged += new System.EventHandler(this.NormalQualityButton_CheckedChanged);
            // 
            // ConfigurationForm
            // 
            this.AcceptButton = this.configurationFormCloseButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.configurationFormCloseButton;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ManikinAudioControlsGroupBox);
            this.Controls.Add(this.InstructorAudioControlsGroupBox);
            this.Controls.Add(this.configurationFormCloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigurationForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigurationForm_FormClosing);
            this.Load += new System.EventHandler(this.ConfigurationForm_Load);
            this.InstructorAudioControlsGroupBox.ResumeLayout(false);
            this.InstructorLayoutPanel.ResumeLayout(false);
            this.InstructorOtherSettingsGB.ResumeLayout(false);
            this.InstructorOtherSettingsGB.PerformLayout();
            this.MainVolumeGB.ResumeLayout(false);
            this.MainVolumeGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InstructorSpeakerVolumeTB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InstructorMicVolumeTB)).EndInit();
            this.InstructorMicAutoMuteGB.ResumeLayout(false);
            this.InstructorMicAutoMuteGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InstructorMicAutoMuteThresholdTB)).EndInit();
            this.ManikinAudioControlsGroupBox.ResumeLayout(false);
            this.ManikinFlowLayoutPanel.ResumeLayout(false);
            this.ManikinOtherSettingsGroupBox.ResumeLayout(false);
            this.ManikinOtherSettingsGroupBox.PerformLayout();
            this.ManikinMainVolume.ResumeLayout(false);
            this.ManikinMainVolume.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ManikinSpeakerVolumeTB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ManikinMicVolumeTB)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button configurationFormCloseButton;
        private System.Windows.Forms.GroupBox InstructorAudioControlsGroupBox;
        private System.Windows.Forms.GroupBox ManikinAudioControlsGroupBox;
        private System.Windows.Forms.GroupBox ManikinMainVolume;
        private System.Windows.Forms.Label ManikinMicVolumeLabel;
        private System.Windows.Forms.Label ManikinSpeakerVolumeLabel;
        public  System.Windows.Forms.TrackBar ManikinSpeakerVolumeTB;
        public  System.Windows.Forms.CheckBox ManikinSpeakerMuteCheckBox;
        public System.Windows.Forms.TrackBar ManikinMicVolumeTB;
        public System.Windows.Forms.CheckBox ManikinMicMuteCheckBox;
        private System.Windows.Forms.GroupBox ManikinOtherSettingsGroupBox;
        public System.Windows.Forms.CheckBox ManikinEchoCancellerCheckBox;
        private System.Windows.Forms.GroupBox MainVolumeGB;
        private System.Windows.Forms.Label InstructorMicVolumeLabel;
        private System.Windows.Forms.Label InstructorSpeakerVolumeLabel;
        public System.Windows.Forms.TrackBar InstructorSpeakerVolumeTB;
        public System.Windows.Forms.CheckBox InstructorSpeakerMuteCheckBox;
        public System.Windows.Forms.TrackBar InstructorMicVolumeTB;
        public System.Windows.Forms.CheckBox InstructorMicMuteCheckBox;
        private System.Windows.Forms.GroupBox InstructorMicAutoMuteGB;
        private System.Windows.Forms.Label MicAutoMuteLevelLabel;
        public System.Windows.Forms.TrackBar InstructorMicAutoMuteThresholdTB;
        private System.Windows.Forms.GroupBox InstructorOtherSettingsGB;
        public System.Windows.Forms.CheckBox InstructorAutoMuteSpeakerCheckBox;
        public System.Windows.Forms.CheckBox InstructorHeadsetCheckBox;
        public System.Windows.Forms.CheckBox InstructorAutoMuteMicCheckBox;
        private System.Windows.Forms.FlowLayoutPanel InstructorLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel ManikinFlowLayoutPanel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton HighQualityButton;
        private System.Windows.Forms.RadioButton NormalQualityButton;
        private System.Windows.Forms.CheckBox NoiseReductionCheckBox;
    }
}
