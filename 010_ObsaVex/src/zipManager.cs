/*
 * Packs a folder tree into a zip archive, extracts entries from one, and finds scenario (.scx) or
 * patient files inside one, using SharpZipLib. A single instance from get() is shared; its methods
 * signal failure by returning false or null and mostly leave a text in latestErrorMessage, read
 * through getLatestErrorMessage. Zipping runs zipFolder, writeFolderToZip, the recursive folder
 * walk and addToZip, with baseFolder holding the root so entry names come out relative. Unzipping
 * lists entry names first, then extracts each through getFileFromZipArchive, which reopens the
 * archive per entry and refuses any path that resolves outside the target folder.
 */
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;
using System.Diagnostics;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace ObsaVex
{
    public class zipManager
    {

        //Singleton
        private static zipManager mInstance;

        /// <summary>
        /// Overwritten by each failure that sets it and never cleared on success, so it can
        /// describe an earlier call; some failure paths, such as unZipFile's own, leave it
        /// untouched.
        /// </summary>
        private string latestErrorMessage = String.Empty;

        private const string patientFileExt = ".patient";

        private const string scenarioFileExt = ".scx";

        /// <summary>
        /// Full path of the folder being zipped, set by writeFolderToZip and cut off the front of
        /// each subfolder path to form entry names; it is instance state shared by every call on
        /// the singleton.
        /// </summary>
        private string baseFolder = String.Empty;
        #region Singleton

        private zipManager()
        {
        }

        /// <summary>
        /// Creates the instance on the first call, with no locking, and returns that same one
        /// afterwards.
        /// </summary>
        public static zipManager get()
        {
            if (mInstance == null)
            {
                mInstance = new zipManager();
            }
            return mInstance;
        }

        #endregion

        #region FolderZip

        //FolderZip

        public bool zipFolder(string _folderToZip, string _targetFileName)
        {
            // Returns false with a message when the folder is missing or zipping throws; an
            // existing target file is overwritten because writeFolderToZip uses File.Create.
            DirectoryInfo folder = new DirectoryInfo(_folderToZip);
            if (!folder.Exists)
            {
                this.latestErrorMessage = "Zip folder failed: Source folder doesn't exists";
                return false;
            }

            try
            {
                writeFolderToZip(folder, _targetFileName);
            }
            catch (Exception e)
            {
                this.latestErrorMessage = "Zip folder failed: " + e.Message;
                return false;
            }


            return true;
        }

        #endregion

        #region Unzip

        //Unzip

        public bool unZipFile(string _sourceFileName, string _targetFolderPath)
        {
            // Two passes: the first only collects entry names from a forward-reading stream, the
            // second extracts each by name. Returns false on the first entry that fails, leaving
            // earlier entries on disk. Errors caught here go to Debug output only;
            // latestErrorMessage is set only by the extraction helper.
            FileInfo sourceFile = new FileInfo(_sourceFileName);
            if (!sourceFile.Exists)
            {
                this.latestErrorMessage = "Unzip file failed: Source file doesn't exists";
                return false;
            }

            Encoding enc = Encoding.Unicode;
            ZipInputStream zipInputSteam = new ZipInputStream(File.OpenRead(_sourceFileName));
            ZipEntry zipEntry;
            List<string> zipEntryList = new List<string>();

            //first read all entries.
            try
            {
                while ((zipEntry = zipInputSteam.GetNextEntry()) != null)
                {
                    zipEntryList.Add(zipEntry.Name);
                }
                // Closed before extracting because each getFileFromZipArchive call opens the
                // archive again by path.
                zipInputSteam.Close();//close stream.
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                zipInputSteam.Close();
                return false;
            }
            // after the streem is closed, loop over the entries from the previous loop:
            // open a new stream and read relevant file.

            try
            {
                // Each entry name is used as the lookup path with no prefix. For a folder entry
                // such as docs/, the helper creates target\docs and then fails to open that path
                // as a file, which the check below ignores.
                foreach (string entryName in zipEntryList)
                {
                    // A folder entry can't be written as a file; its folder is made all the same.
                    if (!getFileFromZipArchive(_sourceFileName, entryName, _targetFolderPath, "") && !entryName.EndsWith("/"))
                    {
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the named entry decoded as little-endian UTF-16 with every CRLF turned into LF.
        /// The name must match exactly, case included. Returns null when the archive is missing, on
        /// error, or when no entry matches; in that last case latestErrorMessage is left as it was.
        /// </summary>
        public string readEntryFromArchive(string _zipArchive, string fileToLookFor)
        {

            if (!File.Exists(_zipArchive))
            {
                latestErrorMessage = "Get Entry from zip archive error. Zip archive doesn't exists";
                return null;
            }

            StringBuilder sb = new StringBuilder();
            string s = "";

            Encoding enc = Encoding.Unicode;
            ZipInputStream zipInputSteam = new ZipInputStream(File.OpenRead(_zipArchive));
            ZipEntry zipEntry;
            int bytesRed;
            int actualRed = 0;
            int bufferSize = 2048;
            int remainingBuffer = bufferSize;
            byte[] buffer = new byte[bufferSize];
            try
            {

                while ((zipEntry = zipInputSteam.GetNextEntry()) != null)
                {
                    if (zipEntry.Name.Equals(fileToLookFor))
                    {
                        // Each read lands after any carried byte at offset actualRed, and the loop
                        // runs while that read added bytes, since bytesRed + actualRed > actualRed
                        // holds only when bytesRed > 0.
                        while ((bytesRed = zipInputSteam.Read(buffer, actualRed, remainingBuffer)) + actualRed > actualRed)
                        {
                            int bufbytesRed = bytesRed + actualRed;
                            // An odd byte count would split a 2-byte UTF-16 unit, so the last byte
                            // is held back in buffer[0] for the next read. Example: 2047 bytes
                            // with none carried decodes 2046 bytes (1023 characters), moves byte
                            // 2046 to the front, and the next read asks for at most 2047 bytes at
                            // offset 1.
                            if (bufbytesRed % 2 == 1)
                            {
                                s = enc.GetString(buffer, 0, bufbytesRed - 1);
                                actualRed = 1;
                                remainingBuffer = bufferSize - 1;
                                buffer[0] = buffer[bufbytesRed - 1];
                            }
                            else
                            {
                                s = enc.GetString(buffer, 0, bufbytesRed);
                                actualRed = 0;
                                remainingBuffer = bufferSize;
                            }
                            sb.Append(s);


                        }

                        // Flushes a byte still held back when the entry ends; with actualRed 0
                        // this appends nothing.
                        sb.Append(enc.GetString(buffer, 0, actualRed));
                        String retuenValue = sb.ToString();
                        retuenValue = retuenValue.Replace("\r\n", "\n");
                        return retuenValue;
                    }
                }

            }
            catch (Exception e)
            {
                latestErrorMessage = "Error: " + e.Message;
                return null;
            }
            finally
            {
                zipInputSteam.Close();//close stream.
            }
            return null;
        }

        #endregion

        #region Helpers

        //helper methods

        public bool isScenarioFile(string file)
        {
            // EndsWith here is case-sensitive, so a name ending in .SCX does not count as a
            // scenario file.
            return file.EndsWith(scenarioFileExt);
        }

        public bool isPatientFile(string file)
        {
            return file.EndsWith(patientFileExt);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "fileInZip is being read from directly afterwards")]
        public FileInfo getScenarioOrPatientFileInfo(string _zipArchive)
        {
            // Returns a FileInfo for the first entry, in archive order, whose extension is exactly
            // .patient or .scx. It is built from the entry name, so only Name and Extension
            // describe the entry; it does not point at an extracted file. Returns null with a
            // message when the archive is missing, unreadable or has no such entry.
            if (!File.Exists(_zipArchive))
            {
                this.latestErrorMessage = "Zip archive doesn't exists";
                return null;
            }

            ZipFile zipArchive = null;
            try
            {
                zipArchive = new ZipFile(_zipArchive);
                for (int i = 0; i < zipArchive.Count; ++i)
                {
                    ZipEntry fileInZip = zipArchive[i];
                    FileInfo fi = new FileInfo(fileInZip.Name);
                    if (fi.Extension == zipManager.patientFileExt || fi.Extension == zipManager.scenarioFileExt)
                    {
                        zipArchive.Close();
                        return fi;
                    }
                }
            }
            catch (Exception e)
            {
                if (zipArchive != null)
                {
                    zipArchive.Close();
                }
                this.latestErrorMessage = "Error when reading zip archive: " + e.Message;
                return null;
            }
            if (zipArchive != null)
            {
                zipArchive.Close();
            }
            this.latestErrorMessage = "No file found.";
            return null;
        }

        public string getScenarioOrPatientFile(string _zipArchive)
        {
            // Name drops any folder part of the entry, so case/a.scx gives a.scx.
            FileInfo fi = getScenarioOrPatientFileInfo(_zipArchive);
            if (fi == null)
                return null;
            else
                return fi.Name;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "outstream is being returned and will be disposed by the caller")]
        public bool getFileFromZipArchive(string _zipArchive, string fileToLookFor, string targetFolder, string zipPath = "")
        {
            if (!File.Exists(_zipArchive))
            {
                this.latestErrorMessage = "Get file from zip archive error. Zip archive doesn't exists";
                return false;
            }

            ZipFile archive = null;
            ZipEntry entry = null;
            FileStream outStream = null;
            Stream fsIn = null;
            try
            {
                archive = new ZipFile(_zipArchive);

                string path = fileToLookFor;
                if (zipPath.Length > 0)
                {
                    path = zipPath + "/" + fileToLookFor;//"/" separation is correct even when the sorce is Windows, the zip archive will use "/" as separator
                }
                entry = archive.GetEntry(path);

                if (entry == null)
                {
                    archive.Close();
                    this.latestErrorMessage = "The file " + fileToLookFor + " wasn't found in archive";
                    return false;
                }

                // Folder part of the entry under the target, created below: target C:\out with
                // entry a/b.txt gives C:\out\a and the output file C:\out\a/b.txt.
                String removeOnlyFile = Path.Combine(targetFolder, Path.GetDirectoryName(fileToLookFor));
                String outFilePath = targetFolder + Path.DirectorySeparatorChar + fileToLookFor;
                // Checked before any folder or file is created; an entry such as ../x.txt resolves
                // to C:\x.txt, outside C:\out, and is refused.
                if (!isInsideFolder(targetFolder, removeOnlyFile) || !isInsideFolder(targetFolder, outFilePath))
                {
                    this.latestErrorMessage = "The file " + fileToLookFor + " would be extracted outside the target folder";
                    return false;
                }

                //recreate folder structure.
                if (!Directory.Exists(targetFolder))
                {
                    Directory.CreateDirectory(targetFolder);
                }
                if (!Directory.Exists(removeOnlyFile))
                {
                    Directory.CreateDirectory(removeOnlyFile);
                }

                // The file is created before reading, so a read that fails later leaves an empty
                // file here.
                outStream = new FileStream(outFilePath, FileMode.Create, FileAccess.Write);


                fsIn = archive.GetInputStream(entry);

                // The whole entry is held in one array sized from the entry's uncompressed size.
                int size = (int)entry.Size;
                int offset = 0;
                byte[] buffer = new Byte[size];
                // Read may return fewer bytes than asked, so it loops; a read of 0 before size is
                // reached throws, which the catch turns into false with a message.
                while (offset < size)
                {
                    int bytesRead = fsIn.Read(buffer, offset, size - offset);
                    if (bytesRead <= 0)
                    {
                        throw new EndOfStreamException("Unexpected end of entry " + fileToLookFor);
                    }
                    offset += bytesRead;
                }

                outStream.Write(buffer, 0, size);

            }
            catch (Exception e)
            {
                this.latestErrorMessage = "Error when reading file from archive: " + e.Message;
                return false;
            }
            finally
            {
                // Streams and the archive are closed in every case, including the early returns
                // above.
                if (outStream != null)
                {
                    outStream.Close();
                }
                if (fsIn != null)
                {
                    fsIn.Close();
                }
                if (archive != null)
                {
                    archive.Close();
                }
            }
            return true;
        }

        public String getLatestErrorMessage()
        {
            return this.latestErrorMessage;
        }

        #endregion

        #region privates

        //------PRIVATES  --------

        //Zip Helpers

        private void writeFolderToZip(DirectoryInfo _folder, string _targetFileName)
        {
            // baseFolder must be set before the walk starts, since every entry name is cut
            // relative to it.
            baseFolder = _folder.FullName;
            ZipOutputStream zs = new ZipOutputStream(File.Create(_targetFileName));
            try
            {
                writeFolderToZipRecursiveCall(_folder, zs);
                // Finish writes the archive's closing directory; Close in finally also runs when
                // the walk throws, and the exception then reaches zipFolder.
                zs.Finish();
            }
            finally
            {
                zs.Close();
            }
        }

        private void writeFolderToZipRecursiveCall(DirectoryInfo _folder, ZipOutputStream _zipStream)
        {
            // Relative folder name used as the entry prefix: base C:\data\case and folder
            // C:\data\case\img give \img, and the loop strips the leading separator to img, so
            // img\photo.png is the entry for a file in it. The root itself gives an empty prefix.
            String selfName = _folder.FullName.Substring(baseFolder.Length);
            while (selfName.StartsWith(Path.DirectorySeparatorChar.ToString()))
            {
                selfName = selfName.Substring(1);
            }

            // Files of a folder are written before its subfolders, depth first; a folder with no
            // files anywhere below it adds no entry.
            FileInfo[] files = _folder.GetFiles();
            foreach (FileInfo file in files)
            {
                if (selfName.Length > 0)
                    addToZip(file.FullName, selfName + Path.DirectorySeparatorChar + file.Name, _zipStream);
                else
                    addToZip(file.FullName, file.Name, _zipStream);
            }

            //Write sub folders recursively
            DirectoryInfo[] folders = _folder.GetDirectories();
            foreach (DirectoryInfo folder in folders)
            {
                writeFolderToZipRecursiveCall(folder, _zipStream);
            }
        }


        /// <summary>
        /// Reads the whole file into memory, then writes it as one entry carrying the file's last
        /// write time and length.
        /// </summary>
        private void addToZip(string fileFrom, string entryName, ZipOutputStream _zipStream)
        {

            FileInfo fileInfo = new FileInfo(fileFrom);

            //Read from file
            FileStream streamReader = new FileStream(fileFrom, FileMode.Open, FileAccess.Read);
            byte[] buffer;
            try
            {
                buffer = new byte[streamReader.Length];
                long read = 0;
                while (read < streamReader.Length)
                {
                    // Loops because one Read may return less than asked.
                    read += streamReader.Read(buffer, (int)read, buffer.Length - (int)read);
                }
            }
            finally
            {
                streamReader.Close();
            }

            //Write to zip
            ZipEntry entry = new ZipEntry(entryName);

            entry.DateTime = fileInfo.LastWriteTime;
            entry.Size = fileInfo.Length;
            _zipStream.PutNextEntry(entry);
            _zipStream.Write(buffer, 0, buffer.Length);
            _zipStream.CloseEntry();
        }

        private string readEntry(string _zipFileName, string _entryName)
        {
            return String.Empty;
        }

        /// <summary>
        /// Both paths are made absolute and trailing separators dropped, then compared ignoring
        /// case. A path counts as inside when it equals the root or starts with root plus a
        /// separator, so C:\out2\x is not taken as inside C:\out.
        /// </summary>
        private static bool isInsideFolder(string folder, string path)
        {
            char[] separators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            string root = Path.GetFullPath(folder).TrimEnd(separators);
            string full = Path.GetFullPath(path).TrimEnd(separators);
            return full.Equals(root, StringComparison.OrdinalIgnoreCase)
                || full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        #endregion


    }
}
