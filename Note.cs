/*
 * A top-most pop-up form for writing a note about a record, with the record's description shown in
 * a label. The close button hands the typed text to the owning MainForm's Note property, clears
 * the box and hides the form rather than closing it, so the same instance can be shown again for
 * the next note.
 */
namespace mfltracker
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class Note : Form
    {
        private TextBox NoteTextBox;
        private System.Windows.Forms.Button CloseButton;
        private Label RecordInfoLabel;
	private System.Windows.Forms.MainMenu noteMenu;
	public string _recordInfo;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
	    if( disposing )
	    {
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
	    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Note));
	    this.NoteTextBox = new System.Windows.Forms.TextBox();
	    this.CloseButton = new System.Windows.Forms.Button();
	    this.RecordInfoLabel = new System.Windows.Forms.Label();
	    this.noteMenu = new System.Windows.Forms.MainMenu();
	    this.SuspendLayout();
	    // 
	    // NoteTextBox
	    // 
	    resources.ApplyResources(this.NoteTextBox, "NoteTextBox");
	    this.NoteTextBox.Name = "NoteTextBox";
	    this.NoteTextBox.TextChanged += new System.EventHandler(this.NoteTextBox_TextChanged);
	    this.NoteTextBox.GotFocus += new System.EventHandler(this.NoteTextBox_GotFocus);
	    // 
	    // CloseButton
	    // 
	    resources.ApplyResources(this.CloseButton, "CloseButton");
	    this.CloseButton.Name = "CloseButton";
	    this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
	    // 
	    // RecordInfoLabel
	    // 
	    resources.ApplyResources(this.RecordInfoLabel, "RecordInfoLabel");
	    this.RecordInfoLabel.Name = "RecordInfoLabel";
	    // 
	    // Note
	    // 
	    this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
	    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
	    resources.ApplyResources(this, "$this");
	    this.ControlBox = false;
	    this.Controls.Add(this.RecordInfoLabel);
	    this.Controls.Add(this.CloseButton);
	    this.Controls.Add(this.NoteTextBox);
	    this.KeyPreview = true;
	    this.Menu = this.noteMenu;
	    this.MinimizeBox = false;
	    this.Name = "Note";
	    this.TopMost = true;
	    this.ResumeLayout(false);

	}
	#endregion
    
        private System.ComponentModel.IContainer components = null;
	/// <summary>
	/// Must be set before the close button is pressed, since SaveNote writes to it.
	/// </summary>
	public MainForm mf = null;

        /// <summary>
        /// Setting this also updates the label, so it can only be used after the constructor has
        /// created the controls.
        /// </summary>
        public string RecordInfo {
	    get { return _recordInfo; } 
	    set { 
	        _recordInfo = value; 
		RecordInfoLabel.Text = value;
	    }
	}

        public Note()
        {
	    InitializeComponent();
        }

        private void SaveNote()
        {
	    mf.Note = NoteTextBox.Text;
            NoteTextBox.Text = "";
        }


        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            SaveNote();
            this.Hide();
        }

        private void NoteTextBox_GotFocus(object sender, System.EventArgs e)
        {
        }
        
        private void NoteTextBox_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
