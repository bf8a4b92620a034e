/*
 * Picks the update file with the highest version from a folder and loads it into memory.
 * ReadFileInformation scans the files whose names start with a prefix. It reads major, minor and
 * third version numbers, plus an optional build number, from fixed character positions. It then
 * records the path, name and size of the winner and builds a readable version string. getContent
 * reads that recorded file, so ReadFileInformation must find a file first; when none matches, the
 * file name stays null, which the update classes treat as no update available.
 */
using System.IO;
using System.Text;

namespace ManikinUpdateClient
{
    /// <summary>
    /// Controle which file to update and read file into memory
    /// </summary>
    class Filecontrol
    {
        #region Private
        /// <summary>
        /// Full path of the chosen file; null until ReadFileInformation selects one, and the only
        /// path getContent opens.
        /// </summary>
        private string m_Filename;
        private string m_Name;
        /// <summary>
        /// Length captured at selection time; getContent sizes its buffer from this value, not from
        /// the file on disk at read time.
        /// </summary>
        private long m_FileSize;
        /// <summary>
        /// Null until ReadFileInformation runs, which getVersion passes on as null.
        /// </summary>
        private StringBuilder m_VersionText;
        private string m_BuildNr;
        #endregion

        #region Public
        /// <summary>Update file on destination computer</summary>
        public string getFileName { get { return m_Filename; } }
        /// <summary>File name</summary>
        public string getName { get { return m_Name; } }
        /// <summary>file size</summary>
        public long getSize { get { return m_FileSize; } }
        /// <summary>Version in human readable format</summary>
        public string getVersion { get { if (m_VersionText != null)return m_VersionText.ToString(); else return null; } }
        /// <summary>From which build</summary>
        public string getBuildNr { get { return m_BuildNr; } }


        /// <summary>
        /// finds the newest update file and gets its file name and size, reads release and build version
        /// </summary>
        /// <param name="FilePrefix">Prefix that identify the file</param>
        /// <param name="sourceFolder">Folder name where to find the file</param>
        public void ReadFileInformation(string FilePrefix, string sourceFolder)
        {
            // get files from sourceFolder
            DirectoryInfo TheFolder = new DirectoryInfo(sourceFolder);
            // The parse below never uses the prefix length and reads fixed offsets. Names need
            // two-digit major, minor and third numbers at characters 7-8, 9-10 and 11-12. After
            // that comes either '.' at 13, or one separator character followed by a build number
            // up to the last '.'. For example 'abcdefg010203.bin' gives 1.2.3 build 0 and
            // 'abcdefg010203_45.bin' gives 1.2.3 build 45.
            FileInfo[] fileInfo = TheFolder.GetFiles(FilePrefix + "*");

            // By default, we assume there are no files
            byte majVersion = 0;
            // The best version seen so far; starting at 0.0.0 lets any parsable file beat it and
            // lets the catch block accept an unparsable name.
            byte minVersion = 0;
            byte pivVersion = 0;
            int buildversion = 0;


            // Files are compared in the order GetFiles returns them. The nested branches compare
            // major, then minor, then third number, then build. A file replaces the current pick
            // only when it is strictly higher at the first differing level, or equal in all three
            // with a build at least as high.
            foreach (FileInfo File in fileInfo)
            {
                try
                {
                    // byte.Parse throws on a name too short or with non-digits here, which sends
                    // the file to the catch block.
                    byte value = byte.Parse(File.Name.Substring(7, 2));
                    if (value > majVersion)
                    {
                        majVersion = value;
                        minVersion = byte.Parse(File.Name.Substring(9, 2));
                        pivVersion = byte.Parse(File.Name.Substring(11, 2));
                        // Character 13 decides whether a build number exists; for
                        // 'abcdefg010203_45.bin' the last dot is at 16, so Substring(14, 2) yields
                        // '45'.
                        if (!File.Name[13].Equals('.'))
                        {
                            int startindex = File.Name.LastIndexOf('.');
                            buildversion = int.Parse(File.Name.Substring(14, startindex - 14));
                        }
                        else
                        {
                            buildversion = 0;
                        }
                        m_Filename = File.FullName;
                        m_Name = File.Name;
                        m_FileSize = File.Length;
                    }
                    else if (value == majVersion)
                    {
                        value = byte.Parse(File.Name.Substring(9, 2));
                        if (value > minVersion)
                        {
                            m_Filename = File.FullName;
                            m_Name = File.Name;
                            m_FileSize = File.Length;

                            minVersion = value;
                            pivVersion = byte.Parse(File.Name.Substring(11, 2));
                            if (!File.Name[13].Equals('.'))
                            {
                                int startindex = File.Name.LastIndexOf('.');
                                buildversion = int.Parse(File.Name.Substring(14, startindex - 14));
                            }
                            else
                            {
                                buildversion = 0;
                            }
                        }
                        else if (value == minVersion)
                        {
                            value = byte.Parse(File.Name.Substring(11, 2));
                            if (value > pivVersion)
                            {
                                m_Filename = File.FullName;
                                m_Name = File.Name;
                                m_FileSize = File.Length;

                                pivVersion = value;
                                if (!File.Name[13].Equals('.'))
                                {
                                    int startindex = File.Name.LastIndexOf('.');
                                    buildversion = int.Parse(File.Name.Substring(14, startindex - 14));
                                }
                                else
                                {
                                    buildversion = 0;
                                }
                            }
                            else if (value == pivVersion)
                            {
                                // With the full version equal, the >= test lets a later file with
                                // the same build replace the earlier one, so among exact ties the
                                // last one enumerated wins.
                                int fileBuildversion = 0;
                                if (!File.Name[13].Equals('.'))
                                {
                                    int startindex = File.Name.LastIndexOf('.');
                                    fileBuildversion = int.Parse(File.Name.Substring(14, startindex - 14));
                                    if (fileBuildversion >= buildversion)
                                    {
                                        m_Filename = File.FullName;
                                        m_Name = File.Name;
                                        m_FileSize = File.Length;
                                        buildversion = fileBuildversion;
                                    }
                                }
                                else
                                {
                                    // Without a build number fileBuildversion stays 0, so this
                                    // file only wins when the current pick also has build 0.
                                    if (fileBuildversion >= buildversion)
                                    {
                                        m_Filename = File.FullName;
                                        m_Name = File.Name;
                                        m_FileSize = File.Length;
                                        buildversion = fileBuildversion;
                                    }
                                }
                            }
                        }
                    }

                    // not valid filename, but since file was found add this, unless a valid file was chosen already
                }
                catch
                {
                    // An unparsable name is taken only while no version above 0.0.0 has been
                    // recorded; a parsable file with a higher version still replaces it later.
                    if (majVersion == 0 && minVersion == 0 && pivVersion == 0)
                    {
                        m_Filename = File.FullName;
                        m_Name = File.Name;
                        m_FileSize = File.Length;
                        buildversion = 0;
                    }
                }
            }

            // Runs even when no file matched, leaving build '0' and version '0.0.0'.
            m_BuildNr = buildversion.ToString();

            m_VersionText = new StringBuilder(majVersion.ToString());
            m_VersionText.Append(".");
            m_VersionText.Append(minVersion);
            m_VersionText.Append(".");
            m_VersionText.Append(pivVersion);
            // The build suffix appears only for a positive build, so build 0 reads just '1.2.3'.
            if (0 < buildversion)
            {
                m_VersionText.Append(" ");
                m_VersionText.Append(string.Format(Properties.Resources.BuildVersion0, m_BuildNr));
            }
        }

        /// <summary>
        /// Read update file into memory
        /// </summary>
        /// <returns>Byte array with filecontent</returns>
        public byte[] getContent()
        {
            // Needs a file chosen by ReadFileInformation; the whole recorded length is requested
            // in one Read call.
            using (FileStream sourceFile = new FileStream(m_Filename, FileMode.Open, FileAccess.Read))
            {
                byte[] buffer = new byte[m_FileSize];
                sourceFile.Read(buffer, 0, (int)m_FileSize);
                return buffer;
            }
        }

        #endregion
    }
}
