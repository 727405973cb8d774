namespace mfltracker
{
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Microsoft.WindowsCE.Forms;

    public class LightMeterEntry : MaintenanceEntry
    {
	private System.ComponentModel.IContainer components = null;
        
        public LightMeterEntry()
        {
	    // This InitializeComponent never creates components, so it stays null.
	    InitializeComponent();
	    this.EntryBoxLabel.Text = "Selected Lightmeter";
	    this.EntryListLabel.Text = "Lightmeter Selection";
	    // Table is what points the shared base form at the light meter data.
	    Table = "lightmeters";
        }         

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
	    if( disposing )
	    {
		// Always false here, since components is never assigned.
		if (components != null) 
		{
		    components.Dispose();
		}
	    }
	    base.Dispose( disposing );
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
	    // LightMeterEntry
	    // 
	    this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
	    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
	    this.ClientSize = new System.Drawing.Size(240, 294);
	    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
	    this.Name = "LightMeterEntry";
	    this.Text = "LightMeterEntry";
	    this.ResumeLayout(false);

	}
	#endregion
    }
}
