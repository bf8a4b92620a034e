/*
 * Unpacks a zip archive into a new folder, named by a fresh GUID under the system temp directory,
 * and returns that folder's path ending in a backslash. Each entry's resolved path must stay
 * inside the folder. An entry that escapes it, or data that ends early, makes the method return an
 * empty string, which callers treat as failure.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace ManikinUpdateClient
{
    public static class Unzip
    {
        /**
        * | Function: UnzipFile
        * |-----------------------
       **/
        public static string UnzipFile(string ZipFileName)
        {
            if (!File.Exists(ZipFileName))
            {
                throw new FileNotFoundException();
            }

            ZipInputStream s = new ZipInputStream(File.OpenRead(ZipFileName));

            ZipEntry theEntry;
            // Appending "\" and then calling GetDirectoryName strips the separator so it can be
            // re-added once, giving a form like "<temp>\<guid>\".
            string TargetPath = Path.GetDirectoryName(Path.GetTempPath() + Guid.NewGuid() + @"\") + @"\";
            string fullTargetPath = Path.GetFullPath(TargetPath);
            try
            {
            while ((theEntry = s.GetNextEntry()) != null)
            {
                string entryPath = Path.GetFullPath(TargetPath + theEntry.Name);
                // GetFullPath resolves ".." segments, so an entry such as "..\x" lands outside
                // fullTargetPath and stops extraction.
                if (!entryPath.StartsWith(fullTargetPath, StringComparison.OrdinalIgnoreCase))
                {
                    //entry lies outside the target folder. return Empty string
                    s.Close();
                    return String.Empty;
                }

                string directoryName = Path.GetDirectoryName(entryPath);
                string fileName = Path.GetFileName(theEntry.Name);

                if (!Directory.Exists(directoryName))
                {
                    Directory.CreateDirectory(directoryName);
                }

                // Entries that name only a folder (ending in a slash) have an empty file name, so
                // for them only the directory is created.
                if (fileName != String.Empty)
                {
                    FileStream streamWriter = File.Create(directoryName + @"\" + fileName);
                    try
                    {
                    int size = 0;
                    long targetSize = 0;
                    byte[] buffer = new byte[2048];
                    // SharpZipLib reports a negative Size when the size is not stored in the
                    // header. In that case the loop reads until the stream returns zero bytes.
                    bool unknownSize = theEntry.Size < 0;
                    // With a known size, a zero-byte read before targetSize reaches Size means the
                    // entry is truncated.
                    while (unknownSize || targetSize < theEntry.Size)
                    {
                        size = s.Read(buffer, 0, buffer.Length);
                        if (size > 0)
                        {
                            streamWriter.Write(buffer, 0, size);
                            targetSize += size;
                        }
                        else if (unknownSize)
                        {
                            break;
                        }
                        else
                        {
                            //something went wrong. return Empty string
                            streamWriter.Close();
                            s.Close();
                            return String.Empty;
                        }
                    }

                    }
                    finally
                    {
                        streamWriter.Close();
                    }
                }
            }
            }
            finally
            {
                s.Close();
            }

            // The extracted files stay in the temp folder after return.
            return TargetPath;
        }
    }
}
