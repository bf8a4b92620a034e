/*
 * Keeps named ParameterControllers in a concurrent dictionary and lazily creates three well-known
 * ones, each seeded with a MessageTypes parameter. Callers either register their own controllers
 * under a unique name or ask for a well-known one, passing a NetworkBase that is used only when
 * the controller has to be created. Lookups by any name go through getParameterController.
 */
using System;
using System.Collections.Concurrent;

namespace GalbeZo
{
    //! Holds a set of ParameterControllers, based on functionality
    /*!
     * E.g. the mainvalue contoller only sends MsgTypes to all
     * e.g. the mainNetworkController only sends Networkcommands to all
     */
    public class ParameterControllerList
    {
        /// <summary>
        /// Keys for the three lazily created controllers. They share the dictionary with
        /// caller-added names, so registering one of these names first makes the getter return that
        /// controller without seeding MessageTypes.
        /// </summary>
        private const String m_MainValueParameterControllerName = "MainValueController";
        private const String m_MainNetworkParameterControllerName = "MainNetworkController";
        private const String m_BridgeParameterControllerName = "BridgeController";

        private ConcurrentDictionary<String, ParameterController> m_ParameterControllerList;

        //! Constructor
        public ParameterControllerList()
        {
            m_ParameterControllerList = new ConcurrentDictionary<string, ParameterController>();
        }

        //! Method to add ParameterController
        public ParameterController addParameterController(String a_Name, ParameterController a_ParameterController)
        {
            // A repeated name throws ArgumentException instead of replacing the stored controller;
            // the argument is returned so the call can be used directly in an assignment.
            if(m_ParameterControllerList.ContainsKey(a_Name))
            {
                throw new ArgumentException("ParameterController already is added:" + a_Name, "a_Name");
            }

            m_ParameterControllerList[a_Name] = a_ParameterController;

            return a_ParameterController;
        }

        //! Method to get the central ParameterController
        public ParameterController getMainValueController(NetworkBase networkBase)
        {
            ParameterController mainValueCtrl;
            // On the first call, creates the controller with the given networkBase and seeds
            // MessageTypes as the int 1; later calls return the stored one and ignore the
            // argument.
            if ( m_ParameterControllerList.TryGetValue(m_MainValueParameterControllerName, out mainValueCtrl) == false )
            {
                mainValueCtrl = new ParameterController(networkBase);
                m_ParameterControllerList[m_MainValueParameterControllerName] = mainValueCtrl;
                mainValueCtrl.Add(new Parameter("MessageTypes", 1));
			}
            return mainValueCtrl;
        }

        //! Method to get the central ParameterController
        public ParameterController getMainNetworkController(NetworkBase networkBase)
        {
            ParameterController mainCtrl;
            if (m_ParameterControllerList.TryGetValue(m_MainNetworkParameterControllerName, out mainCtrl) == false)
            {
                mainCtrl = new ParameterController(networkBase);
                m_ParameterControllerList[m_MainNetworkParameterControllerName] = mainCtrl;
                // This controller's MessageTypes starts at 0, while the value and bridge
                // controllers use 1.
                mainCtrl.Add(new Parameter("MessageTypes", 0));
            }
            return mainCtrl;
        }

        //! Method to get the central ParameterController
        public ParameterController getBridgeController(NetworkBase networkBase)
        {
            ParameterController bridgeCtrl;
            if (m_ParameterControllerList.TryGetValue(m_BridgeParameterControllerName, out bridgeCtrl) == false)
            {
                bridgeCtrl = new ParameterController(networkBase);
                m_ParameterControllerList[m_BridgeParameterControllerName] = bridgeCtrl;
                bridgeCtrl.Add(new Parameter("MessageTypes", 1));
            }
            return bridgeCtrl;
        }

        //! Accessor to the ParameterControllers
        public ParameterController getParameterController(String a_Name)
        {
            ParameterController controller;
            if (m_ParameterControllerList.TryGetValue(a_Name, out controller) == false)
            {
                // A missing name gives null rather than an exception.
                return null;
            }
            return controller;
        }
    }
}
