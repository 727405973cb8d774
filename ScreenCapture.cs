/*
 * Copies the whole primary screen into a bitmap of the same size and saves it as a PNG in the
 * document folder, creating that folder first if it does not exist.
 */
namespace mfltracker
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Saves a picture of the screen in the document folder.
    /// </summary>
    class ScreenCapture
    {
        public void capture()
        {
            DefaultValues dv = new DefaultValues();
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            if (!Directory.Exists(dv.DocumentFolder))
            {
                Directory.CreateDirectory(dv.DocumentFolder);
            }
            using (Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                }
                // The name is DocumentFolder plus screen-yyyyMMdd-HHmmss.png, so the folder value
                // must end with a separator, and two captures in the same second overwrite each
                // other through File.Create.
                using (FileStream file = File.Create(dv.DocumentFolder + "screen-" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".png"))
                {
                    bitmap.Save(file, ImageFormat.Png);
                }
            }
        }
    }
}
