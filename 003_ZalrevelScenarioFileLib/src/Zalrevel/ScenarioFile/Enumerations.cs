using System.Xml.Schema;

using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ScenarioFile
{
	/// <summary>
    /// Represents the Zalrevel.ScenarioFile.Enumerations class. Enumerations is a bag of constants and enuerated values
    /// </summary>
	public class Enumerations
    {
        /// <summary>
        /// Constructor for the Zalrevel.ScenarioFile.Enumerations class
        /// </summary>
        public Enumerations()
        {
        }    
	}
}
