using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ObsaVex
{
    /// <summary>
    /// Utility class for storing state about and simplifying use of scenario files
    /// </summary>
    public class DirectoryEntry : INotifyPropertyChanged
    {
        /// <summary>
        /// Static path
        /// </summary>
        public static string selected;
        public string path;
        public string relativePath;

        /// <summary>
        /// Include path after name
        /// </summary>
        public bool includePathInName = false;

        /// <summary>
        /// Nice name of scenario file
        /// </summary>
        public string niceName
        {
            get;
            set;
        }

        /// <summary>
        /// True if the scenario is from SimStore
        /// </summary>
        public bool isSimStore = false;

        /// <summary>
        /// True if the scenario is a patient case
        /// </summary>
        public bool isPatientCaseMode = false;

        public List<string> compatibleManikins;

        public List<DirectoryEntry> next
        {
            get;
            set;
        }

        private bool isExpanded = false;
        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (value != isExpanded)
                {
                    isExpanded = value;
                    this.NotifyPropertyChanged("IsExpanded");
                }
            }
        }

        public bool isConvertedLegacy = false;
        public bool IsConvertedLegacy
        {
            get
            {
                return isConvertedLegacy;
            }
            set
            {
                if (value != isConvertedLegacy)
                {
                    isConvertedLegacy = value;
                    this.NotifyPropertyChanged("IsConvertedLegacy");
                }
            }
        }

        public bool isFolder
        {
            get
            {
                return next != null;
            }
        }

        public int folderLevel
        {
            get
            {
                if (!isFolder)
                {
                    return 2;
                }
                else if (!string.IsNullOrEmpty(path))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }

        public bool IsSelected
        {
            get
            {
                return niceName == selected || path == selected;
            }
            set
            {
                if (value && niceName != selected && path != selected)
                {
                    selected = niceName;
                    this.NotifyPropertyChanged("IsSelected");
                }
            }
        }

        public string displayName
        {
            get
            {
                if (!includePathInName)
                {
                    return niceName;
                }
                else
                {
                    return string.Format("{0} ({1})", niceName, relativePath);
                }
            }
        }

        /// <summary>
        /// INotifyPropertyChanged member
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Get a directory entry with standard path
        /// </summary>
        public DirectoryEntry()
        {
            next = null;
        }

        /// <summary>
        /// Constructs a directory entry 
        /// </summary>
        /// <param name="sPath">Path to scenario</param>
        public DirectoryEntry(string sPath)
        {
            path = sPath;
            niceName = System.IO.Path.GetFileNameWithoutExtension(path);
            next = null;
        }

        /// <summary>
        /// Constructs a directory entry
        /// </summary>
        /// <param name="sPath">Path to scenario</param>
        /// <param name="sNiceName">Nice name</param>
        public DirectoryEntry(string sPath, string sNiceName)
        {
            path = sPath;
            niceName = sNiceName;
            next = null;
        }

        /// <summary>
        /// Constructs a directory entry
        /// </summary>
        /// <param name="sPath">Path to scenario</param>
        /// <param name="sNiceName">Nice name</param>
        /// <param name="isSimStore">True if the scenario is from SimStore</param>
        public DirectoryEntry(string sPath, string sNiceName, bool isSimStore )
        {
            path = sPath;
            niceName = sNiceName;
            next = null;
            this.isSimStore = isSimStore;
        }

        public DirectoryEntry Clone(bool clearNext = false)
        {
            DirectoryEntry retVal = new DirectoryEntry();
            retVal.path = path;
            retVal.relativePath = relativePath;
            retVal.niceName = niceName;
            retVal.includePathInName = includePathInName;
            retVal.isSimStore = isSimStore;
            retVal.isPatientCaseMode = isPatientCaseMode;
            retVal.isExpanded = isExpanded;
            retVal.isConvertedLegacy = isConvertedLegacy;
            retVal.compatibleManikins = compatibleManikins;
            if (!clearNext)
            {
                retVal.next = next;
            }
            return retVal;
        }

        /// <summary>
        /// Outputs a string containing the nice name of the object.
        /// </summary>
        public override string ToString()
        {
            return niceName;
        }

        /// <summary>
        /// Gets a nice name from the filename
        /// </summary>
        /// <param name="filename">Filename</param>
        /// <returns>Nice name</returns>
        public static string GetNiceName(string filename)
        {
            string retVal = System.IO.Path.GetFileNameWithoutExtension(filename);
            //Remove GUID if necessary
            try
            {
                if (Lannoro.Client.LannoroManager.IsSimStoreScenario(filename))
                {
                    if (retVal.Contains("."))
                    {
                        Guid dummy = new Guid(retVal.Substring(retVal.LastIndexOf('.')+1));
                        retVal = System.IO.Path.GetFileNameWithoutExtension(retVal);
                    }
                }
            }
            catch (Exception)
            {

            }
            return retVal;
        }

        /// <summary>
        /// Notify an ui element about changes in the property info
        /// </summary>
        /// <param name="info">Property</param>
        protected void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
