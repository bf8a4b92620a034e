/*
 * A Windows Forms MDI child window that stands for one voice channel. It lists the channel's
 * attendees with online or offline icons, switches the channel on or off, and enters or leaves
 * speak mode through the speak button, a Ctrl+hotkey toggle or a hold-to-talk hotkey. Speak state
 * is pushed into the VoiceManager (active channel, recording, speakEvent). When connected to a
 * manikin, it is also pushed into a named EventWaitHandle that a background thread polls every 100
 * ms, marshalling speak or noSpeak back onto the UI thread with BeginInvoke.
 * networkTrivialNameDictionary maps lowercase display names to network names, and the
 * attendee-list methods keep it in step. turnOnChannel must run before speak has any effect, since
 * it sets m_OnOffChecked and opens the named handle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using VoiceConf;
using VoiceConfTypes;

namespace MyVoiceConfTest
{
	public class ChannelForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Static, so one lock is shared by every ChannelForm; it serializes the full attendee-list
        /// rebuilds in setAttendeeListView across all channels.
        /// </summary>
        private  static object staticObjectLock = new object();
        /// <summary>
        /// Static and shared by every channel form, so speak and noSpeak of different channels
        /// never run at once. C# lock is reentrant on the same thread, so a nested noSpeak reached
        /// from inside speak on that thread does not block.
        /// </summary>
        private static object speakLock = new object();

        //Icon resources
        private struct Icons
        {
            /// <summary>
            /// Loaded once from the project resources; the constructor adds them to m_ImageList in
            /// exactly the order of ImageIndex.
            /// </summary>
            public static Icon MANIKIN_ONLINE = Properties.Resources.manikinOnline;
            public static Icon MANIKIN_OFFLINE = Properties.Resources.iconManikinOffline;
            public static Icon INSTRUCTOR_ONLINE = Properties.Resources.instructorOnline;
            public static Icon INSTRUCTOR_OFFLINE = Properties.Resources.instructorOffline;
        }

        //Image resources
        private enum ImageIndex
        {
            /// <summary>
            /// These values are positions in m_ImageList and must match the order the constructor
            /// adds icons (instructor offline, instructor online, manikin offline, manikin online);
            /// reordering either side shows the wrong icon.
            /// </summary>
            INSTRUCTOR_OFFLINE = 0,
            INSTRUCTOR_ONLINE,
            MANIKIN_OFFLINE,
            MANIKIN_ONLINE
        }

        /// <summary>
        /// One list per form, assigned as both the small and large image list of the attendee view.
        /// </summary>
        private ImageList m_ImageList = new ImageList();
        /// <summary>
        /// Status values passed to setChannelData and updateChannelAttendee when the channel is
        /// switched on or off.
        /// </summary>
        public const int CHANNEL_STATUS_ON = 1;
        public const int CHANNEL_STATUS_OFF = 0;
        /// <summary>
        /// Prefix plus the channel name gives the system-wide name of the speak on/off event; both
        /// processes must build the same name to share the handle.
        /// </summary>
        private const String ON_OFF_PREFIX = "INSTRUCTORVOICEAPPLICATION_SPEAK_ON_OFF_EVENT_";
        public String m_ChannelName;
        public int channelNumber = 0; // Number that tells where this channel is placed in the channel list in VoiceManager
        /// <summary>
        /// True while the channel is on; speak() does nothing while it is false.
        /// </summary>
        public bool m_OnOffChecked = false;
        bool m_IsConnectedToManikin = false;
        /// <summary>
        /// True between a successful speak() and the next noSpeak(); guards both so repeated calls
        /// are no-ops.
        /// </summary>
        bool m_IsSpeakMode = false;
        /// <summary>
        /// Set by a keydown with Ctrl held and cleared by the next one, or by noSpeak.
        /// </summary>
        bool m_HotKeyToggleSpeakPressed;
        /// <summary>
        /// Set by a plain hotkey keydown and cleared on its keyup; also keeps auto-repeated
        /// keydowns from restarting speak.
        /// </summary>
        bool m_HotkeyWalkieTalkiePressed;
        public VoiceConferenceForm m_MainForm;
        /// <summary>
        /// Compared against the key code of every global key event; closing the channel sets it to
        /// 0.
        /// </summary>
        ushort m_Hotkey;
        /// <summary>
        /// Opened or created by turnOnChannel and closed and nulled by turnOffChannel. The poll
        /// thread reads it, so every access to the reference is under objectLock.
        /// </summary>
        public EventWaitHandle speakOnOffEvent;
        private Thread speakOnOffThread;
        /// <summary>
        /// Loop condition of the poll thread; the thread sets it true itself and StopUpdate clears
        /// it.
        /// </summary>
        private bool speakOnOffThreadRunning = false;
        /// <summary>
        /// Last state the poll thread acted on; a sampled state different from this is treated as
        /// an edge.
        /// </summary>
        private bool lastManikinChannelOnOffState;
        /// <summary>
        /// Keys are lowercase display names and values are network names. The constructor seeds the
        /// local entry, which turnOnChannel and turnOffChannel index directly.
        /// </summary>
        private Dictionary<String, String> networkTrivialNameDictionary;
        /// <summary>
        /// Guards speakOnOffEvent between the poll thread and the UI-thread open and close in
        /// turnOnChannel and turnOffChannel.
        /// </summary>
        private object objectLock = new object();
        /// <summary>
        /// Captured right after InitializeComponent; ChannelForm_SizeChanged snaps every resize
        /// back to it.
        /// </summary>
        private Size channelFormOriginalSize;
        private System.Windows.Forms.Timer volumeMeterTimer;
        public InactiveOverlay inactiveOverlay;
        private VoiceConf.ConfigManager CM;
        private bool mIAConnected;
        /// <summary>
        /// Set by KeyOrMouseSetSpeak when this form is about to Set or Reset the shared event
        /// itself; the poll thread consumes it to swallow that one echo.
        /// </summary>
        private bool skipNextspeakOnOffEvent;
		private System.ComponentModel.IContainer components;
		protected internal System.Windows.Forms.Label channelFormChannelMembersLabel;
        public System.Windows.Forms.Button channelFormAddAttendeesButton;
        public ListViewDoubleBuffered channelFormAttendeesListView;
        private System.Windows.Forms.ColumnHeader m_ColumnChannelName;
        public System.Windows.Forms.Label channelFormChannelLabel;
		public System.Windows.Forms.Label m_ShortcutLabel;
        private System.Windows.Forms.TrackBar channelFormVolumeTrackBar;
        public System.Windows.Forms.Label m_NameLabel;
        public System.Windows.Forms.PictureBox channelFormOnOffButtonPictureBox;
        public System.Windows.Forms.PictureBox channelFormCloseChannelButtonPictureBox;
        private System.Windows.Forms.ToolTip m_ToolTip;
		private System.Windows.Forms.TextBox m_NameEdit;
        private BoltPanel channelFormUpperBoltPanel;
        private System.Windows.Forms.PictureBox channelFormVolumePictureBox;
        private System.Windows.Forms.PictureBox channelFormHeadsetPictureBox;
        private BoltPanel channelFormLowerBoltPanel;
        private System.Windows.Forms.PictureBox channelFormMicrophonePictureBox;
        protected internal System.Windows.Forms.Panel channelFormBackgroundPanel;
        private ElteNo.customProgressBar channelFormVolumeMeter;
        public PictureStateButton channelFormSpeakOnOffButtonPictureBox;

        public System.Windows.Forms.Label channelFormChannelNumberLabel;

		public ChannelForm(VoiceConferenceForm form, String name, int channelnumber, bool connectedToManikin)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            m_IsConnectedToManikin = connectedToManikin;
            CM = VoiceConf.ConfigManager.sGet();
            networkTrivialNameDictionary = new Dictionary<string, string>();
            // The local entry must exist before turnOnChannel runs below: both on/off methods look
            // up localTrivialName.ToLower() with the indexer and would throw KeyNotFoundException
            // without it.
            networkTrivialNameDictionary.Add(VoiceManager.sGet().localTrivialName.ToLower(), VoiceManager.sGet().getLocalMachineName());
            channelFormOriginalSize = this.Size;

            // Add icons to the icon list
            m_ImageList.ColorDepth = ColorDepth.Depth24Bit;
            // Added in ImageIndex order so the enum values work as image indices.
            m_ImageList.Images.Add(ChannelForm.Icons.INSTRUCTOR_OFFLINE);
            m_ImageList.Images.Add(ChannelForm.Icons.INSTRUCTOR_ONLINE);
            m_ImageList.Images.Add(ChannelForm.Icons.MANIKIN_OFFLINE);
            m_ImageList.Images.Add(ChannelForm.Icons.MANIKIN_ONLINE);
            channelFormAttendeesListView.SmallImageList = this.m_ImageList;
            channelFormAttendeesListView.LargeImageList = this.m_ImageList;

            m_MainForm = form;
			m_ChannelName = name;
            this.channelNumber = channelnumber;

            // Created before turnOnChannel can run below, because turnOnChannel hides the overlay
            // when it exists.
            inactiveOverlay = new InactiveOverlay(this);
            //if connected to a manikin, switch channel on from the start
            if (m_MainForm.vM.mIsManikin)
            {
                // When this application is itself the manikin, the channel cannot gain attendees
                // or be closed from the control box and starts switched on.
                channelFormAddAttendeesButton.Visible = false;
                ControlBox = false;
                turnOnChannel();
            }

            // The poll thread runs only for manikin connections. IsBackground keeps it from
            // holding the process open on exit.
            if (m_IsConnectedToManikin)
            {
                lastManikinChannelOnOffState = false;
                //Thread for recieving on-off-events from a manikin in case the application is connected to one
                speakOnOffThread = new Thread(new ThreadStart(speakOnOffEventUpdateGUIThread));
                speakOnOffThread.IsBackground = true;
                speakOnOffThread.Start();
            }
            // Same background colour that InitializeComponent gives the speak button and bolt
            // panels, applied here to the neighbouring controls.
            channelFormVolumeTrackBar.BackColor = Color.FromArgb(236, 233, 216);
            channelFormVolumePictureBox.BackColor = Color.FromArgb(236, 233, 216);
            channelFormHeadsetPictureBox.BackColor = Color.FromArgb(236, 233, 216);
            m_ShortcutLabel.BackColor = Color.FromArgb(236, 233, 216);
            channelFormSpeakOnOffButtonPictureBox.BackColor = Color.FromArgb(236, 233, 216);
            channelFormMicrophonePictureBox.BackColor = Color.FromArgb(236, 233, 216);

            // Subscribes to a static event, so every key event reaches every open channel form;
            // Dispose removes this handler again, otherwise the static event would keep routing
            // keys to a closed form.
            KeyboardListener.s_KeyEventHandler += new EventHandler(hotKeyEventHandler);
		}

        /// <summary>
        /// Runs on the finalizer thread and stops the poll thread and meter timer if Dispose did
        /// not.
        /// </summary>
        ~ChannelForm()
        {
            Stop();
        }

        public bool IAConnected
        {
            get { return mIAConnected; }
            set { mIAConnected = value; }
        }


        /// <summary>
        /// Polls the shared handle every 100 ms. WaitOne(0, false) returns at once and does not
        /// consume the signal of a manual-reset event. A change against
        /// lastManikinChannelOnOffState queues speak or noSpeak on the UI thread. Example: last
        /// state false, the other process sets the event, the sample is true, so BeginInvoke(speak)
        /// is queued and the last state becomes true.
        /// </summary>
        private void speakOnOffEventUpdateGUIThread()
        {
            speakOnOffThreadRunning = true;
            bool eventState = lastManikinChannelOnOffState;
            bool eventExists = false;
            bool nonDisposed;

            while (speakOnOffThreadRunning)
            {
                eventExists = false;
                // Sampled under objectLock because turnOffChannel may close and null the handle
                // concurrently; when it is null no edge is considered this round.
                lock (objectLock)
                {
                    if (speakOnOffEvent != null)
                    {
                        eventExists = true;
                        eventState = speakOnOffEvent.WaitOne(0, false);
                    }
                }

                // The form's state is checked and the last state updated while the main form is
                // locked.
                lock (m_MainForm)
                {
                    // BeginInvoke needs a created, undisposed window handle; otherwise the edge is
                    // still recorded below but nothing is invoked.
                    nonDisposed = (!IsDisposed && !Disposing && Created);

                    // Stop requested while waiting for the lock: continue re-tests the loop
                    // condition and exits without sleeping.
                    if (!speakOnOffThreadRunning)
                    {
                        continue;
                    }

                    if (eventExists && eventState != lastManikinChannelOnOffState)
                    {
                        //ignores one speakOnOffEvent due to manipulation of GUI (keyboard or button)
                        if (skipNextspeakOnOffEvent)
                        {
                            // Echo of this form's own Set or Reset: the new state is recorded but
                            // not acted on. Example: the speak button calls speak, which Sets the
                            // event; the next poll sees true against false, records true, clears
                            // the flag and invokes nothing.
                            lastManikinChannelOnOffState = eventState;
                            skipNextspeakOnOffEvent = false;
                            continue;
                        }

                        if (eventState)
                        {
                            if (nonDisposed)
                            {
                                BeginInvoke(new MethodInvoker(speak));
                            }
                        }
                        else
                        {
                            if (nonDisposed)
                            {
                                BeginInvoke(new MethodInvoker(noSpeak));
                            }
                        }
                        lastManikinChannelOnOffState = eventState;
                    }
                }

                Thread.Sleep(100);
            }
        }


        /// <summary>
        /// Runs on the UI thread every 20 ms (timer created in ChannelForm_Load) and copies this
        /// channel's level into the vertical meter. Example: GetVolume 143.7 is cast to 143 and
        /// clamped to the meter Maximum of 100. Any exception is swallowed so the timer keeps
        /// ticking.
        /// </summary>
        private void volumeMeterTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (!VoiceManager.isDisposed())
                {
                    VoiceManager vm = VoiceManager.sGet();
                    if (vm != null)
                    {
                        int tmp = (int)vm.volumeMeter.GetVolume(m_ChannelName);
                        // max value gonna be different depending on the sound card...(?)
                        if (tmp > channelFormVolumeMeter.Maximum)
                        {
                            tmp = channelFormVolumeMeter.Maximum;
                        }
                        channelFormVolumeMeter.Value = tmp;
                    }
                }
                else
                {
                    // Once the VoiceManager is gone, this stops the poll thread and disposes this
                    // timer.
                    Stop();
                }
            }
            catch(Exception)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Ends the poll thread first, then stops and disposes the meter timer. The timer is null
        /// until Load has run, hence the check.
        /// </summary>
        public void Stop()
        {
            StopUpdate();
            if(volumeMeterTimer != null)
            {
                volumeMeterTimer.Stop();
                volumeMeterTimer.Dispose();
            }
        }

        /// <summary>
        /// Clears the loop flag and waits up to 3000 ms for the thread, which normally exits within
        /// one 100 ms sleep; after that timeout it calls Abort. Does nothing when the loop is not
        /// marked running.
        /// </summary>
        public void StopUpdate()
        {
            if (speakOnOffThreadRunning)
            {
                speakOnOffThreadRunning = false;
                if (speakOnOffThread != null)
                {
                    if (!speakOnOffThread.Join(3000))
                    {
                        speakOnOffThread.Abort();
                    }
                }
            }
        }

        public void SetToolTip(Control ctl, String caption)
        {
            m_ToolTip.SetToolTip(ctl, caption);
        }
        
        /// <summary>
        /// Key code that hotKeyEventHandler compares with each key event; 0 is set when the channel
        /// is closed.
        /// </summary>
        public void setHotkey(ushort hk)
        {
            m_Hotkey = hk;
        }
                
        /// <summary>
        /// Two hotkey modes share one key. A keydown with exactly Ctrl held (ModifierKeys ==
        /// Control, so Ctrl+Shift does not match) toggles speak on and off. A plain keydown starts
        /// hold-to-talk, and its keyup ends it. A keyup ends only hold-to-talk, so a Ctrl toggle
        /// stays active. The cast throws InvalidCastException for any other EventArgs type.
        /// </summary>
        private void hotKeyEventHandler(Object sender, EventArgs e)
        {
            KeyboardListener.UniversalKeyEventArgs eArgs = (KeyboardListener.UniversalKeyEventArgs)e;
            
            if (eArgs.m_Msg == CSWin32.WM_KEYDOWN) // pressed
            {
                if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control) // hotkey covered
                {
                    if (eArgs.m_Key == m_Hotkey) // Key matches this hotkey
                    {
                        if (m_HotKeyToggleSpeakPressed) // this was pressed last so speak should be toggled 
                        {
                            // Toggle speak mode to false
                            m_HotKeyToggleSpeakPressed = false;
                            // Ending a toggle only stops speaking; the channel stays switched on.
                            KeyOrMouseSetSpeak(false);
                        }
                        else // set speak mode toggle to true
                        {
                            m_HotKeyToggleSpeakPressed = true;
                            // The channel is switched on first so speak's m_OnOffChecked test
                            // passes and the shared handle exists.
                            turnOnChannel();
                            KeyOrMouseSetSpeak(true);
                        }
                    }
                }
                else // hot key not covered, but the mod-key was released so we set false..
                {
                    // if key is still pressed, we still cover it.
                    if (eArgs.m_Key == m_Hotkey && !m_HotkeyWalkieTalkiePressed)
                    {
                        m_HotkeyWalkieTalkiePressed = true;
                        // Same order as the Ctrl toggle: switch on, then speak.
                        turnOnChannel();
                        KeyOrMouseSetSpeak(true);
                    }
                }
            }
            else if (eArgs.m_Msg == CSWin32.WM_KEYUP)// released
            {
                if (eArgs.m_Key == m_Hotkey)
                {
                    if (m_HotkeyWalkieTalkiePressed)
                    {
                        m_HotkeyWalkieTalkiePressed = false;
                        KeyOrMouseSetSpeak(false);
                    }
                }
            }
        }


        /// <summary>
        /// This method updates the keyboard's speak event to not send the same event to the keyboard that the keyboard sends to us. (deadlock)
        /// </summary>
        /// <param name="enable"></param>
        private void KeyOrMouseSetSpeak(bool enable)
        {
            // The skip flag is set only when the call will really change speak state and so Set or
            // Reset the shared event. That happens when enabling from not speaking on a channel
            // that is on, or when disabling while speaking. Otherwise no echo comes, and a stale
            // flag would swallow a genuine change from the manikin. Example: enabling while
            // already speaking leaves the flag untouched.
            if (enable ? (!m_IsSpeakMode && m_OnOffChecked) : m_IsSpeakMode)
            {
                skipNextspeakOnOffEvent = true;
            }
            if (enable)
            {
                speak();
            }
            else
            {
                noSpeak();
            }
        }

        public String getChannelName()
        {
            return m_ChannelName;
        }

        /// <summary>
        /// Toggles speak mode through KeyOrMouseSetSpeak so the shared event echo is skipped.
        /// </summary>
        private void speakPictureBox_Click(object sender, EventArgs e)
        {
            if (m_IsSpeakMode)
            {
                KeyOrMouseSetSpeak(false);
            }
            else
            {
                KeyOrMouseSetSpeak(true);
            }
        }
        
        /// <summary>
        /// Default form used by the UI and the poll thread: it stops sending audio rather than
        /// stopping recording.
        /// </summary>
        public void noSpeak()
        {
            noSpeak(false);
        }

        /// <summary>
        /// Leaves speak mode under speakLock; it is a no-op when not speaking or when the
        /// VoiceManager is gone. turnOffChannel passes true to stop recording, while other callers
        /// only stop sending. It clears the active channel, unticks the speaker-mute box, unmutes
        /// everything, restores the button and colours, and resets speakEvent and, for a manikin,
        /// the shared event.
        /// </summary>
        public void noSpeak(bool stopRecording)
        {           
            lock (speakLock)
            {
                VoiceManager vm = m_MainForm.vM;

                if (vm == null || VoiceManager.isDisposed())
                {
                    return;
                }

                if (m_IsSpeakMode)
                {
                    if (stopRecording)
                    {
                        vm.stopRecording();
                    }
                    else
                    {
                        vm.stopSendingAudio();
                    }
                   
                    vm.setActiveChannel("");
                    m_MainForm.configForm.InstructorSpeakerMuteCheckBox.Checked = false;
                    vm.unMuteAll();

                    channelFormSpeakOnOffButtonPictureBox.Pressed = false;
                    this.BackgroundImageLayout = ImageLayout.Stretch;
                    this.BackColor = Control.DefaultBackColor;
                    m_IsSpeakMode = false;
                    // Both hotkey flags are cleared so the next press starts fresh even when speak
                    // ended by another path, such as another channel taking over.
                    m_HotKeyToggleSpeakPressed = false;
                    m_HotkeyWalkieTalkiePressed = false;

                    VoiceManager.sGet().speakEvent.Reset();
                    if (m_IsConnectedToManikin)
                    {
                        // Still open here when called from turnOffChannel, because turnOffChannel
                        // calls noSpeak before it closes the handle.
                        speakOnOffEvent.Reset();
                    }
                }
            }
        }

        /// <summary>
        /// Enters speak mode under speakLock, only when the channel is on and not already speaking.
        /// Another channel that is currently active is turned off first, so only one channel is
        /// active at a time. This channel then becomes active, recording starts, the UI turns lime,
        /// and speakEvent and, for a manikin, the shared event are Set.
        /// </summary>
        public void speak()
        {
            lock (speakLock)
            {
                VoiceManager vm = m_MainForm.vM;

                if (vm == null || VoiceManager.isDisposed())
                {
                    return;
                }

                if (m_IsSpeakMode == false)    
                {
                    if (m_OnOffChecked)
                    {
                        String sendingToChannel = vm.getActiveChannel();
                        // An empty or null active channel means no channel is speaking; the own
                        // name needs no turning off.
                        if (sendingToChannel != "" && sendingToChannel != null && sendingToChannel != m_ChannelName)
                        {
                            // Turn off the other speak mode.. This will invoke noSpeak()
                            m_MainForm.turnOffChannelSpeakMode(true);
                        }

                        vm.setActiveChannel(m_ChannelName);

                        // With neither headset nor auto-mute ticked, the speaker-mute box is
                        // ticked for the duration of speaking; noSpeak unticks it again.
                        if (!m_MainForm.configForm.InstructorHeadsetCheckBox.Checked && !m_MainForm.configForm.InstructorAutoMuteMicCheckBox.Checked)
                        {
                            m_MainForm.configForm.InstructorSpeakerMuteCheckBox.Checked = true;
                        }

                        vm.startRecording();

                        channelFormSpeakOnOffButtonPictureBox.Pressed = true;
                        channelFormAddAttendeesButton.BackColor = Control.DefaultBackColor;
                        this.BackgroundImageLayout = ImageLayout.Zoom;
                        this.BackColor = System.Drawing.Color.Lime;
                        m_IsSpeakMode = true;
                        VoiceManager.sGet().speakEvent.Set();

                        if (m_IsConnectedToManikin)
                        {
                            // turnOnChannel, which sets m_OnOffChecked, has opened this handle for
                            // manikin connections.
                            speakOnOffEvent.Set();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Points the shared attendees form at this channel through m_Callee, loads it with the
        /// alive instructors, passes this channel's name dictionary to excludeFromList and shows
        /// it.
        /// </summary>
        private void addAttendeesbutton_Click(object sender, EventArgs e)
        {
            Dictionary<String, ClientInfo> aliveInstructors = VoiceManager.sGet().getAliveInstructors();

            m_MainForm.attendeesForm.m_Callee = this;
            m_MainForm.attendeesForm.displayAttendees(aliveInstructors);
            m_MainForm.attendeesForm.excludeFromList(networkTrivialNameDictionary);
            m_MainForm.attendeesForm.Show();
         
        }

        /// <summary>
        /// Attach users in the list to this attendeesview.. Also sends information to
        /// establishChannelConnection
        /// </summary>
        /// <param name="attendees"></param>
        public void addAttendeeListView(ListView.SelectedListViewItemCollection attendees)
        {
            // Each selected attendee is compared with the existing rows by mapping every row's
            // text through the dictionary. TryGetValue leaves the name null on a miss, so unmapped
            // rows never count as a match.
            bool alreadyExists = false;
            foreach (ListViewItem attendee in attendees)
            {
                alreadyExists = false;
                foreach (ListViewItem item in channelFormAttendeesListView.Items)
                {
                    String networkTrivialName = "";
                    String att = item.SubItems[0].Text;
                    
                    if(att != null)
                    {
                        networkTrivialNameDictionary.TryGetValue(att.ToLower(), out networkTrivialName);
                    }
                    if (networkTrivialName == attendee.Text)
                    {
                        alreadyExists = true;
                        break;
                    }
                }
                // A new attendee gets a row and is published as OFF. The connection call after
                // this block runs for every selected attendee, new or not.
                if (!alreadyExists)
                {
                    String[] subItems;
                    string attendeeType = "Manikin";

                    // Type is "Manikin" when the second column holds the invariant or the
                    // localized manikin text, and "Instructor" otherwise.
                    if (attendee.SubItems[1].Text != "Manikin" && attendee.SubItems[1].Text != Properties.Resources.Manikin)
                    {
                        attendeeType = "Instructor";
                    }

                    subItems = new String[]    {(String)attendee.Text,
                                                (String)attendeeType} ;

                    // New rows always start with the instructor-offline icon; setAttendeeListView
                    // later picks the icon from type and online state.
                    AddAttendeeListViewEntry(new ListViewItem(subItems, (int)ImageIndex.INSTRUCTOR_OFFLINE));
                    // The third column is passed where turnOnChannel passes the local IP address.
                    m_MainForm.vM.updateChannelAttendee(m_ChannelName, attendee.Text, ChannelForm.CHANNEL_STATUS_OFF, attendeeType, attendee.SubItems[2].Text);

                    if (!networkTrivialNameDictionary.ContainsKey(attendee.Text.ToLower()))
                    {
                        // Both key and value are the lowercased attendee text.
                        networkTrivialNameDictionary.Add(attendee.Text.ToLower(), attendee.Text.ToLower());
                    }
                    dumpTrivialNames();
                }
                // we call this anyways in case that we removed someone who is still active in the channel
                m_MainForm.vM.establishChannelConnection(m_ChannelName, attendee.Text);
            }
        }


        

        /// <summary>
        /// Rebuilds the whole list from attendeeList under the static lock and a lock on the
        /// dictionary. The local machine is shown by its local trivial name and others by their
        /// lowercased key, with the icon chosen from type and isOnline. Afterwards, dictionary
        /// entries whose value is neither the local machine name nor a key of attendeeList are
        /// removed.
        /// </summary>
        public void setAttendeeListView(Dictionary<String, Attendee> attendeeList)
        {
            lock (staticObjectLock)
            {
                Attendee value;
                int iindex;
                String[] subItems;
                String key;

                lock(attendeeList)
                {
                    channelFormAttendeesListView.Items.Clear();

                    // Fill list view with the users in the channel
                    subItems = new String[2];
                    // One subItems array is reused; the ListViewItem constructor copies the
                    // strings into its own subitems, so earlier rows are unaffected.
                    foreach (KeyValuePair<String, Attendee> kvp in attendeeList)
                    {
                        value = kvp.Value;
                        key = kvp.Key;

                        if (key == VoiceManager.sGet().localMachineName)
                        {
                            subItems[0] = VoiceManager.sGet().localTrivialName;
                        }
                        else
                        {
                            subItems[0] = key.ToLower(); // Lower human readable 
                        }

                        subItems[1] = value.getType(); // instructor or manikin, whatever...

                        if(subItems[1].Equals("Manikin"))
                        {
                            iindex = value.isOnline() ? (int)ImageIndex.MANIKIN_ONLINE : (int)ImageIndex.MANIKIN_OFFLINE;
                        }
                        else //instructor type
                        {
                            iindex = value.isOnline() ? (int)ImageIndex.INSTRUCTOR_ONLINE : (int)ImageIndex.INSTRUCTOR_OFFLINE;
                        }
                        AddAttendeeListViewEntry(new ListViewItem(subItems, iindex));

                        // An identity entry is added only when the lowercased key is not already a
                        // value.
                        if (!networkTrivialNameDictionary.ContainsValue(key.ToLower()))
                        {
                            networkTrivialNameDictionary.Add(key.ToLower(), key.ToLower());
                        }
                    }

                    // Keys are collected first because removing from a Dictionary during its
                    // foreach throws InvalidOperationException.
                    List<String> keysToRemove = new List<String>();

                    foreach (KeyValuePair<String, String> kvp in networkTrivialNameDictionary)
                    {
                        if (kvp.Value.ToLower() != VoiceManager.sGet().localMachineName.ToLower() && !attendeeList.ContainsKey(kvp.Value.ToLower()))
                        {
                            keysToRemove.Add(kvp.Key);
                        }
                    }

                    foreach (String key1 in keysToRemove)
                    {
                        networkTrivialNameDictionary.Remove(key1);
                    }
                }
            }
        }

		/// <summary>
		/// A call to this method will simply set the connected manikin and clients in the channel to the channel attendee list
		/// </summary>
        public void setManikinAttendeeListView(ArrayList connectedClients)
		{
			// Rebuilds the list for the manikin side: the channel's own name as an online manikin
			// row, then each connected client as an online instructor. listViewContains skips
			// names already shown, so duplicates in connectedClients give one row.
			String[] subItems = new String[2];
			channelFormAttendeesListView.Items.Clear();

            if (!listViewContains(m_ChannelName))
            {
                subItems[0] = m_ChannelName;
                subItems[1] = "Manikin";
                AddAttendeeListViewEntry(new ListViewItem(subItems, (int)ImageIndex.MANIKIN_ONLINE));
            }

            foreach (String name in connectedClients)
            {
                if (!listViewContains(name))
                {
                    subItems[0] = name;
                    subItems[1] = "Instructor";                    
                    AddAttendeeListViewEntry(new ListViewItem(subItems, (int)ImageIndex.INSTRUCTOR_ONLINE));
                }
            }
		}

        //only add to list (mainly to distinguish ourselves from foreign instructors)
        private void AddAttendeeListViewEntry(ListViewItem item)
        {
            // The local attendee's row is shown in bold so it stands apart from remote
            // instructors.
            if (item.Text == VoiceManager.sGet().localTrivialName)
            {
                Font f = new Font(item.Font, FontStyle.Bold);
                item.Font = f;
            }

            channelFormAttendeesListView.Items.Add(item);
        }

        /// <summary>
        /// Linear, case-sensitive comparison against the first column of each row.
        /// </summary>
        private bool listViewContains(String attendee)
        {
            foreach (ListViewItem itemInList in channelFormAttendeesListView.Items)
            {
                if (itemInList.SubItems[0].Text == attendee)
                {
                    return true;
                }
            }
            return false;
        }

        public void removeDisconnectedListViewAttendees(ArrayList disconnectedAttendees)
        {
            // Rows are collected first and removed after the loop, since removing from Items while
            // enumerating it would break the enumeration.
            ArrayList removedItems = new ArrayList();
            
            foreach (String attendee in disconnectedAttendees)
            {
                foreach (ListViewItem item in channelFormAttendeesListView.Items)
                {
                    if (item.SubItems[0].Text == attendee)
                    {
                        removedItems.Add(item);
                    }
                }
                // The attendee is removed from the VoiceManager and the dictionary even when no
                // row matched.
                m_MainForm.vM.removeChannelAttendee(m_ChannelName, attendee);
                networkTrivialNameDictionary.Remove(attendee.ToLower());

            }

            foreach (ListViewItem item in removedItems)
            {
                channelFormAttendeesListView.Items.Remove(item);
            }
        }


        /// <summary>
        /// Toggles the channel; the on/off picture box's Click event runs this handler.
        /// </summary>
        public void onOffpictureBox_Click(object sender, EventArgs e)
        {
            if (m_OnOffChecked)
            {
                turnOffChannel();
            }
            else
            {
                turnOnChannel();
            }
        }

        /// <summary>
        /// Switches the channel off, even when it is already off. Order matters: noSpeak(true) runs
        /// while the shared handle is still open so it can Reset it, OFF is published, the own row
        /// gets its offline icon, the overlay is shown and only then is the handle closed.
        /// </summary>
        public void turnOffChannel()
        {
            VoiceManager vm = m_MainForm.vM;

            if (vm == null || VoiceManager.isDisposed())
            {
                return;
            }

            m_OnOffChecked = false;

            channelFormOnOffButtonPictureBox.Image = Properties.Resources.button_OFF;

            noSpeak(true);
            channelFormSpeakOnOffButtonPictureBox.Enabled = false;

            //notify others that we're off
            vm.setChannelData(m_ChannelName, ChannelForm.CHANNEL_STATUS_OFF);
            // Throws KeyNotFoundException if the local entry is missing from the dictionary.
            String network_trivial_name = networkTrivialNameDictionary[vm.localTrivialName.ToLower()];
            vm.updateChannelAttendee(m_ChannelName, network_trivial_name, ChannelForm.CHANNEL_STATUS_OFF, vm.myType, CM.getLocalIpAddress());
            
            //update ourselves as offline with correct icon
            foreach (ListViewItem item in channelFormAttendeesListView.Items)
            {
                if (item.Text == vm.localTrivialName)
                {
                    item.ImageIndex = (vm.mIsManikin) ? (int)ImageIndex.MANIKIN_OFFLINE : (int)ImageIndex.INSTRUCTOR_OFFLINE;
                }
            }

            //transparency + overlay
            this.Opacity = 1.0;
            if(inactiveOverlay != null)
            {
                inactiveOverlay.Show();
            }
            
            if (m_IsConnectedToManikin)
            {
                lock (objectLock)
                {
                    if (speakOnOffEvent != null)
                    {
                        // Nulling the reference also makes the poll thread stop sampling until
                        // turnOnChannel reopens it.
                        speakOnOffEvent.Close();
                        speakOnOffEvent = null;
                    }
                }
            }
        }

        /// <summary>
        /// State changes and the ON broadcast happen only on a real off-to-on transition. Hiding
        /// the overlay and opening the handle run on every call, so repeated calls from the hotkey
        /// handler are harmless.
        /// </summary>
        public void turnOnChannel()
        {
            VoiceManager vm = m_MainForm.vM;
            
            if (vm == null || VoiceManager.isDisposed())
            {
                return;
            }

            if (!m_OnOffChecked)
            {
                m_OnOffChecked = true;

                channelFormSpeakOnOffButtonPictureBox.Enabled = true;
                channelFormOnOffButtonPictureBox.Image = Properties.Resources.button_ON;

                //notify others that we're on
                String network_trivialame = networkTrivialNameDictionary[vm.localTrivialName.ToLower()];
                vm.updateChannelAttendee(m_ChannelName, network_trivialame, ChannelForm.CHANNEL_STATUS_ON, vm.myType, CM.getLocalIpAddress());
                vm.setChannelData(m_ChannelName, ChannelForm.CHANNEL_STATUS_ON);

                //update ourselves as online with correct icon
                foreach (ListViewItem item in channelFormAttendeesListView.Items)
                {
                    if (item.Text == vm.localTrivialName)
                    {
                        item.ImageIndex = (vm.mIsManikin) ? (int)ImageIndex.MANIKIN_ONLINE : (int)ImageIndex.INSTRUCTOR_ONLINE;
                    }
                }
            }

            //remove transparency + overlay
            if(inactiveOverlay != null)
            {
                inactiveOverlay.Hide();
            }
            
            if (m_IsConnectedToManikin)
            {
                lock (objectLock)
                {
                    if (speakOnOffEvent == null)
                    {
                        try
                        {
                            // Attaches to the event if the other process already created it under
                            // this name; otherwise this side creates it as a non-signaled
                            // manual-reset event, so polling with WaitOne(0) never consumes the
                            // signal.
                            speakOnOffEvent = EventWaitHandle.OpenExisting(ON_OFF_PREFIX + m_ChannelName);
                        }
                        catch (WaitHandleCannotBeOpenedException)
                        {
                            speakOnOffEvent = new EventWaitHandle(false, EventResetMode.ManualReset, ON_OFF_PREFIX + m_ChannelName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the location of the first MDI child ChannelForm whose channel name equals this
        /// one's, or (0,0) when none matches.
        /// </summary>
        private System.Drawing.Point GetChannelPosition()
        {
            Point point = new Point(0, 0);

            // Go through all of the windows and see which is active, return the location so the new channel opens at the same place
            Form[] forms = m_MainForm.MdiChildren;
            for (int i = 0; i < forms.Length; i++)
            {
                Form form = forms[i];
                if( form is ChannelForm )
                {
                    ChannelForm channelForm = (ChannelForm)form;
                    String currSpeakChannelName = m_MainForm.vM.getActiveChannel();

                    if (m_ChannelName == channelForm.m_ChannelName)
                    {
                        point = channelForm.Location;
                        break;
                    }					
                }
            }
            // none where found, the default 0,0 will be returned.
            return point;
        }

        /// <summary>
        /// Deselects the local attendee's row whenever the selection changes, so the own entry
        /// never stays selected.
        /// </summary>
        private void m_AttendeesListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem item in channelFormAttendeesListView.SelectedItems)
            {
                if (item.Text == m_MainForm.vM.localTrivialName)
                {
                    item.Selected = false;
                }
            }
        
        }

        /// <summary>
        /// Asks for confirmation using translated strings. On OK the main form removes the channel,
        /// its number is released to the VoiceManager and the hotkey is cleared.
        /// </summary>
        private void closePictureBox_Click(object sender, EventArgs e)
        {
            String caption = Translator.resTranslate("DisconnectWanted") + " " + m_ChannelName + " " + Translator.resTranslate("ChannelAsk");
            DialogResult result = MessageBox.Show(caption, Translator.resTranslate("CloseChannel"), 
                                                            MessageBoxButtons.OKCancel, 
                                                            MessageBoxIcon.Question);
            if (result == DialogResult.OK)
            {
                m_MainForm.removeChannel(m_ChannelName);
                VoiceManager.sGet().ReleaseChannelNumber(this.channelNumber);
                setHotkey(0x0000);
            }
        }

        private void ChannelForm_SizeChanged(object sender, EventArgs e)
        {
            // Setting Size raises SizeChanged again, but the sizes then match, so the snap-back
            // ends after one step.
            if (this.Size != channelFormOriginalSize)
            {
                this.Size = channelFormOriginalSize;
            }
        }

        private void volumeSlider_ValueChanged(object sender, EventArgs e)
        {
            VoiceManager vm = VoiceManager.sGet();
            // The trackbar runs 0 to 100 (Maximum set in InitializeComponent), so 75 becomes 0.75f
            // and the tooltip shows "75%".
            vm.SetChannelVolume(m_ChannelName, (float)channelFormVolumeTrackBar.Value/100f);
            m_ToolTip.SetToolTip( channelFormVolumeTrackBar, channelFormVolumeTrackBar.Value.ToString() + "%");
        }

        /// <summary>
        /// A right click on a remote attendee opens a volume slider for that attendee at the click
        /// point. Clicks on empty space or on the local row are ignored. The display name is mapped
        /// to the network name when the exact text is a dictionary key, and the original text is
        /// passed along as well.
        /// </summary>
        private void m_AttendeesListView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                VoiceManager vm = VoiceManager.sGet();
                ListViewItem clickedItem = channelFormAttendeesListView.GetItemAt(e.Location.X, e.Location.Y);
                if (clickedItem == null)
                {
                    return;
                }
                String item = clickedItem.Text;
                
                if (item == vm.localTrivialName)
                {
                    return;
                }                

                String littleTrivialName = item;

                if (networkTrivialNameDictionary.ContainsKey(item))
                {
                    item = networkTrivialNameDictionary[item];
                }
               
                VolumeSliderForm form = new VolumeSliderForm(item, littleTrivialName);
                Point point = new Point();
                point.X = e.Location.X;
                point.Y = e.Location.Y;
                // The click point is in list-view client coordinates and is converted to screen
                // coordinates for the popup.
                form.Location = channelFormAttendeesListView.PointToScreen(point);                
                form.Popup(this);                
            }
        }

        private void nameLabel_MouseClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Renames the focused attendee row. The dictionary is rekeyed from the old display text to
        /// the new one while keeping the old network name, so later lookups still reach the same
        /// network name. Example: row "alpha" mapped to "alpha" renamed to "desk", giving the entry
        /// "desk" to "alpha".
        /// </summary>
        private void m_AttendeesListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewItem item = ((ListView)sender).FocusedItem;
            if (item == null)
                return;

            ChangeAttendeeName changeAttendeeNameForm = new ChangeAttendeeName();
            changeAttendeeNameForm.changeAttendeeNameFormNewAttendeeNameTextBox.Text = item.Text;

            String oldLittleName = item.Text;
            String oldBigName = item.Text;
            if (networkTrivialNameDictionary.ContainsKey(item.Text))
            {
                oldBigName = networkTrivialNameDictionary[item.Text];
            }
            if (changeAttendeeNameForm.ShowDialog() == DialogResult.OK)
            {
                item.Text = changeAttendeeNameForm.changeAttendeeNameFormNewAttendeeNameTextBox.Text;
                if (networkTrivialNameDictionary.ContainsKey(oldLittleName))
                {
                    networkTrivialNameDictionary.Remove(oldLittleName);
                }
                networkTrivialNameDictionary.Add(item.Text, oldBigName);
            }
        }
        
        /// <summary>
        /// The Windows Forms timer ticks on the UI thread, so the tick handler may set the meter
        /// directly; it is created here rather than in the constructor and is disposed by Stop.
        /// </summary>
        private void ChannelForm_Load(object sender, EventArgs e)
        {
            volumeMeterTimer = new System.Windows.Forms.Timer();
            this.volumeMeterTimer.Tick += new System.EventHandler(this.volumeMeterTimer_Tick);
            volumeMeterTimer.Interval = 20; // Milliseconds between checks
            volumeMeterTimer.Start();
        }

        private void dumpTrivialNames()
        {
            foreach(KeyValuePair<String, String> kvp in this.networkTrivialNameDictionary)
            {
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The static key handler is removed only on explicit disposal, because delegate
			// removal matches target and method, which the new delegate here does. The overlay is
			// hidden after the base disposal on both paths.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				KeyboardListener.s_KeyEventHandler -= new EventHandler(hotKeyEventHandler);
			}
			base.Dispose( disposing );

            if (this.inactiveOverlay != null)
            {
                inactiveOverlay.Hide();
            }
            
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelForm));
            this.channelFormChannelMembersLabel = new System.Windows.Forms.Label();
            this.channelFormChannelLabel = new System.Windows.Forms.Label();
            this.channelFormAddAttendeesButton = new System.Windows.Forms.Button();
            this.m_ShortcutLabel = new System.Windows.Forms.Label();
            this.channelFormVolumeTrackBar = new System.Windows.Forms.TrackBar();
            this.m_NameLabel = new System.Windows.Forms.Label();
            this.channelFormOnOffButtonPictureBox = new System.Windows.Forms.PictureBox();
            this.channelFormCloseChannelButtonPictureBox = new System.Windows.Forms.PictureBox();
            this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_NameEdit = new System.Windows.Forms.TextBox();
            this.channelFormSpeakOnOffButtonPictureBox = new PictureStateButton();
            this.channelFormVolumePictureBox = new System.Windows.Forms.PictureBox();
            this.channelFormHeadsetPictureBox = new System.Windows.Forms.PictureBox();
            this.channelFormMicrophonePictureBox = new System.Windows.Forms.PictureBox();
            this.channelFormBackgroundPanel = new System.Windows.Forms.Panel();
            this.channelFormChannelNumberLabel = new System.Windows.Forms.Label();
            this.channelFormVolumeMeter = new ElteNo.customProgressBar();
            this.channelFormLowerBoltPanel = new BoltPanel();
            this.channelFormAttendeesListView = new ListViewDoubleBuffered();
            this.m_ColumnChannelName = (new System.Windows.Forms.ColumnHeader());
            this.channelFormUpperBoltPanel = new BoltPanel();
            ((System.ComponentModel.ISupportInitialize)(this.channelFormVolumeTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelFormOnOffButtonPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelFormCloseChannelButtonPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelFormVolumePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelFormHeadsetPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelFormMicrophonePictureBox)).BeginInit();
            this.channelFormBackgroundPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // channelFormChannelMembersLabel
            // 
            resources.ApplyResources(this.channelFormChannelMembersLabel, "channelFormChannelMembersLabel");
            this.channelFormChannelMembersLabel.BackColor = System.Drawing.Color.Transparent;
            this.channelFormChannelMembersLabel.Name = "channelFormChannelMembersLabel";
            // 
            // channelFormChannelLabel
            // 
            resources.ApplyResources(this.channelFormChannelLabel, "channelFormChannelLabel");
            this.channelFormChannelLabel.BackColor = System.Drawing.Color.Transparent;
            this.channelFormChannelLabel.Name = "channelFormChannelLabel";
            // 
            // channelFormAddAttendeesButton
            // 
            resources.ApplyResources(this.channelFormAddAttendeesButton, "channelFormAddAttendeesButton");
            this.channelFormAddAttendeesButton.Name = "channelFormAddAttendeesButton";
            this.channelFormAddAttendeesButton.UseVisualStyleBackColor = true;
            this.channelFormAddAttendeesButton.Click += new System.EventHandler(this.addAttendeesbutton_Click);
            // 
            // m_ShortcutLabel
            // 
            resources.ApplyResources(this.m_ShortcutLabel, "m_ShortcutLabel");
            this.m_ShortcutLabel.BackColor = System.Drawing.SystemColors.Control;
            this.m_ShortcutLabel.MinimumSize = new System.Drawing.Size(52, 12);
            this.m_ShortcutLabel.Name = "m_ShortcutLabel";
            // 
            // channelFormVolumeTrackBar
            // 
            resources.ApplyResources(this.channelFormVolumeTrackBar, "channelFormVolumeTrackBar");
            this.channelFormVolumeTrackBar.BackColor = System.Drawing.SystemColors.Control;
            this.channelFormVolumeTrackBar.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.channelFormVolumeTrackBar.Maximum = 100;
            this.channelFormVolumeTrackBar.Name = "channelFormVolumeTrackBar";
            this.channelFormVolumeTrackBar.TickFrequency = 0;
            this.channelFormVolumeTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.channelFormVolumeTrackBar.Value = 100;
            this.channelFormVolumeTrackBar.ValueChanged += new System.EventHandler(this.volumeSlider_ValueChanged);
            // 
            // m_NameLabel
            // 
            this.m_NameLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_NameLabel.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.m_NameLabel, "m_NameLabel");
            this.m_NameLabel.Name = "m_NameLabel";
            this.m_ToolTip.SetToolTip(this.m_NameLabel, resources.GetString("m_NameLabel.ToolTip"));
            this.m_NameLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.nameLabel_MouseClick);
            // 
            // channelFormOnOffButtonPictureBox
            // 
            this.channelFormOnOffButtonPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.channelFormOnOffButtonPictureBox.ErrorImage = null;
            resources.ApplyResources(this.channelFormOnOffButtonPictureBox, "channelFormOnOffButtonPictureBox");
            this.channelFormOnOffButtonPictureBox.Name = "channelFormOnOffButtonPictureBox";
            this.channelFormOnOffButtonPictureBox.TabStop = false;
            this.channelFormOnOffButtonPictureBox.Click += new System.EventHandler(this.onOffpictureBox_Click);
            // 
            // channelFormCloseChannelButtonPictureBox
            // 
            resources.ApplyResources(this.channelFormCloseChannelButtonPictureBox, "channelFormCloseChannelButtonPictureBox");
            this.channelFormCloseChannelButtonPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.channelFormCloseChannelButtonPictureBox.Name = "channelFormCloseChannelButtonPictureBox";
            this.channelFormCloseChannelButtonPictureBox.TabStop = false;
            this.channelFormCloseChannelButtonPictureBox.Click += new System.EventHandler(this.closePictureBox_Click);
            // 
            // m_NameEdit
            // 
            resources.ApplyResources(this.m_NameEdit, "m_NameEdit");
            this.m_NameEdit.Name = "m_NameEdit";
            this.m_ToolTip.SetToolTip(this.m_NameEdit, resources.GetString("m_NameEdit.ToolTip"));
            // 
            // channelFormSpeakOnOffButtonPictureBox
            // 
            this.channelFormSpeakOnOffButtonPictureBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.channelFormSpeakOnOffButtonPictureBox.BackgroundImage = global::MyVoiceConfTest.Properties.Resources.buttonNoSPEAK;
            resources.ApplyResources(this.channelFormSpeakOnOffButtonPictureBox, "channelFormSpeakOnOffButtonPictureBox");
            this.channelFormSpeakOnOffButtonPictureBox.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.channelFormSpeakOnOffButtonPictureBox.Name = "channelFormSpeakOnOffButtonPictureBox";
            this.channelFormSpeakOnOffButtonPictureBox.Pressed = false;
            this.channelFormSpeakOnOffButtonPictureBox.PressedImage = global::MyVoiceConfTest.Properties.Resources.buttonSPEAK;
            this.channelFormSpeakOnOffButtonPictureBox.TabStop = false;
            this.m_ToolTip.SetToolTip(this.channelFormSpeakOnOffButtonPictureBox, resources.GetString("channelFormSpeakOnOffButtonPictureBox.ToolTip"));
            this.channelFormSpeakOnOffButtonPictureBox.Click += new System.EventHandler(this.speakPictureBox_Click);
            // 
            // channelFormVolumePictureBox
            // 
            this.channelFormVolumePictureBox.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.channelFormVolumePictureBox, "channelFormVolumePictureBox");
            this.channelFormVolumePictureBox.Name = "channelFormVolumePictureBox";
            this.channelFormVolumePictureBox.TabStop = false;
            // 
            // channelFormHeadsetPictureBox
            // 
            this.channelFormHeadsetPictureBox.BackColor = System.Drawing.SystemColors.Control;
            this.channelFormHeadsetPictureBox.BackgroundImage = global::MyVoiceConfTest.Properties.Resources.icon_headset;
            resources.ApplyResources(this.channelFormHeadsetPictureBox, "channelFormHeadsetPictureBox");
            this.channelFormHeadsetPictureBox.Name = "channelFormHeadsetPictureBox";
            this.channelFormHeadsetPictureBox.TabStop = false;
            // 
            // channelFormMicrophonePictureBox
            // 
            this.channelFormMicrophonePictureBox.BackgroundImage = global::MyVoiceConfTest.Properties.Resources.icon_mic;
            resources.ApplyResources(this.channelFormMicrophonePictureBox, "channelFormMicrophonePictureBox");
            this.channelFormMicrophonePictureBox.Name = "channelFormMicrophonePictureBox";
            this.channelFormMicrophonePictureBox.TabStop = false;
            // 
            // channelFormBackgroundPanel
            // 
            this.channelFormBackgroundPanel.BackgroundImage = global::MyVoiceConfTest.Properties.Resources.backgroundCustomChannel;
            resources.ApplyResources(this.channelFormBackgroundPanel, "channelFormBackgroundPanel");
            this.channelFormBackgroundPanel.Controls.Add(this.channelFormChannelNumberLabel);
            this.channelFormBackgroundPanel.Controls.Add(this.channelFormSpeakOnOffButtonPictureBox);
            this.channelFormBackgroundPanel.Controls.Add(this.channelFormVolumeMeter);
            this.channelFormBackgroundPanel.Controls.Add(this.channelFormMicrophonePictureBox);
            this.channelFormBackgroundPanel.Controls.Add(this.m_NameEdit);
            this.channelFormBackgroundPanel.Controls.Add(this.channelFormChannelMembersLabel);
            this.channelFormBackgroundPanel.Controls.Add(this.m_ShortcutLabel);
            this.channelFormBackgroundPanel.Controls.Add(this.channelFormAddAttendeesButton);
            this.channelFormBackgroundPanel.Controls.Add(this.channelFormLowerBoltPanel);
            this.channelFormBackgroundPanel.Controls.Add(this.channelFormAttendeesListView);
            this.channelFormBackgroundPanel.Controls.Add(this.channelFormHeadsetPictureBox);
            this.channelFormBackgroundPanel.Controls.Add(this.channelFormChannelLabel);
            this.channelFormBackgroundPanel.Controls.Add(this.channelFormVolumeTrackBar);
            this.channelFormBackgroundPanel.Controls.Add(this.m_NameLabel);
            this.channelFormBackgroundPanel.Controls.Add(this.channelFormVolumePictureBox);
            this.channelFormBackgroundPanel.Controls.Add(this.channelFormOnOffButtonPictureBox);
            this.channelFormBackgroundPanel.Controls.Add(this.channelFormUpperBoltPanel);
            this.channelFormBackgroundPanel.Controls.Add(this.channelFormCloseChannelButtonPictureBox);
            this.channelFormBackgroundPanel.Name = "channelFormBackgroundPanel";
            // 
            // channelFormChannelNumberLabel
            // 
            resources.ApplyResources(this.channelFormChannelNumberLabel, "channelFormChannelNumberLabel");
            this.channelFormChannelNumberLabel.BackColor = System.Drawing.Color.Transparent;
            this.channelFormChannelNumberLabel.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.channelFormChannelNumberLabel.Name = "channelFormChannelNumberLabel";
            // 
            // channelFormVolumeMeter
            // 
            this.channelFormVolumeMeter.BackColor = System.Drawing.Color.Black;
            this.channelFormVolumeMeter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.channelFormVolumeMeter.Enable = true;
            resources.ApplyResources(this.channelFormVolumeMeter, "channelFormVolumeMeter");
            this.channelFormVolumeMeter.Maximum = 100;
            this.channelFormVolumeMeter.Minimum = 0;
            this.channelFormVolumeMeter.Name = "channelFormVolumeMeter";
            this.channelFormVolumeMeter.Orientation = ElteNo.customProgressBar.OrientationEnum.Vertical;
            this.channelFormVolumeMeter.progressBarLowerColor = System.Drawing.Color.Green;
            this.channelFormVolumeMeter.progressBarUpperColor = System.Drawing.Color.Lime;
            this.channelFormVolumeMeter.Value = 0;
            // 
            // channelFormLowerBoltPanel
            // 
            this.channelFormLowerBoltPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.channelFormLowerBoltPanel, "channelFormLowerBoltPanel");
            this.channelFormLowerBoltPanel.Name = "channelFormLowerBoltPanel";
            // 
            // channelFormAttendeesListView
            // 
            this.channelFormAttendeesListView.AutoArrange = false;
            this.channelFormAttendeesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_ColumnChannelName});
            resources.ApplyResources(this.channelFormAttendeesListView, "channelFormAttendeesListView");
            this.channelFormAttendeesListView.FullRowSelect = true;
            this.channelFormAttendeesListView.Name = "channelFormAttendeesListView";
            this.channelFormAttendeesListView.UseCompatibleStateImageBehavior = false;
            this.channelFormAttendeesListView.View = System.Windows.Forms.View.Details;
            this.channelFormAttendeesListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_AttendeesListView_MouseDoubleClick);
            this.channelFormAttendeesListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_AttendeesListView_MouseClick);
            this.channelFormAttendeesListView.SelectedIndexChanged += new System.EventHandler(this.m_AttendeesListView_SelectedIndexChanged);
            // 
            // m_ColumnChannelName
            // 
            resources.ApplyResources(this.m_ColumnChannelName, "m_ColumnChannelName");
            // 
            // channelFormUpperBoltPanel
            // 
            this.channelFormUpperBoltPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.channelFormUpperBoltPanel, "channelFormUpperBoltPanel");
            this.channelFormUpperBoltPanel.Name = "channelFormUpperBoltPanel";
            // 
            // ChannelForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.channelFormBackgroundPanel);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChannelForm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.ChannelForm_Load);
            this.SizeChanged += new System.EventHandler(this.ChannelForm_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.channelFormVolumeTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelFormOnOffButtonPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelFormCloseChannelButtonPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelFormVolumePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelFormHeadsetPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelFormMicrophonePictureBox)).EndInit();
            this.channelFormBackgroundPanel.ResumeLayout(false);
            this.channelFormBackgroundPanel.PerformLayout();
            this.ResumeLayout(false);

		}

        #endregion


    }
}
