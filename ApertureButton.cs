/*
 * A list item type that is a plain ListViewItem built from its title text.
 */
namespace mfltracker
{
    using System.Windows.Forms;

    class ApertureButton: ListViewItem
    {
        public ApertureButton(string title)
	    : base(title)
        {
        }
    }
}
