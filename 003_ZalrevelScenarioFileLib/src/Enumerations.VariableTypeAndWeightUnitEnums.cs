/*
 * Declares two enumerations in the partial Enumerations class, one listing variable kinds and one
 * listing weight units; with no explicit values, the first member of each, int_ and KG, is the
 * default of 0.
 */
namespace Zalrevel.ScenarioFileLib
{
    using System.CodeDom.Compiler;
    using LiquidTechnologies.Runtime.Net40;
    
    
    /// <summary>Contains all the enumerations defined in the schema.</summary>
    public partial class Enumerations
    {
        
        public enum VariableTypeEnum
        {
            
            int_,
            
            double_,
            
            bool_,
            
            enum_,
            
            string_,
            
            TIMER_UP,
            
            TIMER_DOWN,
            
            DYNAMIC,
        }
        
        public enum WeightUnitEnum
        {
            
            KG,
            
            LBS,
        }
    }
}
