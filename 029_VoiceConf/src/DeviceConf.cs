/*
 * Keeps the chosen DirectSound playback and capture devices, saves each choice to the registry
 * through ConfigManager, and notifies registered handlers when either device changes. The
 * constructor restores the saved device GUIDs and falls back to the first enumerated device when
 * none matches. It then restores the auto-switch flag, whose setter starts a background monitor
 * thread. Every second that thread re-lists both device kinds and switches to a device missing
 * from its previous snapshot, or to the first device when the current one has gone. It switches
 * through the same property setters, so handlers and registry writes also run on that thread.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.DirectSound;
using System.Threading;
using System.Windows.Forms;
using NetDataLib;

namespace VoiceConf
{
    public class DeviceConf
    {
        /// <summary>
        /// The thread body is kept as a delegate so a fresh Thread can be built from it, because a
        /// Thread that has stopped cannot be started again.
        /// </summary>
        ThreadStart deviceMonitor;
        Thread deviceMonitorThread;

        AudioOutputDevice OutputDevice;

        public AudioOutputDevice outputDevice
        {
            get { return OutputDevice; }
            set
            {
                // Only a real change notifies and persists. The first assignment always passes
                // because the field is still null, and assigning a device with equal
                // DeviceInformation does nothing.
                if (OutputDevice == null || OutputDevice.Equals(value) == false)
                {
                    OutputDevice = value;
                    // Handlers run synchronously on whichever thread sets the property, which
                    // includes the monitor thread, and they run before the registry write.
                    foreach (DeviceChangedHandler handler in outputDevChangeHandlers)
                    {
                        handler(OutputDevice);
                    }
                    configMngr.writeRegistry("OutputDevice", OutputDevice.GuidString());
                }

            }
        }

        AudioInputDevice InputDevice;


        List<VoiceConf.DeviceChangedHandler> outputDevChangeHandlers = new List<VoiceConf.DeviceChangedHandler>();
        List<VoiceConf.DeviceChangedHandler> inputDevChangeHandlers = new List<VoiceConf.DeviceChangedHandler>();

        // config data
        bool UseNewDeviceAutomatically = true;
        ConfigManager configMngr;

        public AudioInputDevice inputDevice
        {
            get { return InputDevice; }
            set
            {
                if (InputDevice == null || InputDevice.Equals(value) == false)
                {
                    InputDevice = value;
                    foreach (DeviceChangedHandler handler in inputDevChangeHandlers)
                    {
                        handler(InputDevice);
                    }
                    configMngr.writeRegistry("InputDevice", InputDevice.GuidString());
                }
            }
        }

        public bool useNewDeviceAutomatically
        {
            get { return UseNewDeviceAutomatically; }
            set
            {
                UseNewDeviceAutomatically = value;
                configMngr.writeRegistry("UseNewDeviceAutomatically",
                    value ? "TRUE" : "FALSE");
                // Clearing the flag does not touch the thread; the monitor's do-while tests the
                // field after each pass and ends on its own.
                if (value)
                {
                    // A finished thread stays Stopped, so a new Thread is built on the kept
                    // delegate; a monitor that is still running is in neither state and is not
                    // started twice.
                    if (deviceMonitorThread.ThreadState.Equals(ThreadState.Stopped))
                    {
                        deviceMonitorThread = new Thread(deviceMonitor);
                    }
                    if (deviceMonitorThread.ThreadState.Equals(ThreadState.Unstarted))
                    {
                        deviceMonitorThread.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Order matters here: the Thread must exist before the flag setter reads its state, and
        /// configMngr must be set before the device setters write to the registry.
        /// </summary>
        public DeviceConf()
        {
            // init thread
            deviceMonitor = new ThreadStart(DeviceMonitor);
            deviceMonitorThread = new Thread(deviceMonitor);

            // load config
            configMngr = ConfigManager.sGet();
            outputDevice = getOutputDeviceByGuid(configMngr.readRegistry("OutputDevice"));
            inputDevice = getInputDeviceByGuid(configMngr.readRegistry("InputDevice"));

            // The setter runs here, so the saved flag is written back to the registry and, when
            // true, the monitor thread starts after the devices have been chosen.
            useNewDeviceAutomatically =
                configMngr.readRegistryBool("UseNewDeviceAutomatically",
                useNewDeviceAutomatically);
        }

        /// <summary>
        /// Contains compares delegates by target and method, so registering the same handler twice
        /// keeps a single entry.
        /// </summary>
        public void addOutputDeviceChangeHandler(DeviceChangedHandler dh)
        {
            if (!outputDevChangeHandlers.Contains(dh))
            {
                outputDevChangeHandlers.Add(dh);
            }
        }

        public void addInputDeviceChangeHandler(DeviceChangedHandler dh)
        {
            if (!inputDevChangeHandlers.Contains(dh))
            {
                inputDevChangeHandlers.Add(dh);
            }
        }

        /// <summary>
        /// Returns the output device whose driver GUID string equals the saved one, or the first
        /// device when none matches; with no devices, the list indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private AudioOutputDevice getOutputDeviceByGuid(string guid)
        {
            List<VoiceConf.AudioOutputDevice> list = getAvailableOutputDevices();
            foreach (VoiceConf.AudioOutputDevice device in list)
            {
                if (device.GuidString().Equals(guid))
                {
                    return device;
                }
            }
            return list[0];
        }
        private AudioInputDevice getInputDeviceByGuid(string guid)
        {
            List<AudioInputDevice> list = getAvailableInputDevices();
            foreach (AudioInputDevice device in list)
            {
                if (device.GuidString().Equals(guid))
                {
                    return device;
                }
            }
            return list[0];
        }

        public List<AudioOutputDevice> getAvailableOutputDevices()
        {
            List<AudioOutputDevice> list = new List<AudioOutputDevice>();
            DevicesCollection devices = new DevicesCollection();
            for (int i = 0; i < devices.Count; i++)
            {
                list.Add(new AudioOutputDevice(devices[i]));
            }
            return list;
        }

        public List<AudioInputDevice> getAvailableInputDevices()
        {
            List<AudioInputDevice> list = new List<AudioInputDevice>();
            CaptureDevicesCollection devices = new CaptureDevicesCollection();
            for (int i = 0; i < devices.Count; i++)
            {
                list.Add(new AudioInputDevice(devices[i]));
            }
            return list;
        }

        /********************* Device Monitor ******************/
        private void DeviceMonitor()
        {
            // These are the previous snapshots, so devices already present when the thread starts
            // are never treated as new.
            DevicesCollection devicesColl = new DevicesCollection();
            CaptureDevicesCollection captureDevicesColl = new CaptureDevicesCollection();

            do
            {
                // sleep 1 second before checking device changes
                Thread.Sleep(1000);
                /** OutputDevices **/
                DevicesCollection newDevicesColl = new DevicesCollection();
                // Stays true only while none of the scanned entries equals the current output
                // device, so after the loop it means the current device was not found among them.
                bool PresentDeviceInNewDevicesColl = true;
                bool deviceIsInoldDeviceColl = false;
                int i = 0;
                // i lives outside the loop because after an early break it indexes the new device;
                // if the loop runs to the end, deviceIsInoldDeviceColl is true and i goes unused.
                for (; i < newDevicesColl.Count; ++i)
                {
                    // check if the currently connected device is in new device collection
                    PresentDeviceInNewDevicesColl =
                        PresentDeviceInNewDevicesColl && OutputDevice.Equals(newDevicesColl[i]) == false;

                    // check if there is a device in new device collection which is not in old device
                    // collection
                    deviceIsInoldDeviceColl = false;
                    for (int j = 0; j < devicesColl.Count && !deviceIsInoldDeviceColl; ++j)
                    {
                        DeviceInformation info = devicesColl[j];
                        deviceIsInoldDeviceColl = info.Equals(newDevicesColl[i]);
                    }

                    if (!deviceIsInoldDeviceColl)
                    {
                        // i.e. there is a new device.
                        break;
                    }
                }
                // The snapshot is replaced on every pass, so a device counts as new only in the
                // first pass after it appears.
                devicesColl = newDevicesColl;
                // With an empty new collection the loop never runs, and no device is chosen.
                if (newDevicesColl.Count > 0 && !deviceIsInoldDeviceColl) // this means, there is a new device.
                {
                    // Example: old list A,B and new list A,C,B. At i=1, C matches nothing old, the
                    // loop breaks, and C becomes the output even though A is still present.
                    outputDevice = new AudioOutputDevice(newDevicesColl[i]);
                }
                else if (newDevicesColl.Count > 0 && (PresentDeviceInNewDevicesColl || outputDevice == null))
                {
                    // this means, the present device is no more in the device coll.
                    // select the default device
                    outputDevice = new AudioOutputDevice(newDevicesColl[0]);
                }

                /** Input Devices **/
                CaptureDevicesCollection newCaptureDevicesColl = new CaptureDevicesCollection();
                // The flag is reset for the capture scan, but deviceIsInoldDeviceColl keeps its
                // output-scan value until the loop assigns it; the Count > 0 checks below stop
                // that leftover value from choosing a device when there is no capture device.
                PresentDeviceInNewDevicesColl = true;
                i = 0;
                for (; i < newCaptureDevicesColl.Count; ++i)
                {
                    // check if the currently connected device is in new device collection
                    PresentDeviceInNewDevicesColl =
                        PresentDeviceInNewDevicesColl && inputDevice.Equals(newCaptureDevicesColl[i]) == false;

                    // check if there is a device in new device collection which is not in old device
                    // collection
                    deviceIsInoldDeviceColl = false;
                    for (int j = 0; j < captureDevicesColl.Count && !deviceIsInoldDeviceColl; ++j)
                    {
                        deviceIsInoldDeviceColl = captureDevicesColl[j].Equals(newCaptureDevicesColl[i]);
                    }

                    if (!deviceIsInoldDeviceColl)
                    {
                        // i.e. there is a new device.
                        break;
                    }
                }
                captureDevicesColl = newCaptureDevicesColl;
                if (newCaptureDevicesColl.Count > 0 && !deviceIsInoldDeviceColl) // this means, there is a new device.
                {
                    inputDevice = new AudioInputDevice(newCaptureDevicesColl[i]);
                }
                else if (newCaptureDevicesColl.Count > 0 && (PresentDeviceInNewDevicesColl || inputDevice == null))
                {
                    // this means, the present device is no more in the device coll.
                    // select the default device
                    inputDevice = new AudioInputDevice(newCaptureDevicesColl[0]);
                }
            } while (UseNewDeviceAutomatically);
        }

        /// <summary>
        /// Only clears the flag, so the monitor can still finish its current sleep and scan and
        /// change a device once after Stop returns.
        /// </summary>
        internal void Stop()
        {
            UseNewDeviceAutomatically = false;
        }
    }

  
}
