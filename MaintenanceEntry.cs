/*
 * Provides a base form for editing one named table of titles in the XML data file, plus the list
 * and XML helper types it uses. On load the XmlProcessor rereads the file, and the table's rows,
 * sorted by title, become checkable list items. The text box then either edits the selected item
 * or adds a new one, committed when Enter is pressed or the box loses focus. Save copies every
 * list item and its check state back into the table and rewrites the whole file. Subclasses only
 * set the labels and Table in their constructors, and closing the form asks the parent MainForm to
 * refill from setup.
 */
namespace mfltracker
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Data;
    using System.IO;
    using System.Collections.Generic;
    using Microsoft.WindowsCE.Forms;

    public class MaintenanceEntry: Form
    {
        #region members

        public Label EntryBoxLabel;
        public Label EntryListLabel;
        private TextBox EntryTextBox;
        private ListView ListView;
	private MenuItem miMenu;
	private MenuItem miNew;
	private MenuItem miSave;
	private MenuItem miDelete;
	private MenuItem miClose;
	private ColumnHeader TitleColumnHeader;
	private InputPanel inputPanel;
	private ToolBar toolBar;
	private ToolBarButton New;
	private ToolBarButton Save;
	private ToolBarButton Delete;
	private System.Windows.Forms.ImageList imageList;
	private ToolBarButton Close;
	private string _table;
	private System.ComponentModel.IContainer components;
	private ToolBarButton screenCapture;

	/// <summary>
	/// getList and SaveList index the DataSet by this name, so it must match a table present in the
	/// loaded file.
	/// </summary>
	public string Table {
	    get { return _table; }
	    set { _table = value; }
	}

        /// <summary>
        /// Must be assigned before the form closes, because Entry_Closed calls FillFromSetup on it.
        /// </summary>
        private MainForm _parentMainForm;
        public MainForm ParentMainForm {
	    get { return _parentMainForm; }
	    set { _parentMainForm = value; }
	}

        #endregion

        /// <summary>
        /// Set after the first fill; FillList then ignores later calls, so loading the form again
        /// keeps the items already shown.
        /// </summary>
        private bool isListFilled = false;
        /// <summary>
        /// Index of the list item being edited, or -1 when none; set by selecting or adding an item
        /// and reset by DeleteEntry.
        /// </summary>
        private int _currentListViewItem = -1;
        
        /// <summary>
        /// Track if the user typed something into the entrybox that
        /// was not saved.
        /// </summary>
        private bool _valueChanged = false;
        
        /// <summary>
        /// Sometimes we just want to insert a new value when
        /// hitting save instead pf over writting something.
        /// </summary>
        private bool _modeInsert = true;

        private XmlProcessor xmlProc = null;
        
	public MaintenanceEntry()
	{
	    InitializeComponent();
            DefaultValues dv = new DefaultValues();
            // The path is the two defaults joined, \Program Files\MflTracker\ followed by
            // \data\mflenses.xml; the XmlProcessor constructor reads the file at once, so it must
            // exist before any entry form is created.
            xmlProc = new XmlProcessor(dv.ApplicationFolder + dv.LensDatabase);
	}

	private void InitializeComponent()
	{
	    this.components = new System.ComponentModel.Container();
	    System.Windows.Forms.MainMenu mainMenu = new System.Windows.Forms.MainMenu();
	    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(
	        typeof(MaintenanceEntry));
	    this.miMenu = new System.Windows.Forms.MenuItem();
	    this.miNew = new System.Windows.Forms.MenuItem();
	    this.miSave = new System.Windows.Forms.MenuItem();
	    this.miDelete = new System.Windows.Forms.MenuItem();
	    this.miClose = new System.Windows.Forms.MenuItem();
	    this.EntryBoxLabel = new System.Windows.Forms.Label();
	    this.EntryListLabel = new System.Windows.Forms.Label();
	    this.EntryTextBox = new System.Windows.Forms.TextBox();
	    this.ListView = new System.Windows.Forms.ListView();
	    this.TitleColumnHeader = new System.Windows.Forms.ColumnHeader();
	    this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
	    this.toolBar = new System.Windows.Forms.ToolBar();
	    this.New = new System.Windows.Forms.ToolBarButton();
	    this.Save = new System.Windows.Forms.ToolBarButton();
	    this.Delete = new System.Windows.Forms.ToolBarButton();
	    this.Close = new System.Windows.Forms.ToolBarButton();
	    this.screenCapture = new System.Windows.Forms.ToolBarButton();
	    this.imageList = new System.Windows.Forms.ImageList();
	    this.SuspendLayout();
	    // 
	    // mainMenu
	    // 
	    mainMenu.MenuItems.Add(this.miMenu);
	    // 
	    // miMenu
	    // 
	    this.miMenu.MenuItems.Add(this.miNew);
	    this.miMenu.MenuItems.Add(this.miSave);
	    this.miMenu.MenuItems.Add(this.miDelete);
	    this.miMenu.MenuItems.Add(this.miClose);
	    this.miMenu.Text = "Menu";
	    // 
	    // miNew
	    // 
	    this.miNew.Text = "New";
	    this.miNew.Click += new System.EventHandler(this.miNew_Click);
	    // 
	    // miSave
	    // 
	    this.miSave.Text = "Save";
	    this.miSave.Click += new System.EventHandler(this.miSave_Click);
	    // 
	    // miDelete
	    // 
	    this.miDelete.Text = "Delete";
	    this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
	    // 
	    // miClose
	    // 
	    this.miClose.Text = "Close";
	    this.miClose.Click += new System.EventHandler(this.miClose_Click);
	    // 
	    // EntryBoxLabel
	    // 
	    this.EntryBoxLabel.Location = new System.Drawing.Point(4, 4);
	    this.EntryBoxLabel.Name = "EntryBoxLabel";
	    this.EntryBoxLabel.Size = new System.Drawing.Size(233, 20);
	    this.EntryBoxLabel.Text = "Entry Box";
	    this.EntryBoxLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
	    // 
	    // EntryListLabel
	    // 
	    this.EntryListLabel.Location = new System.Drawing.Point(4, 47);
	    this.EntryListLabel.Name = "EntryListLabel";
	    this.EntryListLabel.Size = new System.Drawing.Size(233, 20);
	    this.EntryListLabel.Text = "Selection";
	    this.EntryListLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
	    // 
	    // EntryTextBox
	    // 
	    this.EntryTextBox.AcceptsReturn = true;
	    this.EntryTextBox.Location = new System.Drawing.Point(4, 24);
	    this.EntryTextBox.MaxLength = 40;
	    this.EntryTextBox.Multiline = true;
	    this.EntryTextBox.Name = "EntryTextBox";
	    this.EntryTextBox.Size = new System.Drawing.Size(233, 21);
	    this.EntryTextBox.TabIndex = 0;
	    this.EntryTextBox.TextChanged += new System.EventHandler(this.EntryTextBox_TextChanged);
	    this.EntryTextBox.GotFocus += new System.EventHandler(this.EntryTextBox_GotFocus);
	    this.EntryTextBox.LostFocus += new System.EventHandler(this.EntryTextBox_LostFocus);
	    // 
	    // ListView
	    // 
	    this.ListView.CheckBoxes = true;
	    this.ListView.Columns.Add(this.TitleColumnHeader);
	    this.ListView.FullRowSelect = true;
	    this.ListView.Location = new System.Drawing.Point(4, 67);
	    this.ListView.Name = "ListView";
	    this.ListView.Size = new System.Drawing.Size(233, 198);
	    this.ListView.TabIndex = 2;
	    this.ListView.View = System.Windows.Forms.View.List;
	    this.ListView.ItemActivate += new System.EventHandler(this.ListView_ItemActivate);
	    this.ListView.SelectedIndexChanged += new System.EventHandler(this.ListView_SelectedIndexChanged);
	    // 
	    // TitleColumnHeader
	    // 
	    this.TitleColumnHeader.Text = "Title";
	    this.TitleColumnHeader.Width = 233;
	    // 
	    // toolBar
	    // 
	    this.toolBar.Buttons.Add(this.New);
	    this.toolBar.Buttons.Add(this.Save);
	    this.toolBar.Buttons.Add(this.Delete);
	    this.toolBar.Buttons.Add(this.Close);
	    this.toolBar.Buttons.Add(this.screenCapture);
	    this.toolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
	    this.toolBar.ImageList = this.imageList;
	    this.toolBar.Name = "toolBar";
	    this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
	    // 
	    // New
	    // 
	    this.New.ImageIndex = 3;
	    // 
	    // Save
	    // 
	    this.Save.ImageIndex = 2;
	    // 
	    // Delete
	    // 
	    this.Delete.ImageIndex = 0;
	    // 
	    // Close
	    // 
	    this.Close.ImageIndex = 1;
	    // 
	    // screenCapture
	    // 
	    this.screenCapture.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
	    // 
	    // imageList
	    // 
	    this.imageList.ImageSize = new System.Drawing.Size(20, 20);
	    this.imageList.Images.Clear();
	    this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
	    this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
	    this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
	    this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
	    // 
	    // MaintenanceEntry
	    // 
	    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
	    this.ClientSize = new System.Drawing.Size(240, 268);
	    this.ControlBox = false;
	    this.Controls.Add(this.toolBar);
	    this.Controls.Add(this.EntryBoxLabel);
	    this.Controls.Add(this.EntryListLabel);
	    this.Controls.Add(this.EntryTextBox);
	    this.Controls.Add(this.ListView);
	    this.Menu = mainMenu;
	    this.Name = "MaintenanceEntry";
	    this.TopMost = true;
	    this.Load += new System.EventHandler(this.Entry_Load);
	    this.Closed += new System.EventHandler(this.Entry_Closed);
	    this.ResumeLayout(false);

	}

        private void FillList(MFList sourceDB)
        {
            if (isListFilled) return;
            this.ListView.Clear();      // for refresh

            // Titles that are null or empty are skipped; each kept item shows its stored default
            // flag as its check state.
            foreach(ListEntry listEntry in sourceDB) {
                // check for empty ones in the file
                if (!string.IsNullOrEmpty(listEntry.title))
                    if (listEntry.title.CompareTo("")==1)
                        this.ListView.Items.Add(new LensButton(listEntry.title, listEntry.marked));
            }
            
            isListFilled = true;
        }
        
        private void SaveList()
        {
            MFList list = new MFList();
            // Items are copied in display order, so entries added here follow the loaded ones in
            // the file; getList sorts them again when it reads them.
            for (int i = 0; i < this.ListView.Items.Count; i++)
	        list.Add (ListView.Items[i].Text, ListView.Items[i].Checked);
            
            // An empty list is not written, because SaveList returns true early, so the table in
            // the file keeps its old rows.
            xmlProc.SaveList(list, Table);
            _valueChanged = false;
        }
            
        private void Entry_Load(object sender, System.EventArgs e)
        {
            // !!!! always redraw, nice for setup
            xmlProc.reset();
            // reset rereads the file, dropping any unsaved DataSet changes before the list is
            // built.
            FillList(xmlProc.getList(Table));
            NewEntry();
        }
        
        private void FillEntryTextBox()
        {
            // Leaves insert mode first, so a later UpdateList renames the selected item instead of
            // adding one. Setting the text fires TextChanged, which sets _valueChanged even though
            // nothing was typed.
            _modeInsert = false;
            // The empty catch covers FocusedItem being null; the box and index then stay as they
            // were, but insert mode is already off.
            try {
                if (!string.IsNullOrEmpty(ListView.FocusedItem.Text))
                {
                    EntryTextBox.Text = ListView.FocusedItem.Text;
                    _currentListViewItem = ListView.FocusedItem.Index;
                }
            } catch {}
        }

        private void ListView_ItemActivate(object sender, System.EventArgs e)
        {
            FillEntryTextBox();
        }

        /// <summary>
        /// SelectedIndexChanged equals to ItemActivate!
        /// </summary>
        private void ListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            FillEntryTextBox();
        }
        
        
        
        private void NewEntry()
        {
            // Clearing the text fires TextChanged, and the focus call fires GotFocus, which raises
            // the input panel.
            _modeInsert = true;
            EntryTextBox.Text = "";
            EntryTextBox.Focus();
        }
        
        private void DeleteEntry()
        {
            // With -1 or an out-of-range index this does nothing. Removal only changes the list;
            // the file changes on Save.
            if (_currentListViewItem < 0 || _currentListViewItem >= ListView.Items.Count) return;
            ListView.Items.Remove(ListView.Items[_currentListViewItem]);
            _currentListViewItem = -1;
            ListView.Refresh();
        }
        
        private void UpdateList()
        {
            // Empty text is never committed.
            if (string.IsNullOrEmpty(EntryTextBox.Text)) return;
            // Edit mode renames the current item only when the text changed since it was selected
            // or last committed.
            if (_valueChanged && !_modeInsert)
            {
                ListView.Items[_currentListViewItem].Text = EntryTextBox.Text;
                _valueChanged = false;
            }
            // Insert mode appends an unchecked item and makes it current, so further typing before
            // the next NewEntry edits that item rather than adding another.
            if (_modeInsert)
            {
                _currentListViewItem = ListView.Items.Add(new LensButton(EntryTextBox.Text)).Index;
                _valueChanged = false;
                _modeInsert = false;
            }                        
        }

        
        /// <summary>
        /// Deactivate the input panel caused by the text-box gotfocus
        /// </summary>
        private void EntryTextBox_LostFocus(object sender, System.EventArgs e)
        {
	    // Commits pending text whenever focus leaves the box, for example when the list is tapped.
	    UpdateList();
            inputPanel.Enabled = false;
        }

        /// <summary>
        /// Need the Gotfocus event caused by this two controls here as well.
        /// </summary>
        private void EntryTextBox_GotFocus(object sender, System.EventArgs e)
        {
            // Activate the input panel, so out MainForm will not disappear behind 
            // when an user enters text here.
            inputPanel.Enabled = true;
        }        


   
        private void EntryTextBox_TextChanged(object sender, System.EventArgs e)
        {
            _valueChanged = true;
            // With AcceptsReturn on a multiline box, Enter adds a line break ending in \n.
            // Example: typing 80mm then Enter; Trim leaves 80mm, and that assignment re-enters
            // this handler but no longer ends in \n, so UpdateList commits once and NewEntry
            // clears the box for the next entry.
            if (EntryTextBox.Text.EndsWith("\n"))
            {
                EntryTextBox.Text = EntryTextBox.Text.Trim();
                UpdateList();
                NewEntry();
            }
        }

        private void miNew_Click(object sender, System.EventArgs e)
        {
            NewEntry();
        }

        private void miSave_Click(object sender, System.EventArgs e)
        {
            // Writes the whole list, then returns to a blank entry.
            SaveList();
            NewEntry();
        }

        private void miDelete_Click(object sender, System.EventArgs e)
        {
            DeleteEntry();
            NewEntry();
        }

        private void miClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Buttons are told apart by ImageIndex: 0 delete, 1 close, 2 save, 3 new, so
            // reordering the images in imageList changes what each button does.
            if(e.Button.ImageIndex == 0) {
                    DeleteEntry();
                    NewEntry();
            }
            
            // The delete button also reaches the else branch but matches none of its cases.
            if(e.Button.ImageIndex == 1) {
                this.Close();
            } else {
                if (e.Button.ImageIndex == 2) {
                    SaveList();
                    NewEntry();
                }
                if (e.Button.ImageIndex == 3) {
                    // Add / New
                    NewEntry();
                }
                // screenCapture has no ImageIndex set, so it is matched by reference instead.
                if (e.Button == this.screenCapture) {
                    ScreenCapture screenCapture = new ScreenCapture();
                    screenCapture.capture();                   
                }
            }
        }
        
	protected override void Dispose( bool disposing )
	{
	    if( disposing && components != null )
	    {
		components.Dispose();
	    }
	    base.Dispose( disposing );
	}

        private void Entry_Closed(object sender, System.EventArgs e)
        {
	    ParentMainForm.FillFromSetup();
        }
    }

    /// <summary>
    /// Entry form for the lenses table; it keeps its own components container, disposed here before
    /// the base form disposes its own.
    /// </summary>
    public class LensEntry : MaintenanceEntry
    {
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
	    this.components = new System.ComponentModel.Container();
	    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
	    this.Text = "LensEntry";
	    this.AutoScroll = true;
	}
	#endregion
    
        private System.ComponentModel.IContainer components = null;

        public LensEntry()
        {
	    InitializeComponent();
	    this.EntryBoxLabel.Text = "Selected Lens";
	    this.EntryListLabel.Text = "Lens Selection";
	    Table = "lenses";
        }

    }

    /// <summary>
    /// Title and flag pairs passed between the form and XmlProcessor.
    /// </summary>
    class MFList: System.Collections.Generic.List<ListEntry> {
        public void Add(string title, bool marked) {
            base.Add(new ListEntry(title, marked));
        }
    }

    class ListEntry {
        public string title;
        /// <summary>
        /// Holds the row's default column, shown as the list item's check state.
        /// </summary>
        public bool marked;
        public ListEntry(string t, bool m) {
            title = t;
            marked = m;
        }
        public ListEntry() {}
    }

    class XmlProcessor {

        private string XmlDataFile = null;
        private DataSet XmlDataSet = null;
        private string FilmCounter = null;	// scratched the idea of filecounter and set it in XML because fixed files are need in exif infos


        #region Getter and Setter
        public string getXmlDataFile() 
        {
            return this.XmlDataFile;
        }
        public void setXmlDataFile(string value)
        {
            this.XmlDataFile = value;
        }

        public DataSet getXmlDataSet() 
        {
            return this.XmlDataSet;
        }
        
        public string getFilmCounter()
        {
            // Returns the title of the last row; if the table has no rows, the value cached
            // earlier, null at first, is returned.
            foreach(DataRow tableRow in XmlDataSet.Tables["filmcounter"].Rows) {
                FilmCounter = tableRow["title"].ToString();                
            }
            return FilmCounter;
        }
        /// <summary>
        /// Replaces the filmcounter table with a single row holding fCounter, keeps it in the field
        /// and rewrites the whole file.
        /// </summary>
        public void setFilmCounter(string fCounter) 
        {
            // clear FilmCounter table first
            this.XmlDataSet.Tables["filmcounter"].Clear();
	    // add a new value
            DataRow rowItem = this.XmlDataSet.Tables["filmcounter"].NewRow();					
	    rowItem["title"] = fCounter;
            XmlDataSet.Tables["filmcounter"].Rows.Add(rowItem);

	    this.FilmCounter = fCounter;
            SaveAll();
        }
        #endregion

        public XmlProcessor()
        {
        }

        public XmlProcessor(string xmldatafile)
        {
            this.XmlDataFile = xmldatafile;
            Init();
        }

        public void reset()
        {
            // Init then replaces the cleared DataSet with a fresh one read from the file, so rows
            // not yet saved are lost.
            XmlDataSet.Clear();
            Init();
        }
        public void Init()
        {
            XmlDataSet = new DataSet();
            
            // FileMode.Open throws if the file does not exist; the finally block closes the stream
            // even when ReadXml fails.
            FileStream sr = new FileStream(this.XmlDataFile, FileMode.Open, FileAccess.Read);
            try {
                XmlDataSet.ReadXml(sr);
            } finally {
                sr.Close();
            }
        }   


        private bool SaveAll()
        {
            // Writes every table in the DataSet, not only the one just edited.
            XmlDataSet.WriteXml(XmlDataFile);
            return true;
        }     

        public bool SaveMFList(MFList list, string table)
        {
            if(list.Count < 1) return true;
            
            // Rebuilds the table in list order; the flag is stored as the text True or False,
            // which getList reads back with Boolean.Parse.
            this.XmlDataSet.Tables[table].Clear();
            for (int i = 0; i < list.Count; i++ )
            {
                DataRow rowItem = this.XmlDataSet.Tables[table].NewRow();					
                rowItem["title"] = list[i].title;
                rowItem["default"] = list[i].marked.ToString();
                XmlDataSet.Tables[table].Rows.Add(rowItem);
            }
            return SaveAll();
        }

        public bool SaveList(MFList sList, string table)
        {
            // An empty list returns true without saving; otherwise SaveMFList does the work and
            // repeats the same check.
            if(sList.Count < 1) return true;
            
            return SaveMFList(sList, table);
        }

	
        
        public MFList getList(string table)
        {
            MFList list = new MFList();

            // get all user defined lenses
            foreach(DataRow tableRow in this.XmlDataSet.Tables[table].Rows) {
                // Every row needs a default value that Boolean.Parse accepts, such as True or
                // False, or this throws.
                list.Add(tableRow["title"].ToString(),
                    Boolean.Parse(tableRow["default"].ToString())
                );
            }

            // Sorts ascending by title with culture-sensitive string comparison, whatever the
            // order in the file.
            list.Sort(delegate(ListEntry thisItem, ListEntry otherItem) {
                return thisItem.title.CompareTo(otherItem.title);
            });

            return list;
        } 
    }
}
