/*
 * Holds application-wide UI handles and passes a new network connection on to the user, session
 * and profile managers. The instance is created on first use by get(). MainForm and MainWindow are
 * static and can be set explicitly. When MainForm has not been set, it falls back to searching the
 * open forms.
 */
using System;
using System.Net.Sockets;
using System.Linq;

using Microsoft.Win32;
using System.Windows.Forms;

using NetParamLibCS;
using NetDataLib;
using System.Windows;


using NetClientLib;

namespace ObsaVex
{
    public class Util
    {
        #region Singleton (and old ways)
        private static Util mInstance = null;
        private Util()
        {
        }
        public static Util get()
        {
            if (mInstance == null)
            {
                mInstance = new Util();
            }

            return mInstance;
        }
        #endregion

        #region Properties

        private static Form mainForm = null;
        /// <summary>
        /// Resolution order: the explicitly set form first, then the first open form whose type
        /// name contains "main" in any case, then the first open form, else null. A form found by
        /// the search is not stored.
        /// </summary>
        public static Form MainForm
        {
            get
            {
                if (mainForm != null)
                {
                    return mainForm;
                }

                foreach (Form f in System.Windows.Forms.Application.OpenForms)
                {
                    if (f.GetType().Name.ToLower().Contains("main"))
                    {
                        return f;
                    }
                }

                if (System.Windows.Forms.Application.OpenForms.Count > 0)
                {
                    return System.Windows.Forms.Application.OpenForms[0];
                }

                return null;
            }

            set
            {
                mainForm = value;
            }
        }

        private static Window mainWindow = null;
        public static Window MainWindow
        {
            get
            {
                return mainWindow;
            }

            set
            {
                mainWindow = value;
            }
        }
        #endregion

        public void init(String _localUserId)
        {
            // Forwards the local user id to the user manager.
            UserManager.get().init(_localUserId);
        }

        public void ConnectionObtained(INetClient initializedNetClient)
        {
            // Gives the same client, in this order, to the user, session and profile managers.
            UserManager.get().ConnectionObtained(initializedNetClient);
            SessionManager.get().ConnectionObtained(initializedNetClient);
            ProfileManager.get().ConnectionObtained(initializedNetClient);
        }
    }
}
