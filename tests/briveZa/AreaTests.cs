using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using briveZa;
using iUtility;
using Xunit;

namespace Tests.briveZaTests
{
    // The images go the way iPictExecArea takes them: SelectImage with an all-selected mask,
    // grey, then the automatic binary image that the T types label and Speedy routes on.
    public class AreaTests
    {
        static iImage Binary(Bitmap bmp, out iImage src)
        {
            iImage mask = new iImage(bmp.Width, bmp.Height);
            mask.Fill(0);
            src = iImageBase.SelectImage(new iImage(bmp), mask);
            return iImageUtils.AutoBinary(iImageUtils.Rgb2Gray(src));
        }

        [Fact]
        public void ThreeBlobsGiveThreeRegionsWithTheirAreasAndCentroids()
        {
            Bitmap bmp = new Bitmap(48, 40);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Black, 2, 3, 6, 4);     // 24 px, centroid (4.5, 4.5)
                g.FillRectangle(Brushes.Black, 20, 10, 10, 10); // 100 px, centroid (24.5, 14.5)
                g.FillRectangle(Brushes.Black, 5, 25, 3, 12);   // 36 px, centroid (6, 30.5)
            }
            iImage src;
            iImage bin = Binary(bmp, out src);
            iImageArea area = new iImageArea(src, bin);
            area.CreateList();

            // Labelling also gives the white background its own region.
            Assert.Equal(4, area.FPropertyList.Count);
            Assert.Equal(48 * 40 - 160, area.FPropertyList[0].FSVm);
            AssertRegion(area.FPropertyList[1], 100, 24, 14);
            AssertRegion(area.FPropertyList[2], 36, 6, 30);
            AssertRegion(area.FPropertyList[3], 24, 4, 4);
        }

        static void AssertRegion(AreaProperty p, int pixels, int xw, int yw)
        {
            Assert.Equal(pixels, p.FSVm);
            Assert.Equal(xw, p.FXW);
            Assert.Equal(yw, p.FYW);
        }

        // Nine megapixels, mostly white: the level sums pass int.MaxValue, and the automatic
        // threshold still parts the black square from the grey (200) one and the white ground.
        [Fact]
        public void AutoBinaryOfABrightNineMegapixelImageKeepsTheGreySquareWhite()
        {
            iImage gray = new iImage(3000, 3000, 1);
            gray.Fill(255);
            for (int y = 0; y < 320; y++)
                for (int x = 0; x < 320; x++) { gray[x, y] = 0; gray[x + 1000, y] = 200; }
            Assert.Equal(200L * 320 * 320 + 255L * (3000 * 3000 - 2 * 320 * 320), new iHistgramData(gray).GetSum(0));
            iImage bin = iImageUtils.AutoBinary(gray);
            Assert.Equal(0, bin[10, 10]);
            Assert.Equal(255, bin[1010, 10]);
            Assert.Equal(255, bin[2000, 2000]);
        }

        // The tool's first button and threshold range, and the list's columns, tell which mode each
        // area type hands its tool and list: G erase/fill, T pull, SP/QT routes (QT with a 0-255
        // threshold), FR shapes. Only the G types, which have a frequency filter, show its group
        // in the binary window.
        [Fact]
        public void EachAreaTypeGetsItsOwnToolListAndBinaryWindow()
        {
            object[,] expected = {
                { iEnum.PictAreaType.G_AT, "Reset", 100, 13, true }, { iEnum.PictAreaType.G_MA, "Reset", 100, 13, true },
                { iEnum.PictAreaType.T_AT, "Pull", 100, 13, false }, { iEnum.PictAreaType.T_MA, "Pull", 100, 13, false },
                { iEnum.PictAreaType.SP, "Reset", 100, 22, false }, { iEnum.PictAreaType.QT, "Reset", 255, 22, false },
                { iEnum.PictAreaType.FR, "Add", 100, 13, false }, { iEnum.PictAreaType.FR_G, "Add", 100, 13, false },
            };
            iPictExecArea dlg = new iPictExecArea(new iImage(8, 8, 4), null, new int[] { 1, 2, 3, 4 }, new iPictExecTypes());
            for (int i = 0; i < expected.GetLength(0); i++)
            {
                iEnum.PictAreaType type = (iEnum.PictAreaType)expected[i, 0];
                iPictExecAreaTool tool = new iPictExecAreaTool(dlg, type);
                iPictExecAreaList list = new iPictExecAreaList(dlg, type);
                Assert.Equal(expected[i, 1], Field<Button>(tool, "btnReset").Text);
                Assert.Equal(expected[i, 2], Field<TrackBar>(tool, "trbThresh").Maximum);
                Assert.Equal(expected[i, 3], Field<ListView>(list, "lvLabel").Columns.Count);
                iPictExecFormBinary binary = new iPictExecFormBinary(dlg, type);
                binary.Show();
                Assert.Equal(expected[i, 4], Field<GroupBox>(binary, "gbFrequency").Visible);
                binary.Close();
            }
        }

        // A typed upper threshold equal to the lower one is moved above it, so both sliders keep a
        // gap and a later drag cannot push one past its end.
        [Fact]
        public void TypedUpperThresholdEqualToTheLowerIsMovedAboveIt()
        {
            iPictExecArea dlg = new iPictExecArea(new iImage(8, 8, 4), null, new int[] { 1, 2, 3, 4 }, new iPictExecTypes());
            iPictExecFormBinary binary = new iPictExecFormBinary(dlg, iEnum.PictAreaType.T_MA);
            binary.Show();
            Field<TextBox>(binary, "tbEdgeMax").Text = "0";
            Run(binary, "tbEdgeMax_Leave", EventArgs.Empty);
            Assert.Equal(0, binary.BinaryMin);
            Assert.Equal(1, binary.BinaryMax);
            binary.Close();
        }

        // A digit typed into a frequency box only edits the text: the preview keeps the slider's level.
        [Fact]
        public void TypingADigitInAFrequencyBoxLeavesThePreviewAlone()
        {
            Random rnd = new Random(3);
            Bitmap bmp = new Bitmap(16, 16);
            for (int y = 0; y < 16; y++)
                for (int x = 0; x < 16; x++) { int v = 128 + rnd.Next(-40, 41); bmp.SetPixel(x, y, Color.FromArgb(v, v, v)); }
            iPictExecTypes types = new iPictExecTypes();
            types.areaType = iEnum.PictAreaType.G_MA;
            iPictExecArea dlg = new iPictExecArea(new iImage(bmp), null, new int[] { 1, 2, 3, 4 }, types);
            dlg.Show();
            Bitmap before = new Bitmap(dlg.ipbBinaryImage.Image);
            Run(Field<iPictExecFormBinary>(dlg, "FBinaryForm"), "tbData1_KeyDown", new KeyEventArgs(Keys.D7));
            Bitmap after = new Bitmap(dlg.ipbBinaryImage.Image);
            dlg.EndFixed(false);
            for (int y = 0; y < 16; y++)
                for (int x = 0; x < 16; x++) Assert.Equal(before.GetPixel(x, y), after.GetPixel(x, y));
        }

        // A route's row gives its luminance band under the matching headers: grey 100 with
        // threshold 30 has the upper limit 130 and the lower limit 70.
        [Fact]
        public void RouteRowPutsTheUpperAndLowerLimitsUnderTheirHeaders()
        {
            iImage src = new iImage(8, 8, 4);
            src.Fill(100);
            iPictExecArea dlg = new iPictExecArea(src, null, new int[] { 1, 2, 3, 4 }, new iPictExecTypes());
            iPictExecAreaList list = new iPictExecAreaList(dlg, iEnum.PictAreaType.QT);
            list.SetDataShortRoot(src, new iImage(8, 8), new iImage(8, 8), new Point(1, 1), new Point(6, 6), 30);
            ListView lv = Field<ListView>(list, "lvLabel");
            Assert.Equal("開始 上限", lv.Columns[10].Text);
            Assert.Equal("130", lv.Items[0].SubItems[10].Text);
            Assert.Equal("開始 下限", lv.Columns[11].Text);
            Assert.Equal("70", lv.Items[0].SubItems[11].Text);
        }

        static void Run(object o, string handler, EventArgs e)
        {
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, e });
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void ShortestRouteStaysInsideTheMask()
        {
            // A wall at x = 16 leaves a gap only in the bottom four rows.
            Bitmap bmp = new Bitmap(32, 32);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Black, 16, 0, 1, 28);
            }
            iImage src;
            iImage bin = Binary(bmp, out src);
            iPictExecTypes types = new iPictExecTypes();
            types.areaType = iEnum.PictAreaType.SP;
            iPictExecArea dlg = new iPictExecArea(src, null, new int[] { 1, 2, 3, 4 }, types);
            Point start = new Point(4, 4), end = new Point(28, 4);

            iImage mask = dlg.CreateRootingMask(bin, start, 0);
            iImage route = dlg.CreateRootingLine(mask, start, end);

            int n = 0;
            for (int y = 0; y < 32; y++)
                for (int x = 0; x < 32; x++)
                    if (route[x, y] == 255)
                    {
                        n++;
                        Assert.Equal(255, mask[x, y]);
                    }
            Assert.Equal(255, route[start.X, start.Y]);
            Assert.Equal(255, route[end.X, end.Y]);
            // Down to the gap, across and back up: 24 + 24 + 24 steps, 73 pixels.
            Assert.Equal(73, n);
        }
    }
}
