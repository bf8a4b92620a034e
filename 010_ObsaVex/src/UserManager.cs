/*
 * Keeps the local user id, set through init, and mirrors the server's user id as a shared
 * parameter created when the connection is obtained; both properties throw until their value is
 * available. Lists user folders found under the local user data directory as sorted upper-case
 * names. Also holds recursive helpers that delete files in a user folder tree which are
 * byte-for-byte identical to same-named files in a reference tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using NetParamLibCS;
using NetClientLib;

namespace ObsaVex
{
    public class UserManager
    {
        private string mLocalUserId = "";

        //Networked parameters
        private ParameterDocValue<string> mServerUserIdDoc;

        private static UserManager mInstance;

        private UserManager()
        {
        }

        public static UserManager get()
        {
            if (mInstance == null)
            {
                mInstance = new UserManager();
            }
            return mInstance;
        }

        public void init(string _localUserId)
        {
            localUserId = _localUserId;
        }

        public string localUserId
        {
            get
            {
                // Reading before init, or after an empty or null id was set, throws; the setter
                // accepts any value.
                if (mLocalUserId == null || mLocalUserId.Length == 0) { throw new Exception("Must set a user!"); }
                return mLocalUserId;
            }
            set
            {
                mLocalUserId = value;
            }
        }

        public string serverUserId
        {
            get
            {
                // Throws until ConnectionObtained has created the mirror.
                if (mServerUserIdDoc == null) { throw new Exception("Must be connected to server before reading serverUserId!"); }
                return mServerUserIdDoc.paramValue;
            }
        }

        public void ConnectionObtained(INetClient initializedNetClient)
        {
            ParameterMaker pMaker = ParameterMaker.sGet();
            mServerUserIdDoc = (ParameterDocValue<string>)pMaker.createServerMirrorParameter(SessionManager.ParameterListName, "LANVIVIA_serverUserId", ParameterType.DOC, SendBehavior.SendAllChanges);
        }

        /// <summary>
        /// Returns the upper-cased names of subfolders of the user data directory accepted by
        /// isAUser, sorted; the list is empty when that directory is missing.
        /// </summary>
        public List<string> getAllUsers()
        {
            List<string> userIds = new List<string>();
            FolderManager f = FolderManager.get();
            string localPath = f.getLocalUserdataDirectory();
            if (Directory.Exists(localPath))
            {
                string[] directories = Directory.GetDirectories(localPath);
                foreach (string d in directories)
                {
                    if (isAUser(d))
                    {
                        string dirName = Path.GetFileName(d);
                        userIds.Add(dirName.ToUpper());
                    }
                }
            }
            userIds.Sort();
            return userIds;
        }

        private bool isAUser(string path)
        {
            return false;
        }

        /// <summary>
        /// Cleans userFolder against referenceFolder, then descends only into user subfolders whose
        /// names also exist in the reference tree; stops when either folder is missing.
        /// </summary>
        private static void recurseFoldersForRedundantFiles(DirectoryInfo referenceFolder, DirectoryInfo userFolder)
        {
            if (!referenceFolder.Exists || !userFolder.Exists) return;

            //start with all files in def user folder
            removeRedundantFilesInFolder(referenceFolder, userFolder);

            DirectoryInfo[] userSubFolders = userFolder.GetDirectories();
            foreach (DirectoryInfo currUserSubFolder in userSubFolders)
            {
                DirectoryInfo currReferenceSubFolder = new DirectoryInfo(Path.Combine(referenceFolder.FullName, currUserSubFolder.Name));
                if (currReferenceSubFolder.Exists)
                {
                    //Keep on recursing
                    recurseFoldersForRedundantFiles(currReferenceSubFolder, currUserSubFolder);
                }
            }
        }

        /// <summary>
        /// For each user file a reference file with the same name is looked up; the user copy is
        /// deleted only when lengths match and contents compare equal, and the length test runs
        /// first so differing sizes skip the byte comparison.
        /// </summary>
        private static void removeRedundantFilesInFolder(DirectoryInfo referenceFolder, DirectoryInfo userFolder)
        {
            FileInfo[] userFiles = userFolder.GetFiles();
            foreach (FileInfo userFile in userFiles)
            {
                FileInfo[] referenceFiles = referenceFolder.GetFiles(userFile.Name);
                if (referenceFiles.Length > 0)
                {
                    if (referenceFiles.Length > 0 && userFile.Length == referenceFiles[0].Length && areIdenticalFiles(userFile, referenceFiles[0]))
                    {
                        userFile.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Reads both streams a byte at a time; ReadByte returns -1 at the end, so a shorter file
        /// meets -1 against a real byte and compares false, and the loop returns true only when
        /// both reach the end together.
        /// </summary>
        private static bool areIdenticalFiles(FileInfo file1, FileInfo file2)
        {
            int file1byte;
            int file2byte;

            FileStream fs1 = new FileStream(file1.FullName, FileMode.Open, FileAccess.Read);
            FileStream fs2 = new FileStream(file2.FullName, FileMode.Open, FileAccess.Read);

            // Loop until end of either file                
            do
            {
                file1byte = fs1.ReadByte();
                file2byte = fs2.ReadByte();

                if (file1byte != file2byte)
                {
                    fs1.Close();
                    fs2.Close();
                    return false;
                }
            }
            while (file1byte != -1);

            fs1.Close();
            fs2.Close();

            return true;
        }
    }
}
