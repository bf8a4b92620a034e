/*
 * Defines shared enums for lab tests, drug categories and administration types, plus serializable
 * classes that describe measurement units. A UnitElement pairs a unit type and prefix with an
 * exponent. A Unit holds an array of such elements, which addElement and removeElement replace
 * with new arrays. A UnitValue pairs a double with a Unit. Copy constructors copy fields, so a
 * copied Unit or UnitValue refers to the same array or Unit object as its source.
 */
using System;
using System.Collections.Generic;



namespace NetCommonLib
{
    //*****************ENONS
    public enum BloodLab
    {
        /// <summary>
        /// Members take values by position from NO_LABS = 0 upward (EMPTY_LAB is 1, NA_LAB is 2),
        /// so inserting a member shifts the value of every later one.
        /// </summary>
        NO_LABS = 0, EMPTY_LAB, NA_LAB, KPLUS_LAB, CL_LAB, UREA_LAB, CREATININE_LAB, 
        GLUCOSE_LAB, TSI_LAB, TIBC_LAB, FERRITIN_LAB, AMMONIA_LAB, LACTATE_LAB, 
        HCO3_LAB, PROTEIN_LAB, ALBUMIN_LAB, BILIRUBIN_LAB, ALT_LAB, ALP_LAB, AST_LAB, 
        CKMB_LAB, TROPONIN_LAB, TROPONIN_SIMPLE_LAB, BNP_LAB, 
        CRP_LAB, AMYLASE_LAB, D_DIMER_LAB, LIPASE_LAB, CALCIUM_ION_LAB, CALCIUM_TOT_LAB, 
        MAGNESIUM_LAB, TRIGLYCERIDES_LAB , CHOLESTOROL_TOT_LAB, CHOLESTOROL_HDL_LAB, CHOLESTOROL_LDL_LAB, 
        TSH_LAB, ACETAMINOPHEN_LAB, AMITRIPTYLINE_LAB, SERUM_ALCOHOL_LAB, NORTRIPTYLINE_LAB,
        SALICYLATES_LAB, THEOPHYLINE_LAB, DIGOXIN_LAB, HB_LAB, HCT_LAB,WBC_LAB, PLATELETS_LAB,
        APTT_LAB, PT_LAB, INR_LAB, FIBRINOGEN_LAB, PH_LAB, BASE_EXCESS_LAB, 
        PCO2_LAB, PO2_LAB, SAO2_LAB, GLUCOSE_ARTERIAL_LAB, COHB_LAB, CA_LAB,
        ALL_LABS = 65535 // Make sure ALL_LABS is bigger then the biggest single lab element.
    };


    public enum DrugCategory
    {
        /// <summary>
        /// Every member has an explicit value, so line order does not set them; uninitialized sits
        /// at -1, below the real categories.
        /// </summary>
        uninitialized = -1,
        analgesic = 0, anesthetics = 1, antiarr = 2, antibiotics = 3, 
                    anticoagulantia = 4, antagonist = 5, antiallergic = 6, antipsychotic = 7, antithrombotic = 8, 
                    cv = 9, diuretic = 10, electrolyte = 11, emetic = 12, fibrinolytics = 13, fluid = 14, glucosereg = 15, hypnotic = 16, pulmonary = 17, 
                    steroid = 18, vitamin = 19, other = 20, end = 21, size  = 23
                    
    };

    public enum AdminType
    {
        /// <summary>
        /// Values run by position from FLUID = 0, so ADMIN_NUMBER_OF, being last, equals 16, the
        /// count of members before it.
        /// </summary>
        FLUID=0, BOLUS, RECTAL, INTRAMUSCULAR, ORAL, ENDOTRACHEAL, SUBCUTAN, NEBULIZED, GAS, 
        SPRAY, MEDICINE_INFUSION, AUTO_INJECTION, GASTRIC_TUBE, BOLUS_LARGE, BOLUS_ALTERNATE_CONCENTRATION, DERMAL, ADMIN_NUMBER_OF
    };


    //*****************STRUCTS
    
    [Serializable]
    public class UnitElement
    {
        public UnitTypeEnum unitType;
        public UnitPrefix prefix;
        public int exponent;
        //********************INIT

        public UnitElement(UnitElement rhs)
        {

            // Copies the three fields one by one; a null rhs throws NullReferenceException.
            unitType = rhs.unitType;
            prefix = rhs.prefix;
            exponent = rhs.exponent;

        }

        public UnitElement(UnitTypeEnum unitType_, UnitPrefix prefix_, Int32 exponent_)
        {
            unitType = unitType_;
            prefix = prefix_;
            exponent = exponent_;

        }

        /// <summary>
        /// UNIT_NUMBER_OF with no prefix and exponent 1 is also the single element a parameterless
        /// Unit starts with.
        /// </summary>
        public UnitElement()
        {
            unitType = UnitTypeEnum.UNIT_NUMBER_OF;
            prefix = UnitPrefix.NONE;
            exponent = 1;
        }

        //********************FUNCTIONS
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public Boolean isEqual(UnitElement rhs)
        {
            // Equal only when type, prefix and exponent all match, so two elements that differ
            // only in prefix count as different.
            return (rhs.unitType==unitType && rhs.prefix == prefix && rhs.exponent == exponent);
        }
      
    }

    [Serializable]
    public class Unit
    {
        public UnitElement[] elements;
        //********************INIT
        public Unit(Unit rhs)
        {
            // Copies the array reference, so both Units share elements until either one calls
            // addElement or removeElement, each of which assigns a new array.
            elements = rhs.elements;
        }

        public Unit(UnitElement ue)
        {
            elements = new UnitElement[1];
            elements[0] = ue;
        }

        public Unit()
        {
            // A default Unit is never empty, because it starts with one default element.
            elements = new UnitElement[1];
            elements[0] = new UnitElement();

        }

        //********************FUNCTIONS
        public void addElement(UnitElement ue)
        {
            Int32 i;
            UnitElement[] newElements = null;
            // Builds an array one longer, copies the old elements in order and puts ue at the end;
            // for example, two elements become three with ue at index 2.
            newElements = new UnitElement[elements.Length + 1];
            for (i = 0; i < elements.Length; ++i)
            { 
                newElements[i] = elements[i];
            }
            newElements[elements.Length] = ue;
            elements = newElements;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool removeElement(UnitTypeEnum unitType_)
        {
            Int32 i;
            List<UnitElement> newElements = null;
            // Keeps every element whose type differs, so all matches are dropped: [A, B, A]
            // without A becomes [B]. If nothing matched, the method returns false and the array
            // stays as it was.
            newElements = new List<UnitElement>(new List<UnitElement>());
            Boolean found=false;
            for (i = 0; i < elements.Length; ++i)
            {
                if (elements[i].unitType == unitType_)
                {
                    found = true;
                    continue; // Remove the element containing the specified unit type.
                }
                newElements.Add(elements[i]);
            }

            if(!found)
                return false;

            elements = newElements.ToArray();
            return true;
            
        }
    
    }

    [Serializable]
    public class UnitValue
    {


        public Double value;
        public Unit unit;
        

        //******************* INIT

        public UnitValue(Double value_, Unit unit_)
        {
            value = value_;
            unit = unit_;
        }


        public UnitValue(UnitValue rhs)
        {
            value = rhs.value;
            // Shares the source's Unit object, so a change to its elements made through one value
            // shows in the other.
            unit = rhs.unit;
        }

        /// <summary>
        /// Zero with a default Unit of one default element.
        /// </summary>
        public UnitValue()
        { 
            value = 0.0;
            unit = new Unit();
        }

        

    }


   


}
