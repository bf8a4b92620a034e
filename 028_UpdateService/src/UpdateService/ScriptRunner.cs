namespace UpdateService
{
    using System;
    using System.Text;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Compression;
    using System.Threading;
    using System.Net.Mail;
    using System.Net.Mime;
    using System.Security.Cryptography;
    using System.Collections.Generic;
    using System.Management;

    static class ScriptRunner
    {
        static private System.Security.Cryptography.SymmetricAlgorithm GetAlgorithm()
        {
            SymmetricAlgorithm crypt = Rijndael.Create();
            Rfc2898DeriveBytes spec = new Rfc2898DeriveBytes("SCRIPT_PASSPHRASE_PLACEHOLDER", new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d, 0x0e });
            crypt.Padding = PaddingMode.ISO10126;
            crypt.Key = spec.GetBytes(32); // 256 Bits
            crypt.IV = spec.GetBytes(16); // 128 Bits

            return crypt;
        }

        public static string Encrypt(string clearText)
        {
            SymmetricAlgorithm crypt = GetAlgorithm();

            byte[] clearTextBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, crypt.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearTextBytes, 0, clearTextBytes.Length);
            cs.Close();

            return System.Convert.ToBase64String(ms.ToArray());
        }

        public static string Decrypt(string cipherText)
        {
            SymmetricAlgorithm crypt = GetAlgorithm();

            byte[] cipherTextBytes = System.Convert.FromBase64String(cipherText);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, crypt.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(cipherTextBytes, 0, cipherTextBytes.Length);
            cs.Close();

            return System.Text.Encoding.Unicode.GetString(ms.ToArray());
        }

        static void KillProcessAndChildren(int pid)
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * From Win32_Process Where ParentProcessID=" + pid);
            ManagementObjectCollection processes = searcher.Get();

            foreach (ManagementObject mo in processes)
                KillProcessAndChildren(Convert.ToInt32(mo["ProcessID"])); // kill child processes(also kills childrens of childrens etc.)

            // kill parent process
            try
            {
                Process proc = Process.GetProcessById(pid);
                proc.Kill();
            }
            catch (ArgumentException)
            {
                // Process already exited.
            }
        }


        public static bool Run(string script, int timeout, out string result, out string error)
        {
            error = null;
            result = null;
            List<string> errors = new List<string>();

            try
            {
                string cmd = Decrypt(script);
                string tmpFile = Path.GetTempFileName() + @".bat";
                StreamWriter writer = new StreamWriter(tmpFile);
                writer.Write(cmd);
                writer.Close();

                Process proc = new Process();
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.FileName = tmpFile;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.RedirectStandardError = true;
                proc.StartInfo.StandardOutputEncoding = System.Text.Encoding.ASCII;

                string _error = null;
                string _result = null;

                // Use Thread{} because running Process will hang our main EventLoop()
                ThreadStart ts = new ThreadStart(() =>
                    {
                        try
                        {
                            proc.Start();
                            _error=proc.StandardError.ReadToEnd();
                            _result=proc.StandardOutput.ReadToEnd();
                        }
                        catch (Exception e)
                        {
                            errors.Add(String.Format("ScriptRunner.Run() #1: {0}", e.ToString()));
                        }
                    });
                Thread thrd = new Thread(ts);
                thrd.IsBackground = true;
                thrd.Start();

                DateTime dt = DateTime.Now;
                do
                {
                    Thread.Sleep(10);
                    if (!thrd.IsAlive)
                        break;

                    int msec = (int)DateTime.Now.Subtract(dt).TotalMilliseconds;
                    if (timeout <= 0 || msec <= timeout)
                        continue;

                    errors.Add("ScriptRunner.Run() #2: Process was aborted!");
                    thrd.Abort();
                    KillProcessAndChildren(proc.Id);

                    break;
                } while (true);

                error = _error;
                result = _result;
            }
            catch (Exception e)
            {
                errors.Add(String.Format("ScriptRunner.Run() #2: {0}", e.ToString()));
            }

            if (errors.Count > 0)
            {
                if (error != null) errors.Insert(0, error);
                error = String.Join(Environment.NewLine, errors.ToArray());
            }

            return String.IsNullOrEmpty(error);
        }
    }
}
