/*
 * Runs a handheld photo-logging form. Setup tabs choose which lenses, bodies, apertures, shutter
 * times, films, light meters and custom values are enabled, and the Digital and Film tabs pick the
 * gear in use. Each pick is stored in a _selected* field and sets a dirty flag. A one-second timer
 * shows the GPS fix. A ten-second timer appends GPX trackpoints tagged with the current gear while
 * logging is on, and in time-based mode also writes digital records. In frame mode, Save validates
 * the dirty selections and writes them to an XML log. Setup lists reload from the XML database
 * only while isSetupChanged is set.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.IO;
using System.Text;

namespace mfltracker
{
	public class MainForm : System.Windows.Forms.Form
	{
		#region "Designer"

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpSetupLenses;
        private Microsoft.WindowsCE.Forms.HardwareButton hardwareButtons;
        private System.Windows.Forms.TabPage tpStart;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.DataGrid dataGrid2;
        private System.Windows.Forms.ColumnHeader Lens;
        private System.Windows.Forms.ListView LensList;
        private System.Windows.Forms.ListView ApertureList;
        private System.Windows.Forms.ColumnHeader Fstop;
        private System.Windows.Forms.ListView ApertureListSetup;
        private System.Windows.Forms.ColumnHeader SetupFStop;
        private System.Windows.Forms.Label lbLongitudeValue;
        private System.Windows.Forms.Label lbLatitudeValue;
        private System.Windows.Forms.Label lbLongtitude;
        private System.Windows.Forms.Label lbLatitude;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbDate;
        private System.Windows.Forms.Timer ClockTimer;
        private System.Windows.Forms.MenuItem miMenu;
        private System.Windows.Forms.MenuItem miAbout;
        private System.Windows.Forms.MenuItem miExit;
        private System.Windows.Forms.ListView LensListSetup;
        private System.Windows.Forms.ColumnHeader LensListSetupHeader;
        private System.Windows.Forms.Timer GpsTimer;
        private System.Windows.Forms.Timer GpsLogTimer;
        private System.Windows.Forms.TabPage tpFilm;
        private System.Windows.Forms.ListView FilmLensList;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.TabPage tabPageMain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TabPage tabPageSetup;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.TabPage tabPageLenses;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ListView listView3;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ListView listView4;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ListView CameraListSetup;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ListView DigitalCameraList;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ListView FilmCameraList;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.NumericUpDown FilmCounter;
        private System.Windows.Forms.ListView FilmApertureList;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.CheckBox LogByFrame;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ListView FilmList;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.TabPage tpOptions;
        public System.Windows.Forms.ListView FilmListSetup;
        private System.Windows.Forms.TabPage tpDigital;
        private System.Windows.Forms.NumericUpDown DigitalFrame;
        private System.Windows.Forms.NumericUpDown FilmFrame;
        private System.Windows.Forms.MenuItem miNote;
        private System.Windows.Forms.MenuItem miMaintenanance;
        private System.Windows.Forms.MenuItem miLens;
        private System.Windows.Forms.MenuItem miFilmCamera;
        private System.Windows.Forms.MenuItem miFilm;
        private System.Windows.Forms.MenuItem miDigitalCamera;
        private System.Windows.Forms.Button btStopLog;
        private System.Windows.Forms.Button btStartLog;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ListView LightMeterList;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ListView TimeListSetup;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ListView FilmTimeList;
        private System.Windows.Forms.MenuItem miLightMeter;
        private System.Windows.Forms.ListView DigitalCameraListSetup;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        public System.Windows.Forms.ListView LightMeterListSetup;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown ExpComp;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown DigitalExpComp;
        private System.Windows.Forms.ListView CustomFilmList;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ListView CustomList;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.MenuItem miCustomValues;
        private System.Windows.Forms.ListView CustomListSetup;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ToolBarButton New;
        private System.Windows.Forms.ToolBarButton Save;
        private System.Windows.Forms.ToolBarButton Delete;
        private System.Windows.Forms.ToolBarButton Close;
        private System.Windows.Forms.ToolBar MainToolbar;
        private System.Windows.Forms.ToolBarButton SaveButton;
        private System.Windows.Forms.ToolBarButton ExitButton;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolBarButton Separator;
        private System.Windows.Forms.MenuItem miSave;
        private System.Windows.Forms.ToolBarButton screenCapture;
        /// <summary>
        /// Shown by the constructor before the controls are built and closed in Splash_Load once
        /// the form has loaded.
        /// </summary>
        private SplashForm splashForm;
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.MenuItem menuItem1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.FilmTimeList = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.tpOptions = new System.Windows.Forms.TabPage();
            this.CustomListSetup = new System.Windows.Forms.ListView();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.DigitalCameraListSetup = new System.Windows.Forms.ListView();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.LightMeterListSetup = new System.Windows.Forms.ListView();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.LogByFrame = new System.Windows.Forms.CheckBox();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.miMenu = new System.Windows.Forms.MenuItem();
            this.miNote = new System.Windows.Forms.MenuItem();
            this.miMaintenanance = new System.Windows.Forms.MenuItem();
            this.miLens = new System.Windows.Forms.MenuItem();
            this.miFilmCamera = new System.Windows.Forms.MenuItem();
            this.miDigitalCamera = new System.Windows.Forms.MenuItem();
            this.miFilm = new System.Windows.Forms.MenuItem();
            this.miLightMeter = new System.Windows.Forms.MenuItem();
            this.miCustomValues = new System.Windows.Forms.MenuItem();
            this.miAbout = new System.Windows.Forms.MenuItem();
            this.miSave = new System.Windows.Forms.MenuItem();
            this.miExit = new System.Windows.Forms.MenuItem();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpStart = new System.Windows.Forms.TabPage();
            this.btStopLog = new System.Windows.Forms.Button();
            this.btStartLog = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbDate = new System.Windows.Forms.Label();
            this.lbLongtitude = new System.Windows.Forms.Label();
            this.lbLatitude = new System.Windows.Forms.Label();
            this.lbLongitudeValue = new System.Windows.Forms.Label();
            this.lbLatitudeValue = new System.Windows.Forms.Label();
            this.tpSetupLenses = new System.Windows.Forms.TabPage();
            this.TimeListSetup = new System.Windows.Forms.ListView();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.FilmListSetup = new System.Windows.Forms.ListView();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.CameraListSetup = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.LensListSetup = new System.Windows.Forms.ListView();
            this.LensListSetupHeader = new System.Windows.Forms.ColumnHeader();
            this.ApertureListSetup = new System.Windows.Forms.ListView();
            this.SetupFStop = new System.Windows.Forms.ColumnHeader();
            this.tpDigital = new System.Windows.Forms.TabPage();
            this.CustomList = new System.Windows.Forms.ListView();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.label9 = new System.Windows.Forms.Label();
            this.DigitalExpComp = new System.Windows.Forms.NumericUpDown();
            this.DigitalFrame = new System.Windows.Forms.NumericUpDown();
            this.DigitalCameraList = new System.Windows.Forms.ListView();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.ApertureList = new System.Windows.Forms.ListView();
            this.Fstop = new System.Windows.Forms.ColumnHeader();
            this.LensList = new System.Windows.Forms.ListView();
            this.Lens = new System.Windows.Forms.ColumnHeader();
            this.tpFilm = new System.Windows.Forms.TabPage();
            this.CustomFilmList = new System.Windows.Forms.ListView();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.label8 = new System.Windows.Forms.Label();
            this.ExpComp = new System.Windows.Forms.NumericUpDown();
            this.LightMeterList = new System.Windows.Forms.ListView();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.FilmFrame = new System.Windows.Forms.NumericUpDown();
            this.FilmList = new System.Windows.Forms.ListView();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.FilmApertureList = new System.Windows.Forms.ListView();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.FilmCounter = new System.Windows.Forms.NumericUpDown();
            this.FilmCameraList = new System.Windows.Forms.ListView();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.FilmLensList = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.hardwareButtons = new Microsoft.WindowsCE.Forms.HardwareButton();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.dataGrid2 = new System.Windows.Forms.DataGrid();
            this.ClockTimer = new System.Windows.Forms.Timer();
            this.GpsTimer = new System.Windows.Forms.Timer();
            this.GpsLogTimer = new System.Windows.Forms.Timer();
            this.tabPageMain = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tabPageSetup = new System.Windows.Forms.TabPage();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.tabPageLenses = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.listView3 = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.listView4 = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.New = new System.Windows.Forms.ToolBarButton();
            this.Save = new System.Windows.Forms.ToolBarButton();
            this.Delete = new System.Windows.Forms.ToolBarButton();
            this.Close = new System.Windows.Forms.ToolBarButton();
            this.MainToolbar = new System.Windows.Forms.ToolBar();
            this.Separator = new System.Windows.Forms.ToolBarButton();
            this.SaveButton = new System.Windows.Forms.ToolBarButton();
            this.ExitButton = new System.Windows.Forms.ToolBarButton();
            this.screenCapture = new System.Windows.Forms.ToolBarButton();
            this.imageList = new System.Windows.Forms.ImageList();
            menuItem1 = new System.Windows.Forms.MenuItem();
            this.tpOptions.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpStart.SuspendLayout();
            this.tpSetupLenses.SuspendLayout();
            this.tpDigital.SuspendLayout();
            this.tpFilm.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            this.tabPageSetup.SuspendLayout();
            this.tabPageLenses.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuItem1
            // 
            menuItem1.Text = "FilmInCamera";
            menuItem1.Click += new System.EventHandler(this.miFilmInCamera_Click);
            // 
            // FilmTimeList
            // 
            this.FilmTimeList.Columns.Add(this.columnHeader5);
            this.FilmTimeList.FullRowSelect = true;
            this.FilmTimeList.Location = new System.Drawing.Point(185, 139);
            this.FilmTimeList.Name = "FilmTimeList";
            this.FilmTimeList.Size = new System.Drawing.Size(52, 103);
            this.FilmTimeList.TabIndex = 7;
            this.FilmTimeList.View = System.Windows.Forms.View.List;
            this.FilmTimeList.SelectedIndexChanged += new System.EventHandler(this.FilmTimeSelected);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "FStop";
            this.columnHeader5.Width = 60;
            // 
            // tpOptions
            // 
            this.tpOptions.Controls.Add(this.CustomListSetup);
            this.tpOptions.Controls.Add(this.DigitalCameraListSetup);
            this.tpOptions.Controls.Add(this.LightMeterListSetup);
            this.tpOptions.Controls.Add(this.LogByFrame);
            this.tpOptions.Location = new System.Drawing.Point(0, 0);
            this.tpOptions.Name = "tpOptions";
            this.tpOptions.Size = new System.Drawing.Size(232, 242);
            this.tpOptions.Text = "Setup-2";
            this.tpOptions.Click += new System.EventHandler(this.tpOptions_Click);
            // 
            // CustomListSetup
            // 
            this.CustomListSetup.CheckBoxes = true;
            this.CustomListSetup.Columns.Add(this.columnHeader19);
            this.CustomListSetup.Location = new System.Drawing.Point(3, 156);
            this.CustomListSetup.Name = "CustomListSetup";
            this.CustomListSetup.Size = new System.Drawing.Size(234, 55);
            this.CustomListSetup.TabIndex = 10;
            this.CustomListSetup.View = System.Windows.Forms.View.List;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "LensListSetupHeader";
            this.columnHeader19.Width = 172;
            // 
            // DigitalCameraListSetup
            // 
            this.DigitalCameraListSetup.CheckBoxes = true;
            this.DigitalCameraListSetup.Columns.Add(this.columnHeader10);
            this.DigitalCameraListSetup.Location = new System.Drawing.Point(3, 95);
            this.DigitalCameraListSetup.Name = "DigitalCameraListSetup";
            this.DigitalCameraListSetup.Size = new System.Drawing.Size(234, 55);
            this.DigitalCameraListSetup.TabIndex = 9;
            this.DigitalCameraListSetup.View = System.Windows.Forms.View.List;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "LensListSetupHeader";
            this.columnHeader10.Width = 172;
            // 
            // LightMeterListSetup
            // 
            this.LightMeterListSetup.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.LightMeterListSetup.CheckBoxes = true;
            this.LightMeterListSetup.Columns.Add(this.columnHeader16);
            this.LightMeterListSetup.Location = new System.Drawing.Point(3, 34);
            this.LightMeterListSetup.Name = "LightMeterListSetup";
            this.LightMeterListSetup.Size = new System.Drawing.Size(234, 55);
            this.LightMeterListSetup.TabIndex = 7;
            this.LightMeterListSetup.View = System.Windows.Forms.View.List;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "LensListSetupHeader";
            this.columnHeader16.Width = 172;
            // 
            // LogByFrame
            // 
            this.LogByFrame.Checked = true;
            this.LogByFrame.CheckState = System.Windows.Forms.CheckState.Checked;
            this.LogByFrame.Location = new System.Drawing.Point(8, 8);
            this.LogByFrame.Name = "LogByFrame";
            this.LogByFrame.Size = new System.Drawing.Size(100, 20);
            this.LogByFrame.TabIndex = 0;
            this.LogByFrame.Text = "Log by frame";
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.miMenu);
            // 
            // miMenu
            // 
            this.miMenu.MenuItems.Add(this.miNote);
            this.miMenu.MenuItems.Add(this.miMaintenanance);
            this.miMenu.MenuItems.Add(this.miAbout);
            this.miMenu.MenuItems.Add(this.miSave);
            this.miMenu.MenuItems.Add(this.miExit);
            this.miMenu.Text = "Menu";
            // 
            // miNote
            // 
            this.miNote.Text = "Note";
            this.miNote.Click += new System.EventHandler(this.miNote_Click);
            // 
            // miMaintenanance
            // 
            this.miMaintenanance.MenuItems.Add(this.miLens);
            this.miMaintenanance.MenuItems.Add(this.miFilmCamera);
            this.miMaintenanance.MenuItems.Add(this.miDigitalCamera);
            this.miMaintenanance.MenuItems.Add(this.miFilm);
            this.miMaintenanance.MenuItems.Add(this.miLightMeter);
            this.miMaintenanance.MenuItems.Add(menuItem1);
            this.miMaintenanance.MenuItems.Add(this.miCustomValues);
            this.miMaintenanance.Text = "Maintenance";
            // 
            // miLens
            // 
            this.miLens.Text = "Lens";
            this.miLens.Click += new System.EventHandler(this.miLens_Click);
            // 
            // miFilmCamera
        // 
        this.miFilmCamera.Text = "FilmCamera";
        this.miFilmCamera.Click += new System.EventHandler(this.miFilmCamera_Click);
        // 
        // miDigitalCamera
            // 
            this.miDigitalCamera.Text = "DigitalCamera";
            this.miDigitalCamera.Click += new System.EventHandler(this.miDigitalCamera_Click);
            // 
            // miFilm
            // 
            this.miFilm.Text = "Film";
            this.miFilm.Click += new System.EventHandler(this.miFilm_Click);
            // 
            // miLightMeter
            // 
            this.miLightMeter.Text = "LightMeter";
            this.miLightMeter.Click += new System.EventHandler(this.miLightMeter_Click);
            // 
            // miCustomValues
            // 
            this.miCustomValues.Text = "CustomValues";
            this.miCustomValues.Click += new System.EventHandler(this.miCustom_Click);
            // 
            // miAbout
            // 
            this.miAbout.Text = "About";
            this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
            // 
            // miSave
            // 
            this.miSave.Text = "Save";
            this.miSave.Click += new System.EventHandler(this.miSave_Click);
            // 
            // miExit
            // 
            this.miExit.Text = "Exit";
            this.miExit.Click += new System.EventHandler(this.ExitApplication);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpStart);
            this.tabControl.Controls.Add(this.tpSetupLenses);
            this.tabControl.Controls.Add(this.tpDigital);
            this.tabControl.Controls.Add(this.tpFilm);
            this.tabControl.Controls.Add(this.tpOptions);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(240, 268);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.InitPages);
            // 
            // tpStart
            // 
            this.tpStart.Controls.Add(this.btStopLog);
            this.tpStart.Controls.Add(this.btStartLog);
            this.tpStart.Controls.Add(this.label2);
            this.tpStart.Controls.Add(this.pictureBox1);
            this.tpStart.Controls.Add(this.lbDate);
            this.tpStart.Controls.Add(this.lbLongtitude);
            this.tpStart.Controls.Add(this.lbLatitude);
            this.tpStart.Controls.Add(this.lbLongitudeValue);
            this.tpStart.Controls.Add(this.lbLatitudeValue);
            this.tpStart.Location = new System.Drawing.Point(0, 0);
            this.tpStart.Name = "tpStart";
            this.tpStart.Size = new System.Drawing.Size(240, 245);
            this.tpStart.Text = "Main";
            // 
            // btStopLog
            // 
            this.btStopLog.Location = new System.Drawing.Point(119, 220);
            this.btStopLog.Name = "btStopLog";
            this.btStopLog.Size = new System.Drawing.Size(72, 22);
            this.btStopLog.TabIndex = 8;
            this.btStopLog.Text = "Stop";
            this.btStopLog.Click += new System.EventHandler(this.StopLog);
            // 
            // btStartLog
            // 
            this.btStartLog.Location = new System.Drawing.Point(43, 220);
            this.btStartLog.Name = "btStartLog";
            this.btStartLog.Size = new System.Drawing.Size(72, 22);
            this.btStartLog.TabIndex = 7;
            this.btStartLog.Text = "Start";
            this.btStartLog.Click += new System.EventHandler(this.StartLog);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(49, 199);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(154, 20);
            this.label2.Text = "A new life in a digital age";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(49, 67);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(136, 129);
            // 
            // lbDate
            // 
            this.lbDate.Location = new System.Drawing.Point(8, 44);
            this.lbDate.Name = "lbDate";
            this.lbDate.Size = new System.Drawing.Size(225, 20);
            this.lbDate.Text = "2005-12-11 23:12:12";
            this.lbDate.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbLongtitude
            // 
            this.lbLongtitude.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbLongtitude.Location = new System.Drawing.Point(7, 24);
            this.lbLongtitude.Name = "lbLongtitude";
            this.lbLongtitude.Size = new System.Drawing.Size(72, 20);
            this.lbLongtitude.Text = "Longitude:";
            // 
            // lbLatitude
            // 
            this.lbLatitude.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbLatitude.Location = new System.Drawing.Point(7, 4);
            this.lbLatitude.Name = "lbLatitude";
            this.lbLatitude.Size = new System.Drawing.Size(72, 20);
            this.lbLatitude.Text = "Latitude:";
            // 
            // lbLongitudeValue
            // 
            this.lbLongitudeValue.Location = new System.Drawing.Point(85, 24);
            this.lbLongitudeValue.Name = "lbLongitudeValue";
            this.lbLongitudeValue.Size = new System.Drawing.Size(148, 20);
            // 
            // lbLatitudeValue
            // 
            this.lbLatitudeValue.Location = new System.Drawing.Point(85, 4);
            this.lbLatitudeValue.Name = "lbLatitudeValue";
            this.lbLatitudeValue.Size = new System.Drawing.Size(148, 20);
            this.lbLatitudeValue.Text = "No GPS signal...";
            // 
            // tpSetupLenses
            // 
            this.tpSetupLenses.Controls.Add(this.TimeListSetup);
            this.tpSetupLenses.Controls.Add(this.FilmListSetup);
            this.tpSetupLenses.Controls.Add(this.CameraListSetup);
            this.tpSetupLenses.Controls.Add(this.LensListSetup);
            this.tpSetupLenses.Controls.Add(this.ApertureListSetup);
            this.tpSetupLenses.Location = new System.Drawing.Point(0, 0);
            this.tpSetupLenses.Name = "tpSetupLenses";
            this.tpSetupLenses.Size = new System.Drawing.Size(232, 242);
            this.tpSetupLenses.Text = "Setup";
            // 
            // TimeListSetup
            // 
            this.TimeListSetup.CheckBoxes = true;
            this.TimeListSetup.Columns.Add(this.columnHeader15);
            this.TimeListSetup.Location = new System.Drawing.Point(178, 122);
            this.TimeListSetup.Name = "TimeListSetup";
            this.TimeListSetup.Size = new System.Drawing.Size(62, 117);
            this.TimeListSetup.TabIndex = 7;
            this.TimeListSetup.View = System.Windows.Forms.View.List;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "SetupFStop";
            this.columnHeader15.Width = 60;
            // 
            // FilmListSetup
            // 
            this.FilmListSetup.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.FilmListSetup.CheckBoxes = true;
            this.FilmListSetup.Columns.Add(this.columnHeader12);
            this.FilmListSetup.Location = new System.Drawing.Point(2, 184);
            this.FilmListSetup.Name = "FilmListSetup";
            this.FilmListSetup.Size = new System.Drawing.Size(172, 55);
            this.FilmListSetup.TabIndex = 6;
            this.FilmListSetup.View = System.Windows.Forms.View.List;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "LensListSetupHeader";
            this.columnHeader12.Width = 172;
            // 
            // CameraListSetup
            // 
            this.CameraListSetup.CheckBoxes = true;
            this.CameraListSetup.Columns.Add(this.columnHeader7);
            this.CameraListSetup.Location = new System.Drawing.Point(2, 123);
            this.CameraListSetup.Name = "CameraListSetup";
            this.CameraListSetup.Size = new System.Drawing.Size(172, 55);
            this.CameraListSetup.TabIndex = 4;
            this.CameraListSetup.View = System.Windows.Forms.View.List;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "LensListSetupHeader";
            this.columnHeader7.Width = 172;
            // 
            // LensListSetup
            // 
            this.LensListSetup.CheckBoxes = true;
            this.LensListSetup.Columns.Add(this.LensListSetupHeader);
            this.LensListSetup.FullRowSelect = true;
            this.LensListSetup.Location = new System.Drawing.Point(2, 0);
            this.LensListSetup.Name = "LensListSetup";
            this.LensListSetup.Size = new System.Drawing.Size(172, 117);
            this.LensListSetup.TabIndex = 3;
            this.LensListSetup.View = System.Windows.Forms.View.List;
            // 
            // LensListSetupHeader
            // 
            this.LensListSetupHeader.Text = "LensListSetupHeader";
            this.LensListSetupHeader.Width = 172;
            // 
            // ApertureListSetup
            // 
            this.ApertureListSetup.CheckBoxes = true;
            this.ApertureListSetup.Columns.Add(this.SetupFStop);
            this.ApertureListSetup.Location = new System.Drawing.Point(178, 0);
            this.ApertureListSetup.Name = "ApertureListSetup";
            this.ApertureListSetup.Size = new System.Drawing.Size(62, 117);
            this.ApertureListSetup.TabIndex = 2;
            this.ApertureListSetup.View = System.Windows.Forms.View.List;
            // 
            // SetupFStop
            // 
            this.SetupFStop.Text = "SetupFStop";
            this.SetupFStop.Width = 60;
            // 
            // tpDigital
            // 
            this.tpDigital.Controls.Add(this.CustomList);
            this.tpDigital.Controls.Add(this.label9);
            this.tpDigital.Controls.Add(this.DigitalExpComp);
            this.tpDigital.Controls.Add(this.DigitalFrame);
            this.tpDigital.Controls.Add(this.DigitalCameraList);
            this.tpDigital.Controls.Add(this.ApertureList);
            this.tpDigital.Controls.Add(this.LensList);
            this.tpDigital.Location = new System.Drawing.Point(0, 0);
            this.tpDigital.Name = "tpDigital";
            this.tpDigital.Size = new System.Drawing.Size(232, 242);
            this.tpDigital.Text = "Digital";
            // 
            // CustomList
            // 
            this.CustomList.Columns.Add(this.columnHeader18);
            this.CustomList.FullRowSelect = true;
            this.CustomList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.CustomList.Location = new System.Drawing.Point(96, 166);
            this.CustomList.Name = "CustomList";
            this.CustomList.Size = new System.Drawing.Size(86, 46);
            this.CustomList.TabIndex = 12;
            this.CustomList.View = System.Windows.Forms.View.List;
            this.CustomList.SelectedIndexChanged += new System.EventHandler(this.CustomDigitalSelected);
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "Lens";
            this.columnHeader18.Width = 179;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(84, 220);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(43, 20);
            this.label9.Text = "Exp+-:";
            // 
            // DigitalExpComp
            // 
            this.DigitalExpComp.Location = new System.Drawing.Point(133, 218);
            this.DigitalExpComp.Maximum = new decimal(new int[] {5, 0, 0, 0});
            this.DigitalExpComp.Minimum = new decimal(new int[] {5, 0, 0, -2147483648});
            this.DigitalExpComp.Name = "DigitalExpComp";
            this.DigitalExpComp.Size = new System.Drawing.Size(49, 22);
            this.DigitalExpComp.TabIndex = 11;
            this.DigitalExpComp.ValueChanged += new System.EventHandler(this.DigitalExpCompSelected);
            // 
            // DigitalFrame
            // 
            this.DigitalFrame.Location = new System.Drawing.Point(7, 218);
            this.DigitalFrame.Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.DigitalFrame.Name = "DigitalFrame";
            this.DigitalFrame.Size = new System.Drawing.Size(67, 22);
            this.DigitalFrame.TabIndex = 6;
            this.DigitalFrame.ValueChanged += new System.EventHandler(this.DigitalFrameSelected);
            // 
            // DigitalCameraList
            // 
            this.DigitalCameraList.Columns.Add(this.columnHeader8);
            this.DigitalCameraList.FullRowSelect = true;
            this.DigitalCameraList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.DigitalCameraList.Location = new System.Drawing.Point(3, 166);
            this.DigitalCameraList.Name = "DigitalCameraList";
            this.DigitalCameraList.Size = new System.Drawing.Size(86, 46);
            this.DigitalCameraList.TabIndex = 5;
            this.DigitalCameraList.View = System.Windows.Forms.View.List;
            this.DigitalCameraList.SelectedIndexChanged += new System.EventHandler(this.DigitalCameraSelected);
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Lens";
            this.columnHeader8.Width = 179;
            // 
            // ApertureList
            // 
            this.ApertureList.Columns.Add(this.Fstop);
            this.ApertureList.FullRowSelect = true;
            this.ApertureList.Location = new System.Drawing.Point(188, 0);
            this.ApertureList.Name = "ApertureList";
            this.ApertureList.Size = new System.Drawing.Size(52, 245);
            this.ApertureList.TabIndex = 2;
            this.ApertureList.View = System.Windows.Forms.View.List;
            this.ApertureList.SelectedIndexChanged += new System.EventHandler(this.ApertureSelected);
            // 
            // Fstop
            // 
            this.Fstop.Text = "FStop";
            this.Fstop.Width = 60;
            // 
            // LensList
            // 
            this.LensList.Columns.Add(this.Lens);
            this.LensList.FullRowSelect = true;
            this.LensList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.LensList.Location = new System.Drawing.Point(3, 0);
            this.LensList.Name = "LensList";
            this.LensList.Size = new System.Drawing.Size(179, 160);
            this.LensList.TabIndex = 1;
            this.LensList.View = System.Windows.Forms.View.List;
            this.LensList.SelectedIndexChanged += new System.EventHandler(this.LensSelected);
            // 
            // Lens
            // 
            this.Lens.Text = "Lens";
            this.Lens.Width = 179;
            // 
            // tpFilm
            // 
            this.tpFilm.Controls.Add(this.CustomFilmList);
            this.tpFilm.Controls.Add(this.label8);
            this.tpFilm.Controls.Add(this.ExpComp);
            this.tpFilm.Controls.Add(this.LightMeterList);
            this.tpFilm.Controls.Add(this.FilmTimeList);
            this.tpFilm.Controls.Add(this.FilmFrame);
            this.tpFilm.Controls.Add(this.FilmList);
            this.tpFilm.Controls.Add(this.FilmApertureList);
            this.tpFilm.Controls.Add(this.FilmCounter);
            this.tpFilm.Controls.Add(this.FilmCameraList);
            this.tpFilm.Controls.Add(this.FilmLensList);
            this.tpFilm.Location = new System.Drawing.Point(0, 0);
            this.tpFilm.Name = "tpFilm";
            this.tpFilm.Size = new System.Drawing.Size(232, 242);
            this.tpFilm.Text = "Film";
            // 
            // CustomFilmList
            // 
            this.CustomFilmList.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.CustomFilmList.Columns.Add(this.columnHeader17);
            this.CustomFilmList.FullRowSelect = true;
            this.CustomFilmList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.CustomFilmList.Location = new System.Drawing.Point(95, 139);
            this.CustomFilmList.Name = "CustomFilmList";
            this.CustomFilmList.Size = new System.Drawing.Size(86, 50);
            this.CustomFilmList.TabIndex = 10;
            this.CustomFilmList.View = System.Windows.Forms.View.List;
            this.CustomFilmList.SelectedIndexChanged += new System.EventHandler(this.CustomFilmSelected);
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "Lens";
            this.columnHeader17.Width = 179;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(139, 5);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 20);
            this.label8.Text = "Exp+-:";
            // 
            // ExpComp
            // 
            this.ExpComp.Location = new System.Drawing.Point(188, 3);
            this.ExpComp.Maximum = new decimal(new int[] {5, 0, 0, 0});
            this.ExpComp.Minimum = new decimal(new int[] {5, 0, 0, -2147483648});
            this.ExpComp.Name = "ExpComp";
            this.ExpComp.Size = new System.Drawing.Size(49, 22);
            this.ExpComp.TabIndex = 9;
            this.ExpComp.ValueChanged += new System.EventHandler(this.ExpCompSelected);
            // 
            // LightMeterList
            // 
            this.LightMeterList.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.LightMeterList.Columns.Add(this.columnHeader14);
            this.LightMeterList.FullRowSelect = true;
            this.LightMeterList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.LightMeterList.Location = new System.Drawing.Point(95, 192);
            this.LightMeterList.Name = "LightMeterList";
            this.LightMeterList.Size = new System.Drawing.Size(86, 50);
            this.LightMeterList.TabIndex = 8;
            this.LightMeterList.View = System.Windows.Forms.View.List;
            this.LightMeterList.SelectedIndexChanged += new System.EventHandler(this.LightMeterSelected);
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "Lens";
            this.columnHeader14.Width = 179;
            // 
            // FilmFrame
            // 
            this.FilmFrame.Location = new System.Drawing.Point(83, 3);
            this.FilmFrame.Maximum = new decimal(new int[] {36, 0, 0, 0});
            this.FilmFrame.Name = "FilmFrame";
            this.FilmFrame.Size = new System.Drawing.Size(49, 22);
            this.FilmFrame.TabIndex = 6;
            this.FilmFrame.ValueChanged += new System.EventHandler(this.FrameSelected);
            // 
            // FilmList
            // 
            this.FilmList.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.FilmList.Columns.Add(this.columnHeader13);
            this.FilmList.FullRowSelect = true;
            this.FilmList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.FilmList.Location = new System.Drawing.Point(3, 192);
            this.FilmList.Name = "FilmList";
            this.FilmList.Size = new System.Drawing.Size(86, 50);
            this.FilmList.TabIndex = 4;
            this.FilmList.View = System.Windows.Forms.View.List;
            this.FilmList.SelectedIndexChanged += new System.EventHandler(this.FilmSelected);
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "Lens";
            this.columnHeader13.Width = 179;
            // 
            // FilmApertureList
            // 
            this.FilmApertureList.Columns.Add(this.columnHeader11);
            this.FilmApertureList.FullRowSelect = true;
            this.FilmApertureList.Location = new System.Drawing.Point(185, 31);
            this.FilmApertureList.Name = "FilmApertureList";
            this.FilmApertureList.Size = new System.Drawing.Size(52, 104);
            this.FilmApertureList.TabIndex = 3;
            this.FilmApertureList.View = System.Windows.Forms.View.List;
            this.FilmApertureList.SelectedIndexChanged += new System.EventHandler(this.FilmApertureSelected);
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "FStop";
            this.columnHeader11.Width = 60;
            // 
            // FilmCounter
            // 
            this.FilmCounter.Location = new System.Drawing.Point(7, 3);
            this.FilmCounter.Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.FilmCounter.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.FilmCounter.Name = "FilmCounter";
            this.FilmCounter.Size = new System.Drawing.Size(70, 22);
            this.FilmCounter.TabIndex = 2;
            this.FilmCounter.Value = new decimal(new int[] {1, 0, 0, 0});
            this.FilmCounter.ValueChanged += new System.EventHandler(this.SetFilmCounter);
            // 
            // FilmCameraList
            // 
            this.FilmCameraList.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.FilmCameraList.Columns.Add(this.columnHeader9);
            this.FilmCameraList.FullRowSelect = true;
            this.FilmCameraList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.FilmCameraList.Location = new System.Drawing.Point(3, 139);
            this.FilmCameraList.Name = "FilmCameraList";
            this.FilmCameraList.Size = new System.Drawing.Size(86, 50);
            this.FilmCameraList.TabIndex = 5;
            this.FilmCameraList.View = System.Windows.Forms.View.List;
            this.FilmCameraList.SelectedIndexChanged += new System.EventHandler(this.FilmCameraSelected);
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Lens";
            this.columnHeader9.Width = 179;
            // 
            // FilmLensList
            // 
            this.FilmLensList.Columns.Add(this.columnHeader6);
            this.FilmLensList.FullRowSelect = true;
            this.FilmLensList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.FilmLensList.Location = new System.Drawing.Point(3, 31);
            this.FilmLensList.Name = "FilmLensList";
            this.FilmLensList.Size = new System.Drawing.Size(179, 104);
            this.FilmLensList.TabIndex = 1;
            this.FilmLensList.View = System.Windows.Forms.View.List;
            this.FilmLensList.SelectedIndexChanged += new System.EventHandler(this.FilmLensSelected);
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Lens";
            this.columnHeader6.Width = 179;
            // 
            // hardwareButtons
            // 
            this.hardwareButtons.AssociatedControl = null;
            this.hardwareButtons.HardwareKey = Microsoft.WindowsCE.Forms.HardwareKeys.None;
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.dataGrid1.Location = new System.Drawing.Point(0, 0);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(240, 200);
            this.dataGrid1.TabIndex = 0;
            // 
            // dataGrid2
            // 
            this.dataGrid2.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.dataGrid2.Location = new System.Drawing.Point(0, 0);
            this.dataGrid2.Name = "dataGrid2";
            this.dataGrid2.Size = new System.Drawing.Size(240, 200);
            this.dataGrid2.TabIndex = 0;
            // 
            // ClockTimer
            // 
            this.ClockTimer.Enabled = true;
            this.ClockTimer.Interval = 1;
            this.ClockTimer.Tick += new System.EventHandler(this.TimerRefresh);
            // 
            // GpsTimer
            // 
            this.GpsTimer.Enabled = true;
            this.GpsTimer.Interval = 1000;
            this.GpsTimer.Tick += new System.EventHandler(this.GpsTimer_Tick);
            // 
            // GpsLogTimer
            // 
            this.GpsLogTimer.Enabled = true;
            this.GpsLogTimer.Interval = 10000;
            this.GpsLogTimer.Tick += new System.EventHandler(this.GpsLogTimer_Tick);
            // 
            // tabPageMain
            // 
            this.tabPageMain.Controls.Add(this.label1);
            this.tabPageMain.Controls.Add(this.pictureBox2);
            this.tabPageMain.Controls.Add(this.label3);
            this.tabPageMain.Controls.Add(this.label4);
            this.tabPageMain.Controls.Add(this.label5);
            this.tabPageMain.Controls.Add(this.label6);
            this.tabPageMain.Controls.Add(this.label7);
            this.tabPageMain.Location = new System.Drawing.Point(0, 0);
            this.tabPageMain.Name = "tabPageMain";
            this.tabPageMain.Size = new System.Drawing.Size(240, 245);
            this.tabPageMain.Text = "Main";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(49, 211);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(154, 20);
            this.label1.Text = "A new life in a digital age";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(49, 71);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(136, 129);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(225, 20);
            this.label3.Text = "2005-12-11 23:12:12";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(7, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 20);
            this.label4.Text = "Longitude:";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(7, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 20);
            this.label5.Text = "Latitude:";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(85, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(148, 20);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(85, 4);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(148, 20);
            this.label7.Text = "No GPS signal...";
            // 
            // tabPageSetup
            // 
            this.tabPageSetup.Controls.Add(this.listView1);
            this.tabPageSetup.Controls.Add(this.listView2);
            this.tabPageSetup.Location = new System.Drawing.Point(0, 0);
            this.tabPageSetup.Name = "tabPageSetup";
            this.tabPageSetup.Size = new System.Drawing.Size(240, 245);
            this.tabPageSetup.Text = "Setup Lenses";
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.Add(this.columnHeader1);
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(172, 245);
            this.listView1.TabIndex = 3;
            this.listView1.View = System.Windows.Forms.View.List;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "LensListSetupHeader";
            this.columnHeader1.Width = 172;
            // 
            // listView2
            // 
            this.listView2.CheckBoxes = true;
            this.listView2.Columns.Add(this.columnHeader2);
            this.listView2.Location = new System.Drawing.Point(178, 0);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(62, 245);
            this.listView2.TabIndex = 2;
            this.listView2.View = System.Windows.Forms.View.List;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "SetupFStop";
            this.columnHeader2.Width = 60;
            // 
            // tabPageLenses
            // 
            this.tabPageLenses.Controls.Add(this.button1);
            this.tabPageLenses.Controls.Add(this.button2);
            this.tabPageLenses.Controls.Add(this.listView3);
            this.tabPageLenses.Controls.Add(this.listView4);
            this.tabPageLenses.Location = new System.Drawing.Point(0, 0);
            this.tabPageLenses.Name = "tabPageLenses";
            this.tabPageLenses.Size = new System.Drawing.Size(240, 245);
            this.tabPageLenses.Text = "Lenses";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(141, 219);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(72, 20);
            this.button1.TabIndex = 4;
            this.button1.Text = "Stop Log";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(29, 219);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(72, 20);
            this.button2.TabIndex = 3;
            this.button2.Text = "Start Log";
            // 
            // listView3
            // 
            this.listView3.Columns.Add(this.columnHeader3);
            this.listView3.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.listView3.FullRowSelect = true;
            this.listView3.Location = new System.Drawing.Point(188, 0);
            this.listView3.Name = "listView3";
            this.listView3.Size = new System.Drawing.Size(52, 213);
            this.listView3.TabIndex = 2;
            this.listView3.View = System.Windows.Forms.View.List;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "FStop";
            this.columnHeader3.Width = 60;
            // 
            // listView4
            // 
            this.listView4.Columns.Add(this.columnHeader4);
            this.listView4.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.listView4.FullRowSelect = true;
            this.listView4.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView4.Location = new System.Drawing.Point(3, 0);
            this.listView4.Name = "listView4";
            this.listView4.Size = new System.Drawing.Size(179, 213);
            this.listView4.TabIndex = 1;
            this.listView4.View = System.Windows.Forms.View.List;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Lens";
            this.columnHeader4.Width = 179;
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
            // MainToolbar
            // 
            this.MainToolbar.Buttons.Add(this.Separator);
            this.MainToolbar.Buttons.Add(this.SaveButton);
            this.MainToolbar.Buttons.Add(this.ExitButton);
            this.MainToolbar.Buttons.Add(this.screenCapture);
            this.MainToolbar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.MainToolbar.ImageList = this.imageList;
            this.MainToolbar.Name = "MainToolbar";
            this.MainToolbar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.MainToolbar_ButtonClick);
            // 
            // Separator
            // 
            this.Separator.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // SaveButton
            // 
            this.SaveButton.ImageIndex = 2;
            // 
            // ExitButton
            // 
            this.ExitButton.ImageIndex = 1;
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
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.MainToolbar);
            this.Controls.Add(this.tabControl);
            this.Menu = this.mainMenu;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "Lorvovio.example GPS tracker";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Splash_Load);
            this.tpOptions.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tpStart.ResumeLayout(false);
            this.tpSetupLenses.ResumeLayout(false);
            this.tpDigital.ResumeLayout(false);
            this.tpFilm.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            this.tabPageSetup.ResumeLayout(false);
            this.tabPageLenses.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set by WriteMFLog after the first record. InitMFLog checks it so that one mflog file is
        /// opened per run, and Exit checks it to close that file.
        /// </summary>
        private bool isLogStarted = false;
        /// <summary>
        /// True between the Start and Stop buttons. GPX trackpoints and time-based digital records
        /// are added only while it is set.
        /// </summary>
        private bool isGpxLogStarted = false;
        /// <summary>
        /// Starts true so the first visit to the Setup tab loads from the database. Each
        /// maintenance menu item sets it again, and InitPages clears it after reloading.
        /// </summary>
        public bool isSetupChanged = true;
        /// <summary>
        /// Texts are matched exactly against the items built in FillSetupAperture to pre-check
        /// them, so an entry not in that list checks nothing.
        /// </summary>
        private string[] defaultAppertures = new string[]
               { "f2.8", "f4", "f5.6", "f8", "f11", "f16", "f22" }; // defaults
        /// <summary>
        /// Matched exactly against the items built in FillSetupTime. All six appear there, so all
        /// six start checked.
        /// </summary>
        private string[] defaultTimes = new string[]
               { "30", "60", "125", "250", "500", "1000" }; // defaults
        GpsHandler.Gps _gps = new GpsHandler.Gps();
        GpxHandler.Gpx _gpx = new GpxHandler.Gpx();
        MFLog _mfl = new MFLog();
        DefaultValues defVal = new DefaultValues();
        /// <summary>
        /// Created in the constructor from the application folder and database name. It must exist
        /// before FilmCounter is set or any setup list is filled.
        /// </summary>
        XmlProcessor xmlProc = null;
        /// <summary>
        /// Opened lazily by InitMFLog, written through _mfl, and closed only in Exit.
        /// </summary>
        System.IO.TextWriter mflWriter = null;
        /// <summary>
        /// Opened by InitGpxLog on Start and closed by WriteGpxLogFile on Stop or exit.
        /// </summary>
        System.IO.TextWriter gpxWriter = null;
        /// <summary>
        /// The last fix shown or logged by GpsLogTimer_Tick. Starting at 0 means the first valid
        /// fix always counts as a change, unless it is exactly 0,0.
        /// </summary>
        double lastLatitude = 0;
        double lastLongitude = 0;
        /// <summary>
        /// These hold the text of the item last picked in each runtime list; an empty string means
        /// nothing is chosen yet. Notes, validation and log records all read these fields rather
        /// than the controls.
        /// </summary>
        private string _selectedLens = "";
        private string _selectedFilmLens = "";
        private string _selectedAperture = "";
        private string _selectedFilmAperture = "";
        private string _selectedFilmTime = "";
        private string _selectedFrame = "";
        private decimal _selectedExpComp = new decimal(0);
        private decimal _selectedDigitalExpComp = new decimal(0);
        private string _selectedDigitalFrame = "";
        private string _selectedDigitalCamera = "";
        private string _selectedFilmCamera = "";
        private string _selectedLightMeter = "";
        private string _selectedFilmCustom = "";
        private string _selectedDigitalCustom = "";
        /// <summary>
        /// Dirty flags set by the selection handlers. validate_film and validate_digital refuse to
        /// log while the flag is false, and fillMFInfo clears it once a record is built.
        /// </summary>
        private bool _filmInfoChanged = false;
        private bool _digitalInfoChanged = false;
        private string _selectedFilm = "";
        /// <summary>
        /// About and NoteForm are created once and reused. The entry forms are created anew on each
        /// menu click.
        /// </summary>
        AboutBox About = null;
        Note NoteForm = null;
        LensEntry LensEntryForm = null;
        DigitalCameraEntry DigitalCameraEntryForm = null;
        FilmCameraEntry FilmCameraEntryForm = null;
        LightMeterEntry LightMeterEntryForm = null;
        CustomEntry CustomEntryForm = null;
        FilmInCameraEntry FilmInCameraEntryForm = null;
        FilmEntry FilmEntryForm = null;
        
        /// <summary>
        /// Note text typed for the next record. fillMFInfo copies it into the record and then
        /// empties it, so a note is attached to one record only.
        /// </summary>
        private string _note = "";
        public string Note
        {
            get { return _note; }
            set { _note = value; }

        }

        /// <summary>
        /// Shows the splash screen and disables the form first; DoEvents lets the splash paint
        /// before the slow initialisation runs. xmlProc is assigned before FilmCounter.Value is
        /// set, because that change raises SetFilmCounter, which writes back through xmlProc.
        /// int.Parse throws if the stored counter is not an integer. The stored value must also lie
        /// within FilmCounter's 1..10000 range.
        /// </summary>
        public MainForm()
        {
            splashForm = new SplashForm();
            splashForm.Owner = this;
            splashForm.Show();
            Application.DoEvents();
            this.Enabled = false;

            
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            InitializationClass initClass = new InitializationClass();
            initClass.Initialize(splashForm);
            About = new AboutBox();
            NoteForm = new Note();
            xmlProc = new XmlProcessor(defVal.ApplicationFolder + defVal.LensDatabase);
            FilmCounter.Value = int.Parse(xmlProc.getFilmCounter());
            NoteForm.mf = this;
            // The GPS port is opened once here. Both timers check Opened on every tick and show
            // "GPS not connected" while it is false.
            if (!_gps.Opened)
                _gps.Open();
            btStopLog.Enabled = false;
            // Starts on the Setup tab and fills it explicitly. If the index change also raised
            // InitPages, the second call returns early because isSetupChanged is already false.
            tabControl.SelectedIndex = 1;
            InitPages(tabControl, EventArgs.Empty);


        }
        /// <summary>
        /// Runs when the form loads. It re-enables and shows the form and closes the splash opened
        /// by the constructor.
        /// </summary>
        private void Splash_Load(object sender, System.EventArgs e)
        {
            this.Enabled = true;
            this.Visible = true;
            splashForm.Close();
        }

		/// <summary>
		/// Cancelling the confirmation leaves logging and GPS running. On OK, the frame log is
		/// closed and any running GPX track is written. The GPS is then closed before the
		/// application exits.
		/// </summary>
		private void Exit()
		{
            DialogResult result = MessageBox.Show("Are you sure?", "Exit confirmation",
                                                 MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                                                 MessageBoxDefaultButton.Button1);
			
            if (result != DialogResult.OK)
            {
                return;
            }

            if (isLogStarted)
            {
                _mfl.CloseMFLog(mflWriter);
            }
            if (isGpxLogStarted)
            {
                // Also closes gpxWriter, so the track file is complete on disk.
                WriteGpxLogFile();
            }
            if (_gps.Opened)
                _gps.Close();
            Application.Exit();
		}

        private void ExitApplication(object sender, System.EventArgs e)
        {
            Exit();
        }

        /// <summary>
        /// Rebuilds a runtime list from the checked items of its setup list, then reselects the
        /// first item whose text equals the stored choice. Example: setup has 50mm checked and 85mm
        /// unchecked, and the stored choice is "85mm". The list then shows only 50mm with nothing
        /// selected, while the _selected* field still holds "85mm".
        /// </summary>
        private void FillList(ListView srcList, ListView destList, string selected)
        {
            destList.Clear();
            for (int i = 0; i < srcList.Items.Count; i++)
            {
                if (srcList.Items[i].Checked == true)
                {
                    destList.Items.Add(new LensButton(srcList.Items[i].Text));
                }
            }
            for (int i = 0; i < destList.Items.Count; i++)
            {
                // CompareTo is a culture-sensitive comparison; zero means the texts are equal.
                if (destList.Items[i].Text.CompareTo(selected) == 0)
                {
                    destList.Items[i].Selected = true;
                    // Stops at the first match, so duplicate texts leave only the first one
                    // selected.
                    return;
                }
            }
        }
        /// <summary>
        /// Rebuilds a setup list from one database list. Entries with a null or empty title are
        /// skipped, and each entry's marked flag is passed to the item.
        /// </summary>
        private void FillSetupList(MFList sourceDB, ListView lv)
        {
            lv.Clear();
            foreach(ListEntry le in sourceDB)
                if (!String.IsNullOrEmpty(le.title))
                    if (le.title.CompareTo("") == 1)
                        lv.Items.Add(new LensButton(le.title, le.marked));
        }
        /// <summary>
        /// Apertures do not come from the database. The fixed 27 stops are rebuilt on every reload,
        /// and only the defaults end up checked, so earlier checks on this list are lost.
        /// </summary>
        private void FillSetupAperture()
        {
            ApertureListSetup.Clear();
            ApertureListSetup.Items.Add(new ApertureButton("f0.95"));
            ApertureListSetup.Items.Add(new ApertureButton("f1.0"));
            ApertureListSetup.Items.Add(new ApertureButton("f1.1"));
            ApertureListSetup.Items.Add(new ApertureButton("f1.2"));
            ApertureListSetup.Items.Add(new ApertureButton("f1.4"));

            ApertureListSetup.Items.Add(new ApertureButton("f1.5"));
            ApertureListSetup.Items.Add(new ApertureButton("f1.7"));
            ApertureListSetup.Items.Add(new ApertureButton("f1.8"));
            ApertureListSetup.Items.Add(new ApertureButton("f1.9"));
            ApertureListSetup.Items.Add(new ApertureButton("f2"));

            ApertureListSetup.Items.Add(new ApertureButton("f2.4"));
            ApertureListSetup.Items.Add(new ApertureButton("f2.5"));
            ApertureListSetup.Items.Add(new ApertureButton("f2.8"));
            ApertureListSetup.Items.Add(new ApertureButton("f3"));
            ApertureListSetup.Items.Add(new ApertureButton("f3.3"));

            ApertureListSetup.Items.Add(new ApertureButton("f3.5"));
            ApertureListSetup.Items.Add(new ApertureButton("f3.6"));
            ApertureListSetup.Items.Add(new ApertureButton("f4"));
            ApertureListSetup.Items.Add(new ApertureButton("f4.5"));
            ApertureListSetup.Items.Add(new ApertureButton("f5.6"));
           
            ApertureListSetup.Items.Add(new ApertureButton("f6.3"));
            ApertureListSetup.Items.Add(new ApertureButton("f8"));
            ApertureListSetup.Items.Add(new ApertureButton("f11"));
            ApertureListSetup.Items.Add(new ApertureButton("f16"));
            ApertureListSetup.Items.Add(new ApertureButton("f22"));
            
            ApertureListSetup.Items.Add(new ApertureButton("f32"));
            ApertureListSetup.Items.Add(new ApertureButton("f64"));

            // Every item is compared with every default; an item is checked when any default
            // matches its text.
            for (int i = 0; i < ApertureListSetup.Items.Count; i++)
            {
                foreach (string str in defaultAppertures)
                {
                    if (ApertureListSetup.Items[i].Text.CompareTo(str) == 0)
                    ApertureListSetup.Items[i].Checked = true;
                }
            }
        }

        /// <summary>
        /// Shutter times are also fixed, 18 entries including "B". Only defaultTimes are checked
        /// after each reload.
        /// </summary>
        private void FillSetupTime()
        {
            TimeListSetup.Clear();
            TimeListSetup.Items.Add(new TimeButton("B"));
            TimeListSetup.Items.Add(new TimeButton("1"));
            TimeListSetup.Items.Add(new TimeButton("2"));
            TimeListSetup.Items.Add(new TimeButton("5"));
            TimeListSetup.Items.Add(new TimeButton("8"));


            TimeListSetup.Items.Add(new TimeButton("10"));
            TimeListSetup.Items.Add(new TimeButton("15"));
            TimeListSetup.Items.Add(new TimeButton("25"));
            TimeListSetup.Items.Add(new TimeButton("30"));
            TimeListSetup.Items.Add(new TimeButton("60"));

            TimeListSetup.Items.Add(new TimeButton("125"));
            TimeListSetup.Items.Add(new TimeButton("250"));
            TimeListSetup.Items.Add(new TimeButton("400"));
            TimeListSetup.Items.Add(new TimeButton("500"));
            TimeListSetup.Items.Add(new TimeButton("1000"));

            TimeListSetup.Items.Add(new TimeButton("2000"));
            TimeListSetup.Items.Add(new TimeButton("4000"));
            TimeListSetup.Items.Add(new TimeButton("8000"));
            
            for (int i = 0; i < TimeListSetup.Items.Count; i++)
            {
                foreach (string str in defaultTimes)
                {
                    if (TimeListSetup.Items[i].Text.CompareTo(str) == 0)
                        TimeListSetup.Items[i].Checked = true;
                }
            }

        }
        private void FillStartPage()
        {
        }

        /// <summary>
        /// Reloads every setup list. reset is called on the processor before the lists are read,
        /// and aperture and time lists are rebuilt from constants rather than from the file.
        /// </summary>
        public void FillFromSetup()
        {
            xmlProc.reset();
            FillSetupList(xmlProc.getList("lenses"), LensListSetup);
            FillSetupList(xmlProc.getList("lightmeters"), LightMeterListSetup);
            FillSetupList(xmlProc.getList("custom"), CustomListSetup);
            FillSetupList(xmlProc.getList("filmbodies"), CameraListSetup);
            FillSetupList(xmlProc.getList("digitalbodies"), DigitalCameraListSetup);
            FillSetupAperture();
            FillSetupTime();
            FillSetupList(xmlProc.getList("filmtypes"), FilmListSetup);
        }
        /// <summary>
        /// Runs on every tab change. Tab indexes follow the order the pages were added: 0 Main, 1
        /// Setup, 2 Digital, 3 Film, 4 Setup-2, and index 4 does nothing here. The Digital and Film
        /// lists are rebuilt on each visit, so checks changed on the setup tabs take effect there.
        /// </summary>
        private void InitPages(object sender, System.EventArgs e)
        {
            switch (tabControl.SelectedIndex)
            {
                case 0:
                    FillStartPage();
                    break;
                case 1:
                    // Skips the database reload unless a maintenance form was opened since the
                    // last load, which keeps the user's unsaved checks.
                    if (!isSetupChanged) return;
                    FillFromSetup();
                    isSetupChanged = false;
                    break;
                case 2:
                    if (LogByFrame.Checked)
                    {
                    }
                    else { 
                    }
                    FillList(LensListSetup, LensList, _selectedLens);
                    FillList(DigitalCameraListSetup, DigitalCameraList, _selectedDigitalCamera);
                    FillList(ApertureListSetup, ApertureList, _selectedAperture);
                    FillList(CustomListSetup, CustomList, _selectedDigitalCustom);
                    break;
                case 3:
                    FillList(CameraListSetup, FilmCameraList, _selectedFilmCamera);
                    FillList(LightMeterListSetup, LightMeterList, _selectedLightMeter);
                    FillList(CustomListSetup, CustomFilmList, _selectedFilmCustom);
                    FillList(LensListSetup, FilmLensList, _selectedFilmLens);
                    FillList(ApertureListSetup, FilmApertureList, _selectedFilmAperture);
                    FillList(TimeListSetup, FilmTimeList, _selectedFilmTime);
                    FillList(FilmListSetup, FilmList, _selectedFilm);
                    break;
            }            
        }
        /// <summary>
        /// Shows the local date and time in long formats on each clock tick.
        /// </summary>
        private void TimerRefresh(object sender, System.EventArgs e)
        {
            this.lbDate.Text = System.DateTime.Now.ToLocalTime().ToLongDateString() + " " + System.DateTime.Now.ToLocalTime().ToLongTimeString();
        }

        /// <summary>
        /// Disables Start and enables Stop so the two alternate. InitGpxLog runs before the flag is
        /// set, because it returns early once the flag is true.
        /// </summary>
        private void StartLog(object sender, System.EventArgs e)
        {
            btStartLog.Enabled = false;
            btStopLog.Enabled = true;
            InitGpxLog();
            isGpxLogStarted = true;
        }

        /// <summary>
        /// Writes the collected track to the file opened by StartLog, closes it, and re-enables
        /// Start.
        /// </summary>
        private void StopLog(object sender, System.EventArgs e)
        {
            btStartLog.Enabled = true;
            btStopLog.Enabled = false;
            WriteGpxLogFile();
            isGpxLogStarted = false;
        }
        /// <summary>
        /// The file name comes from DateTime.Now.ToString: ':', '.', '\' and '/' become '_' and
        /// spaces are dropped. This gives "mflog-&lt;stamp&gt;.xml" in the log folder. The folder
        /// is created if missing. An existing file of the same name is overwritten and written as
        /// big-endian UTF-16.
        /// </summary>
        private void InitMFLog()
        {
            if (isLogStarted) return;
            string fileName1 = DateTime.Now.ToString().Replace(":", "_").Replace(".", "_").Replace("\\", "_").Replace("/", "_").Replace(" ", "");
            if (!System.IO.Directory.Exists(defVal.LogFolder))
            {
                System.IO.Directory.CreateDirectory(defVal.LogFolder);
            }
            string filename = defVal.LogFolder + @"\" + "mflog-" + fileName1 + ".xml";
            mflWriter = new System.IO.StreamWriter(filename, false, Encoding.BigEndianUnicode);
            _mfl.InitMFLog(mflWriter);

        }
        /// <summary>
        /// Clears the track name and description and opens "mfltlog-&lt;stamp&gt;.gpx", using the
        /// same stamp rules and encoding as InitMFLog. Nothing is written until WriteGpxLogFile.
        /// </summary>
        private void InitGpxLog()
        {
            if (isGpxLogStarted) return;
            _gpx.Name = "";
            _gpx.Description = "";
            string fileName1 = DateTime.Now.ToString().Replace(":", "_").Replace(".", "_").Replace("\\", "_").Replace("/", "_").Replace(" ", "");
            if (!System.IO.Directory.Exists(defVal.LogFolder))
            {
                System.IO.Directory.CreateDirectory(defVal.LogFolder);
            }
            string filename = defVal.LogFolder + @"\" + "mfltlog-" + fileName1 + ".gpx";
            gpxWriter = new System.IO.StreamWriter(filename, false, Encoding.BigEndianUnicode);

        }
        /// <summary>
        /// Opens the frame log on the first write only, then has _mfl write through the shared
        /// writer on every call.
        /// </summary>
        private void WriteMFLog()
        {
            if (!isLogStarted)
            {
                InitMFLog();
            }
            isLogStarted = true;
            _mfl.GetMFLog(mflWriter);
        }

        /// <summary>
        /// Requires gpxWriter to have been opened by InitGpxLog. After this call the writer is
        /// closed and cannot be written again.
        /// </summary>
        private void WriteGpxLogFile()
        {
            _gpx.GetGpx(gpxWriter);
            gpxWriter.Close();
        }

        /// <summary>
        /// Builds the digital lens tag from the focused items, not the stored selections. Example:
        /// lens "50mm" and aperture "f8" give "DL_50mm|f8". With nothing focused it still returns
        /// "DL_", unlike the other three tag builders.
        /// </summary>
        private string getCurrentLens()
        {
            string tmp = "DL_";
            if (LensList.FocusedItem != null && !String.IsNullOrEmpty(LensList.FocusedItem.Text))
            {
                tmp += LensList.FocusedItem.Text;
            }
            if (ApertureList.FocusedItem != null && !String.IsNullOrEmpty(ApertureList.FocusedItem.Text))
            {
                tmp += "|" + ApertureList.FocusedItem.Text;
            }
            return tmp;
        }
        /// <summary>
        /// Example: lens "35mm", aperture "f11" and time "125" give "FL_35mm|f11|125". With nothing
        /// focused the result is an empty string.
        /// </summary>
        private string getCurrentLensFilm()
        {
            string tmp = "FL_";
            if (FilmLensList.FocusedItem != null && !String.IsNullOrEmpty(FilmLensList.FocusedItem.Text))
            {
                tmp += FilmLensList.FocusedItem.Text;
            }
            if (FilmApertureList.FocusedItem != null && !String.IsNullOrEmpty(FilmApertureList.FocusedItem.Text))
            {
                tmp += "|" + FilmApertureList.FocusedItem.Text;
            }
            if (FilmTimeList.FocusedItem != null && !String.IsNullOrEmpty(FilmTimeList.FocusedItem.Text))
            {
                tmp += "|" + FilmTimeList.FocusedItem.Text;
            }
            if (tmp == "FL_") tmp = ""; 
            return tmp;
        }
        /// <summary>
        /// Camera and custom value are appended with no separator between them. The result is empty
        /// when neither is focused.
        /// </summary>
        private string getCurrentCamera()
        {
            string tmp = "DC_";
            if (DigitalCameraList.FocusedItem != null && !String.IsNullOrEmpty(DigitalCameraList.FocusedItem.Text))
            {
                tmp += DigitalCameraList.FocusedItem.Text;
            }
            if (CustomList.FocusedItem != null && !String.IsNullOrEmpty(CustomList.FocusedItem.Text))
            {
                tmp += CustomList.FocusedItem.Text;
            }
            if (tmp == "DC_") tmp = ""; 
            return tmp;
        }
        /// <summary>
        /// Camera, light meter and custom value are appended with no separators. The result is
        /// empty when none is focused.
        /// </summary>
        private string getCurrentCameraFilm()
        {
            string tmp = "FC_";
            if (FilmCameraList.FocusedItem != null && !String.IsNullOrEmpty(FilmCameraList.FocusedItem.Text))
            {
                tmp += FilmCameraList.FocusedItem.Text;
            }
            if (LightMeterList.FocusedItem != null && !String.IsNullOrEmpty(LightMeterList.FocusedItem.Text))
            {
                tmp += LightMeterList.FocusedItem.Text;
            }
            if (CustomFilmList.FocusedItem != null && !String.IsNullOrEmpty(CustomFilmList.FocusedItem.Text))
            {
                tmp += CustomFilmList.FocusedItem.Text;
            }
            if (tmp == "FC_") tmp = "";
            return tmp;
        }

        /// <summary>
        /// Runs every second. "Searching..." is written before the validity check, so an invalid
        /// fix leaves that text showing. Because fillMFInfo copies these labels, a record can carry
        /// a status text instead of coordinates.
        /// </summary>
        private void GpsTimer_Tick(object sender, System.EventArgs e)
        {
            if (!_gps.Opened)
            {
                lbLatitudeValue.Text = "GPS not connected";
                return;
            }
            GpsHandler.GpsPosition tmp = _gps.GetPosition();
            lbLatitudeValue.Text = "Searching...";
            lbLongitudeValue.Text = "Searching...";
            
            if (!tmp.LatitudeValid || !tmp.LongitudeValid)
                return;
            try
            {
                double latitud = tmp.RawLatitude;
                double longtitude = tmp.RawLongitude;
                lbLatitudeValue.Text = latitud.ToString();
                lbLongitudeValue.Text = longtitude.ToString();
            }
            catch (Exception _e)
            {
                MessageBox.Show("Gps: " + _e.Message);
            }

        }

        /// <summary>
        /// The selection handlers share a pattern: when the selection is cleared, FocusedItem is
        /// null and reading Text throws. The empty catch then keeps the previous choice and leaves
        /// the dirty flag untouched.
        /// </summary>
        private void LensSelected(object sender, System.EventArgs e)
        {
            try { _selectedLens = LensList.FocusedItem.Text; _digitalInfoChanged = true; }
            catch { }
        }
        private void FilmLensSelected(object sender, System.EventArgs e)
        {
            try { _selectedFilmLens = FilmLensList.FocusedItem.Text; _filmInfoChanged = true; }
            catch { }
        }
        private void ApertureSelected(object sender, System.EventArgs e)
        {
            try { _selectedAperture = ApertureList.FocusedItem.Text; _digitalInfoChanged = true; }
            catch { }
        }

        private void FilmApertureSelected(object sender, System.EventArgs e)
        {
            try { _selectedFilmAperture = FilmApertureList.FocusedItem.Text; _filmInfoChanged = true; }
            catch { }
        }
        private void FilmTimeSelected(object sender, System.EventArgs e)
        {
            try { _selectedFilmTime = FilmTimeList.FocusedItem.Text; _filmInfoChanged = true; }
            catch { }
        }
        /// <summary>
        /// ExpComp runs from -5 to 5 in whole steps, as set in the designer.
        /// </summary>
        private void ExpCompSelected(object sender, System.EventArgs e)
        {
            try { _selectedExpComp = ExpComp.Value; _filmInfoChanged = true; }
            catch { }
        }
        private void DigitalExpCompSelected(object sender, System.EventArgs e)
        {
            try { _selectedDigitalExpComp = DigitalExpComp.Value; _digitalInfoChanged = true; }
            catch { }
        }
        /// <summary>
        /// FilmFrame allows 0 to 36. The frame is stored as text because records hold strings.
        /// </summary>
        private void FrameSelected(object sender, System.EventArgs e)
        {
            try { _selectedFrame = FilmFrame.Value.ToString(); _filmInfoChanged = true; }
            catch { }
        }
        private void DigitalFrameSelected(object sender, System.EventArgs e)
        {
            try { _selectedDigitalFrame = DigitalFrame.Value.ToString(); _digitalInfoChanged = true; }
            catch { }
        }
        private void FilmSelected(object sender, System.EventArgs e)
        {
            try { _selectedFilm = FilmList.FocusedItem.Text; _filmInfoChanged = true; }
            catch { }
        }
        private void FilmCameraSelected(object sender, System.EventArgs e)
        {
            try { _selectedFilmCamera = FilmCameraList.FocusedItem.Text; _filmInfoChanged = true; }
            catch { }
        }
        private void LightMeterSelected(object sender, System.EventArgs e)
        {
            try { _selectedLightMeter = LightMeterList.FocusedItem.Text; _filmInfoChanged = true; }
            catch { }
        }
        private void CustomFilmSelected(object sender, System.EventArgs e)
        {
            try { _selectedFilmCustom = CustomFilmList.FocusedItem.Text; _filmInfoChanged = true; }
            catch { }
        }
        private void CustomDigitalSelected(object sender, System.EventArgs e)
        {
            try { _selectedDigitalCustom = CustomList.FocusedItem.Text; _digitalInfoChanged = true; }
            catch { }
        }
        private void DigitalCameraSelected(object sender, System.EventArgs e)
        {
            try { 
                _selectedDigitalCamera = DigitalCameraList.FocusedItem.Text; 
                _digitalInfoChanged = true; 
            }
            catch { }
        }

        /// <summary>
        /// Builds one record from the stored selections for either the digital or the film side,
        /// and clears that side's dirty flag. The capture time is taken now. The pending note is
        /// moved into the record and cleared. GPS values are copied from the on-screen labels, so
        /// they are whatever the timers last displayed.
        /// </summary>
        private MFInfo fillMFInfo(bool digital)
        {
            MFInfo mfInfo = new MFInfo();
            if (digital)
            {
                mfInfo.Aperture = _selectedAperture;
                mfInfo.Camera = _selectedDigitalCamera;
                mfInfo.Lens = _selectedLens;
                mfInfo.Frame = _selectedDigitalFrame;
                mfInfo.ExpComp = _selectedDigitalExpComp.ToString();
                mfInfo.Custom = _selectedDigitalCustom;
                _digitalInfoChanged = false;
            }
            else
            {
                mfInfo.Aperture = _selectedFilmAperture;
                mfInfo.Time = _selectedFilmTime;
                mfInfo.Camera = _selectedFilmCamera;
                mfInfo.LightMeter = _selectedLightMeter;
                // The film number is read from the counter directly rather than from a stored
                // selection.
                mfInfo.FilmNumber = FilmCounter.Value.ToString();
                mfInfo.Frame = _selectedFrame;
                mfInfo.Lens = _selectedFilmLens;
                mfInfo.Film = _selectedFilm;
                mfInfo.ExpComp = _selectedExpComp.ToString();
                mfInfo.Custom = _selectedFilmCustom;
                _filmInfoChanged = false;
            }
            mfInfo.CaptureDate = System.DateTime.Now;
            mfInfo.Note = this.Note;
            this.Note = ""; 
            mfInfo.GpsLatitude = lbLatitudeValue.Text;
            mfInfo.GpsLongtitude = lbLongitudeValue.Text;
            return mfInfo;
        }
        /// <summary>
        /// Returns false silently when nothing on the Film tab changed since the last record.
        /// Otherwise it reports only the first missing choice, checked in a fixed order. Example:
        /// the lens is set but the aperture is empty, so "Select an Aperture" is shown and nothing
        /// is logged. The flag stays set, so the next save checks again.
        /// </summary>
        private bool validate_film()
        {

            if (!_filmInfoChanged) return false;
            else 
            if (String.IsNullOrEmpty(_selectedFilmLens)){
                MessageBox.Show("Select a Lens on Film Tab!");
                return false;
            }
            else
            if (String.IsNullOrEmpty(_selectedFilmAperture)){
                MessageBox.Show("Select an Aperture on Film Tab!");
                return false;
            }else
            if (String.IsNullOrEmpty(_selectedFilmTime)){
                MessageBox.Show("Select a time on Film Tab!");
                return false;
            }else
            if (String.IsNullOrEmpty(_selectedLightMeter)){
                MessageBox.Show("Select a lightmeter on Film Tab!");
                return false;
            }else
            if (String.IsNullOrEmpty(_selectedFilm)){
                MessageBox.Show("Select a Film on Film Tab!");
                return false;
            }else
            if (FilmCounter.Value == new decimal(0)){
                MessageBox.Show("Select Number of film on Film Tab!");
                return false;
            }else
            if (LogByFrame.Checked && String.IsNullOrEmpty(_selectedFrame)){
                MessageBox.Show("Select a Frame on Film Tab!");
                return false;
            }else
            if (String.IsNullOrEmpty(_selectedFilmCamera))
            {
                MessageBox.Show("Select a Camery body on Film Tab!");
                return false;
            }
            else
                return true;

        }

        /// <summary>
        /// Requires aperture, lens and camera, checked in that order. The frame, exposure
        /// compensation and custom value may be empty.
        /// </summary>
        private bool validate_digital()
        {

            if (!_digitalInfoChanged) return false;
            else
            if (String.IsNullOrEmpty(_selectedAperture))
            {
                MessageBox.Show("Select an Aperture on Digital Tab!");
                return false;
            }
            else
            if (String.IsNullOrEmpty(_selectedLens))
            {
                MessageBox.Show("Select a Lens on Digital Tab!");
                return false;
            }
            else
            if (String.IsNullOrEmpty(_selectedDigitalCamera))
            {
                MessageBox.Show("Select a Camera body on Digital Tab!");
                return false;
            }
            else
                return true;

        }

        /// <summary>
        /// Runs every ten seconds and does two things. In time-based mode, while a GPX track is
        /// running, it logs a digital record whenever the digital selections changed and validate.
        /// It then adds a trackpoint when the fix differs from the last one. Any exception in the
        /// position part is swallowed.
        /// </summary>
        private void GpsLogTimer_Tick(object sender, System.EventArgs e)
        {
            if (isGpxLogStarted)
            {
                if (!LogByFrame.Checked)
                {
                    if (validate_digital())
                    {
                        _mfl.AddMFInfoDigital(fillMFInfo(true));
                        WriteMFLog();
                    }
                }
            }
            if (!_gps.Opened)
            {
                lbLatitudeValue.Text = "GPS not connected";
                return;
            }
            GpsHandler.GpsPosition tmp = _gps.GetPosition();

            if (!tmp.LatitudeValid || !tmp.LongitudeValid)
                return;
            try 
            {
                double latitud = tmp.RawLatitude;
                double longtitude = tmp.RawLongitude;
                // lastLatitude and lastLongitude are updated even when no track is running. After
                // Start, a point is added only once the position moves away from the last shown
                // fix.
                if (latitud != lastLatitude || 
                    longtitude != lastLongitude)
                {
                    // add to GPS base
                    if (isGpxLogStarted)
                    {
                        GpxHandler.Coordinate gpx = new GpxHandler.Coordinate();
                        gpx.CoordinateTime = System.DateTime.Now;
                        gpx.Latitude = latitud;
                        gpx.Longitude = longtitude;
                        // Sea-level altitude is used when the receiver flags it valid, otherwise
                        // 0.
                        gpx.Altitude =
                             tmp.SeaLevelAltitudeValid ? tmp.SeaLevelAltitude : 0;
                        // Joins the four tags. Example: camera tag "DC_X", lens tag "DL_50mm|f8"
                        // and empty film tags give "DC_X;DL_50mm|f8;".
                        gpx.Description =
                                    getCurrentCamera() + ";" +
                                    getCurrentLens() +
                                    getCurrentCameraFilm() + 
                                    ";" + getCurrentLensFilm();
                        _gpx.AddTrackpoint(gpx);
                    }
                    lbLatitudeValue.Text = latitud.ToString();
                    lbLongitudeValue.Text = longtitude.ToString();
                    lastLatitude = latitud;
                    lastLongitude = longtitude;
                }
                
            }
            catch { }
        }

        /// <summary>
        /// Persists the film counter through xmlProc on every change, including the one made in the
        /// constructor.
        /// </summary>
        private void SetFilmCounter(object sender, System.EventArgs e)
        {
            xmlProc.setFilmCounter(FilmCounter.Value.ToString());
        }


        /// <summary>
        /// Fills the note header with the current selections for the Digital (2) or Film (3) tab
        /// and returns true. Any other tab returns false, so the note window does not open.
        /// </summary>
        private bool fillNoteForm()
        {
            bool res = false;
            switch (tabControl.SelectedIndex)
            {
                case 0:
                case 1:
                    break;
                case 2:
                    NoteForm.RecordInfo = "Camera: " + _selectedDigitalCamera + "\n";
                    NoteForm.RecordInfo += "Lens: " + _selectedLens + "\n";
                    NoteForm.RecordInfo += "Exp comp: " + _selectedDigitalExpComp + "\n";
                    NoteForm.RecordInfo += "Aperture: " + _selectedAperture + "\n";
                    NoteForm.RecordInfo += "Frame: " + _selectedDigitalFrame;
                    res = true;
                    break;
                case 3:

                    NoteForm.RecordInfo = "Camera: " + _selectedFilmCamera + "\n";
                    NoteForm.RecordInfo += "Lens: " + _selectedFilmLens + "\n";
                    NoteForm.RecordInfo += "Aperture: " + _selectedFilmAperture + "\n";
                    NoteForm.RecordInfo += "Time: " + _selectedFilmTime + "\n";
                    NoteForm.RecordInfo += "Exp comp: " + _selectedExpComp + "\n";
                    NoteForm.RecordInfo += "LightMeter: " + _selectedLightMeter + "\n";
                    NoteForm.RecordInfo += "Frame: " + _selectedFrame;
                    res = true;
                    break;
            }
            return res;
        }

        /// <summary>
        /// Opens the shared note window only when a Digital or Film tab supplied the record
        /// summary.
        /// </summary>
        private void miNote_Click(object sender, System.EventArgs e)
        {
            if (fillNoteForm()) 
                NoteForm.Show();
        }
        private void miAbout_Click(object sender, System.EventArgs e)
        {
            About.Show();
        }
        /// <summary>
        /// Saving happens only in frame mode; time-based mode logs from GpsLogTimer_Tick instead.
        /// Film is checked before digital, and both can be written in one save. The title bar shows
        /// the frame that was last written.
        /// </summary>
        private void SaveAll()
        {

            if (LogByFrame.Checked)
            {
                if (validate_film())
                {
                    _mfl.AddMFInfoFilm(fillMFInfo(false));
                    this.Text = _selectedFrame + " frame updated!";
                    WriteMFLog();
                    _filmInfoChanged = false;
                }
                if (validate_digital())
                {
                    _mfl.AddMFInfoDigital(fillMFInfo(true));
                    this.Text = _selectedDigitalFrame + " d.frame updated!";
                    WriteMFLog();
                    _digitalInfoChanged = false;
                }
            }
        }
        private void miSave_Click(object sender, System.EventArgs e)
        {
            SaveAll();
        }
        /// <summary>
        /// The maintenance handlers work alike: each opens a fresh entry form that refers back to
        /// this form. Each sets isSetupChanged, so the next visit to the Setup tab reloads the
        /// lists from the database.
        /// </summary>
        private void miDigitalCamera_Click(object sender, System.EventArgs e)
        {
            DigitalCameraEntryForm = new DigitalCameraEntry();
            DigitalCameraEntryForm.ParentMainForm = this;
            DigitalCameraEntryForm.Show();
            isSetupChanged = true;
        }
        private void miFilmInCamera_Click(object sender, System.EventArgs e)
        {
            FilmInCameraEntryForm = new FilmInCameraEntry();
            FilmInCameraEntryForm.ParentMainForm = this;
            FilmInCameraEntryForm.Show();
            isSetupChanged = true;
        }
        
        private void miFilmCamera_Click(object sender, System.EventArgs e)
        {
            FilmCameraEntryForm = new FilmCameraEntry();
            FilmCameraEntryForm.ParentMainForm = this;
            FilmCameraEntryForm.Show();
            isSetupChanged = true;
        }
        private void miLightMeter_Click(object sender, System.EventArgs e)
        {
            LightMeterEntryForm = new LightMeterEntry();
            LightMeterEntryForm.ParentMainForm = this;
            LightMeterEntryForm.Show();
            isSetupChanged = true;
        }

        private void miFilm_Click(object sender, System.EventArgs e)
        {
            FilmEntryForm = new FilmEntry();
            FilmEntryForm.ParentMainForm = this;
            FilmEntryForm.Show();
            isSetupChanged = true;
        }

        private void miLens_Click(object sender, System.EventArgs e)
        {
            LensEntryForm = new LensEntry();
            LensEntryForm.ParentMainForm = this;
            LensEntryForm.Show();
            isSetupChanged = true;
        }
        
        private void stop_button_Click(object sender, System.EventArgs e)
        {

        }

        private void miCustom_Click(object sender, System.EventArgs e)
        {
            CustomEntryForm = new CustomEntry();
            CustomEntryForm.ParentMainForm = this;
            CustomEntryForm.Show();
            isSetupChanged = true;
        }

        private void tpOptions_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Buttons are dispatched by image index: 2 is Save and 1 is Exit, matching SaveButton and
        /// ExitButton. The screen capture button is matched by reference. Any other button with the
        /// same image index would trigger the same action.
        /// </summary>
        private void MainToolbar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if (e.Button.ImageIndex == 2)
            {
                SaveAll();
            }

            if (e.Button.ImageIndex == 1)
            {
                Exit();
            }

            if (e.Button == screenCapture)
            {
                ScreenCapture sc = new ScreenCapture();
                sc.capture();
            }

        }
	}
}
