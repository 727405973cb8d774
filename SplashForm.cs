/*
 * A borderless title screen whose StatusLabel is public so start-up code can write its progress
 * messages there.
 */
namespace mfltracker
{
    using System.Windows.Forms;

    /// <summary>
    /// Shown by MainForm while it starts, closed on its Load.
    /// </summary>
    public class SplashForm : Form
    {
	private Label TitleLabel;
	public Label StatusLabel;

	public SplashForm()
	{
	    InitializeComponent();
	}

	#region Windows Form Designer generated code
	private void InitializeComponent()
	{
	    this.TitleLabel = new System.Windows.Forms.Label();
	    this.StatusLabel = new System.Windows.Forms.Label();
	    this.SuspendLayout();
	    // 
	    // TitleLabel
	    // 
	    this.TitleLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
	    this.TitleLabel.Location = new System.Drawing.Point(4, 80);
	    this.TitleLabel.Name = "TitleLabel";
	    this.TitleLabel.Size = new System.Drawing.Size(232, 30);
	    this.TitleLabel.Text = "MFTracker";
	    this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
	    // 
	    // StatusLabel
	    // 
	    this.StatusLabel.Location = new System.Drawing.Point(4, 120);
	    this.StatusLabel.Name = "StatusLabel";
	    this.StatusLabel.Size = new System.Drawing.Size(232, 40);
	    this.StatusLabel.Text = "Starting...";
	    this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
	    // 
	    // SplashForm
	    // 
	    this.ClientSize = new System.Drawing.Size(240, 268);
	    this.ControlBox = false;
	    this.Controls.Add(this.TitleLabel);
	    this.Controls.Add(this.StatusLabel);
	    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
	    this.Name = "SplashForm";
	    this.Text = "MFTracker";
	    this.ResumeLayout(false);
	}
	#endregion
    }
}
