/*
 * Holds the device paths the program uses: fixed defaults for the application folder, document
 * folder and lens database path, and derived defaults for the log folder and error log file. The
 * derived values are built on their first read when unset and then kept, so changing
 * DocumentFolder or ApplicationFolder after that read no longer changes them.
 */
namespace mfltracker
{
    class DefaultValues
    {
        private string _ApplicationFolder = "\\Program Files\\MflTracker\\";
        private string _DocumentFolder    = "\\My Documents\\MflTracker\\";
        private string _LogFolder;
        private string _LensDatabase = "\\data\\mflenses.xml";
        private string _ErrorLogFile;

        public DefaultValues() 
        {
        }
        
        public string ApplicationFolder {
            get { return _ApplicationFolder; }
            set { _ApplicationFolder = value; }
        }
        public string DocumentFolder {
            get { return _DocumentFolder; }
            set { _DocumentFolder = value; }
        }
        public string LogFolder {
            get { 
                if (string.IsNullOrEmpty(_LogFolder)) {
                    _LogFolder = DocumentFolder + "logs\\";
                }
                return _LogFolder;
            }
            set { _LogFolder = value; }
        }
        public string LensDatabase {
            get { return _LensDatabase; }
            set { _LensDatabase = value; }
        }
        public string ErrorLogFile {
            get {
                // With the default folder this gives \Program Files\MflTracker\errorlog.txt; an
                // empty ApplicationFolder gives just errorlog.txt.
                if (string.IsNullOrEmpty(_ErrorLogFile)) {
                    if (!string.IsNullOrEmpty(_ApplicationFolder)) {
                        _ErrorLogFile = _ApplicationFolder + "errorlog.txt";
                    } else {
                        _ErrorLogFile = "errorlog.txt"; 
                    }
                }
                return _ErrorLogFile;
            }
            set { _ErrorLogFile = value; }
        }
    }
}
