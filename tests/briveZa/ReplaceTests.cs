using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using briveZa;
using iUtility;
using Xunit;

namespace Tests.briveZaTests
{
    public class ReplaceTests
    {
        static readonly Color[] Stripes = { Color.FromArgb(200, 30, 30), Color.FromArgb(30, 160, 40), Color.FromArgb(20, 40, 210) };

        // Periphery 0 draws candidates from the whole picture (NORMAL), 1 from the ring around
        // the selection (PERIPHERY). A 24-bit picture has no alpha plane: its bytes, masks and
        // output are read as such, and it comes back opaque.
        [Theory]
        [InlineData(0, PixelFormat.Format32bppArgb)]
        [InlineData(1, PixelFormat.Format32bppArgb)]
        [InlineData(0, PixelFormat.Format24bppRgb)]
        [InlineData(1, PixelFormat.Format24bppRgb)]
        public void SelectionIsFilledFromTheStripesAndTheRestIsKept(int periphery, PixelFormat format)
        {
            // Vertical stripes two pixels wide, with a white 8x8 hole selected in the middle.
            Bitmap src = new Bitmap(24, 24, format);
            SectionData sd = new SectionData();
            sd.m_ptEnd = new Point(24, 24);
            sd.m_nMask = new int[24, 24];
            for (int y = 0; y < 24; y++)
                for (int x = 0; x < 24; x++)
                {
                    bool hole = x >= 8 && x < 16 && y >= 8 && y < 16;
                    src.SetPixel(x, y, hole ? Color.White : Stripes[x / 2 % 3]);
                    sd.m_nMask[x, y] = hole ? 0 : -1;
                }

            Replace replace = new Replace(new iImage(src), sd, periphery);
            replace.Compute(new ReplaceParam { m_neighbours = 30, m_trys = 200, m_iteration = 6, m_UseBorder = true }, new ProgressBar());
            Bitmap result = replace.GetImage();

            for (int y = 0; y < 24; y++)
                for (int x = 0; x < 24; x++)
                {
                    int argb = result.GetPixel(x, y).ToArgb();
                    if (sd.m_nMask[x, y] == -1)
                        Assert.Equal(src.GetPixel(x, y).ToArgb(), argb);
                    else
                        Assert.Contains(argb, System.Array.ConvertAll(Stripes, c => c.ToArgb()));
                }
        }

        // A one-pixel selection gives passes of 1, 0, 0, ... targets at the tool window's defaults.
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void OnePixelSelectionIsFilledAtTheDefaults(int periphery)
        {
            Bitmap src = new Bitmap(9, 9, PixelFormat.Format32bppArgb);
            SectionData sd = new SectionData { m_ptEnd = new Point(9, 9), m_nMask = new int[9, 9] };
            for (int y = 0; y < 9; y++)
                for (int x = 0; x < 9; x++)
                {
                    src.SetPixel(x, y, x == 4 && y == 4 ? Color.White : Stripes[0]);
                    sd.m_nMask[x, y] = x == 4 && y == 4 ? 0 : -1;
                }
            Replace replace = new Replace(new iImage(src), sd, periphery);
            replace.Compute(new ReplaceParam { m_neighbours = 30, m_trys = 200, m_iteration = 6, m_UseBorder = true }, new ProgressBar());
            Assert.Equal(Stripes[0].ToArgb(), replace.GetImage().GetPixel(4, 4).ToArgb());
        }

        // With the whole picture selected there is nothing outside it and no ring around it:
        // both types draw from the whole picture, so every pixel comes back a stripe colour.
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void WholePictureSelectedIsFilledFromItself(int periphery)
        {
            Bitmap src = new Bitmap(12, 12, PixelFormat.Format32bppArgb);
            SectionData sd = new SectionData { m_ptEnd = new Point(12, 12), m_nMask = new int[12, 12] };
            for (int y = 0; y < 12; y++)
                for (int x = 0; x < 12; x++)
                    src.SetPixel(x, y, Stripes[x / 2 % 3]);
            Replace replace = new Replace(new iImage(src), sd, periphery);
            replace.Compute(new ReplaceParam { m_neighbours = 30, m_trys = 200, m_iteration = 6, m_UseBorder = true }, new ProgressBar());
            Bitmap result = replace.GetImage();
            for (int y = 0; y < 12; y++)
                for (int x = 0; x < 12; x++)
                    Assert.Contains(result.GetPixel(x, y).ToArgb(), System.Array.ConvertAll(Stripes, c => c.ToArgb()));
        }

        [Fact]
        public void SelectedPixelIsFilledFromTheNearerColour()
        {
            // Grey 128 in column 3 and beside the selected pixel (3,2); 188 to the left, 58 to the
            // right. The best candidates each have two 128 neighbours and two 60 or 70 away.
            Bitmap src = new Bitmap(7, 5, PixelFormat.Format32bppArgb);
            SectionData sd = new SectionData { m_ptEnd = new Point(7, 5), m_nMask = new int[7, 5] };
            for (int y = 0; y < 5; y++)
                for (int x = 0; x < 7; x++)
                {
                    int g = x == 3 || (y == 2 && (x == 2 || x == 4)) ? 128 : x < 3 ? 188 : 58;
                    src.SetPixel(x, y, Color.FromArgb(g, g, g));
                    sd.m_nMask[x, y] = x == 3 && y == 2 ? 0 : -1;
                }
            Replace replace = new Replace(new iImage(src), sd, 0);
            replace.Compute(new ReplaceParam { m_neighbours = 5, m_trys = 500, m_iteration = 1, m_UseBorder = true }, new ProgressBar());
            Assert.Equal(188, replace.GetImage().GetPixel(3, 2).R);
        }
    }
}
