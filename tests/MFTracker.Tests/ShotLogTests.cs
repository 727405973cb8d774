/*
 * Checks the shot log and the GPX track that the main form writes to the log folder. Tests choose
 * items on the digital tab (2) and the film tab (3), save through the menu or the toolbar, and
 * tick the GPS log timer by hand instead of waiting for it. The shot log is read while still open
 * by closing its root in memory, and after Exit it must parse as it stands. Messages confirmed
 * during a save are collected and compared, and a failed save must leave no log file at all.
 */
namespace mfltracker.Tests
{
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using Xunit;

    public class ShotLogTests
    {
        /// <summary>
        /// An absent log folder gives no files, so a log that was never created counts as empty.
        /// </summary>
        static string[] Logs(string pattern)
        {
            return Directory.Exists(Start.Paths.LogFolder)
                ? Directory.GetFiles(Start.Paths.LogFolder, pattern) : new string[0];
        }

        // the shot log stays open while the program runs: read what was flushed so far
        static XElement ShotLog()
        {
            // Adding the root end tag lets the still-open log parse; Single requires exactly one
            // shot log file in the folder.
            return XElement.Parse(File.ReadAllText(Logs("mflog-*.xml").Single()) + "</mflog>");
        }

        /// <summary>
        /// Fills every choice a film record needs, with the frame number as given.
        /// </summary>
        static void ChooseFilm(Form form, int frame)
        {
            Start.Tab(form, 3);
            Start.Choose(form, "FilmLensList", "Planar 50mm f1.4");
            Start.Choose(form, "FilmApertureList", "f8");
            Start.Choose(form, "FilmTimeList", "125");
            Start.Choose(form, "LightMeterList", "Sekonic L-308");
            Start.Choose(form, "FilmList", "Ilford HP5 400");
            Start.Find<NumericUpDown>(form, "FilmFrame").Value = frame;
            Start.Choose(form, "FilmCameraList", "Contax RTS");
        }

        /// <summary>
        /// Fills the lens, aperture and camera a digital record needs.
        /// </summary>
        static void ChooseDigital(Form form)
        {
            Start.Tab(form, 2);
            Start.Choose(form, "LensList", "Distagon 35mm f2");
            Start.Choose(form, "ApertureList", "f5.6");
            Start.Choose(form, "DigitalCameraList", "Canon EOS 5D");
        }

        [Fact]
        public void SaveWritesAFilmRecordAndAppendsTheNext()
        {
            using (MainForm form = Start.NewMainForm())
            {
                Start.Click(form, "Menu", "Save");
                Assert.Empty(Logs("mflog-*.xml"));      // nothing chosen, nothing changed

                ChooseFilm(form, 5);
                Start.Click(form, "Menu", "Save");
                // The title bar reports the frame that was just saved.
                Assert.Equal("5 frame updated!", form.Text);
                XElement film = ShotLog().Element("film");
                Assert.Equal("Contax RTS", (string)film.Element("camera"));
                Assert.Equal("Planar 50mm f1.4", (string)film.Element("lens"));
                Assert.Equal("f8", (string)film.Element("aperture"));
                Assert.Equal("125", (string)film.Element("time"));
                Assert.Equal("Sekonic L-308", (string)film.Element("lightmeter"));
                Assert.Equal("Ilford HP5 400", (string)film.Element("film"));
                // Neither film number nor exposure compensation was set by the test, so these are
                // the values the form starts with.
                Assert.Equal("1", (string)film.Element("filmnumber"));
                Assert.Equal("5", (string)film.Element("frame"));
                Assert.Equal("0", (string)film.Element("expcomp"));
                Assert.NotEmpty((string)film.Element("capturedate"));

                Start.Click(form, "Menu", "Save");       // unchanged: no second record
                Assert.Single(ShotLog().Elements());
                // Changing only the frame is enough for a new record, which is appended after the
                // first.
                Start.Find<NumericUpDown>(form, "FilmFrame").Value = 6;
                Start.Click(form, "Menu", "Save");
                Assert.Equal(new[] { "5", "6" }, ShotLog().Elements("film").Select(f => (string)f.Element("frame")));
            }
        }

        /// <summary>
        /// Asserts that saving shows exactly these messages, in this order.
        /// </summary>
        static void SaveAndConfirm(Form form, params string[] messages)
        {
            Assert.Equal(messages, Start.ClickConfirming(form, "Menu", "Save"));
        }

        [Fact]
        public void SaveNamesTheFirstMissingChoiceAndWritesNothing()
        {
            using (MainForm form = Start.NewMainForm())
            {
                Start.Tab(form, 3);
                Start.Choose(form, "FilmLensList", "Planar 50mm f1.4");
                // Only the first missing film choice is named, here the aperture, since a lens is
                // already chosen.
                SaveAndConfirm(form, "Select an Aperture on Film Tab!");
                Start.Choose(form, "FilmApertureList", "f8");
                Start.Choose(form, "FilmTimeList", "125");
                Start.Choose(form, "LightMeterList", "Sekonic L-308");
                Start.Choose(form, "FilmList", "Ilford HP5 400");
                SaveAndConfirm(form, "Select a Frame on Film Tab!");
                Start.Find<NumericUpDown>(form, "FilmFrame").Value = 1;
                // With every other film choice made, the camera is the one still missing.
                SaveAndConfirm(form, "Select a Camery body on Film Tab!");

                Start.Tab(form, 2);
                Start.Choose(form, "DigitalCameraList", "Canon EOS 5D");
                Start.Choose(form, "LensList", "Distagon 35mm f2");
                // With both tabs incomplete the film message comes first, then the digital one,
                // and nothing is saved.
                SaveAndConfirm(form, "Select a Camery body on Film Tab!", "Select an Aperture on Digital Tab!");
                Assert.Empty(Logs("mflog-*.xml"));
            }
        }

        [Fact]
        public void ToolbarSaveWritesADigitalRecord()
        {
            using (MainForm form = Start.NewMainForm())
            {
                ChooseDigital(form);
                Start.Find<NumericUpDown>(form, "DigitalFrame").Value = 12;
                // Toolbar button 2 saves the same way the Save menu item does.
                Start.ClickToolbar(form, "MainToolbar", 2);
                // Digital saves report d.frame where film saves report frame.
                Assert.Equal("12 d.frame updated!", form.Text);
                XElement digital = ShotLog().Element("digital");
                Assert.Equal("Canon EOS 5D", (string)digital.Element("camera"));
                Assert.Equal("Distagon 35mm f2", (string)digital.Element("lens"));
                Assert.Equal("f5.6", (string)digital.Element("aperture"));
                Assert.Equal("12", (string)digital.Element("frame"));
            }
        }

        [Fact]
        public void NoteGoesWithTheNextRecordOnly()
        {
            using (MainForm form = Start.NewMainForm())
            {
                ChooseDigital(form);
                Start.Click(form, "Menu", "Note");
                Note note = Application.OpenForms.OfType<Note>().Single(n => n.Visible);
                Assert.True(note.Visible);
                // The note dialog shows the fields of the record it will go with.
                Assert.Contains("Camera: Canon EOS 5D", note.RecordInfo);
                Start.Find<TextBox>(note, "NoteTextBox").Text = "backlit";
                Start.Find<Button>(note, "CloseButton").PerformClick();
                Assert.False(note.Visible);
                Assert.Equal("backlit", form.Note);

                Start.Click(form, "Menu", "Save");
                Start.Find<NumericUpDown>(form, "DigitalFrame").Value = 2;
                // The second record gets an empty note: a note is used by one record only and then
                // cleared.
                Start.Click(form, "Menu", "Save");
                Assert.Equal(new[] { "backlit", "" }, ShotLog().Elements("digital").Select(d => (string)d.Element("note")));
            }
        }

        [Fact]
        public void GpxTrackHoldsTheChangedPositions()
        {
            string fixes = Path.GetTempFileName();
            // Three fixes, the first two equal, so the track must keep only two points.
            File.WriteAllText(fixes, "48.2082 16.3738 171\n48.2082 16.3738 171\n48.2090 16.3750 172\n");
            using (MainForm form = Start.NewMainForm(fixes))
            {
                ChooseDigital(form);
                Start.Tab(form, 0);
                Start.Find<Button>(form, "btStartLog").PerformClick();
                // Four ticks read all three fixes and then the last one again; a position equal to
                // the previous one adds no point.
                for (int i = 0; i < 4; i++)
                    Start.Tick(form, "GpsLogTimer");
                Start.Find<Button>(form, "btStopLog").PerformClick();

                XElement[] points = XElement.Load(Logs("mfltlog-*.gpx").Single()).Descendants("trkpt").ToArray();
                // Coordinates are written without trailing zeros, so 48.2090 comes out as
                // "48.209".
                Assert.Equal(new[] { "48.2082", "48.209" }, points.Select(p => (string)p.Attribute("lat")));
                Assert.Equal(new[] { "16.3738", "16.375" }, points.Select(p => (string)p.Attribute("lon")));
                Assert.Equal("172", (string)points[1].Element("ele"));
                Assert.NotEmpty((string)points[1].Element("time"));
                // The description holds DC_ and the digital camera, then DL_ with the lens, a bar
                // and the aperture.
                Assert.StartsWith("DC_Canon EOS 5D;DL_Distagon 35mm f2|f5.6", (string)points[1].Element("desc"));
            }
            // Removed only after the form is disposed, once the track file has been written.
            File.Delete(fixes);
        }

        [Fact]
        public void LogByTimeWritesEachDigitalChangeOnceAndKeepsThePendingFilmChange()
        {
            using (MainForm form = Start.NewMainForm())
            {
                // With LogByFrame off, each timer tick logs the current choices instead of waiting
                // for Save.
                Start.Find<CheckBox>(form, "LogByFrame").Checked = false;
                ChooseFilm(form, 5);
                ChooseDigital(form);
                Start.Tab(form, 0);
                Start.Find<Button>(form, "btStartLog").PerformClick();
                Start.Tick(form, "GpsLogTimer");
                Start.Tick(form, "GpsLogTimer");
                // Two ticks with unchanged choices give one digital record, and the pending film
                // change is not written by a tick.
                Assert.Single(ShotLog().Elements("digital"));
                Start.Find<NumericUpDown>(form, "DigitalFrame").Value = 3;
                Start.Tick(form, "GpsLogTimer");
                // A changed frame is logged on the next tick.
                Assert.Equal("3", (string)ShotLog().Elements("digital").Last().Element("frame"));

                Start.Find<CheckBox>(form, "LogByFrame").Checked = true;
                Start.Click(form, "Menu", "Save");
                // Back in frame mode, Save writes the film change held since before logging began,
                // after the two digital records.
                Assert.Equal(new[] { "digital", "digital", "film" }, ShotLog().Elements().Select(e => e.Name.LocalName));
            }
        }
    
        [Fact]
        public void ExitClosesTheShotLogAndWritesTheTrack()
        {
            using (MainForm form = Start.NewMainForm())
            {
                ChooseDigital(form);
                Start.Click(form, "Menu", "Save");
                Start.Tab(form, 0);
                Start.Find<Button>(form, "btStartLog").PerformClick();
                // Exit asks once for confirmation, then must close the shot log so the file parses
                // without an added end tag.
                Assert.Equal(new[] { "Are you sure?" }, Start.ClickConfirming(form, "Menu", "Exit"));
                Assert.Single(XElement.Load(Logs("mflog-*.xml").Single()).Elements("digital"));
                // A GPX track file exists once logging was started, and its root is gpx.
                Assert.Equal("gpx", XElement.Load(Logs("mfltlog-*.gpx").Single()).Name.LocalName);
            }
        }
    }
}
