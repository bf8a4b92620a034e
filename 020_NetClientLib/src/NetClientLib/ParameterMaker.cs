/*
 * Builds Parameter objects and ties them to Windows Forms controls through a single shared
 * instance. Local parameters come from ParameterFactory. Mirror parameters are made by subscribing
 * a list through NetClientManager, then creating every definition the server returns and picking
 * out the requested name. Both paths end in bindControlToParameter. It copies Enabled, Show and
 * range properties onto the control by reflection and data-binds a control property to the
 * parameter's paramValue. Trace requests update the local parameter and are then forwarded to
 * NetClientManager.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using NetCommonLib;
using NetDataLib;
using NetParamLibCS;
using NetRpcLib;

namespace NetClientLib
{
	public partial class ParameterMaker : IDisposable
	{
		/// <summary>
		/// Creates the instance on first call and returns that same one afterwards; the private
		/// constructor makes this the only way in.
		/// </summary>
		public static ParameterMaker sGet()
		{
			if (null == sThis)
			{
				sThis = new ParameterMaker();
			}
			return sThis;
		}

		private ParameterMaker()
		{
		}

		/// <summary>
		/// A null result from the factory is reported through ClientWarningManager and returned as
		/// null. Otherwise the default applies only when non-null, and Enabled and Show are forced
		/// true before binding.
		/// </summary>
		public Parameter createLocalParameter(
			string aParameterName, 
			string aParameterDescr,
			ParameterType aParameterType,
			VariantType aVariantType,
			string aDefaultSerializedValue,
			Control aControl,
			string aPropertyName)
		{
            Parameter p;
            Type t;
            PropertyInfo pi;

			p = ParameterFactory.sGet().createParameter(
				aParameterName,
				aParameterDescr,
				aParameterType, 
				aVariantType, 
                null // No OnChange method
                );

            if (null != p)
            {
                if (null != aDefaultSerializedValue)
                {
                    p.SetValue(aDefaultSerializedValue);
                }
                t = p.GetType();
                // Looked up by reflection on the runtime type, so parameter types without Enabled
                // or Show are left as they are.
                pi = t.GetProperty("Enabled");
                if (null != pi)
                {
                    pi.SetValue(p, true, null);
                }
                pi = t.GetProperty("Show");
                if (null != pi)
                {
                    pi.SetValue(p, true, null);
                }
                // The return code is ignored; with a null control or property name the parameter
                // is still returned, just unbound.
                bindControlToParameter(
                p,
                aControl,
                aPropertyName);
            }
            else
            {
                ClientWarningManager.get().reportError("A local parameter could not be created: " + aParameterName);
            }

            return p;
		}

		public Parameter createClientMirrorParameter(
			string aParameterListName, 
			string aParameterName, 
			ParameterType aParameterType, 
			SendBehavior aSendBehavior,
			Control aControl,
			string aPropertyName)
		{
			// The first argument is the host name the subscription is made under.
			return createMirrorParameter("Client", 
				aParameterListName, aParameterName, aParameterType, aSendBehavior, aControl, aPropertyName);
		}

		public Parameter createServerMirrorParameter(
			string aParameterListName, 
			string aParameterName, 
			ParameterType aParameterType, 
			SendBehavior aSendBehavior)
		{
			// Passes no control, so binding stops at its null check (-2) and the parameter comes
			// back unbound.
			return createMirrorParameter("Server",
				aParameterListName, aParameterName, aParameterType, aSendBehavior, null, null);
		}

		public Parameter createServerMirrorParameter(
			string aParameterListName, 
			string aParameterName, 
			ParameterType aParameterType, 
			SendBehavior aSendBehavior,
			Control aControl,
			string aPropertyName)
		{
			return createMirrorParameter("Server",
				aParameterListName, aParameterName, aParameterType, aSendBehavior, aControl, aPropertyName);
		}

		/// <summary>
		/// Subscribes the list once (its DeserializeRawData takes the data), adds the parameter to
		/// the subscription on the given side, creates the parameters the server returns in the
		/// server's order so that list indices match, then binds the named one to the control.
		/// Returns null when the server does not have the parameter.
		/// </summary>
		private Parameter createMirrorParameter(
			string aHostName,
			string aParameterListName,
			string aParameterName,
			ParameterType aParameterType,
			SendBehavior aSendBehavior,
			Control aControl,
			string aPropertyName)
		{
			NetClientManager lClientManager = NetClientManager.sGet();
			ParameterList lParameterList = ParameterManager.sGet().GetParameterList(aParameterListName);
			Parameter p = null;

			// Subscribes once per list name; later parameters on the same list reuse the existing
			// DeserializeRawData callback.
			if (!lClientManager.subscriptionExists(aParameterListName))
			{
				lClientManager.addSubscription(aHostName, aParameterListName, new DataPacketDelegate(lParameterList.DeserializeRawData));
			}
			VariantData[] lVariantDataPool = lClientManager.addServerParameterToSubscription(
				aHostName, aParameterListName, aParameterName, (int)aParameterType, (int)aSendBehavior);
			if (null == lVariantDataPool)
			{
				return null;
			}
			// Every definition in the pool becomes a list parameter, not only the requested one. p
			// ends as the last one whose Name matches, and stays null if none does, in which case
			// binding returns -1 and null is returned.
			foreach (VariantData lVariantData in lVariantDataPool)
			{
				Parameter lParameter = makeParameterFromDefinitions(lVariantData, aParameterListName);
				if (null != lParameter && lParameter.Name == aParameterName)
				{
					p = lParameter;
				}
			}
			bindControlToParameter(p, aControl, aPropertyName);
			return p;
		}

		public void traceParameter(
			string aParameterName,
			ParameterType aParameterType, 
			bool traceOn)
		{
            NetClientManager lClientManager = NetClientManager.sGet();
            Parameter p;

            p = ParameterManager.sGet().GetParameter(aParameterName, aParameterType);
            if (null != p)
            {
                // Sets the local flag before the server call; an unknown name changes nothing on
                // either side.
                p.VariantData.mTraceOn = traceOn;
                lClientManager.traceParameter(aParameterName, (int)aParameterType, traceOn);
            }
		}


		private int bindControlToParameter(
			Parameter aParameter,
			Control aControl, 
			string aPropertyName)
        {
            Type lParameterType, lControlType;
            PropertyInfo pi, pip;

			// Codes -1, -2 and -3 name the first missing argument and 0 means bound; callers in
			// this class ignore them.
			if (null == aParameter) return -1;
			if (null == aControl) return -2;
			if (null == aPropertyName) return -3;

            lParameterType = aParameter.GetType();
            lControlType = aControl.GetType();
            // The control's Enabled copies the parameter's Enabled, or true when the parameter
            // type has none; Visible follows Show the same way.
            pi = lControlType.GetProperty("Enabled");
            if (null != pi)
            {
                pip = lParameterType.GetProperty("Enabled");
                if (null == pip)
                {
                    pi.SetValue(aControl, true, null);
                }
                else
                {
                    pi.SetValue(aControl, pip.GetValue(aParameter, null), null);
                }
            }
            pi = lControlType.GetProperty("Visible");
            if (null != pi)
            {
                pip = lParameterType.GetProperty("Show");
                if (null == pip)
                {
                    pi.SetValue(aControl, true, null);
                }
                else
                {
                    pi.SetValue(aControl, pip.GetValue(aParameter, null), null);
                }
            }
            pip = lParameterType.GetProperty("MinRange");
            if (null != pip)
            {
                pi = lControlType.GetProperty("Minimum");
                if (null != pi)
                {
                    // Converts to the control property's own type. For example, a MaxRange of 2.5
                    // going into an int Maximum becomes 2, because Convert rounds half to even,
                    // and a value that cannot be converted throws.
                    pi.SetValue(aControl, System.Convert.ChangeType(pip.GetValue(aParameter, null), pi.PropertyType), null);
                }
            }
            pip = lParameterType.GetProperty("MaxRange");
            if (null != pip)
            {
                pi = lControlType.GetProperty("Maximum");
                if (null != pi)
                {
                    pi.SetValue(aControl, System.Convert.ChangeType(pip.GetValue(aParameter, null), pi.PropertyType), null);
                }
            }
            // Remove the Binding if the control already has a binding with the parameter
            int binding = -1;
            // Keeps the last index whose data source is this parameter, and only that binding is
            // removed before the new one is added.
            for (int i=0; i < aControl.DataBindings.Count; i++)
            {
                if (aControl.DataBindings[i].DataSource == (object)aParameter)
                {
                    binding = i;
                }
            }
            if (binding > -1)
                aControl.DataBindings.RemoveAt(binding);
			// Formatting is off, and OnPropertyChanged writes each control change straight into
			// paramValue.
			aControl.DataBindings.Add(aPropertyName, aParameter, "paramValue", false, DataSourceUpdateMode.OnPropertyChanged);
			return 0; // no error
		}

        /// <summary>
        /// A null definition yields null; otherwise the parameter is added to the named list with
        /// setParameterValue as its change callback.
        /// </summary>
        private Parameter makeParameterFromDefinitions(VariantData aVariantData, string aParameterListName)
        {
            Parameter parameter;
            NetClientManager lClientManager;

            if (null == (object)aVariantData)
            {
                return null;
            }

            lClientManager = NetClientManager.sGet();
            parameter = ParameterManager.sGet().AddParameterListParameter(
                aParameterListName, 
                aVariantData, 
                lClientManager.setParameterValue);

            return parameter;
        }

        /// <summary>
        /// Returns null when the entry has no data; otherwise the list creates the parameter or
        /// updates an existing one, again with setParameterValue as callback.
        /// </summary>
        private Parameter CreateParameterFromServerEntry(ParameterListEntry aEntry, string aParameterListName)
        {
            Parameter parameter;
            NetClientManager lClientManager;

            if (null == aEntry.mData)
            {
                return null;
            }
            lClientManager = NetClientManager.sGet();
            parameter = ParameterManager.sGet().CreateOrUpdateParameterListParameter(aParameterListName,
				                                                                     aEntry, 
				                                                                     lClientManager.setParameterValue);

            return parameter;
        }

        /// <summary>
        /// Holds nothing to release; the shared reference stays set, so sGet keeps returning this
        /// instance after Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private static ParameterMaker sThis = null;

	} // End of class ParameterMaker
} // End of Namespace NetClientLib
