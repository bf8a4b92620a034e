/*
 * Raises s_KeyEventHandler for every key pressed or released. The key messages are taken from
 * the application's own message loop by a message filter, so keys are seen while the program
 * has the focus.
 */
using System;
using System.Windows.Forms;
namespace MyVoiceConfTest
{
    public class CSWin32
    {
        public const uint WM_KEYDOWN = 0x0100;
        public const uint WM_KEYUP = 0x0101;
    }

    public static class KeyboardListener
    {
        public static event EventHandler s_KeyEventHandler;

        static KeyboardListener()
        {
            Application.AddMessageFilter(new KeyMessageFilter());
        }

        public class UniversalKeyEventArgs : KeyEventArgs
        {
            public readonly uint m_Msg;
            public readonly ushort m_Key;

            public UniversalKeyEventArgs(uint msg, ushort key)
                : base((Keys)key)
            {
                m_Msg = msg;
                m_Key = key;
            }
        }

        private class KeyMessageFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == CSWin32.WM_KEYDOWN || m.Msg == CSWin32.WM_KEYUP)
                {
                    EventHandler handler = s_KeyEventHandler;
                    if (handler != null)
                    {
                        handler(null, new UniversalKeyEventArgs((uint)m.Msg, (ushort)m.WParam.ToInt32()));
                    }
                }
                return false;
            }
        }
    }
}
