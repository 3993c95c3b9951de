/*
 * Checks iPictImage, iImage, iImageC and iSectionData against small bitmaps whose pixels follow
 * from their position, so expected values can be worked out by hand. For example, the ramp gives
 * pixel (3,2) R 120, G 100, B 7. The tests cover splitting into planes and rebuilding, cropping,
 * grey weighting, cloning, CMYK inversion and the alpha plane. They also save a selection to files
 * and read it back into a fresh object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using iUtility;
using torvaLio.Utility.Drawing;
using Xunit;

namespace Tests.iUtilityTests
{
    [Collection("WinForms")]
    public class ImageContainerTests
    {
        // 5x3, 24bpp: R = 40x, G = 50y, B = 7.
        static Bitmap Ramp()
        {
            // The largest values are R 160 and G 100, so nothing is clipped. A 24-bit format has
            // no alpha.
            var bmp = new Bitmap(5, 3, PixelFormat.Format24bppRgb);
            for (int y = 0; y < 3; y++)
                for (int x = 0; x < 5; x++) bmp.SetPixel(x, y, Color.FromArgb(x * 40, y * 50, 7));
            return bmp;
        }

        [Fact]
        public void PictImageSplitsABitmapIntoPlanesAndBuildsItBack()
        {
            var p = new iPictImage(Ramp());
            Assert.Equal(3, p.Depth);
            // At (3,2): R = 3·40 = 120, G = 2·50 = 100, B = 7.
            Assert.Equal(new[] { 120f, 100f, 7f }, new[] { p[3, 2, 0], p[3, 2, 1], p[3, 2, 2] });
            Assert.Equal(Color.FromArgb(120, 100, 7).ToArgb(), p.GetBitmap().GetPixel(3, 2).ToArgb());
            // The crop starts at (2,1), so its pixel (1,1) is source pixel (3,2).
            var crop = p.GetBitmap(2, 1, 2, 2);
            Assert.Equal(Color.FromArgb(120, 100, 7).ToArgb(), crop.GetPixel(1, 1).ToArgb());
            Assert.Equal(100f, p.GetOneColorImage(1)[3, 2]);
            // SelectImage keeps pixels where the mask is 0 and makes the rest transparent white.
            var mask = new iImage(5, 3);
            // Only (2,2) is marked. It turns white with alpha 0, while the unmarked (3,2) keeps R
            // 120 with alpha 255.
            mask[2, 2] = 1;
            var sel = iPictImage.SelectImage(new iImage(p.GetBitmap()), mask);
            Assert.Equal(new[] { 120f, 255f }, new[] { sel[3, 2, 0], sel[3, 2, 3] });
            Assert.Equal(new[] { 255f, 0f }, new[] { sel[2, 2, 0], sel[2, 2, 3] });
        }

        [Fact]
        public void ImageCropsPastTheRightEdgeAreClampedToTheImage()
        {
            var img = new iImage(100, 2);
            // The image is 100 wide, so a 20-wide crop from x 90 is cut to 100 − 90 = 10 columns,
            // by both methods.
            Assert.Equal(10, img.GetImage(90, 0, 20, 1).Width);
            Assert.Equal(10, img.GetBitmap(90, 1, 20, 1).Width);
        }

        [Fact]
        public void ImageCropsOfOtherColourSpacesAreDrawnInRgbAsTheWholeImageIs()
        {
            var img = new iImage(new Bitmap(Ramp()));
            foreach (var toSpace in new Func<iImage, iImage>[] { iImageUtils.Rgb2Ycc, iImageUtils.Rgb2Cmyk, iImageUtils.Rgb2Lab, iImageUtils.Rgb2Xyz, iImageUtils.Rgb2Hsl })
            {
                var mid = toSpace(img);
                // Whatever GetBitmap draws for a non-RGB image, the crop must draw the same pixel:
                // crop (1,1) matches whole-image (3,2).
                Assert.Equal(mid.GetBitmap().GetPixel(3, 2).ToArgb(), mid.GetBitmap(2, 1, 2, 2).GetPixel(1, 1).ToArgb());
            }
        }

        [Fact]
        public void ImageCHoldsPlanesGreyAndCmykInversion()
        {
            var c = new iImageC(Ramp());
            // A 24-bit source has no alpha, so the alpha plane is filled opaque.
            Assert.Equal(new[] { 120f, 100f, 7f, 255f }, new[] { c[3, 2, 0], c[3, 2, 1], c[3, 2, 2], c.AlphaData[3, 2] });
            // A transparent pixel keeps its alpha.
            var clear = new Bitmap(Ramp());
            // The copy made by new Bitmap(Image) has an alpha channel, so alpha 60 is stored and
            // must reach AlphaData.
            clear.SetPixel(1, 1, Color.FromArgb(60, 40, 50, 7));
            Assert.Equal(60f, new iImageC(clear).AlphaData[1, 1]);
            // Grey weights 77/150/29 of 256.
            Assert.Equal((77 * 120 + 150 * 100 + 29 * 7) >> 8, (int)new iImageC(Ramp(), iImageC.EmImageType.Gray)[3, 2]);
            // Writing to the clone must leave the original's plane untouched.
            var copy = c.Clone();
            copy[3, 2, 0] = 0;
            Assert.Equal(120f, c[3, 2, 0]);
            // One plane is drawn as grey: 120 in all three channels.
            Assert.Equal(Color.FromArgb(120, 120, 120).ToArgb(), c.GetOneDepthBitmap(0).GetPixel(3, 2).ToArgb());
            // Whole planes in; RGB data into a CMYK image is stored inverted.
            var planes = new[] { new float[15], new float[15], new float[15] };
            planes[2][14] = 30;
            Assert.True(c.SetData(planes, iImageC.EmImageType.Rgb));
            Assert.Equal(30f, c[4, 2, 2]);
            var cmyk = new iImageC(5, 3, iImageC.EmImageType.Cmyk) { ImageType = iImageC.EmImageType.Cmyk };
            // 30 written as RGB into a CMYK plane is stored inverted: 255 − 30 = 225.
            Assert.True(cmyk.SetData(3, planes[2], iImageC.EmImageType.Rgb));
            Assert.Equal(225f, cmyk[4, 2, 3]);
        }

        [Fact]
        public void ImageCGetBitmapDrawsItsPlanes()
        {
            var c = new iImageC(Ramp());
            // GetBitmap() draws this alpha; GetBitmap(false) leaves it out and draws the pixel
            // opaque.
            c.AlphaData[1, 1] = 100;
            Assert.Equal(Color.FromArgb(120, 100, 7).ToArgb(), c.GetBitmap().GetPixel(3, 2).ToArgb());
            Assert.Equal(Color.FromArgb(100, 40, 50, 7).ToArgb(), c.GetBitmap().GetPixel(1, 1).ToArgb());
            Assert.Equal(Color.FromArgb(40, 50, 7).ToArgb(), c.GetBitmap(false).GetPixel(1, 1).ToArgb());
            // A grey image's one plane is drawn as grey.
            int w = (77 * 120 + 150 * 100 + 29 * 7) >> 8;
            Assert.Equal(Color.FromArgb(w, w, w).ToArgb(), new iImageC(Ramp(), iImageC.EmImageType.Gray).GetBitmap().GetPixel(3, 2).ToArgb());
        }

        [Fact]
        public void ImageCCloneKeepsTheCmykTag()
        {
            // The tag is set both by the constructor and by the initializer.
            var cmyk = new iImageC(5, 3, iImageC.EmImageType.Cmyk) { ImageType = iImageC.EmImageType.Cmyk };
            cmyk[3, 2, 0] = 100;
            var copy = cmyk.Clone();
            Assert.Equal(iImageC.EmImageType.Cmyk, copy.ImageType);
            // Ink is drawn inverted: 100 as 154.
            Assert.Equal(Color.FromArgb(154, 154, 154).ToArgb(), copy.GetOneDepthBitmap(0).GetPixel(3, 2).ToArgb());
        }

        [Fact]
        public void SectionDataWritesAndReadsBackTheSelection()
        {
            // Pixel (x,y) is (10x, 10y, 100).
            var bmp = new Bitmap(20, 16);
            for (int y = 0; y < 16; y++)
                for (int x = 0; x < 20; x++) bmp.SetPixel(x, y, Color.FromArgb(x * 10, y * 10, 100));
            var sd = new iSectionData { m_SelectType = iEnum.SelectType.Circle, m_AntiAliasing = true };
            // The selection runs from (5,6) to (11,10), which is 6 by 4 and matches the mask and
            // the cut-out size below.
            sd.SetStartPoint(5, 6);
            sd.m_ptEnd = new Point(11, 10);
            var mask = new int[6, 4];
            mask[0, 0] = mask[5, 3] = -1;
            // A fresh iSectionData then reads what this wrote, so each value asserted on it came
            // through the files.
            sd.CreateDataList(bmp, mask, new List<PointF> { new PointF(1.5f, 2.5f), new PointF(3, 4) });

            var rd = new iSectionData();
            iImage img;
            try { img = rd.ReadDataList(false); }
            finally
            {
                // The class keeps its files beside the program.
                File.Delete(Path.Combine(Application.StartupPath, iSectionData.BinFileName));
                File.Delete(Path.Combine(Application.StartupPath, iSectionData.BmpFileName));
            }
            Assert.Equal(iEnum.SelectType.Circle, rd.m_SelectType);
            Assert.True(rd.m_AntiAliasing);
            Assert.Equal(new[] { new PointF(1.5f, 2.5f), new PointF(3, 4) }, rd.m_PointList);
            Assert.Equal(new Point(11, 10), rd.m_ptEnd);
            // The selection is cut out, pixels masked -1 transparent.
            Assert.Equal(6, img.Width);
            Assert.Equal(4, img.Height);
            // Cut-out pixel (1,0) is bitmap pixel (6,6): R 60, G 60, B 100, opaque.
            Assert.Equal(new[] { 60f, 60f, 100f, 255f }, new[] { img[1, 0, 0], img[1, 0, 1], img[1, 0, 2], img[1, 0, 3] });
            Assert.Equal(0f, img[0, 0, 3]);
            Assert.Equal(0f, img[5, 3, 3]);
            // R 50 is the red of column 5, the selection's left edge.
            Assert.Equal(50f, rd.MarginCut(new iImage(rd.m_bmpOriginal))[0, 0, 0]);
        }
    }
}
