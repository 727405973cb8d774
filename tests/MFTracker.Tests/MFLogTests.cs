/*
 * Checks that MFLog writes each record exactly once, however often GetMFLog is called, in the
 * order added and under its film or digital element, and that CloseMFLog leaves a document that
 * parses as XML.
 */
namespace mfltracker.Tests
{
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using Xunit;

    public class MFLogTests
    {
        [Fact]
        public void EachGetWritesOnlyTheNewRecordsAndCloseEndsTheDocument()
        {
            StringWriter output = new StringWriter();
            MFLog log = new MFLog();
            log.InitMFLog(output);
            log.AddMFInfoFilm(new MFInfo { Frame = "1", Film = "Ilford HP5 400" });
            log.GetMFLog(output);
            // A second call with nothing new must not repeat the film record.
            log.GetMFLog(output);
            log.AddMFInfoDigital(new MFInfo { Frame = "2", Note = "backlit" });
            log.GetMFLog(output);
            log.CloseMFLog(output);

            // Parsing succeeds only if CloseMFLog ended the root element.
            XElement root = XElement.Parse(output.ToString());
            Assert.Equal(new[] { "film", "digital" }, root.Elements().Select(e => e.Name.LocalName));
            Assert.Equal("Ilford HP5 400", (string)root.Element("film").Element("film"));
            Assert.Equal("backlit", (string)root.Element("digital").Element("note"));
        }
    }
}
