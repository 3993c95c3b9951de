/*
 * Reads images from the Windows clipboard and writes images and text to it by calling the Win32
 * clipboard and global-memory functions directly. GetDataObject asks which of a registered "PNG"
 * format, CF_DIB or CF_BITMAP is present, opens the clipboard and copies the global block into a
 * byte array. It then either wraps the bytes as a "PNG" stream or decodes the DIB pixel by pixel
 * into an iImage, which becomes a Bitmap. SetDataObject opens and empties the clipboard, then
 * hands each known format of a DataObject to one of three private writers; each writer copies
 * bytes into a fresh global block and passes it to SetClipboardData. Both entry points call
 * OpenClipboard with no owner window before touching clipboard data and call CloseClipboard
 * afterwards; Clear does not open the clipboard itself.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace iUtility
{
    public static class iClipboard
    {
        // --------
        // 定数
        // --------
        public const uint GMEM_MOVEABLE = 0x2;
        public const uint GMEM_DDESHARE = 0x2000;
        public const uint GMEM_ZEROINIT = 0x40;
        /// <summary>
        /// GHND is GMEM_MOVEABLE | GMEM_ZEROINIT (0x2 | 0x40), so blocks from GlobalAlloc are
        /// movable and start zeroed.
        /// </summary>
        public const uint GHND = 0x42;
        /// <summary>
        /// GHND2 is GHND plus GMEM_DDESHARE; TextClipboardSet uses it, and its zero fill supplies
        /// the text terminator.
        /// </summary>
        public const uint GHND2 = 0x2042;

        /// <summary>
        /// Standard clipboard format ids; of these only CF_TEXT, CF_BITMAP and CF_DIB are used
        /// below.
        /// </summary>
        public const uint CF_TEXT = 1;
        public const uint CF_BITMAP = 2;
        public const uint CF_METAFILEPICT = 3;
        public const uint CF_SYLK = 4;
        public const uint CF_DIF = 5;
        public const uint CF_TIFF = 6;
        public const uint CF_OEMTEXT = 7;
        public const uint CF_DIB = 8;
        public const uint CF_PALETTE = 9;
        public const uint CF_PENDATA = 10;
        public const uint CF_RIFF = 11;
        public const uint CF_WAVE = 12;
        public const uint CF_UNICODETEXT = 13;
        public const uint CF_HDROP = 15;
        public const uint CF_ENHMETAFILE = 14;
        public const uint CF_LOCALE = 16;
        public const uint CF_MAX = 17;

        // メモリ関数
        [DllImport("kernel32.dll", EntryPoint = "CopyMemory")]
        public static extern void CopyMemory(IntPtr dst, IntPtr src, Int32 size);
        [DllImport("kernel32", EntryPoint = "GlobalAlloc")]
        public static extern IntPtr GlobalAlloc(uint uFlags, UIntPtr dwBytes);
        [DllImport("kernel32", EntryPoint = "GlobalLock")]
        public static extern IntPtr GlobalLock(IntPtr hMem);
        [DllImport("kernel32", EntryPoint = "GlobalUnlock")]
        public static extern bool GlobalUnlock(IntPtr hMem);
        [DllImport("kernel32.dll", EntryPoint = "GlobalSize")]
        public static extern UIntPtr GlobalSize(IntPtr hMem);

        // ビットマップ情報
        // ヘッダ部分
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct BITMAPINFOHEADER
        {
            /// <summary>
            /// Header length in bytes; GetDataObject uses it as the distance from the start of the
            /// DIB to the masks or palette.
            /// </summary>
            public uint biSize;
            public int biWidth;
            /// <summary>
            /// A positive height means rows are stored bottom-up; the reader rejects zero or
            /// negative heights.
            /// </summary>
            public int biHeight;
            public ushort biPlanes;
            public ushort biBitCount;
            public uint biCompression;
            public uint biSizeImage;
            public int biXPelsPerMeter;
            public int biYPelsPerMeter;
            /// <summary>
            /// Count of palette entries actually stored; zero means the full count for the bit
            /// depth.
            /// </summary>
            public uint biClrUsed;
            public uint biClrImportant;
        }

        // カラー部分
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct RGBQUAD
        {
            public byte rgbBlue;
            public byte rgbGrean;
            public byte rgbRed;
            public byte rgbReserved;
        }

        // ビットマップ情報全体
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct BITMAPINFO
        {
            private BITMAPINFOHEADER bmiHeader;
            private RGBQUAD bmiColors;
        }

        // クリップボード関数
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool OpenClipboard(IntPtr hWndNewOwner);
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool CloseClipboard();
        [DllImport("user32.dll")]
        public static extern bool EmptyClipboard();
        [DllImport("user32.dll")]
        public static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);
        [DllImport("user32.dll")]
        public static extern IntPtr GetClipboardData(uint uFormat);
        [DllImport("user32.dll")]
        public static extern int GetPriorityClipboardFormat(uint[] paFormatPriorityList, int cFormats);
        [DllImport("user32.dll")]
        public static extern uint RegisterClipboardFormat(string lpszFormat);

        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory")]
        public static extern void MoveMemory(IntPtr dest, IntPtr src, int size);

        // --------
        // メソッド
        // --------
        public static bool Clear()
        {
            // EmptyClipboard succeeds only while the clipboard is open, and Clear does not open
            // it, so the caller must hold it open.
            return EmptyClipboard();
        }

        /// <summary>
        /// Returns null when none of PNG, DIB or BITMAP is on the clipboard, and otherwise a
        /// DataObject holding "PNG" or Bitmap data. The DataObject can be empty when the DIB header
        /// or size checks fail. A Win32Exception tells that another program holds the clipboard open.
        /// </summary>
        public static IDataObject GetDataObject()
        {
            bool ret = false;
            DataObject dataobj = null;

            // Registering a name that already exists returns the existing id, so this gets the
            // same "PNG" id that other programs use.
            uint PngId = RegisterClipboardFormat("PNG");

            // イメージが入ってる場合
            uint[] formatlist = { PngId, CF_DIB, CF_BITMAP };
            // GetPriorityClipboardFormat returns the first listed format that is present, 0 for an
            // empty clipboard and -1 when none is present, so the test below covers both misses.
            int priority = iClipboard.GetPriorityClipboardFormat(formatlist, formatlist.Length);
            if (0 < priority)
            {
                dataobj = new DataObject();

                // A null owner opens the clipboard for the current task; the call fails while
                // another window holds it, and SetLastError on the import makes the error code
                // readable.
                ret = OpenClipboard(IntPtr.Zero);
                if (!ret)
                {
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                }

                // The clipboard owns this handle, so the code below only locks, copies and unlocks
                // it and never frees it.
                IntPtr ptr = GetClipboardData((uint)priority);

                if ((int)PngId == priority)
                {
                    UIntPtr clipsize = GlobalSize(ptr);
                    byte[] data = new byte[(uint)clipsize];
                    // The block is copied into a managed array before unlocking, so the stream
                    // stays usable after the clipboard is closed.
                    IntPtr buff = GlobalLock(ptr);
                    System.Runtime.InteropServices.Marshal.Copy(buff, data, 0, (int)(uint)clipsize);
                    GlobalUnlock(ptr);

                    MemoryStream ms = new MemoryStream(data, 0, data.Length);
                    dataobj.SetData("PNG", ms);
                }
                else if (CF_DIB == priority)
                {
                    UIntPtr clipsize = GlobalSize(ptr);
                    IntPtr buff = GlobalLock(ptr);
                    byte[] data = new byte[(uint)clipsize];
                    Marshal.Copy(buff, data, 0, (int)(uint)clipsize);
                    GlobalUnlock(ptr);

                    // With Pack = 1 the header struct is 40 bytes; a shorter block cannot hold it,
                    // and the DataObject goes back empty.
                    if (data.Length < Marshal.SizeOf(typeof(BITMAPINFOHEADER)))
                    {
                        CloseClipboard();
                        return dataobj;
                    }

                    // The header is read by copying the bytes into an unmanaged buffer and
                    // marshalling a struct from it; the buffer is freed at once.
                    IntPtr bmpbuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)(uint)clipsize);
                    Marshal.Copy(data, 0, bmpbuffer, (int)(uint)clipsize);

                    BITMAPINFOHEADER bi = (BITMAPINFOHEADER)Marshal.PtrToStructure(bmpbuffer, typeof(BITMAPINFOHEADER));
                    Marshal.FreeHGlobal(bmpbuffer);
                    // The palette, or the pixels, start after the header's biSize bytes (40, or
                    // up to 124 for the later headers). A 40-byte header with BI_BITFIELDS (3) is
                    // followed by three DWORD colour masks; the later headers hold them inside.
                    int offset = (int)Math.Min(bi.biSize, (uint)data.Length);
                    if (bi.biSize == 40 && bi.biCompression == 3)
                    {
                        offset += 12;
                    }

                    // フル カラー以外はCLUTなので
                    long imagepalette = 0;
                    if (bi.biBitCount == 8)
                    {
                        imagepalette = 256;
                    }
                    else if (bi.biBitCount == 4)
                    {
                        imagepalette = 16;
                    }
                    else if (bi.biBitCount == 1)
                    {
                        imagepalette = 2;
                    }
                    // A non-zero biClrUsed is the number of palette entries actually stored.
                    if (imagepalette != 0 && bi.biClrUsed != 0 && bi.biClrUsed < imagepalette)
                    {
                        imagepalette = bi.biClrUsed;
                    }

                    // Bytes per pixel: 1 at 8 bpp, 3 at 24, 4 at 32, and 0 at 1 or 4 bpp, whose
                    // loops do not use it.
                    int nch = bi.biBitCount / 8;

                    // Zero or negative sizes, including top-down DIBs with negative height, give
                    // an empty DataObject.
                    if (bi.biWidth <= 0 || bi.biHeight <= 0)
                    {
                        CloseClipboard();
                        return dataobj;
                    }

                    // 1ラインのバイト幅 4byteアライメント
                    long linebytes = (((long)bi.biWidth * bi.biBitCount) + 31) / 32 * 4;
                    // Rows are rounded up to whole DWORDs: width 10 at 24 bpp gives (240+31)/32*4
                    // = 32 bytes, and at 8 bpp (80+31)/32*4 = 12. minline is never below the 1-bpp
                    // row size.
                    long minline = Math.Max(linebytes, ((long)bi.biWidth + 31) / 32 * 4);
                    long available = (long)data.Length - offset - imagepalette * 4;
                    // Height rows of minline bytes must fit in what follows the header, masks and
                    // palette; otherwise the DataObject goes back empty.
                    if (available < 0 || minline > available / bi.biHeight)
                    {
                        CloseClipboard();
                        return dataobj;
                    }
                    int stride = (int)linebytes;

                    // Four channels, filled below as 0 = R, 1 = G, 2 = B and 3 = alpha.
                    iImage cii = new iImage(bi.biWidth, bi.biHeight, 4);
                    if (imagepalette != 0)
                    {
                        //格納テーブルの作成
                        System.Drawing.Color[] colArr = new System.Drawing.Color[256];
                        for (int i = 0; i < imagepalette; i++)
                        {
                            // Palette entries are stored B, G, R, reserved; only R, G and B are
                            // taken out of the table below, and alpha is set to 255.
                            colArr[i] = System.Drawing.Color.FromArgb(data[offset + 3], data[offset + 2], data[offset + 1], data[offset]);
                            offset += 4;
                        }

                        if (bi.biBitCount == 8)
                        {
                            // The first stored row is the bottom of the image, so iy counts down,
                            // and offset moves by the padded stride each row.
                            for (int iy = bi.biHeight - 1; iy >= 0; iy--)
                            {
                                for (int ix = 0, ix2 = 0; ix < bi.biWidth; ix++, ix2 += nch)
                                {
                                    int index = (int)data[offset + ix2];
                                    cii[ix, iy, 0] = colArr[index].R;
                                    cii[ix, iy, 1] = colArr[index].G;
                                    cii[ix, iy, 2] = colArr[index].B;
                                    cii[ix, iy, 3] = 255;
                                }
                                offset += stride;
                            }
                        }
                        else if (bi.biBitCount == 4)
                        {
                            int[] index = new int[2];
                            for (int iy = bi.biHeight - 1; iy >= 0; iy--)
                            {
                                // The high nibble is the left pixel. Width 5: amari = 2 bytes give
                                // x = 0..3, and surplus 1 takes the high nibble of the third byte
                                // for x = 4.
                                int surplus = bi.biWidth % 2;
                                int amari = bi.biWidth / 2;
                                int cux = 0;
                                for (int ix = 0; ix < amari; ix++)
                                {
                                    byte b = data[offset + cux];
                                    index[0] = b >> 4;
                                    index[1] = b & 0x0F;
                                    for (int i = 0; i < 2; i++)
                                    {
                                        int x = ix * 2 + i;
                                        cii[x, iy, 0] = colArr[index[i]].R;
                                        cii[x, iy, 1] = colArr[index[i]].G;
                                        cii[x, iy, 2] = colArr[index[i]].B;
                                        cii[x, iy, 3] = 255;
                                    }
                                    cux++;
                                }
                                if (surplus != 0)
                                {
                                    byte b = data[offset + cux];
                                    index[0] = b >> 4;
                                    int x = amari * 2;
                                    cii[x, iy, 0] = colArr[index[0]].R;
                                    cii[x, iy, 1] = colArr[index[0]].G;
                                    cii[x, iy, 2] = colArr[index[0]].B;
                                    cii[x, iy, 3] = 255;
                                }
                                offset += stride;
                            }
                        }
                        else
                        {
                            for (int iy = bi.biHeight - 1; iy >= 0; iy--)
                            {
                                // Bit 7 is the leftmost pixel; sbit 7 maps to x = ix*8 and sbit 0
                                // to x = ix*8+7.
                                int surplus = bi.biWidth % 8;
                                int amari = (int)Math.Floor(bi.biWidth / 8.0);
                                int cux = 0;
                                for (int ix = 0; ix < amari; ix++)
                                {
                                    byte bt;
                                    bt = data[offset + cux];
                                    for (int sbit = 7; sbit >= 0; sbit--)
                                    {
                                        int index = (bt >> sbit) & 0x01;
                                        int x = ix * 8 + (8 - (sbit + 1));
                                        cii[x, iy, 0] = colArr[index].R;
                                        cii[x, iy, 1] = colArr[index].G;
                                        cii[x, iy, 2] = colArr[index].B;
                                        cii[x, iy, 3] = 255;
                                    }
                                    cux++;
                                }

                                // Width 11: amari = 1 and surplus = 3, so sbit 2, 1, 0 shifts by
                                // 7, 6, 5 and puts the top three bits of the second byte at x = 8,
                                // 9, 10.
                                for (int sbit = surplus - 1; sbit >= 0; sbit--)
                                {
                                    byte bt;
                                    bt = data[offset + cux];
                                    int index = (bt >> (8 - surplus + sbit)) & 0x01;
                                    int x = amari * 8 + (surplus - (sbit + 1));
                                    cii[x, iy, 0] = colArr[index].R;
                                    cii[x, iy, 1] = colArr[index].G;
                                    cii[x, iy, 2] = colArr[index].B;
                                    cii[x, iy, 3] = 255;
                                }
                                offset += stride;
                            }
                        }
                    }
                    else if (bi.biBitCount == 24)
                    {
                        // Pixels are stored B, G, R, so bytes go to channels 2, 1, 0, and alpha is
                        // fixed at 255.
                        for (int iy = bi.biHeight - 1; iy >= 0; iy--)
                        {
                            for (int ix = 0, ix2 = 0; ix < bi.biWidth; ix++, ix2 += nch)
                            {
                                cii[ix, iy, 2] = (float)data[offset + ix2];
                                cii[ix, iy, 1] = (float)data[offset + ix2 + 1];
                                cii[ix, iy, 0] = (float)data[offset + ix2 + 2];
                                cii[ix, iy, 3] = 255;
                            }
                            offset += stride;
                        }
                    }
                    else if (bi.biBitCount == 32)
                    {
                        // The fourth byte of each pixel becomes alpha. Other bit counts, such as
                        // 16, run none of the pixel loops.
                        for (int iy = bi.biHeight - 1; iy >= 0; iy--)
                        {
                            for (int ix = 0, ix2 = 0; ix < bi.biWidth; ix++, ix2 += nch)
                            {
                                cii[ix, iy, 2] = (float)data[offset + ix2];
                                cii[ix, iy, 1] = (float)data[offset + ix2 + 1];
                                cii[ix, iy, 0] = (float)data[offset + ix2 + 2];
                                cii[ix, iy, 3] = (float)data[offset + ix2 + 3];
                            }
                            offset += stride;
                        }
                    }
                    Bitmap bmp = cii.GetBitmap();
                    dataobj.SetData(DataFormats.Bitmap, bmp);
                }

                // Even if closing fails, the decoded data is still returned.
                ret = CloseClipboard();
                if (!ret)
                {
                    Marshal.GetLastWin32Error();
                    return dataobj;
                }
            }

            return dataobj;
        }

        public static bool SetDataObject(DataObject dataobject)
        {
            bool ret;
            ret = OpenClipboard(IntPtr.Zero);
            if (!ret)
            {
                Marshal.GetLastWin32Error();
            }

            // The writes run inside try, so the finally block closes the clipboard even when a
            // cast or save throws.
            try
            {
                // Emptying the clipboard drops its old contents before the new formats are set.
                EmptyClipboard();

                string[] formats = dataobject.GetFormats();
                foreach (string format in formats)
                {
                    if (DataFormats.Bitmap == format)
                    {
                        Bitmap bmp = (Bitmap)dataobject.GetData(format);
                        MemoryStream ms = new MemoryStream();
                        // The bitmap is saved as a BMP file so BitmapClipboardSet can strip the
                        // file header and pass on the DIB.
                        bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                        BitmapClipboardSet(ms);
                        ms.Dispose();
                    }
                    else if ("System.Drawing.Bitmap" == format)
                    {
                    }
                    else if ("PNG" == format)
                    {
                        // "PNG" data must be a MemoryStream, or this cast throws.
                        MemoryStream ms = (MemoryStream)dataobject.GetData(format);
                        DefaultClipboardSet(format, ms);
                    }
                    else if ("System.String" == format)
                    {
                        // Text comes either as a stream of bytes in the system ANSI code page,
                        // as the list windows pass it, or as a string, turned into such bytes.
                        object text = dataobject.GetData(format);
                        MemoryStream ms = text as MemoryStream;
                        if (ms == null)
                        {
                            byte[] bytes = System.Text.Encoding.Default.GetBytes((string)text);
                            // publiclyVisible is true so that GetBuffer in TextClipboardSet is
                            // allowed on this stream.
                            ms = new MemoryStream(bytes, 0, bytes.Length, true, true);
                        }
                        // TextClipboardSet ignores the format name and always writes CF_TEXT.
                        TextClipboardSet(format, ms);
                    }
                }
            }
            finally
            {
                ret = CloseClipboard();
                if (!ret)
                {
                    System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                }
            }

            // The result is true whenever no exception escapes; failures to open or close the
            // clipboard do not change it.
            return true;
        }

        static private void BitmapClipboardSet(MemoryStream ms)
        {
            byte[] data = ms.GetBuffer();
            IntPtr hHeap = GlobalAlloc(GHND, (UIntPtr)data.Length);
            IntPtr ptr = GlobalLock(hHeap);
            // A BMP file starts with a 14-byte file header; what follows is the header, palette
            // and pixels in the CF_DIB layout.
            System.Runtime.InteropServices.Marshal.Copy(data, 14, ptr, (data.Length - 14));
            GlobalUnlock(hHeap);
            // Once SetClipboardData succeeds the system owns hHeap, so it is not freed here.
            IntPtr ret = SetClipboardData(CF_DIB, hHeap);

            if (ret == IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.GetLastWin32Error();
            }
        }

        static private void TextClipboardSet(string format, MemoryStream ms)
        {
            byte[] data = ms.GetBuffer();
            // The four extra bytes stay zero because of GHND2's zero fill, ending the copied bytes
            // with the NUL that CF_TEXT needs.
            IntPtr hHeap = GlobalAlloc(GHND2, (UIntPtr)data.Length + 4);
            IntPtr ptr = GlobalLock(hHeap);
            Marshal.Copy(data, 0, ptr, (data.Length));
            GlobalUnlock(hHeap);
            IntPtr ret = SetClipboardData(CF_TEXT, hHeap);

            if (ret == IntPtr.Zero)
            {
                Marshal.GetLastWin32Error();
            }
        }

        static private void DefaultClipboardSet(string format, MemoryStream ms)
        {
            byte[] data = ms.GetBuffer();
            IntPtr hHeap = GlobalAlloc(GHND, (UIntPtr)data.Length);
            IntPtr ptr = GlobalLock(hHeap);
            Marshal.Copy(data, 0, ptr, (data.Length));
            GlobalUnlock(hHeap);
            // Registering the name again yields the same id that GetDataObject looks up, so "PNG"
            // written here is found there.
            IntPtr ret = SetClipboardData(RegisterClipboardFormat(format), hHeap);

            if (ret == IntPtr.Zero)
            {
                Marshal.GetLastWin32Error();
            }
        }
    }
}
