/*
 * Borderless, 35%-opaque black window laid over a channel panel, with a round hole cut where the
 * panel's on/off picture box sits. The constructor hooks AdjustPositionAndSize to the overlay's
 * Shown event, the panel's Move, and the main form's activation, move, client-resize and
 * scroll-toggle events, so each change re-runs it. That method works out the screen position and
 * size, clips them to the main form's display area, shows or hides the overlay, and then calls
 * CalculateRegion to rebuild the hole at the new coordinates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MyVoiceConfTest
{
    public class InactiveOverlay : System.Windows.Forms.Form
    {
        ChannelForm parent;
        private System.ComponentModel.IContainer components;


        public InactiveOverlay(ChannelForm theParent)
        {
            InitializeComponent();
            parent = theParent;
            this.Opacity = .35;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.Shown += new EventHandler(AdjustPositionAndSize);
            parent.m_MainForm.Activated += new EventHandler(AdjustPositionAndSize);
            parent.m_MainForm.Move += new EventHandler(AdjustPositionAndSize);
            parent.Move += new EventHandler(AdjustPositionAndSize);
            parent.m_MainForm.ClientSizeChanged += new EventHandler(AdjustPositionAndSize);
            parent.m_MainForm.ScrollsEnabledChanged += new VoiceConferenceForm.ScrollsEnabledChangedHandler(this.ScrollChanged);
            // As an owned form the overlay stays above the main form and is minimized and closed
            // with it.
            this.Owner = parent.m_MainForm;


        }

        private void CalculateRegion()
        {
            // Both checks keep PointToScreen from running on a destroyed panel or picture box.
            if (parent.IsDisposed || parent.channelFormOnOffButtonPictureBox.IsDisposed)
                return;

            // Add a rectangle that inactive background
            Region r1 = new Region(new Rectangle(0, 0, this.Width, this.Height));

            // The point where the picturebox is starting from the form

            Point onOffLocation = parent.channelFormOnOffButtonPictureBox.PointToScreen(Point.Empty);
            // p0 is the picture box's top-left relative to the overlay; because the overlay has no
            // border, its window and client origins coincide.
            Point p0 = new Point(onOffLocation.X - this.Location.X,
                            parent.channelFormOnOffButtonPictureBox.PointToScreen(Point.Empty).Y - this.Location.Y);

            // Create the non-inactive circle
            GraphicsPath gp = new GraphicsPath();
            // The 39x39 ellipse is placed from the box centre; e.g. a 40x40 box at p0 (100,10)
            // gives a circle spanning x 98 to 137 and y 9 to 48.
            gp.AddEllipse(
                            p0.X + parent.channelFormOnOffButtonPictureBox.Width / 2 - 22,
                            p0.Y + parent.channelFormOnOffButtonPictureBox.Height / 2 - 21,
                            39, 39);

            Region r2 = new Region(gp);

            // Combine the regions
            Region finalRegion = r1;
            // The circle lies inside the full rectangle, so Xor removes it, leaving a hole through
            // which the button shows and receives clicks.
            finalRegion.Xor(r2);
            r2.Dispose();
            gp.Dispose();

            Region oldRegion = this.Region;
            this.Region = finalRegion;
            if (oldRegion != null)
                oldRegion.Dispose();
        }

        public void ScrollChanged()
        {
            // Toggling scrolls changes the main form's display area, so the full recalculation
            // runs; the method ignores its sender and args, so nulls are accepted.
            AdjustPositionAndSize(null, null);
        }

        public void AdjustPositionAndSize(object sender, System.EventArgs e)
        {
            try
            {
                // Once the panel is gone, the overlay hides and closes itself instead of tracking
                // it.
                if (parent.IsDisposed)
                {
                    Hide();
                    Close();
                    return;
                }

                // PointToClient gives Location minus the client origin on screen, and the next two
                // lines undo that; e.g. Location (50,30) with client origin (300,200) gives
                // (-250,-170), which becomes (300,200).
                Point p = parent.PointToClient(parent.Location);

                // the point where this form should start
                p.X = -p.X + parent.Location.X;
                p.Y = -p.Y + parent.Location.Y;

                // Half the outer-minus-client width is taken as one border thickness, e.g. 726 and
                // 720 give 3; subtracting it moves p out to the panel's outer top-left.
                int localFrameSize = (parent.Width - parent.ClientSize.Width) / 2;
                p.X -= localFrameSize;
                p.Y -= localFrameSize;
                int bScrollsOffset = parent.m_MainForm.ScrollsEnabled ? 20 : 0;
                int titleHeightFix = parent.m_MainForm.ScrollsEnabled ? 22 : 0;

                Width = Math.Min(parent.Width, parent.m_MainForm.DisplayRectangle.Width - titleHeightFix);
                int localHeight = parent.Height;
                // A panel scrolled above the main form's top has a negative Y, so the overlay
                // starts that much lower and is that much shorter; e.g. Y -40 with height 150
                // gives 110.
                if (parent.Location.Y < 0)
                {
                    p.Y += -parent.Location.Y;
                    localHeight -= -parent.Location.Y;
                }

                // p2.Y is the screen bottom of the main form's display area, adjusted by the frame
                // and scroll allowance; the height is capped so the overlay stops there.
                Point p2 = parent.m_MainForm.PointToScreen(parent.m_MainForm.DisplayRectangle.Location);
                p2.Y = p2.Y + (parent.m_MainForm.DisplayRectangle.Height + localFrameSize - bScrollsOffset);

                Height = Math.Min(localHeight, p2.Y - p.Y);
                this.Location = p;

                // And hide if the height is too small or if OnOff is checked
                Visible = Height > 3 && !parent.m_OnOffChecked;

                // The region is rebuilt last because it depends on the Location, Width and Height
                // just set.
                CalculateRegion();
            }
            // Form already disposed?
            catch (Exception)
            {
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && parent != null)
            {
                parent.m_MainForm.Activated -= new EventHandler(AdjustPositionAndSize);
                parent.m_MainForm.Move -= new EventHandler(AdjustPositionAndSize);
                parent.Move -= new EventHandler(AdjustPositionAndSize);
                parent.m_MainForm.ClientSizeChanged -= new EventHandler(AdjustPositionAndSize);
                parent.m_MainForm.ScrollsEnabledChanged -= new VoiceConferenceForm.ScrollsEnabledChangedHandler(this.ScrollChanged);
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // InactiveOverlay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(720, 151);
            this.Name = "InactiveOverlay";
            this.Text = "InactiveOverlay";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
