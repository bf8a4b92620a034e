/*
 * A ListView that paints double buffered, so the attendee list does not flicker while its
 * entries are refreshed.
 */
using System.Windows.Forms;
namespace MyVoiceConfTest
{
    public class ListViewDoubleBuffered : ListView
    {
        public ListViewDoubleBuffered()
        {
            this.DoubleBuffered = true;
        }
    }
}
