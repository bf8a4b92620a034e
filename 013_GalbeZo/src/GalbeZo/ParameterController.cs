using System;
using System.Collections.Concurrent;

namespace GalbeZo
{
    public class ParameterController
    {
        public delegate void ValuesChangedHandler(object sender, EventArgs e);
        public event ValuesChangedHandler ValuesChanged;


        private Object m_Lock = new Object();
        private NetworkBase m_networkObject;

        private ConcurrentDictionary<string, Parameter> m_ParameterList; // all the parameters with local values
        private ConcurrentDictionary<string, Parameter> m_ChangedParameterList; // parameters that have changed values - could be added as attribute to Parameter class, but kept here for simpler structure

        private int m_NumReadsLeft;
        private int m_NumManualReceivers;

        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="networkObject">The network object - either one instance of
        /// NetworkClient or NetworkServer. Should let the parameters know about the network
        /// status, but currently not really intensively used</param>
        public ParameterController(NetworkBase networkObject)
        {
            m_networkObject = networkObject;
            m_ParameterList = new ConcurrentDictionary<string, Parameter>();
            m_ChangedParameterList = new ConcurrentDictionary<string, Parameter>();
            m_NumManualReceivers = 0;
            m_NumReadsLeft = 0;
        }

        /// <summary>
        /// Add a parameter to the controller, or modify the value of a parameter
        /// that is already in the controller.
        /// </summary>
        /// <param name="a_Parameter"></param>
        /// <returns></returns>
        public Parameter Add(Parameter a_Parameter)
        {
            Parameter localParameter;

            if (m_ParameterList.TryGetValue(a_Parameter.Name, out localParameter))
            {
                if (a_Parameter.getType() != localParameter.getType())
                {
                    throw new ArgumentException("Type mismatch when trying to add parameter with an already used name. Name=" + a_Parameter.Name);
                }

                localParameter.Copy(a_Parameter);
                return localParameter;
            }
            else
            {
                // add event for this parameter. the first time it is added doesn't matter, but 
                // should take care of the case where a parameter is (falsely) added twice.
                a_Parameter.ValueChanged += a_Parameter_ValueChanged;

                if (!m_ParameterList.TryAdd(a_Parameter.Name, a_Parameter))
                {
                    a_Parameter.ValueChanged -= a_Parameter_ValueChanged;
                    return Add(a_Parameter);
                }
                a_Parameter.triggerValueChanged();
            }
            return a_Parameter;
        }
        
        /// <summary>
        /// Private event: A parameter has changed value so we trigger that in the controller
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void a_Parameter_ValueChanged(object sender, EventArgs e)
        {
            ParameterChanged((Parameter)sender);
        }

        /// <summary>
        /// Get all changed parameters, and count down number of manual receivers left
        /// </summary>
        /// <returns></returns>
        public ConcurrentDictionary<string, Parameter> GetChangedParameterListManual()
        {
            lock (m_Lock)
            {
                m_NumReadsLeft--;
                return GetChangedParameterList();
            }
        }

        /// <summary>
        /// Get all changed parameters
        /// </summary>
        /// <returns></returns>
        public ConcurrentDictionary<string, Parameter> GetChangedParameterList()
        {
            lock (m_Lock)
            {
                return new ConcurrentDictionary<string, Parameter>(m_ChangedParameterList);
            }
        }
        
        /// <summary>
        /// Get all parameters
        /// </summary>
        /// <returns></returns>
        public ConcurrentDictionary<string, Parameter> GetAllParameters()
        {
            return m_ParameterList;
        }

        /// <summary>
        /// Used as callback from network when receiving parameters. Checks if the received parameter
        /// allready excists localy. Adds it or modifies value of existing parameter.
        /// </summary>
        /// <param name="parameter"></param>
        public Parameter ReceivedParameter(Parameter parameter)
        {
            Parameter localParameter;
            if (m_ParameterList.TryGetValue(parameter.Name, out localParameter))
            {
                if (parameter.getType() != localParameter.getType())
                {
                    throw new ArgumentException("Type mismatch when trying to add parameter with an already used name. Name=" + parameter.Name);
                }
                localParameter.Copy(parameter);
            }
            else
            {
                // add event for this parameter. the first time it is added doesn't matter, but 
                // should take care of the case where a parameter is (falsely) added twice.
                parameter.ValueChanged += a_Parameter_ValueChanged;

                if (!m_ParameterList.TryAdd(parameter.Name, parameter))
                {
                    parameter.ValueChanged -= a_Parameter_ValueChanged;
                    return ReceivedParameter(parameter);
                }
                parameter.triggerValueChanged();
            }
            return parameter;
        }

        private void ParameterChanged(Parameter a_Parameter)
        {
            lock (m_Lock)
            {
                // This flag is only valid for read while we have the m_lock
                if (m_NumReadsLeft <= 0)
                {
                    m_ChangedParameterList.Clear(); // tommer noegle/vaerdi-parrene. Noeglerne er deres navne
                }

                // adds the value to the concurrent dictionary
                m_ChangedParameterList.TryAdd(a_Parameter.Name, a_Parameter);

                m_NumReadsLeft = m_NumManualReceivers;
                if (ValuesChanged != null)
                {
                    ValuesChanged(this, EventArgs.Empty);
                }
            }           
        }

        public void RegistrerManualreceiver()
        {
            m_NumManualReceivers++;
        }

        public void UnregistrerManualReceiver()
        {
            if (m_NumManualReceivers > 0)
            {
                m_NumManualReceivers--;
            }
        }

        public NetworkBase NetworkObject
        {
            get
            {
                return m_networkObject;
            }
        }

        public Parameter getParameterReference(string name)
        {
            return m_ParameterList[name];
        }

        public bool testIfParameterExists(string name)
        {
            return m_ParameterList.ContainsKey(name);
        }

    }
}
