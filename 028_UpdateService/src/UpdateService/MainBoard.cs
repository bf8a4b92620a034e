namespace UpdateService
{
    using System;
    using System.Configuration;
    using System.Collections.Generic;
    using System.Text;
    using System.Diagnostics;
    using System.IO;

    class MainBoard : ActiveDevice
    {
        int m_MainPort;
        int m_BootPort;
        int m_ServicePort;
        System.Net.IPAddress m_IPAddr;
        string m_ConnectedTo = null;
        Int64 m_Filesize;

        public string ConnectedTo { get { return m_ConnectedTo; } }

        

        public MainBoard(System.Net.IPAddress ipAddress, int MainPort, int ServicePort, int BootLoaderPort)
        {
            m_MainPort = MainPort;
            m_BootPort = BootLoaderPort;
            m_IPAddr = ipAddress;
            m_ServicePort = ServicePort;
            
            if (BaseboardClient.Instance.MakeConnection(m_IPAddr, m_ServicePort))
                m_ConnectedTo = "App";
            else
                if (BaseboardClient.Instance.MakeConnection(m_IPAddr, m_BootPort))
                    m_ConnectedTo = "Boot";
            
        }

        public void setFileSize(Int64 filesize) {
            m_Filesize = filesize;
        }

        public bool InitializeUpdate()
        {
            bool Result = false;
            DataPacket cmd;

            if (m_ConnectedTo == null)
                return false;
            if (m_ConnectedTo == "App")
            {
                cmd = new DataPacket(1, 0, 7, 5, System.Text.Encoding.ASCII.GetBytes(""));
                BaseboardClient.Instance.WriteToStream(cmd);

                // Give the baseboard some time to boot in programming mode...
                BaseboardClient.Instance.Disconnect();
                System.Threading.Thread.Sleep(2000);
                if (BaseboardClient.Instance.MakeConnection(m_IPAddr, m_BootPort))
                    m_ConnectedTo = "Boot";
            }

            byte[] updateCommand = new byte[12];
            System.Text.Encoding.ASCII.GetBytes("UPDATE").CopyTo(updateCommand, 0);
            updateCommand[6] = 0;
            updateCommand[7] = (byte)(m_Filesize & 0x00000000000000FFL);
            updateCommand[8] = (byte)((m_Filesize & 0x000000000000FF00L) >> 8);
            updateCommand[9] = (byte)((m_Filesize & 0x0000000000FF0000L) >> 16);
            updateCommand[10] = (byte)((m_Filesize & 0x00000000FF000000L) >> 24);
            updateCommand[11] = 0x00;

            BaseboardClient.Instance.WriteRawTCPToStream(updateCommand);
            string response = BaseboardClient.Instance.ReadRawTCPFromStream();
            if (response == "ACK")
                return true;
            return Result;
        }

        public bool TransferData(byte[] data)
        {
            
            BaseboardClient.Instance.WriteRawTCPToStream(data);
            return true;
        }

        public string GetProgressStatus()
        {
            return BaseboardClient.Instance.ReadRawTCPFromStream();
        }

        public bool EndUpdate()
        {
            Disconnect();


            if (BaseboardClient.Instance.MakeConnection(m_IPAddr, m_BootPort))
                m_ConnectedTo = "Boot";
            BaseboardClient.Instance.WriteRawTCPToStream(System.Text.Encoding.ASCII.GetBytes("REBOOT"));
            Disconnect();
            System.Threading.Thread.Sleep(20000);
    
        
            return true;
        }

        public bool EndUpdate(ushort crc)
        {
            return false;
        }

        public void Reboot()
        {
            if (BaseboardClient.Instance.MakeConnection(m_IPAddr, m_ServicePort))
            {
                DataPacket reboot = new DataPacket(1, 0, 7, 45, System.Text.Encoding.ASCII.GetBytes(""));
                BaseboardClient.Instance.WriteToStream(reboot);
            }
            BaseboardClient.Instance.Disconnect();
        }

        private static bool StartServerAndWait()
        {
            string pathToExe;
            try
            {
                bool monitor = ConfigurationManager.AppSettings.Get("monitorLANVIVIAServer") == "true";
                if (!monitor)
                    return false;
                pathToExe = ConfigurationManager.AppSettings.Get("PathToServerExe");

                using (Process app = new Process())
                {
                    app.StartInfo.WorkingDirectory = Path.GetDirectoryName(pathToExe);
                    app.StartInfo.FileName = pathToExe;
                    app.StartInfo.UseShellExecute = false;
                    app.Start();
                }
            }
            catch (System.Exception)
            {
                return false;
            }
            // NOTE: This is necessary due to the way server starts
            DateTime dt = DateTime.Now;
            while (DateTime.Now.Subtract(dt).TotalSeconds < 10)
            {
                if (Process.GetProcessesByName("ri_app").Length > 0)
                {
                    System.Threading.Thread.Sleep(10000);
                    return true;
                }
                System.Threading.Thread.Sleep(200);
            }
            return false;
        }

        public string GetVer()
        {
            string result = null;
            string result2 = null;
            try
            {
                if (m_ConnectedTo == null)
                    return ("Baseboard;-;Not connected...");
                if (m_ConnectedTo == "Boot")
                    return ("Baseboard;-;In programming mode");

                Program.UpdateRunning = true;

                ServerObject.killServerApp();
                BaseboardClient.Instance.Disconnect();
                System.Threading.Thread.Sleep(2000);
                if (!BaseboardClient.Instance.MakeConnection(m_IPAddr, m_MainPort))
                    return ("Baseboard;-;Unable to connect to port " + m_MainPort.ToString());
                m_ConnectedTo = "Main";
                BaseboardClient.Instance.WriteToStream(new DataPacket(1, 0, 1, 1, new byte[0]));
                
                DateTime dt = DateTime.Now;
                do
                {
                    if (result != null && result2 != null)
                        break;
                    if (DateTime.Now.Subtract(dt).TotalSeconds > 20)
                        break;

                    List<DataPacket> responses = new List<DataPacket>();
                    BaseboardClient.Instance.ReadMultipleFromStream(1000, ref responses);

                    foreach (DataPacket dp in responses)
                    {
                        if (dp.getClassId == 18 && dp.getMsgId == 39)
                        {
                            byte[] d = dp.getData;
                            result2 = T_BATTERIES_STAT.FromData(d).ToString();
                        }
                        else if (dp.getClassId == 1 && dp.getMsgId == 2)
                        {
                            byte[] d = dp.getData;
                            StringBuilder retVal = new StringBuilder();
                            retVal.Append("Baseboard;");
                            retVal.Append(d[0].ToString());
                            retVal.Append(';');
                            retVal.Append(d[1].ToString());
                            retVal.Append(".");
                            retVal.Append(d[2].ToString());
                            retVal.Append(".");
                            retVal.Append(d[3].ToString());
                            retVal.Append(" (Build ");
                            ushort i = (ushort)(d[4] << 8);
                            i += d[5];
                            retVal.Append(i.ToString());
                            retVal.Append(")");
                            result = retVal.ToString();
                        }
                    }
                } while (!ServerObject.abortedOperations);

                if (result == null)
                    result = "Baseboard;-";

                return result + ";" + result2;
                
            }
            catch (Exception e)
            {
                BaseboardClient.Instance.Disconnect();
                return ("Baseboard;-;Exception " + e.ToString());
            }
            finally
            {
                BaseboardClient.Instance.Disconnect();
                StartServerAndWait();
                Program.UpdateRunning = false;
                if (BaseboardClient.Instance.MakeConnection(m_IPAddr, m_ServicePort))
                    m_ConnectedTo = "App";
                else
                    m_ConnectedTo = null;
            }
        }

        public string GetBootLoaderVer()
        {
            return ("0.0.0.1");
        }


        public void Disconnect()
        {
            m_ConnectedTo = null;
            BaseboardClient.Instance.Disconnect();
        }
    }
}
