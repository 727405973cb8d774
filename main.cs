namespace mfltracker
{
    using System;

    # region using Windows.Forms

    using System.Windows.Forms;

    #endregion
    /// <summary>
    /// Application entry point.
    /// </summary>
    static class Program
    {
	[MTAThread]
	static void Main()
	{
	    // create default values class
	    DefaultValues dv = new DefaultValues();
	    // prevent the phone app to come up and disable device lock
	    Stop pMgmt = new Stop();
	    pMgmt.check();
	    // Blocks until MainForm closes; check has already run by then.
	    Application.Run(new MainForm());
	}
    }
}
