// Test driver for the voice conference engine (029): runs VoiceManager on a WinForms message loop
// (its timers need one) and takes commands on stdin, one a line, answering on stdout. The engine's
// settings come from VoiceConfPeer.exe.config, which the tests write from 029's App.config.
// With a program as argument (VoiceConfPeer.exe MyVoiceConfTest.exe) it runs that program's Main
// here instead and works its open forms through their controls (see Drive).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VoiceConf;
using VoiceConfTypes;

namespace VoiceConfPeer
{
    static class Program
    {
        static VoiceManager vm;
        static Form form;

        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                Drive(args[0]);
                return;
            }
            form = new Form();
            IntPtr handle = form.Handle;
            VoiceManager.VoiceConfForm = form;
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string command = line;
                    form.Invoke((MethodInvoker)(() => Run(command)));
                }
                form.BeginInvoke((MethodInvoker)Application.Exit);
            });
            reader.IsBackground = true;
            reader.Start();
            Application.Run();
        }

        static void Out(string text)
        {
            lock (typeof(Program))
            {
                Console.WriteLine(text);
                Console.Out.Flush();
            }
        }

        static void Run(string line)
        {
            string[] a = line.Split(' ');
            try
            {
                switch (a[0])
                {
                    case "start": // start [CHANNEL]
                        vm = VoiceManager.sGet();
                        ConfigManager cm = ConfigManager.sGet();
                        cm.setAECsettingChangeDelegate(on => { Out("ec " + on); vm.changeAECState(on); });
                        cm.setVolumeLevelChangeDelegate((op, level) => Out("volume " + op + " " + level));
                        cm.soundQualityChange += () => form.BeginInvoke((MethodInvoker)(() =>
                        {
                            vm.initSpeex();
                            vm.inputDeviceChanged(vm.getDeviceConfiguration().inputDevice);
                            vm.outputDeviceChanged(vm.getDeviceConfiguration().outputDevice);
                            Out("quality " + ConfigManager.sGet().SoundQualitySetting);
                        }));
                        vm.setInstructorConnectionDelegate(() => Out("instructors changed"));
                        vm.setManikinConnectionDelegate(() => Out("manikins changed"));
                        vm.setChannelUpdateDelegate(() => Out("channels changed"));
                        vm.setGuiUpdateDelegate(() => Out("gui muted=" + vm.isSpeakerMuted() + " mic=" + vm.Mic.isMicMuted));
                        vm.getDeviceConfiguration().addOutputDeviceChangeHandler(d => { vm.outputDeviceChanged(d); Out("output device " + d); });
                        vm.getDeviceConfiguration().addInputDeviceChangeHandler(d => { vm.inputDeviceChanged(d); Out("input device " + d); });
                        // As the conference program does it: a manikin's own channel first, then the
                        // network and playback, all before the engine's timers first tick.
                        if (a.Length > 1)
                            Run("channel " + a[1]);
                        vm.startNetwork();
                        vm.startPlaying();
                        Out("started " + vm.localMachineName + " " + vm.myType);
                        break;
                    case "clients":
                        List<string> names = new List<string>();
                        foreach (KeyValuePair<string, ClientInfo> kvp in vm.getConnectedClients())
                            names.Add(kvp.Key + "=" + kvp.Value.ipAddress);
                        Out("clients " + string.Join(",", names));
                        break;
                    case "channel": // channel NAME [ATTENDEE TYPE IP]: a channel of this machine, switched on, with an attendee
                        Dictionary<string, Attendee> attendees = new Dictionary<string, Attendee>();
                        attendees.Add(vm.localMachineName, new Attendee(vm.localMachineName, 1, vm.myType, ConfigManager.sGet().getLocalIpAddress()));
                        vm.GetFirstAvailableChannelNumber();
                        vm.addChannel(a[1], attendees);
                        vm.setChannelData(a[1], 1);
                        if (a.Length > 2)
                        {
                            vm.updateChannelAttendee(a[1], a[2], 0, a[3], a[4]);
                            vm.establishChannelConnection(a[1], a[2]);
                        }
                        Out("channel " + a[1]);
                        break;
                    case "channels":
                        List<string> channels = new List<string>();
                        foreach (KeyValuePair<string, Dictionary<string, Attendee>> kvp in vm.getChannels())
                            channels.Add(kvp.Key + ":" + string.Join("+", new List<string>(kvp.Value.Keys)) + ":" + (vm.isChannelOnLine(kvp.Key) ? "on" : "off"));
                        Out("channels " + string.Join(",", channels));
                        break;
                    case "on":
                        vm.setChannelData(a[1], 1);
                        Out("on " + a[1]);
                        break;
                    case "off":
                        vm.setChannelData(a[1], 0);
                        Out("off " + a[1]);
                        break;
                    case "close":
                        vm.removePrivateChannel(a[1], 0);
                        Out("closed " + a[1]);
                        break;
                    case "talk":
                        vm.setActiveChannel(a[1]);
                        vm.startRecording();
                        Out("talking " + a[1]);
                        break;
                    case "quiet":
                        vm.stopRecording();
                        vm.setActiveChannel("");
                        Out("quiet");
                        break;
                    case "codec":
                        vm.SetCodec(a[1] == "speex" ? SoundFormatterType.SPEEX : SoundFormatterType.PCM_UNCOMPRESSED);
                        Out("codec " + a[1]);
                        break;
                    case "mic":
                        if (a[1] == "mute") vm.Mic.MuteMic(); else vm.Mic.UnMuteMic();
                        Out("mic muted=" + vm.Mic.isMicMuted);
                        break;
                    case "speaker":
                        if (a[1] == "mute") vm.muteAll(); else vm.unMuteAll();
                        Out("speaker muted=" + vm.isSpeakerMuted());
                        break;
                    case "automute": // automute speaker|mic on|off
                        if (a[1] == "speaker") vm.useAutoSpeakerMute = a[2] == "on";
                        else vm.useAutoMicMute = a[2] == "on";
                        Out("automute " + a[1] + " " + a[2]);
                        break;
                    case "attendeevolume":
                        vm.SetAttendeeVolume(a[1], float.Parse(a[2], System.Globalization.CultureInfo.InvariantCulture));
                        Out("attendeevolume " + vm.GetAttendeeVolume(a[1]));
                        break;
                    case "send": // send ec on|off, send mic|speaker N, send mute|unmute mic|speaker, send quality normal|high
                        ConfigManager c = ConfigManager.sGet();
                        if (a[1] == "ec")
                            c.sendConfigUpdate(a[2] == "on" ? EchoCancellerOperation.ON : EchoCancellerOperation.OFF);
                        else if (a[1] == "mic")
                            c.sendConfigUpdate(VolumeOperations.MIC_CHANGE, uint.Parse(a[2]));
                        else if (a[1] == "speaker")
                            c.sendConfigUpdate(VolumeOperations.SPEAKER_CHANGE, uint.Parse(a[2]));
                        else if (a[1] == "mute")
                            c.sendConfigUpdate(a[2] == "mic" ? VolumeOperations.MIC_MUTE : VolumeOperations.SPEAKER_MUTE, 0);
                        else if (a[1] == "unmute")
                            c.sendConfigUpdate(a[2] == "mic" ? VolumeOperations.MIC_UNMUTE : VolumeOperations.SPEAKER_UNMUTE, 0);
                        else if (a[1] == "quality")
                            c.SoundQualitySetting = a[2] == "high" ? SoundQuality.HIGH : SoundQuality.NORMAL;
                        if (a[1] == "quality")
                            c.sendSoundQualityConfigUpdate(ConfigManager.SampleRate, ConfigManager.BufferSize);
                        Out("sent " + a[1]);
                        break;
                    case "state":
                        uint mic = 0, speaker = 0;
                        vm.Mic.GetMicVol(ref mic);
                        vm.masterSpeaker.GetMasterSpeakerVolume(ref speaker);
                        Out("state mic=" + mic + " micmuted=" + vm.Mic.isMicMuted + " speaker=" + speaker
                            + " speakermuted=" + vm.masterSpeaker.isSpeakerMuted + " rate=" + ConfigManager.SampleRate
                            + " buffer=" + ConfigManager.BufferSize + " quality=" + ConfigManager.sGet().SoundQualitySetting
                            + " ec=" + ConfigManager.sGet().AECconfigSetting);
                        break;
                    case "stats":
                        PlayStatisticsInfo play = vm.getPlayStats();
                        RecordingStatisticsInfo rec = vm.getRecordingStats();
                        Out("stats received=" + play.dataReceived + " played=" + play.playedFrames + " silence=" + play.silenceFrames
                            + " underruns=" + play.underruns + " driver=" + play.plackbackDriverCount
                            + " recorded=" + rec.recordedFrames + " level=" + rec.averageLevel + " peak95=" + rec.ninetyFivePeekPercent.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case "resetstats":
                        vm.resetPlaybackCounters();
                        vm.resetPlaybackDriverCounter();
                        vm.resetRecordedFramesCounter();
                        vm.resetRecordFrameStat();
                        Out("reset");
                        break;
                    case "devices":
                        DeviceConf dc = vm.getDeviceConfiguration();
                        Out("devices out=" + string.Join("|", dc.getAvailableOutputDevices()) + " in=" + string.Join("|", dc.getAvailableInputDevices())
                            + " selected=" + dc.outputDevice + "|" + dc.inputDevice);
                        break;
                    case "device": // device out|in INDEX
                        DeviceConf d2 = vm.getDeviceConfiguration();
                        if (a[1] == "out") d2.outputDevice = d2.getAvailableOutputDevices()[int.Parse(a[2])];
                        else d2.inputDevice = d2.getAvailableInputDevices()[int.Parse(a[2])];
                        Out("device " + a[1] + " " + (a[1] == "out" ? (AudioDevice)d2.outputDevice : d2.inputDevice));
                        break;
                    case "attendees": // attendees CHANNEL: each attendee with its on/off status
                        List<string> status = new List<string>();
                        if (vm.getChannels().ContainsKey(a[1]))
                            foreach (KeyValuePair<string, Attendee> kvp in vm.getChannels()[a[1]])
                                status.Add(kvp.Key + "=" + kvp.Value.getStatus());
                        Out("attendees " + string.Join("+", status));
                        break;
                    case "stop":
                        vm.Stop();
                        Out("stopped " + VoiceManager.isDisposed());
                        Application.Exit();
                        break;
                    default:
                        Out("unknown " + a[0]);
                        break;
                }
            }
            catch (Exception e)
            {
                Out("error " + line + ": " + e);
            }
        }

        /// <summary>
        /// Runs the program's Main on this thread and takes commands on stdin, each run on the UI
        /// thread in turn (queued, so that a command reaches a modal dialog opened by the one before):
        /// forms; click FORM CONTROL; set FORM CONTROL VALUE; get FORM CONTROL;
        /// mouse FORM CONTROL right|double|up [ITEM]; key KEY down|up. FORM is the type name of an
        /// open form (the last opened), CONTROL the name of its field or of a control on it, or the
        /// text of a button. Each answer starts with the command's word; "exited" follows when Main
        /// returns.
        /// </summary>
        static void Drive(string exe)
        {
            Assembly program = Assembly.LoadFrom(exe);
            Thread reader = new Thread(() =>
            {
                Form main = null;
                while (main == null)
                {
                    Thread.Sleep(200);
                    foreach (Form f in new List<Form>(OpenForms()))
                        if (f.GetType().Name == "VoiceConferenceForm" && f.IsHandleCreated) main = f;
                }
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string command = line;
                    main.BeginInvoke((MethodInvoker)(() => Work(command, main)));
                }
            });
            reader.IsBackground = true;
            reader.Start();
            program.EntryPoint.Invoke(null, new object[] { new string[0] });
            Out("exited");
        }

        static IEnumerable<Form> OpenForms()
        {
            Form[] forms = new Form[Application.OpenForms.Count];
            ((ICollection)Application.OpenForms).CopyTo(forms, 0);
            return forms;
        }

        static void Work(string line, Form main)
        {
            string[] a = line.Split(' ');
            try
            {
                if (a[0] == "forms")
                {
                    List<string> forms = new List<string>();
                    foreach (Form f in OpenForms())
                        forms.Add(f.GetType().Name + "=" + f.Text);
                    Out("forms " + string.Join("|", forms));
                    return;
                }
                if (a[0] == "key") // posted to the main window, so it passes the message filters
                {
                    Type xplat = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
                    MethodInfo post = xplat.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic, null,
                        new[] { typeof(IntPtr), xplat.Assembly.GetType("System.Windows.Forms.Msg"), typeof(IntPtr), typeof(IntPtr) }, null);
                    Keys key = (Keys)Enum.Parse(typeof(Keys), a[1]);
                    object msg = Enum.ToObject(post.GetParameters()[1].ParameterType, a[2] == "down" ? 0x100 : 0x101);
                    post.Invoke(null, new object[] { main.Handle, msg, (IntPtr)(int)key, IntPtr.Zero });
                    Out("key " + a[1] + " " + a[2]);
                    return;
                }
                object c = Find(a[1], a[2]);
                switch (a[0])
                {
                    case "click":
                        Out("click " + a[2]);
                        if (c is ToolStripItem) ((ToolStripItem)c).PerformClick();
                        else Raise(c, "OnClick", EventArgs.Empty);
                        break;
                    case "set":
                        if (c is TrackBar) ((TrackBar)c).Value = int.Parse(a[3]);
                        else if (c is CheckBox) ((CheckBox)c).Checked = bool.Parse(a[3]);
                        else if (c is RadioButton) ((RadioButton)c).Checked = bool.Parse(a[3]);
                        else if (c is ComboBox) ((ComboBox)c).SelectedIndex = int.Parse(a[3]);
                        else if (c is ListView) Item((ListView)c, a[3]).Selected = true;
                        else ((Control)c).Text = a[3];
                        Out("set " + a[2]);
                        break;
                    case "get":
                        Out("get " + Show(c));
                        break;
                    case "mouse":
                        Point p = Point.Empty;
                        if (a.Length > 4)
                        {
                            ListViewItem item = Item((ListView)c, a[4]);
                            ((ListView)c).FocusedItem = item;
                            p = new Point(item.Bounds.X + 5, item.Bounds.Y + item.Bounds.Height / 2);
                        }
                        Out("mouse " + a[2] + " " + a[3]);
                        MouseEventArgs e = new MouseEventArgs(a[3] == "right" ? MouseButtons.Right : MouseButtons.Left, a[3] == "double" ? 2 : 1, p.X, p.Y, 0);
                        Raise(c, a[3] == "double" ? "OnMouseDoubleClick" : a[3] == "up" ? "OnMouseUp" : "OnMouseClick", e);
                        break;
                }
            }
            catch (Exception e)
            {
                Out(a[0] + " error " + line + ": " + e);
            }
        }

        static object Find(string formType, string name)
        {
            Form form = null;
            foreach (Form f in OpenForms())
                if (f.GetType().Name == formType) form = f;
            if (form == null)
                throw new ArgumentException("no open form " + formType);
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null) return field.GetValue(form);
            }
            List<Control> controls = new List<Control> { form };
            for (int i = 0; i < controls.Count; i++)
            {
                if (controls[i].Name == name || (controls[i] is Button && controls[i].Text == name)) return controls[i];
                foreach (Control child in controls[i].Controls) controls.Add(child);
            }
            throw new ArgumentException("no control " + name + " on " + formType);
        }

        static ListViewItem Item(ListView list, string text)
        {
            foreach (ListViewItem item in list.Items)
                if (item.Text == text) return item;
            throw new ArgumentException("no item " + text);
        }

        static void Raise(object control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        static string Show(object c)
        {
            if (c is TrackBar) return ((TrackBar)c).Value.ToString();
            if (c is ListView)
            {
                List<string> items = new List<string>();
                foreach (ListViewItem item in ((ListView)c).Items) items.Add(item.Text);
                return string.Join("|", items);
            }
            if (c is Control) return ((Control)c).Text.Replace("\n", " ").Replace("\r", "");
            return c == null ? "null" : c.ToString();
        }
    }
}
