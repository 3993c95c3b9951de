using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using briveZa;
using iUtility;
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
    }
}
