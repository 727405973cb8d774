/*
 * Checks that a MainForm started on a fresh database opens on the second tab with default lenses,
 * films and one digital camera.
 */
namespace mfltracker.Tests
{
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class StartTests
    {
        [Fact]
        public void MainFormOpensOnSetupTabFilledFromTheDefaultDatabase()
        {
            using (MainForm form = Start.NewMainForm())
            {
                // Index 1 is the setup tab, chosen at start-up rather than by a user.
                Assert.Equal(1, Start.Find<TabControl>(form, "tabControl").SelectedIndex);
                ListView lenses = Start.Find<ListView>(form, "LensListSetup");
                Assert.Equal(new[] { "Distagon 35mm f2", "Planar 50mm f1.4", "Sonnar 135mm f2.8" },
                             lenses.Items.Cast<ListViewItem>().Select(i => i.Text));
                // Checked states follow the same order as the names above: only the first two
                // lenses start checked.
                Assert.Equal(new[] { true, true, false }, lenses.Items.Cast<ListViewItem>().Select(i => i.Checked));
                Assert.Equal(2, Start.Find<ListView>(form, "FilmListSetup").Items.Count);
                Assert.Equal(1, Start.Find<ListView>(form, "DigitalCameraListSetup").Items.Count);
                // The toolbar's Top is greater than the tab control's, so it sits below it on the
                // form.
                Assert.True(Start.Find<ToolBar>(form, "MainToolbar").Top > Start.Find<TabControl>(form, "tabControl").Top);
            }
        }
    }
}
