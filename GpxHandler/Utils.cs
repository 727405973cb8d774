/*
 * Collects GPS points in memory and writes them out as GPX 1.1 XML. Coordinate holds one point,
 * and Gpx keeps three separate lists of them, filled through its Add methods. GetGpx then writes
 * to a caller-supplied TextWriter in this order: the gpx root with name and desc, every waypoint,
 * an optional route and an optional track. WriteWptType writes the content shared by all point
 * kinds, and ConvertToUtcTimeString formats each timestamp with the local zone offset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Globalization;
 
namespace GpxHandler
{
    /// <summary>
    /// Mutable holder for one point: latitude, longitude and altitude start at 0.0, the description
    /// starts empty, and the time starts as default DateTime.
    /// </summary>
    public class Coordinate
    {
        DateTime _coordinateTime;
        double _latitude = 0.0;
        double _longitude = 0.0;
        double _altitude = 0.0;
        string _description = "";
 
        public Coordinate()
        { }
 
        public double Altitude
        {
            get { return _altitude; }
            set { _altitude = value; }
        }
        public double Latitude
        {
            get { return _latitude; }
            set { _latitude = value; }
        }
 
        public double Longitude
        {
            get { return _longitude; }
            set { _longitude = value; }
        }
 
        public DateTime CoordinateTime
        {
            get { return _coordinateTime; }
            set { _coordinateTime = value; }
        }
 
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
    }
 
    public class Gpx
    {
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Points are written in the order they were added, each list into its own GPX section.
        /// </summary>
        private List<Coordinate> _waypoints = new List<Coordinate>();
        private List<Coordinate> _routepoints = new List<Coordinate>(); 
        private List<Coordinate> _trackpoints = new List<Coordinate>();
        /// <summary>
        /// Both defaults are captured once at construction from the local clock in the current
        /// culture's time formats.
        /// </summary>
        private string _name = DateTime.Now.ToShortTimeString();
        private string _description = DateTime.Now.ToLongTimeString();
 
        public Gpx()
        { }
 
        public void AddWaypoint(Coordinate waypoint)
        {
            _waypoints.Add(waypoint);
        }
 
        public void AddRoutepoint(Coordinate routepoint)
        {
            _routepoints.Add(routepoint);
        }
 
        public void AddTrackpoint(Coordinate trackpoint)
        {
            _trackpoints.Add(trackpoint);
        }
 
        /// <summary>
        /// Waypoints become top-level wpt elements, while the route and the track are each written
        /// only when their list is non-empty. Both reuse the document-level name and desc.
        /// </summary>
        public void GetGpx(TextWriter output)
        {
            XmlTextWriter gpxXml = new XmlTextWriter(output);
            gpxXml.Formatting = Formatting.Indented;
            gpxXml.WriteStartDocument();
            gpxXml.WriteStartElement("gpx"); // Root element
            gpxXml.WriteAttributeString("version", "1.1");
            gpxXml.WriteAttributeString("creator", "GpsTracker, http://www.tracker.example/gpstracker");
            gpxXml.WriteElementString("name", _name);
            gpxXml.WriteElementString("desc", _description);

            if (_waypoints != null)
            {
                foreach (Coordinate c in _waypoints)
                {
                    gpxXml.WriteStartElement("wpt"); // start of a wpt type
                    WriteWptType(gpxXml, c);
                    gpxXml.WriteEndElement();
                }
            }

            if (_routepoints != null && _routepoints.Count > 0)
            {
                gpxXml.WriteStartElement("rte"); // start of a rte type
                gpxXml.WriteElementString("name", _name);
                gpxXml.WriteElementString("desc", _description);
                foreach (Coordinate c in _routepoints)
                {
                    gpxXml.WriteStartElement("rtept"); // start of a wpt type
                    WriteWptType(gpxXml, c);
                    gpxXml.WriteEndElement();
                }
                gpxXml.WriteEndElement();
            }
 
            if (_trackpoints != null && _trackpoints.Count > 0)
            {
                gpxXml.WriteStartElement("trk"); // start of a trk type
                gpxXml.WriteElementString("name", _name);
                gpxXml.WriteElementString("desc", _description);
                // All trackpoints go into a single trkseg, so the output holds one continuous
                // segment.
                gpxXml.WriteStartElement("trkseg");
                foreach (Coordinate c in _trackpoints)
                {
                    gpxXml.WriteStartElement("trkpt"); // start of a wpt type
                    WriteWptType(gpxXml, c);
                    gpxXml.WriteEndElement();
                }
                // The first call closes trkseg and the second closes trk.
                gpxXml.WriteEndElement();
                gpxXml.WriteEndElement();
            }
 
            // Closes the gpx root opened at the start.
            gpxXml.WriteEndElement();
        }
        /// <summary>
        /// Attributes must come before any child element, because XmlTextWriter attaches them to
        /// the still-open start tag of wpt, rtept or trkpt. The fixed en-US culture keeps a dot as
        /// the decimal separator, so 52.5 is written as "52.5" even under a culture that would
        /// write "52,5".
        /// </summary>
        private static void WriteWptType(XmlTextWriter gpxXml, Coordinate c)
        {
            gpxXml.WriteAttributeString("lat",
                                           c.Latitude.ToString(
                                               new CultureInfo("en-US")));
            gpxXml.WriteAttributeString("lon",
                                           c.Longitude.ToString(
                                               new CultureInfo("en-US")));
            // Child order is ele, desc, time, and each is written for every point.
            gpxXml.WriteElementString("ele",
                                           c.Altitude.ToString(
                                               new CultureInfo("en-US")));
            gpxXml.WriteElementString("desc",
                                           c.Description);
            gpxXml.WriteElementString("time",
                                           ConvertToUtcTimeString(c.CoordinateTime));
        }
        /// <summary>
        /// Appends the local offset, looked up for t itself, to the sortable "s" pattern, so
        /// daylight saving is applied per timestamp and t is read as local time. For an offset of
        /// +2 hours, ToString gives "02:00:00", Substring(0, 5) gives "02:00", and the result ends
        /// in "+02:00". For -5 hours, "-05:00:00" is cut to six characters, giving "-05:00". A zero
        /// Hours component gives "Z".
        /// </summary>
        public static string ConvertToUtcTimeString(DateTime t)
        {
            TimeSpan utcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(t);
            string utcOffsetText = "";
            if (utcOffset.Hours == 0)
            {
                utcOffsetText = "Z";
            }
            else
            {
                if (utcOffset.ToString().StartsWith("-"))
                {
                    utcOffsetText = utcOffset.ToString().Substring(0, 6);
                }
                else
                {
                    utcOffsetText = "+" + utcOffset.ToString().Substring(0, 5);
                }
            }
            return t.ToString("s") + utcOffsetText;
        }
    }
}
