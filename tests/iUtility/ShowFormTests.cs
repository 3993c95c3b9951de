/*
 * Shows a three-colour test image with ImShow and reads the screen pixels under the window's
 * client area to check that it was drawn. ImShow does not return the window, so the test looks for
 * it among the open forms and closes it at the end.
 */
using System.Drawing;
using System.Windows.Forms;
using iUtility;
using Xunit;

namespace Tests.iUtilityTests
{
    [Collection("WinForms")]
    public class ShowFormTests
    {
        [Fact]
        public void ImShowOpensAWindowThatShowsTheImage()
        {
            var img = new iImage(64, 48, 3);
            for (int y = 0; y < 48; y++)
                for (int x = 0; x < 64; x++) { img[x, y, 0] = x < 32 ? 255 : 0; img[x, y, 1] = y < 24 ? 200 : 0; img[x, y, 2] = 60; }
            iImageUtils.ImShow(img);
            iShowForm form = null;
            // If more than one iShowForm is open, the last one found is used.
            foreach (Form f in Application.OpenForms) if (f is iShowForm) form = (iShowForm)f;
            Assert.NotNull(form);
            try
            {
                // Pumping messages for about 400 ms gives the window time to paint before the
                // screen is copied.
                for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                // Read the screen under the window's client area.
                var shot = new Bitmap(64, 48);
                using (var g = Graphics.FromImage(shot)) g.CopyFromScreen(form.PointToScreen(Point.Empty), Point.Empty, shot.Size);
                // (10,10) lies in the top-left quarter, where red is 255 and green is 200; (40,30)
                // lies in the bottom-right quarter, where only blue is set.
                Assert.Equal(Color.FromArgb(255, 200, 60).ToArgb(), shot.GetPixel(10, 10).ToArgb());
                Assert.Equal(Color.FromArgb(0, 0, 60).ToArgb(), shot.GetPixel(40, 30).ToArgb());
            }
            finally { form.Close(); }
        }
    }
}
