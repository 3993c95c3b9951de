/*
 * Converts an 8x8 RGB image with a fixed fourth plane into each of five colour spaces and back.
 * For each space it checks the tag on the intermediate image and on the result. Every colour value
 * must come back within less than one of its source, and the fourth plane must be unchanged. The
 * same round trips also run on the Rgb image that Gray2Rgb builds from the grey version.
 */
using System;
using iUtility;
using Xunit;

namespace Tests.iUtilityTests
{
    public class ColourSpaceTests
    {
        [Fact]
        public void RgbThroughEachColourSpaceAndBackKeepsThePixels()
        {
            // RGB with alpha in the fourth plane, as the bitmaps give it; black, white, red, grey
            // and random pixels.
            var rnd = new Random(3);
            // Four planes, so the fourth plane is carried along and checked exactly at the end.
            var img = new iImage(8, 8, 4);
            for (int y = 0; y < 8; y++)
                for (int x = 0; x < 8; x++)
                {
                    // The fixed seed gives the same random pixels on every run, so a failure
                    // repeats.
                    for (int d = 0; d < 3; d++) img[x, y, d] = rnd.Next(256);
                    img[x, y, 3] = 200;
                }
            // These overwrite pixels x 0 to 3 of row 0 with extremes: black and white, a full
            // primary, and mid grey, which has no hue.
            float[][] fixedPixels = { new float[] { 0, 0, 0 }, new float[] { 255, 255, 255 }, new float[] { 255, 0, 0 }, new float[] { 128, 128, 128 } };
            for (int i = 0; i < fixedPixels.Length; i++)
                for (int d = 0; d < 3; d++) img[i, 0, d] = fixedPixels[i][d];

            // Each tuple holds the tag the forward conversion must set, the forward conversion,
            // and the conversion back to Rgb.
            var spaces = new[] {
                Tuple.Create(iEnum.ImageType.Ycc, (Func<iImage, iImage>)iImageUtils.Rgb2Ycc, (Func<iImage, iImage>)iImageUtils.Ycc2Rgb),
                Tuple.Create(iEnum.ImageType.Hsl, (Func<iImage, iImage>)iImageUtils.Rgb2Hsl, (Func<iImage, iImage>)iImageUtils.Hsl2Rgb),
                Tuple.Create(iEnum.ImageType.Lab, (Func<iImage, iImage>)iImageUtils.Rgb2Lab, (Func<iImage, iImage>)iImageUtils.Lab2Rgb),
                Tuple.Create(iEnum.ImageType.Xyz, (Func<iImage, iImage>)iImageUtils.Rgb2Xyz, (Func<iImage, iImage>)iImageUtils.Xyz2Rgb),
                Tuple.Create(iEnum.ImageType.Cmyk, (Func<iImage, iImage>)iImageUtils.Rgb2Cmyk, (Func<iImage, iImage>)iImageUtils.Cmyk2Rgb) };
            // Also the Rgb image that Gray2Rgb makes from a grey one.
            foreach (var src in new[] { img, iImageUtils.Gray2Rgb(iImageUtils.Rgb2Gray(img)) })
            foreach (var s in spaces)
            {
                var mid = s.Item2(src);
                Assert.Equal(s.Item1, mid.ImageType);
                var back = s.Item3(mid);
                Assert.Equal(iEnum.ImageType.Rgb, back.ImageType);
                for (int y = 0; y < 8; y++)
                    for (int x = 0; x < 8; x++)
                    {
                        // Lab and Xyz add 0.5 so that a later truncation rounds.
                        for (int d = 0; d < 3; d++)
                            Assert.True(Math.Abs(back[x, y, d] - src[x, y, d]) < 1, s.Item1 + " " + x + "," + y + "," + d + ": " + back[x, y, d] + " vs " + src[x, y, d]);
                        // Exact equality here, unlike the colour planes, so any change to the
                        // fourth plane fails.
                        Assert.Equal(src[x, y, 3], back[x, y, 3]);
                    }
            }
        }
    }
}
