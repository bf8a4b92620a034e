/*
 * Holds reported errors newest first in a BindingList that the message viewer binds to, so Add and
 * Clear show up in the grid directly.
 */
using ZalrevelSimulatorAPI;
using System;
using System.ComponentModel;

namespace Common.Model
{
    public class MessagesModel
    {
        BindingList<ExceptionData> list = new BindingList<ExceptionData>();

        public object GetBindingData()
        {
            return list;
        }

        /// <summary>
        /// Add an entry to the message view.
        /// </summary>
        /// <param name="data">Data to be added.</param>
        public void Add(ExceptionData data)
        {
            // Example: parameters "%msg=Timeout" are stored as "Timeout"; every occurrence of the
            // marker is removed.
            data.Parameters = data.Parameters.Replace("%msg=", "");
            list.Insert(0, data);
        }

        public void Clear()
        {
            list.Clear();
        }
    }
}
