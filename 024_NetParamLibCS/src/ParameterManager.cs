/*
 * Singleton registry with two levels. The main list holds each parameter once, keyed by name and
 * parameter type. A sorted map of named ParameterLists holds references to those same objects.
 * Each method that adds a parameter to a list first looks it up in the main list and creates it
 * through ParameterFactory only if it is missing; the factory registers it in the main list. It is
 * then added to the named list, which GetParameterList creates on first use. Value reads and
 * writes by name go through the main list, and the server helpers hand out delegates and
 * subscriber hooks bound to a named list.
 */
using System;
using System.Collections.Generic;
using NetDataLib;
using NetRpcLib;

namespace NetParamLibCS
{
	public sealed class ParameterManager
	{
		/// <summary>
		/// Kept in key order, so GetAvailableParameterLists returns names already sorted.
		/// </summary>
		private SortedList<String, ParameterList>	mParameterListList;
		private ParameterList						mMainParameterList;

		/// <summary>
		/// The parameter manager is responsible for managing parameter lists
		/// </summary>
		private ParameterManager()
		{
			// create a parameter list
			mMainParameterList		= new ParameterList("MainList");

			// initialize parameter list of parameter lists
			mParameterListList		= new SortedList<string, ParameterList>();

			// Creates fresh collections again. Calling initializeParameters later drops every list
			// and parameter registered so far.
			initializeParameters();
		}

		public void initializeParameters()
		{
			// create a parameter list
			mMainParameterList = new ParameterList("MainList");

			// initialize parameter list of parameter lists
			mParameterListList = new SortedList<string, ParameterList>();
		}

		public List<string> GetAvailableParameterLists()
		{
			// Copying the keys into a new list lets callers change the result without touching the
			// map.
			List<string> param = new List<string>();

			foreach (string strPListName in mParameterListList.Keys)
			{
				param.Add(strPListName);
			}
			return param;
		}

		/// <summary>
		/// Names come from the named lists only, so a parameter that sits only in the main list is
		/// left out. A parameter held by two lists appears twice.
		/// </summary>
		public List<string> GetAvailableParameters()
		{
			List<string> param = new List<string>();

			foreach (KeyValuePair<string, ParameterList> pPair in mParameterListList)
			{
				foreach (string pName in pPair.Value.GetParameterNames())
				{
					param.Add(pName);
				}
			}

			param.Sort();

			return param;
		}

		/// <summary>
		/// When a local parameter has been made, we add it to the main parameter
		/// list.
		/// </summary>
		public int AddParameter(Parameter aParameter)
		{
			// check parameter on main list first
			Parameter p = mMainParameterList.GetParameter(aParameter.Name, aParameter.Type);
			// A duplicate name and type pair returns -1 and the main list is left unchanged.
			// Otherwise the result is whatever the main list's AddParameter returns.
			if (p != null)
				return -1;

			return mMainParameterList.AddParameter(aParameter);
		}

		/// <summary>
		/// Retrieve local parameter from the main parameter list
		/// </summary>
		public Parameter GetParameter(String aParameterName, ParameterType aParameterType)
		{
			return mMainParameterList.GetParameter(aParameterName, aParameterType);
		}

		/// <summary>
		/// Retrieve parameter list by name, creating it if it doesn't exist yet
		/// </summary>
		public ParameterList GetParameterList(String aParameterListName)
		{
			ParameterList	list;

			// check to see if this parameter list already exists
			lock(mParameterListList)
			{
				// The lookup and the insert happen under one lock, so two threads asking for the
				// same new name get the same list object.
				if(mParameterListList.TryGetValue(aParameterListName, out list) == true)
					return list;

				// if none found locally, create a new one
				list							= new ParameterList( aParameterListName);
				mParameterListList.Add(aParameterListName, list);
			}
			return list;
		}

		/// <summary>
		/// Request the current value of a parameter from the main parameter list
		/// </summary>
		public String GetParameterValue(String aParameterName, ParameterType aParameterType)
		{
			return mMainParameterList.GetParameterValue(aParameterName, aParameterType);
		}

		/// <summary>
		/// Singleton support
		/// </summary>
		private static ParameterManager sThis = new ParameterManager();

		public static ParameterManager sGet()
		{
			if (sThis == null)
				sThis = new ParameterManager();

			return sThis;
		}

		public int ResendParameterValue(String aParameterName, ParameterType aParameterType)
		{
			return -1;
		}

		public int SetParameterValue(String aParameterName, ParameterType aParameterType, String aNewValue)
		{
			return mMainParameterList.SetParameterValue(aParameterName, aParameterType, aNewValue);
		}

		//
		// Arrival function for COMPONENT PARAMETER LISTING
		//
		public int AddComponentParameterList(String aParameterListName)
		{
			// make sure the parameter list exists
			this.GetParameterList(aParameterListName);
			
			// Always returns 0; the call only ensures the named list exists.
			return 0;
		}

		//
		// Separate function for SERVER's sending parameter list names
		//
		public RetrieveContentsDataDelegate AddServerParameterList(String aParameterListName)
		{
			// We retrieve the List of parameters by calling SerializeRawData of the object 'pl'
			// remember that 'pl' is part of mParameterListList's map object, so the function calls will be
			// to the actual object pointed to by mParameterListList through the GetParameterList method
			ParameterList pl = this.GetParameterList(aParameterListName);
			// The delegate is bound to this list instance rather than to its name.
			return new RetrieveContentsDataDelegate( pl.SerializeRawData);
		}


		//
		// Functions called when filling in parameter lists
		// i.e. add a parameter to a given list, creating it
		// from the variant data if it isn't known yet
		//
		public Parameter AddParameterListParameter(String aParameterListName, VariantData aVariantData, SetParamCall aSetParamCall)
		{
			ParameterList pl = this.GetParameterList(aParameterListName);

            //its possible that we want to add a parameter from a remote client, which
            //we've already received, so we need to check to see if the parameter exists already, and
            //if so, simply add a reference for the desired parameter list name, otherwise
            //create a new one
			Parameter p = mMainParameterList.GetParameter(aVariantData.mParameterName, (ParameterType)aVariantData.mParameterType);
			// The factory also adds the new parameter to the main list, so only the named list is
			// updated below.
			if (p == null)
			{
				//make the parameter from the variant data. The 'factory method' createParameter
				//takes a variant data and creates all parameters from it.
                //note: the Parameter created has the pointer to a SetParam function that
                //will hook to the networking code. 
				p = ParameterFactory.sGet().createParameter(aVariantData, aSetParamCall);
			}

			// If the factory returned null, the named list is left unchanged and null is returned.
			if (p != null)
			{
				//now we add the parameter to the correct parameter list
				pl.AddParameter(p);
			}
            
            //and we return this new parameter
            return p;
		}

		//
		// Adds the parameter described by the list entry to the given list,
		// creating it first if it isn't known yet
		//
		public Parameter CreateOrUpdateParameterListParameter(String aParameterListName, ParameterListEntry aEntry, SetParamCall aSetParamCall)
		{
			ParameterList pl = this.GetParameterList(aParameterListName);

			// Adds the parameter to the named list whether it was found or newly created.
			Parameter p = mMainParameterList.GetParameter(aEntry.mData.mParameterName, (ParameterType)aEntry.mData.mParameterType);
			if (p == null)
				p = ParameterFactory.sGet().createParameter(aEntry.mData, aSetParamCall);

			pl.AddParameter(p);
			return p;
		}

		//
		// Adds a local parameter, described by name, type and description,
		// to the given list, creating it first if it isn't known yet
		//
		public Parameter AddParameterListParameter(String aParameterListName, String aParameterDescr, String aParameterName, ParameterType aParameterType, VariantType aVariantType)
		{
			ParameterList pl = this.GetParameterList(aParameterListName);

			Parameter p = mMainParameterList.GetParameter(aParameterName, aParameterType);
			if (p == null)
				p = ParameterFactory.sGet().createParameter(aParameterName, aParameterDescr, aParameterType, aVariantType, null);

			pl.AddParameter(p);
			return p;
		}


        //
        // Function used exclusively for relaying Update messages from the server, 
        // at this time, the parameters sent across are simply references to existing
        // parameters, so what we do is find those parameters, and add them to the designated list
        // what's important about this method is that we return the variant data 
        // used for that particular parameter. Its the actual reference used in their system
        public VariantData AddParameterListParameter(String aParameterListName, String aParameterName, ParameterType aParameterType, ByteArrayDelegate aByteArrayDelegate)
        {
            // Only existing parameters are used; an unknown name returns null, and no list is
            // created.
            Parameter p = mMainParameterList.GetParameter(aParameterName, aParameterType);

            //if we have a parameter, add it to the list in question
            if (p != null)
            {
                ParameterList pl = this.GetParameterList(aParameterListName);

                if (pl != null)
                {
                    pl.AddLocalParameterToManagedSubscriber(p, aByteArrayDelegate);
                    // Returns the parameter's own VariantData instance, not a copy made here.
                    return p.VariantData;
                }
            }

            return null;
        }

        //
        // Same as AddParameterListParameter, except it simply passes out the ByteArrayIndex
        // subscriber object so that as an index is added to the list, the associated 
        // data observer can be notified that the data is available
        public VariantData[] AddParameterListParameter(
			  String aParameterListName
			, String aParameterName
			, ParameterType aParameterType
			, ByteArrayIndexDelegate aByteArrayIndexDelegate)
        {
            Parameter p = mMainParameterList.GetParameter(aParameterName, aParameterType);

            // As in the overload above, this never creates parameters; an unknown name returns
            // null.
            if (p == null)
				return null;

            ParameterList pl = this.GetParameterList(aParameterListName);

            if (pl == null)
				return null;
            
            // The list's result is passed back unchanged.
            return pl.AddLocalParameterToUnmanagedSubscriber(p, aByteArrayIndexDelegate);
        }

	}
}
