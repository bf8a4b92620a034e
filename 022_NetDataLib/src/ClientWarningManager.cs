using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Reflection;
using Microsoft.Win32;
using System.Threading;
using System.Configuration;


using NetCommonLib;

using NetDataLib.Server;
using NetDataLib.Client;

namespace NetDataLib
{
  public class ClientWarningManager
	{
		#region Static

    public enum warning_enum
    {
      WARNING_NONE = 0,
      WARNING_EXCEPTION = 1,
      WARNING_ASSERT = 2,
      WARNING_TRACE = 3,
      WARNING_ERROR = 4,

			WARNING_CANNOT_COPY_FILE = 100,
      WARNING_FILE_NOT_FOUND_LOCALIZED = 117,
      WARNING_CANNOT_DESERIALIZE_DATA = 1200,

			WARNING_START_SCENARIO_ERROR = 10119,
			WARNING_START_SCENARIO_HANDLER_TOO_NEW_ERROR = 10120,
			WARNING_START_SCENARIO_HANDLER_TOO_OLD_ERROR = 10121,


			WARNING_SAVE_RESTORE_ERROR = 12000,
			WARNING_START_HANDLER_ERROR = 21518,
			WARNING_HANDLER_IS_NOT_NEW_USER_CONVENTION = 21519,
			WARNING_HANDLER_SHOULD_NOT_BE_NEW_USER_CONVENTION = 21520,

			WARNING_PARAMETER_CONNECTION_FAILED = 50000,
			WARNING_PARAMETER_NOT_A_DOC = 50001,

			WARNING_SPO2_PROBE_OPEN_FAILED = 62500,
			WARNING_SPO2_PROBE_ACTIVATE_FAILED = 62501,
			WARNING_SPO2_PROBE_MEASURE_FAILED = 62502,

			WARNING_CANNOT_COPY_LOG_FILE = 100103,
			WARNING_CANNOT_CONNECT_TO_AVS = 100104,
			WARNING_CANNOT_RENAME_ON_AVS = 100105,
			WARNING_CANNOT_RECORD_ON_AVS = 100106,
			WARNING_RECORDING_LIMIT_REACHED = 100107,
			WARNING_JOIN_AVI_ERROR = 100108,
			WARNING_JOIN_WMV_ERROR = 100109,
			WARNING_JOIN_AVS_ERROR = 100110,
			WARNING_CANNOT_COPY_VIDEO = 100111,
			WARNING_ZIP_FILENAME_INIT_ERROR = 100112,
			WARNING_MEDIALIB_INIT_ERROR = 100113,
			WARNING_CANNOT_CREATE_REGKEY = 100114,
			WARNING_SOUND_FORMAT_ERROR = 100115,
			WARNING_SIMULATION_TIME_LIMIT_REACHED = 100116,
			WARNING_MEDIA_ENCODER_ERROR = 100120,
			WARNING_CANNOT_CONNECT_TO_USB_CAMERA = 100121,
      WARNING_SCREEN_CAPTURE_ERROR = 100122,
      WARNING_NOTE = 100123,
    }

    private const string MsgPrefix = "%msg= ";
    public WarningBehaviourCollection warningBehaviours = new WarningBehaviourCollection();
    private ArrayList mExceptionList = new ArrayList();
    private bool mServer;
    private static CultureInfo culture;

    #endregion

    #region Constructor

		public ClientWarningManager()
		{
		}


		#endregion

    #region Warning events
    /// <summary>
    /// A delegate used by the WarningEvent.
    /// </summary>
    public delegate void WarrningEventHandler(object sender, WarningEventArgs e);

    /// <summary>
    /// The WarningEventArgs class is used as the argument of the WarningEvent
    /// </summary>
    public class WarningEventArgs : EventArgs
    {
      /// <summary>
      /// The time or the date when the warning was sent.
      /// </summary>
      public string When;
      /// <summary>
      /// The title og the warning.
      /// </summary>
      public string Title;
      /// <summary>
      /// The warning text.
      /// </summary>
      public string Text;
      /// <summary>
      /// The source of the warning. This is typically a source file name, 
      /// or a server name.
      /// </summary>
      public string Source;
      /// <summary>
      /// The target of the warning. This is typically the C# class name and 
      /// the function name.
      /// </summary>
      public string Target;
      /// <summary>
      /// The C# stack trace text.
      /// </summary>
      public string Stack;
      /// <summary>
      /// The priority of the warning.
      /// </summary>
      public ExceptionData.prio_enum Prio;
      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="aTime">The time sent</param>
      /// <param name="aTitle">The title</param>
      /// <param name="aText">The warning text</param>
      /// <param name="aPrio">The priority of the warning</param>
      public WarningEventArgs(string aTime, string aTitle, string aText, ExceptionData.prio_enum aPrio)
      {
        When = aTime;
        Title = aTitle;
        Text = aText;
        Prio = aPrio;
      }
    }

    #endregion


    #region Events
    private WarrningEventHandler mWarningEventHandler;
    /// <summary>
    /// The WarningEvent is being raised when ever a warning should be shown to
    /// the user.
    /// </summary>
    public event WarrningEventHandler WarningEvent
    {
      // The synchronized accessors lock on the instance, so adding and removing handlers from
      // several threads cannot lose a subscription.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        mWarningEventHandler += value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        mWarningEventHandler -= value;
      }
    }

    
    #endregion

		/// <summary>
		/// The resource manager holding the warning texts.
		/// </summary>
    static private ResourceManager resourceManager = new ResourceManager("NetDataLib.ClientWarnings", Assembly.GetExecutingAssembly());

		/// <summary>
    /// Get the exception handler object.
    /// </summary>
		/// <returns></returns>
    static public ClientWarningManager get()
    {
      // The singleton is created lazily without locking, so concurrent first calls may each create
      // an instance.
      if (mInstance == null)
      {
        mInstance = new ClientWarningManager();
      }
      return mInstance;
    }
		/// <summary>
		/// The actual exception handler object.
		/// </summary>
		static private ClientWarningManager mInstance = null;

		/// <summary>
    /// Get the full path name of the log file. 
    /// </summary>
    /// <returns></returns>
    public string getLogPath()
    {
      if (writer != null)
      {
        return writer.GetFilePath();
      }
      return "";
    }
      
    /// <summary>
    /// Initialize the client warning manager.
    /// Sets the language in which the errors should be displayd,
    /// and the behaviour for each warning priority.
    /// </summary>
		/// <param name="aIsServer">Set to true if this is the instructor core</param>
    public void initialize(bool aIsServer)
    {
      // The language comes from the current user's registry value "language" and falls back to
      // "en" when the value or the key is missing; an unknown culture name makes the CultureInfo
      // constructor throw.
      string language = "en";
      // CreateSubKey creates the key if it is absent, so a first run leaves an empty key and the
      // default language.
      RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Zalrevel Medical\\");
      if (key != null)
      {
        language = key.GetValue("language") as string;
        key.Close();
        if (language==null)
          language = "en";
      }
      culture = new CultureInfo(language);
      Thread.CurrentThread.CurrentUICulture = culture;

			// The instructor monitor flag is only read from the config on clients; on the server
			// it is always off.
			bool locEnableInstructorMonitor = true;
			mServer = aIsServer;
			bool enableLogform = false;
			if (!mServer)
				locEnableInstructorMonitor = ConfigurationManager.AppSettings["enableInstructorMonitor"] == "true";
			else
				locEnableInstructorMonitor = false;

			// The behaviour table is filled only once, so calling initialize again changes the
			// culture and the server flag but keeps the first behaviours.
			if (warningBehaviours.Count == 0)
      {
        warningBehaviours.AddBehaviour(ExceptionData.prio_enum.PRIO_NONE.ToString(), true, true, locEnableInstructorMonitor);
				warningBehaviours.AddBehaviour(ExceptionData.prio_enum.PRIO_FATAL.ToString(), true, true, locEnableInstructorMonitor);
				warningBehaviours.AddBehaviour(ExceptionData.prio_enum.PRIO_ERROR.ToString(), true, true, locEnableInstructorMonitor);
				warningBehaviours.AddBehaviour(ExceptionData.prio_enum.PRIO_WARNING.ToString(), true, true, locEnableInstructorMonitor);
				warningBehaviours.AddBehaviour(ExceptionData.prio_enum.PRIO_CRITICAL.ToString(), true, true, locEnableInstructorMonitor);
        warningBehaviours.AddBehaviour(ExceptionData.prio_enum.PRIO_NOTE.ToString(), true, true, locEnableInstructorMonitor);
				// Asserts are never sent, and since enableLogform is always false here they are
				// neither shown nor monitored.
				warningBehaviours.AddBehaviour(ExceptionData.prio_enum.PRIO_ASSERT.ToString(), enableLogform, false, !locEnableInstructorMonitor ? false : enableLogform);
				warningBehaviours.AddBehaviour(ExceptionData.prio_enum.PRIO_EXCEPTION.ToString(), true, true, locEnableInstructorMonitor);
        // Trace entries are turned off in every respect, so reportTrace only reaches
        // Trace.WriteLine inside reportWarning.
        warningBehaviours.AddBehaviour(ExceptionData.prio_enum.PRIO_TRACE.ToString(), false, false, false);
      }
    }

    /// <summary>
    /// An exception have been received
    /// </summary>
    /// <param name="aData"></param>
    public long exceptionReceived(ExceptionData aData)
    {
      // Only entries typed Exception are logged and shown; warnings of other types return -1 and
      // are ignored here.
      if (aData.mType != ExceptionData.type_enum.TYPE_EXCEPTION)
        return -1L;
      if (warningBehaviours.LogWarning(aData.mPriority.ToString()))
      {
        writer.AddData(aData);
      }
      // The event is raised only when a handler is attached; the field is read without the
      // add/remove lock.
      WarrningEventHandler handler = mWarningEventHandler;
      if (warningBehaviours.ShowWarning(aData.mPriority.ToString()) && handler!=null)
      {
        WarningEventArgs e = new WarningEventArgs(
          GetWhenString(aData),
          GetTitleString(aData),
          GetWarningString(aData),
          aData.mPriority);
        e.Source = GetSourceString(aData);
        e.Target = GetTargetString(aData);
        e.Stack = GetStackString(aData);
        handler(this, e);
      }
      return 0L;
    }

		/// <summary>
		/// Reports an error.
		/// </summary>
		/// <param name="aMsg"></param>
		public void reportError(string aMsg)
		{
			reportWarning(warning_enum.WARNING_ERROR, MsgPrefix + aMsg, "", "", "", ExceptionData.prio_enum.PRIO_ERROR);
		}

		/// <summary>
		/// Reports a tracing.
		/// </summary>
		/// <param name="aMsg"></param>
		public void reportTrace(string aMsg)
		{
			reportWarning(warning_enum.WARNING_TRACE, MsgPrefix + aMsg, "", "", "", ExceptionData.prio_enum.PRIO_TRACE);
		}

		public void reportAssert(bool assertCondition)
		{
			reportAssert(assertCondition, "");
		}

		/// <summary>
		/// Reports an assert if the given condition is false.
		/// </summary>
		/// <param name="aMsg"></param>
		public void reportAssert(bool assertCondition, string aMsg)
		{
			if (!assertCondition)
			{
				reportWarning(warning_enum.WARNING_ASSERT, MsgPrefix + aMsg, "", "", "", ExceptionData.prio_enum.PRIO_ASSERT);
			}
		}

    /// <summary>
    /// The exception class.
    /// </summary>
    /// <param name="aExceptionMsg">The exception message.</param>
    public void reportException(string aExceptionMsg)
    {
      reportException(new Exception(aExceptionMsg));
    }

    /// <summary>
    /// The exception class.
    /// </summary>
    /// <param name="aException">The exception.</param>
    public void reportException(Exception aException)
    {
      reportException(aException, "");
    }

    /// <summary>
    /// The exception class.
    /// </summary>
    /// <param name="aException">The exception</param>
    /// <param name="aMsg">Additional message</param>
    public void reportException(Exception aException, string aMsg)
    {
      reportException(aException, warning_enum.WARNING_EXCEPTION, aMsg);
    }
    
    /// <summary>
    /// Report an exception with additional description.
    /// </summary>
    /// <param name="aException">The exeption to report</param>
    /// <param name="aWarningId">The warning message</param>
    /// <param name="aMsg">The additional message</param>
    public void reportException(Exception aException, warning_enum aWarningId, string aMsg)
    {
      // An empty or null message is replaced so the display never shows only the bare exception
      // text.
      if (aMsg == null || "" == aMsg)
      {
        aMsg = "<Empty exception text>";
      }
      // The exception message is appended in parentheses after the caller's text, for example
      // "%msg= load failed (file missing)".
      reportWarning(aWarningId, MsgPrefix + aMsg + " (" + aException.Message + ")",
        (aException.TargetSite != null) ? aException.TargetSite.ToString() : "",
        (aException.StackTrace != null) ? aException.StackTrace : "",
        "", 
        ExceptionData.prio_enum.PRIO_EXCEPTION);
    }

    /// <summary>
    /// Report an warning
    /// </summary>
    /// <param name="aWarningId"></param>
    /// <param name="aParameters"></param>
    public void reportWarning(warning_enum aWarningId, string aParameters)
    {
      reportWarning(aWarningId, aParameters, "", "", "");
    }

    /// <summary>
    /// Report a warning.
    /// </summary>
    /// <param name="aWarningId">The warning id.</param>
    /// <param name="aParameters">Contains the parameters to the warning shown.
    /// The parameters are composed by ??????T=textvalue, where ??????T is a
    /// numeric id of six digits with leading minus. If an 'T' number is missing
    /// the UI will try to replace * with 'T'. An other character could also be
    /// used by that error message that is no number.
    /// The parameter string could look like this:
    /// '000001T=Server&000002T=Device X'
    /// </param>
    /// <param name="aTargetSite">
    /// Typically contains the class and function name.
    /// </param>
    /// <param name="aStackTrace">
    /// The C# stack trace.
    /// </param>
    /// <param name="aDestination">
		///	The destination lists the computers this warning should be delivered to.
		///		If there is no wildcards '*' in thedestinatin the warning will only be
		///		delivered to the computer with the given name (if present).
		///		Alternatively one or more of the following values (seperated by '¤') could be
		///		issued:
		///			'*' means deliver to the server, all clients, all instructors
		///			'*S' means deliver to the server
		///			'*C' means deliver to all clients
		///			'*I' means deliver to all instructors
		///	If the 'destination' contains parameters (like in the 'monitor.aspx?no=12345' call)
		///	then all destination addresses that ends with this parameters are accepted.
		/// Example #1:
    /// The string could look like this:  '$B'.
    /// Any other value than '$0' should be handled like severe errors. 
    /// Example #2:
    /// A destination called '203.0.113.10'
    /// Example #3:
    /// The destination '*C¤*I' means that this warning will be sent to all clients
		/// and all instructors.
    public void reportWarning(
      warning_enum aWarningId, 
      string aParameters, 
      string aTargetSite, 
      string aStackTrace, 
      string aDestination)
    {
      // Ids without a case below default to the error priority.
      ExceptionData.prio_enum prio = ExceptionData.prio_enum.PRIO_ERROR;
      switch (aWarningId)
      {
        case warning_enum.WARNING_RECORDING_LIMIT_REACHED:
        case warning_enum.WARNING_SIMULATION_TIME_LIMIT_REACHED:
          prio = ExceptionData.prio_enum.PRIO_NOTE;
          break;
        case warning_enum.WARNING_CANNOT_COPY_FILE:
        case warning_enum.WARNING_CANNOT_DESERIALIZE_DATA:
        case warning_enum.WARNING_CANNOT_COPY_LOG_FILE:
        case warning_enum.WARNING_JOIN_AVI_ERROR:
        case warning_enum.WARNING_JOIN_WMV_ERROR:
        case warning_enum.WARNING_JOIN_AVS_ERROR:
        case warning_enum.WARNING_CANNOT_COPY_VIDEO:
          prio = ExceptionData.prio_enum.PRIO_FATAL;
          break;
        case warning_enum.WARNING_SOUND_FORMAT_ERROR:
          prio = ExceptionData.prio_enum.PRIO_WARNING;
          break;
        case warning_enum.WARNING_NOTE:
          prio = ExceptionData.prio_enum.PRIO_NOTE;
          break;
      }
      reportWarning(aWarningId, aParameters, aTargetSite, aStackTrace, aDestination, prio);
    }
    /// <summary>
    /// Report a warning on a separate ThreadInstructorBasic. 
    /// </summary>
    /// <param name="aWarningId">Id for the warning</param>
    /// <param name="aParameters">Parameters for the warning</param>
    /// <param name="aTargetSite">Origin of the warning</param>
    /// <param name="aStackTrace">Exceptio stack trace</param>
    /// <param name="aDestination">Where should we send the warning</param>
    /// <param name="aPrio">Priority of the warning</param>
    public void reportThreadedWarning(
      warning_enum aWarningId,
      string aParameters, 
      string aTargetSite, 
      string aStackTrace, 
      string aDestination,
      ExceptionData.prio_enum aPrio)
    {
      // The id is stored by its enum name so the worker thread can parse it back with Enum.Parse.
      ExceptionData Ed = new ExceptionData(aWarningId.ToString(),
		      Application.ProductName, aStackTrace, aTargetSite, aPrio,
			    aParameters, ExceptionData.type_enum.TYPE_CLIENTWARNING, aDestination);
      // The report runs later on a pool thread, so the caller is not blocked by sending or by UI
      // event handlers.
      ThreadPool.QueueUserWorkItem(new WaitCallback(doReportThreadedWarning), Ed);
    }

    /// <summary>
    /// Called by ThreadPool. Converts incoming round about: Object --> ExceptionData --> warning_enum
    /// </summary>
    /// <param name="data"></param>
    protected void doReportThreadedWarning(Object data)
    {
      ExceptionData ex = data as ExceptionData;
      if (ex != null)
      {
        // The id name round-trips through the message text; a message that is not an enum name
        // would make Enum.Parse throw on the pool thread.
        reportWarning((warning_enum)
          Enum.Parse(typeof(warning_enum),ex.mMessage),
          ex.mParameters,
          ex.mTargetSite,
          ex.mStackTrace,
          ex.mDestination,
          ex.mPriority);
      }
    }
    /// <summary>
    /// Report a warning.
    /// </summary>
    /// <param name="aWarningId">The warning id.</param>
    /// <param name="aParameters">Contains the parameters to the warning shown.
    /// The parameters are composed by ??????T=textvalue, where ??????T is a
    /// numeric id of six digits with leading minus. If an 'T' number is missing
    /// the UI will try to replace * with 'T'. An other character could also be
    /// used by that error message that is no number.
    /// The parameter string could look like this:
    /// '000001T=Server&000002T=Device X'
    /// </param>
    /// <param name="aTargetSite">
    /// Typically contains the class and function name.
    /// </param>
    /// <param name="aStackTrace">
    /// The C# stack trace.
    /// </param>
    /// <param name="aDestination">
    ///	The destination lists the computers this warning should be delivered to.
    ///		If there is no wildcards '*' in the destinatin the warning will only be
    ///		delivered to the computer with the given name (if present).
    ///		Alternatively one or more of the following values (seperated by '¤') could be
    ///		issued:
    ///			'*' means deliver to the server, all clients, all instructors
    ///			'*S' means deliver to the server
    ///			'*C' means deliver to all clients
    ///			'*I' means deliver to all instructors
    ///	If the 'destination' contains parameters (like in the 'monitor.aspx?no=12345' call)
    ///	then all destination addresses that ends with this parameters are accepted.
    /// Example #1:
    /// The string could look like this:  '$B'.
    /// Any other value than '$0' should be handled like severe errors. 
    /// Example #2:
    /// A destination called '203.0.113.10'
    /// Example #3:
    /// The destination '*C¤*I' means that this warning will be sent to all clients
    /// and all instructors.
    /// <param name="aPrio">The priority of the warning.</param>
    public void reportWarning(
      warning_enum aWarningId, 
      string aParameters, 
      string aTargetSite, 
      string aStackTrace, 
      string aDestination, 
      ExceptionData.prio_enum aPrio)
    {
      string p = aParameters;
			// The prefix is stripped only for the trace output; the stored parameters keep "%msg=
			// " so the technical view can later remove "%msg" from the text.
			if (p.StartsWith(MsgPrefix))
				p = p.Substring(MsgPrefix.Length, p.Length - MsgPrefix.Length);
      Trace.WriteLine(p);
      
			int id = (int)aWarningId;
      ExceptionData.type_enum newWarningType = ExceptionData.type_enum.TYPE_EXCEPTION;

			string title = "";
			// The resource manager is never assigned null here, so the title lookup always runs; a
			// missing resource yields a null title, which String.Format turns into an empty string
			// after the colon.
			if (resourceManager != null)
			{
				// Resource keys pad the id to six digits, so warning 117 looks up
				// "MSG_000117_TITLE" and warning 100107 looks up "MSG_100107_TITLE".
				title = resourceManager.GetString("MSG_" + string.Format("{0:D6}", id) + "_TITLE");
			}
			// The message is stored as "id:title", for example "100107:<title>"; every
			// getTranslated* method recovers the id by parsing the text before the first colon, so
			// the colon must stay first after the number.
			string newMessage = String.Format("{0}:{1}", id, title);
			// Callers pass "" for an unknown stack, so the current stack of this reporting call is
			// used instead; a null stack trace would throw here.
			if (aStackTrace.Length == 0)
			{
				aStackTrace = Environment.StackTrace;
			}
      ExceptionData Ed = new ExceptionData(newMessage,
		      Application.ProductName, aStackTrace, aTargetSite, aPrio,
			    aParameters, newWarningType, aDestination);

      // On the instructor core the warning goes only to the exception server and the local log;
      // the behaviour table and the event are skipped entirely.
      if (this.mServer == true)
      {
        // A failure in the server handler is swallowed so that the warning still reaches the local
        // log below.
        try
        {
					ExceptionHandlingServer.sGet().SetException(Ed);
        }
        catch (Exception)
        {
        }
        writer.AddData(Ed);
        return;
      }
      // On a client, a warning is either sent or logged, never both through this branch;
      // exceptionReceived is the local fallback whenever sending is not possible.
      if (warningBehaviours.SendWarning(Ed.mPriority.ToString()))
      {
        try
        {
					if (ExceptionHandlingClient.sGet().IsConnected())
					{
						// A negative result from the client means the network delegate failed or
						// the receiving callbacks threw, so the warning is handled locally
						// instead.
						if (ExceptionHandlingClient.sGet().SetException(Ed) < 0)
						{
							exceptionReceived(Ed);
						}
					}
					else
						exceptionReceived(Ed);
        }
        catch (Exception)
        {
					exceptionReceived(Ed);
        }
      }
      else if (warningBehaviours.LogWarning(Ed.mPriority.ToString()))
      {
        exceptionReceived(Ed);
      }
    }

		public void addDataToLocalLog(string aMsg)
		{
			string title = "";
			int id = (int)warning_enum.WARNING_TRACE;
			// Local-only log entry written with the trace id and priority, bypassing the behaviour
			// table and the network.
			title = resourceManager.GetString("MSG_" + string.Format("{0:D6}", id) + "_TITLE");
			string newMessage = String.Format("{0}:{1}", id, title);
			ExceptionData Ed = new ExceptionData(newMessage,
				Application.ProductName, "", "", ExceptionData.prio_enum.PRIO_TRACE,
				MsgPrefix + aMsg, ExceptionData.type_enum.TYPE_EXCEPTION, "");
			writer.AddData(Ed);

		}
		#region Parameter collection

    private ClientWarningWriter writer = new ClientWarningWriter();
    /// <summary>
    /// The dividert in the warning parameter string.
    /// </summary>
    public static char mDivider = '¤';
    /// <summary>
		/// The dividert string in the parameter string.
    /// </summary>
    public static string DividerString = "¤";

		#endregion
		#region String tools for converting warnings etc
		/// <summary>
    /// Get the prosessed parameter map from a parameter data string.
    /// </summary>
    /// <param name="aParameters">The parameter data string.</param>
    /// <returns>The parameter map.</returns>
    public static SortedList<string, string> getParameterMap(string aParameters)
    {
      SortedList<string, string> map = new SortedList<string, string>();
      // Parameters are split on '¤'; a pair without '=' or with '=' first is dropped. A duplicate
      // key makes SortedList.Add throw.
      string[] pairs = aParameters.Split(new char[]{mDivider});
      foreach (string s in pairs)
      {
        int i = s.IndexOf('=');
        if (i > 0)
        {
          // Only the first '=' splits, so "000001T=a=b" maps 000001T to "a=b".
          map.Add(s.Substring(0, i), s.Substring(i+1));
        }
      }
      return map;
    }
    /// <summary>
		/// Get the title text for a warning data.
		/// </summary>
    /// <param name="aData">Data set to check.</param>
    /// <returns>The title text.</returns>
    public static string GetTitleString(ExceptionData aData)
    {
      string msg = getTranslatedTitle(aData.mMessage);
      return msg;
    }
    /// <summary>
    /// Get the date string for a warning data.
    /// </summary>
    /// <param name="aData">Data set to check.</param>
    /// <returns>The date string.</returns>
    public static string GetWhenString(ExceptionData aData)
    {
      // Both the date and the time are shown in local time.
      DateTime time = aData.mDateTime.ToLocalTime();
      string when = time.ToShortDateString() + " " + aData.mDateTime.ToLocalTime().ToShortTimeString();
      return when;
    }
    /// <summary>
    /// Get the priority string for a warning data.
    /// </summary>
    /// <param name="aData">Data set to check.</param>
    /// <returns>The priority string.</returns>
    public static string GetPrioString(ExceptionData aData)
    {
      string prioS = getTranslatedPrio(aData.mPriority);
      return prioS;
    }
    /// <summary>
    /// Get the warning text for a warning data.
    /// Use paramters from warning message.
    /// </summary>
    /// <param name="aData">Data set to check.</param>
    /// <returns>The warning string.</returns>
    public static string GetWarningString(ExceptionData aData)
    {
      string warningS = getTranslatedWarning(aData.mMessage, aData.mParameters);
      warningS = warningS.Replace("\n", Environment.NewLine);
      return warningS;
    }
    /// <summary>
    /// Get the source string for a warning data.
    /// </summary>
    /// <param name="aData">Data set to check</param>
    /// <returns>The source string.</returns>
    public static string GetSourceString(ExceptionData aData)
    {
      return aData.mSource;
    }
    /// <summary>
    /// Get the target string for a warning data.
    /// </summary>
    /// <param name="aData">Data set to check</param>
    /// <returns>The target string.</returns>
    public static string GetTargetString(ExceptionData aData)
    {
      string targetS = aData.mTargetSite.Replace("\n", Environment.NewLine);
      return targetS;
    }
    /// <summary>
    /// Get the stack trace for a warning data.
    /// </summary>
    /// <param name="aData">Data set to check</param>
    /// <returns>The stack trace string.</returns>
    public static string GetStackString(ExceptionData aData)
    {
      string stackS = aData.mStackTrace.Replace("\n", Environment.NewLine);
      return stackS;
    }
    /// <summary>
    /// Get the parameter string for a warning data.
    /// </summary>
    /// <param name="aData">Data set to check</param>
    /// <returns>The parameter string.</returns>
    public static string GetParameterString(ExceptionData aData)
    {
      string paraS = aData.mParameters.Replace(DividerString, Environment.NewLine);
      // Every '%' is removed, so the "%msg= " prefix shows as "msg= ".
      paraS = paraS.Replace("%", "");
      return paraS;
    }
    /// <summary>
    /// Get the priority string isString a given prioriy value.
    /// </summary>
    /// <param name="prio">The priority value</param>
    /// <returns>The priority string.</returns>
    public static string getTranslatedPrio(ExceptionData.prio_enum prio)
    {
      return resourceManager.GetString(prio.ToString(), culture);
    }
    /// <summary>
    /// Get the warning text from a warning string.
    /// The parameters from the parameter string are filled in.
    /// </summary>
    /// <param name="aMsg">The warning string (id + ':')</param>
    /// <param name="aParameters">The warning parameter string</param>
    /// <returns>The warning string.</returns>
    public static string getTranslatedWarning(string aMsg, string aParameters)
    {
      int id = 0;
      try
      {
        // An aMsg without a colon makes Substring throw, and the id stays 0.
        id = int.Parse(aMsg.Substring(0, aMsg.IndexOf(':')));
      }
      catch (Exception)
      {
      }
      string locMessage = resourceManager.GetString("MSG_" + string.Format("{0:D6}", id) + "_TEXT", culture);
      if (locMessage == null || locMessage.Length == 0)
      {
        // When no text resource exists, the raw id is shown instead, for example "Message ID:
        // 100107".
        return "Message ID: " + id;
      }
      SortedList<string, string> map = getParameterMap(aParameters);
      for (int i = 0; i < map.Count; i++)
      {
        string key = map.Keys[i];
        string val = map.Values[i];
        // Keys are replaced in sorted key order as plain substrings, so a key contained in another
        // key can replace part of it first.
        locMessage = locMessage.Replace(key, val);
      }
      return locMessage;
    }

    /// <summary>
    /// Get the title text from a warning data.
    /// </summary>
    /// <param name="aMsg">The warning string (id + ':')</param>
    /// <returns>The title text.</returns>
    public static string getTranslatedTitle(string aMsg)
    {
      int id = 0;
      try
      {
        id = int.Parse(aMsg.Substring(0, aMsg.IndexOf(':')));
      }
      catch (Exception)
      {
      }
      return getTranslatedTitle(id);
    }

    /// <summary>
    /// Get the title text from a warning data.
    /// </summary>
    /// <param name="id">The warning id</param>
    /// <returns>The title text.</returns>
    public static string getTranslatedTitle(int id)
    {
      string title = resourceManager.GetString("MSG_" + string.Format("{0:D6}", id) + "_TITLE", culture);
      return title;
    }
    /// <summary>
    /// Get the warning text for a warning id.
    /// </summary>
    /// <param name="id">The warning id</param>
    /// <returns>The warning string.</returns>
    public static string getTranslatedText(int id)
    {
      string text = resourceManager.GetString("MSG_" + string.Format("{0:D6}", id) + "_TEXT", culture);

      return text;
    }

    /// <summary>
    /// Get a formated technical description of the warning data.
    /// </summary>
    /// <param name="aMsg">The warning string (id + ':')</param>
    /// <param name="aParameters">The warning parameter string</param>
    /// <param name="aSource">The source of the warning</param>
    /// <param name="aTargetSite">The traget site</param>
    /// <param name="aStackTrace">The C# stack trace</param>
    /// <returns></returns>
    public static string getTranslatedTechnical(
      string aMsg,
      string aParameters,
      string aSource,
      string aTargetSite,
      string aStackTrace)
    {
      int id = 0;
      try
      {
        id = int.Parse(aMsg.Substring(0, aMsg.IndexOf(':')));
      }
      catch (Exception)
      {
      }
      string result = "";
      // aSource must not be null here, while the target site and stack may be.
      if (aSource.Length > 0)
      {
        result = "Source:" + Environment.NewLine + aSource;
      }
      if (aTargetSite != null)
      {
        if (aTargetSite.Length > 0)
        {
          if (result.Length > 0)
          {
            result += Environment.NewLine + Environment.NewLine;
          }
          result += "TargetSite:" + Environment.NewLine
            + aTargetSite + Environment.NewLine + Environment.NewLine;
        }
      }
      // With a source but no target site, this adds the blank lines before the message; after a
      // target site it adds two more.
      if (result.Length > 0)
      {
        result = result + Environment.NewLine + Environment.NewLine;
      }
      result += "Message:" + Environment.NewLine
        + getTranslatedWarning(aMsg, aParameters);
      if (aStackTrace != null)
      {
        if (aStackTrace.Length > 0)
        {
          if (result.Length > 0)
          {
            result += Environment.NewLine + Environment.NewLine;
          }
          result += "StackTrace:" + Environment.NewLine + aStackTrace;
        }
      }
      // Parameters are substituted across the whole assembled text, including the source, target
      // site and stack.
      SortedList<string, string> map = getParameterMap(aParameters);
      for (int i = 0; i < map.Count; i++)
      {
        string key = map.Keys[i];
        string val = map.Values[i];
        result = result.Replace(key, val);
      }
      // The "%msg" marker is removed but its trailing "= " remains in the message.
      result = result.Replace("%msg", "");

      return result;
    }

    #endregion

  }//EOC
}//NS
