/*
 * List view item built from a title only, with no check state.
 */
namespace mfltracker
{
    using System.Windows.Forms;

    class TimeButton: ListViewItem
    {
        public TimeButton(string title)
	    : base(title)
        {
        }
    }
}
