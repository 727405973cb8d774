// Stand-in for the GPS receiver (GpsHandler). It reads its fixes from the text file that the
// environment variable MFTRACKER_GPS names: one "latitude longitude [altitude]" line per fix,
// invariant culture. Each GetPosition returns the next fix; after the last it keeps returning
// the last. Without the variable or the file, Open leaves it closed.
namespace GpsHandler
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;

    public class GpsPosition
    {
        public bool LatitudeValid;
        public bool LongitudeValid;
        public bool SeaLevelAltitudeValid;
        public double RawLatitude;
        public double RawLongitude;
        public float SeaLevelAltitude;
    }

    public class Gps
    {
        private List<GpsPosition> _fixes = null;
        private int _next = 0;

        public bool Opened {
            get { return _fixes != null; }
        }

        public void Open()
        {
            string file = Environment.GetEnvironmentVariable("MFTRACKER_GPS");
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) return;
            List<GpsPosition> fixes = new List<GpsPosition>();
            foreach (string line in File.ReadAllLines(file)) {
                string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2) continue;
                GpsPosition pos = new GpsPosition();
                pos.RawLatitude = double.Parse(parts[0], CultureInfo.InvariantCulture);
                pos.RawLongitude = double.Parse(parts[1], CultureInfo.InvariantCulture);
                pos.LatitudeValid = pos.LongitudeValid = true;
                if (parts.Length > 2) {
                    pos.SeaLevelAltitude = float.Parse(parts[2], CultureInfo.InvariantCulture);
                    pos.SeaLevelAltitudeValid = true;
                }
                fixes.Add(pos);
            }
            _next = 0;
            _fixes = fixes;
        }

        public void Close()
        {
            _fixes = null;
        }

        public GpsPosition GetPosition()
        {
            if (_fixes == null || _fixes.Count == 0) return new GpsPosition();
            GpsPosition pos = _fixes[Math.Min(_next, _fixes.Count - 1)];
            if (_next < _fixes.Count) _next++;
            return pos;
        }
    }
}
