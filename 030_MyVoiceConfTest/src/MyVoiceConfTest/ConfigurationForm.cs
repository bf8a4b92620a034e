/*
 * Instructor microphone and speaker controls forward their changes to the owning main form, and
 * the auto-mute boxes and threshold slider write straight to the voice manager. Manikin controls
 * send updates through the ConfigManager singleton. Updates coming back arrive through three
 * delegates registered in the constructor; each checks InvokeRequired and re-runs itself on the UI
 * thread before touching a control. Closing only hides the dialog, so one instance keeps its
 * control state and its registered delegates for its whole life. The manikin mute boxes save the
 * slider value in a field when checked and put it back when unchecked.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using VoiceConf;
using VoiceConfTypes;

namespace MyVoiceConfTest
{
    public partial class ConfigurationForm : Form
    {
        /// <summary>
        /// Owning form that receives the instructor-side changes and exposes the voice manager as
        /// vM.
        /// </summary>
        private VoiceConferenceForm mainForm;
        /// <summary>
        /// Set once in the constructor from ConfigManager.sGet() and used by every manikin-side
        /// handler.
        /// </summary>
        private VoiceConf.ConfigManager CM;
        /// <summary>
        /// Slider values saved when a manikin mute box is checked and restored when it is
        /// unchecked. They start at 0, so unchecking before any mute sets the slider to 0.
        /// </summary>
        private int currentManikinMicVol = 0;
        private int currentManikinSpeakerVol = 0;

        /// <summary>
        /// Matches ChangeEchoCancellerChecked so that method can re-invoke itself on the UI thread.
        /// </summary>
        private delegate void setCheckedDelegate(bool check);

        /// <summary>
        /// InitializeComponent must run before the threshold slider is set or any delegate is
        /// registered, because both touch controls.
        /// </summary>
        public ConfigurationForm(VoiceConferenceForm form)
        {
            mainForm = form;
            InitializeComponent();
            CM = ConfigManager.sGet();

            // This fires muteMicThresholdTrackBar_ValueChanged if the value differs from the
            // designer's 300, which writes the same value back to VoiceManager. A value outside
            // 0..65535 makes TrackBar throw.
            InstructorMicAutoMuteThresholdTB.Value = VoiceManager.sGet().getMuteMicThresholdLevel();

            CM.setAECsettingChangeDelegate(new ConfigManager.ChangeEchoCancellerState(ChangeEchoCancellerChecked));
            CM.setVolumeLevelChangeDelegate(manikinVolumeChanged);
            CM.setManikinNoiseReductionChangeDelegate(manikinNoiseReductionChanged);
        }

        /// <summary>
        /// The echo-canceller group stays visible on the manikin side, or when
        /// ConfigManager.useEchoCancellation is set.
        /// </summary>
        private void ConfigurationForm_Load(object sender, EventArgs e)
        {
            if ((!VoiceManager.sGet().mIsManikin) && (ConfigManager.useEchoCancellation == false))
            {
                ManikinOtherSettingsGroupBox.Visible = false;
            }

            if (VoiceManager.sGet().muteManikinAudioWhenSpeaking)
            {
                InstructorMicAutoMuteGB.Visible = false;
                InstructorOtherSettingsGB.Visible = false;
            }
            // Syncs the noise-reduction box with the stored setting. If the box changes, its
            // CheckedChanged handler sends that same setting back out.
            manikinNoiseReductionChanged();
        }
            

        /**
         * Incoming Volume Control events from the MainGUI
         **/
        #region MainGUI Controls

        /**
         * Toggle microphone input
         * 
         * @param   sender  system supplied object that raised the event.
         * @param   e       system supplied event arguments.
         */
        private void muteMicrophoneCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            mainForm.muteMicrophoneCheckBox_CheckedChanged();
        }

        /**
         * Mute incoming audio input
         * 
         * @param   sender  system supplied object that raised the event.
         * @param   e       system supplied event arguments.
         */
        private void muteSpeakerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Passes the box's state, so true mutes and false unmutes the instructor speaker.
            if (InstructorSpeakerMuteCheckBox.Checked)
            {
                mainForm.InstructorSpeakerMute(true);
            }
            else
            {
                mainForm.InstructorSpeakerMute(false);
            }
        }

        /**
         * update microphone volume
         * 
         * @param   sender  system supplied object that raised the event.
         * @param   e       system supplied event arguments.
         */
        public void trkMicVolume_Scroll(object sender, EventArgs e)
        {
            // Passes this dialog's track bar as sender to the main form's handler.
            mainForm.trkMicVolume_Scroll(sender, e);
        }

        /**
         * update incoming audio input volume
         * 
         * @param   sender  system supplied object that raised the event.
         * @param   e       system supplied event arguments.
         */
        private void trkSpeakerVolume_Scroll(object sender, EventArgs e)
        {
            mainForm.trkSpeakerVolume_Scroll(sender, e);
        }
        #endregion

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button being cleared and the one being set, so only
            // the now-checked button changes the codec.
            if (((RadioButton)sender).Checked)
                mainForm.vM.SetCodec(SoundFormatterType.atSuperHighQuality);
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
                mainForm.vM.SetCodec(SoundFormatterType.atStandardQuality);
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
                mainForm.vM.SetCodec(SoundFormatterType.atLowQuality);
        }

        private void ConfigurationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close and hiding keeps the instance, its delegates and its control
            // values alive for the next time it is shown.
            e.Cancel = true;
            Hide();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Hides without closing, like FormClosing; this button is also the dialog's Accept and
            // Cancel button.
            Hide();
        }

        public void autoMuteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The flag mirrors the box exactly; it is also cleared when
            // headsetCheckBox_CheckedChanged unchecks the box.
            if (InstructorAutoMuteMicCheckBox.Checked)
            { 
                // turn auto mic mute ON
                mainForm.vM.useAutoMicMute = true;
            } 
            else
            {
                // turn auto mic mute Off
                mainForm.vM.useAutoMicMute = false;
            }

        }

        private void autoMuteSpeakerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (InstructorAutoMuteSpeakerCheckBox.Checked)
            {
                // turn auto speaker mute ON
                mainForm.vM.useAutoSpeakerMute = true;
            } 
            else
            {
                // turn auto speaker mute Off
                mainForm.vM.useAutoSpeakerMute = false;
                if (InstructorHeadsetCheckBox.Checked)
                {
                    mainForm.configForm.InstructorAutoMuteSpeakerCheckBox.Checked = false;
                }

            }
        }


        private void headsetCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the headset first unchecks both auto-mute boxes, which runs their
            // handlers and clears both flags on vM, and then disables them until the headset box
            // is checked again.
            if (!InstructorHeadsetCheckBox.Checked)
            {
                InstructorAutoMuteSpeakerCheckBox.Checked = false;
                InstructorAutoMuteMicCheckBox.Checked = false;
                InstructorAutoMuteSpeakerCheckBox.Enabled = false;
                InstructorAutoMuteMicCheckBox.Enabled = false;
            }
            else
            {
                InstructorAutoMuteSpeakerCheckBox.Enabled = true;
                InstructorAutoMuteMicCheckBox.Enabled = true;
            }

        }

        private void muteMicThresholdTrackBar_ValueChanged(object sender, EventArgs e)
        {
            // Fires on every value change, including programmatic ones such as the constructor's.
            VoiceManager.sGet().setMuteMicThresholdLevel(InstructorMicAutoMuteThresholdTB.Value);
        }


        private void ManikinEchoCancellerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            
            // Comparing with AECconfigSetting means a box value that already matches the stored
            // setting sends nothing. The stored setting is updated right after each send so the
            // two stay equal.
            if (ManikinEchoCancellerCheckBox.Checked == true && CM.AECconfigSetting == false)
            {
                CM.sendConfigUpdate(EchoCancellerOperation.ON); //Send ON message to other participant.
                CM.AECconfigSetting = true;

                // Only the manikin side applies the echo-canceller change locally; the other side
                // only sends the message.
                if (mainForm.vM.mIsManikin)
                {
                    mainForm.vM.changeAECState(true);
                }
                

            }
            else if (ManikinEchoCancellerCheckBox.Checked == false && CM.AECconfigSetting == true)
            {
                CM.sendConfigUpdate(EchoCancellerOperation.OFF); //Send OFF message to other participant.
                CM.AECconfigSetting = false;

                if (mainForm.vM.mIsManikin)
                {
                    mainForm.vM.changeAECState(false);
                }
                
            }
            
        }

        /// <summary>
        /// Called through the delegate registered with ConfigManager. Invoke blocks the calling
        /// thread until the UI thread has set the box, and setting it runs
        /// ManikinEchoCancellerCheckBox_CheckedChanged.
        /// </summary>
        public void ChangeEchoCancellerChecked(bool check)
        {
            if (this.InvokeRequired)
            {
                setCheckedDelegate method = new setCheckedDelegate(ChangeEchoCancellerChecked);
                object[] param = { check };
                Invoke(method, param);
                return;
            }
            ManikinEchoCancellerCheckBox.Checked = check;
        }

        private void ManikinMicVolumeTB_MouseUp(object sender, MouseEventArgs e)
        {
            // Handled on MouseUp, so one update is sent when the thumb is released rather than one
            // per scroll step. If muted, an unmute is sent first: releasing at 30000 while muted
            // sends MIC_UNMUTE with 0, then MIC_CHANGE with 30000.
            if (ManikinMicMuteCheckBox.Checked == true)
            {
                CM.sendConfigUpdate(VolumeOperations.MIC_UNMUTE, 0);
                ManikinMicMuteCheckBox.CheckedChanged -= ManikinMicMuteCheckBox_CheckedChanged;
                ManikinMicMuteCheckBox.Checked = false;
                ManikinMicMuteCheckBox.CheckedChanged += ManikinMicMuteCheckBox_CheckedChanged;
            }
            CM.sendConfigUpdate(VolumeOperations.MIC_CHANGE, (uint)ManikinMicVolumeTB.Value);
            ManikinMicMuteCheckBox.Checked = false;
            
        }

        private void ManikinSpeakerVolumeTB_MouseUp(object sender, MouseEventArgs e)
        {
            // Same sequence as the microphone slider, using the speaker operations.
            if(ManikinSpeakerMuteCheckBox.Checked == true)
            {
                CM.sendConfigUpdate(VolumeOperations.SPEAKER_UNMUTE, 0);
                ManikinSpeakerMuteCheckBox.CheckedChanged -= ManikinSpeakerMuteCheckBox_CheckedChanged;
                ManikinSpeakerMuteCheckBox.Checked = false;
                ManikinSpeakerMuteCheckBox.CheckedChanged += ManikinSpeakerMuteCheckBox_CheckedChanged;
            }
            CM.sendConfigUpdate(VolumeOperations.SPEAKER_CHANGE, (uint)ManikinSpeakerVolumeTB.Value);
            ManikinSpeakerMuteCheckBox.Checked = false;
        }

        private void ManikinMicMuteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (ManikinMicMuteCheckBox.Checked == true)
            {
                CM.sendConfigUpdate(VolumeOperations.MIC_MUTE, 0);
                // The value is saved before the slider is zeroed, so unchecking can restore it.
                currentManikinMicVol = ManikinMicVolumeTB.Value;
                ManikinMicVolumeTB.Value = 0;
            }
            else
            {
                CM.sendConfigUpdate(VolumeOperations.MIC_UNMUTE, 0);
                ManikinMicVolumeTB.Value = currentManikinMicVol;
            }
            
        }

        private void ManikinSpeakerMuteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (ManikinSpeakerMuteCheckBox.Checked == true)
            {
                // Same save-then-zero as the microphone mute, kept in currentManikinSpeakerVol.
                CM.sendConfigUpdate(VolumeOperations.SPEAKER_MUTE, 0);
                currentManikinSpeakerVol = ManikinSpeakerVolumeTB.Value;
                ManikinSpeakerVolumeTB.Value = 0;
            }
            else
            {
                CM.sendConfigUpdate(VolumeOperations.SPEAKER_UNMUTE, 0);
                ManikinSpeakerVolumeTB.Value = currentManikinSpeakerVol;
            }
            
        }

        /// <summary>
        /// Matches manikinVolumeChanged so it can be re-invoked on the UI thread with both
        /// arguments.
        /// </summary>
        private delegate void volumeChangedHandler(VoiceConf.VolumeOperations op, UInt32 volume);

        public void manikinVolumeChanged(VoiceConf.VolumeOperations op, UInt32 volume)
        {
            if (this.InvokeRequired)
            {
                volumeChangedHandler method = new volumeChangedHandler(manikinVolumeChanged);
                object[] param = { op, volume };
                Invoke(method, param);
                return;
            }

            // Both the VOLUME and CHANGE operations set the slider. A programmatic Value change
            // raises no MouseUp, so nothing is sent back. The volume must fit 0..65535 after the
            // int cast, or TrackBar throws.
            switch (op)
            {
                case (VoiceConf.VolumeOperations.MIC_VOLUME):
                case (VoiceConf.VolumeOperations.MIC_CHANGE):
                    ManikinMicVolumeTB.Value = (int)volume;
                    break;
                case (VoiceConf.VolumeOperations.SPEAKER_VOLUME):
                case (VoiceConf.VolumeOperations.SPEAKER_CHANGE):
                    ManikinSpeakerVolumeTB.Value = (int)volume;
                    break;
                default:
                    // Unrecognised operations are only logged; no control changes.
                    VoiceManager.log.Error("ConfigurationForm: manikinVolumeChanged received unknown op-value");
                    break;
            }
        }

        private void NormalQualityButton_CheckedChanged(object sender, EventArgs e)
        {
            // The code checks the button state because leaving this button also fires the handler,
            // and only the newly checked button should send its sample rate and buffer size.
            if (NormalQualityButton.Checked == true)
                CM.sendSoundQualityConfigUpdate(ConfigManager.NormalSampleRate, ConfigManager.NormalBufferSize);
        }

        private void HighQualityButton_CheckedChanged(object sender, EventArgs e)
        {
            if (HighQualityButton.Checked == true)
                CM.sendSoundQualityConfigUpdate(ConfigManager.HighQualitySampleRate, ConfigManager.HighQualityBufferSize);
        }

        /// <summary>
        /// The handlers are removed while the buttons are set, so applying a quality received from
        /// elsewhere sends no update back. Any string other than SoundQuality.HIGH selects normal
        /// quality.
        /// </summary>
        public void setSoundQuality(string soundQuality)
        {
            HighQualityButton.CheckedChanged -= HighQualityButton_CheckedChanged;
            NormalQualityButton.CheckedChanged -= NormalQualityButton_CheckedChanged;

            if (soundQuality == SoundQuality.HIGH)
                HighQualityButton.Checked = true;
            else
                NormalQualityButton.Checked = true;

            HighQualityButton.CheckedChanged += HighQualityButton_CheckedChanged;
            NormalQualityButton.CheckedChanged += NormalQualityButton_CheckedChanged;
        }

        private void NoiseReductionCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if(NoiseReductionCheckBox.Checked == true)
            {
                // The stored setting is updated before the send. The on/off state travels as 1 or
                // 0 under the single NOISE_REDUCTION_ON operation.
                CM.ManikinNoiseReductionSetting = true;
                CM.sendConfigUpdate(VolumeOperations.NOISE_REDUCTION_ON, 1);
            }
            else
            {
                CM.ManikinNoiseReductionSetting = false;
                CM.sendConfigUpdate(VolumeOperations.NOISE_REDUCTION_ON, 0);
            }
                
        }

        /// <summary>
        /// Takes no argument and reads the current setting from ConfigManager, so both the delegate
        /// callback and the Load handler use it.
        /// </summary>
        private void manikinNoiseReductionChanged()
        {
            if (this.InvokeRequired)
            {
                Invoke(new MethodInvoker(manikinNoiseReductionChanged));
                return;
            }
            NoiseReductionCheckBox.Checked = ConfigManager.sGet().ManikinNoiseReductionSetting;
        }

    }
}
