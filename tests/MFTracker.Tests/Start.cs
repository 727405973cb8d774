// Test helpers: start MainForm as Program.Main does, on a fresh database and log folder,
// and reach its controls, menu, toolbar and timers the way a user's clicks do.
namespace mfltracker.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    static class Start
    {
        /// <summary>
        /// Shared by every helper, so the database and log paths match the ones MainForm itself is
        /// set up with.
        /// </summary>
        public static readonly DefaultValues Paths = new DefaultValues();

        public static string Database
        {
            // Plain string concatenation with no separator added between folder and file name.
            get { return Paths.ApplicationFolder + Paths.LensDatabase; }
        }

        /// <summary>
        /// A fresh database is deleted first so MainForm starts from its defaults; passing false
        /// keeps the existing file.
        /// </summary>
        public static MainForm NewMainForm(string gpsFile = null, bool freshDatabase = true)
        {
            if (freshDatabase && File.Exists(Database)) File.Delete(Database);
            // The log folder is removed with its contents on every call, whatever freshDatabase
            // says.
            if (Directory.Exists(Paths.LogFolder)) Directory.Delete(Paths.LogFolder, true);
            // A null gpsFile deletes the variable, so the form sees no GPS file.
            Environment.SetEnvironmentVariable("MFTRACKER_GPS", gpsFile);
            MainForm form = new MainForm();
            form.Show();
            // Pumps pending messages so Load and first-paint handlers have run before the caller
            // inspects controls.
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            // Searches child controls recursively and takes the first match; a name with no match
            // throws IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Tab(Form form, int index)
        {
            Find<TabControl>(form, "tabControl").SelectedIndex = index;
            Application.DoEvents();
        }

        /// <summary>
        /// Focuses and selects the first item whose text matches exactly, or throws
        /// ArgumentException naming the list.
        /// </summary>
        public static void Choose(Form form, string list, string text)
        {
            ListView lv = Find<ListView>(form, list);
            foreach (ListViewItem item in lv.Items)
            {
                if (item.Text == text)
                {
                    item.Focused = true;
                    item.Selected = true;
                    Application.DoEvents();
                    return;
                }
            }
            throw new ArgumentException(text + " is not in " + list);
        }

        /// <summary>
        /// Walks the main menu one level per path entry, then clicks the last item reached.
        /// </summary>
        public static void Click(Form form, params string[] path)
        {
            Menu.MenuItemCollection items = form.Menu.MenuItems;
            MenuItem item = null;
            foreach (string text in path)
            {
                item = null;
                foreach (MenuItem mi in items)
                    if (mi.Text == text) item = mi;
                items = item.MenuItems;
            }
            item.PerformClick();
            Application.DoEvents();
        }

        public static void ClickToolbar(Form form, string toolbar, int imageIndex)
        {
            ToolBar tb = Find<ToolBar>(form, toolbar);
            // Every button with this image index is clicked, through the protected OnButtonClick,
            // as a real click would raise it.
            foreach (ToolBarButton button in tb.Buttons)
            {
                if (button.ImageIndex == imageIndex)
                {
                    typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(tb, new object[] { new ToolBarButtonClickEventArgs(button) });
                }
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Fires the named private timer field's Tick handlers once, without pumping messages
        /// afterwards.
        /// </summary>
        public static void Tick(Form form, string timer)
        {
            Timer t = (Timer)form.GetType().GetField(timer, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            typeof(Timer).GetMethod("OnTick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(t, new object[] { EventArgs.Empty });
        }
    
        // clicks the menu path and answers OK to each message box that opens; returns their texts
        public static List<string> ClickConfirming(Form form, params string[] path)
        {
            List<string> messages = new List<string>();
            // A WinForms timer ticks on the UI thread, so it still runs while a modal message box
            // holds the message loop inside Click.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate {
                foreach (Form open in Application.OpenForms)
                {
                    // Boxes already set to OK but not yet closed are skipped; at most one box is
                    // answered per tick.
                    if (open.GetType().Name == "MessageBoxForm" && open.DialogResult != DialogResult.OK)
                    {
                        messages.Add((string)open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(open));
                        open.DialogResult = DialogResult.OK;
                        return;
                    }
                }
            };
            timer.Start();
            Click(form, path);
            // Disposed only after Click returns, so boxes opened by the click are all answered
            // first.
            timer.Dispose();
            return messages;
        }
    }
}
