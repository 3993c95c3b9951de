/*
 * Shows the channels of two images as tiles, with the source in a left column and the target in a
 * right one, and lets the user drag a target tile onto a source tile to feed that channel into the
 * source image. SetSourceImage and SetTargetImage turn each input into RGB, keep that RGB copy as
 * a base, and convert it to the chosen color space; each channel of the result becomes one
 * CLPicture tile. CreateMainImage draws all tiles into one cached bitmap, which Paint copies to
 * the screen, adding a half-transparent ghost during a drag. MouseDown picks a target tile,
 * MouseMove tracks the source tile under the cursor, and MouseUp applies the change and sets
 * FPaintCheck. OutputImage returns the edited source image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using torvaLio.Utility.Drawing;

namespace mibeVio
{
    public class iCLBox : UserControl
    {
        /// <summary>
        /// One tile: a channel bitmap, the box it occupies on the canvas, and whether it is
        /// highlighted.
        /// </summary>
        class CLPicture
        {
            private bool                FSelect;
            private Bitmap              FImage;
            private Point               FLocation;
            private Size                FSize;
            public  bool    IsSelect { get { return FSelect; } set { FSelect = value; } }
            public  Bitmap      Image { get { return FImage; } set { FImage = value; } }
            public  Point    Location { get { return FLocation; } set { FLocation = value; } }
            public  Size          Size { get { return FSize; } set { FSize = value; } }

            public CLPicture(Bitmap bmp, Point loc, Size size)
            {
                FImage    = bmp;
                FLocation = loc;
                FSize     = size;
            }

            /// <summary>
            /// Builds a standalone bitmap of the tile's size holding the image fitted inside it,
            /// used as the drag ghost. The smaller of the two scale factors wins, so the whole
            /// image fits and is centered along the axis with spare room. Example: a 200x100 image
            /// in a 100x70 tile gives dx 0.5 and dy 0.7, so the else branch scales by 0.5 to 100x50
            /// and moves it down by 70/2 - 25 = 10.
            /// </summary>
            public Bitmap GetPictureImage()
            {
                Bitmap bmp = new Bitmap(FSize.Width, FSize.Height, PixelFormat.Format32bppArgb);

                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // Fully transparent, so the letterbox bands stay see-through when the ghost is
                    // painted.
                    g.Clear (Color.FromArgb(0, 0, 0, 0));

                    double dx = (double)FSize.Width / (double)FImage.Width;
                    double dy = (double)FSize.Height / (double)FImage.Height;

                    // The width has room to spare, so the height limits the scale and the image is
                    // centered horizontally.
                    if (dx > dy)
                    {
                        double dw = (double)FImage.Width * dy;
                        double dh = (double)FImage.Height * dy;
                        g.DrawImage (FImage, new Rectangle ((int)(FSize.Width/2 - dw/2), 0, (int)dw, (int)dh), new Rectangle (0, 0, FImage.Width, FImage.Height), GraphicsUnit.Pixel);
                    }
                    else
                    {
                        double dw = (double)FImage.Width * dx;
                        double dh = (double)FImage.Height * dx;
                        g.DrawImage (FImage, new Rectangle (0, (int)(FSize.Height/2 - dh/2), (int)dw, (int)dh), new Rectangle (0, 0, FImage.Width, FImage.Height), GraphicsUnit.Pixel);
                    }
                }

                return bmp;
            }

            /// <summary>
            /// Same fit as GetPictureImage, but drawn straight onto the shared canvas at the tile's
            /// location.
            /// </summary>
            public void Draw(Graphics g)
            {
                double dx = (double)FSize.Width / (double)FImage.Width;
                double dy = (double)FSize.Height / (double)FImage.Height;

                // The highlight is painted first, so the image sits on top of it and only the
                // letterbox bands and the outline show the selection.
                if (FSelect)
                {
                    using (SolidBrush br = new SolidBrush(Color.FromArgb(128, 128, 128, 255)))
                    {
                        g.FillRectangle(br, FLocation.X, FLocation.Y, FSize.Width, FSize.Height);
                        using (Pen pen = new Pen(Color.FromArgb(255, 128, 128, 255)))
                        {
                            g.DrawRectangle(pen, FLocation.X, FLocation.Y, FSize.Width, FSize.Height);
                        }
                    }
                }
                if (dx > dy)
                {
                    double dw = (double)FImage.Width * dy;
                    double dh = (double)FImage.Height * dy;
                    g.DrawImage (FImage, new Rectangle ((int)(FLocation.X + (FSize.Width / 2 - dw/2)), FLocation.Y, (int)dw, (int)dh), new Rectangle (0, 0, FImage.Width, FImage.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    double dw = (double)FImage.Width * dx;
                    double dh = (double)FImage.Height * dx;
                    g.DrawImage (FImage, new Rectangle (FLocation.X, (int)(FLocation.Y + (FSize.Height / 2 - dh/2)), (int)dw, (int)dh), new Rectangle (0, 0, FImage.Width, FImage.Height), GraphicsUnit.Pixel);
                }
            }

            /// <summary>
            /// Both edges are inclusive, so a point on the right or bottom border still counts as
            /// inside.
            /// </summary>
            public bool IsClick(Point point)
            {
                if (point.X >= FLocation.X && point.X <= FLocation.X + FSize.Width && 
                    point.Y >= FLocation.Y && point.Y <= FLocation.Y + FSize.Height)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// RGB base copies. Each type change rebuilds the working images from these, not from the
        /// previous conversion.
        /// </summary>
        private iImageRgb       FSourceImageRgb;
        private iImageRgb       FTargetImageRgb;
        /// <summary>
        /// Working images in the chosen color space. Their channels are the tiles, and FSourceImage
        /// is the one that drops modify.
        /// </summary>
        private iImageB         FSourceImage;
        private iImageB         FTargetImage;

        /// <summary>
        /// Cached canvas holding every tile and its highlight. It must be rebuilt by
        /// CreateMainImage whenever a tile image or a selection flag should show.
        /// </summary>
        private Bitmap          FMainBitmap;
        /// <summary>
        /// Ghost of the dragged target tile. It is null when no drag is in progress.
        /// </summary>
        private Bitmap          FDragImage;
        /// <summary>
        /// Offset of the press inside the grabbed tile, so the ghost keeps the same grab point
        /// under the cursor.
        /// </summary>
        private Point           FClickPoint;
        /// <summary>
        /// Top-left corner where the ghost is painted.
        /// </summary>
        private Point           FDragPoint;

        private List<CLPicture> FListSourcePicture = new List<CLPicture>();
        private List<CLPicture> FListTargetPicture = new List<CLPicture>();

        /// <summary>
        /// Placeholder size; the constructor replaces it at once.
        /// </summary>
        private Size            FPictureSize       = new Size (100, 70);

        /// <summary>
        /// Set after a successful drop. Nothing in this class clears it.
        /// </summary>
        public  bool            FPaintCheck;


        /// <summary>
        /// A value of -1 means no tile of that column is selected.
        /// </summary>
        private int             FSourceSelectIndex = -1;
        private int             FTargetSelectIndex = -1;
        /// <summary>
        /// True from a press on a target tile until the mouse is released.
        /// </summary>
        private bool            FMouse;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Returns null until a source image has been set.
        /// </summary>
        public  Bitmap OutputImage()
        {
            if (FSourceImage == null)
            {
                return null;
            }

            return FSourceImage.GetBitmap ();
        }

        public iCLBox()
        {
            InitializeComponent ();
            // Double buffering plus painting only in Paint keeps the canvas copy and ghost from
            // flickering while dragging.
            this.SetStyle (ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // Sized from the designer size set in InitializeComponent; Resize replaces it later.
            FMainBitmap = new Bitmap (this.Width, this.Height);

            // Subtracting 30 leaves three 10-pixel margins around two tile columns, and the height
            // is two thirds of the width. The division runs first, so 217 wide gives w = 93 and h
            // = 93/6*4 = 60.
            int w = (this.Width - 30) / 2;
            int h = w / 6 * 4;
            SetPictureSize (new Size (w, h));
        }

        public void SetPictureSize (Size size)
        {
            FPictureSize = size;
        }

        /// <summary>
        /// Without an RGB base there is nothing to convert, so the call is ignored. Otherwise a
        /// fresh image built from the stored RGB copy replaces FSourceImage, and its tiles are
        /// rebuilt.
        /// </summary>
        public void ChangeSourceType (iImageB.ImageType type)
        {
            if (FSourceImageRgb == null)
            {
                return;
            }

            switch (type)
            {
                case iImageB.ImageType.Ycc:
                    FSourceImage = new iImageYcc (FSourceImageRgb);
                    break;
                case iImageB.ImageType.Hsl:
                    FSourceImage = new iImageHsl (FSourceImageRgb);
                    break;
                case iImageB.ImageType.Xyz:
                    FSourceImage = new iImageXyz (FSourceImageRgb);
                    break;
                case iImageB.ImageType.Lab:
                    FSourceImage = new iImageLab (FSourceImageRgb);
                    break;
                case iImageB.ImageType.Cmyk:
                    FSourceImage = new iImageCmyk (FSourceImageRgb);
                    break;
                default:
                    FSourceImage = FSourceImageRgb.Clone ();
                    break;
            }
            SourcePictureSet (FSourceImage);
            this.Refresh ();
        }

        /// <summary>
        /// Stacks one tile per channel in the left column: three tiles, or four for Cmyk. With
        /// 60-pixel tiles they land at y = 10, 80, 150 and 220.
        /// </summary>
        public void SourcePictureSet(iImageB img)
        {
            int iMarginX = 10, iMarginY = 10;

            FListSourcePicture.Clear ();
            FListSourcePicture.Add (new CLPicture (img.GetOneDepthBitmap (0), new Point(iMarginX, iMarginY), FPictureSize));
            iMarginY += FPictureSize.Height + 10;
            FListSourcePicture.Add (new CLPicture (img.GetOneDepthBitmap (1), new Point(iMarginX, iMarginY), FPictureSize));
            iMarginY += FPictureSize.Height + 10;
            FListSourcePicture.Add (new CLPicture (img.GetOneDepthBitmap (2), new Point(iMarginX, iMarginY), FPictureSize));
            if (img.Type == iImageB.ImageType.Cmyk)
            {
                iMarginY += FPictureSize.Height + 10;
                FListSourcePicture.Add (new CLPicture (img.GetOneDepthBitmap (3), new Point(iMarginX, iMarginY), FPictureSize));
            }

            // Only the cached canvas is redrawn here; callers call Refresh to show it.
            CreateMainImage(FMainBitmap);
        }

        /// <summary>
        /// Swaps in the new bitmap of one channel and keeps the tile's place and selection. An
        /// index past the last tile is ignored.
        /// </summary>
        public void SourcePictureSetIndex (iImageB img, int index)
        {
            if (index >= FListSourcePicture.Count)
            {
                return;
            }

            FListSourcePicture[index].Image = img.GetOneDepthBitmap(index);

            CreateMainImage(FMainBitmap);
        }

        public void ChangeTargetType (iImageB.ImageType type)
        {
            if (FTargetImageRgb == null)
            {
                return;
            }

            switch (type)
            {
                case iImageB.ImageType.Ycc:
                    FTargetImage = new iImageYcc (FTargetImageRgb);
                    break;
                case iImageB.ImageType.Hsl:
                    FTargetImage = new iImageHsl (FTargetImageRgb);
                    break;
                case iImageB.ImageType.Xyz:
                    FTargetImage = new iImageXyz (FTargetImageRgb);
                    break;
                case iImageB.ImageType.Lab:
                    FTargetImage = new iImageLab (FTargetImageRgb);
                    break;
                case iImageB.ImageType.Cmyk:
                    FTargetImage = new iImageCmyk (FTargetImageRgb);
                    break;
                default:
                    FTargetImage = FTargetImageRgb.Clone ();
                    break;
            }
            TargetPictureSet(FTargetImage);
            this.Refresh ();
        }

        public void TargetPictureSet(iImageB img)
        {
            // The target column starts after the left margin, one tile width and the 10-pixel gap.
            int iMarginX = 10+FPictureSize.Width+10, iMarginY = 10;

            FListTargetPicture.Clear ();
            FListTargetPicture.Add (new CLPicture (img.GetOneDepthBitmap (0), new Point(iMarginX, iMarginY), FPictureSize));
            iMarginY += FPictureSize.Height + 10;
            FListTargetPicture.Add (new CLPicture (img.GetOneDepthBitmap (1), new Point(iMarginX, iMarginY), FPictureSize));
            iMarginY += FPictureSize.Height + 10;
            FListTargetPicture.Add (new CLPicture (img.GetOneDepthBitmap (2), new Point(iMarginX, iMarginY), FPictureSize));
            if (img.Type == iImageB.ImageType.Cmyk)
            {
                iMarginY += FPictureSize.Height + 10;
                FListTargetPicture.Add (new CLPicture (img.GetOneDepthBitmap (3), new Point(iMarginX, iMarginY), FPictureSize));
            }

            CreateMainImage(FMainBitmap);
        }

        /// <summary>
        /// Brings any supported color space back to RGB using its ImageType. Other types are cloned
        /// as they are.
        /// </summary>
        public iUtility.iImage ToRgb (iUtility.iImage img)
        {
            iUtility.iImage rgbTemp;

            switch (img.ImageType)
            {
                case iUtility.iEnum.ImageType.Ycc:
                    rgbTemp = iUtility.iImageUtils.Ycc2Rgb (img);
                    break;
                case iUtility.iEnum.ImageType.Hsl:
                    rgbTemp = iUtility.iImageUtils.Hsl2Rgb (img);
                    break;
                case iUtility.iEnum.ImageType.Xyz:
                    rgbTemp = iUtility.iImageUtils.Xyz2Rgb (img);
                    break;
                case iUtility.iEnum.ImageType.Lab:
                    rgbTemp = iUtility.iImageUtils.Lab2Rgb (img);
                    break;
                case iUtility.iEnum.ImageType.Cmyk:
                    rgbTemp = iUtility.iImageUtils.Cmyk2Rgb (img);
                    break;
                default:
                    rgbTemp = img.Clone ();
                    break;
            }

            return rgbTemp;
        }

        /// <summary>
        /// The input is reduced to a plain RGB bitmap, so every later type change starts from the
        /// same base.
        /// </summary>
        public void SetSourceImage(iUtility.iImage img, iImageB.ImageType type)
        {
            iUtility.iImage rgbTemp = ToRgb (img);

            Bitmap bmp = rgbTemp.GetBitmap ();
            FSourceImageRgb = new iImageRgb (bmp);

            ChangeSourceType (type);

            this.Refresh ();
        }

        public void SetTargetImage(iUtility.iImage img, iImageB.ImageType type)
        {
            iUtility.iImage rgbTemp = ToRgb (img);

            Bitmap bmp = rgbTemp.GetBitmap ();
            FTargetImageRgb = new iImageRgb (bmp);

            ChangeTargetType (type);

            this.Refresh ();
        }

        private void iCLBox_Paint(object sender, PaintEventArgs e)
        {
            if (FMainBitmap == null)
            {
                return;
            }
            e.Graphics.DrawImage (FMainBitmap, new Point (0, 0));

            if (FDragImage != null)
            {
                // An identity matrix except for alpha scaled to 0.5, so the ghost is painted half
                // transparent over the canvas.
                ColorMatrix cm = new ColorMatrix ();
                cm.Matrix00 = 1;
                cm.Matrix11 = 1;
                cm.Matrix22 = 1;
                cm.Matrix33 = 0.5f;
                cm.Matrix44 = 1;
                ImageAttributes attr = new ImageAttributes ();
                attr.SetColorMatrix (cm);
                e.Graphics.DrawImage (FDragImage, new Rectangle(FDragPoint.X, FDragPoint.Y, FDragImage.Width, FDragImage.Height), 0, 0, FDragImage.Width, FDragImage.Height, GraphicsUnit.Pixel, attr);
            }
        }

        /// <summary>
        /// Redraws the canvas from the tiles' current state. Source tiles are drawn before target
        /// tiles.
        /// </summary>
        private void CreateMainImage(Bitmap bmp)
        {
            using (Graphics g = Graphics.FromImage (bmp))
            {
                g.Clear (this.BackColor);

                foreach (var pic in FListSourcePicture)
                {
                    pic.Draw (g);
                }

                foreach (var pic in FListTargetPicture)
                {
                    pic.Draw (g);
                }
            }
        }

        /// <summary>
        /// Clears any earlier target selection, then selects the first target tile under the
        /// cursor. Source tiles cannot start a drag.
        /// </summary>
        private void iCLBox_MouseDown(object sender, MouseEventArgs e)
        {
            int i = 0;

            FTargetSelectIndex = -1;
            foreach (var pic in FListTargetPicture)
            {
                pic.IsSelect = false;
            }

            foreach (var pic in FListTargetPicture)
            {
                if (pic.IsClick (new Point(e.X, e.Y)))
                {
                    pic.IsSelect = true;
                    FTargetSelectIndex = i;
                    FMouse = true;
                    CreateMainImage(FMainBitmap);

                    // The grab offset inside the tile: a tile at (113, 10) pressed at (150, 30)
                    // gives (37, 20).
                    int dx = e.X - FListTargetPicture[FTargetSelectIndex].Location.X;
                    int dy = e.Y - FListTargetPicture[FTargetSelectIndex].Location.Y;
                    FClickPoint = new Point (dx, dy);

                    this.Refresh ();
                    break;
                }
                i++;
            }
        }

        /// <summary>
        /// While dragging, the ghost follows the cursor and the source tile under it becomes the
        /// drop candidate. Without a drag, any leftover candidate flag is reset.
        /// </summary>
        private void iCLBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (FMouse)
            {
                // Subtracting the grab offset keeps the ghost under the cursor exactly where the
                // tile was grabbed.
                FDragPoint = new Point (e.X - FClickPoint.X, e.Y - FClickPoint.Y);
                // Each move builds a new ghost, so the one it replaces is released.
                if (FDragImage != null) FDragImage.Dispose ();
                FDragImage = FListTargetPicture[FTargetSelectIndex].GetPictureImage();

                // fsel keeps the previous candidate, so the canvas is rebuilt only when the
                // hovered source tile changes.
                int i = 0, fsel = FSourceSelectIndex;

                FSourceSelectIndex = -1;
                foreach (var pic in FListSourcePicture)
                {
                    pic.IsSelect = false;
                }
                foreach (var pic in FListSourcePicture)
                {
                    if (pic.IsClick (new Point(e.X, e.Y)))
                    {
                        pic.IsSelect = true;
                        if (fsel != i)
                        {
                            CreateMainImage(FMainBitmap);
                        }
                        FSourceSelectIndex = i;
                        break;
                    }
                    i++;
                }
                this.Refresh ();
            }
            else
            {
                if (FSourceSelectIndex != -1)
                {
                    FListSourcePicture[FSourceSelectIndex].IsSelect = false;
                    FSourceSelectIndex = -1;
                    this.Refresh ();
                }
            }
        }

        /// <summary>
        /// A drop counts only when a drag is under way and both a source and a target tile are
        /// selected. DataChange then uses the target image to change the chosen source channel, and
        /// only that source tile's bitmap is refreshed.
        /// </summary>
        private void iCLBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (FMouse && FSourceSelectIndex != -1 && FTargetSelectIndex != -1)
            {
                FSourceImage.DataChange (FSourceSelectIndex, FTargetSelectIndex, FTargetImage);
                SourcePictureSetIndex (FSourceImage, FSourceSelectIndex);
                FPaintCheck = true;
                ((Form)this.Parent).Refresh ();
            }

            // Every release ends the drag and drops the ghost, whether or not anything was
            // changed.
            FMouse = false;
            if (FDragImage != null) FDragImage.Dispose ();
            FDragImage = null;
            this.Refresh ();
        }

        private void iCLBox_Resize(object sender, EventArgs e)
        {
            // The canvas must match the new client size. Tiles are re-laid out only once a source
            // image exists. A window shrunk until the box has no area keeps the last canvas, as a
            // bitmap needs a width and height of at least 1.
            if (this.Width <= 0 || this.Height <= 0)
            {
                return;
            }
            FMainBitmap = new Bitmap (this.Width, this.Height);
            if (FSourceImage != null)
            {
                // Same layout rule as the constructor: 430 wide gives w = 200 and h = 200/6*4 =
                // 132. Both columns are laid out again at the new size.
                int w = (this.Width - 30) / 2;
                int h = w / 6 * 4;
                SetPictureSize (new Size (w, h));
                SourcePictureSet (FSourceImage);
                TargetPictureSet (FTargetImage);
            }
        }

        /// <summary>
        /// Disposes the designer container along with the control.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose (disposing);
        }

        /// <summary>
        /// Sets the designer size and hooks paint, mouse and resize events to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // iCLBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "iCLBox";
            this.Size = new System.Drawing.Size(217, 171);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.iCLBox_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.iCLBox_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.iCLBox_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.iCLBox_MouseUp);
            this.Resize += new System.EventHandler(this.iCLBox_Resize);
            this.ResumeLayout(false);
        }
    }
}
