// Test driver for the voice conference engine (029): runs VoiceManager on a WinForms message loop
// (its timers need one) and takes commands on stdin, one a line, answering on stdout. The engine's
// settings come from VoiceConfPeer.exe.config, which the tests write from 029's App.config.
using System;
using System.Collections;
using System.Collections.Generic;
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
        static void Main()
        {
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
            lock (form)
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
    }
}
