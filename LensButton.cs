/*
 * List view items for stored titles, optionally checked from the stored default flag.
 */
namespace mfltracker
{
    using System.Windows.Forms;

    class LensButton: ListViewItem
    {
        public LensButton(string title)
	    : base(title)
        {
        }

        public LensButton(string title, bool marked)
	    : base(title)
        {
            this.Checked = marked;
        }
    }
}
