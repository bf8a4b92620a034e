/*
 * Keeps the client's view of which oxygen or ventilation mask the simulated patient wears and at
 * what oxygen flow. It mirrors one server flag per mask plus an oxygen-rate parameter, and it lets
 * the client request a different mask and flow. VentilationAndOxygenTherapyManager is a singleton
 * whose constructor only sets defaults and fills the name list. SetupParameters must run before
 * any request or flag read, because it creates every mirror and hooks the listeners. Server
 * changes reach maskChanged and oxygenRateChanged, which rebuild the active OxygenTherapyComposite
 * and call the two public delegate fields. Requests go out by writing an override mask id and a
 * flow value, and they return as mirrored flag changes.
 */
using System;
using System.Collections.Generic;
using NetParamLibCS;
using NetClientLib;
using System.Collections;
using LanviviaCommonResources;

namespace ObsaVex
{
    /// <summary>
    /// Composit enum class of combined oxygentherapy types with flow.
    /// </summary>
    public class OxygenTherapyComposite
    {
        /// <summary>
        /// Mask type and flow can be changed through the properties below, so every holder of a
        /// shared instance sees later changes.
        /// </summary>
        private OxygenTherapy maskType;
        private double flow;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="oxygenTherapy"></param>
        /// <param name="flow_"></param>
        public OxygenTherapyComposite(OxygenTherapy oxygenTherapy, double flow_)
        {
            maskType = oxygenTherapy;
            flow = flow_;
        }

        public OxygenTherapy MaskType
        {
            get { return maskType; }
            set { maskType = value; }
        }

        public double Flow
        {
            get { return flow; }
            set { flow = value; }
        }

        /// <summary>
        /// Maps the mask type to the manager's untranslated display constant. Values with no case
        /// here, MaskVentilator among them, reach the default and give the literal "Unknown type".
        /// getOxygenMaskNameByType instead falls back to the no-mask text and translates it.
        /// </summary>
        public string getGUIString()
        {
            string retVal = String.Empty;

            switch (maskType)
            {
                case OxygenTherapy.MaskSimple: retVal = VentilationAndOxygenTherapyManager.simpleMaskString;
                    break;
                case OxygenTherapy.MaskVenturi24: retVal = VentilationAndOxygenTherapyManager.venturiMask24;
                    break;
                case OxygenTherapy.MaskVenturi28: retVal = VentilationAndOxygenTherapyManager.venturiMask28;
                    break;
                case OxygenTherapy.MaskVenturi36: retVal = VentilationAndOxygenTherapyManager.venturiMask36;
                    break;
                case OxygenTherapy.MaskVenturi40: retVal = VentilationAndOxygenTherapyManager.venturiMask40;
                    break;
                case OxygenTherapy.MaskVenturi60: retVal = VentilationAndOxygenTherapyManager.venturiMask60;
                    break;
                case OxygenTherapy.MaskPartialRebreathing: retVal = VentilationAndOxygenTherapyManager.partialRebreathingMask;
                    break; 
                case OxygenTherapy.Mask_w_reservoir: retVal = VentilationAndOxygenTherapyManager.maskReservoir;
                    break;
                case OxygenTherapy.Mask_w_nebulizer: retVal = VentilationAndOxygenTherapyManager.maskNebulizer;
                    break;
                case OxygenTherapy.MaskCPAP: retVal = VentilationAndOxygenTherapyManager.maskCPAP;
                    break;
                case OxygenTherapy.MaskBiPAP: retVal = VentilationAndOxygenTherapyManager.maskBiPAP;
                    break;
                case OxygenTherapy.MaskNasal: retVal = VentilationAndOxygenTherapyManager.nasalCannula;
                    break;
                case OxygenTherapy.MaskMouth_to_mouth: retVal = VentilationAndOxygenTherapyManager.mouthToMouth;
                    break;
                case OxygenTherapy.MaskPocketmask: retVal = VentilationAndOxygenTherapyManager.pocketMask;
                    break;
                case OxygenTherapy.MaskBVM: retVal = VentilationAndOxygenTherapyManager.bvm;
                    break;
                case OxygenTherapy.MaskBag: retVal = VentilationAndOxygenTherapyManager.bag;
                    break;
                case OxygenTherapy.MaskNoMask: retVal = VentilationAndOxygenTherapyManager.noMask;
                    break;
                default: retVal = "Unknown type";
                    break;
            }

            return retVal;
        }
    }
	
    /// <summary>
    /// EventArgs for change of MaskType.
    /// </summary>
	public class VentilationAndOxygenTherapyEventArgs : EventArgs
	{
        /// <summary>
        /// Built new in the constructor, so each event carries its own composite, separate from the
        /// manager's active instance. A handler that edits it leaves the manager's state unchanged.
        /// </summary>
        private OxygenTherapyComposite oxygenTherapyComposite;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="oxygenTherapy"></param>
        /// <param name="flow"></param>
        public VentilationAndOxygenTherapyEventArgs(OxygenTherapy oxygenTherapy, double flow)
        {
            oxygenTherapyComposite = new OxygenTherapyComposite(oxygenTherapy, flow);
        }

        public OxygenTherapyComposite OxygenTherapyComposite
        {
            get { return oxygenTherapyComposite; }
        }
	}

    /// <summary>
    /// EventArgs for change of oxygen flow setting.
    /// </summary>
    public class OxygenFlowEventArgs : EventArgs
    {
        private double flow;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="flow_"></param>
        public OxygenFlowEventArgs(double flow_)
        {
            flow = flow_;
        }

        /// <summary>
        /// Oxygen flow.
        /// </summary>
        public double Flow
        {
            get { return flow; }
        }
    }

    /// <summary>
    /// Class manages oxygenTherapy such as mask and flow.
    /// </summary>
    public sealed class VentilationAndOxygenTherapyManager
    {	
		/// <summary>
		/// These texts are display names and also the case labels in getOxygenTherapyFromString and
		/// the entries of allVentAndOxyNames. Editing one changes what those lookups accept.
		/// </summary>
		public const string simpleMaskString 			= "Simple mask";
		public const string venturiMask24			   	= "Venturi mask 24%";
		public const string venturiMask28				= "Venturi mask 28%";
		public const string venturiMask36				= "Venturi mask 36%";
		public const string venturiMask40				= "Venturi mask 40%";
		public const string venturiMask60				= "Venturi mask 60%";
		public const string partialRebreathingMask		= "Partial rebreathing mask";
		public const string maskReservoir				= "Mask w/ reservoir";
		public const string maskNebulizer				= "Mask w/ nebulizer";
		public const string maskCPAP					= "CPAP mask";
		public const string maskBiPAP					= "BiPAP mask";
		public const string nasalCannula				= "Nasal cannula";
		
		/// <summary>
		/// ventilator is in the name list and in getOxygenMaskNameByType, but it has no case in
		/// getOxygenTherapyFromString, which therefore returns MaskNoMask for it through its
		/// default.
		/// </summary>
		public const string ventilator					= "Ventilator";
		public const string mouthToMouth				= "Mouth to mouth";
		public const string pocketMask					= "Pocketmask";
		public const string bvm							= "BVM";
		public const string bag							= "Bag";
		public const string noMask						= "No mask";

		/// <summary>
		/// Name of the server parameter list under which SetupParameters creates every mirror.
		/// </summary>
		public const string ParameterListName					= "CL";

		/// <summary>
		/// Every name that isVentOrOxygenObject accepts. The constructor fills it once, and this
		/// class never changes it afterwards.
		/// </summary>
		private ArrayList allVentAndOxyNames			= new ArrayList();
        /// <summary>
        /// Composite returned by getActiveOxygenTherapyComposite. The change handlers replace it,
        /// and so does registerOxygenTherapyComposite, which stores the caller's own instance.
        /// </summary>
        private OxygenTherapyComposite activeOxygenTherapyComposite;
        /// <summary>
        /// Mask last found set among the mirrored flags. After construction only maskChanged
        /// assigns it, so a registered request leaves it unchanged until the server's flags change.
        /// </summary>
        private OxygenTherapy activeOxygenTherapy;
        /// <summary>
        /// Last oxygen rate read from the server mirror. oxygenRateChanged compares against it to
        /// suppress events when the value has not changed.
        /// </summary>
        private double activeFlow;

        private ParameterMaker pm = ParameterMaker.sGet();

        /// <summary>
        /// Maps each mask type to the mirror that says whether that mask is on. maskChanged scans
        /// this map to find the active mask.
        /// </summary>
        private Dictionary<OxygenTherapy, ParameterDoc> oxygenTherapies = new Dictionary<OxygenTherapy, ParameterDoc>();

        private ParameterDocEventBool mask_MouthToMouth;
        private ParameterDocEventBool mask_PocketMask;
        private ParameterDocEventBool mask_MaskBag;
        private ParameterDocEventBool mask_MaskSimple;
        private ParameterDocEventBool mask_MaskVenturi24;
        private ParameterDocEventBool mask_MaskVenturi28;
        private ParameterDocEventBool mask_MaskVenturi36;
        private ParameterDocEventBool mask_MaskVenturi40;
        private ParameterDocEventBool mask_MaskVenturi60;
        private ParameterDocEventBool mask_PartialRebreathing;
        private ParameterDocEventBool mask_MaskReservoir;
        private ParameterDocEventBool mask_MaskNasal;
        private ParameterDocEventBool mask_MaskVentilator;
        private ParameterDocEventBool mask_Mask_w_nebulizer;
        private ParameterDocEventBool mask_MaskCPAP;
        private ParameterDocEventBool mask_MaskBiPAP;
        private ParameterDocEvent mask_MaskNoMask;
        /// <summary>
        /// Mask id written out to request a different mask. maskChanged puts it back to -2 once the
        /// request is met or overtaken.
        /// </summary>
        private ParameterDocValue<int> overrideVentilationId;

        /// <summary>
        /// Read side of the flow: it mirrors the server's oxygen rate and triggers
        /// oxygenRateChanged.
        /// </summary>
        private ParameterVariableDouble oxygenRateVariable;
        /// <summary>
        /// Write side of the flow: registerOxygenTherapyComposite stores the requested flow here.
        /// </summary>
        private ParameterDocValue<double> oxygenRateWriteDoc;

        /// <summary>
        /// Range bounds of the oxygen-rate mirror, read once in SetupParameters.
        /// </summary>
        private double oxygenRateMax;
        private double oxygenRateMin;


        /// <summary>
        /// These are public delegate fields rather than events, so subscribers use +=, and a plain
        /// = by any caller replaces all subscribers. They are called only from maskChanged and
        /// oxygenRateChanged, and only when the mask or the flow actually changes.
        /// </summary>
        public EventHandler<VentilationAndOxygenTherapyEventArgs> ventilationAndOxygenTherapyEventHandler;
        public EventHandler<OxygenFlowEventArgs> oxygenFlowEventHandler;

        

        /// <summary>
        /// Private, so the static instance is the only one. It starts at no mask with flow 0.0 and
        /// fills the name list, but creates no server mirrors; SetupParameters does that.
        /// </summary>
        private VentilationAndOxygenTherapyManager()
        {	
            activeOxygenTherapy = OxygenTherapy.MaskNoMask;
            activeFlow = 0.0;
            activeOxygenTherapyComposite = new OxygenTherapyComposite(activeOxygenTherapy, activeFlow);

            allVentAndOxyNames.Add(simpleMaskString);
            allVentAndOxyNames.Add(venturiMask24);
            allVentAndOxyNames.Add(venturiMask28);
            allVentAndOxyNames.Add(venturiMask36);
            allVentAndOxyNames.Add(venturiMask40);
            allVentAndOxyNames.Add(venturiMask60);
            allVentAndOxyNames.Add(partialRebreathingMask);
            allVentAndOxyNames.Add(maskReservoir);
            allVentAndOxyNames.Add(maskNebulizer);
            allVentAndOxyNames.Add(maskCPAP);
            allVentAndOxyNames.Add(maskBiPAP);
            allVentAndOxyNames.Add(nasalCannula);
            allVentAndOxyNames.Add(ventilator);
            allVentAndOxyNames.Add(mouthToMouth);
            allVentAndOxyNames.Add(pocketMask);
            allVentAndOxyNames.Add(bvm);
            allVentAndOxyNames.Add(bag);
            allVentAndOxyNames.Add(noMask);            
        }

        /// <summary>
        /// Created when the class is first used, under the runtime's type-initialization
        /// guarantees; get returns this instance.
        /// </summary>
        private static readonly VentilationAndOxygenTherapyManager instance = new VentilationAndOxygenTherapyManager();

        public static VentilationAndOxygenTherapyManager get()
        {
            return instance;
        }
	
		/// <summary>
		/// Creates the mirrors and wires their listeners in a fixed order. The oxygen-rate mirror
		/// comes first because maskChanged reads it. Each mask flag is then hooked to maskChanged
		/// and recorded in oxygenTherapies. The override id is reset to -2, and a final maskChanged
		/// syncs to flags already set on the server. Clearing the map first stops a repeated call
		/// from throwing on duplicate keys in Dictionary.Add.
		/// </summary>
		public void SetupParameters()
		{
            oxygenTherapies.Clear();            

            /* Create client mirror and add propertyChanged method to mirroring server's parameter oxygenRate */
            oxygenRateVariable = (ParameterVariableDouble)pm.createServerMirrorParameter(ParameterListName, "oxygenRate", ParameterType.MODEL, SendBehavior.DefaultBehavior);
            oxygenRateVariable.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(oxygenRateChanged));
            oxygenRateMin = oxygenRateVariable.MinRange;
            oxygenRateMax = oxygenRateVariable.MaxRange;

            oxygenRateWriteDoc = (ParameterDocValue<double>)pm.createServerMirrorParameter(ParameterListName, "oxygenRateWriteDoc", ParameterType.DOC, SendBehavior.DefaultBehavior);

            /* Create client mirror and add propertyChanged method to mirroring server's parameter Mouth to mouth/main */
            mask_MouthToMouth = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Mouth to mouth/main", ParameterType.DOC, SendBehavior.DefaultBehavior);
            mask_MouthToMouth.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(maskChanged));
            oxygenTherapies.Add(OxygenTherapy.MaskMouth_to_mouth, mask_MouthToMouth);

            /* Create client mirror and add propertyChanged method to mirroring server's parameter Pocket mask/main */
            mask_PocketMask = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Pocket mask/main", ParameterType.DOC, SendBehavior.DefaultBehavior);
            mask_PocketMask.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(maskChanged));
            oxygenTherapies.Add(OxygenTherapy.MaskPocketmask, mask_PocketMask);

            /* Create client mirror and add propertyChanged method to mirroring server's parameter BVM mask */
            mask_MaskBag = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "BVM mask", ParameterType.DOC, SendBehavior.DefaultBehavior);
            // The server flag "BVM mask" is stored under MaskBVM, so maskChanged reports MaskBVM
            // when that flag is set.
            mask_MaskBag.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(maskChanged));
            oxygenTherapies.Add(OxygenTherapy.MaskBVM, mask_MaskBag);

            /* Create client mirror and add propertyChanged method to mirroring server's parameter Oxygen mask */
            mask_MaskSimple = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Oxygen mask", ParameterType.DOC, SendBehavior.DefaultBehavior);
            mask_MaskSimple.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(maskChanged));
            oxygenTherapies.Add(OxygenTherapy.MaskSimple, mask_MaskSimple);

            /* Create client mirror and add propertyChanged method to mirroring server's parameter Oxygen mask with 24% Venturi */
            mask_MaskVenturi24 = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Oxygen mask with 24% Venturi", ParameterType.DOC, SendBehavior.DefaultBehavior);
            mask_MaskVenturi24.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(maskChanged));
            oxygenTherapies.Add(OxygenTherapy.MaskVenturi24, mask_MaskVenturi24);

            /* Create client mirror and add propertyChanged method to mirroring server's parameter Oxygen mask with 28% Venturi */
            mask_MaskVenturi28 = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Oxygen mask with 28% Venturi", ParameterType.DOC, SendBehavior.DefaultBehavior);
            mask_MaskVenturi28.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(maskChanged));
            oxygenTherapies.Add(OxygenTherapy.MaskVenturi28, mask_MaskVenturi28);

            /* Create client mirror and add propertyChanged method to mirroring server's parameter Oxygen mask with 36% Venturi */
            mask_MaskVenturi36 = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Oxygen mask with 36% Venturi", ParameterType.DOC, SendBehavior.DefaultBehavior);
            mask_MaskVenturi36.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(maskChanged));
            oxygenTherapies.Add(OxygenTherapy.MaskVenturi36, mask_MaskVenturi36);

            /* Create client mirror and add propertyChanged method to mirroring server's parameter Oxygen mask with 40% Venturi */
            mask_MaskVenturi40 = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Oxygen mask with 40% Venturi", ParameterType.DOC, SendBehavior.DefaultBehavior);
            mask_MaskVenturi40.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(maskChanged));
            oxygenTherapies.Add(OxygenTherapy.MaskVenturi40, mask_MaskVenturi40);

            /* Create client mirror and add propertyChanged method to mirroring server's parameter Oxygen mask with 60% Venturi */
            mask_MaskVenturi60 = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Oxygen mask with 60% Venturi", ParameterType.DOC, SendBehavior.DefaultBehavior);
            mask_MaskVenturi60.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(maskChanged));
            oxygenTherapies.Add(OxygenTherapy.MaskVenturi60, mask_MaskVenturi60);

            /* Create client mirror and add propertyChanged method to mirroring server's parameter Oxygen mask with a Partial Rebreather */
            mask_PartialRebreathing = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Oxygen mask with a Partial Rebreather", ParameterType.DOC, SendBehavior.DefaultBehavior);
            mask_PartialRebreathing.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(maskChanged));
            oxygenTherapies.Add(OxygenTherapy.MaskPartialRebreathing, mask_PartialRebreathing);

            /* Create client mirror and add propertyChanged method to mirroring server's parameter Oxygen mask with reservoir (100% O2) */
            mask_MaskReservoir = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Oxygen mask with reservoir (100% O2)", ParameterType.DOC, SendBehavior.DefaultBehavior);
            mask_MaskReservoir.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(maskChanged));
            oxygenTherapies.Add(OxygenTherapy.Mask_w_reservoir, mask_MaskReservoir);

            /* Create client mirror and add propertyChanged method to mirroring server's parameter Oxygen mask with nebulizer */
            mask_Mask_w_nebulizer = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Oxygen mask with nebulizer", ParameterType.DOC, SendBehavior.DefaultBehavior);
            mask_Mask_w_nebulizer.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(maskChanged));
            oxygenTherapies.Add(OxygenTherapy.Mask_w_nebulizer, mask_Mask_w_nebulizer);

            /* Create client mirror and add propertyChanged method to mirroring server's parameter Oxygen mask CPAP */
            mask_MaskCPAP = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Oxygen mask CPAP", ParameterType.DOC, SendBehavior.DefaultBehavior);
            mask_MaskCPAP.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(maskChanged));
            oxygenTherapies.Add(OxygenTherapy.MaskCPAP, mask_MaskCPAP);

            /* Create client mirror and add propertyChanged method to mirroring server's parameter Oxygen mask BiPAP */
            mask_MaskBiPAP = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Oxygen mask BiPAP", ParameterType.DOC, SendBehavior.DefaultBehavior);
            mask_MaskBiPAP.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(maskChanged));
            oxygenTherapies.Add(OxygenTherapy.MaskBiPAP, mask_MaskBiPAP);

            /* Create client mirror and add propertyChanged method to mirroring server's parameter Nasal oxygen */
            mask_MaskNasal = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Nasal oxygen", ParameterType.DOC, SendBehavior.DefaultBehavior);
            mask_MaskNasal.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(maskChanged));
            oxygenTherapies.Add(OxygenTherapy.MaskNasal, mask_MaskNasal);

            /* Create client mirror and add propertyChanged method to mirroring server's parameter Respirator */
            mask_MaskVentilator = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Respirator", ParameterType.DOC, SendBehavior.DefaultBehavior);
            mask_MaskVentilator.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(maskChanged));
            // Through this entry maskChanged can report MaskVentilator.
            oxygenTherapies.Add(OxygenTherapy.MaskVentilator, mask_MaskVentilator);

            /* Create client mirror and add propertyChanged method to mirroring server's parameter Remove oxygen mask */
            mask_MaskNoMask = (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "Remove oxygen mask", ParameterType.DOC, SendBehavior.DefaultBehavior);
            // The removal parameter is a plain ParameterDocEvent hooked with AddEventListener, so
            // when it fires, maskChanged rescans all flags. In that scan the ParameterDocEventBool
            // test passes over this entry unless its object is of that type.
            mask_MaskNoMask.AddEventListener(new System.ComponentModel.PropertyChangedEventHandler(maskChanged));
            oxygenTherapies.Add(OxygenTherapy.MaskNoMask, mask_MaskNoMask);

            overrideVentilationId = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "LANVIVIA_OverrideVentilationId", ParameterType.DOC, SendBehavior.DefaultBehavior);
            // Starts the override at -2 so that no mask request is pending before the first sync.
            overrideVentilationId.paramValue = -2;

            // Null sender and args are fine because maskChanged uses neither. On the first call
            // activeOxygenTherapy is still MaskNoMask, so a mask already set on the server raises
            // the change event here.
            maskChanged(null, null);
        }

        /// <summary>
        /// Checks if String queryName matches a vent/oxy object name.
        /// </summary>
        /// <param name="queryName"></param>
        /// <returns></returns>
        public bool isVentOrOxygenObject(string queryName)
        {	
			// Exact, case-sensitive string comparison through ArrayList.Contains. null gives false
			// because the list holds no null.
			return allVentAndOxyNames.Contains(queryName);
		}


        /// <summary>
        /// Reverse of the display constants, matched by exact string. ventilator, any unknown text
        /// and null all reach the default and give MaskNoMask, so a caller cannot tell a missing
        /// name from the no-mask name.
        /// </summary>
        public OxygenTherapy getOxygenTherapyFromString(string name)
        {
            switch (name)
            {
                case simpleMaskString: return OxygenTherapy.MaskSimple;
                case venturiMask24: return OxygenTherapy.MaskVenturi24;
                case venturiMask28: return OxygenTherapy.MaskVenturi28;
                case venturiMask36: return OxygenTherapy.MaskVenturi36;
                case venturiMask40: return OxygenTherapy.MaskVenturi40;
                case venturiMask60: return OxygenTherapy.MaskVenturi60;
                case partialRebreathingMask: return OxygenTherapy.MaskPartialRebreathing;
                case maskReservoir: return OxygenTherapy.Mask_w_reservoir;
                case maskNebulizer: return OxygenTherapy.Mask_w_nebulizer;
                case maskCPAP: return OxygenTherapy.MaskCPAP;
                case maskBiPAP: return OxygenTherapy.MaskBiPAP;
                case nasalCannula: return OxygenTherapy.MaskNasal;
                case mouthToMouth: return OxygenTherapy.MaskMouth_to_mouth;
                case pocketMask: return OxygenTherapy.MaskPocketmask;
                case bvm: return OxygenTherapy.MaskBVM;
                case bag: return OxygenTherapy.MaskBag;
                case noMask: return OxygenTherapy.MaskNoMask;
                default: return OxygenTherapy.MaskNoMask;
            }
        }

        /// <summary>
        /// Returns translated text of oxygen mask name by oxygen mask type
        /// </summary>
        /// <param name="maskType"></param>
        /// <returns></returns>
        public static string getOxygenMaskNameByType(OxygenTherapy maskType)
        {
            string retVal = String.Empty;

            switch (maskType)
            {
                case OxygenTherapy.MaskSimple: retVal = VentilationAndOxygenTherapyManager.simpleMaskString;
                    break;
                case OxygenTherapy.MaskVenturi24: retVal = VentilationAndOxygenTherapyManager.venturiMask24;
                    break;
                case OxygenTherapy.MaskVenturi28: retVal = VentilationAndOxygenTherapyManager.venturiMask28;
                    break;
                case OxygenTherapy.MaskVenturi36: retVal = VentilationAndOxygenTherapyManager.venturiMask36;
                    break;
                case OxygenTherapy.MaskVenturi40: retVal = VentilationAndOxygenTherapyManager.venturiMask40;
                    break;
                case OxygenTherapy.MaskVenturi60: retVal = VentilationAndOxygenTherapyManager.venturiMask60;
                    break;
                case OxygenTherapy.MaskPartialRebreathing: retVal = VentilationAndOxygenTherapyManager.partialRebreathingMask;
                    break; 
                case OxygenTherapy.Mask_w_reservoir: retVal = VentilationAndOxygenTherapyManager.maskReservoir;
                    break;
                case OxygenTherapy.Mask_w_nebulizer: retVal = VentilationAndOxygenTherapyManager.maskNebulizer;
                    break;
                case OxygenTherapy.MaskCPAP: retVal = VentilationAndOxygenTherapyManager.maskCPAP;
                    break;
                case OxygenTherapy.MaskBiPAP: retVal = VentilationAndOxygenTherapyManager.maskBiPAP;
                    break;
                case OxygenTherapy.MaskNasal: retVal = VentilationAndOxygenTherapyManager.nasalCannula;
                    break;
                case OxygenTherapy.MaskMouth_to_mouth: retVal = VentilationAndOxygenTherapyManager.mouthToMouth;
                    break;
                case OxygenTherapy.MaskPocketmask: retVal = VentilationAndOxygenTherapyManager.pocketMask;
                    break;
                case OxygenTherapy.MaskBVM: retVal = VentilationAndOxygenTherapyManager.bvm;
                    break;
                case OxygenTherapy.MaskBag: retVal = VentilationAndOxygenTherapyManager.bag;
                    break;
                case OxygenTherapy.MaskVentilator: retVal = VentilationAndOxygenTherapyManager.ventilator;
                    break;
                default: retVal = VentilationAndOxygenTherapyManager.noMask;
                    break;
            }

            return LanviviaCommonResources.Translator.gettextTranslate(retVal, false);
        }


        /// <summary>
        /// Registers the given oxygen therapy as active and writes its mask type and flow
        /// </summary>
        /// <param name="oxygenTherapyComposite"></param>
        /// <returns></returns>
        public bool registerOxygenTherapyComposite(OxygenTherapyComposite oxygenTherapyComposite)
        {
            // Stores the request as the active composite at once, before the server confirms it.
            // getActiveOxygenTherapyComposite then returns the caller's instance, and later edits
            // to it show there. The override id is written only when the mask differs from the
            // last mirrored mask; the flow is always written. Example: with mirrored mask
            // MaskNoMask, the request (MaskSimple, 5.0) writes (int)MaskSimple to the override and
            // 5.0 to the flow doc. SetupParameters must have run first, a null argument throws,
            // and the method always returns true.
            activeOxygenTherapyComposite = oxygenTherapyComposite;
           
            if (oxygenTherapyComposite.MaskType != activeOxygenTherapy)
            {
                overrideVentilationId.paramValue = (int)oxygenTherapyComposite.MaskType;
            }

            oxygenRateWriteDoc.paramValue = oxygenTherapyComposite.Flow;

            return true;
        }


        /// <summary>
        /// Returns a class with two fields that holds the active oxygen mask type and flow.
        /// </summary>
        public OxygenTherapyComposite getActiveOxygenTherapyComposite()
        {
            // Returns the stored instance rather than a copy, so changing its properties changes
            // the manager's view until the next replacement.
            return activeOxygenTherapyComposite;
        }


        /// <summary>
        /// Finds the active mask and notifies listeners if it changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void maskChanged(Object sender, EventArgs args)
        {
            // Every flag is rescanned and the sender is ignored, so any trigger, the removal event
            // included, gives the same result. The mask starts as MaskNoMask and each set
            // ParameterDocEventBool overwrites it; if several flags are set, the one enumerated
            // last wins. Example: after a request for MaskSimple, once the server sets that flag
            // the scan finds MaskSimple, the override equals it and is kept; any other outcome
            // puts the override back to -2.
            OxygenTherapy oldOxygenMaskType = activeOxygenTherapy;

            // init to no mask, find active one and invoke listener, if any with event args
            activeOxygenTherapy = OxygenTherapy.MaskNoMask;

            ParameterDoc paramDoc;

            foreach (OxygenTherapy therapy in oxygenTherapies.Keys)
            {
                // TryGetValue on a key taken from Keys always succeeds, so the type test is what
                // filters the entries.
                if (oxygenTherapies.TryGetValue(therapy, out paramDoc) && paramDoc is ParameterDocEventBool)
                {
                    ParameterDocEventBool paramEventBool = (ParameterDocEventBool)paramDoc;

                    if (paramEventBool.paramValue == true)
                    {
                        activeOxygenTherapy = therapy;
                    }
                }
            }


            // do not throw off event if we were not called for real
            if (activeOxygenTherapy != oldOxygenMaskType)
            {
                // Flow is read from the mirror here so the event carries the current rate with the
                // new mask. activeFlow is updated as well, so a later oxygenRateChanged with the
                // same value raises nothing.
                activeFlow = oxygenRateVariable.paramValue;
                activeOxygenTherapyComposite = new OxygenTherapyComposite(activeOxygenTherapy, activeFlow);

                // Raised only on an actual mask change, with args holding a new composite of the
                // same mask and flow.
                if (ventilationAndOxygenTherapyEventHandler != null)
                    ventilationAndOxygenTherapyEventHandler(this, new VentilationAndOxygenTherapyEventArgs(activeOxygenTherapy, activeFlow));
            }

            // if not called manually or as consequence of the case above we reset overrideVentilationId which might not be a value found in the enum,
            // in which case the listening modules will ignore the signal from the client
            if (overrideVentilationId.paramValue != (int)activeOxygenTherapy)
                overrideVentilationId.paramValue = -2;
        }

        
        /// <summary>
        /// Raises oxygenFlowEventHandler only when the mirrored rate differs exactly from
        /// activeFlow; for example, 2.0 to 4.0 raises it once and a repeated 4.0 raises nothing.
        /// The composite is rebuilt with the current mask, which replaces any instance a caller
        /// registered.
        /// </summary>
        private void oxygenRateChanged(Object sender, EventArgs args)
        {
            // do not throw off event if we were not called for real
            if (activeFlow != oxygenRateVariable.paramValue)
            {
                activeFlow = oxygenRateVariable.paramValue;
                activeOxygenTherapyComposite = new OxygenTherapyComposite(activeOxygenTherapy, activeFlow);
                
                if (oxygenFlowEventHandler != null)
                    oxygenFlowEventHandler(this, new OxygenFlowEventArgs(activeFlow));
            }
        }
        

    }
}
