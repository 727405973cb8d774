/*
 * Makes sure the lens database file exists before the program uses it, and reports each step on
 * the splash screen's status label. When the file is missing it creates the folder and copies
 * data/mflenses.xml from the program's base directory into place.
 */
namespace mfltracker
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Start-up preparation: puts the default lens database in place on the first start.
    /// </summary>
    class InitializationClass
    {
        public void Initialize(SplashForm splash)
        {
            DefaultValues dv = new DefaultValues();
            string database = dv.ApplicationFolder + dv.LensDatabase;
            splash.StatusLabel.Text = "Opening lens database...";
            // DoEvents lets the splash screen repaint the new status text before the file work
            // blocks the thread.
            Application.DoEvents();
            if (File.Exists(database)) return;

            splash.StatusLabel.Text = "Creating lens database...";
            Application.DoEvents();
            // The folder is the part of the path before its last backslash, so the database path
            // must contain one or Substring fails.
            Directory.CreateDirectory(database.Substring(0, database.LastIndexOf('\\')));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "mflenses.xml"), database);
        }
    }
}
