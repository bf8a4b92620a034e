/*
 * Declares the button sets a message dialog can offer and the interface that shows it.
 */
using System;

namespace ManikinUpdateClient
{
    public enum MessageButtons
    {
        Ok,
        OkCancel,
        ContinueCancel
    }

    public interface IMessageService
    {
        bool ShowDialog(String message, MessageButtons buttons);
        String Caption { get; set; }
    }
}
