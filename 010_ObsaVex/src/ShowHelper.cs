/*
 * Shows WinForms forms centered over their owner, or over the screen when they have none. A static
 * list tracks forms shown through the first-time path. For those forms a user close only hides
 * them, and later calls reshow them where they are. A close for any other reason removes them from
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace ObsaVex
{
    public class ShowHelper
    {
        /// <summary>
        /// Show Form center of it's owner.
        /// </summary>
        public static void ShowCenterOwner(Form toShow)
        {
            if (toShow.Owner != null)
            {
                toShow.StartPosition = FormStartPosition.Manual;
                // Offset the owner's location by half the size difference: owner at X=100 and 800
                // wide, form 400 wide, gives X=300.
                toShow.Location = new System.Drawing.Point(toShow.Owner.Location.X + ((toShow.Owner.Width - toShow.Width) / 2), toShow.Owner.Location.Y + ((toShow.Owner.Height - toShow.Height) / 2));
            }
            else
            {
                toShow.StartPosition = FormStartPosition.CenterScreen;
            }

            toShow.Show();
            toShow.BringToFront();
        }

        static List<Form> shownForms = new List<Form>();

        /// <summary>
        /// Show Form center of it's owner the first time it's called.
        /// If form is user closed, we hide it instead of close it.
        /// </summary>
        public static void ShowCenterOwnerFirstTime(Form toShow)
        {
            // Tracked forms are only reshown, not re-centered, so a user-moved position is kept.
            if (shownForms.Contains(toShow))
            {
                toShow.Show();
                toShow.BringToFront();
                return;
            }

            shownForms.Add(toShow);

            toShow.FormClosing += toShow_FormClosing;
            toShow.FormClosed += toShow_FormClosed;
            ShowCenterOwner(toShow);
        }

        static void toShow_FormClosing(object sender, FormClosingEventArgs e)
        {
            Form ToHandle = sender as Form;

            // Closes from code, shutdown or an owner closing go through, and FormClosed then drops
            // the form.
            if (shownForms.Contains(ToHandle) && (e.CloseReason == CloseReason.UserClosing))
            {
                e.Cancel = true;
                ToHandle.Hide();
            }
        }

        static void toShow_FormClosed(object sender, FormClosedEventArgs e)
        {
            Form ToHandle = sender as Form;

            if (shownForms.Contains(ToHandle))
            {
                shownForms.Remove(ToHandle);
            }
        }
    }
}
