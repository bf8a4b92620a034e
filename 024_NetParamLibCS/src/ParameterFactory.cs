/*
 * Singleton that turns a VariantData description into the matching Parameter subclass and
 * registers it with ParameterManager. It first looks the parameter up by name and parameter type,
 * so repeat requests return the instance already registered. Otherwise it picks the class from the
 * variant type and from whether the parameter is of server type. A new parameter is added to the
 * manager's main list before it is returned.
 */
using System;
using NetDataLib;
using NetRpcLib;

namespace NetParamLibCS
{
	public sealed class ParameterFactory
	{
		private static ParameterFactory sThis = new ParameterFactory();
		private ParameterFactory() { }

		public static ParameterFactory sGet()
		{
			if (sThis == null)
				sThis = new ParameterFactory();

			return sThis;
		}

		/// <summary>
		///  for when receiptient .NET clients need to create
		///  parameters to connect to remote ones.
		/// </summary>
		public Parameter createParameter(string aParameterName, string aParameterDescr, ParameterType aParameterType, VariantType aVariantType, SetParamCall aSetParamCall)
		{
			// Builds a description for a locally declared parameter with the host name "Local",
			// then goes through the same lookup and creation as received descriptions.
			VariantData vd = new VariantData();
			vd.mHostName			= "Local";
			vd.mParameterName		= aParameterName;
			vd.mDescription			= aParameterDescr;
			vd.mParameterType	= (int)aParameterType;
			vd.mVariantType	= (int)aVariantType;
			vd.mValue				= "";

			return createParameter( vd, aSetParamCall);
		}

		public Parameter createParameter(VariantData aVariantData, SetParamCall aSetParamCall)
		{
			// First check to see if already been created
			Parameter p = ParameterManager.sGet().GetParameter(aVariantData.mParameterName, (ParameterType)aVariantData.mParameterType);
			if (p != null)
				return p;

			// Server-typed parameters get ParameterDocValue of the matching type; the others get
			// the Variable classes.
			bool    isServerType = (aVariantData.mParameterType == (int)ParameterType.DOC);

			switch (aVariantData.mVariantType)
			{
				case (int)VariantType.VARIANT_INT:
					if (isServerType)
						p = new ParameterDocValue<int>( aVariantData, aSetParamCall);
					else
						p = new ParameterVariableInteger( aVariantData, aSetParamCall);

						break;

				case (int)VariantType.VARIANT_REAL:
					if (isServerType)
						p = new ParameterDocValue<double>( aVariantData, aSetParamCall);
					else
						p = new ParameterVariableDouble( aVariantData, aSetParamCall);

					break;

				case (int)VariantType.VARIANT_STRING:
					if (isServerType)
						p = new ParameterDocValue<String>( aVariantData, aSetParamCall);
					else
						p = new ParameterVariableString( aVariantData, aSetParamCall);

					break;

				case (int)VariantType.VARIANT_BOOL:
					if (isServerType)
						p = new ParameterDocValue<Boolean>( aVariantData, aSetParamCall);
					else
						p = new Parameter( aVariantData, aSetParamCall);

					break;

				case (int)VariantType.VARIANT_ENUM:
					p = new ParameterVariableEnum( aVariantData, aSetParamCall);
					break;

				case (int)VariantType.VARIANT_EVENT:
					p = new ParameterDocEvent( aVariantData, aSetParamCall);
					break;

				case (int)VariantType.VARIANT_EVENT_ACTION:
					p = new ParameterDocEvent( aVariantData, aSetParamCall);
					break;

				case (int)VariantType.VARIANT_EVENT_BOOL:
					p = new ParameterDocEventBool( aVariantData, aSetParamCall);
					break;
				case (int)VariantType.VARIANT_TIMELIST_INT:
					p = new ParameterDocTimeList<int>( aVariantData, aSetParamCall);
					break;
				default:
					// Unknown variant types fall back to the base Parameter class.
					p = new Parameter( aVariantData, aSetParamCall);
					break;
			}


			// Registration happens here, so callers of createParameter do not need to add the
			// result to the main list themselves.
			if (p != null)
				ParameterManager.sGet().AddParameter(p);

			return p;
		}

	}
}
