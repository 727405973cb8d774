/*
 * Holds the values recorded for one shot and buffers records tagged film or digital, which are
 * written as child elements of an indented mflog XML root. Calls must go InitMFLog first, then any
 * number of GetMFLog, then CloseMFLog once. Each GetMFLog writes and flushes only the records
 * added since the previous call, so the root stays open and the output grows while the program
 * runs.
 */
namespace mfltracker
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// What is recorded for one shot.
    /// </summary>
    class MFInfo
    {
        public string Aperture;
        public string Camera;
        public string Lens;
        public string Frame;
        public string ExpComp;
        public string Custom;
        public string Time;
        public string LightMeter;
        public string FilmNumber;
        public string Film;
        public DateTime CaptureDate;
        public string Note;
        public string GpsLatitude;
        public string GpsLongtitude;
    }

    /// <summary>
    /// The shot log: an XML document of film and digital records.
    /// </summary>
    class MFLog
    {
        /// <summary>
        /// Pending records in the order they were added; each key becomes the element name, film or
        /// digital.
        /// </summary>
        private List<KeyValuePair<string, MFInfo>> _records = new List<KeyValuePair<string, MFInfo>>();
        /// <summary>
        /// Set by InitMFLog; GetMFLog and CloseMFLog need it and fail with a null reference if it
        /// was never set.
        /// </summary>
        private XmlTextWriter _mflXml = null;

        public void AddMFInfoFilm(MFInfo info)
        {
            _records.Add(new KeyValuePair<string, MFInfo>("film", info));
        }

        public void AddMFInfoDigital(MFInfo info)
        {
            _records.Add(new KeyValuePair<string, MFInfo>("digital", info));
        }

        /// <summary>
        /// Leaves the mflog root open so later GetMFLog calls add their records inside it.
        /// </summary>
        public void InitMFLog(TextWriter output)
        {
            _mflXml = new XmlTextWriter(output);
            _mflXml.Formatting = Formatting.Indented;
            _mflXml.WriteStartDocument();
            _mflXml.WriteStartElement("mflog"); // Root element
        }

        /// <summary>
        /// Writes the records kept since the last call.
        /// </summary>
        public void GetMFLog(TextWriter output)
        {
            foreach (KeyValuePair<string, MFInfo> record in _records)
            {
                MFInfo i = record.Value;
                _mflXml.WriteStartElement(record.Key);
                _mflXml.WriteElementString("camera", i.Camera);
                _mflXml.WriteElementString("lens", i.Lens);
                _mflXml.WriteElementString("aperture", i.Aperture);
                _mflXml.WriteElementString("time", i.Time);
                _mflXml.WriteElementString("lightmeter", i.LightMeter);
                _mflXml.WriteElementString("film", i.Film);
                _mflXml.WriteElementString("filmnumber", i.FilmNumber);
                _mflXml.WriteElementString("frame", i.Frame);
                _mflXml.WriteElementString("expcomp", i.ExpComp);
                _mflXml.WriteElementString("custom", i.Custom);
                // The capture date is the only field converted before writing; every other field
                // is written as its string.
                _mflXml.WriteElementString("capturedate", GpxHandler.Gpx.ConvertToUtcTimeString(i.CaptureDate));
                _mflXml.WriteElementString("note", i.Note);
                _mflXml.WriteElementString("latitude", i.GpsLatitude);
                _mflXml.WriteElementString("longitude", i.GpsLongtitude);
                _mflXml.WriteEndElement();
            }
            // Clearing makes the next call write only newer records, and Flush pushes the text to
            // output so it can be read while the root is still open.
            _records.Clear();
            _mflXml.Flush();
        }

        public void CloseMFLog(TextWriter output)
        {
            // Closes the mflog root and the document, then the writer itself, so no GetMFLog may
            // follow.
            _mflXml.WriteEndElement();
            _mflXml.WriteEndDocument();
            _mflXml.Close();
        }
    }
}
