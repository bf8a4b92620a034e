using System.ComponentModel;
using System.Drawing;
using NetCommonLib;
using NetDataLib;
using NetParamLibCS;
using NetRpcLib;

namespace NetClientLib
{
    /// <summary>
    /// Contract a hosted user control implements so the client can dock, show, pause and feed it
    /// parameter data.
    /// </summary>
    public interface IGenericUserControl
    {
        /// <summary>
        /// The underlying Windows Forms control being wrapped.
        /// </summary>
        System.Windows.Forms.Control OriginalControl { get; set; }
        System.Windows.Forms.DockStyle Dock { get; set; }
        System.Windows.Forms.AnchorStyles Anchor { get; set; }
        System.Drawing.Size Size { get; set; }

        // Name is the uniquely identifying name of the window component in the parameter subscription.
        string Name { get; }
        // DisplayName is the name displayed in the user interface form.
        string DisplayName { get; }

        bool Undocked { get; set; }
        bool Hidden { get; set; }
        bool Paused { get; set; }

        // Method for the user control to add a ParameterList to receive.
        int AddSubscription(string aParameterListName);
        // Method for the user control to add a local parameter to a subscription.
        VariantData[] AddLocalParameterToSubscription(string aParameterListName, string aParameterName, int aParameterType, ByteArrayIndexDelegate aByteArrayIndexDelegate);

        // Returns the value of a parameter.
        string GetParameterValue(string aParameterName, int aParameterType);
        // Sets the value of a parameter.
        int SetParameterValue(string aParameterName, int aParameterType, string aParameterValue);
        // Resends the current value of a parameter.
        int ResendParameterValue(string aParameterName, int aParameterType);
    }
}
