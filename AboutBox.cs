/*
 * Shows the program title and the running assembly's version in a window kept above others and
 * without a control box, so its one button is the way to dismiss it.
 */
namespace mfltracker
{
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Menu > About. Created once by MainForm: OK only hides it.
    /// </summary>
    public class AboutBox : Form
    {
	private Label TitleLabel;
	private Label VersionLabel;
	private Button OkButton;

	public AboutBox()
	{
	    InitializeComponent();
	    // Filled at construction, not in the designer code, because the version is read from the
	    // executing assembly at run time.
	    this.VersionLabel.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
	}

	#region Windows Form Designer generated code
	private void InitializeComponent()
	{
	    this.TitleLabel = new System.Windows.Forms.Label();
	    this.VersionLabel = new System.Windows.Forms.Label();
	    this.OkButton = new System.Windows.Forms.Button();
	    this.SuspendLayout();
	    // 
	    // TitleLabel
	    // 
	    this.TitleLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
	    this.TitleLabel.Location = new System.Drawing.Point(4, 40);
	    this.TitleLabel.Name = "TitleLabel";
	    this.TitleLabel.Size = new System.Drawing.Size(232, 30);
	    this.TitleLabel.Text = "MFTracker";
	    this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
	    // 
	    // VersionLabel
	    // 
	    this.VersionLabel.Location = new System.Drawing.Point(4, 80);
	    this.VersionLabel.Name = "VersionLabel";
	    this.VersionLabel.Size = new System.Drawing.Size(232, 20);
	    this.VersionLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
	    // 
	    // OkButton
	    // 
	    this.OkButton.Location = new System.Drawing.Point(84, 220);
	    this.OkButton.Name = "OkButton";
	    this.OkButton.Size = new System.Drawing.Size(72, 24);
	    this.OkButton.Text = "OK";
	    this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
	    // 
	    // AboutBox
	    // 
	    this.ClientSize = new System.Drawing.Size(240, 268);
	    this.ControlBox = false;
	    this.Controls.Add(this.TitleLabel);
	    this.Controls.Add(this.VersionLabel);
	    this.Controls.Add(this.OkButton);
	    this.Name = "AboutBox";
	    this.Text = "About";
	    this.TopMost = true;
	    this.ResumeLayout(false);
	}
	#endregion

	private void OkButton_Click(object sender, System.EventArgs e)
	{
	    this.Hide();
	}
    }
}
