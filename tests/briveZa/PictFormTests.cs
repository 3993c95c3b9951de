using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using briveZa;
using iUtility;
using mibeVio;
using Xunit;

namespace Tests.briveZaTests
{
    public class PictFormTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // Channel 0 holds 8 * column and channel 1 holds 8 * row, so a sampled value tells where it came from.
        static iImage Ramp(int width, int height)
        {
            var img = new iImage(width, height, 4);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    img[x, y, 0] = x * 8;
                    img[x, y, 1] = y * 8;
                    img[x, y, 3] = 255;
                }
            return img;
        }

        static PictForm Dialog(iImage src, iEnum.PictFormType type)
        {
            var mask = new iImage(src.Width, src.Height);
            mask.Fill(0);
            return new PictForm(src, mask, new iPictExecTypes { fType = iEnum.PictFamilyType.Form, formType = type });
        }

        [Theory]
        // Destination (12, 15) lies 4 px right of the centre (15, 15) on the row through it: radius 2 * 4 = 8,
        // angle 0 + a quarter turn (times 0.99999) = column 32 / 4 = 8 (turned by 90 degrees: column 8 + 8 = 16).
        [InlineData(0, 12, 15, 8, 8)]
        [InlineData(90, 12, 15, 16, 8)]
        // Destination (16, 20) lies 5 px below the centre: radius 10, angle a half turn = column 16.
        [InlineData(0, 16, 20, 16, 10)]
        public void RectToPolarTakesTheColumnFromTheAngleAndTheRowFromTheRadius(double angle, int dx, int dy, double sx, double sy)
        {
            iImage src = Ramp(32, 32);
            PictForm dlg = Dialog(src, iEnum.PictFormType.RC);
            iImage dest = null;
            dlg.RectToPolarInit(angle, 32, 32, ref src);
            dlg.FormImageCompute(1.0, false, ref src, ref dest);
            Assert.Equal(sx, dest[dx, dy, 0] / 8, 1);
            Assert.Equal(sy, dest[dx, dy, 1] / 8, 1);
        }

        [Fact]
        public void LensStretchesEachColumnDownToTheArc()
        {
            // The south edge of a 32x16 picture pulled down to 24 in the middle: the arc through (0, 16), (16, 24) and
            // (32, 16) has its centre at (16, 4) and radius 20. The middle column grows to 24 rows, so row 9 shows
            // source row 9 * 16 / 24 = 6 (the value is cut to a whole byte, hence 47 or 48).
            iImage src = Ramp(32, 16);
            PictForm dlg = Dialog(src, iEnum.PictFormType.LS1);
            var line = new[] { new Point(32, 16), new Point(16, 24), new Point(0, 16) };
            var dest = (iImage)typeof(PictForm).GetMethod("LensUpdateImage2", Private)
                .Invoke(dlg, new object[] { src, new Point(16, 4), 20.0, line });
            Assert.Equal(24, dest.Height);
            Assert.InRange(dest[16, 9, 1], 47, 48);
        }

        [Fact]
        public void LensMacroKeepsThePointsOfTheSelectedEdge()
        {
            // The south edge (1) selected in the LS1 dialog and computed: the macro keeps that edge's points,
            // which replay puts back on it.
            PictForm dlg = Dialog(Ramp(32, 16), iEnum.PictFormType.LS1);
            dlg.Show();
            try
            {
                typeof(PictForm).GetField("FCurrentLine", Private).SetValue(dlg, 1);
                var south = (Point[])((Point[][])typeof(PictForm).GetField("FPointLine", Private).GetValue(dlg))[1].Clone();
                dlg.LensCompute(true);
                Assert.Equal(south, dlg.FLensMacroList.Single().myPointLine);
            }
            finally { dlg.Close(); }
        }

        [Fact]
        public void SWarpMeshOfASquareIsATriangulationOfIt()
        {
            // The SW dialog as ShowNextForm opens it, with a square polygon selection; its Load builds the mesh.
            iImage src = Ramp(40, 40);
            var mask = new iImage(40, 40);
            mask.Fill(0);
            var square = new List<Point> { new Point(4, 4), new Point(4, 36), new Point(36, 36), new Point(36, 4) };
            var dlg = new PictForm(src, src, mask, square, new iPictExecTypes { fType = iEnum.PictFamilyType.Form, formType = iEnum.PictFormType.SWARP });
            dlg.Show();
            try
            {
                var mesh = (SWarpMesh)typeof(PictForm).GetField("myMesh", Private).GetValue(dlg);
                Assert.True(mesh.m_nelm > 2 * square.Count);
                double sum = 0;
                for (int e = 1; e <= mesh.m_nelm; e++)
                {
                    int[] n = mesh.m_mtj[e];
                    for (int k = 1; k <= 3; k++)
                        Assert.InRange(n[k], 1, mesh.m_node);
                    double area = ((mesh.m_px[n[2]] - mesh.m_px[n[1]]) * (mesh.m_py[n[3]] - mesh.m_py[n[1]])
                        - (mesh.m_py[n[2]] - mesh.m_py[n[1]]) * (mesh.m_px[n[3]] - mesh.m_px[n[1]])) / 2;
                    Assert.True(area > 0, "element " + e + " has area " + area);
                    sum += area;
                }
                Assert.Equal(32 * 32, sum, 6);
            }
            finally { dlg.Close(); }
        }

        [Fact]
        public void SWarpOkPastesTheWarpedPictureBackInsideThePolygon()
        {
            using (iPictMainForm main = new iPictMainForm())
            {
                iPictureBox box = main.Controls.OfType<iPictureBox>().Single();
                box.Image = Ramp(120, 90).GetBitmap();
                Bitmap src = new Bitmap(box.Image);
                main.Selected_Polygon();
                box.SetPolygonData(new List<Point> { new Point(20, 15), new Point(20, 75), new Point(100, 75), new Point(100, 15) });
                // Once the dialog waits for input: a point at (45, 45), then one at (75, 45) dragged up to (75, 38), then OK.
                EventHandler drive = null;
                drive = (s, e) =>
                {
                    Application.Idle -= drive;
                    PictForm dlg = Application.OpenForms.OfType<PictForm>().Single();
                    var at = (Point)typeof(PictForm).GetField("FPointDraw", Private).GetValue(dlg);
                    foreach (var m in new[] { "Down 45 45", "Up 45 45", "Down 75 45", "Move 75 38", "Up 75 38" })
                    {
                        string[] a = m.Split(' ');
                        typeof(PictForm).GetMethod("ipbOutputImage_Mouse" + a[0], Private).Invoke(dlg, new object[] { null,
                            new MouseEventArgs(MouseButtons.Left, 1, at.X + int.Parse(a[1]), at.Y + int.Parse(a[2]), 0) });
                    }
                    dlg.EndFixed(true);
                };
                Application.Idle += drive;
                main.ShowNextForm(new iPictExecTypes { fType = iEnum.PictFamilyType.Form, iType = iEnum.ImageType.Ycc, formType = iEnum.PictFormType.SWARP });
                Bitmap result = (Bitmap)box.Image;
                int inside = 0, outside = 0;
                for (int y = 0; y < 90; y++)
                    for (int x = 0; x < 120; x++)
                        if (result.GetPixel(x, y) != src.GetPixel(x, y))
                        {
                            if (x >= 20 && x <= 100 && y >= 15 && y <= 75) inside++;
                            else outside++;
                        }
                Assert.True(inside > 100, inside + " px changed inside");
                Assert.Equal(0, outside);
            }
        }

        [Fact]
        public void FisheyeManualMapsTheLastColumnAndRowOfAnOddSize()
        {
            // Pixel (0, 0) of the ramp is opaque 0 in both channels; no pixel of the last column (x 20) or row (y 14) copies it.
            iImage src = Ramp(21, 15);
            PictForm dlg = Dialog(src, iEnum.PictFormType.ESM);
            iImage dest = null;
            dlg.FisheyeSingleManualInit(50, 0);
            dlg.FormImageCompute(1.0, false, ref src, ref dest);
            for (int k = 0; k < 35; k++)
            {
                int x = k < 15 ? 20 : k - 15, y = k < 15 ? k : 14;
                Assert.False(dest[x, y, 3] == 255 && dest[x, y, 0] == 0 && dest[x, y, 1] == 0, "(" + x + ", " + y + ")");
            }
        }

        [Fact]
        public void CircleToSquareAcrossMapsColumnZeroByItsOwnRow()
        {
            // Type A across (no 20) on 41x41: destination (0, 20 + yi) reads source x = 20 - sqrt(400 - yi * yi).
            iImage src = Ramp(41, 41);
            PictForm dlg = Dialog(src, iEnum.PictFormType.CS);
            dlg.CircleToSquare(1.0, 41, 41, 20, false);
            iImage dest = (iImage)typeof(PictForm).GetField("FDestImage", Private).GetValue(dlg);
            for (int yi = -20; yi <= 20; yi++)
                Assert.Equal(8 * (20 - Math.Sqrt(400 - yi * yi)), dest[0, yi + 20, 0], 0);
        }

        [Fact]
        public void MeshTriangleCrossingTheMapEdgeKeepsItsInsidePixels()
        {
            // Triangles spanning x 60..130 and -20..40 on a 100x60 map, each mapped to itself.
            var map = new double[2][][];
            for (int n = 0; n < 2; n++)
                map[n] = Enumerable.Range(0, 100).Select(i => Enumerable.Repeat(-1.0, 60).ToArray()).ToArray();
            MethodInfo calc = typeof(PictForm).GetMethods(Private).Single(m => m.Name == "CalcTriangle" && m.GetParameters().Length == 15);
            PictForm dlg = Dialog(Ramp(8, 8), iEnum.PictFormType.WARP);
            foreach (var x in new[] { new[] { 60.0, 130 }, new[] { -20.0, 40 } })
                calc.Invoke(dlg, new object[] { map, 100, 60, x[0], 10, x[1], 10, x[0], 40, x[0], 10, x[1], 10, x[0], 40 });
            Assert.Equal(99, map[0][99][12], 6);
            Assert.Equal(0, map[0][0][12], 6);
        }
    }
}
