namespace mfltracker
{
    /// <summary>
    /// Setup Digital Body override of MaintenanceEntry
    /// </summary>
    public class DigitalCameraEntry : MaintenanceEntry
    {
        public DigitalCameraEntry()
        {
	    this.Text = "DigitalCameraEntry";
	    this.EntryBoxLabel.Text = "Selected Digital Camera";
	    this.EntryListLabel.Text = "Digital Camera Selection";
	    // "digitalbodies" is also the list name MainForm reads for the digital camera setup list,
	    // so the two must stay equal.
	    Table = "digitalbodies";
        }
    }
}
