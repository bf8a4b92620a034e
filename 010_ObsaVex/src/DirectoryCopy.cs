/*
 * Recursively mirrors a directory tree. The shorter CopyFolders overloads pass defaults into the
 * five-argument version, which copies the current folder's files through CopyFiles, then creates
 * each subfolder under the destination and recurses into it. A folder listed in stopRecurseInto
 * still gets its own files copied, but none of its subfolders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ObsaVex
{
    class DirectoryCopy
    {
        public static void CopyFolders(string source, string destination)
        {
            CopyFolders(source, destination, null, null, true);
        }

        public static void CopyFolders(string source, string destination, List<string> stopRecurseInto)
        {
            CopyFolders(source, destination, stopRecurseInto, null, true);
        }

        public static void CopyFolders(string source, string destination, List<string> stopRecurseInto, string ext, bool copyFiles)
        {
            NetDataLib.ClientWarningManager.get().reportTrace("DirectoryCopy.CopyFolders(): Copying " + source + " to " + destination);
            DirectoryInfo sourceInfo = new DirectoryInfo(source);
            if (copyFiles)
            {
                CopyFiles(source, destination, ext);
            }
            // The match is exact and case-sensitive against the path as passed in; deeper levels
            // pass DirectoryInfo.FullName.
            if (stopRecurseInto != null && stopRecurseInto.Contains(source))
            {
                return;
            }
            foreach (var subFolder in sourceInfo.GetDirectories())
            {
                string destSubFolder = Path.Combine(destination, subFolder.Name);
                // The subfolder is created before recursing so CopyFiles has a target; the
                // top-level destination is not created here and must already exist.
                Directory.CreateDirectory(destSubFolder);
                CopyFolders(subFolder.FullName, destSubFolder, stopRecurseInto, ext, copyFiles);
            }
        }

        public static void CopyFiles(string source, string destination)
        {
            CopyFiles(source, destination, null);
        }

        public static void CopyFiles(string source, string destination, string ext)
        {
            DirectoryInfo sourceInfo = new DirectoryInfo(source);
            var files = sourceInfo.GetFiles();
            foreach (FileInfo file in files)
            {
                // A null ext copies every file; otherwise it needs the leading dot, so ".txt"
                // matches "A.TXT".
                if (ext == null || file.Extension.ToUpper() == ext.ToUpper())
                {
                    string fileSource = file.FullName;
                    string destFile = Path.Combine(destination, file.Name);
                    // File.Copy without overwrite would throw on an existing target, so skipping
                    // lets a rerun continue.
                    if (File.Exists(destFile))
                    {
                        continue; // Don't copy the file if it already exists
                    }
                    File.Copy(fileSource, destFile);
                }
            }
        }
    }
}
