/*
 * Runs repeating quality measurements against connected clients and reports each result through
 * QualityChanged. AddMeasurement records a measurement and queues a periodic tick on the
 * connection's own thread. Each tick picks that connection's next due measurement and runs a ping,
 * a round-trip transfer or a device-type check; a measurement is due if it has never run or its
 * last result is older than its Interval. The measurement list is shared between callers and those
 * worker threads, so every access to it holds a lock on the list. Reporting a result stamps the
 * measurement, and that stamp decides when it is due again.
 */
#pragma warning disable 1591

namespace TelviFen
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Windows;

    using RalvoNor;
    using TelviFen.Properties;

    public class QualityModel
    {
        public enum MeasurementType
        {
            Ping,
            Transfer,
            TypeCheck
        };

        /// <summary>
        /// DateTime holds the creation time until the first result and then the time of the last
        /// result; IsTested tells FindNext whether the measurement has ever run.
        /// </summary>
        class Measurement
        {
            public long TaskId { get; set; }
            public string Name;
            public ConnectionServiceClient Connection;
            public MeasurementType Type;
            public int Bytes;
            public int Interval;
            public DateTime DateTime;
            public bool IsTested;

            public int kbps
            {
                /* bits per millisecond, which equals 'kilobits/second', 
                   bytes are sent in both directions, so for transfer count doubles 
                 */
                get 
                {                    
                    // For example, a 100000-byte transfer taking 50 ms gives 8 * (2 * 100000 / 50)
                    // = 32000 kbps, which is 32 Mbps; Math.Max keeps a zero or negative duration
                    // from dividing by zero.
                    return (int)(8 * ((Type == MeasurementType.Transfer ? 2 : 1) * (long)Bytes / Math.Max(Duration, 1))); 
                }
            }

            public int Duration = 1;
        };

        /// <summary>
        /// The same period is passed to the thread manager for every measurement task.
        /// </summary>
        const int TimerInterval = 20;

        /// <summary>
        /// Quality is a display string, or a DeviceType for type checks. Performance is Mbps for
        /// transfers and large pings, a 0 to 1 score for small pings, and 1.0 for type checks.
        /// </summary>
        public delegate void QualityChangedHandler(IPAddress client, object quality, double performance, MeasurementType type, string name);
        public event QualityChangedHandler QualityChanged;

        List<Measurement> measurements = new List<Measurement>();
        int pingTimeout;
        int largePingTimeout;        
        int count;

        public QualityModel()
        {
            IsEnabled = true;

            // Timeouts are in milliseconds, read from app settings with defaults of 1000 and 2000.
            pingTimeout = Tools.GetAppSettingOrDefault<int>("ApplicationPingTimeout", 1000);
            largePingTimeout = Tools.GetAppSettingOrDefault<int>("ApplicationLargePingTimeout", 2000);
        }

        /// <summary>
        /// Every measurement for this connection (ping, large ping, type check, transfer) is
        /// removed and its task stopped.
        /// </summary>
        public void RemoveMeasurement(ConnectionServiceClient connection)
        {
            lock (measurements)
            {
                foreach (Measurement m in measurements.ToArray())
                {                
                    if (m.Connection == connection)
                    {
                        Tools.ActionThreadManager.StopPeriodicAction(m.TaskId);
                        measurements.Remove(m);
                    }
                }
            }
        }

        public void AddMeasurement(ConnectionServiceClient connection, MeasurementType type, string name, int bytes, int interval)
        {
            Measurement m;

            lock (measurements)
            {
                m = new Measurement() { Name = name, Bytes = bytes, Type = type, Connection = connection, Interval = interval, DateTime = DateTime.Now };
                measurements.Add(m);

                // Each measurement gets its own periodic task, but the task passes only the
                // connection. A tick can therefore run any due measurement of that connection.
                // Enqueueing inside the lock means TaskId is set before RemoveMeasurement or Clear
                // can reach this entry.
                m.TaskId = Tools.ActionThreadManager.Enqueue(
                    connection.ThreadId,
                    qualityMeasurement_Tick,
                    connection,
                    -1,
                    TimerInterval);
            }
        }

        /// <summary>
        /// When false, FindNext returns nothing, so ticks keep firing but no tests run.
        /// </summary>
        public bool IsEnabled { get; set; }



        public void Clear()
        {
            lock (measurements)
            {
                foreach (Measurement m in measurements)
                {
                   Tools.ActionThreadManager.StopPeriodicAction(m.TaskId);
                }

                measurements.Clear();
            }
        }

        private string SpeedFormat(double val, string unit)
        {
            return String.Format(unit, DataTools.RoundToSignificantDigits(val, 2));
        }

        private void RaiseQualityChanged(Measurement m, object quality, double performance)
        {
            // Stamping before the event makes FindNext wait a full Interval, counted from now,
            // before picking this measurement again.
            lock (measurements)
            {
                m.IsTested = true;
                m.DateTime = DateTime.Now;
            }

            QualityChangedHandler handler = this.QualityChanged;
            if (handler != null)
            {                
                handler(m.Connection.Address, quality, performance, m.Type, m.Name);
            }
        }

        private void DataTransferTest(Measurement m)
        {
            if (m.Connection.IsPermanentlyFailed)
            {
                RaiseQualityChanged(m, Resources.ConnectionFailed, 0);
                return;
            }            
            
            if( !m.Connection.IsConnected)
            {
                Log.WriteLine(String.Format(Resources.ConnectingServer01, m.Connection.Address.ToString(), m.Connection.IsPermanentlyFailed ? Resources.True : Resources.False));
                // After a successful connect nothing is reported, so the measurement stays due and
                // is measured on a later tick; a failed connect reports Connecting instead.
                if (m.Connection.Connect()) 
                { 
                    return; 
                }

                RaiseQualityChanged(m, Resources.Connecting, 0);
                return ;
            }

            string quality;
            double perf = 0;

            try
            {
                long start = 0;
                long end = 0;
                long freq = 0;
                // Verifiable bytes let the echoed reply be checked byte for byte.
                byte[] sendBytes = DataTools.CreateVerifiableBytes(m.Bytes);

                AppTools.QueryPerformanceFrequency(ref freq);
                AppTools.QueryPerformanceCounter(ref start);

                byte[] receivedBytes = m.Connection.SpeedRoundtrip(sendBytes);

                AppTools.QueryPerformanceCounter(ref end);
                // Counter ticks become milliseconds; for example, 250000 ticks at a frequency of
                // 10000000 give 25 ms. The integer division truncates, so a sub-millisecond round
                // trip gives 0.
                m.Duration = (int)((1000 * (end - start)) / freq);

                double mbps = m.kbps / 1000.0;
                string mbpsStr = SpeedFormat(mbps, Resources.Mbps);

                // A missing or differing echo still shows the computed speed but scores zero
                // performance and resets Duration to 1.
                if (receivedBytes == null || !DataTools.Equals(receivedBytes, sendBytes))
                {
                    quality = mbpsStr;
                    perf = 0;

                    m.Duration = 1;
                }
                else
                {
                    quality = mbpsStr;
                    perf = mbps;
                }
            }
            catch (Exception exception)
            {
                Log.WriteLine("Connection to " + m.Connection.Address + " failed: " + exception.Message);
                // On an exception perf stays 0 and the failure text carries the exception message.
                quality = Resources.Failed + exception.Message;
            }

            RaiseQualityChanged(m, quality, perf);
        }

        private void PingTest(Measurement m)
        {
            string quality;
            double perf;
            // More than one byte marks a large-payload ping, which measures throughput and gets
            // the longer timeout.
            int timeout = m.Bytes > 1 ? largePingTimeout : pingTimeout;

            long pingTime = NetworkTools.Ping(m.Connection.Address, m.Bytes, timeout);
            m.Duration = (int)pingTime;

            // A result of -1 means no reply within the timeout, which is shown as "> timeout".
            if (pingTime == -1)
            {
                quality = "> " + SpeedFormat(timeout, Resources.Msec);
                perf = 0;
            }
            else
            {
                quality = SpeedFormat(pingTime, Resources.Msec);

                if (m.Bytes > 1)
                {
                    if (pingTime == 0)
                    {
                        // A zero-millisecond reply cannot be divided by, so it is shown as maximum
                        // speed with a fixed performance of 1000.
                        quality = Resources.MaxSpeed;
                        perf = 1000;
                    }
                    else
                    {
                        // For example, 65536 bytes in 20 ms gives 65536 / 0.02 / 1048576 = 3.125
                        // MB/s, times 16, which is 50 Mbps.
                        double val = ((m.Bytes / (pingTime / 1000.0)) / (1024 * 1024)) * 8 * 2; /* MB/s * 8 bits * 2 for send and receive */

                        quality = SpeedFormat(val, Resources.Mbps);
                        perf = val;
                    }
                }
                else
                {
                    if (pingTime == -1 || pingTime >= 10)
                    {
                        perf = 0;
                    }
                    else
                    {
                        // For example, a 3 ms reply scores (10 - 3) / 10 = 0.7, and any reply of
                        // 10 ms or more scores 0.
                        perf = (10.0 - pingTime) / 10.0;
                    }
                }
            }

            RaiseQualityChanged(m, quality, perf);
        }

        private void TypeCheckTest(Measurement m)
        {
            DeviceType type = ComputerInfo.Instance.GetDeviceType(m.Connection.Address);
            // Performance is always 1.0 because a type check has no speed to score.
            RaiseQualityChanged(m, type, 1.0);
        }

        private void qualityMeasurement_Tick(object sender)
        {
            count++;

            ConnectionServiceClient connection = sender as ConnectionServiceClient;

            // A tick for a disconnected client raises nothing, so its measurements stay due until
            // it is connected again.
            if (!connection.IsConnected)
            {
                return;
            }

            Measurement m = FindNext(sender as ConnectionServiceClient);

            if (m == null)
            {
                return;
            }

            switch (m.Type)
            {
                case MeasurementType.Ping:
                    PingTest(m);
                    break;

                case MeasurementType.Transfer:
                    DataTransferTest(m);
                    break;

                case MeasurementType.TypeCheck:
                    TypeCheckTest(m);
                    break;
            }
        }

        private int MeasurementAgeSort(Measurement a, Measurement b)
        {
            // Null entries count as equal to anything, so they keep no particular order.
            if (a == null || b == null)
            {
                return 0;
            }
            else
            {
                return a.DateTime.CompareTo(b.DateTime);
            }
        }

        private Measurement FindNext(ConnectionServiceClient connection)
        {
            if (!IsEnabled)
            {
                return null;
            }

            lock (measurements)
            {
                // Sorting the shared list in place puts the oldest stamp first, so measurements on
                // one connection take turns. Untested entries sort by creation time.
                measurements.Sort(MeasurementAgeSort);

                foreach (Measurement m in measurements)
                {
                    if (m == null || m.Connection != connection)
                    {
                        continue;
                    }

                    if (!m.IsTested)
                    {
                        return m;
                    }
                    else
                    {
                        double age = DateTime.Now.Subtract(m.DateTime).TotalMilliseconds;
                        // For example, with an Interval of 5000 and a last result 6000 ms ago, the
                        // measurement is due again.
                        if (age > m.Interval)
                        {
                            return m;
                        }
                    }
                }

                return null;
            }
        }       
    }
}
#pragma warning restore 1591
