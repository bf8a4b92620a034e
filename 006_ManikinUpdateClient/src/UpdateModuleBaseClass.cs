/*
 * Base class for update modules that reports module progress, overall progress, a status text and
 * an end message to a WPF view through INotifyPropertyChanged. Derived classes write through
 * protected write-only set properties. Each of these stores the value and raises PropertyChanged
 * under the matching public get name, so bindings to the getters refresh. Abort only raises
 * m_Shutdown, and derived code has to read that flag to stop.
 */
using System;
using System.Text;
using System.ComponentModel;

namespace ManikinUpdateClient
{
    class UpdateModuleBaseClass : INotifyPropertyChanged
    {
        #region Private Data

        private long m_ModuleProgressCompleted;
        private long m_ModuleProgressMax;
        private long m_TotalProgressCompleted;
        private long m_TotalProgressMax;
        private string m_ProgressText;

        // Internal flags used for setting some status flags or for sharing data among threads
        /// <summary>
        /// Used to override the system generated message displayed/read to the user when a module has completed.
        /// It is used instead of the UpdatePackageInfo.getEndMessage() value if the string is non empty when the update module has finished.
        /// </summary>
        protected string m_EndMessage;
        /// <summary>
        /// Set by Abort, possibly from another thread, and read by derived classes; nothing here
        /// resets it, so an aborted instance stays aborted.
        /// </summary>
        protected bool m_Shutdown;

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event on the calling thread; with no subscribers nothing happens.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        #region Public Get/Set methods

        protected long setModuleProgressMax
        {
            // The event name is the getter's name, not the setter's, because views bind to the
            // public getters; renaming a getter requires changing this string too.
            set { this.m_ModuleProgressMax = value; NotifyPropertyChanged("getModuleProgressMax"); }

        }

        public long getModuleProgressMax
        {
            get { return this.m_ModuleProgressMax; }
        }

        protected long setModuleProgressValue
        {
            // Progress values are not clamped against their maximum, so callers must keep each
            // value between 0 and its max.
            set { this.m_ModuleProgressCompleted = value; NotifyPropertyChanged("getModuleProgressValue"); }
        }
        public long getModuleProgressValue
        {
            get { return this.m_ModuleProgressCompleted; }
        }
        protected long setTotalProgressMax
        {
            set { this.m_TotalProgressMax = value; NotifyPropertyChanged("getTotalProgressMax"); }
        }
        public long getTotalProgressMax
        {
            get { return this.m_TotalProgressMax; }
        }
        protected long setTotalProgressValue
        {
            set { this.m_TotalProgressCompleted = value; NotifyPropertyChanged("getTotalProgressValue"); }
        }
        public long getTotalProgressValue
        {
            get { return this.m_TotalProgressCompleted; }
        }
        protected string setProgressText
        {
            set { this.m_ProgressText = value; NotifyPropertyChanged("getProgressText"); }
        }
        public string getProgressText
        {
            get { return this.m_ProgressText; }
        }
        /// <summary>
        /// Stays null unless a derived class assigns m_EndMessage; this class never sets it.
        /// </summary>
        public string getEndMessage
        {
            get { return this.m_EndMessage; }
        }

        #endregion

        /// <summary>
        /// Returns the full name of the given module shortname
        /// </summary>
        /// <param name="shortModuleName"></param>
        /// <returns></returns>
        protected string getFullModuleName(string shortModuleName)
        {
            // Unknown or null short names return null, and the match is case-sensitive.
            switch (shortModuleName)
            {
                case "DrugEvent":
                    return Properties.Resources.ModuleIV;
                case "Headboard":
                    return Properties.Resources.ModuleHead;
                case "ValveControl":
                    return Properties.Resources.ModuleValveControl;
                case "Legboard":
                    return Properties.Resources.ModuleLegBoard;
                case "Compressorboard":
                    return Properties.Resources.ModuleCompressorBoard;
                case "Pulseboard":
                    return Properties.Resources.ModulePulseBoard;
                case "Baseboard":
                    return Properties.Resources.ModuleBaseBoard;
                case "SOM":
                    return Properties.Resources.ModuleSOM;
                case "FileSystem":
                    return Properties.Resources.ModuleFileSystem;
                case "DotNet":
                    return Properties.Resources.ModuleDotNet;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns a string containing the given module name and the given message string seperated by a tabulator.
        /// </summary>
        /// <param name="a_ModuleName">Name of module this message belongs to.</param>
        /// <param name="a_Message">Message which will be returned </param>
        /// <returns></returns>
        public string generateEndMessage(string a_ModuleName, string a_Message)
        {
            // Add separator according to module name length
            StringBuilder messageBuilder = new StringBuilder(getFullModuleName(a_ModuleName));
            // Pads with tabs so messages line up in a column: a name of 20 or more characters gets
            // one tab, 10 to 19 get two, and 9 or fewer get three. A 12-character name therefore
            // gives "\t\t: ", and an unknown module gives an empty name and three tabs.
            if (19 < messageBuilder.Length)
                messageBuilder.Append("\t: ");
            else
                if (9 < messageBuilder.Length)
                    messageBuilder.Append("\t\t: ");
                else
                    messageBuilder.Append("\t\t\t: ");

            // Add user message
            messageBuilder.Append(a_Message);

            return messageBuilder.ToString();
        }

        /// <summary>
        /// Sets flag which cause thread to abort.
        /// </summary>
        public void Abort()
        {
            // Only sets the flag and returns at once; it does not wait for the module to stop.
            m_Shutdown = true;
        }

    }
}
