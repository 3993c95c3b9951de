using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using iUtility;
using Xunit;

namespace Tests.iUtilityTests
{
    // iClipboard runs on stubs/winclip.c here; each test gets its own clipboard folder, which the
    // stand-in reads from BRIVEZA_CLIPBOARD_DIR at every call.
    [Collection("Clipboard")]
    public class ClipboardTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "briveza-clip-" + Guid.NewGuid().ToString("N"));

        public ClipboardTests()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("BRIVEZA_CLIPBOARD_DIR", dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CopiedImageComesBackThroughPngThenThroughDib()
        {
            Bitmap bmp = new Bitmap(17, 9, PixelFormat.Format32bppArgb);
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                    bmp.SetPixel(x, y, Color.FromArgb(255, x * 15, y * 28, (x + y) * 9));
            MemoryStream png = new MemoryStream();
            bmp.Save(png, ImageFormat.Png);
            DataObject data = new DataObject();
            data.SetData(DataFormats.Bitmap, bmp);
            data.SetData("PNG", png);
            iClipboard.SetDataObject(data);

            AssertSamePixels(bmp, new Bitmap((MemoryStream)iClipboard.GetDataObject().GetData("PNG")));

            File.Delete(Path.Combine(dir, "PNG"));
            IDataObject dib = iClipboard.GetDataObject();
            Assert.Null(dib.GetData("PNG"));
            AssertSamePixels(bmp, (Bitmap)dib.GetData(DataFormats.Bitmap));
        }

        [Fact]
        public void OneBitDibRowEndsWithItsLastBits()
        {
            // A 10x1 CF_DIB: header, palette black and white, then the row W B W B W B W B W W as 0xAA 0xC0.
            var dib = new byte[40 + 8 + 4];
            foreach (var f in new[] { new[] { 0, 40 }, new[] { 4, 10 }, new[] { 8, 1 }, new[] { 12, 1 }, new[] { 14, 1 } })
                dib[f[0]] = (byte)f[1];
            dib[44] = dib[45] = dib[46] = 255;
            dib[48] = 0xAA;
            dib[49] = 0xC0;
            File.WriteAllBytes(Path.Combine(dir, "8"), dib);
            Bitmap bmp = (Bitmap)iClipboard.GetDataObject().GetData(DataFormats.Bitmap);
            for (int x = 0; x < 10; x++)
                Assert.Equal(x % 2 == 0 || x == 9 ? 255 : 0, (int)bmp.GetPixel(x, 0).R);
        }

        [Fact]
        public void DibPixelsStartAfterTheWholeHeaderAndItsColourMasks()
        {
            // 1x1 32-bit BI_BITFIELDS CF_DIBs of B 10, G 20, R 30, A 255: the masks R 0xFF0000,
            // G 0xFF00, B 0xFF sit at byte 40, after a 40-byte header or inside a 124-byte one.
            foreach (int size in new[] { 40, 124 })
            {
                int pixel = Math.Max(size, 52);
                var dib = new byte[pixel + 4];
                foreach (var f in new[] { new[] { 0, size }, new[] { 4, 1 }, new[] { 8, 1 }, new[] { 12, 1 }, new[] { 14, 32 }, new[] { 16, 3 },
                    new[] { 42, 255 }, new[] { 45, 255 }, new[] { 48, 255 }, new[] { pixel, 10 }, new[] { pixel + 1, 20 }, new[] { pixel + 2, 30 }, new[] { pixel + 3, 255 } })
                    dib[f[0]] = (byte)f[1];
                File.WriteAllBytes(Path.Combine(dir, "8"), dib);
                Bitmap bmp = (Bitmap)iClipboard.GetDataObject().GetData(DataFormats.Bitmap);
                Assert.Equal(Color.FromArgb(255, 30, 20, 10).ToArgb(), bmp.GetPixel(0, 0).ToArgb());
            }
        }

        [Fact]
        public void EightBitDibPixelsFollowAPaletteOfBiClrUsedEntries()
        {
            // A 2x1 8-bit CF_DIB with biClrUsed 2: header, palette black and white, then the row W B.
            var dib = new byte[40 + 8 + 4];
            foreach (var f in new[] { new[] { 0, 40 }, new[] { 4, 2 }, new[] { 8, 1 }, new[] { 12, 1 }, new[] { 14, 8 }, new[] { 32, 2 }, new[] { 48, 1 } })
                dib[f[0]] = (byte)f[1];
            dib[44] = dib[45] = dib[46] = 255;
            File.WriteAllBytes(Path.Combine(dir, "8"), dib);
            Bitmap bmp = (Bitmap)iClipboard.GetDataObject().GetData(DataFormats.Bitmap);
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(1, 0).ToArgb());
        }

        [Fact]
        public void TextGivenAsAStringGoesOnTheClipboardAsCfText()
        {
            iClipboard.SetDataObject(new DataObject("hello"));
            Assert.Equal("hello", File.ReadAllText(Path.Combine(dir, "1")).TrimEnd('\0'));
        }

        [Fact]
        public void ClipboardIsFreeForOthersAfterSettingDataFails()
        {
            // A stream over a fixed array has no buffer to hand out, so GetBuffer throws.
            DataObject data = new DataObject();
            data.SetData("PNG", new MemoryStream(new byte[] { 137, 80, 78, 71 }));
            Assert.Throws<UnauthorizedAccessException>(() => iClipboard.SetDataObject(data));
            int fd = LockAsAnotherProgram();
            close(fd);
            Assert.True(fd >= 0);
        }

        [Fact]
        public void PastingWhileAnotherProgramHoldsTheClipboardFails()
        {
            File.WriteAllBytes(Path.Combine(dir, "PNG"), new byte[] { 137, 80, 78, 71 });
            int fd = LockAsAnotherProgram();
            try
            {
                Assert.Throws<System.ComponentModel.Win32Exception>(() => iClipboard.GetDataObject());
            }
            finally
            {
                close(fd);
            }
        }

        [Fact]
        public void EmptyClipboardGivesNull()
        {
            Assert.Null(iClipboard.GetDataObject());
        }

        [DllImport("libc")]
        static extern int open(string path, int flags);
        [DllImport("libc")]
        static extern int flock(int fd, int operation);
        [DllImport("libc")]
        static extern int close(int fd);

        // Takes the stand-in's lock file as another program would (O_RDONLY, LOCK_EX | LOCK_NB):
        // the open descriptor, or -1 while the clipboard is open elsewhere.
        int LockAsAnotherProgram()
        {
            File.Open(Path.Combine(dir, ".lock"), FileMode.OpenOrCreate).Dispose();
            int fd = open(Path.Combine(dir, ".lock"), 0);
            if (flock(fd, 2 | 4) == 0)
                return fd;
            close(fd);
            return -1;
        }

        static void AssertSamePixels(Bitmap expected, Bitmap actual)
        {
            Assert.Equal(expected.Size, actual.Size);
            for (int y = 0; y < expected.Height; y++)
                for (int x = 0; x < expected.Width; x++)
                    Assert.Equal(expected.GetPixel(x, y).ToArgb(), actual.GetPixel(x, y).ToArgb());
        }
    }
}
