/*
 * Downloads a URL for a native caller into a file and reports success as a one-byte boolean.
 * DownloadFile turns the caller's null-terminated strings into .NET strings and fetches the whole
 * body through WebClientEx, which puts its timeout on each request. It then writes the body beside
 * the target file and moves it into place. Every exception becomes false.
 */
using System;


using System.IO;
using System.Net;

using System.Runtime.InteropServices;



namespace ManagedHTTP { 
    public class HTTPDownloader
    {
        
        //*********************** FUNCTIONS ***********************
        //***********  DOWLOAD FILE

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe Boolean DownloadFile(sbyte* url, sbyte* filepath, Int32 timeoutMs, sbyte* user, sbyte* pass) 
        { 
            
            // Declared outside try so that the finally block can dispose the client whether the
            // download succeeds or throws.
            WebClient client = null;
            Byte[] data = null;

            try
            {
                client = new WebClientEx(timeoutMs);
                client.Proxy = null;

                // Credentials are set only when both user and pass are given, and the
                // three-argument overload passes null for both.
                if ((user != null) && (pass != null))
                      client.Credentials =new NetworkCredential(new String(user), new String(pass));


                data = client.DownloadData(new String(url));

                String target = new String(filepath);
                String temp = target + ".tmp";
                // The old file is deleted only after the whole body is on disk: "a.xml" is first
                // written as "a.xml.tmp" and then renamed.
                File.WriteAllBytes(temp, data);
                File.Delete(target);
                File.Move(temp, target);
                


                return true;
            }

            catch(Exception)
            {
                    return false;   
            }
            finally
            {
                if (client != null)
                    client.Dispose();
            }

            

        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe Boolean DownloadFile(sbyte* url, sbyte* filepath, Int32 timeoutMs)
        {
            return DownloadFile(url, filepath, timeoutMs, null, null);
        }
    }


}




class WebClientEx : System.Net.WebClient
{
    private Int32 _timeout;

    public WebClientEx(Int32 timeout)
    {
        _timeout = timeout;
    }

    // Setting the _timeout value to 60000 milliseconds.
    public WebClientEx()
    {
        _timeout = 60000;
    }

    /// <summary>
    /// Runs for each request WebClient makes, so the timeout in milliseconds applies to every
    /// download through this client.
    /// </summary>
    protected override System.Net.WebRequest GetWebRequest(Uri address)
    {
        System.Net.WebRequest direction = null;
        direction = base.GetWebRequest(address);
        direction.Timeout = _timeout;
        return direction;
    }
}
