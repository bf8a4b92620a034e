/*
 * Keeps one shared catalogue of event definitions in two lists: standard events parsed once from
 * an XML resource embedded in the assembly, and scenario events added later from XML strings. Both
 * loaders parse the XML into the scenario file library's object model and flatten its nested event
 * view, category and view item collections into lists of AnyViewItemType. Lookups by id go through
 * GetId, which reads the id from whichever event variant is set. They search the scenario list
 * before the standard list, so scenario definitions win. Get creates the shared instance on first
 * use, and its constructor performs the standard load.
 */
using Zalrevel.ScenarioFileLib;
using LiquidTechnologies.Runtime.Net40;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ManikinCapabilitiesHelperCsNet
{
    /// <summary>
    /// An event manager that holds all events. Standard events are read from a ZalrevelStandardEventLibrary that is an embedded resource.
    /// Scenario events can be loaded separately and take precedence when looking up events.
    /// </summary>
    public class EventLibraryManager
    {
        /// <summary>
        /// Shared instance handed out by Get; it is created on the first call and reused
        /// afterwards.
        /// </summary>
        protected static EventLibraryManager instance; 
        public static EventLibraryManager Get()
        {
            //Create instance if it doesn't exist
            if (instance == null)
            {
                instance = new EventLibraryManager();
            }

            return instance;
        }

        //The different event types (Drug, Bool, String..............)
        public List<AnyViewItemType> StandardEventTypeList = new List<AnyViewItemType>();
        /// <summary>
        /// Filled only by LoadScenarioEvents; it holds at most one entry per id, since each load
        /// removes an existing entry with the same id before adding the new one.
        /// </summary>
        public List<AnyViewItemType> ScenarioEventTypeList = new List<AnyViewItemType>();

        /// <summary>
        /// Parsing the embedded library here means every instance, including the one from Get,
        /// starts with the standard events already loaded.
        /// </summary>
        public EventLibraryManager()
        {

            LoadStandardEvents();
        }

        /// <summary>
        /// Builds an id-to-unit map from both lists; scenario events are added second, so for a
        /// shared id the scenario unit overwrites the standard one, e.g. standard X with mmHg and
        /// scenario X with kPa yields X mapped to kPa. Events without a valid unit are skipped, so
        /// a scenario event with no unit leaves the standard unit in place.
        /// </summary>
        public Dictionary<string, string> GetEventValueUnits()
        {
            Dictionary<string, string> eventValueUnits = new Dictionary<string, string>();
            string unit;

            foreach (AnyViewItemType evt in StandardEventTypeList)
            {
                unit = GetUnit(evt);
                if (unit != "")
                {
                    eventValueUnits[GetId(evt)] = unit;
                }
            }

            foreach (AnyViewItemType evt in ScenarioEventTypeList)
            {
                unit = GetUnit(evt);
                if (unit != "")
                {
                    eventValueUnits[GetId(evt)] = unit;
                }
            }

            return eventValueUnits;
        }

        /// <summary>
        /// Returns the unit of the first set variant among bool, double, int and string events
        /// whose IsValidUnit is true, or an empty string; drug events and the generic event variant
        /// are not checked here.
        /// </summary>
        public string GetUnit(AnyViewItemType viewItem)
        {
            if (viewItem.BoolEvent != null && viewItem.BoolEvent.IsValidUnit)
                return viewItem.BoolEvent.Unit;
            if (viewItem.DoubleEvent != null && viewItem.DoubleEvent.IsValidUnit)
                return viewItem.DoubleEvent.Unit;
            if (viewItem.IntEvent != null && viewItem.IntEvent.IsValidUnit)
                return viewItem.IntEvent.Unit;
            if (viewItem.StringEvent != null && viewItem.StringEvent.IsValidUnit)
                return viewItem.StringEvent.Unit;
            return "";
        }
        /// <summary>
        /// Checks the variants in a fixed order and returns the id of the first one that is set, or
        /// an empty string when none is, so items of unknown kind all share the empty id.
        /// </summary>
        public string GetId(AnyViewItemType viewItem)
        {
            if (viewItem.BoolEvent != null)
                return viewItem.BoolEvent.Id;
            if (viewItem.DoubleEvent != null)
                return viewItem.DoubleEvent.Id;
            if (viewItem.IntEvent != null)
                return viewItem.IntEvent.Id;
            if (viewItem.DrugEvent != null)
                return viewItem.DrugEvent.Id;
            if (viewItem.event_ != null)
                return ((IViewItemType)viewItem.event_).Id;
            if (viewItem.StringEvent != null)
                return viewItem.StringEvent.Id;
            return "";
        }

        /// <summary>
        /// Scenario events are searched first, so a scenario event overrides a standard event with
        /// the same id; returns null when neither list matches.
        /// </summary>
        public AnyViewItemType FindEvent(string eventId)
        {

            foreach (AnyViewItemType evt in ScenarioEventTypeList)
            {
                if (GetId(evt) == eventId)
                    return evt;
            }

            foreach (AnyViewItemType evt in StandardEventTypeList)
            {
                if (GetId(evt) == eventId)
                    return evt;
            }
            return null;
        }


        /// <summary>
        /// Parses the embedded library as a whole scenario file and replaces the standard list with
        /// its flattened events.
        /// </summary>
        private void LoadStandardEvents()
        {
            ScenarioFile scenarioFile = new ScenarioFile();

            string eventLibrary = LoadFromEmbeddedResource("ZalrevelStandardEventLibrary.xml");
            ((XmlObjectBase)scenarioFile).FromXml(eventLibrary);

            StandardEventTypeList = FillEventList(scenarioFile);
        }

        /// <summary>
        /// Loads scenario events, replacing already loaded scenario events with the same id.
        /// </summary>
        /// <param name="xmlData"></param>
        public void LoadScenarioEvents(string xmlData)
        {

            // The XML here is a single event view rather than a full scenario file, so it is
            // parsed into EventViewType and flattened with the matching overload.
            EventViewType evt = new EventViewType();

            ((XmlObjectBase)evt).FromXml(xmlData);
            List<AnyViewItemType> evtList = FillEventList(evt);
            foreach (AnyViewItemType item in evtList)
            {
                string eid = this.GetId(item);
                int index = 0;
                // Remove defualt if already loaded
                foreach (AnyViewItemType candidate in ScenarioEventTypeList)
                {
                    if (this.GetId(candidate)==eid)
                    {
                        // Only the first match is removed; the break is needed because removing
                        // from the list while its foreach continues would make the enumerator
                        // throw on the next step.
                        ScenarioEventTypeList.RemoveAt(index);
                        break;
                    }
                    index++;

                }
                // The new item goes to the end of the list, so a replaced event moves to the end
                // rather than keeping its old position.
                ScenarioEventTypeList.Add(item);
            }
        }


        /// <summary>
        /// Collects every view item of one event view in document order, skipping any level whose
        /// collection is null; an event view with no categories yields an empty list.
        /// </summary>
        private List<AnyViewItemType> FillEventList(EventViewType evt)
        {
            List<AnyViewItemType> evtList = new List<AnyViewItemType>();
            if (evt.Categories != null)
            {
                if (evt.Categories.CategoryCol != null)
                {
                    foreach (CategoryType cat in evt.Categories.CategoryCol)
                    {
                        if (cat.ViewItemsCol != null)
                        {
                            foreach (ViewItemsType items in cat.ViewItemsCol)
                            {
                                if (items.ViewItemCol != null)
                                {
                                    foreach (AnyViewItemType item in items.ViewItemCol)
                                    {
                                        evtList.Add(item);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return evtList;
        }

        /// <summary>
        /// Same flattening as the overload above, repeated for each event view in the file, so
        /// items from all views end up in one list in file order.
        /// </summary>
        private List<AnyViewItemType> FillEventList(ScenarioFile file)
        {
            List<AnyViewItemType> evtList = new List<AnyViewItemType>();
            if (file.EventViews != null)
            {
                if (file.EventViews.EventViewCol != null)
                {
                    foreach (EventViewType evt in file.EventViews.EventViewCol)
                    {
                        if (evt.Categories != null)
                        {
                            if (evt.Categories.CategoryCol != null)
                            {
                                foreach (CategoryType cat in evt.Categories.CategoryCol)
                                {
                                    if (cat.ViewItemsCol != null)
                                    {
                                        foreach (ViewItemsType items in cat.ViewItemsCol)
                                        {
                                            if (items.ViewItemCol != null)
                                            {
                                                foreach (AnyViewItemType item in items.ViewItemCol)
                                                {
                                                    evtList.Add(item);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }
            return evtList;
        }

        /// <summary>
        /// Reads a text resource from this assembly; resource names are prefixed with the
        /// assembly's simple name, which is the part of FullName before the first comma.
        /// </summary>
        private static string LoadFromEmbeddedResource(string resourcePath)
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            string assemblyName = assembly.FullName;
            assemblyName = assemblyName.Substring(0, assemblyName.IndexOf(","));

            // For an assembly named Foo this requests Foo.ZalrevelStandardEventLibrary.xml.
            Stream stream = assembly.GetManifestResourceStream(assemblyName + '.' + resourcePath);

            using (StreamReader sr = new StreamReader(stream))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
