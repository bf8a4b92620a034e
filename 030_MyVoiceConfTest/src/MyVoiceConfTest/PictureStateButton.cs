/*
 * A picture button with two states: it shows BackgroundImage when released and PressedImage
 * when Pressed is set.
 */
using System.Drawing;
using System.Windows.Forms;
namespace MyVoiceConfTest
{
    public class PictureStateButton : PictureBox
    {
        private bool m_Pressed;
        private Image m_PressedImage;

        public bool Pressed
        {
            get { return m_Pressed; }
            set { m_Pressed = value; Invalidate(); }
        }

        public Image PressedImage
        {
            get { return m_PressedImage; }
            set { m_PressedImage = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (m_Pressed && m_PressedImage != null)
            {
                pe.Graphics.DrawImage(m_PressedImage, ClientRectangle);
            }
        }
    }
}
