/*
 * Tracks the devices found on the selected network and the measurements run against each. Device
 * entries live in an observable list that every method locks before touching. Connections are
 * opened through a ConnectionServiceClientManager, and their periodic tests are registered with
 * the shared QualityModel. A discovered device is added only once per IP address, connected
 * asynchronously, and dropped again if no connection comes back; a manually added device stays
 * listed either way. Removal and clearing undo both the list entry and its measurements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using RalvoNor;

namespace TelviFen {
    /// <summary>
    /// Observable collection of devices, to be used by both List and Grid views.
    /// Thread safe.
    /// </summary>
    public partial class DeviceModel {
        ConnectionServiceClientManager connectionManager;
        private QualityModel qualityModel;
        /// <summary>
        /// Each read wraps the same underlying list in a new read-only view, so callers see later
        /// additions and removals but cannot modify it.
        /// </summary>
        public ReadOnlyObservableCollection<DeviceData> DeviceList {
            get { return new ReadOnlyObservableCollection<DeviceData>(deviceList); }
        }

        public DeviceModel(QualityModel qualityModel) {
            deviceList = new ObservableCollection<DeviceData>();
            connectionManager = new ConnectionServiceClientManager();
            this.qualityModel = qualityModel;
        }

        /// <summary>
        /// Linear search under the list lock; null entries are skipped, and the first entry whose
        /// endpoint address equals address is returned, or null when none match.
        /// </summary>
        public DeviceData FindDeviceData(System.Net.IPAddress address) {
            lock (deviceList) {
                foreach (var dev in deviceList) {
                    if (dev != null && dev.IPEndPoint.Address.Equals(address)) {
                        return dev;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Closes the manager first, then empties measurements and the list; ClearConnections alone
        /// does not call the manager.
        /// </summary>
        public void CloseConnections() {
            connectionManager.Close();
            ClearConnections();
        }

        public void ClearConnections() {
            qualityModel.Clear();
            lock (deviceList) {
                deviceList.Clear();
            }
        }

        /// <summary>
        /// Only an address the manager actually held is torn down; when Remove returns null, the
        /// list entry and measurements are left as they are.
        /// </summary>
        public void RemoveConnection(System.Net.IPAddress address) {
            var connection = connectionManager.Remove(address);
            if (connection != null) {
                var data = FindDeviceData(address);
                if (data != null) {
                    lock (deviceList) {
                        deviceList.Remove(data);
                    }
                }
                qualityModel.RemoveMeasurement(connection);
            }
        }

        /// <summary>
        /// Each test here and below is skipped when its configured interval is zero or negative;
        /// for example, ApplicationTypeCheckInterval=0 registers no type check. Defaults apply when
        /// a setting is absent.
        /// </summary>
        private void AddTypeCheckMeasurements(ConnectionServiceClient connection) {
            int typeInterval = Tools.GetAppSettingOrDefault("ApplicationTypeCheckInterval", 5000);
            if (typeInterval > 0) {
                qualityModel.AddMeasurement(connection, QualityModel.MeasurementType.TypeCheck, 
                    MainViewModel.QualityTestsType.TypeCheck.ToString(), 0, typeInterval);
            }
        }

        private void AddPingMeasurements(ConnectionServiceClient connection) {
            int pingInterval = Tools.GetAppSettingOrDefault("ApplicationPingInterval", 2000);
            if (pingInterval > 0) {
                qualityModel.AddMeasurement(connection, QualityModel.MeasurementType.Ping,
                    MainViewModel.QualityTestsType.Ping.ToString(), 1, pingInterval);
            }

            int largePingInterval = Tools.GetAppSettingOrDefault("ApplicationLargePingInterval", 4000);
            // The setting is in KB and multiplied by 1024 in the call, so the default 15 is passed
            // as 15360, while the plain ping passes 1.
            int largePingSizeKB = Tools.GetAppSettingOrDefault("ApplicationLargePingSizeKB", 15);
            if (largePingInterval > 0) {
                qualityModel.AddMeasurement(connection, QualityModel.MeasurementType.Ping,
                    MainViewModel.QualityTestsType.LargePing.ToString(), largePingSizeKB*1024, largePingInterval);
            }
        }

        private void AddTransferMeasurements(ConnectionServiceClient connection) {
            int transferPingInterval = Tools.GetAppSettingOrDefault("ApplicationFileTransferInterval", 6000);
            // The default 128 becomes 131072 in the call below.
            int transerSizeKB = Tools.GetAppSettingOrDefault("ApplicationFileTransferSizeKB", 128);
            if (transferPingInterval > 0) {
                qualityModel.AddMeasurement(connection, QualityModel.MeasurementType.Transfer,
                    MainViewModel.QualityTestsType.Transfer.ToString(), transerSizeKB * 1024, transferPingInterval);
            }
        }

        /// <summary>
        /// The duplicate check and the add happen under one lock, so two discoveries of the same
        /// address racing each other add only one entry; returns false for a duplicate.
        /// </summary>
        private bool UniqueAdd(DeviceData newDevice) {
            lock (deviceList) {
                foreach (DeviceData data in deviceList) {
                    if (data.IPEndPoint.Address.Equals(newDevice.IPEndPoint.Address)) {
                        return false;
                    }
                }
                deviceList.Add(newDevice);
                return true;
            }
        }

        public void AddConnection(RalvoNor.AliveData aliveData) {
            var data = new DeviceData(aliveData);
            if (!UniqueAdd(data)) {
                return;
            }
            // A device whose address the manager already holds keeps its new list entry but gets
            // no second connection or measurements.
            if (connectionManager.Contains(data.IPEndPoint.Address)) {
                return;
            }
            // If no TCP server connection is active on target device, the ConnectionServiceClient is returned as null:
            connectionManager.AddAsync(data.IPEndPoint.Address, (connection) => {
                // On a failed connection the entry added by UniqueAdd is removed again, so only
                // reachable discovered devices stay listed.
                AppTools.Dispatch(() => {   // back onto the UI thread
                    if (connection != null) {
                        AddPingMeasurements(connection);
                        AddTypeCheckMeasurements(connection);
                        AddTransferMeasurements(connection);
                    }
                    else {                  // if not remove it again
                        lock (deviceList) {
                            deviceList.Remove(data);
                        }
                    }
                });
            });
        }

        /// <summary>
        /// Unlike AddConnection, the entry is kept even when no connection comes back.
        /// </summary>
        public void AddDeviceManually(AliveData aliveData) {
            var data = new DeviceData(aliveData);
            if (!UniqueAdd(data)) {
                return; // already added
            }
            connectionManager.AddAsync(data.IPEndPoint.Address, (connection) => {
                if (connection != null) {
                    AddPingMeasurements(connection);
                    AddTypeCheckMeasurements(connection);
                    AddTransferMeasurements(connection);
                }
                else {
                    // With no live connection, a bare ConnectionServiceClient for the address is
                    // built so ping and type-check measurements are still registered; transfer
                    // measurements are not added in this branch. The manager holds it, so that
                    // RemoveConnection finds it.
                    connection = new ConnectionServiceClient(data.IPEndPoint.Address);
                    connectionManager.Add(connection);
                    AddPingMeasurements(connection);
                    AddTypeCheckMeasurements(connection);
                }
            });
        }
    }
}
