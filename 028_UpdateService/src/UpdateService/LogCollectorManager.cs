namespace UpdateService
{
    using System.Diagnostics;
    using System.Reflection;
    using System.IO;
    using NetworkConfig;

    public class LogCollectorManager : IConfigItem
    {
        public bool StartUpCheck()
        {
            return false;
        }

        public int DiskArrived(string DrivePath)
        {
            int result = 0;
            try
            {
                string dirPath = DrivePath + "logReports";
                Directory.CreateDirectory(dirPath);

                string path = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                path = path + @"\report\incidentReporter.vbs";

                if (File.Exists(path))
                {
                    Process p = Process.Start("cscript.exe", "\"" + path + "\" /S=manikin /Z /R");
                    p.WaitForExit(60000);

                    string tmpPath = Path.GetTempPath() + @"\Zalrevel Report Zipped";
                    string[] files = Directory.GetFiles(tmpPath);
                    foreach (string file in files)
                    {
                        File.Copy(file, dirPath + @"\" + Path.GetFileName(file), true);
                    }
                }
            }
            catch { }
            return result;
        }
    }
}
