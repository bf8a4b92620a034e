/*
 * The about dialog's close button: a flat button that paints the AboutCloseCross image.
 */
using System.Windows.Forms;
namespace MyVoiceConfTest
{
    public class AboutCloseButton : Button
    {
        protected override void OnPaint(PaintEventArgs pevent)
        {
            pevent.Graphics.Clear(this.Parent != null ? this.Parent.BackColor : this.BackColor);
            pevent.Graphics.DrawImage(global::MyVoiceConfTest.Properties.Resources.AboutCloseCross, ClientRectangle);
        }
    }
}
