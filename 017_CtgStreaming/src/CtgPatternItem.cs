/*
 * Stores simulation parameters as a dictionary from id to double, where adding an existing id
 * overwrites it. Reads narrow the values to float, and the throwing GetValue builds on the one
 * that returns through a ref argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CtgStreaming
{
    /// <summary>
    /// The container for parameters set on the CTG simulation DLL.
    /// </summary>
    class CtgPatternItem
    {
        private Dictionary<string, double> _parameters;

        public CtgPatternItem()
        {
            _parameters = new Dictionary<string, double>();
        }

        /// <summary>
        /// The parameters within this pattern.
        /// </summary>
        public Dictionary<string, double> Parameters
        {
            get { return _parameters; }
        }

        /// <summary>
        /// Overrides any previous value.
        /// </summary>
        /// <param name="id">Within Parameters.Keys()</param>
        /// <param name="value">The value</param>
        public void AddValue(string id, double value)
        {
            _parameters[id] = value;
        }

        /// <summary>
        /// Empty parameters.
        /// </summary>
        public void ClearParameters()
        {
            _parameters.Clear();
        }

        public int ParameterCount
        {
            get
            {
                return _parameters.Count;
            }
        }

        /// <summary>
        /// Reads by position in the dictionary's enumeration order, which carries no guaranteed
        /// ordering. An out-of-range index returns false and leaves value untouched.
        /// </summary>
        public bool ParameterAt(int index, ref double value)
        {
            if (index < ParameterCount && index >= 0)
            {
                value = _parameters.ElementAt(index).Value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Throws ArgumentException for an id that was never added, rather than returning a
        /// default.
        /// </summary>
        public float GetValue(string id)
        {
            float f = 0;
            if(!GetValue(id, ref f))
            {
                throw new ArgumentException("Unknown parameter");
            }
            return f;
        }

        public bool GetValue(string id, ref float value)
        {
            if(_parameters.ContainsKey(id))
            {
                value = (float)_parameters[id];
                return true;
            }

            return false;
        }
    }
}
