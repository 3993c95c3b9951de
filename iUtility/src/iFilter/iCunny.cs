/*
 * Marks edge pixels of an image that holds one float per pixel, row-major, using a Canny-style
 * pipeline. Canny turns 5x5 weighted differences into horizontal and vertical gradient bytes, each
 * offset by 128, plus an amplitude byte. GenOcTbl fills a 256x256 table that ConvOc uses to reduce
 * each gradient pair to one of eight direction bits. DetectEdgePixel then writes 255 where the
 * amplitude reaches 10 and peaks along that direction, and 0 elsewhere. Each step reads the
 * previous step's arrays, so the order is fixed; both Create overloads run it on m_image.
 */
using iUtility;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace iFilter
{
    public class iCunny
    {
        /// <summary>
        /// Source image that every pipeline run reads; only the constructors assign it.
        /// </summary>
        iImage m_image;

        public iImage Image
        {
            get { return m_image; }
        }

        public iCunny(Bitmap bmp)
        {
            m_image = new iImage(bmp);
        }
        public iCunny(iImage data)
        {
            m_image = new iImage(data);
        }

        public Bitmap GetBitmap()
        {
            return m_image.GetBitmap();
        }

        public iImage Create()
        {
            // The data is indexed as x + y*width up to width*height, so it must hold at least that
            // many values, one per pixel in row-major order.
            float [] data = m_image.GetData();
            int width = m_image.Width;
            int height = m_image.Height;
            int size = width * height;
            // New byte arrays start at zero; Canny and DetectEdgePixel leave border pixels
            // unwritten, so those zeros become the border results.
            byte[] dx = new byte[size];
            byte[] dy = new byte[size];
            byte[] oc = new byte[size];
            byte[] amp = new byte[size];
            byte[] result = new byte[size];
            // The table is indexed [dx][dy] with the stored byte values, so it needs 256x256
            // entries. GenOcTbl fills it before ConvOc reads it.
            byte[][] oc_tbl = iMemory.CreateMemory<byte>(256, 256);
            GenOcTbl(oc_tbl);
            Canny(data, width, height, dx, dy, amp);
            // A border pixel still holds dx = dy = 0, which maps to direction 32 (225 degrees),
            // but its amplitude of 0 stays below the threshold, so it never becomes an edge.
            ConvOc(dx, dy, width, height, oc, oc_tbl);
            // 10 is the minimum amplitude T0; pixels below it are cleared before any neighbour
            // comparison.
            DetectEdgePixel(amp, oc, width, height, result, 10);
            return new iImage(result, width, height);
        }
        /// <summary>
        /// Runs the same pipeline as Create() but hands every stage's buffer to the caller:
        /// gradients dx and dy, direction bits oc, amplitude amp and the 0/255 edge map, each
        /// width*height bytes.
        /// </summary>
        public void Create(out byte[] dx, out byte[] dy, out byte[] oc, out byte[] amp, out byte[] edge)
        {
            float[] data = m_image.GetData();
            int width = m_image.Width;
            int height = m_image.Height;
            int size = width * height;
            dx = new byte[size];
            dy = new byte[size];
            oc = new byte[size];
            amp = new byte[size];
            edge = new byte[size];
            byte[][] oc_tbl = iMemory.CreateMemory<byte>(256, 256);
            GenOcTbl(oc_tbl);
            Canny(data, width, height, dx, dy, amp);
            ConvOc(dx, dy, width, height, oc, oc_tbl);
            DetectEdgePixel(amp, oc, width, height, edge, 10);
        }

        /// <summary>
        /// For every pair of stored gradient bytes (i for dx, j for dy), the vector (i-128, j-128)
        /// becomes an angle in [0,360) degrees and falls into one of eight 45-degree sectors
        /// centred on 0, 45, ..., 315, coded 1, 2, 4, ..., 128. Example: i=138, j=138 gives
        /// (10,10), 45 degrees, code 2; i=131, j=128 gives length 3, so code 0.
        /// </summary>
        public void GenOcTbl(byte[][] tbl)
        {
            int i, j;
            for (j = 0; j < 256; j++)
            {
                for (i = 0; i < 256; i++)
                {
                    double vx = (double)(i - 128);
                    double vy = (double)(j - 128);
                    double rad = Math.Atan2(vy, vx);
                    if (rad < 0)
                        rad += Math.PI * 2;
                    double ang = rad * 180.0 / Math.PI;
                    double vm = Math.Sqrt(vx * vx + vy * vy);
                    int oc = 0;
                    if (ang < 22.5)
                    {
                        oc = 1 << 0;
                    }
                    else
                        if (ang >= 22.5 && ang < 67.5)
                        {
                            oc = 1 << 1;
                        }
                        else
                            if (ang >= 67.5 && ang < 112.5)
                            {
                                oc = 1 << 2;
                            }
                            else
                                if (ang >= 112.5 && ang < 157.5)
                                {
                                    oc = 1 << 3;
                                }
                                else
                                    if (ang >= 157.5 && ang < 202.5)
                                    {
                                        oc = 1 << 4;
                                    }
                                    else
                                        if (ang >= 202.5 && ang < 247.5)
                                        {
                                            oc = 1 << 5;
                                        }
                                        else
                                            if (ang >= 247.5 && ang < 292.5)
                                            {
                                                oc = 1 << 6;
                                            }
                                            else
                                                if (ang >= 292.5 && ang < 337.5)
                                                {
                                                    oc = 1 << 7;
                                                }
                                                else
                                                    if (ang >= 337.5 && ang < 382.5)
                                                    {
                                                        // Angles from 337.5 up to 360 wrap back into the
                                                        // 0-degree sector and share code 1.
                                                        oc = 1 << 0;
                                                    }
                    // Gradients shorter than 5 byte units get code 0, which DetectEdgePixel treats
                    // as no edge; this includes the zero vector at i = j = 128.
                    if (oc == 0 || vm < 5)
                    {
                        tbl[i][j] = 0;
                    }
                    else
                    {
                        // Stored as tbl[dx][dy], matching ConvOc's lookup order.
                        tbl[i][j] = (byte)oc;
                    }
                }
            }
        }

        /// <summary>
        /// Every dx and dy value is a byte (0-255), so each lookup stays inside the 256x256 table;
        /// dx, dy and oc must each hold at least w*h entries.
        /// </summary>
        public void ConvOc(byte[] dx, byte[] dy, int w, int h, byte[] oc, byte[][] oc_tbl)
        {
            int size = w * h;
            for (int i = 0; i < size; i++)
            {
                oc[i] = oc_tbl[dx[i]][dy[i]];
            }
            return;
        }

        /// <summary>
        /// v1 subtracts the two rows below the centre from the two rows above, and v2 subtracts the
        /// two columns right of the centre from the two on the left, with transposed weights. Sums
        /// are divided by 1024, offset by 128 and clamped into dx (from v2) and dy (from v1). amp
        /// is half the sum of their absolute values, capped at 255. Only pixels at least 2 from
        /// every edge are written.
        /// </summary>
        public void Canny(float[] data, int width, int height, byte[] dx, byte[] dy, byte[] amp)
        {
            int i, j, k;
            int x, y, p;

            int[] idx = new int[5 * 5];

            k = 0;
            for (y = -2; y <= 2; y++)
            {
                for (x = -2; x <= 2; x++)
                {
                    // idx lists the 25 window offsets row by row, so idx[12] is the centre,
                    // idx[0..4] the row two above and idx[20..24] the row two below; width must
                    // equal the data stride.
                    idx[k] = x + y * width;
                    k++;
                }
            }

            // Starting at 2 and stopping 2 short keeps every p + idx[k] inside the array; images
            // narrower or shorter than 5 get no writes.
            for (j = 2; j < height - 2; j++)
            {
                p = 2 + j * width;
                for (i = 2; i < width - 2; i++)
                {
                    int v1 =
                        (int)(15f * (data[p + idx[0]] + data[p + idx[4]] - data[p + idx[20]] - data[p + idx[24]]) +
                        69f * (data[p + idx[1]] + data[p + idx[3]] - data[p + idx[21]] - data[p + idx[23]]) +
                        114f * (data[p + idx[2]] - data[p + idx[22]]) +
                         35f * (data[p + idx[5]] + data[p + idx[9]] - data[p + idx[15]] - data[p + idx[19]]) +
                        155f * (data[p + idx[6]] + data[p + idx[8]] - data[p + idx[16]] - data[p + idx[18]]) +
                        255f * (data[p + idx[7]] - data[p + idx[17]]));
                    int v2 = (int)(
                        15f * (data[p + idx[0]] + data[p + idx[20]] - data[p + idx[4]] - data[p + idx[24]]) +
                        69f * (data[p + idx[5]] + data[p + idx[15]] - data[p + idx[9]] - data[p + idx[19]]) +
                        114f * (data[p + idx[10]] - data[p + idx[14]]) +
                        35f * (data[p + idx[1]] + data[p + idx[21]] - data[p + idx[3]] - data[p + idx[23]]) +
                        155f * (data[p + idx[6]] + data[p + idx[16]] - data[p + idx[8]] - data[p + idx[18]]) +
                        255f * (data[p + idx[11]] - data[p + idx[13]]));
                    // Integer division truncates toward zero. Example: columns left of centre at
                    // 100 and right of centre at 0 give v2 = 100*(30+138+114+70+310+255) = 91700,
                    // which becomes 89, so dx = 217; v1 is 0 by symmetry, so dy = 128 and amp =
                    // 44.
                    v2 /= 1024;
                    v1 /= 1024;
                    dx[p] = (byte)Math.Min(Math.Max(128 + v2, 0), 255);
                    dy[p] = (byte)Math.Min(Math.Max(128 + v1, 0), 255);
                    amp[p] = (byte)Math.Min(Math.Max((Math.Abs(v2) + Math.Abs(v1)) >> 1, 0), 255);
                    p++;
                }
            }
        }

        /// <summary>
        /// A pixel becomes 255 when its amplitude is at least T0 and is a local peak against the
        /// two neighbours along its direction code; otherwise it becomes 0. The outermost row and
        /// column of dest are never written, so they keep whatever the caller stored there.
        /// </summary>
        public void DetectEdgePixel(byte[] amp, byte[] oc, int w, int h, byte[] dest, int T0)
        {
            int i, j, p;
            for (j = 1; j < h - 1; j++)
            {
                p = 1 + j * w;
                for (i = 1; i < w - 1; i++, p++)
                {
                    byte m0 = amp[p];
                    if (m0 < T0)
                    {
                        dest[p] = 0;
                        continue;
                    }
                    byte m1 = 0;
                    byte m2 = 0;
                    switch (oc[p])
                    {
                        // Code 0 marks gradients too short to have a direction; such pixels are
                        // never edges.
                        case 0:
                            dest[p] = 0;
                            continue;
                        // Code 1 compares the left and right neighbours, and each later code turns
                        // the pair by 45 degrees; codes 16 to 128 use the same pairs as 1 to 8
                        // with the sides swapped. p is at least one from every edge, so all
                        // neighbours are in range.
                        case 1:
                            m1 = amp[p - 1];
                            m2 = amp[p + 1];
                            break;
                        case 2:
                            m1 = amp[(p - 1) - w];
                            m2 = amp[(p + 1) + w];
                            break;
                        case 4:
                            m1 = amp[p - w];
                            m2 = amp[p + w];
                            break;
                        case 8:
                            m1 = amp[(p + 1) - w];
                            m2 = amp[(p - 1) + w];
                            break;
                        case 16:
                            m1 = amp[p + 1];
                            m2 = amp[p - 1];
                            break;
                        case 32:
                            m1 = amp[(p + 1) + w];
                            m2 = amp[(p - 1) - w];
                            break;
                        case 64:
                            m1 = amp[p + w];
                            m2 = amp[p - w];
                            break;
                        case 128:
                            m1 = amp[(p - 1) + w];
                            m2 = amp[(p + 1) - w];
                            break;
                    }
                    // Using >= on one side and > on the other means that of two adjacent equal
                    // amplitudes along the direction only one passes: for code 1 with amp[p] ==
                    // amp[p+1], p fails against m2 while p+1 can pass against m1.
                    if (m0 >= m1 && m0 > m2)
                    {
                        dest[p] = 0xFF;
                    }
                    else
                    {
                        dest[p] = 0x00;
                    }
                }
            }
            return;
        }
    }
}
