/*
 * Tracks which airway device the simulated patient currently has by mirroring boolean server
 * parameters in the CL list: one per device, plus one for removing airways. SetupParameters must
 * run before anything else, because it creates the parameters, hooks their changes to
 * intubationChanged and fills the lookup that getActiveTube scans. intubationChanged recomputes
 * the active device and calls the single subscriber only when that device differs from the last
 * one reported. registerTube writes a device id to an override parameter, and getTubeText turns a
 * device into a translated label.
 */
using System;
using System.Collections.Generic;

using NetClientLib;
using NetParamLibCS;

using System.Resources;

namespace ObsaVex
{
    /// <summary>Holds data and dispatch events relating to airways.</summary>
    public sealed class IntubationManager
    {
        /// <summary>The parameter list in which all CL parameters resides.</summary>
        public const string ParameterListName = "CL";

        /// <summary>The singleton instance.</summary>
        private static readonly IntubationManager instance = new IntubationManager();
        
        /// <summary>
        /// Last device reported to the subscriber, which intubationChanged compares against so that
        /// an unchanged state is not dispatched again.
        /// </summary>
        private Intubation lastActiveIntubation;

        /// <summary>Intubation parameters for checking if any of them are intubated.</summary>
        private Dictionary<Intubation, ParameterDoc> intubations = new Dictionary<Intubation, ParameterDoc>();
        
        // Value/listener pairs.
        /// <summary>Intubation parameter for endotracheal tube control.</summary>
        private ParameterDocEventBool endotracheal;

        /// <summary>Intubation parameter for combitube tube control.</summary>
        private ParameterDocEventBool combitube;

        /// <summary>Intubation parameter for LMA (Laryngeal Mask Airway) control.</summary>
        private ParameterDocEventBool LMA;

        /// <summary>Intubation parameter for LMA-Fastrach (Laryngeal Mask Airway) control.</summary>
        private ParameterDocEventBool LMAFastrach;

        /// <summary>Intubation parameter for extubation.</summary>
        private ParameterDocEvent extubated;

        /// <summary>Intubation parameter for overriding active Intubation id.</summary>
        private ParameterDocValue<int> overrideIntubationId;

        /// <summary>
        /// Factory shared by every parameter created in SetupParameters.
        /// </summary>
        private ParameterMaker pm = ParameterMaker.sGet();

        /// <summary>By providing this event receiver, it will be called if any of the airway statuses
        /// are changed (event type), OR if any of the airways values are changed (value type).</summary>
        public EventHandler<IntubationEventArgs> intubationEventHandler;

        /// <summary>
        /// Singleton design pattern. This private constructor prohibits instantiation.        
        /// </summary>
        private IntubationManager()
        {
            // Unknown is not among the values getActiveTube returns, so the first computed device
            // always counts as a change.
            lastActiveIntubation = Intubation.Unknown;
        }

        /// <summary>Get singleton instance of <see cref="IntubationManager"/>.</summary>
        /// <returns>The singleton instance.</returns>
        public static IntubationManager get()
        {
            return instance;
        }


        /// <summary>
        /// Clearing the lookup first lets the method run more than once without Dictionary.Add
        /// throwing on a duplicate key. Each device parameter reports both value and enabled
        /// changes to intubationChanged, while the removal parameter reports events instead of
        /// values. The override parameter gets no listener here.
        /// </summary>
        public void SetupParameters()
        {
            intubations.Clear();

            endotracheal = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Intubate/main",
                                                                                       ParameterType.DOC,
                                                                                       SendBehavior.DefaultBehavior);
            endotracheal.AddValueListener(intubationChanged);
            endotracheal.AddEnabledListener(intubationChanged);
            intubations.Add(Intubation.Endotracheal, endotracheal);

            combitube = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Combitube/main",
                                                                                    ParameterType.DOC,
                                                                                    SendBehavior.DefaultBehavior);
            combitube.AddValueListener(intubationChanged);
            combitube.AddEnabledListener(intubationChanged);
            intubations.Add(Intubation.Combitube, combitube);

            LMA = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Laryngeal mask airway/main",
                                                                              ParameterType.DOC,
                                                                              SendBehavior.DefaultBehavior);
            LMA.AddValueListener(intubationChanged);
            LMA.AddEnabledListener(intubationChanged);
            intubations.Add(Intubation.LMA, LMA);

            LMAFastrach = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "LMA-Fastrach(TM)/main",
                                                                              ParameterType.DOC,
                                                                              SendBehavior.DefaultBehavior);
            LMAFastrach.AddValueListener(intubationChanged);
            LMAFastrach.AddEnabledListener(intubationChanged);
            intubations.Add(Intubation.LMAFastrach, LMAFastrach);


            extubated = (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "Remove airway(s)/main",
                                                                                ParameterType.DOC,
                                                                                SendBehavior.DefaultBehavior);
            extubated.AddEventListener(intubationChanged);
            extubated.AddEnabledListener(intubationChanged);
            intubations.Add(Intubation.Extubated, extubated);

            overrideIntubationId = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "LANVIVIA_OverrideIntubationId",
                                                                                    ParameterType.DOC,
                                                                                    SendBehavior.DefaultBehavior);

            // Resetting to Unknown and calling the handler directly pushes the current device to
            // the subscriber right after setup, even if it equals the device reported before an
            // earlier setup.
            lastActiveIntubation = Intubation.Unknown;
            intubationChanged(this, null);
        }

        /// <summary>
        /// Writes the device's enum value as an integer to the override parameter. That parameter
        /// is only created in SetupParameters, so SetupParameters must have run first. The method
        /// always returns true.
        /// </summary>
        public bool registerTube(Intubation intubation)
        {
            overrideIntubationId.paramValue = (int)intubation;
            return true;
        }

        /// <summary>
        /// Returns the device of the first entry whose parameter is a ParameterDocEventBool with
        /// value true, or Extubated when no such entry exists. If several are true, dictionary
        /// enumeration order decides which one is returned.
        /// </summary>
        public Intubation getActiveTube()
        {
            Intubation retVal = Intubation.Extubated;

            foreach (Intubation intubation in intubations.Keys)
            {
                ParameterDoc param;
                if (intubations.TryGetValue(intubation, out param))
                {
                    if (param is ParameterDocEventBool)
                    {
                        ParameterDocEventBool pBool = param as ParameterDocEventBool;
                        if (pBool.paramValue == true)
                        {
                            retVal = intubation;
                            break;
                        }
                    }
                }
            }

            return retVal;
        }
        
        /// <summary>Event handling for intubation updates. Get active airway and dispatch to listeners.</summary>
        private void intubationChanged(object sender, EventArgs args)
        {
            Intubation newIntubation = getActiveTube();
            if (newIntubation != lastActiveIntubation)
            {
                // The subscriber is a public delegate field, so assigning it replaces any earlier
                // handler. When it is null, the change is recorded but not reported.
                if (intubationEventHandler != null)
                {
                    intubationEventHandler(this, new IntubationEventArgs(newIntubation));
                }
            }
            // Updated even when nobody is subscribed, so a handler attached later only hears about
            // the next real change.
            lastActiveIntubation = newIntubation;
        }

        /// <summary>
        /// Maps each device to a translation key. Extubated, Unknown and any other value fall
        /// through to a fixed English string that is not translated.
        /// </summary>
        public static string getTubeText(Intubation tube)
        {
            switch (tube)
            {
                case Intubation.Combitube:
                    return LanviviaCommonResources.Translator.gettextTranslate("TubeCombitubeLabel", false);
                case Intubation.Endotracheal:
                    return LanviviaCommonResources.Translator.gettextTranslate("TubeEndotrachealLabel", false);
                case Intubation.LMA:
                    return LanviviaCommonResources.Translator.gettextTranslate("TubeLMALabel", false);
                case Intubation.LMAFastrach:
                    return LanviviaCommonResources.Translator.gettextTranslate("TubeLMAFastrachLabel", false);
                case Intubation.Nasopharyngeal:
                    return LanviviaCommonResources.Translator.gettextTranslate("TubeNasopharyngealLabel", false);
                case Intubation.Oropharyngeal:
                    return LanviviaCommonResources.Translator.gettextTranslate("TubeOropharyngealLabel", false);
                case Intubation.SurgicalCrico:
                    return LanviviaCommonResources.Translator.gettextTranslate("TubeSurgicalCricoLabel", false);
                case Intubation.NeedleCrico:
                    return LanviviaCommonResources.Translator.gettextTranslate("TubeNeedleCricoLabel", false);
                case Intubation.Orogastric:
                    return LanviviaCommonResources.Translator.gettextTranslate("TubeOrogastricLabel", false);
                case Intubation.Nasogastric:
                    return LanviviaCommonResources.Translator.gettextTranslate("TubeNasogastricLabel", false);
            }

            return "Unknown intubation";
        }
    }

    /// <summary>
    /// Carries the newly active device to the subscriber of IntubationManager. The constructor sets
    /// the value, although the property also allows it to be changed later.
    /// </summary>
    public class IntubationEventArgs : EventArgs
    {
        private Intubation intubationType;
        public IntubationEventArgs(Intubation intubation)
        {
            intubationType = intubation;
        }

        public Intubation IntubationType
        {
            set
            {
                intubationType = value;
            }
            get
            {
                return intubationType;
            }
        }
    }
}
