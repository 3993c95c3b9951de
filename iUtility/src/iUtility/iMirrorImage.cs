/*
 * Gives an image whose borders are reflected, so that reads past its edges return mirrored pixels
 * instead of failing. A constructor builds m_mirror, a larger copy of the source placed at
 * m_mirrorStart, and fills the added bands by reflecting around each chosen edge. The indexers
 * shift caller coordinates by that offset and clamp into m_mirror, so coordinates of the original
 * picture keep their meaning. FFTExpand can then pad m_mirror to power-of-two sizes, and Unexpand
 * crops the original-size window back out, either from m_mirror or from an image of the same size,
 * such as a processed copy of it.
 */
using System.Drawing;

namespace iUtility
{
    public class iMirrorImage : iImageBase
    {
        /// <summary>
        /// Enlarged working image; the original picture sits inside it at m_mirrorStart.
        /// </summary>
        iImage m_mirror;
        Point m_mirrorStart;
        public override float this[int x, int y, int d]
        {
            get
            {
                // Coordinates are relative to the original picture, so x = -3 with a start of (10,
                // 0) reads mirror column 7; anything still outside m_mirror is clamped to its
                // nearest edge column or row.
                x = m_mirrorStart.X + x;
                y = m_mirrorStart.Y + y;
                if (x < 0) x = 0;
                if (x >= m_mirror.Width) x = m_mirror.Width - 1;
                if (y < 0) y = 0;
                if (y >= m_mirror.Height) y = m_mirror.Height - 1;

                return m_mirror[x, y, d];

            }
            set
            {
                // Writes use the same shift and clamp, so a write far outside the mirror lands on
                // its nearest edge pixel.
                x = m_mirrorStart.X + x;
                y = m_mirrorStart.Y + y;
                if (x < 0) x = 0;
                if (x >= m_mirror.Width) x = m_mirror.Width - 1;
                if (y < 0) y = 0;
                if (y >= m_mirror.Height) y = m_mirror.Height - 1;

                m_mirror[x, y, d] = value;

            }
        }

        /// <summary>
        /// The two-index form reads and writes channel 0 only, with the same shift and clamp as the
        /// three-index form.
        /// </summary>
        public override float this[int x, int y]
        {
            get
            {
                x = m_mirrorStart.X + x;
                y = m_mirrorStart.Y + y;
                if (x < 0) x = 0;
                if (x >= m_mirror.Width) x = m_mirror.Width - 1;
                if (y < 0) y = 0;
                if (y >= m_mirror.Height) y = m_mirror.Height - 1;

                return m_mirror[x, y, 0];

            }
            set
            {
                x = m_mirrorStart.X + x;
                y = m_mirrorStart.Y + y;
                if (x < 0) x = 0;
                if (x >= m_mirror.Width) x = m_mirror.Width - 1;
                if (y < 0) y = 0;
                if (y >= m_mirror.Height) y = m_mirror.Height - 1;

                m_mirror[x, y, 0] = value;

            }
        }

        public iMirrorImage(iImage image, iEnum.Direction dir, int wrad, int hrad)
            : base(image)
        {
            Mirroring(image, dir, wrad, hrad);
        }

        public iMirrorImage(iMirrorImage image)
            : base(image)
        {
            m_mirror = image.m_mirror.Clone();
            m_mirrorStart = new Point(image.m_mirrorStart.X, image.m_mirrorStart.Y);
        }

        public iMirrorImage(int width, int height, int depth)
            : base(width, height, depth)
        {
            // With no border the mirror has the same size as this image and the start is the
            // origin, so the indexers map one to one.
            m_mirror = new iImage(width, height, depth);
            m_mirrorStart = new Point(0, 0);
        }

        public bool Append(iImage image)
        {
            // Returns false unless the appended image is at least 2 smaller than this image in
            // both width and height; the size of m_mirror is not checked here.
            if (Width - image.Width < 2) return false;
            if (Height - image.Height < 2) return false;

            m_mirror.Append(image);

            return true;
        }

        iImage Mirroring(iImage image, iEnum.Direction dir, int wrad, int hrad)
        {
            int width = image.Width;
            int height = image.Height;

            // A radius counts only on an axis that has a chosen side; otherwise it is forced to 0
            // so the sizes and offsets below ignore it.
            if (iData.DirectionCheck(dir, iEnum.Direction.Left) == false && iData.DirectionCheck(dir, iEnum.Direction.Right) == false) wrad = 0;
            if (iData.DirectionCheck(dir, iEnum.Direction.Top) == false && iData.DirectionCheck(dir, iEnum.Direction.Bottom) == false) hrad = 0;

            int w = 0;
            int h = 0;
            // The origin shifts only for sides placed before the image: Top moves it down by
            // hrad and Left moves it right by wrad.
            if (iData.DirectionCheck(dir, iEnum.Direction.Top))
            {
                height = height + hrad;
                h = h + hrad;
            }
            // Example: a 100×80 image with Left and Right and wrad 10 grows to 120 wide with the
            // origin at x 10; Bottom alone adds hrad rows but leaves the origin at y 0.
            if (iData.DirectionCheck(dir, iEnum.Direction.Bottom)) height = height + hrad;

            if (iData.DirectionCheck(dir, iEnum.Direction.Left))
            {
                width = width + wrad;
                w = w + wrad;
            }
            if (iData.DirectionCheck(dir, iEnum.Direction.Right)) width = width + wrad;
            m_mirrorStart = new Point(w, h);

            // For Left and Right together Expand centres the source, and since the added width is
            // 2·wrad, the centred offset is exactly wrad, matching m_mirrorStart.
            m_mirror = Expand(image, dir, width, height);

            // Top and Left run first, then the top-left corner, then Right and the other sides.
            // Top and Bottom runs span every column and Left and Right runs span every row, so a
            // later call overwrites border cells that an earlier one filled. The diagonal calls
            // reflect a corner block through its corner point. With wrad 10 the Left call copies
            // column 10 to 9, 11 to 8, down to 19 to 0.
            if (iData.DirectionCheck(dir, iEnum.Direction.Top)) Mirroring(m_mirror, 0, hrad - 1, 0, -1);
            if (iData.DirectionCheck(dir, iEnum.Direction.Left)) Mirroring(m_mirror, wrad - 1, 0, -1, 0);
            if (iData.DirectionCheck(dir, iEnum.Direction.TopLeft)) Mirroring(m_mirror, wrad - 1, hrad - 1, -1, -1);
            // Right starts at the first new column: with width 120 and wrad 10, column 110 takes
            // 109, 111 takes 108, and so on.
            if (iData.DirectionCheck(dir, iEnum.Direction.Right)) Mirroring(m_mirror, width - wrad, 0, 1, 0);
            if (iData.DirectionCheck(dir, iEnum.Direction.TopRight)) Mirroring(m_mirror, width - wrad, hrad - 1, 1, -1);
            if (iData.DirectionCheck(dir, iEnum.Direction.Bottom)) Mirroring(m_mirror, 0, height - hrad, 0, 1);
            if (iData.DirectionCheck(dir, iEnum.Direction.LeftBottom)) Mirroring(m_mirror, wrad - 1, height - hrad, -1, 1);
            if (iData.DirectionCheck(dir, iEnum.Direction.RightBottom)) Mirroring(m_mirror, width - wrad, height - hrad, 1, 1);
            return m_mirror;
        }

        /// <summary>
        /// 반사 이미지 생성
        /// </summary>
        /// <param name="image">이미지</param>
        /// <param name="startW">x시작축</param>
        /// <param name="startH">y시작축</param>
        /// <param name="lr">x방향축( -1 좌, 1 우, 0 고정 )</param>
        /// <param name="tb">y방향축( -1 상, 1 하, 0 고정 )</param>
        void Mirroring(iImage image, int startW, int startH, int lr, int tb)
        {
            int width = image.Width;
            int height = image.Height;
            int depth = image.Depth;

            int rl, lr1;
            rl = lr1 = lr;
            int bt, tb1;
            bt = tb1 = tb;
            // A step of 0 makes target and source walk forward together from the start, so that
            // axis is copied in place. For -1 or 1 the target moves outward and the source moves
            // inward, reflecting about the line between start and start minus the step.
            if (lr == 0)
            {
                rl = 1;
                lr1 = -1;
            }
            if (tb == 0)
            {
                bt = 1;
                tb1 = -1;
            }
            int h = startH;
            int h1 = startH - tb;
            // Each walk stops as soon as the target or the source leaves the image, so a band
            // wider than the pixels behind it is filled only as far as those pixels reach.
            while (h >= 0 && h1 >= 0 && h < height && h1 < height)
            {
                int w = startW;
                int w1 = startW - lr;
                while (w >= 0 && w1 >= 0 && w < width && w1 < width)
                {
                    for (int d = 0; d < depth; d++)
                    {
                        image[w, h, d] = image[w1, h1, d];
                    }
                    w += rl;
                    w1 -= lr1;
                }
                h += bt;
                h1 -= tb1;
            }
        }

        public iImage GetMirror()
        {
            // Returns m_mirror itself, so changes made to it show through the indexers.
            return m_mirror;
        }

        /// <summary>
        /// 미러 이미지를 기본 이미지 형태로 변환한다.
        /// </summary>
        /// <returns></returns>
        public iImage Unexpand()
        {
            iImage result = new iImage(Width, Height, Depth);
            // Copies the Width×Height window starting at m_mirrorStart, which is where the
            // constructor placed the source, so this returns an image of the original size.
            for (int j = 0, mj = m_mirrorStart.Y; j < Height; j++, mj++)
            {
                for (int i = 0, mi = m_mirrorStart.X; i < Width; i++, mi++)
                {
                    for (int d = 0; d < Depth; d++) result[i, j, d] = m_mirror[mi, mj, d];
                }
            }
            return result;
        }

        public iImage Unexpand(iImage data)
        {
            // Returns null unless data has exactly the mirror's width, height and depth, because
            // the window offset only applies to an image of that size.
            if (data.Width != m_mirror.Width || data.Height != m_mirror.Height || data.Depth != m_mirror.Depth) return null;
            iImage result = new iImage(Width, Height, Depth);
            for (int j = 0, mj = m_mirrorStart.Y; j < Height; j++, mj++)
            {
                for (int i = 0, mi = m_mirrorStart.X; i < Width; i++, mi++)
                {
                    for (int d = 0; d < Depth; d++) result[i, j, d] = data[mi, mj, d];
                }
            }
            return result;
        }

        public void FFTExpand()
        {
            int newWidth = m_mirror.Width;
            int newHeight = m_mirror.Height;
            if (!iFilter.iFFT.IsPowerOfTwo(m_mirror.Width)) newWidth = iFilter.iFFT.PowerOfTwo(m_mirror.Width);
            if (!iFilter.iFFT.IsPowerOfTwo(m_mirror.Height)) newHeight = iFilter.iFFT.PowerOfTwo(m_mirror.Height);

            // Nothing changes when both sides are already powers of two.
            if (m_mirror.Width == newWidth && m_mirror.Height == newHeight) return;

            iImage iExpand = new iImage(newWidth, newHeight, m_mirror.Depth);

            for (int d = 0; d < m_mirror.Depth; d++)
            {
                for (int j = 0; j < m_mirror.Height; j++)
                {
                    for (int i = 0; i < m_mirror.Width; i++)
                    {
                        iExpand[i, j, d] = m_mirror[i, j, d];
                    }
                }
            }

            // The new columns mirror the picture, then the new rows mirror it with those columns,
            // so the corner past both old edges is mirrored too. With width 300 the new column 300
            // reads 299, 301 reads 298, and so on.
            Mirroring(iExpand, m_mirror.Width, 0, 1, 0);
            Mirroring(iExpand, 0, m_mirror.Height, 0, 1);

            // Padding goes only to the right and bottom, so m_mirrorStart still locates the
            // original picture and Unexpand keeps working.
            m_mirror = new iImage(iExpand);
        }

        public iImage Expand(iImage image, iEnum.Direction dir, int newWidth, int newHeight)
        {
            // Placement uses this object's own Width, Height and Depth rather than those of image,
            // so image must be at least that large.
            int width = Width;
            int height = Height;
            int depth = Depth;

            iImage result = new iImage(newWidth, newHeight, depth);

            int startWidth;
            // The source is centred when both horizontal sides are chosen, right-aligned when only
            // Left is, and left-aligned otherwise. With Width 100 and newWidth 120, centring and
            // Left alone both give 10, and Right alone gives 0.
            if (iData.DirectionCheck(dir, iEnum.Direction.LeftRight)) startWidth = newWidth / 2 - width / 2;
            else if (iData.DirectionCheck(dir, iEnum.Direction.Left)) startWidth = newWidth - width;
            else startWidth = 0;

            int startHeight;
            // Vertical placement follows the same rule with Top and Bottom.
            if (iData.DirectionCheck(dir, iEnum.Direction.TopBottom)) startHeight = newHeight / 2 - height / 2;
            else if (iData.DirectionCheck(dir, iEnum.Direction.Top)) startHeight = newHeight - height;
            else startHeight = 0;

            for (int j = startHeight, mj = 0; j < startHeight + height; j++, mj++)
            {
                for (int i = startWidth, mi = 0; i < startWidth + width; i++, mi++)
                {
                    for (int d = 0; d < Depth; d++)
                    {
                        result[i, j, d] = image[mi, mj, d];
                    }
                }
            }
            return result;
        }
    }
}
