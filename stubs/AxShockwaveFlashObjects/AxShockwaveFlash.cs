// Stand-in for the Flash player ActiveX control (AxShockwaveFlashObjects): a plain control that
// shows the path of the movie it is asked to load; Flash itself is not played.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    public class AxShockwaveFlash : Control, ISupportInitialize
    {
        string movie;

        public AxHost.State OcxState { get; set; }

        public void LoadMovie(int layer, string url)
        {
            movie = url;
            Invalidate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, "Flash movie (not played here): " + movie, Font, ClientRectangle, ForeColor,
                TextFormatFlags.WordBreak);
        }
    }
}
