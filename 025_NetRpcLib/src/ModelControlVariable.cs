/*
 * Serializable record of a name, a postfix and two unit-related flags.
 */
using System;

namespace NetRpcLib
{
    [Serializable]
    public class ModelControlVariable
    {
       public string name;
       public string postFix;
       public bool hasUnit;
       public bool hasUnitFactor;
     }


}
