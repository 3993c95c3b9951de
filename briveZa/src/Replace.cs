/*
 * Fills the selected pixels of a picture with colours copied from other pixels of the same
 * picture. For each target it picks the source whose surroundings best match the target's
 * already-known neighbours. The constructor turns the bitmap and selection into two [plane, x, y]
 * arrays that share colours but differ in plane 0: one marks pixels to fill and the other marks
 * pixels that may be copied from. For the periphery type it also builds a ring of candidate
 * sources around the selection. Compute stores the parameters and lets Initialize build the
 * target, corpus and ring lists, the per-pixel maps and the neighbour offsets. It then runs
 * Synthesize1 or Synthesize2 for a series of shrinking passes over the shuffled targets, writing
 * into m_ImageData, which GetImage renders back to a bitmap.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using iUtility;
using static iUtility.iEnum;
using Color = System.Drawing.Color;

namespace briveZa
{
    /// <summary>
    /// An instance is tied to one picture and selection. Each Compute call rebuilds the lists and
    /// maps in Initialize but keeps the colours already written to m_ImageData, and plane 0 is
    /// never changed by synthesis, so a second call starts from the filled result with the same
    /// targets.
    /// </summary>
    public class Replace
    {
        private const int MAX_WEIGHT = 65536;
        private const double MAP_MULTIPLIER = 4d;
        /// <summary>
        /// Size of the three neighbour arrays; Compute lowers m_Param.m_neighbours to this, so
        /// PrepareNeighbors never writes past them.
        /// </summary>
        private const int RESYNTH_MAX_NEIGHBORS = 1000;
        private const int MAX_RESYNTH_BPP = 8;
        private const int FIRST_PIXELEL_INDEX = 1;
        /// <summary>
        /// Compute stops after a pass that changes fewer than this share of all targets: with 1000
        /// targets, a pass changing 99 pixels (0.099) ends the run, while one changing 100 does
        /// not.
        /// </summary>
        private const double RESYNTH_TERMINATE_FRACTION = 0.1;
        /// <summary>
        /// Plane 0 uses 255 for a fully selected pixel and 0 for an unselected one; the same 255 is
        /// written as fully opaque alpha and as white in the rendered masks.
        /// </summary>
        private const int MASK_TOTALLY_SELECTED = 255;
        private const int MASK_UNSELECTED = 0;
        private const int ALPHA_TOTAL_TRANSPARENCY = 0;
        private const int MASK_PIXELEL_INDEX = 0;

        /// <summary>
        /// NORMAL draws random candidates from m_lcCorpusPoints and PERIPHERY from
        /// m_lcRandomPoints; the type is fixed by the sign of the constructor's periphery.
        /// </summary>
        private PictReplaceType m_Type;
        /// <summary>
        /// Seeded in Initialize with width times height, so the same picture, selection and
        /// parameters give the same shuffle and candidates on every run; the seed itself depends
        /// only on the picture size.
        /// </summary>
        private Random m_prng;

        public int m_DataWidth;
        public int m_DataHeight;
        /// <summary>
        /// Number of planes per pixel in both arrays. It is 5 for a 4-byte format (mask, four
        /// source bytes, the last also used as alpha) and 4 for a 3-byte one (mask and three colour
        /// bytes).
        /// </summary>
        public int m_DataDepth;
        /// <summary>
        /// Indexed [plane, x, y]. Plane 0 is the target mask, where any non-zero value means the
        /// pixel is to be filled; the other planes hold colours, which the Synthesize passes
        /// overwrite for target pixels.
        /// </summary>
        public byte[, ,] m_ImageData;
        /// <summary>
        /// Same layout and starting colours as m_ImageData, but plane 0 is the corpus mask, and
        /// only pixels with 255 there can be copied from. Synthesis never writes here, so
        /// candidates are always scored against the original picture.
        /// </summary>
        public byte[, ,] m_CorpusData;

        /// <summary>
        /// For each corpus point, the target index within a pass at which it was last tried as a
        /// predicted candidate, or -1; this keeps a point from being scored twice for the same
        /// target.
        /// </summary>
        private Map<int> m_mnTried;
        /// <summary>
        /// True where the image's current colour may serve as a neighbour: at first the opaque
        /// unselected pixels when m_UseBorder is set, and then each target once it has been
        /// visited.
        /// </summary>
        private Map<bool> m_mbCheckValue;
        /// <summary>
        /// For each target pixel, the corpus point its colour was last copied from, or (-1,-1)
        /// until it gets one; the prediction step and the no-change test both read it.
        /// </summary>
        private Map<Coordinates> m_mcSourceOf;
        /// <summary>
        /// Used only by the PERIPHERY type. These are the alpha values of the ring around the
        /// selection that candidates are drawn from.
        /// </summary>
        private byte[][][] m_RandomMask;

        /// <summary>
        /// Pixels to fill, shuffled once in Initialize; a pass of size n handles the first n
        /// entries.
        /// </summary>
        private List<Coordinates> m_lcTargetPoints;
        /// <summary>
        /// Opaque corpus pixels, used as random candidates by the NORMAL type.
        /// </summary>
        private List<Coordinates> m_lcCorpusPoints;
        /// <summary>
        /// Pixels of the periphery ring, or of the whole picture when there was no corpus, used as
        /// random candidates by the PERIPHERY type.
        /// </summary>
        private List<Coordinates> m_lcRandomPoints;
        /// <summary>
        /// Neighbour offsets that PrepareNeighbors tries in array order; filled by
        /// CreateSortedOffsets.
        /// </summary>
        private Coordinates[] m_acSortedOffsets;

        /// <summary>
        /// Bytes per pixel of the source bitmap; 4 takes the alpha branch in the constructor and
        /// any other value takes the non-alpha branch.
        /// </summary>
        private int m_nImageMatchBpp;
        private int m_nColorEndBip;
        /// <summary>
        /// Plane index of the alpha values; it is set only when m_bIsAlphaImage is true, and then
        /// equals 4.
        /// </summary>
        private int m_nAlphaBip;
        private int m_nMapStartBip;
        private int m_nMapEndBip;
        private int m_nMapMatchBpp;
        private int m_nTotalBpp;
        /// <summary>
        /// Both flags are set together from the byte count; when they are false, alpha is treated
        /// as 255 everywhere.
        /// </summary>
        private bool m_bIsAlphaImage;
        private bool m_bIsAlphaCorpus;

        /// <summary>
        /// Target count for each pass: the full count, then halved with integer division each time,
        /// so 1000 targets over 4 passes give 1000, 500, 250 and 125.
        /// </summary>
        private int[] m_naIteration;
        /// <summary>
        /// Sum of m_naIteration (1875 in that example); the progress bar is scaled by it.
        /// </summary>
        private int m_nTotalTargets;
        /// <summary>
        /// Targets handled so far across all passes; together with m_nTotalTargets it sets the
        /// progress bar value.
        /// </summary>
        private int m_nCountTargetTries;
        /// <summary>
        /// Number of valid entries in the three neighbour arrays for the current target.
        /// </summary>
        private int m_nNeighbours;
        /// <summary>
        /// Best-match state shared by TryPoint and the Synthesize passes: reset for each target and
        /// lowered by each candidate that scores in full.
        /// </summary>
        private bool m_bBetterment;
        private int m_nBest;
        private Coordinates m_cBestPoint;

        /// <summary>
        /// Set by Compute before Initialize runs; m_neighbours, m_trys, m_iteration and m_UseBorder
        /// steer the fill.
        /// </summary>
        private ReplaceParam m_Param = default(ReplaceParam);

        // --------	Helpers ----------------------------------------------
        public Bitmap Mask2Image()
        {

            // Renders the target mask of m_ImageData through the array overload: white where plane
            // 0 is 255 and black elsewhere, so partial selection values also come out black.
            Bitmap bm;

            bm = Mask2Image(this.m_ImageData);

            return (bm);

        }


        /// <summary>
        /// Renders plane-0 values read through GetData(w, h) as an opaque mask picture: white for
        /// 255 and black for any other value, including partial ones. Each output pixel uses four
        /// bytes, with colour bytes 0 to 2 and byte 3 set to 255.
        /// </summary>
        public Bitmap Mask2Image(Map<byte> map)
        {

            byte[] srcPic = new byte[map.m_width * map.m_height * 4];
            int h, w;

            byte tmpPix;

            for (h = 0; h < map.m_height; h++)
            {
                for (w = 0; w < map.m_width; w++)
                {
                    tmpPix = map.GetData(w, h);
                    if (tmpPix == MASK_TOTALLY_SELECTED)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            srcPic[(map.m_width * h + w) * 4 + i] = MASK_TOTALLY_SELECTED;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            srcPic[(map.m_width * h + w) * 4 + i] = (byte)MASK_UNSELECTED;
                        }
                    }
                    srcPic[(map.m_width * h + w) * 4 + 3] = MASK_TOTALLY_SELECTED;

                }
            }

            return BmpConvert.Byte2Bitmap(map.m_width, map.m_height, srcPic);

        }

        /// <summary>
        /// Same rendering as the Map overload, but for a [plane, x, y] array whose dimensions 1 and
        /// 2 give the width and height.
        /// </summary>
        public Bitmap Mask2Image(byte[, ,] map)
        {

            int image_width = map.GetLength(1);
            int image_height = map.GetLength(2);

            byte[] srcPic = new byte[image_width * image_height * 4];
            int h, w;


            byte tmpPix;

            for (h = 0; h < image_height; h++)
            {
                for (w = 0; w < image_width; w++)
                {
                    tmpPix = map[0, w, h];
                    if (tmpPix == MASK_TOTALLY_SELECTED)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            srcPic[(image_width * h + w) * 4 + i] = MASK_TOTALLY_SELECTED;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            srcPic[(image_width * h + w) * 4 + i] = (byte)MASK_UNSELECTED;
                        }
                    }
                    srcPic[(image_width * h + w) * 4 + 3] = MASK_TOTALLY_SELECTED;

                }
            }

            return BmpConvert.Byte2Bitmap(image_width, image_height, srcPic);

        }

        /// <summary>
        /// Returns the target mask of m_ImageData grown by one pixel in every direction, diagonals
        /// included.
        /// </summary>
        public Map<byte> MaskExpansion()
        {

            //default expansion is 1
            Map<byte> tmpAlpha;

            tmpAlpha = MaskExpansion(this.m_ImageData, MASK_TOTALLY_SELECTED);
            return (tmpAlpha);

        }

        /// <summary>
        /// Starts from an all-zero mask. For every pixel whose plane-0 value equals color, it
        /// writes color into the 3×3 block around it, clipped at the edges; all other values come
        /// out as 0. A lone selected pixel at (0,0) thus marks (0,0), (1,0), (0,1) and (1,1).
        /// </summary>
        private Map<byte> MaskExpansion(Map<byte> mbyData, byte color)
        {

            const int periphery = 1;

            Map<byte> new_mask = new Map<byte>(mbyData.m_width, mbyData.m_height, mbyData.m_depth);
            for (int y = 0; y < mbyData.m_height; y++)
            {
                for (int x = 0; x < mbyData.m_width; x++)
                {
                    new_mask.SetData(x, y, (byte)0);
                }
            }
            for (int y = 0; y < mbyData.m_height; y++)
            {
                for (int x = 0; x < mbyData.m_width; x++)
                {
                    byte m = mbyData.GetData(x, y, 0);
                    if (m == color)
                    {
                        for (int i = -periphery; i <= periphery; i++)
                        {
                            for (int j = -periphery; j <= periphery; j++)
                            {
                                if (x + j >= 0 && x + j < mbyData.m_width && y + i >= 0 && y + i < mbyData.m_height)
                                {
                                    new_mask.SetData(x + j, y + i, color);
                                }
                            }
                        }
                    }
                }
            }

            return new_mask;
        }

        /// <summary>
        /// Same growth for a [plane, x, y] array, reading plane 0 and sizing the result from the
        /// array's dimensions.
        /// </summary>
        private Map<byte> MaskExpansion(byte[, ,] data, byte color)
        {

            int depth = data.GetLength(0);
            int image_width = data.GetLength(1);
            int image_height = data.GetLength(2);
            int periphery = 1;

            Map<byte> newMask = new Map<byte>(image_width, image_height, depth);

            for (int y = 0; y < image_height; y++)
            {
                for (int x = 0; x < image_width; x++)
                {
                    newMask.SetData(x, y, (byte)0);
                }
            }
            for (int y = 0; y < image_height; y++)
            {
                for (int x = 0; x < image_width; x++)
                {
                    byte m = data[0, x, y];
                    if (m == color)
                    {
                        for (int i = -periphery; i <= periphery; i++)
                        {
                            for (int j = -periphery; j <= periphery; j++)
                            {
                                if (x + j >= 0 && x + j < image_width && y + i >= 0 && y + i < image_height)
                                {
                                    newMask.SetData(x + j, y + i, color);
                                }
                            }
                        }
                    }
                }
            }

            return newMask;
        }




        #region Replace
        /// <summary>
        /// Builds the colour planes and masks from the picture and the selection. A periphery of 0
        /// or less gives the NORMAL type, which samples from the whole corpus. A positive
        /// periphery gives the PERIPHERY type, which samples only from a ring of that width around the
        /// selection, or from the whole picture when the selection covers it all.
        /// </summary>
        public Replace(iUtility.iImage src, SectionData sd, int periphery)
        {
            if (periphery <= 0)
                this.m_Type = PictReplaceType.NORMAL;
            else
                this.m_Type = PictReplaceType.PERIPHERY;

            Bitmap bm = (src).GetBitmap();

            // Bytes per pixel of the source format, for example 4 for a 32-bit format and 3 for a
            // 24-bit one. The bytes are read in that same layout.
            m_nImageMatchBpp = (byte)(Bitmap.GetPixelFormatSize(bm.PixelFormat) / 8);
            // Bitmap2Byte reads the pixels with this byte count, and NewImageByte below indexes
            // them with the same count, so the two must agree.
            byte[] bmp_data = BmpConvert.Bitmap2Byte(bm, (BmpConvert.EmColorBpp)m_nImageMatchBpp);

            // With 4 bytes, plane 0 is the mask, planes 1 to 3 are colour and plane 4 holds the
            // fourth byte and then alpha, so m_nColorEndBip and m_nAlphaBip are 4 and m_nTotalBpp
            // is 5. With 3 bytes, m_nColorEndBip and m_nTotalBpp are both 4, which leaves no alpha
            // plane.
            if (m_nImageMatchBpp == 4)
            {
                m_bIsAlphaImage = true;
                m_bIsAlphaCorpus = true;
                m_nColorEndBip = 1 + (m_nImageMatchBpp - 1);// Alpha Image is OK, for Alpha Image doesn't mean the image has alpha data, but means the map don't include alpha data.
            }                                               // Max BPP is 4, that is includes 3 channel color and alpha channel.
            else
            {
                m_bIsAlphaImage = false;
                m_bIsAlphaCorpus = false;
                m_nColorEndBip = 1 + m_nImageMatchBpp;
            }

            if (m_bIsAlphaImage)
            {
                m_nAlphaBip = m_nColorEndBip;
                m_nMapStartBip = 1 + m_nColorEndBip;
            }
            else
                m_nMapStartBip = m_nColorEndBip;

            // No map planes are used: start and end coincide, so the total plane count covers only
            // the mask, colour and alpha planes.
            m_nMapMatchBpp = 0;
            m_nMapEndBip = m_nMapStartBip + m_nMapMatchBpp;
            m_nTotalBpp = m_nMapEndBip;

            m_DataWidth = (src).Width;
            m_DataHeight = (src).Height;
            m_DataDepth = m_nTotalBpp;

            // Both arrays start as identical copies of the picture; plane 0 of each is then
            // replaced with one of the two masks below.
            m_ImageData = NewImageByte(bmp_data, (src).Width, (src).Height, m_nImageMatchBpp, m_nTotalBpp);

            m_CorpusData = NewImageByte(bmp_data, (src).Width, (src).Height, m_nImageMatchBpp, m_nTotalBpp);

            // The target mask has alpha 255 on selected pixels inside the selection's rectangle.
            // The corpus mask, built with invers true, is its opposite: 255 everywhere else.
            Bitmap bmTargetMask = GetMask((src).GetBitmap(), sd, false);
            byte[] bmp_target_mask = BmpConvert.Bitmap2Byte(bmTargetMask);

            Bitmap bmCorpusMask = GetMask((src).GetBitmap(), sd, true);
            byte[] bmp_corpus_mask = BmpConvert.Bitmap2Byte(bmCorpusMask);

            // The ring is the expanded mask minus the original. MaskDiff marks only pixels whose
            // alpha differs, which are those within periphery pixels of the selection but outside
            // it.
            if (m_Type == PictReplaceType.PERIPHERY)
            {
                Bitmap bmTargetMaskExpanded = MaskExpansion(bmTargetMask, periphery);
                Bitmap bmMaskDiffed = MaskDiff(bmTargetMask, bmTargetMaskExpanded);
                m_RandomMask = BmpConvert.Bitmap2ByteA(bmMaskDiffed);
            }


            //  Target Mask, Corpus Mask

            bool bHasCorpus = false;

            // Copies the alpha byte of each mask into plane 0 and notes whether any pixel is fully
            // usable as a source.
            for (int y = 0; y < m_DataHeight; y++)
                for (int x = 0; x < m_DataWidth; x++)
                {
                    // The mask bitmaps are 32bpp, whatever the image's own bytes per pixel.
                    m_ImageData[0, x, y] = bmp_target_mask[((src).Width * y + x) * 4 + 3];
                    m_CorpusData[0, x, y] = bmp_corpus_mask[((src).Width * y + x) * 4 + 3];
                    if (bmp_corpus_mask[((src).Width * y + x) * 4 + 3] == MASK_TOTALLY_SELECTED)
                        bHasCorpus = true;
                }
            // With nothing outside the selection to copy from, the whole picture, selection
            // included, becomes the corpus and, for the PERIPHERY type, stands in for the ring,
            // which is then empty.
            if (!bHasCorpus)
            {
                for (int y = 0; y < m_DataHeight; y++)
                    for (int x = 0; x < m_DataWidth; x++)
                    {
                        m_CorpusData[0, x, y] = MASK_TOTALLY_SELECTED; //not mask
                        if (m_Type == PictReplaceType.PERIPHERY)
                            m_RandomMask[3][x][y] = MASK_TOTALLY_SELECTED;
                    }
            }


            // Image Alpha Data

            if (m_bIsAlphaImage == true)
            {

                // For a source that is not 32bppArgb, the returned mask carries the source's
                // fourth byte inside the selection's rectangle and 255 elsewhere. For a 32bppArgb
                // source it is 255 everywhere, so every pixel counts as opaque.
                Bitmap bmAlphaMask = GetAlphaMask((src).GetBitmap(), sd);

                byte[] bmp_alpha_mask = BmpConvert.Bitmap2Byte(bmAlphaMask);

                for (int y = 0; y < m_DataHeight; y++)
                    for (int x = 0; x < m_DataWidth; x++)
                    {
                        // The alpha plane replaces the fourth source byte copied by NewImageByte,
                        // and both arrays get the same values.
                        m_ImageData[m_nAlphaBip, x, y] = bmp_alpha_mask[((src).Width * y + x) * m_nImageMatchBpp + 3];
                        m_CorpusData[m_nAlphaBip, x, y] = bmp_alpha_mask[((src).Width * y + x) * m_nImageMatchBpp + 3];
                    }


            }//if (IsAlphaImage == true)

        }//Replace
        #endregion

        /// <summary>
        /// Map counterpart of NewImageByte. It writes 255 at the index Coord2Index gives for each
        /// pixel and puts the sdepth source bytes at the indices just after it, read from a packed
        /// buffer of sdepth bytes per pixel.
        /// </summary>
        public Map<byte> NewImage(byte[] bySrc, int width, int height, int sdepth, int depth)
        {
            Map<byte> pData = new Map<byte>(width, height, depth);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    pData.SetData(pData.Coord2Index(x, y), (byte)MASK_TOTALLY_SELECTED);

                }

            }
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    for (int i = 0; i < sdepth; i++)
                    {
                        pData.SetData(pData.Coord2Index(x, y) + 1 + i, bySrc[(width * y + x) * sdepth + i]);
                    }


                }

            }


            return (pData);

        }
        /// <summary>
        /// Builds a [depth, width, height] array from a packed buffer of sdepth bytes per pixel,
        /// row by row. Plane 0 is set to 255 and planes 1 to sdepth take the source bytes in order.
        /// depth must be at least sdepth + 1, and any planes above that stay 0. For a 3-byte pixel
        /// at (x, y), the bytes come from offset (width * y + x) * 3.
        /// </summary>
        public byte[, ,] NewImageByte(byte[] bySrc, int width, int height, int sdepth, int depth)
        {
            byte[, ,] pData = new byte[depth, width, height];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    pData[0, x, y] = (byte)MASK_TOTALLY_SELECTED;
                }
            }
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    for (int i = 0; i < sdepth; i++)
                    {
                        pData[i + 1, x, y] = bySrc[(width * y + x) * sdepth + i];
                    }
                }
            }
            return pData;
        }

        public Map<byte> NewImage(byte[] bySrc, int width, int height, byte[] byTex, int t_width, int t_height)
        {

            return new Map<byte>(width, height, 8);
        }

        /// <summary>
        /// Copies the m_nColorEndBip values that follow each pixel's Coord2Index position into
        /// bytes 0 onward of a 4-byte output pixel, then builds a bitmap from the buffer.
        /// </summary>
        public Bitmap GetImage(Map<byte> map)
        {

            byte[] srcPic = new byte[map.m_width * map.m_height * 4];

            for (int h = 0; h < map.m_height; h++)
            {
                for (int w = 0; w < map.m_width; w++)
                {
                    for (int i = 0; i < m_nColorEndBip; i++)
                    {
                        srcPic[(map.m_width * h + w) * 4 + i] = map.GetData(map.Coord2Index(w, h) + 1 + i);
                    }
                }
            }

            return BmpConvert.Byte2Bitmap(map.m_width, map.m_height, srcPic);

        }
        /// <summary>
        /// Turns a [plane, x, y] array back into a 32-bit buffer and bitmap, relying on the plane
        /// layout the constructor set up.
        /// </summary>
        public Bitmap GetImage(byte[, ,] map)
        {
            int image_width = map.GetLength(1);
            int image_height = map.GetLength(2);

            byte[] srcPic = new byte[image_width * image_height * 4];

            for (int h = 0; h < image_height; h++)
            {
                for (int w = 0; w < image_width; w++)
                {
                    // Colour planes 1..3 go to bytes 0..2, and byte 3 takes the alpha plane, or
                    // 255 when the picture has none.
                    for (int i = 0; i < m_nColorEndBip - 1; i++)
                    {
                        srcPic[(image_width * h + w) * 4 + i] = map[i + 1, w, h];
                    }
                    srcPic[(image_width * h + w) * 4 + 3] = m_bIsAlphaImage ? map[m_nAlphaBip, w, h] : (byte)MASK_TOTALLY_SELECTED;
                }
            }

            return BmpConvert.Byte2Bitmap(image_width, image_height, srcPic);

        }
        /// <summary>
        /// Renders the current picture, including any pixels filled by Compute.
        /// </summary>
        public Bitmap GetImage()
        {
            return (GetImage(this.m_ImageData));
        }

        /// <summary>
        /// Builds a mask whose alpha is 255 where src1 and src2 differ in alpha and 0 where they
        /// match; only alpha bytes are written. Both inputs are read with src1's stride and 4 bytes
        /// per pixel, which fits the same-sized 32-bit masks the constructor passes in.
        /// </summary>
        private unsafe Bitmap MaskDiff(Bitmap src1, Bitmap src2)
        {
            Bitmap bmpNew = new Bitmap(src1.Width, src1.Height);

            Rectangle rectImage = new Rectangle(0, 0, src1.Width, src1.Height);

            BitmapData bmData = src1.LockBits(rectImage, ImageLockMode.ReadOnly, src1.PixelFormat);
            BitmapData cmData = src2.LockBits(rectImage, ImageLockMode.ReadOnly, src2.PixelFormat);

            byte* pbyWork = (byte*)bmData.Scan0.ToPointer();
            byte* pcyWork = (byte*)cmData.Scan0.ToPointer();

            BitmapData dmData = bmpNew.LockBits(rectImage, ImageLockMode.ReadWrite, bmpNew.PixelFormat);
            byte* pdyWork = (byte*)dmData.Scan0.ToPointer();

            for (int y = 0; y < src1.Height; y++)
            {
                for (int x = 0; x < src1.Width; x++)
                {
                    int index = bmData.Stride * y + (x * 4) + 3;
                    int index_d = dmData.Stride * y + (x * 4) + 3;

                    if (pbyWork[index] == pcyWork[index])
                    {
                        pdyWork[index_d] = (byte)MASK_UNSELECTED;
                    }
                    else
                    {
                        pdyWork[index_d] = (byte)MASK_TOTALLY_SELECTED;
                    }
                }
            }

            src1.UnlockBits(bmData);
            src2.UnlockBits(cmData);
            bmpNew.UnlockBits(dmData);

            return (bmpNew);
        }

        /// <summary>
        /// Grows every alpha-255 pixel into a square of side 2 * periphery + 1, clipped at the
        /// edges, so periphery 2 marks a 5×5 block. Other pixels copy their own source alpha unless
        /// a neighbour already set them to 255, so growth written by earlier pixels is never erased
        /// by later ones.
        /// </summary>
        private unsafe Bitmap MaskExpansion(Bitmap src, int periphery)
        {
            Bitmap bmpNew = new Bitmap(src.Width, src.Height);

            Rectangle rectImage = new Rectangle(0, 0, src.Width, src.Height);

            BitmapData bmData = src.LockBits(rectImage, ImageLockMode.ReadOnly, src.PixelFormat);
            byte* pbyWork = (byte*)bmData.Scan0.ToPointer();

            BitmapData dmData = bmpNew.LockBits(rectImage, ImageLockMode.ReadWrite, bmpNew.PixelFormat);
            byte* pdyWork = (byte*)dmData.Scan0.ToPointer();

            for (int y = 0; y < src.Height; y++)
            {
                for (int x = 0; x < src.Width; x++)
                {
                    int index = bmData.Stride * y + (x * 4) + 3;

                    if (pbyWork[index] == MASK_TOTALLY_SELECTED)
                    {
                        for (int i = -periphery; i <= periphery; i++)
                        {
                            if (y + i >= 0 && y + i < src.Height)
                            {
                                for (int j = -periphery; j <= periphery; j++)
                                {
                                    if (x + j >= 0 && x + j < src.Width)
                                    {
                                        int index_d = dmData.Stride * (y + i) + (x + j) * 4 + 3;
                                        pdyWork[index_d] = (byte)MASK_TOTALLY_SELECTED;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        int index_d = dmData.Stride * y + (x * 4) + 3;
                        if (pdyWork[index_d] != MASK_TOTALLY_SELECTED)
                        {
                            pdyWork[index_d] = pbyWork[index];
                        }
                    }
                }
            }

            src.UnlockBits(bmData);
            bmpNew.UnlockBits(dmData);


            return (bmpNew);
        }

        /// <summary>
        /// Makes a 32bppArgb mask the size of bmp that carries the selection in its alpha.
        /// Everything starts at color_curr. Inside the rectangle from m_ptStart up to but not
        /// including m_ptEnd, m_nMask entries equal to -1 keep color_curr and all others take
        /// color_opp. A start of (10, 20) and an end of (30, 25) cover a 20 × 5 block read from
        /// m_nMask[0..19, 0..4].
        /// </summary>
        private unsafe Bitmap GetMask(Bitmap bmp, SectionData sd, bool invers)
        {
            Bitmap bmNew = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format32bppArgb);

            //set background
            int width = sd.m_ptEnd.X - sd.m_ptStart.X;
            int height = sd.m_ptEnd.Y - sd.m_ptStart.Y;

            byte color_curr, color_opp;

            if (invers == false)
            {
                color_curr = (byte)MASK_UNSELECTED;
                color_opp = (byte)MASK_TOTALLY_SELECTED;
            }
            else
            {
                color_curr = (byte)MASK_TOTALLY_SELECTED;
                color_opp = (byte)MASK_UNSELECTED;
            }

            using (Graphics g = Graphics.FromImage(bmNew))
            {
                g.FillRectangle(new SolidBrush(Color.FromArgb(color_curr, 0, 0, 0)), 0, 0, bmNew.Width, bmNew.Height);
            }

            Rectangle rectImage = new Rectangle(0, 0, bmNew.Width, bmNew.Height);

            BitmapData bmData = bmNew.LockBits(rectImage, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            byte* pbyData = (byte*)bmData.Scan0.ToPointer();

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // m_nMask is indexed relative to the rectangle, while the bitmap is indexed by
                    // absolute position.
                    int index = ((x + sd.m_ptStart.X) * 4) + (bmData.Stride * (y + sd.m_ptStart.Y));

                    for (int i = 0; i < 3; i++)
                    {
                        pbyData[index + i] = 0;
                    }

                    if (sd.m_nMask[x, y] == -1)
                        pbyData[index + 3] = color_curr;
                    else
                        pbyData[index + 3] = color_opp;
                }
            }

            bmNew.UnlockBits(bmData);

            return (bmNew);
        }
        /// <summary>
        /// Builds an alpha source for the picture: opaque black everywhere, and for a bmp that is
        /// not 32bppArgb, the fourth byte of each pixel inside the selection's rectangle is copied
        /// in. Both bitmaps are addressed with bmNew's stride and 4 bytes per pixel.
        /// </summary>
        private unsafe Bitmap GetAlphaMask(Bitmap bmp, SectionData sd)
        {
            Bitmap bmNew = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format32bppArgb);

            //set background
            int width = sd.m_ptEnd.X - sd.m_ptStart.X;
            int height = sd.m_ptEnd.Y - sd.m_ptStart.Y;

            using (Graphics g = Graphics.FromImage(bmNew))
            {
                g.FillRectangle(new SolidBrush(Color.FromArgb((byte)MASK_TOTALLY_SELECTED, 0, 0, 0)), 0, 0, bmNew.Width, bmNew.Height);
            }

            if (bmp.PixelFormat != PixelFormat.Format32bppArgb)
            {
                Rectangle rectImage = new Rectangle(0, 0, bmNew.Width, bmNew.Height);

                BitmapData bmNewData = bmNew.LockBits(rectImage, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                byte* pbyNewData = (byte*)bmNewData.Scan0.ToPointer();

                BitmapData bmData = bmp.LockBits(rectImage, ImageLockMode.ReadOnly, bmp.PixelFormat);
                byte* pbyData = (byte*)bmData.Scan0.ToPointer();

                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        int index = ((x + sd.m_ptStart.X) * 4) + (bmNewData.Stride * (y + sd.m_ptStart.Y));

                        for (int i = 0; i < 3; i++)
                        {
                            pbyNewData[index + i] = (byte)MASK_UNSELECTED;
                        }

                        pbyNewData[index + 3] = pbyData[index + 3];
                    }
                }
                bmNew.UnlockBits(bmNewData);
                bmp.UnlockBits(bmData);
            }

            return (bmNew);

        }


        // --------	Replace Helpers: ----------------------------------------------




        private bool ClippedOrMaskedCorpus(Coordinates point)
        {
            // A point is unusable when it lies outside the picture or its corpus mask is anything
            // but 255; TryPoint charges such points a fixed penalty.
            if (point.x < 0 || point.y < 0
                || point.x >= m_DataWidth || point.y >= m_DataHeight)
                return (true);
            else
            {
                return !(IsSelectedCorpus(point));
            }


        }

        private bool EqualCoordinates(Coordinates a, Coordinates b)
        {

            return (a.x == b.x && a.y == b.y);
        }

        /// <summary>
        /// Any non-zero mask value counts as a target, whereas IsSelectedCorpus accepts only
        /// exactly 255.
        /// </summary>
        private bool IsSelectedImage(int x, int y)
        {
            return (m_ImageData[0, x, y] != MASK_UNSELECTED);
        }
        private bool IsSelectedImage(Coordinates coords)
        {

            return (IsSelectedImage(coords.x, coords.y));
        }
        private bool IsSelectedCorpus(int x, int y)
        {
            return (m_CorpusData[0, x, y] == MASK_TOTALLY_SELECTED);
        }
        private bool IsSelectedCorpus(Coordinates coords)
        {
            return (IsSelectedCorpus(coords.x, coords.y));
        }

        /// <summary>
        /// Without an alpha plane every pixel counts as opaque; with one, only alpha 0 counts as
        /// transparent.
        /// </summary>
        private bool NotTransparentImage(int x, int y)
        {
            if (m_bIsAlphaImage == false)
                return (true);
            else
            {
                return (m_ImageData[m_nAlphaBip, x, y] != 0);
            }
        }
        private bool NotTransparentImage(Coordinates coords)
        {

            return (NotTransparentImage(coords.x, coords.y));
        }
        /// <summary>
        /// Same test on the corpus array; the flag is set together with m_bIsAlphaImage, but the
        /// corpus's own alpha plane is read.
        /// </summary>
        private bool NotTransparentCorpus(int x, int y)
        {
            if (m_bIsAlphaCorpus == false)
                return (true);
            else
            {
                return (m_CorpusData[m_nAlphaBip, x, y] != 0);
            }
        }
        private bool NotTransparentCorpus(Coordinates coords)
        {

            return (NotTransparentCorpus(coords.x, coords.y));
        }
        /// <summary>
        /// The grid spans one less than half the size in each direction. A 5 × 4 picture gives half
        /// sizes 2 and 2, so offsets run from -1 to 1 on both axes, 9 in all, with (0,0) among
        /// them. The sort uses Coordinates(0,0) as the comparer, so the array order is whatever
        /// that comparer defines.
        /// </summary>
        private void CreateSortedOffsets()
        {
            // Generates an array of coordinates used to specify an offset from
            // an input position to get candidate neighbors. The array is sorted
            // by Manhattan distance to the center.

            int nHalfWidth = m_DataWidth / 2;
            int nHalfHeight = m_DataHeight / 2;

            m_acSortedOffsets =
                new Coordinates[((nHalfWidth * 2) - 1) * ((nHalfHeight * 2) - 1)];

            int nCount = 0;
            for (int y = -nHalfHeight + 1; y < nHalfHeight; y++)
                for (int x = -nHalfWidth + 1; x < nHalfWidth; x++)
                {
                    m_acSortedOffsets[nCount++] = new Coordinates(x, y);
                }



            System.Collections.IComparer basepoint = new Coordinates(0, 0);
            System.Array.Sort(m_acSortedOffsets, basepoint);

            // The comparer is sufficient for an array sort in .NET
        }

        /// <summary>
        /// Only checks bounds, returning true for points inside the picture and false otherwise;
        /// point is left unchanged.
        /// </summary>
        private bool WrapOrClip(ref Coordinates point)
        {
            if (point.x < 0 || point.x >= m_DataWidth || point.y < 0 || point.y >= m_DataHeight)
                return false;

            return true;

        }
        /// <summary>
        /// Records the neighbour's offset, its copy source or (-1,-1), and its current image
        /// colour. Planes 1, 2 and 3 become R, G and B, the same mapping TryPoint uses for corpus
        /// colours, so comparisons stay consistent whatever byte order the planes hold.
        /// </summary>
        private void NewNeighbor(int index, Coordinates offset, Coordinates neighbor_point)
        {
            this.m_caNeighbours[index] = offset;
            this.m_caNeighbourSource[index] = m_mcSourceOf.GetData(neighbor_point);
            byte a = this.m_ImageData[1, neighbor_point.x, neighbor_point.y];
            byte b = this.m_ImageData[2, neighbor_point.x, neighbor_point.y];
            byte c = this.m_ImageData[3, neighbor_point.x, neighbor_point.y];
            // Without an alpha plane every pixel is opaque.
            byte d = m_bIsAlphaImage ? this.m_ImageData[m_nAlphaBip, neighbor_point.x, neighbor_point.y] : (byte)MASK_TOTALLY_SELECTED;
            this.m_coaNeighbourValues[index] = Color.FromArgb(d, a, b, c);
        }

        /// <summary>
        /// Walks m_acSortedOffsets in order and keeps up to m_Param.m_neighbours points that are
        /// inside the picture, flagged in m_mbCheckValue and not transparent in the corpus. Each
        /// pass sets the target's own flag just before this call, so the zero offset can admit the
        /// target itself. Unvisited targets are left out, and so are all unselected pixels when
        /// m_UseBorder is off.
        /// </summary>
        private void PrepareNeighbors(Coordinates position)
        {
            this.m_nNeighbours = 0; // reset the neighbor array.

            for (int i = 0; i < this.m_acSortedOffsets.GetLength(0); i++)
            {
                Coordinates offset = this.m_acSortedOffsets[i];
                Coordinates search_point = position + offset;		// ((x+i) , (y+j) )
                                                                    // The guy's neighbor. And we want to check if it's good candidate.

                // As the case may be with high periphery settings it
                // may be that we don't have enough neighbors.

                if (WrapOrClip(ref search_point)
                    && this.m_mbCheckValue.GetData(search_point)
                    && NotTransparentCorpus(search_point))
                {
                    // Valid neighbor - fill in the next neighbor spot.
                    NewNeighbor(this.m_nNeighbours, offset, search_point);
                    this.m_nNeighbours++;
                    if (this.m_nNeighbours >= m_Param.m_neighbours)
                        return;
                }
            }
        }


        /// <summary>
        /// Scores a corpus point by laying the current neighbour offsets around it. Each neighbour
        /// whose position is clipped or outside the corpus adds 512 * 512, and every other
        /// neighbour except the first adds a per-channel colour term. The running sum is checked
        /// after each neighbour, and the point is dropped once it cannot win. A point that
        /// completes becomes the new best. With no neighbours the sum is 0, so the first candidate
        /// is taken.
        /// </summary>
        private bool TryPoint(Coordinates point)// The return just gives us an indication of 
        {									           // whether we got the best possible result.
            int sum = 0;
            for (int k = 0; k < m_nNeighbours; k++)
            {
                Coordinates nextPos = point + m_caNeighbours[k];

                // A clipped or masked position costs 262144, more than the largest colour term one
                // neighbour can add (3 * 65535 = 196605 at a difference of 255 per channel). With
                // the 1000-neighbour cap the sum stays below 263 million, within int range.
                if (ClippedOrMaskedCorpus(nextPos))
                    sum += 512 * 512;

                else
                {
                    // The full complexity of behavior was ComparePixelNeighbours
                    byte r2 = m_CorpusData[1, nextPos.x, nextPos.y];
                    byte g2 = m_CorpusData[2, nextPos.x, nextPos.y];
                    byte b2 = m_CorpusData[3, nextPos.x, nextPos.y];
                    byte a2 = m_bIsAlphaCorpus ? m_CorpusData[m_nAlphaBip, nextPos.x, nextPos.y] : (byte)MASK_TOTALLY_SELECTED;

                    Color col2 = Color.FromArgb(a2, r2, g2, b2);
                    Color col1 = this.m_coaNeighbourValues[k];

                    // The first neighbour adds no colour term, only a possible clip or mask
                    // penalty.
                    if (k != 0)
                    {
                        int rDiff = (col1.R - col2.R);
                        int gDiff = (col1.G - col2.G);
                        int bDiff = (col1.B - col2.B);

                        // For d >= 0 this adds 512d - d*d, and for d < 0 it adds -512d - d*d, so
                        // d = 10 and d = -10 both add 5020.
                        if (rDiff >= 0)
                            sum += (rDiff * rDiff) + ((256 * rDiff - rDiff * rDiff)) * 2;
                        else
                            sum += (rDiff * rDiff) - ((256 * rDiff + rDiff * rDiff)) * 2;

                        if (gDiff >= 0)
                            sum += (gDiff * gDiff) + ((256 * gDiff - gDiff * gDiff)) * 2;
                        else
                            sum += (gDiff * gDiff) - ((256 * gDiff + gDiff * gDiff)) * 2;

                        if (bDiff >= 0)
                            sum += (bDiff * bDiff) + ((256 * bDiff - bDiff * bDiff)) * 2;
                        else
                            sum += (bDiff * bDiff) - ((256 * bDiff + bDiff * bDiff)) * 2;
                    }
                }

                // m_nBest starts each target at Int32.MaxValue, so the first candidate that
                // finishes is always kept, and any later one must score strictly lower.
                if (Math.Abs(sum) >= this.m_nBest)
                {
                    return false; // Exit-early optimization!
                }
            }

            // Sums are never negative, since 512|d| - d*d >= 0 for |d| <= 255, so Math.Abs leaves
            // them unchanged.
            this.m_nBest = Math.Abs(sum);
            this.m_bBetterment = true;
            this.m_cBestPoint = point;
            if (sum == 0) // Zero means exact match
                return true;
            else
                return false;
        }

        /// <summary>
        /// Parallel arrays for the current target, filled by PrepareNeighbors: the offset from the
        /// target, that neighbour's copy source and its current colour. Only the first
        /// m_nNeighbours entries are valid.
        /// </summary>
        private Coordinates[] m_caNeighbours = new Coordinates[RESYNTH_MAX_NEIGHBORS];
        private Coordinates[] m_caNeighbourSource = new Coordinates[RESYNTH_MAX_NEIGHBORS];
        private Color[] m_coaNeighbourValues = new Color[RESYNTH_MAX_NEIGHBORS];
        /// <summary>
        /// NORMAL pass: fills the first iteration targets of the shuffled list, drawing random
        /// candidates from every corpus pixel. It returns the number of pixels changed, or -1 when
        /// the pass has no targets.
        /// </summary>
        private int Synthesize1(int iteration, ProgressBar pb)
        {
            // The first target has no prediction step and goes straight to random candidates;
            // targets 1 to iteration - 1 try predictions first.
            int nChanged = 0;
            int nTarget;
            Coordinates targetPosition;

            m_nBest = Int32.MaxValue;

            bool bSuccess = false;
            m_bBetterment = false;
            if (iteration <= 0)
                return (-1);

            // iteration never exceeds the target count, because m_naIteration starts from it and
            // halves, so index 0 exists whenever iteration is positive.
            targetPosition = m_lcTargetPoints[0];

            // From now on the target is usable as a neighbour, both for itself and for later
            // targets.
            this.m_mbCheckValue.SetData(targetPosition, true);
            PrepareNeighbors(targetPosition);

            for (int i = 0; i < m_Param.m_trys; i++)
            {
                // Makes m_trys random picks, repeats possible; an exact match (TryPoint true)
                // stops the loop early.
                nTarget = m_prng.Next(m_lcCorpusPoints.Count);
                bSuccess = TryPoint(m_lcCorpusPoints[nTarget]);
                if (bSuccess == true)
                    break;

            }
            // The pixel is written only when a best was found and it differs from the recorded
            // source, so a pass that picks the same sources again reports 0 changes and ends the
            // run. Colours come from the unchanged corpus, and alpha becomes fully opaque.
            if (this.m_bBetterment == true && !EqualCoordinates(m_mcSourceOf.GetData(targetPosition), this.m_cBestPoint))
            {
                nChanged++;

                this.m_ImageData[1, targetPosition.x, targetPosition.y] = this.m_CorpusData[1, this.m_cBestPoint.x, this.m_cBestPoint.y];
                this.m_ImageData[2, targetPosition.x, targetPosition.y] = this.m_CorpusData[2, this.m_cBestPoint.x, this.m_cBestPoint.y];
                this.m_ImageData[3, targetPosition.x, targetPosition.y] = this.m_CorpusData[3, this.m_cBestPoint.x, this.m_cBestPoint.y];
                if (m_bIsAlphaImage)
                    this.m_ImageData[m_nAlphaBip, targetPosition.x, targetPosition.y] = (byte)MASK_TOTALLY_SELECTED;

                this.m_mcSourceOf.SetData(targetPosition, this.m_cBestPoint);


            }
            this.m_nCountTargetTries++;
            // Progress is the share of all targets over all passes; for example, 875 of 1750 sets
            // half of pb.Maximum.
            pb.Value = (int)((double)this.m_nCountTargetTries / (double)this.m_nTotalTargets * (double)pb.Maximum);
            pb.Invalidate();


            for (int i = 1; i < iteration; i++)
            {
                m_nBest = Int32.MaxValue;
                bSuccess = false;
                m_bBetterment = false;
                {
                    targetPosition = m_lcTargetPoints[i];

                    m_mbCheckValue.SetData(targetPosition, true);

                    // Rebuild the array of neighbors.
                    PrepareNeighbors(targetPosition);


                    // Try the neighbors of our neighbors, those are better spots
                    // for earlier neighbors - take a quick crack at them.
                    for (int j = 0; j < m_nNeighbours && m_nBest != 0; j++)
                    {
                        // A neighbour at offset o, copied from corpus point s, suggests s - o, the
                        // point that stands to s as the target stands to the neighbour. For a
                        // neighbour one pixel to the right copied from (40, 12), the guess is (39,
                        // 12). The loop stops once a zero score is found.
                        if (m_caNeighbourSource[j].x != -1)
                        {
                            Coordinates pred = m_caNeighbourSource[j] - m_caNeighbours[j];

                            // Points outside the corpus are skipped, as are those already tried at
                            // this target index. m_mnTried keeps its values across passes, so a
                            // point marked at index i in one pass is also skipped at index i in
                            // later passes.
                            if (!ClippedOrMaskedCorpus(pred) && m_mnTried.GetData(pred) != i)
                            {
                                // We'll use Mr. Hertzmann's optimization to
                                // compare neighbor values and a potential value
                                // neighbor at once.
                                bSuccess = TryPoint(pred);
                                if (bSuccess)
                                    break; // TryPoint returns true if we find a match

                                m_mnTried.SetData(pred, i);

                            }
                        }
                    }
                    // Random candidates are drawn only when no prediction gave an exact match; any
                    // better best among them replaces the prediction's.
                    if (bSuccess == false)
                    {
                        for (int m = 0; m < m_Param.m_trys; m++)
                        {
                            nTarget = this.m_prng.Next(this.m_lcCorpusPoints.Count);
                            bSuccess = TryPoint(this.m_lcCorpusPoints[nTarget]);
                            if (bSuccess == true)
                                break;
                        }
                    }


                    if (m_bBetterment == true && !EqualCoordinates(this.m_mcSourceOf.GetData(targetPosition), this.m_cBestPoint))
                    {
                        nChanged++;

                        this.m_ImageData[1, targetPosition.x, targetPosition.y] = this.m_CorpusData[1, this.m_cBestPoint.x, this.m_cBestPoint.y];
                        this.m_ImageData[2, targetPosition.x, targetPosition.y] = this.m_CorpusData[2, this.m_cBestPoint.x, this.m_cBestPoint.y];
                        this.m_ImageData[3, targetPosition.x, targetPosition.y] = this.m_CorpusData[3, this.m_cBestPoint.x, this.m_cBestPoint.y];
                        if (m_bIsAlphaImage)
                            this.m_ImageData[m_nAlphaBip, targetPosition.x, targetPosition.y] = (byte)MASK_TOTALLY_SELECTED;

                        this.m_mcSourceOf.SetData(targetPosition, this.m_cBestPoint);

                    }

                    this.m_nCountTargetTries++;
                    pb.Value = (int)((double)this.m_nCountTargetTries / (double)this.m_nTotalTargets * (double)pb.Maximum);
                    pb.Invalidate();

                }
            }

            return (nChanged);

        }

        /// <summary>
        /// PERIPHERY pass: the same as Synthesize1, except that random candidates come only from the
        /// ring around the selection (m_lcRandomPoints), or from the whole picture when the
        /// selection covers it all.
        /// </summary>
        private int Synthesize2(int iteration, ProgressBar pb)
        {
            // Matches Synthesize1 step for step, except that random picks come from
            // m_lcRandomPoints.
            int nChanged = 0;
            int nTarget;
            Coordinates targetPosition;

            m_nBest = Int32.MaxValue;

            bool bSuccess = false;
            m_bBetterment = false;
            if (iteration <= 0)
                return (-1);

            targetPosition = m_lcTargetPoints[0];

            this.m_mbCheckValue.SetData(targetPosition, true);
            PrepareNeighbors(targetPosition);

            for (int i = 0; i < m_Param.m_trys; i++)
            {
                // Ring points are not filtered by transparency as corpus points are; TryPoint's
                // clipped-or-masked test is the only check on where their neighbours land.
                nTarget = m_prng.Next(m_lcRandomPoints.Count);
                bSuccess = TryPoint(m_lcRandomPoints[nTarget]);
                if (bSuccess == true)
                    break;

            }
            if (this.m_bBetterment == true && !EqualCoordinates(m_mcSourceOf.GetData(targetPosition), this.m_cBestPoint))
            {
                nChanged++;

                this.m_ImageData[1, targetPosition.x, targetPosition.y] = this.m_CorpusData[1, this.m_cBestPoint.x, this.m_cBestPoint.y];
                this.m_ImageData[2, targetPosition.x, targetPosition.y] = this.m_CorpusData[2, this.m_cBestPoint.x, this.m_cBestPoint.y];
                this.m_ImageData[3, targetPosition.x, targetPosition.y] = this.m_CorpusData[3, this.m_cBestPoint.x, this.m_cBestPoint.y];
                if (m_bIsAlphaImage)
                    this.m_ImageData[m_nAlphaBip, targetPosition.x, targetPosition.y] = (byte)MASK_TOTALLY_SELECTED;

                this.m_mcSourceOf.SetData(targetPosition, this.m_cBestPoint);


            }
            this.m_nCountTargetTries++;
            pb.Value = (int)((double)this.m_nCountTargetTries / (double)this.m_nTotalTargets * (double)pb.Maximum);
            pb.Invalidate();


            for (int i = 1; i < iteration; i++)
            {
                m_nBest = Int32.MaxValue;
                bSuccess = false;
                m_bBetterment = false;
                {
                    targetPosition = m_lcTargetPoints[i];

                    m_mbCheckValue.SetData(targetPosition, true);

                    // Rebuild the array of neighbors.
                    PrepareNeighbors(targetPosition);


                    // Try the neighbors of our neighbors, those are better spots
                    // for earlier neighbors - take a quick crack at them.
                    for (int j = 0; j < m_nNeighbours && m_nBest != 0; j++)
                    {
                        if (m_caNeighbourSource[j].x != -1)
                        {
                            Coordinates pred = m_caNeighbourSource[j] - m_caNeighbours[j];

                            if (!ClippedOrMaskedCorpus(pred) && m_mnTried.GetData(pred) != i)
                            {
                                // We'll use Mr. Hertzmann's optimization to
                                // compare neighbor values and a potential value
                                // neighbor at once.
                                bSuccess = TryPoint(pred);
                                if (bSuccess)
                                    break; // TryPoint returns true if we find a match

                                m_mnTried.SetData(pred, i);

                            }
                        }
                    }
                    if (bSuccess == false)
                    {
                        for (int m = 0; m < m_Param.m_trys; m++)
                        {
                            nTarget = this.m_prng.Next(this.m_lcRandomPoints.Count);
                            bSuccess = TryPoint(this.m_lcRandomPoints[nTarget]);
                            if (bSuccess == true)
                                break;
                        }
                    }


                    if (m_bBetterment == true && !EqualCoordinates(this.m_mcSourceOf.GetData(targetPosition), this.m_cBestPoint))
                    {
                        nChanged++;

                        this.m_ImageData[1, targetPosition.x, targetPosition.y] = this.m_CorpusData[1, this.m_cBestPoint.x, this.m_cBestPoint.y];
                        this.m_ImageData[2, targetPosition.x, targetPosition.y] = this.m_CorpusData[2, this.m_cBestPoint.x, this.m_cBestPoint.y];
                        this.m_ImageData[3, targetPosition.x, targetPosition.y] = this.m_CorpusData[3, this.m_cBestPoint.x, this.m_cBestPoint.y];
                        if (m_bIsAlphaImage)
                            this.m_ImageData[m_nAlphaBip, targetPosition.x, targetPosition.y] = (byte)MASK_TOTALLY_SELECTED;

                        this.m_mcSourceOf.SetData(targetPosition, this.m_cBestPoint);

                    }

                    this.m_nCountTargetTries++;
                    pb.Value = (int)((double)this.m_nCountTargetTries / (double)this.m_nTotalTargets * (double)pb.Maximum);
                    pb.Invalidate();

                }
            }

            return (nChanged);

        }

        /// <summary>
        /// Rebuilds all per-run state from the current masks; Compute calls it before any pass, and
        /// the Synthesize passes depend on every list and map it fills.
        /// </summary>
        private void Initialize()
        {
            this.m_prng = new Random(m_DataWidth * m_DataHeight);
            m_nBest = 0;
            m_cBestPoint = new Coordinates(0, 0);

            this.m_lcTargetPoints = new List<Coordinates>();

            this.m_lcCorpusPoints = new List<Coordinates>();

            this.m_lcRandomPoints = new List<Coordinates>();

            this.m_mbCheckValue = new Map<bool>(m_DataWidth, m_DataHeight, 1);

            this.m_mcSourceOf = new Map<Coordinates>(m_DataWidth, m_DataHeight, 1);

            Coordinates negativeCoord = new Coordinates(-1, -1);

            for (int i = 0; i < m_DataHeight; i++)
            {
                for (int j = 0; j < m_DataWidth; j++)
                {
                    Coordinates tmpCoord = new Coordinates(j, i);

                    // Without m_UseBorder, the first target's only possible neighbour is itself,
                    // which adds no colour term, so the first candidate lying in the corpus scores
                    // 0 and is taken.
                    m_mbCheckValue.SetData(tmpCoord, m_Param.m_UseBorder && !IsSelectedImage(tmpCoord) && NotTransparentImage(tmpCoord));
                    if (IsSelectedImage(j, i))
                    {
                        m_lcTargetPoints.Add(tmpCoord);
                    }
                    // Every pixel starts with no copy source, and no candidate point equals
                    // (-1,-1), so a target's first fill is always written.
                    m_mcSourceOf.SetData(tmpCoord, negativeCoord);

                }
            }

            this.m_mnTried = new Map<int>(m_DataWidth, m_DataHeight, 1);

            for (int i = 0; i < m_DataHeight; i++)
            {
                for (int j = 0; j < m_DataWidth; j++)
                {
                    Coordinates tmpCoord = new Coordinates(j, i);

                    // Corpus points need a corpus mask of exactly 255 and non-zero alpha.
                    // m_mnTried starts at -1, which no target index matches.
                    if (IsSelectedCorpus(tmpCoord) && NotTransparentCorpus(tmpCoord))
                    {
                        m_lcCorpusPoints.Add(tmpCoord);
                    }
                    m_mnTried.SetData(j, i, -1);

                }
            }


            if (m_Type == PictReplaceType.PERIPHERY)
            {
                // The first index picks a channel and the next two pick x and y, so these lengths
                // give the height and width.
                for (int y = 0; y < m_RandomMask[0][0].Length; y++)
                {
                    for (int x = 0; x < m_RandomMask[0].Length; x++)
                    {
                        Coordinates tmpCoord = new Coordinates(x, y);
                        if (m_RandomMask[3][x][y] == MASK_TOTALLY_SELECTED)
                        {
                            m_lcRandomPoints.Add(tmpCoord);
                        }
                    }
                }
            }


            // Swaps each index with a random index from the whole list, so passes fill pixels in a
            // scattered order rather than row by row.
            for (int i = 0; i < m_lcTargetPoints.Count; i++)
            {
                int j = m_prng.Next(m_lcTargetPoints.Count);

                Coordinates tmpCoord = m_lcTargetPoints[i];
                m_lcTargetPoints[i] = m_lcTargetPoints[j];
                m_lcTargetPoints[j] = tmpCoord;
            }

            m_nCountTargetTries = 0;

            // Example: 1000 targets and m_iteration 3 give passes of 1000, 500 and 250, and
            // m_nTotalTargets 1750. Halving can reach 0, and a pass of 0 targets returns -1, which
            // ends Compute.
            this.m_naIteration = new int[m_Param.m_iteration];
            int iTotalTargets = m_lcTargetPoints.Count;
            this.m_nTotalTargets = 0;
            for (int i = 0; i < m_Param.m_iteration; i++)
            {
                this.m_naIteration[i] = iTotalTargets;
                this.m_nTotalTargets += iTotalTargets;
                iTotalTargets /= 2;
            }

            // Depends only on m_DataWidth and m_DataHeight, so it can run last.
            this.CreateSortedOffsets();
        }//public void Initialize() 

        /// <summary>
        /// Runs a full fill with the given parameters and updates pb as it goes. Each pass starts
        /// from the colours the previous one wrote. The run ends after m_iteration passes, after a
        /// pass with no targets or no changes, or after one that changes less than a tenth of all
        /// targets.
        /// </summary>
        public void Compute(ReplaceParam param, ProgressBar pb)
        {
            this.m_Param = param;

            // The cap keeps PrepareNeighbors within the fixed 1000-entry neighbour arrays.
            if (this.m_Param.m_neighbours > RESYNTH_MAX_NEIGHBORS)
                this.m_Param.m_neighbours = RESYNTH_MAX_NEIGHBORS;

            pb.Value = 0;

            Initialize();

            for (int i = 0; i < m_Param.m_iteration; i++)
            {
                int nChanged;

                if (m_Type == PictReplaceType.NORMAL)
                {
                    nChanged = Synthesize1(this.m_naIteration[i], pb);
                }
                else
                {
                    nChanged = Synthesize2(this.m_naIteration[i], pb);
                }
                // Both exits set the bar to full. The fraction test divides by the full target
                // count, not the pass size, so a 250-target pass must change at least 100 of 1000
                // to continue; the count is non-zero here because nChanged is positive.
                if (nChanged <= 0)
                {
                    pb.Value = pb.Maximum;
                    pb.Invalidate();
                    return;
                }
                else if ((double)nChanged / this.m_lcTargetPoints.Count < RESYNTH_TERMINATE_FRACTION)
                {
                    pb.Value = pb.Maximum;
                    pb.Invalidate();

                    return;
                }
            }
            return;
        }

    }
}
