/*
 * Tests the sharpen dialog iPictExecSharp on a 32x8 grey picture made of two flat halves. Each
 * sharpen type from SG through SF must widen the step at column 16. Binarizing must turn pixels
 * between the two thresholds black and the rest white. The dialogs run on a separate STA thread,
 * and any exception is carried back to the test.
 */
using System;
using System.Drawing;
using System.Threading;
using briveZa;
using iUtility;
using Xunit;

namespace Tests.briveZaTests
{
    public class SharpTests
    {
        // Columns 0..15 have the level left, 16..31 the level right; the mask selects every pixel.
        static iPictExecSharp Open(int left, int right, iEnum.PictSharpType sharp, iEnum.PictBinaryType binary)
        {
            Bitmap bmp = new Bitmap(32, 8);
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                {
                    int v = x < 16 ? left : right;
                    bmp.SetPixel(x, y, Color.FromArgb(255, v, v, v));
                }
            iImage mask = new iImage(bmp.Width, bmp.Height);
            mask.Fill(0);
            iPictExecTypes types = new iPictExecTypes();
            types.fType = iEnum.PictFamilyType.Sharp;
            types.iType = iEnum.ImageType.Rgb;
            types.sharpType = sharp;
            types.bType = binary;
            iPictExecSharp dlg = new iPictExecSharp(new iImage(bmp), mask, new int[] { 1, 1, 1, 0 }, types);
            dlg.Show();
            return dlg;
        }

        static void RunSta(ThreadStart body)
        {
            Exception error = null;
            // An exception on this thread would not fail the test by itself, so it is kept and
            // rethrown after Join.
            Thread t = new Thread(() => { try { body(); } catch (Exception e) { error = e; } });
            // Windows Forms windows need a single-threaded apartment.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (error != null) throw error;
        }

        [Fact]
        public void EverySharpButtonRaisesTheContrastOfAStepEdge()
        {
            RunSta(() =>
            {
                // The loop covers every enum value from SG to SF and assumes they are consecutive.
                for (iEnum.PictSharpType sharp = iEnum.PictSharpType.SG; sharp <= iEnum.PictSharpType.SF; sharp++)
                {
                    iPictExecSharp dlg = Open(100, 150, sharp, iEnum.PictBinaryType.Normal);
                    // Checked before DataChange: without a filter it would stop on an error box.
                    Assert.True(dlg.OutputImage != null, sharp + " built no filter");
                    dlg.DataChange(iEnum.DataNo.Data1, 50);
                    iImage output = dlg.OutputImage;
                    // The step starts at 150 - 100 = 50, so a difference above 60 between columns
                    // 16 and 15 shows the edge was sharpened.
                    Assert.True(output[16, 4, 0] - output[15, 4, 0] > 60, sharp + " did not sharpen the edge");
                    dlg.EndFixed(false);
                }
            });
        }

        [Fact]
        public void BinarizingMakesPixelsInsideTheThresholdsBlackAndTheRestWhite()
        {
            RunSta(() =>
            {
                iPictExecSharp dlg = Open(60, 200, iEnum.PictSharpType.PF, iEnum.PictBinaryType.Binary);
                // The range 10..128 holds the left level 60 but not the right 200, so left turns
                // black and right white. The next range, 100..255, swaps them.
                dlg.BinaryCompute(10, 128);
                // Each result is copied into a new Bitmap before the next computation.
                Bitmap inside = new Bitmap(dlg.ipbBinaryImage.Image);
                dlg.BinaryCompute(100, 255);
                Bitmap swapped = new Bitmap(dlg.ipbBinaryImage.Image);
                dlg.EndFixed(false);

                Assert.Equal(Color.FromArgb(255, 0, 0, 0), inside.GetPixel(3, 3));
                Assert.Equal(Color.FromArgb(255, 255, 255, 255), inside.GetPixel(28, 3));
                Assert.Equal(Color.FromArgb(255, 255, 255, 255), swapped.GetPixel(3, 3));
                Assert.Equal(Color.FromArgb(255, 0, 0, 0), swapped.GetPixel(28, 3));
            });
        }
    }
}
