/*
 * Runs the main MDI window of the voice conference tool. It hosts one child window per audio
 * channel, with a buttons window stacked beneath them, and keeps these windows in step with
 * VoiceManager. The manager reports instructor, manikin, channel and GUI changes through four
 * delegates. Their handlers move the work onto the UI thread and compare the new state with the
 * lists shown last, opening or closing channel windows as needed. Channel windows are laid out top
 * to bottom and get F5 to F12 hotkeys by channel number; volume and mute controls on the
 * configuration form are driven from here. A five-second timer probes named system events to see
 * when a channel's line is up, and closing the form stops channels, statistics and the manager
 * before the application exits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using VoiceConfTypes;
using VoiceConf;
using System.Globalization;

namespace MyVoiceConfTest
{
    public class VoiceConferenceForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configurationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem configurationsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem configurationsToolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem menuItemAboutLANVIVIACommunicationCentre;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem selectDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectManuallyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;

        /// <summary>
        /// Shared VoiceManager singleton. It is set to null during FormClosing, so code reached
        /// after closing must not rely on it.
        /// </summary>
        public VoiceManager vM;
        ConfigManager CM;
        public DebugForm debugForm;
        public ConfigurationForm configForm;
        public AddAttendeesForm attendeesForm;
        private ButtonsForm m_ButtonsForm;
        /// <summary>
        /// Instructor names shown at the last refresh. displayAttendees compares this list with the
        /// manager's current list to find who has left.
        /// </summary>
        private ArrayList mGuiInstructorList = new ArrayList();
        /// <summary>
        /// Manikin names that have a channel window. refreshManikinList compares this list with the
        /// manager's list to decide which windows to open or close.
        /// </summary>
        private ArrayList mGuiManikinList = new ArrayList();
        /// <summary>
        /// Layout anchors. The last created channel decides where the next channel window and the
        /// buttons window go, and the first one is the reference for the scroll check.
        /// </summary>
        private ChannelForm m_firstCreatedChannel = null, m_lastCreatedChannel = null;
        /// <summary>
        /// Last result of ScrollsEnabled. ScrollsEnabledChanged is raised only when this value
        /// flips.
        /// </summary>
        private bool m_ScrollIsEnabled = false;
        public delegate void ScrollsEnabledChangedHandler();
        public event ScrollsEnabledChangedHandler ScrollsEnabledChanged;
        /// <summary>
        /// Indexed by channel number, so channel 0 uses F5 and channel 7 uses F12. The "(Fn)" label
        /// text is built separately as number + 5.
        /// </summary>
        private Keys[] hotkeys = new Keys[] { Keys.F5, Keys.F6, Keys.F7, Keys.F8, Keys.F9,
                                              Keys.F10, Keys.F11, Keys.F12 }; 
        private statisticsForm StatisticsForm = null;
        /// <summary>
        /// These four callbacks run only on the UI thread. The listenFor* methods Invoke them from
        /// the manager's notifications, and the Shown handler calls them directly once.
        /// </summary>
        private VoiceConfTypes.Delegates.GUICallback refreshInstructorListCallback;
        private VoiceConfTypes.Delegates.GUICallback refreshManikinListCallback;
        private VoiceConfTypes.Delegates.GUICallback updateGuiCallback;
        private VoiceConfTypes.Delegates.GUICallback updateChannelsCallback;
        private WaveLib.MixerLib.Speaker masterSpeaker;
        private WaveLib.MixerLib.MicPhone masterMicrophone;
        /// <summary>
        /// Stays false unless the configuration supplies a value.
        /// </summary>
        private bool showStatistics = false;
        /// <summary>
        /// Polls every five seconds whether each channel's named event exists. It is stopped first
        /// in FormClosing.
        /// </summary>
        private System.Windows.Forms.Timer checkIAConnectedTimer;
        public static log4net.ILog log = log4net.LogManager.GetLogger("MyVoiceConfTest.VoiceConferenceForm");

        /// <summary>
        /// Disposes the designer components only when called with disposing set to true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu strip with the options and help menus and wires their click handlers;
        /// texts, sizes and layout come from the form's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VoiceConferenceForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.optionsToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationsToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.selectDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.connectManuallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAboutLANVIVIACommunicationCentre = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem2,
            this.helpToolStripMenuItem3});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // optionsToolStripMenuItem2
            // 
            this.optionsToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configurationsToolStripMenuItem2,
            this.selectDeviceToolStripMenuItem,
            this.toolStripSeparator2,
            this.connectManuallyToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem2,
            this.debugToolStripMenuItem});
            this.optionsToolStripMenuItem2.Name = "optionsToolStripMenuItem2";
            resources.ApplyResources(this.optionsToolStripMenuItem2, "optionsToolStripMenuItem2");
            // 
            // configurationsToolStripMenuItem2
            // 
            this.configurationsToolStripMenuItem2.Name = "configurationsToolStripMenuItem2";
            resources.ApplyResources(this.configurationsToolStripMenuItem2, "configurationsToolStripMenuItem2");
            this.configurationsToolStripMenuItem2.Click += new System.EventHandler(this.configurationsToolStripMenuItem2_Click);
            // 
            // selectDeviceToolStripMenuItem
            // 
            this.selectDeviceToolStripMenuItem.Name = "selectDeviceToolStripMenuItem";
            resources.ApplyResources(this.selectDeviceToolStripMenuItem, "selectDeviceToolStripMenuItem");
            this.selectDeviceToolStripMenuItem.Click += new System.EventHandler(this.selectDeviceToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // connectManuallyToolStripMenuItem
            // 
            this.connectManuallyToolStripMenuItem.Name = "connectManuallyToolStripMenuItem";
            resources.ApplyResources(this.connectManuallyToolStripMenuItem, "connectManuallyToolStripMenuItem");
            this.connectManuallyToolStripMenuItem.Click += new System.EventHandler(this.connectManuallyToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // exitToolStripMenuItem2
            // 
            this.exitToolStripMenuItem2.Name = "exitToolStripMenuItem2";
            resources.ApplyResources(this.exitToolStripMenuItem2, "exitToolStripMenuItem2");
            this.exitToolStripMenuItem2.Click += new System.EventHandler(this.exitToolStripMenuItem2_Click);
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            resources.ApplyResources(this.debugToolStripMenuItem, "debugToolStripMenuItem");
            this.debugToolStripMenuItem.Click += new System.EventHandler(this.debugToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem3
            // 
            this.helpToolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem4,
            this.menuItemAboutLANVIVIACommunicationCentre});
            this.helpToolStripMenuItem3.Name = "helpToolStripMenuItem3";
            resources.ApplyResources(this.helpToolStripMenuItem3, "helpToolStripMenuItem3");
            // 
            // helpToolStripMenuItem4
            // 
            this.helpToolStripMenuItem4.Name = "helpToolStripMenuItem4";
            resources.ApplyResources(this.helpToolStripMenuItem4, "helpToolStripMenuItem4");
            this.helpToolStripMenuItem4.Click += new System.EventHandler(this.helpToolStripMenuItem4_Click);
            // 
            // menuItemAboutLANVIVIACommunicationCentre
            // 
            this.menuItemAboutLANVIVIACommunicationCentre.Name = "menuItemAboutLANVIVIACommunicationCentre";
            resources.ApplyResources(this.menuItemAboutLANVIVIACommunicationCentre, "menuItemAboutLANVIVIACommunicationCentre");
            this.menuItemAboutLANVIVIACommunicationCentre.Click += new System.EventHandler(this.menuItemAboutLANVIVIACommunicationCentre_Click);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // fileToolStripMenuItem1
            // 
            this.fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
            resources.ApplyResources(this.fileToolStripMenuItem1, "fileToolStripMenuItem1");
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            resources.ApplyResources(this.optionsToolStripMenuItem, "optionsToolStripMenuItem");
            // 
            // configurationsToolStripMenuItem
            // 
            this.configurationsToolStripMenuItem.Name = "configurationsToolStripMenuItem";
            resources.ApplyResources(this.configurationsToolStripMenuItem, "configurationsToolStripMenuItem");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            resources.ApplyResources(this.helpToolStripMenuItem1, "helpToolStripMenuItem1");
            // 
            // optionsToolStripMenuItem1
            // 
            this.optionsToolStripMenuItem1.Name = "optionsToolStripMenuItem1";
            resources.ApplyResources(this.optionsToolStripMenuItem1, "optionsToolStripMenuItem1");
            // 
            // configurationsToolStripMenuItem1
            // 
            this.configurationsToolStripMenuItem1.Name = "configurationsToolStripMenuItem1";
            resources.ApplyResources(this.configurationsToolStripMenuItem1, "configurationsToolStripMenuItem1");
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            resources.ApplyResources(this.exitToolStripMenuItem1, "exitToolStripMenuItem1");
            // 
            // helpToolStripMenuItem2
            // 
            this.helpToolStripMenuItem2.Name = "helpToolStripMenuItem2";
            resources.ApplyResources(this.helpToolStripMenuItem2, "helpToolStripMenuItem2");
            // 
            // VoiceConferenceForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.CausesValidation = false;
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "VoiceConferenceForm";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Shown += new System.EventHandler(this.VoiceConferenceForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VoiceConferenceForm_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public VoiceConferenceForm()
        {
            // Stored in the static before the manager and the child forms are created below.
            VoiceManager.VoiceConfForm = this;
            InitializeComponent();
            // Both managers are process-wide instances taken through sGet, so other forms see the
            // same state.
            this.CM = ConfigManager.sGet();
            this.vM = VoiceManager.sGet();
            // Device changes may come from another thread; the handlers marshal themselves onto
            // the UI thread.
            this.vM.getDeviceConfiguration().addInputDeviceChangeHandler(new DeviceChangedHandler(inputDeviceChanged));
            this.vM.getDeviceConfiguration().addOutputDeviceChangeHandler(new DeviceChangedHandler(outputDeviceChanged));
            this.CM.soundQualityChange += new ConfigManager.SoundQualityChangedHandler(soundQualityChanged);
            string sShowStatistics = ConfigManager.ShowStatistics;
            // With no configured value the statistics window stays hidden. A value other than
            // "true" or "false" makes Boolean.Parse throw, and the constructor throws with it.
            if (sShowStatistics != null)
            {
                showStatistics = Boolean.Parse(sShowStatistics);
            }
            if (showStatistics)
            {
                this.StatisticsForm = new statisticsForm(this.vM);
                this.StatisticsForm.Show();
            }
            
            
            // The buttons window is an MDI child too. Layout and scroll code therefore subtract
            // one from the MdiChildren count to get the number of channels.
            this.m_ButtonsForm = new MyVoiceConfTest.ButtonsForm(this);
            this.m_ButtonsForm.MdiParent = this;
            this.m_ButtonsForm.Show();
            // No channel exists yet, so this resolves to (0,0).
            this.m_ButtonsForm.Location = this.getEmptyChannelLocation();

            this.masterSpeaker = this.vM.masterSpeaker;
            this.masterMicrophone = this.vM.Mic;
            // configForm must exist before initVolumes and before the manikin branch, because both
            // write to its controls.
            this.configForm = new ConfigurationForm(this);
            this.attendeesForm = new AddAttendeesForm(this);

            if (ConfigManager.showDebugForm)
            {
                this.debugForm = new DebugForm(this);
                this.debugForm.Show();
            }

            debugToolStripMenuItem.Visible = ConfigManager.enableDebugToolStripMenuItem;

            initVolumes();
            // A manikin gets exactly one channel, named after its own machine and marked as not
            // private, and cannot open more because the buttons window is hidden and disabled.
            if (vM.mIsManikin)
            {
                this.Text = this.Text + " - " + Translator.resTranslate("Manikin");
                this.configForm.InstructorHeadsetCheckBox.Checked = true; // default turn on headphone for manikin.
                createChannelWindow(false, VoiceConf.VoiceManager.sGet().localMachineName, null, false);
                this.m_ButtonsForm.Visible = false;
                this.m_ButtonsForm.Enabled = false;
            }
            else
            {
                this.Text = this.Text + " - " + Translator.resTranslate("Instructor");
            }

            // The manager delegates are registered first, but the GUI callbacks they Invoke are
            // assigned only on the lines below. Both happen before startNetwork, so network events
            // find them set.
            this.vM.setInstructorConnectionDelegate(new VoiceConfTypes.Delegates.DisplayNewConnectionsCallback(this.listenForInstructorUpdates));
            this.vM.setManikinConnectionDelegate(new VoiceConfTypes.Delegates.DisplayNewConnectionsCallback(this.listenForManikinUpdates));
            this.vM.setGuiUpdateDelegate(new VoiceConfTypes.Delegates.DisplayNewConnectionsCallback(this.listenForGuiUpdate));
            this.vM.setChannelUpdateDelegate(new VoiceConfTypes.Delegates.DisplayNewConnectionsCallback(this.listenForChannelUpdates));
            this.refreshInstructorListCallback += new VoiceConfTypes.Delegates.GUICallback(this.displayAttendees);
            this.refreshManikinListCallback += new VoiceConfTypes.Delegates.GUICallback(this.refreshManikinList);
            this.updateGuiCallback += new VoiceConfTypes.Delegates.GUICallback(updateGui);
            this.updateChannelsCallback += new VoiceConfTypes.Delegates.GUICallback(this.updateChannels);

            // Order: the network starts, the stored sound quality is pushed to the configuration
            // form, and then playback begins.
            this.vM.startNetwork();
            this.configForm.setSoundQuality(CM.SoundQualitySetting);
            this.vM.startPlaying();

            // Static event from a global keyboard hook. Hotkeys reach this form even when it is
            // not focused.
            KeyboardListener.s_KeyEventHandler += new System.EventHandler(hotKeyEventHandler);
         

            // Let's check on some regular intervals if the AppInfinity (IA) is connected
            // When the IA is connected we need to inform some that the line is up
            checkIAConnectedTimer = new System.Windows.Forms.Timer();
            checkIAConnectedTimer.Interval = 5000; // 5 seconds
            checkIAConnectedTimer.Tick += new EventHandler(checkIAConnectedTimer_Tick);
            checkIAConnectedTimer.Start();
        }

        // Let's check on some regular intervals if the AppInfinity (IA) is connected
        // When the IA is connected we need to inform some that the line is up
        void checkIAConnectedTimer_Tick(object sender, EventArgs e)
        {
            // Each channel is judged on its own; the flag is recomputed for every form in the
            // loop.
            bool iAConnected = false;
            // Only instructors probe; on a manikin the timer ticks but does nothing.
            if (!vM.mIsManikin)
            {
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm is ChannelForm)
                    {
                        ChannelForm cForm = (ChannelForm)frm;
                        string cName = cForm.getChannelName();
                        try
                        {
                            // The named event exists only while another process holds it open.
                            // Success counts as connected, and the handle is closed at once so
                            // this probe keeps nothing alive.
                            System.Threading.EventWaitHandle mEvent =
                                System.Threading.EventWaitHandle.OpenExisting(cName);
                            mEvent.Close();
                            iAConnected = true;
                        }
                        catch (System.Threading.WaitHandleCannotBeOpenedException)
                        {
                            iAConnected = false;
                        }
                        // Acts only on a change. Losing the connection just clears the flag, while
                        // gaining it also turns the channel on.
                        if (cForm.IAConnected != iAConnected)
                        { // Connection to IA changed, so need to update GUI
                            cForm.IAConnected = iAConnected;
                            if (cForm.IAConnected)
                            { cForm.turnOnChannel(); /* Need to call this here to produce a valid SoundBuffer for us to play */ }
                        }
                    }
                }
            }
        }

        private void hotKeyEventHandler(object sender, EventArgs e)
        {
            // WM_KEYDOWN is the standard Windows key-down message; key-up and other messages fall
            // through unhandled.
            const uint WM_KEYDOWN = 0x0100;
            UInt16 nShowStatisticsKey = (UInt16)Keys.F4;
            UInt16 nShowConnectionsKey = (UInt16)Keys.F3;
            UInt16 nShowHelpKey = (UInt16)Keys.F1;

            // The listener is expected to pass UniversalKeyEventArgs carrying the raw message and
            // key code.
            KeyboardListener.UniversalKeyEventArgs args = (KeyboardListener.UniversalKeyEventArgs)e;

            if (args.m_Msg == WM_KEYDOWN)
            {
                // The modifiers must be exactly Control. Ctrl+Shift+F4 does not match here, falls
                // to the else branch, is not F1 and does nothing.
                if (Control.ModifierKeys == Keys.Control)
                {
                    if (args.m_Key == nShowStatisticsKey)
                    {
                        vM.dumpConnectionStatusInfo();          // Dump statistics in log file
                    }
                    if (args.m_Key == nShowConnectionsKey)
                    {
                        vM.forceDisplayManikinConnections();
                    }
                }
                else if (args.m_Key == nShowHelpKey)
                {
                    // F1 opens help only when Control is not the sole modifier held.
                    this.ShowHelp();
                }
            }
        }

        private void listenForInstructorUpdates()
        {
            // Invoke blocks the calling thread until the UI thread has refreshed the list. It
            // throws InvalidOperationException while the window handle does not exist, before
            // Shown or after closing, and that update is then dropped.
            try { this.Invoke(refreshInstructorListCallback); }
            catch (InvalidOperationException) { } 
        }

        private void listenForManikinUpdates()
        {
            try { this.Invoke(refreshManikinListCallback); }
            catch (InvalidOperationException) { }
            
        }

        private void listenForChannelUpdates()
        {
            try { this.Invoke(updateChannelsCallback); }
            catch (InvalidOperationException) { }
        }

        private void listenForGuiUpdate()
        {
            try { this.Invoke(updateGuiCallback); }
            catch (InvalidOperationException) { }
        }

        private void updateGui()
        {
            // Each checkbox is assigned only when it disagrees with the device state, so an
            // already matching box is never touched.
            if (this.vM.isSpeakerMuted() && !this.configForm.InstructorAutoMuteSpeakerCheckBox.Checked)
            {
                this.configForm.InstructorAutoMuteSpeakerCheckBox.Checked = true;
            }
            else if (!this.vM.isSpeakerMuted() && this.configForm.InstructorAutoMuteSpeakerCheckBox.Checked)
            {
                this.configForm.InstructorAutoMuteSpeakerCheckBox.Checked = false;
            }

            // The microphone state is read from the master microphone object, while the speaker
            // state comes from the manager.
            if (this.masterMicrophone.isMicMuted && !this.configForm.InstructorAutoMuteMicCheckBox.Checked)
            {
                this.configForm.InstructorAutoMuteMicCheckBox.Checked = true;
            }
            else if (!this.masterMicrophone.isMicMuted && this.configForm.InstructorAutoMuteMicCheckBox.Checked)
            {
                this.configForm.InstructorAutoMuteMicCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// This is a flawed implementation. We should send two messages directly to each GUI Channel doner
        /// when AppInstructor and AppManikin respectively switches speak on/off in a channel
        /// </summary>
        /// <param name="onlyActiveChannel"></param>
        public void turnOffChannelSpeakMode( bool onlyActiveChannel )
        {
            // With onlyActiveChannel the first form whose name equals the manager's active channel
            // gets noSpeak and the loop ends; otherwise every channel form is turned off.
            foreach (Form frm in this.MdiChildren)
            {
                if (frm is ChannelForm)
                {
                    ChannelForm cForm = (ChannelForm)frm;
                    if (onlyActiveChannel)
                    {
                        if (cForm.getChannelName() == vM.getActiveChannel())
                        {
                            cForm.noSpeak();
                            return;
                        }
                    }
                    else
                    {
                        cForm.turnOffChannel();
                    }
                }
            }
        }

        private void updateChannels()
        {
            // Children are captured once. Windows created inside this loop are not rechecked,
            // which cannot matter because dictionary keys are unique.
            Form[] children = this.MdiChildren;
            // Iterates over a copy, so the loop is not disturbed if the manager's channel map
            // changes while windows are being created.
            foreach (KeyValuePair<String, Dictionary<string, Attendee>> nameAndAttendee in new Dictionary<string, Dictionary<string, Attendee>>(vM.getChannels()))
            {
                String cName = nameAndAttendee.Key;
                bool exists = false;
                Dictionary<string, Attendee> attendee = nameAndAttendee.Value;
                foreach (Form frm in children)
                {
                    if (frm is ChannelForm)
                    {
                        ChannelForm cForm = (ChannelForm)frm;
                        if (cForm.getChannelName() == cName)
                        {
                            cForm.setAttendeeListView(attendee);
                            exists = true;
                        }
                    }
                }
                if (!exists)
                {
                    // Any channel the manager knows that has no window yet is opened as a private
                    // instructor channel with its existing attendee map. Because the map is not
                    // null, createChannelWindow does not register the channel again.
                    this.createChannelWindow(true, nameAndAttendee.Key, attendee, false);
                }
            }
        }

        public void displayAttendees()
        {
            // Example: the last list was [A, B] and the manager now reports [B, C]. A is removed
            // from every channel window and the stored list becomes [B, C].
            ArrayList connectedInstructors = this.vM.getConnectedInstructors();
            ArrayList guiInstructorsToRemove = new ArrayList();

            foreach (string guiInstructor in this.mGuiInstructorList)
            {
                if (!connectedInstructors.Contains(guiInstructor))
                {
                    guiInstructorsToRemove.Add(guiInstructor);
                }
            }

            if (guiInstructorsToRemove.Count > 0)
            {
                this.removeDisconnectedInstructors(guiInstructorsToRemove);
            }

            // A manikin shows the connected instructors in its own channel window. An instructor
            // sends the alive instructors to the attendees form instead.
            if (vM.mIsManikin)
            {
                foreach (Form frm in this.MdiChildren)
                {
                    if (frm is ChannelForm)
                    {
                        ChannelForm cForm = (ChannelForm)frm;
                        cForm.setManikinAttendeeListView(connectedInstructors);
                    }
                }
            }
            else
            {
                attendeesForm.displayAttendees(vM.getAliveInstructors());
            }

            // The manager's list replaces the stored one. The next call compares against this
            // exact list.
            this.mGuiInstructorList = connectedInstructors;
        }

       
        private void removeDisconnectedInstructors(ArrayList disconnectedInstructors)
        {
            foreach (Form frm in this.MdiChildren)
            {
                if (frm is ChannelForm)
                {
                    ChannelForm cForm = (ChannelForm)frm;
                    cForm.removeDisconnectedListViewAttendees(disconnectedInstructors);
                }
            }
        }

        private void refreshManikinList()
        {
            // Example: windows exist for [M1, M2] and the manager reports [M2, M3]. M1's channel
            // is closed, a manikin channel window is opened for M3, and the stored list becomes
            // [M2, M3].
            ArrayList tmpGuiManikinList = vM.getConnectedManikins();
            ArrayList deadManikins = new ArrayList();
            foreach (string guiManikin in this.mGuiManikinList)
            {
                if (!tmpGuiManikinList.Contains(guiManikin))
                {
                    deadManikins.Add(guiManikin);
                }
            }

            if (deadManikins.Count > 0)
            {
                this.removeDisconnectedChannels(deadManikins);
            }

            foreach (string manikinName in tmpGuiManikinList)
            {
                if (!this.mGuiManikinList.Contains(manikinName))
                {
                    // Manikin channels are never private and are flagged as connected to a
                    // manikin, which hides their add and close buttons.
                    this.createChannelWindow(false, manikinName, null, true);
                }
            }
            this.mGuiManikinList = tmpGuiManikinList;
        }

        public bool removeDisconnectedChannels( ArrayList disconnectedManikins )
        {
            // Takes the same lock as createChannelWindow and removeChannel, so MdiChildren is not
            // walked while another of them is adding or closing forms.
            lock (this)  // Was triggered by MdiChildren length
            {
                // This undoes the widening done in createChannelWindow. The count is taken before
                // any form closes, so four channel windows plus the buttons window means the
                // fourth channel is about to go.
                if (this.MdiChildren.Length - 1 == 4) //number of forms that are open minus 1, because you shouldn't count the buttonsform.
                {
                    this.Width -= 18; 
                }

                Form[] frmList = this.MdiChildren;

                ChannelForm currChannelForm = null;
                for (int i = 0; i < frmList.Length; i++)
                {
                    if (frmList[i] is ChannelForm)
                    {
                        currChannelForm = (ChannelForm)frmList[i];
                        // Several manikins can be closed in one pass. Each is turned off and
                        // removed from the manager before its window closes.
                        if (disconnectedManikins.Contains(currChannelForm.getChannelName()))
                        {
                            currChannelForm.turnOffChannel();
                            vM.removePrivateChannel(currChannelForm.getChannelName(), currChannelForm.channelNumber);
                            currChannelForm.Close();
                        }
                    }
                }
                // The empty name means the relayout closes nothing further. The result is always
                // true because refreshChannelPositions never returns anything else.
                return refreshChannelPositions(currChannelForm, "");
            }
        }

        // Step1: Send Close message to the ChannelForm
        //   Step2: Make sure events are turned off...    -  Instructor: turnOffChannel();
        //     Step3: Firstly stop listening, allowing an ack to the creator when you're closing -  vM.removePrivateChannel
        //   Step4: Call Close
        //
        public bool removeChannel(string cName)
        {
            lock (this) // Was triggered by MdiChildren length
            {
                if (this.MdiChildren.Length - 1 == 4) //number of forms that are open minus 1, because you shouldn't count the buttonsform.
                {
                    this.Width -= 18;
                }

                Form[] frmList = this.MdiChildren;

                ChannelForm currChannelForm = null;
                for (int i = 0; i < frmList.Length; i++)
                {
                    if (frmList[i] is ChannelForm)
                    {
                        currChannelForm = (ChannelForm)frmList[i];
                        if (cName.Equals(currChannelForm.getChannelName()))
                        {
                            currChannelForm.turnOffChannel();
                            vM.removePrivateChannel(currChannelForm.getChannelName(), currChannelForm.channelNumber);
                            break;
                        }
                    }
                }
                // The close happens after the loop on whichever channel form was examined last,
                // which is the matching one when a match broke the loop.
                currChannelForm.Close();
                // Passing the name makes the relayout close any form still listed under it and
                // leave it out of the stack.
                return refreshChannelPositions(currChannelForm, cName);
            }
        }
        // refresh Channel Position, it won't care removed channel is existing or not.
        private bool refreshChannelPositions(ChannelForm chform, string channelRemoved)
        {
            // Rebuilds the stack from scratch: every remaining channel form is placed directly
            // under the one before it, starting at (0,0), in MdiChildren order. Example: three
            // forms 120 pixels high go to Y = 0, 120 and 240, and the buttons window to Y = 360.
            Form[] frmList = this.MdiChildren;

            // The first channel will be placed at the top of the screen directly underneath the buttons row.
            Point currPosition = new Point(0, 0);
            // The first channel is found again during the walk, so a removed first form does not
            // stay the anchor.
            m_firstCreatedChannel = null;

            frmList = this.MdiChildren;

            int nrOfFormsFound = 0;
            for (int i=0; i < frmList.Length; i++)
            {
                if (frmList[i] is ChannelForm)
                {
                    chform = (ChannelForm)frmList[i];
                    if (m_firstCreatedChannel == null)
                    {
                        m_firstCreatedChannel = chform;
                    }
                    if (chform.m_ChannelName.Equals(channelRemoved))
                    {
                        chform.Close();
                    }
                    else
                    {
                        chform.Location = currPosition;
                        currPosition = new Point(chform.Location.X, chform.Location.Y + chform.Size.Height);

                        // Only the first ten forms kept keep their number and hotkey labels; later
                        // ones have the number label hidden.
                        if (nrOfFormsFound > 9)
                        {
                            chform.channelFormChannelNumberLabel.Visible = false;
                        }
                        else
                        {
                            int chnNumber = chform.channelNumber;
                            chform.channelFormChannelNumberLabel.Text = Translator.resTranslate("ChannelNumber") + (chnNumber + 1).ToString();
                            // The hotkey and labels follow the channel number, not the position.
                            // Channel number 2 gets F7, "(F7)" and the label suffix "3".
                            chform.setHotkey((UInt16)(Keys)hotkeys.GetValue(chnNumber));
                            chform.m_ShortcutLabel.Text = "(F" + (chnNumber + 1 + 4) + ")";
                            chform.SetToolTip(chform.channelFormSpeakOnOffButtonPictureBox, 
                                Translator.resTranslate("Press") + " CTRL+" + chform.m_ShortcutLabel.Text + " " + Translator.resTranslate("ToggleLock"));
                            chform.channelFormChannelNumberLabel.Visible = true;
                            chform.m_ShortcutLabel.Visible = true;
                        }
                        nrOfFormsFound++;
                    }
                }
            }
            // With no channel left the next window starts at (0,0). Otherwise the last form
            // visited becomes the anchor for the buttons window and the next new channel.
            if (nrOfFormsFound == 0)        // None left so reset
            {   m_lastCreatedChannel = null;
            }
            else                            // just use as a normal track
            {   m_lastCreatedChannel = chform;
            }
            this.m_ButtonsForm.Location = getEmptyChannelLocation();
            return true;
        }

        /// <summary>
        /// Returns the point just below the last created channel, or (0,0) when there is none. Both
        /// new channels and the buttons window are placed here.
        /// </summary>
        public Point getEmptyChannelLocation()
        {
            if (m_lastCreatedChannel != null)
            {
                return new Point(m_lastCreatedChannel.Location.X, m_lastCreatedChannel.Location.Y + m_lastCreatedChannel.Size.Height);
            }
            else
            {
                return new Point(0, 0);
            }
        }

        public bool createChannelWindow(
            bool isPrivate, 
            string channelName, 
            Dictionary<string, Attendee> attendees, 
            bool connectedToManikin)
        {
            try
            {
                // A negative number means no slot is free. The user is told the channel cannot be
                // created and nothing changes.
                int availableChannelBeingCreated = this.vM.GetFirstAvailableChannelNumber();

                if (availableChannelBeingCreated < 0)
                {
                    string errorMessage = Translator.resTranslate("Channel") + " " + channelName + " " + Translator.resTranslate("CantCreateDisconnect");
                    MessageBox.Show(errorMessage, Translator.resTranslate("ChannelLimitReached"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // Held while the window is added so the MdiChildren walks in the removal and
                // relayout methods do not overlap this change.
                lock (this) // the this.MdiChildren might get messed up when we close a form.
                {
                    ChannelForm frm = new ChannelForm(this,channelName, availableChannelBeingCreated, connectedToManikin);
                    frm.MdiParent = this;

                    // Example: slot 0 gives the label suffix "1", the F5 hotkey and the text
                    // "(F5)"; slot 3 gives "4", F8 and "(F8)".
                    frm.channelFormChannelNumberLabel.Text = Translator.resTranslate("ChannelNumber") + " "+ (availableChannelBeingCreated + 1).ToString();
                    frm.setHotkey((UInt16)(Keys)hotkeys.GetValue(availableChannelBeingCreated));
                    frm.m_ShortcutLabel.Text = "(F" + (availableChannelBeingCreated + 5) + ")";
                    frm.SetToolTip(frm.channelFormSpeakOnOffButtonPictureBox,
                        Translator.resTranslate("Press") + " CTRL+" + frm.m_ShortcutLabel.Text + " " + Translator.resTranslate("ToggleLock"));

                    frm.channelFormChannelNumberLabel.Visible = true;
                    frm.m_ShortcutLabel.Visible = true;
                    frm.channelFormChannelMembersLabel.Text = Translator.resTranslate("MembersOfChannel") + " " + (availableChannelBeingCreated + 1).ToString() + ":";
                    frm.m_NameLabel.Text = "\"" + channelName + "\"";
                    frm.StartPosition = FormStartPosition.Manual;
                    frm.Location = getEmptyChannelLocation();
                    
                    // The new window becomes the anchor first, so the buttons window moves below
                    // it on the next call.
                    m_lastCreatedChannel = frm;
                    if (m_firstCreatedChannel == null)
                    {
                        m_firstCreatedChannel = frm;
                    }

                    this.m_ButtonsForm.Location = getEmptyChannelLocation();

                    // Counted after the new channel is registered. Widening happens once, at the
                    // fourth channel, and removeChannel and removeDisconnectedChannels narrow the
                    // form again at the same count.
                    if (this.vM.GetNumberOfActiveChannels() == 4) //the one we have just added is the fourth.
                    {
                        this.Width += 18; //make the application wider to let the buttons move up and fit.
                    }

                    // With no attendee map given, the channel starts with only this machine as a
                    // member and is registered with the manager. Its on/off state is 0 for a
                    // private channel and 1 otherwise.
                    if (attendees == null)
                    {
                        attendees = new Dictionary<string, Attendee>();
                        int OnOffState = isPrivate ? 0 : 1;
                        Attendee attendee = new Attendee(vM.localMachineName, OnOffState, vM.myType, CM.getLocalIpAddress());
                        attendees.Add(vM.localMachineName, attendee);
                        vM.addChannel(channelName, attendees);
                    }

                    // Private channels start switched on with speaking enabled, and the manager
                    // records them as on.
                    if (isPrivate)
                    {
                        frm.channelFormChannelLabel.Text = Translator.resTranslate("InstructorChannel");
                        frm.m_OnOffChecked = false;
                        frm.channelFormSpeakOnOffButtonPictureBox.Enabled = true;
                        frm.channelFormOnOffButtonPictureBox.Image = global::MyVoiceConfTest.Properties.Resources.button_ON;
                        frm.setAttendeeListView(attendees);
                        frm.turnOnChannel();
                        vM.setChannelData(channelName, 1);
                    }
                    else
                    {
                        frm.channelFormChannelLabel.Text = Translator.resTranslate("ManikinChannel");
                        frm.m_OnOffChecked = true;
                        // On an instructor a manikin channel starts on only if the manikin's named
                        // event already exists. Otherwise it starts off until the timer sees the
                        // event appear.
                        if (!vM.mIsManikin)
                        {
                            try
                            {
                                System.Threading.EventWaitHandle mEvent =
                                    System.Threading.EventWaitHandle.OpenExisting(channelName);
                                mEvent.Close();
                            }
                            catch (System.Threading.WaitHandleCannotBeOpenedException)
                            {
                                frm.m_OnOffChecked = false;
                            }
                        }

                        frm.channelFormAddAttendeesButton.Visible = false;
                        frm.channelFormCloseChannelButtonPictureBox.Visible = false;
                        frm.BackgroundImage = global::MyVoiceConfTest.Properties.Resources.backgroundManikinChannel;
                        
                        frm.setManikinAttendeeListView(vM.getConnectedInstructors());

                        // The manager's on/off data mirrors the checked state before the channel
                        // is actually turned on or off.
                        vM.setChannelData(channelName, frm.m_OnOffChecked ? 1 : 0);
                        if (frm.m_OnOffChecked)
                        {
                            frm.turnOnChannel();
                        }
                        else
                        {
                            frm.turnOffChannel();
                        }

                        // A manikin's own channel begins speaking immediately.
                        if (vM.mIsManikin)
                        {
                            frm.speak();
                        }
                    }
                    frm.Show();
                }
            }
            catch (Exception e)
            {
                // Any failure during creation is logged in full and reported. The method then
                // returns false, and the window may be left partly set up.
                log.Fatal("Unhandled exception in this application:" + e.ToString());
                log.Fatal("Message:   " + e.Message);
                log.Error("Source:    " + e.Source);
                log.Error("TargeSite: " + e.TargetSite.ToString());
                log.Error("StackTrace:" + e.StackTrace);
                MessageBox.Show(Translator.resTranslate("ErrorCreatingChannel"), Translator.resTranslate("CreateChannel"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        private void initVolumes()
        {
            // Tick marks fall at one tenth of each slider's range; a range of 0 to 100 would give
            // a tick every 10.
            this.configForm.InstructorSpeakerVolumeTB.TickFrequency = (this.configForm.InstructorSpeakerVolumeTB.Maximum - this.configForm.InstructorSpeakerVolumeTB.Minimum) / 10;
            this.configForm.InstructorMicVolumeTB.TickFrequency = (this.configForm.InstructorMicVolumeTB.Maximum - this.configForm.InstructorMicVolumeTB.Minimum) / 10;

            // Both devices are unmuted first so the display calls below read real volume levels.
            // The saved speaker mute is applied afterwards.
            this.masterMicrophone.UnMuteMic();
            this.masterSpeaker.UnMuteSpeaker();

            this.displaySpeakerVolume();
            this.displayMicVolume();

            if (VoiceConf.ConfigManager.sGet().InstructorSpeakerMutedSetting == true)
            {
                this.InstructorSpeakerMute(true);
            }
        }

        /// <summary>
        /// When muted, only the checkbox is set and the slider keeps its value. Any exception,
        /// including a volume outside the slider's range, is swallowed and the controls stay as
        /// they were.
        /// </summary>
        public void displaySpeakerVolume()
        {
            try
            {
                if (this.vM.isSpeakerMuted())
                {
                    this.configForm.InstructorAutoMuteSpeakerCheckBox.Checked = true;
                }
                else
                {
                    uint tmpVol = 0;
                    this.masterSpeaker.GetMasterSpeakerVolume(ref tmpVol);
                    this.configForm.InstructorSpeakerVolumeTB.Value = (int)tmpVol;
                    this.configForm.InstructorAutoMuteSpeakerCheckBox.Checked = false;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same pattern as displaySpeakerVolume, but it reads the master microphone. Errors are
        /// ignored as well.
        /// </summary>
        public void displayMicVolume()
        {
            try
            {
                if (this.masterMicrophone.isMicMuted)
                {
                    this.configForm.InstructorAutoMuteMicCheckBox.Checked = true;
                }
                else
                {
                    uint tmpVol = 0;
                    this.masterMicrophone.GetMicVol(ref tmpVol);
                    this.configForm.InstructorMicVolumeTB.Value = (int)tmpVol;
                    this.configForm.InstructorAutoMuteMicCheckBox.Checked = false;
                }
            }
            catch (Exception)
            {
            }
        }

        public void trkSpeakerVolume_Scroll(object sender, EventArgs e)
        {
            // The slider value becomes the master speaker volume directly, with no scaling.
            this.masterSpeaker.SetMasterSpeakerVolume((uint)this.configForm.InstructorSpeakerVolumeTB.Value);
        }

        public void trkMicVolume_Scroll(object sender, EventArgs e)
        {
            try
            {
                this.masterMicrophone.SetMicVolume((uint)this.configForm.InstructorMicVolumeTB.Value);
                // Moving the microphone slider also ends a mute and clears the mute checkbox.
                if (this.masterMicrophone.isMicMuted)
                {
                    this.masterMicrophone.UnMuteMic();
                    this.configForm.InstructorMicMuteCheckBox.Checked = false;
                }
            }
            catch
            {

            }
        }
        
        /// <summary>
        /// Muting silences all output through the manager, zeroes the slider and saves the choice,
        /// which initVolumes reapplies at the next start. Unmuting reads the master volume into the
        /// slider before restoring output.
        /// </summary>
        public void InstructorSpeakerMute(bool muted)
        {
            if (muted == true)
            {
                vM.muteAll();
                this.configForm.InstructorSpeakerVolumeTB.Value = 0;
                this.configForm.InstructorSpeakerMuteCheckBox.Checked = true;
                VoiceConf.ConfigManager.sGet().InstructorSpeakerMutedSetting = true;
            }
            else
            {
                uint tmpVol = 0;
                this.masterSpeaker.GetMasterSpeakerVolume(ref tmpVol);
                this.configForm.InstructorSpeakerVolumeTB.Value = (int)tmpVol;
                this.configForm.InstructorSpeakerMuteCheckBox.Checked = false;
                vM.unMuteAll();
                VoiceConf.ConfigManager.sGet().InstructorSpeakerMutedSetting = false;
            }
        }

        /// <summary>
        /// Acts only when the checkbox and the microphone state differ. Muting zeroes the slider,
        /// and unmuting restores the slider from the microphone's volume read after the unmute.
        /// </summary>
        public void muteMicrophoneCheckBox_CheckedChanged()
        {
            if (this.configForm.InstructorMicMuteCheckBox.Checked == true)
            {
                if (this.masterMicrophone.isMicMuted == false)
                {
                    this.masterMicrophone.MuteMic();
                    this.configForm.InstructorMicVolumeTB.Value = 0;
                }
            }
            else
            {
                if (this.masterMicrophone.isMicMuted == true)
                {
                    uint tmpMicVol = 0;
                    this.masterMicrophone.UnMuteMic();
                    this.masterMicrophone.GetMicVol(ref tmpMicVol);
                    this.configForm.InstructorMicVolumeTB.Value = (int)tmpMicVol;
                }
            }
        }

        private void VoiceConferenceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("VoiceConferenceForm_FormClosing, Step0");
            // The timer stops first so no tick turns a channel on while the channels are being
            // shut down.
            checkIAConnectedTimer.Stop();
            
            log.Info("VoiceConferenceForm_FormClosing, Step1");
            // Shutdown order: every channel is turned off, then each channel form is stopped, then
            // statistics, then the manager. Closing is never cancelled.
            turnOffChannelSpeakMode(false);
            log.Info("VoiceConferenceForm_FormClosing, Step2");
            stopAllChannelForms();
            log.Info("VoiceConferenceForm_FormClosing, Step3");
            if (StatisticsForm != null)
            {
                StatisticsForm.Stop();
            }
            log.Info("VoiceConferenceForm_FormClosing, Step4");
            if (vM != null)
            {
                log.Info("VoiceConferenceForm_FormClosing, Step5");
                vM.Stop();
                // Cleared so the manager is stopped, and the application exited, only once even if
                // this handler runs again (Mono's Application.Exit raises it again for this form).
                vM = null;
                log.Info("VoiceConferenceForm_FormClosing, Step6");
                Application.Exit();
            }
            log.Info("VoiceConferenceForm_FormClosing, Step7");
            log.Info("VoiceConferenceForm_FormClosing, Step8");
        } // ClosingForm

        public void emptyChannelButton_Click(object sender, EventArgs e)
        {
            // The channel name is the machine name plus the next free number plus one; a peek of 0
            // gives "<machine>:1". It matches the window's label only if
            // GetFirstAvailableChannelNumber then returns the same number.
            this.createChannelWindow(true, this.vM.localMachineName + ":" + (this.vM.PeekFirstAvailableChannelNumber() + 1).ToString(), null, false);
        }

        private void configurationsToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Refreshes the volume controls from the devices before showing the form, so changes
            // made outside the application show up.
            this.displayMicVolume();
            this.displaySpeakerVolume();
            this.configForm.Show();
            this.configForm.Activate();
            this.configForm.BringToFront();
        }

        private void exitToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public void VoiceConferenceForm_Shown(object sender, EventArgs e)
        {
            // Calls the four refreshes directly on the UI thread once the window exists.
            // Notifications that reached the listeners before the handle existed were dropped by
            // their Invoke catch, and this pass makes up for them.
            this.refreshInstructorListCallback();
            this.refreshManikinListCallback();
            this.updateGuiCallback();
            this.updateChannelsCallback();
        }

        private void menuItemAboutLANVIVIACommunicationCentre_Click(object sender, EventArgs e)
        {
            DateTime buildDate = new DateTime(0);
            string version = "";
            string versionBuild = "";

            try
            {
                // The build date comes from the version fields: the build number counts days and
                // the revision counts two-second steps after a fixed base date parsed with en-US
                // rules. Example: build 5000 and revision 21600 give 5000 days plus 43200 seconds,
                // which is 12 hours.
                int buildNumber = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build;
                int revision = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision;

                IFormatProvider culture = new CultureInfo("en-US", true);
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                System.Diagnostics.FileVersionInfo verInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);
                version = verInfo.ProductMajorPart + "." + verInfo.ProductMinorPart;
                buildDate = DateTime.Parse("1/1/2000 00:00:00", culture);
                TimeSpan timeSpan = new TimeSpan(buildNumber, 0, 0, revision * 2, 0);
                buildDate = buildDate + timeSpan;
                versionBuild = buildNumber.ToString();
            }
            catch (Exception)
            {
                // On failure the dialog still opens, with an empty version and the DateTime(0)
                // date.
                MessageBox.Show(Translator.resTranslate("FailedReadAboutFile"), Translator.resTranslate("ErrorReadingFile"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            AboutDialog aboutDialog = new AboutDialog(Translator.resTranslate("VoiceConferenceApplication"), version + " " + versionBuild, buildDate);
            aboutDialog.ShowDialog();
        }

        /// <summary>
        /// Each call opens a new non-modal help window for the named asset.
        /// </summary>
        private void ShowHelp()
        {
            string swfAsset = "Voice Conference Application Help.swf";

            ElteNo.SwfHelpDialog swfHelp = new ElteNo.SwfHelpDialog(swfAsset);
            swfHelp.Show();
        }

        private void helpToolStripMenuItem4_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void selectDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click opens a new non-modal device window over the manager's shared device
            // configuration.
            DeviceConfigurationForm devConf = new DeviceConfigurationForm(vM.getDeviceConfiguration());
            devConf.Show();
        }

        public void soundQualityChanged()
        {
            // Called from other threads when the sound quality changes. It re-enters itself on the
            // UI thread and returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new ConfigManager.SoundQualityChangedHandler(this.soundQualityChanged));
                return;
            }
            else
            {
                // The codec is reinitialised with initSpeex first, then the current input and
                // output devices are passed through the same change handlers the device events
                // use. The configuration form is updated last.
                this.vM.initSpeex();
                this.inputDeviceChanged(this.vM.getDeviceConfiguration().inputDevice);
                this.outputDeviceChanged(this.vM.getDeviceConfiguration().outputDevice);

                this.configForm.setSoundQuality(this.CM.SoundQualitySetting);
            }
        }

        public void outputDeviceChanged(AudioDevice dev)
        {
            // Invoke blocks the calling thread until the manager has switched devices on the UI
            // thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new DeviceChangedHandler(outputDeviceChanged), new object[] { dev });
                return;
            }
            vM.outputDeviceChanged(dev);
        }

        public void inputDeviceChanged(AudioDevice dev)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DeviceChangedHandler(inputDeviceChanged), new object[] { dev });
                return;
            }
            vM.inputDeviceChanged(dev);
        }

        private void stopAllChannelForms()
        {
            foreach (Form frm in this.MdiChildren)
            {
                if (frm is ChannelForm)
                {
                    ChannelForm cForm = (ChannelForm)frm;
                    cForm.Stop();
                }
            }
        }

        private string GetVersionAndBuildInfoFromFile()
        {
            // Reads the first line of ver.txt in the start-up folder. "Build7 x" returns "Build7",
            // and "1.0 Build7" returns "1.0 Build7".
            string fileName = Application.StartupPath + "\\ver.txt";
            string versionInfo;

            // Text file looks like this if opened in Notepad:
            // Version X.Y.Z.W Build YYYYMMDD
            if (System.IO.File.Exists(fileName))
            {
                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(fileName))
                    {
                        versionInfo = sr.ReadLine();
                        string[] tempSplit = versionInfo.Split(' ');
                        // A line with one token, or whose first two tokens do not start with
                        // "Build", gives "N/A". An empty file makes ReadLine return null, the
                        // Split throw, and the catch also gives "N/A".
                        if (tempSplit.Length > 1)
                        {
                            if (tempSplit[0].IndexOf("Build") == 0)
                            {
                                return tempSplit[0];
                            }

                            if (tempSplit[1].IndexOf("Build") == 0)
                            {
                                return tempSplit[0] + " " + tempSplit[1];
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            return "N/A";
        }

        private void connectManuallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ManualConnectDialog dlg = new ManualConnectDialog();
            // Modal and owned by this form, so the main window waits until the dialog closes.
            dlg.ShowDialog(this);
        }

        private void debugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Any debug window already open is closed first, so at most one stays open.
            if (this.debugForm != null)
            {
                this.debugForm.Close();
            }
            this.debugForm = new DebugForm(this);
            this.debugForm.Show();
            this.debugForm.Activate();
            this.debugForm.BringToFront();
        }

        /// <summary>
        /// Reading this property can raise ScrollsEnabledChanged whenever the result differs from
        /// the last value read.
        /// </summary>
        public bool ScrollsEnabled
        {
            get
            {
                // The top of the first channel window, or of the buttons window when no channel
                // exists, is the reference point. A negative Y means the MDI area is already
                // scrolled down, so scrolling is on.
                int YsetPos = this.m_ButtonsForm.Location.Y;
                if (this.m_firstCreatedChannel != null)
                {
                    YsetPos = this.m_firstCreatedChannel.Location.Y;
                }

                if (YsetPos < 0)
                {
                    if (!this.m_ScrollIsEnabled)
                    {
                        this.m_ScrollIsEnabled = true;
                        if (this.ScrollsEnabledChanged != null)
                        {
                            this.ScrollsEnabledChanged();
                        }
                    }
                    return true;
                }
                else
                {
                    // Window border width on one side, and the height taken by the title and menu
                    // above the client area.
                    int space = (this.Width - this.ClientSize.Width) / 2;
                    int topArea = this.Height - this.ClientSize.Height - (2 * space);

                    int numberOfForms = 0;
                    if (this.m_firstCreatedChannel != null)
                    {
                        numberOfForms = this.m_firstCreatedChannel.Height;
                    }

                    // numberOfForms holds the first channel window's height here. Example: three
                    // channels 100 pixels high plus a 40-pixel buttons window need 3 * 100 + 40 =
                    // 340, so scrolling turns on when less than 340 remains.
                    int spaceNeeded = ((this.MdiChildren.GetLength(0) - 1) * numberOfForms) + this.m_ButtonsForm.Height;
                    bool b = (spaceNeeded > this.DisplayRectangle.Height - topArea - space);

                    if (this.m_ScrollIsEnabled != b)
                    {
                        this.m_ScrollIsEnabled = b;
                        if (this.ScrollsEnabledChanged != null)
                        {
                            this.ScrollsEnabledChanged();
                        }
                    }
                    return b;
                }
            }
        }

    }
}
