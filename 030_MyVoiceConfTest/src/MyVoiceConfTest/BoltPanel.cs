/*
 * A panel that paints the bolt image in its top left corner, on the channel window's frame.
 */
using System.Windows.Forms;
namespace MyVoiceConfTest
{
    public class BoltPanel : Panel
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawImage(global::MyVoiceConfTest.Properties.Resources.bolt, 0, 0);
        }
    }
}
