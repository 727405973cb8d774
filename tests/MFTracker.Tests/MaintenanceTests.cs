/*
 * Drives the main form through its menus, toolbars, tabs and lists to check the maintenance
 * editors, the setup lists, the film counter and the About box. Each test builds a new main form
 * with Start.NewMainForm and reads the database file back through a DataSet, so assertions compare
 * what the screen shows with what was actually written. Tests run one at a time, which matters
 * because they look up dialogs in the shared Application.OpenForms.
 */
namespace mfltracker.Tests
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Xunit;

    public class MaintenanceTests
    {
        /// <summary>
        /// Item texts in display order, for comparing a list with expected titles.
        /// </summary>
        static string[] Titles(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>
        /// Reads the database file again and turns each row of the table into title:default, e.g. a
        /// row titled A with default True gives "A:True", so the test sees what was saved rather
        /// than what the form holds.
        /// </summary>
        static string[] Saved(string table)
        {
            DataSet db = new DataSet();
            db.ReadXml(Start.Database);
            return db.Tables[table].Rows.Cast<DataRow>().Select(r => r["title"] + ":" + r["default"]).ToArray();
        }

        /// <summary>
        /// Takes the last visible editor, so an instance from an earlier Open that is now hidden is
        /// not picked up.
        /// </summary>
        static MaintenanceEntry Open(MainForm form, string item)
        {
            Start.Click(form, "Menu", "Maintenance", item);
            return Application.OpenForms.OfType<MaintenanceEntry>().Last(e => e.Visible);
        }

        [Fact]
        public void EachEditorListsItsTableSortedWithDefaults()
        {
            using (MainForm form = Start.NewMainForm())
            {
                // Each pair is a Maintenance menu item and the table its editor must work on.
                string[,] editors = { { "Lens", "lenses" }, { "FilmCamera", "filmbodies" },
                    { "DigitalCamera", "digitalbodies" }, { "Film", "filmtypes" }, { "LightMeter", "lightmeters" },
                    { "FilmInCamera", "filmincamera" }, { "CustomValues", "custom" } };
                for (int i = 0; i < editors.GetLength(0); i++)
                {
                    MaintenanceEntry editor = Open(form, editors[i, 0]);
                    Assert.Equal(editors[i, 1], editor.Table);
                    ListView list = Start.Find<ListView>(editor, "ListView");
                    // The list must hold the saved rows sorted by title, with each check box
                    // matching the row's default flag.
                    Assert.Equal(Saved(editor.Table).OrderBy(t => t),
                                 list.Items.Cast<ListViewItem>().Select(item => item.Text + ":" + item.Checked));
                    editor.Close();
                }
            }
        }

        [Fact]
        public void LensEditorAddsRenamesDeletesSavesAndRefillsSetup()
        {
            using (MainForm form = Start.NewMainForm())
            {
                MaintenanceEntry editor = Open(form, "Lens");
                ListView list = Start.Find<ListView>(editor, "ListView");
                TextBox entry = Start.Find<TextBox>(editor, "EntryTextBox");
                // The toolbar must sit below the entry box and not cover it.
                Assert.True(Start.Find<ToolBar>(editor, "toolBar").Top >= entry.Bottom);

                entry.Text = "\r\n";                         // an empty entry adds nothing
                // Text ending in a line break commits the entry: the title is appended at the end
                // of the list and the box is cleared.
                entry.Text = "Biogon 21mm f2.8\r\n";
                Assert.Equal("Biogon 21mm f2.8", Titles(list).Last());
                Assert.Equal("", entry.Text);

                // Choosing an item copies its title into the entry box, and committing after that
                // renames the item in place instead of adding one.
                Start.Choose(editor, "ListView", "Planar 50mm f1.4");
                Assert.Equal("Planar 50mm f1.4", entry.Text);
                entry.Text = "Planar 50mm f1.7\r\n";
                Start.Choose(editor, "ListView", "Sonnar 135mm f2.8");
                Start.ClickToolbar(editor, "toolBar", 0);      // Delete
                list.Items[0].Checked = false;                  // Distagon no longer a default
                // The renamed item keeps its place, the deleted item is gone and the newly added
                // one stays last, where it was appended.
                Assert.Equal(new[] { "Distagon 35mm f2", "Planar 50mm f1.7", "Biogon 21mm f2.8" }, Titles(list));

                Start.Click(editor, "Menu", "Save");
                // Save writes rows in list order with defaults taken from the check boxes; the
                // renamed item kept the check it had before renaming.
                Assert.Equal(new[] { "Distagon 35mm f2:False", "Planar 50mm f1.7:True", "Biogon 21mm f2.8:False" },
                             Saved("lenses"));
                Start.ClickToolbar(editor, "toolBar", 1);      // Close
                Assert.False(editor.Visible);
                // Closing the editor refills the main form's setup list from the saved table, now
                // sorted by title.
                Assert.Equal(new[] { "Biogon 21mm f2.8", "Distagon 35mm f2", "Planar 50mm f1.7" },
                             Titles(Start.Find<ListView>(form, "LensListSetup")));
            }
        }

        [Fact]
        public void DeleteAndEditReachOnlyTheChosenOrInsertedEntry()
        {
            using (MainForm form = Start.NewMainForm())
            {
                MaintenanceEntry editor = Open(form, "Lens");
                ListView list = Start.Find<ListView>(editor, "ListView");
                TextBox entry = Start.Find<TextBox>(editor, "EntryTextBox");
                // OnLostFocus is protected, so it is raised through reflection; losing focus
                // commits the entry text the same way a line break does.
                MethodInfo lostFocus = typeof(Control).GetMethod("OnLostFocus", BindingFlags.Instance | BindingFlags.NonPublic);

                Start.Click(editor, "Menu", "Delete");          // nothing chosen: nothing deleted
                Start.Choose(editor, "ListView", "Planar 50mm f1.4");
                Start.Click(editor, "Menu", "Delete");
                Start.Click(editor, "Menu", "Delete");          // the next entry stays
                Assert.Equal(new[] { "Distagon 35mm f2", "Sonnar 135mm f2.8" }, Titles(list));

                entry.Text = "Biogon";
                lostFocus.Invoke(entry, new object[] { EventArgs.Empty });
                // The second commit must edit the item inserted by the first one, leaving a single
                // new item at the end.
                entry.Text = "Biogon 21mm f2.8";
                lostFocus.Invoke(entry, new object[] { EventArgs.Empty });
                Assert.Equal(new[] { "Distagon 35mm f2", "Sonnar 135mm f2.8", "Biogon 21mm f2.8" }, Titles(list));
                editor.Close();
            }
        }

        [Fact]
        public void SavingAnEmptiedListKeepsTheTable()
        {
            using (MainForm form = Start.NewMainForm())
            {
                MaintenanceEntry editor = Open(form, "Film");
                // The film table starts with two rows, so deleting the first item twice empties
                // the list.
                for (int i = 0; i < 2; i++)
                {
                    Start.Choose(editor, "ListView", Titles(Start.Find<ListView>(editor, "ListView"))[0]);
                    Start.Click(editor, "Menu", "Delete");
                }
                Assert.Empty(Start.Find<ListView>(editor, "ListView").Items);
                Start.ClickToolbar(editor, "toolBar", 2);      // Save
                // Saving an empty list leaves the saved rows as they were instead of removing the
                // table from the database.
                Assert.Equal(new[] { "Ilford HP5 400:True", "Kodak Portra 160:False" }, Saved("filmtypes"));
                editor.Close();
            }
        }

        [Fact]
        public void SetupChecksAreWhatTheShotTabsOfferAndChoicesStay()
        {
            using (MainForm form = Start.NewMainForm())
            {
                ListView setup = Start.Find<ListView>(form, "LensListSetup");
                setup.Items[1].Checked = false;                 // Planar
                setup.Items[2].Checked = true;                  // Sonnar
                // Tab 2 is the digital tab; its lens list offers only the lenses checked in setup,
                // in setup order.
                Start.Tab(form, 2);
                Assert.Equal(new[] { "Distagon 35mm f2", "Sonnar 135mm f2.8" }, Titles(Start.Find<ListView>(form, "LensList")));
                Assert.Equal(new[] { "f2.8", "f4", "f5.6", "f8", "f11", "f16", "f22" },
                             Titles(Start.Find<ListView>(form, "ApertureList")));
                // A choice made on one tab must still be selected after switching to another tab
                // and back.
                Start.Choose(form, "LensList", "Sonnar 135mm f2.8");
                Start.Tab(form, 3);
                Assert.Equal(new[] { "30", "60", "125", "250", "500", "1000" }, Titles(Start.Find<ListView>(form, "FilmTimeList")));
                Start.Tab(form, 2);
                Assert.Equal(new[] { "Sonnar 135mm f2.8" },
                             Start.Find<ListView>(form, "LensList").SelectedItems.Cast<ListViewItem>().Select(i => i.Text));
            }
        }

        [Fact]
        public void FilmCounterIsSavedAndShownAtTheNextStart()
        {
            using (MainForm form = Start.NewMainForm())
            {
                Start.Tab(form, 3);
                // Changing the counter writes it to the database at once, before the form is
                // disposed.
                Start.Find<NumericUpDown>(form, "FilmCounter").Value = 7;
                Assert.Equal("7", new XmlProcessor(Start.Database).getFilmCounter());
            }
            // freshDatabase false keeps the file left by the first form, so the new form reads the
            // saved counter.
            using (MainForm form = Start.NewMainForm(freshDatabase: false))
            {
                Assert.Equal(7, Start.Find<NumericUpDown>(form, "FilmCounter").Value);
                Assert.Equal(3, Saved("lenses").Length);        // the rest of the database is kept
            }
        }

        [Fact]
        public void AboutShowsAgainAfterItIsClosed()
        {
            using (MainForm form = Start.NewMainForm())
            {
                Start.Click(form, "Menu", "About");
                // Single fails if more than one visible About box exists.
                AboutBox about = Application.OpenForms.OfType<AboutBox>().Single(a => a.Visible);
                Assert.True(about.Visible);
                Start.Find<Button>(about, "OkButton").PerformClick();
                Assert.False(about.Visible);
                Start.Click(form, "Menu", "About");
                Assert.True(about.Visible);
                // Hidden so no visible About box is left behind for a later lookup in the shared
                // open-forms list.
                about.Hide();
            }
        }
    }
}
