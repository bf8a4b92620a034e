/*
 * Holds per-warning-name flags that decide whether a warning is logged, sent or shown, keyed by
 * name in a dictionary. Entries are created only through AddBehaviour, while a settings string
 * passed to ChangeBehaviour can only update entries that already exist. The three query methods
 * answer true for any name that has no entry.
 */
using System.Collections.Generic;

namespace NetDataLib
{
    public class WarningBehaviourCollection
    {

        private Dictionary<string, WarningBehaviourData> theBehaviours;

        public WarningBehaviourCollection()
        {
            theBehaviours = new Dictionary<string, WarningBehaviourData>();
        }

        /// <summary>
        /// Builds a new list on each call, so adding to or removing from the returned list does not
        /// change the collection; the order follows dictionary enumeration.
        /// </summary>
        public List<WarningBehaviourData> GetBehaviourList()
        {
            List<WarningBehaviourData> retList = new List<WarningBehaviourData>();

            foreach (KeyValuePair<string, WarningBehaviourData> kvp in theBehaviours)
            {
                retList.Add(kvp.Value);
            }
            
            return retList;
        }

        /// <summary>
        /// Changes behavour using the string of warning data received.
        /// </summary>
        /// <param name="settings"></param>
        public void ChangeBehaviour(string settings)
        {
            // A null or empty settings string leaves every behaviour unchanged.
            if (!string.IsNullOrEmpty(settings))
            {
                List<WarningBehaviourData> behaviours = WarningBehaviourData.FromString(settings);

                foreach (WarningBehaviourData behaviourData in behaviours)
                {
                    // The private overload returns false for names that were never added, and that
                    // result is ignored, so unknown names in the settings string are skipped
                    // rather than created.
                    ChangeBehaviour(behaviourData.Name, behaviourData.Log, behaviourData.Send, behaviourData.Show);
                }
            }

        }

        public int Count
        {
            get { return theBehaviours.Count; }
        }

        public void Clear()
        {
            theBehaviours.Clear();
        }

        private bool ChangeBehaviour(string aName, bool aLog, bool aSend, bool aShow)
        {
            WarningBehaviourData data;
            if(!theBehaviours.TryGetValue(aName, out data))
            {
                return false;
            }
            data.Log = aLog;
            data.Send = aSend;
            data.Show = aShow;
            return true;
        }

        public void AddBehaviour(string aName, bool aLog, bool aSend, bool aShow)
        {
            AddBehaviour(new WarningBehaviourData(aName, aLog, aSend, aShow));
        }

        private void AddBehaviour(WarningBehaviourData aBehaviour)
        {
            // Dictionary.Add throws if the name is already present, so each name can be added only
            // once; later changes must go through ChangeBehaviour.
            theBehaviours.Add(aBehaviour.Name, aBehaviour);
        }

        /// <summary>
        /// Checks behaviour data to see if it has to do with showing warnings.
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool ShowWarning(string name)
        {
            // A name with no entry counts as enabled, so unknown warnings are shown by default,
            // and the same holds for sending and logging below.
            if (!theBehaviours.ContainsKey(name))
                return true;
            else
                return theBehaviours[name].Show;
        }

        public bool SendWarning(string name)
        {
            if (!theBehaviours.ContainsKey(name))
                return true;
            else
                return theBehaviours[name].Send;
        }

        public bool LogWarning(string name)
        {
            if (!theBehaviours.ContainsKey(name))
                return true;
            else
                return theBehaviours[name].Log;
        }


    }
}
