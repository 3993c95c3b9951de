/*
 * A UserControl for painting an image in white or black, shown in an iPictureBox under a toolbar.
 * A region drawn with the rectangle, ellipse, lasso or polygon tool is filled with the pen colour
 * when the mouse is released. The pen tool paints directly while the mouse is dragged.
 * m_OriginalBmp is the working bitmap: the Image property and SetImage load it, the mouse handlers
 * read and change it, and GetImage returns it. Each edit first pushes a snapshot of the displayed
 * image onto the undo stack and clears the redo stack; Undo and Redo swap snapshots with what is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using iUtility;
using static iUtility.iEnum;
using Color = System.Drawing.Color;


namespace mibeVio
{
    public class BinaryImageEditer : UserControl
    {
        #region コンストラクタ
        public BinaryImageEditer()
        {
            InitializeComponent();
        }
        #endregion


        #region 列挙型
        /// <summary>
        /// ペン色
        /// </summary>
        enum EmPenColor
        {
            White,
            Black
        }

        /// <summary>
        /// ペン種類
        /// </summary>
        enum EmPenType
        {
            Squere,
            Circle,
            Freehand,
            Pen,
            Polygon
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 表示イメージ
        /// </summary>
        [Category("表示")]
        [Description("イメージデータ")]
        public Image Image
        {
            get
            {
                // Returns the bitmap currently displayed, which after a region fill is a separate
                // object from m_OriginalBmp.
                return ipbBinary.Image;
            }
            set
            {
                // The caller's image is displayed as given, but edits go to a private copy in
                // m_OriginalBmp, so the caller's bitmap is not painted on. Null clears the working
                // bitmap, and every mouse handler then does nothing.
                if (value != null)
                {
                    m_OriginalBmp = new Bitmap(value);
                }
                else
                {
                    m_OriginalBmp = null;
                }

                ipbBinary.Image = value;
            }
        }

        #endregion

        #region パブリック関数

        /// <summary>
        /// イメージの設定
        /// </summary>
        /// <param name="colImage"></param>
        public void SetImage(iImage colImage)
        {
            // Unlike the Image setter, the display and the working bitmap become the same object
            // here, so pen strokes appear on the shown bitmap directly.
            m_OriginalBmp = colImage.GetBitmap();
            ipbBinary.Image = m_OriginalBmp;
        }

        /// <summary>
        /// イメージの取得
        /// </summary>
        /// <returns></returns>
        public iImage GetImage()
        {
            // Returns null before any image is loaded; otherwise wraps the working bitmap, which
            // holds all fills and pen strokes made so far.
            if (m_OriginalBmp == null)
                return null;

            return new iImage(m_OriginalBmp);
        }

        #endregion

        #region プライベート関数

        /// <summary>
        /// ペンクリックの設定
        /// </summary>
        private void SetPenType(EmPenType penType)
        {
            // All five tool buttons are unchecked before one is checked again, so exactly one tool
            // shows as active even though the buttons use CheckOnClick.
            m_PenType = penType;

            tsbSquere.Checked = false;
            tsbCircle.Checked = false;
            tsbFreehand.Checked = false;
            tsbPen.Checked = false;
            tsbPolygon.Checked = false;

            if (penType == EmPenType.Squere)
            {
                tsbSquere.Checked = true;
                ipbBinary.SelectType = SelectType.Squere;
            }
            else if (penType == EmPenType.Circle)
            {
                tsbCircle.Checked = true;
                ipbBinary.SelectType = SelectType.Circle;
            }
            else if (penType == EmPenType.Freehand)
            {
                // The freehand tool maps to the picture box's Lariat selection type.
                tsbFreehand.Checked = true;
                ipbBinary.SelectType = SelectType.Lariat;
            }
            else if (penType == EmPenType.Polygon)
            {
                tsbPolygon.Checked = true;
                ipbBinary.SelectType = SelectType.Polygon;
            }
            else
            {
                // The pen uses SelectType.Arrow so the picture box draws no selection outline while
                // painting.
                tsbPen.Checked = true;
                ipbBinary.SelectType = SelectType.Arrow;
            }
        }

        /// <summary>
        /// ペン色設定
        /// </summary>
        /// <param name="penColor"></param>
        private void SetPenColor(EmPenColor penColor)
        {
            // Any value other than White selects black, and the two colour buttons are kept
            // mutually exclusive in the same way as the tool buttons.
            if (penColor == EmPenColor.White)
            {
                m_PenColor = Color.White;
                tsbWhite.Checked = true;
                tsbBlack.Checked = false;
            }
            else
            {
                m_PenColor = Color.Black;
                tsbWhite.Checked = false;
                tsbBlack.Checked = true;
            }
        }

        /// <summary>
        /// ペンサイズコンボボックスの設定
        /// </summary>
        /// <param name="index"></param>
        public void SetPenSizeComboIndex(int index)
        {
            tsbPenSize.SelectedIndex = index;
        }

        /// <summary>
        /// 倍率コンボボックスの設定
        /// </summary>
        /// <param name="index"></param>
        public void SetZoomComboIndex(int index)
        {
            tsbcmbRatio.SelectedIndex = index;
        }

        /// <summary>
        /// アンドゥスタックにクローンイメージを追加
        /// </summary>
        /// <param name="bmp"></param>
        private void SetUndo(Bitmap bmp)
        {
            // The stack keeps its own clone, so later painting on bmp does not change the
            // snapshot. A new edit empties the redo stack, so redo history ends at the first edit
            // after an undo.
            m_undo.Push((Bitmap)bmp.Clone());
            m_redo.Clear();

            // Refreshing the buttons here keeps Undo disabled whenever the undo stack is empty.
            UndoRedoEnable();
        }

        /// <summary>
        /// アンドゥ
        /// </summary>
        public void Undo()
        {
            //現在の状態をとっておく（リドゥスタックに積むクローンイメージ）
            Bitmap bmpRedo = new Bitmap(ipbBinary.Image);
            // Precondition: an image is displayed and m_undo is not empty, because Pop throws on
            // an empty stack. The toolbar only allows this while tsbUndo is enabled.
            // UndoRedoEnable is not called here; tsbUndo_Click calls it afterwards.
            m_redo.Push(bmpRedo);

            //アンドゥスタックを1つ取り出す
            Bitmap bmpUndo = m_undo.Pop(); ;

            //イメージの設定
            Image = bmpUndo;
        }

        /// <summary>
        /// リドゥ
        /// </summary>
        public void Redo()
        {
            //現在の状態をとっておく（アンドゥスタックに積むクローンイメージ）
            Bitmap bmpRedo = new Bitmap(ipbBinary.Image);
            // Mirror of Undo: the current display goes onto the undo stack and the newest redo
            // snapshot becomes the image. m_redo must not be empty.
            m_undo.Push(bmpRedo);

            //リドゥスタックを1つ取り出す
            Bitmap bmpUndo = m_redo.Pop(); ;

            //イメージの設定
            Image = bmpUndo;
        }


        /// <summary>
        /// アンドゥリドゥの有効無効の設定
        /// </summary>
        public void UndoRedoEnable()
        {
            //アンドゥ・リドゥの設定
            tsbUndo.Enabled = (m_undo.Count > 0);
            // A public caller that uses Undo or Redo directly should call this afterwards, or the
            // buttons will show stale states.
            tsbRedo.Enabled = (m_redo.Count > 0);
        }

        #endregion

        #region フィージドット


        /// <summary>
        /// Image coordinates of the press, set on MouseDown and used by the fill shapes.
        /// </summary>
        Point ptStart = new Point(0, 0);
        /// <summary>
        /// Image coordinates of the release, set on MouseUp.
        /// </summary>
        Point ptEnd = new Point(0, 0);
        Point ptTemp = new Point(0, 0);
        Point ptFHPosOld = new Point(0, 0);
        Point ptPenPosOld = new Point(0, 0);

        /// <summary>
        /// Vertices passed to FillPolygon by SetColorFill for the freehand and polygon tools.
        /// </summary>
        List<Point> ptList = new List<Point>();

        /// <summary>
        /// Load replaces this default with black.
        /// </summary>
        Color m_PenColor = Color.White;

        /// <summary>
        /// Set while the pen is over a transparent pixel or off the image, so the next opaque point
        /// starts a new stroke segment instead of joining to the last one.
        /// </summary>
        bool m_alpha;

        /// <summary>
        /// True between MouseDown and MouseUp; MouseMove paints with the pen only while it is set.
        /// </summary>
        bool bMouse;

        /// <summary>
        /// Snapshots of the displayed image, newest on top; filled by SetUndo and by Redo.
        /// </summary>
        Stack<Bitmap> m_undo = new Stack<Bitmap>();
        Stack<Bitmap> m_redo = new Stack<Bitmap>();

        /// <summary>
        /// The bitmap that fills and pen strokes read and write.
        /// </summary>
        Bitmap m_OriginalBmp;

        EmPenType m_PenType;
        #endregion

        private void BinaryImageEditer_Load(object sender, EventArgs e)
        {
            // Index 0 is pen size "1"; index 5 is "100%". Setting the ratio index raises
            // SelectedIndexChanged, so the picture box starts at scale 1.
            tsbPenSize.SelectedIndex = 0;
            tsbcmbRatio.SelectedIndex = 5;

            UndoRedoEnable();

            SetPenColor(EmPenColor.Black);
            SetPenType(EmPenType.Squere);
        }

        #region ボタンイベント

        private void ipbBinary_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_OriginalBmp == null)
                return;

            // Mouse positions are in control pixels and must be converted to image pixels before
            // use, since the view can be zoomed.
            Point pt = ipbBinary.Screen2ImagePos(e.X, e.Y);

            if (m_PenType == EmPenType.Pen)
            {
                // For the pen, the snapshot is taken once at press time, so a whole stroke is
                // undone as one step.
                SetUndo(new Bitmap(ipbBinary.Image));
            }

            ptStart.X = pt.X;
            ptStart.Y = pt.Y;
            // The pen's last position starts at the press point, so the first move is measured
            // from where the stroke began.
            ptPenPosOld.X = pt.X;
            ptPenPosOld.Y = pt.Y;

            bMouse = true;
        }

        private void ipbBinary_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_OriginalBmp == null)
                return;

            Point pt = ipbBinary.Screen2ImagePos(e.X, e.Y);
            ptEnd.X = pt.X;
            ptEnd.Y = pt.Y;

            iImage colMaskImage = null;
            iImage colOrigImage = null;

            bMouse = false;

            if (m_PenType == EmPenType.Squere ||
                m_PenType == EmPenType.Circle ||
                m_PenType == EmPenType.Freehand)
            {
                // A click without movement selects nothing, so it returns before an undo snapshot
                // is taken.
                if (ptStart.X == ptEnd.X && ptStart.Y == ptEnd.Y)
                        return;

                //アンドゥ保存
                SetUndo(new Bitmap(ipbBinary.Image));


                //選択領域のマスク画像を取得
                colMaskImage = ipbBinary.GetMaskImage();

                //マスク処理イメージ
                colOrigImage = new iImage(m_OriginalBmp);
            }
            else if (m_PenType == EmPenType.Polygon)
            {
                // A polygon is committed only on a right-button release; left releases add nothing
                // here, and colMaskImage stays null so no fill runs.
                if (e.Button == MouseButtons.Right)
                {
                    //アンドゥ保存
                    SetUndo(new Bitmap(ipbBinary.Image));

                    //選択領域のマスク画像を取得
                    colMaskImage = ipbBinary.GetMaskImage();

                    //マスク処理イメージ
                    colOrigImage = new iImage(m_OriginalBmp);
                }
            }
            else
                return;

            //マスク処理
            if (colMaskImage != null)
            {
                // Every pixel whose mask value is zero in channels 0, 1 and 2 counts as selected
                // and gets the pen colour's R, G and B there; channel 3 is not written, so
                // transparency is kept.
                for (int y = 0; y < colOrigImage.Height; y++)
                {
                    for (int x = 0; x < colOrigImage.Width; x++)
                    {
                        if (colMaskImage[x, y, 0] == 0 &&
                            colMaskImage[x, y, 1] == 0 &&
                            colMaskImage[x, y, 2] == 0)
                        {
                            colOrigImage[x, y, 0] = m_PenColor.R;
                            colOrigImage[x, y, 1] = m_PenColor.G;
                            colOrigImage[x, y, 2] = m_PenColor.B;
                        }
                    }
                }

                // Clearing the selection first stops the old outline from staying on screen over
                // the filled result. Assigning Image then displays the new bitmap and stores a
                // copy as the working bitmap.
                ipbBinary.SelectClear();
                Image = colOrigImage.GetBitmap();
            }
        }

        private void ipbBinary_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_OriginalBmp == null)
                return;

            if (bMouse)
            {
                if (m_PenType == EmPenType.Pen)
                {
                    // Only the pen tool paints during a drag; the region tools wait for MouseUp.
                    Point pt = ipbBinary.Screen2ImagePos(e.X, e.Y);

                    // A copy of the displayed image is used to test transparency at the pointer.
                    Bitmap bmpalpha = new Bitmap(ipbBinary.Image);

                    // Transparent pixels are never painted by the pen, and a position off the image
                    // is handled like one, so the stroke restarts where the pen comes back.
                    if (!new Rectangle(0, 0, bmpalpha.Width, bmpalpha.Height).Contains(pt) ||
                        bmpalpha.GetPixel(pt.X, pt.Y).A == 0)
                    {
                        m_alpha = true;
                        return;
                    }

                    if (m_alpha)
                    {
                        // Returning to an opaque pixel moves the stroke's start here without
                        // drawing, so no line bridges the gap.
                        ptPenPosOld.X = pt.X;
                        ptPenPosOld.Y = pt.Y;
                        m_alpha = false;
                        return;
                    }

                    // The combo is a DropDownList of "1" to "10", so the text always parses once
                    // Load has selected an item.
                    int nPenSize = int.Parse(tsbPenSize.Text);
                    // A jump larger than the pen size on either axis is joined with a GDI+ line of
                    // that width. For example, size 3 going from (10,10) to (15,11) has |dx| = 5 >
                    // 3, so a line is drawn.
                    if (Math.Abs(ptPenPosOld.X - pt.X) > nPenSize ||
                        Math.Abs(ptPenPosOld.Y - pt.Y) > nPenSize )
                    {
                        using (Graphics g = Graphics.FromImage(m_OriginalBmp))
                        {
                            Pen penDummy = new Pen(m_PenColor, nPenSize);
                            g.DrawLine(penDummy, ptPenPosOld, new Point(pt.X, pt.Y));
                            penDummy.Dispose();
                        }

                    }
                    else
                    {
                        // Short moves stamp a square of side 2*(nPenSize/2)+1 centred on the
                        // pointer. Size 4 gives r = 2 and a 5x5 square; sizes 2 and 3 both give
                        // 3x3; size 1 gives a single pixel. Pixels off the bitmap and fully
                        // transparent pixels are skipped.
                        int r = nPenSize / 2;
                        for (int y = pt.Y - r; y < pt.Y + r + 1; y++)
                        {
                            for (int x = pt.X - r; x < pt.X + r + 1; x++)
                            {
                                if (x < m_OriginalBmp.Width && y < m_OriginalBmp.Height && x >= 0 && y >= 0)
                                {
                                    if (m_OriginalBmp.GetPixel(x, y).A != 0)
                                    {
                                        m_OriginalBmp.SetPixel(x, y, m_PenColor);
                                    }
                                }
                            }
                        }

                    }

                    ptPenPosOld.X = pt.X;
                    ptPenPosOld.Y = pt.Y;
                    // The working bitmap is shown directly, so display and m_OriginalBmp are the
                    // same object after a pen stroke.
                    ipbBinary.Image = m_OriginalBmp;
                    return;
                }
            }
        }

        //色フィルを開始
        private void SetColorFill()
        {
            // Draws onto a copy of the displayed image, so m_OriginalBmp is not changed by this
            // method.
            Bitmap imgBitmap = new Bitmap(ipbBinary.Image);

            SolidBrush brush = new SolidBrush(m_PenColor);
            using (Graphics g = Graphics.FromImage(imgBitmap))
            {

                if (m_PenType == EmPenType.Squere)
                {
                    // The rectangle includes both corners. Start (2,3) and end (5,7) give a 4x5
                    // fill. The ellipse below uses 3x4 for the same points, so it covers one pixel
                    // less on each axis.
                    Rectangle rect = new Rectangle(ptStart.X, ptStart.Y, ptEnd.X - ptStart.X + 1, ptEnd.Y - ptStart.Y + 1);
                    g.FillRectangle(brush, rect);
                }
                else if (m_PenType == EmPenType.Circle)
                {
                    Rectangle rect = new Rectangle(ptStart.X, ptStart.Y, ptEnd.X - ptStart.X, ptEnd.Y - ptStart.Y);
                    g.FillEllipse(brush, rect);
                }
                else if (m_PenType == EmPenType.Freehand || m_PenType == EmPenType.Polygon)
                {
                    Point[] pts = new Point[ptList.Count];
                    for (int i = 0; i < ptList.Count; i++)
                    {
                        pts[i] = ptList[i];
                    }
                    g.FillPolygon(brush, pts);
                }
            }

            //アルファ成分だけを変更
            Bitmap bmpalpha = new Bitmap(ipbBinary.Image);
            // Alpha bytes are copied back from the displayed image so the fill changes colour only
            // and keeps the original transparency.
            BmpAlphaChange(imgBitmap, bmpalpha);

            ipbBinary.Image =imgBitmap;
        }

        //アルファ成分だけを変更
        private void BmpAlphaChange(Bitmap srcbmp, Bitmap alphabmp)
        {
            // Bitmaps of different size are left as they are.
            if (srcbmp.Width != alphabmp.Width || srcbmp.Height != alphabmp.Height)
                return;

            int width = srcbmp.Width;
            int height = srcbmp.Height;

            // Lockの際に使用する矩形
            Rectangle rect = new Rectangle(0, 0, width, height);

            // Bitmapをロックして内部アドレスにアクセスできるようにする
            BitmapData srcbmpData = srcbmp.LockBits(rect, ImageLockMode.WriteOnly, srcbmp.PixelFormat);
            BitmapData alphabmpData = alphabmp.LockBits(rect, ImageLockMode.ReadOnly, alphabmp.PixelFormat);

            // Both bitmaps are assumed to hold four bytes per pixel. In the 32-bit GDI+ layout (B,
            // G, R, A), byte 3 of each pixel is alpha.
            int pixelSize = 4;

            IntPtr srcbmpPtr = srcbmpData.Scan0;
            IntPtr alphabmpPtr = alphabmpData.Scan0;

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // Stride is the real byte length of a row, including any padding, so it is
                    // used instead of width * 4.
                    int srcOffset = (x * pixelSize) + (srcbmpData.Stride * y);
                    int alphaOffset = (x * pixelSize) + (alphabmpData.Stride * y);

                    byte alpha =  Marshal.ReadByte(alphabmpPtr, alphaOffset + 3);
                    Marshal.WriteByte(srcbmpPtr, srcOffset + 3, alpha);
                }
            }

            // Bitmapをアンロックする
            srcbmp.UnlockBits(srcbmpData);
            // Both bitmaps must be unlocked before they are drawn or displayed again.
            alphabmp.UnlockBits(alphabmpData);
            srcbmpData = null;
            alphabmpData = null;
        }

        #endregion

        #region ツールバーイベント

        /// <summary>
        /// ホワイトクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbWhite_Click(object sender, EventArgs e)
        {
            SetPenColor(EmPenColor.White);
        }

        /// <summary>
        /// ブラッククリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbBlack_Click(object sender, EventArgs e)
        {
            SetPenColor(EmPenColor.Black);
        }

        /// <summary>
        /// 四角ペンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbSquere_Click(object sender, EventArgs e)
        {
            SetPenType(EmPenType.Squere);
        }

        /// <summary>
        /// 円ペンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbCircle_Click(object sender, EventArgs e)
        {
            SetPenType(EmPenType.Circle);
        }

        /// <summary>
        /// 自由ペンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbFreehand_Click(object sender, EventArgs e)
        {
            SetPenType(EmPenType.Freehand);
        }

        /// <summary>
        /// ペンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbPen_Click(object sender, EventArgs e)
        {
            SetPenType(EmPenType.Pen);
        }

        /// <summary>
        /// ポリゴンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbPolygon_Click(object sender, EventArgs e)
        {
            SetPenType(EmPenType.Polygon);
        }

        /// <summary>
        /// 倍率コンボセレクト変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbcmbRatio_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Defaults keep normal mode at scale 1 when the index matches no case, for example -1
            // after typed text.
            double ratio = 1;
            iPictureBox.EmZoomMode emZoomMode = iPictureBox.EmZoomMode.Normal;
            switch (tsbcmbRatio.SelectedIndex)
            {
                // Indices 0 to 9 match the list entries "1200%" down to "10%".
                case 0:
                    ratio = 12;
                    break;
                case 1:
                    ratio = 8;
                    break;
                case 2:
                    ratio = 4;
                    break;
                case 3:
                    ratio = 3;
                    break;
                case 4:
                    ratio = 2;
                    break;
                case 5:
                    ratio = 1;
                    break;
                case 6:
                    ratio = 0.66;
                    break;
                case 7:
                    ratio = 0.5;
                    break;
                case 8:
                    ratio = 0.33;
                    break;
                case 9:
                    ratio = 0.1;
                    break;
                case 10:
                    // Fit mode leaves ratio at 1.
                    emZoomMode = iPictureBox.EmZoomMode.Fit;
                    break;
            }

            // Zoom mode is set before the scale, and Refresh repaints with both.
            ipbBinary.ZoomMode = emZoomMode;
            ipbBinary.ImageScale = ratio;
            ipbBinary.Refresh();
        }

        /// <summary>
        /// 倍率コンボボックスのキーダウン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbcmbRatio_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Only Enter with numeric text is handled. Other text is ignored and the zoom is
                // left unchanged.
                if (!iData.IsNumeric(tsbcmbRatio.Text))
                    return;

                // Typed values are percent: "150" becomes a scale of 1.5, and the box then shows
                // "150%".
                double ratio = double.Parse(tsbcmbRatio.Text) / 100;

                ipbBinary.ZoomMode = iPictureBox.EmZoomMode.Normal;
                ratio = ipbBinary.ImageScale = ratio;
                ipbBinary.Refresh();

                double ratioPercent = ratio * 100;
                tsbcmbRatio.Text = ratioPercent.ToString() + "%";
            }
        }
        /// <summary>
        /// アンドゥ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbUndo_Click(object sender, EventArgs e)
        {
            // The button is enabled only while the undo stack has entries, which protects the Pop
            // in Undo.
            Undo();
            UndoRedoEnable();
        }

        /// <summary>
        /// リドゥ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbRedo_Click(object sender, EventArgs e)
        {
            Redo();
            UndoRedoEnable();
        }

        #endregion

        #region ウィンドウズフォームデザイナで生成されたコード 

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; the bitmaps held in the undo and redo
            // stacks are not.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BinaryImageEditer));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbUndo = new System.Windows.Forms.ToolStripButton();
            this.tsbRedo = new System.Windows.Forms.ToolStripButton();
            this.tsbWhite = new System.Windows.Forms.ToolStripButton();
            this.tsbBlack = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSquere = new System.Windows.Forms.ToolStripButton();
            this.tsbCircle = new System.Windows.Forms.ToolStripButton();
            this.tsbFreehand = new System.Windows.Forms.ToolStripButton();
            this.tsbPolygon = new System.Windows.Forms.ToolStripButton();
            this.tsbPen = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsbPenSize = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tsbcmbRatio = new System.Windows.Forms.ToolStripComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ipbBinary = new mibeVio.iPictureBox();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbUndo,
            this.tsbRedo,
            this.tsbWhite,
            this.tsbBlack,
            this.toolStripSeparator1,
            this.tsbSquere,
            this.tsbCircle,
            this.tsbFreehand,
            this.tsbPolygon,
            this.tsbPen,
            this.toolStripLabel1,
            this.tsbPenSize,
            this.toolStripLabel2,
            this.tsbcmbRatio});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(460, 26);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbUndo
            // 
            this.tsbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUndo.Image = ((System.Drawing.Image)(resources.GetObject("tsbUndo.Image")));
            this.tsbUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUndo.Name = "tsbUndo";
            this.tsbUndo.Size = new System.Drawing.Size(23, 23);
            this.tsbUndo.Text = "toolStripButton1";
            this.tsbUndo.Click += new System.EventHandler(this.tsbUndo_Click);
            // 
            // tsbRedo
            // 
            this.tsbRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRedo.Image = ((System.Drawing.Image)(resources.GetObject("tsbRedo.Image")));
            this.tsbRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRedo.Name = "tsbRedo";
            this.tsbRedo.Size = new System.Drawing.Size(23, 23);
            this.tsbRedo.Text = "toolStripButton2";
            this.tsbRedo.Click += new System.EventHandler(this.tsbRedo_Click);
            // 
            // tsbWhite
            // 
            this.tsbWhite.CheckOnClick = true;
            this.tsbWhite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbWhite.Image = ((System.Drawing.Image)(resources.GetObject("tsbWhite.Image")));
            this.tsbWhite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbWhite.Name = "tsbWhite";
            this.tsbWhite.Size = new System.Drawing.Size(24, 23);
            this.tsbWhite.Text = "白";
            this.tsbWhite.Click += new System.EventHandler(this.tsbWhite_Click);
            // 
            // tsbBlack
            // 
            this.tsbBlack.CheckOnClick = true;
            this.tsbBlack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbBlack.Image = ((System.Drawing.Image)(resources.GetObject("tsbBlack.Image")));
            this.tsbBlack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBlack.Name = "tsbBlack";
            this.tsbBlack.Size = new System.Drawing.Size(24, 23);
            this.tsbBlack.Text = "黒";
            this.tsbBlack.Click += new System.EventHandler(this.tsbBlack_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 26);
            // 
            // tsbSquere
            // 
            this.tsbSquere.CheckOnClick = true;
            this.tsbSquere.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbSquere.Image = ((System.Drawing.Image)(resources.GetObject("tsbSquere.Image")));
            this.tsbSquere.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSquere.Name = "tsbSquere";
            this.tsbSquere.Size = new System.Drawing.Size(24, 23);
            this.tsbSquere.Text = "□";
            this.tsbSquere.Click += new System.EventHandler(this.tsbSquere_Click);
            // 
            // tsbCircle
            // 
            this.tsbCircle.CheckOnClick = true;
            this.tsbCircle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCircle.Image = ((System.Drawing.Image)(resources.GetObject("tsbCircle.Image")));
            this.tsbCircle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCircle.Name = "tsbCircle";
            this.tsbCircle.Size = new System.Drawing.Size(24, 23);
            this.tsbCircle.Text = "○";
            this.tsbCircle.Click += new System.EventHandler(this.tsbCircle_Click);
            // 
            // tsbFreehand
            // 
            this.tsbFreehand.CheckOnClick = true;
            this.tsbFreehand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbFreehand.Image = ((System.Drawing.Image)(resources.GetObject("tsbFreehand.Image")));
            this.tsbFreehand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFreehand.Name = "tsbFreehand";
            this.tsbFreehand.Size = new System.Drawing.Size(24, 23);
            this.tsbFreehand.Text = "～";
            this.tsbFreehand.Click += new System.EventHandler(this.tsbFreehand_Click);
            // 
            // tsbPolygon
            // 
            this.tsbPolygon.CheckOnClick = true;
            this.tsbPolygon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbPolygon.Image = ((System.Drawing.Image)(resources.GetObject("tsbPolygon.Image")));
            this.tsbPolygon.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPolygon.Name = "tsbPolygon";
            this.tsbPolygon.Size = new System.Drawing.Size(23, 23);
            this.tsbPolygon.Text = "∑";
            this.tsbPolygon.Click += new System.EventHandler(this.tsbPolygon_Click);
            // 
            // tsbPen
            // 
            this.tsbPen.CheckOnClick = true;
            this.tsbPen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbPen.Image = ((System.Drawing.Image)(resources.GetObject("tsbPen.Image")));
            this.tsbPen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPen.Name = "tsbPen";
            this.tsbPen.Size = new System.Drawing.Size(23, 23);
            this.tsbPen.Text = "P";
            this.tsbPen.Click += new System.EventHandler(this.tsbPen_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(0, 23);
            // 
            // tsbPenSize
            // 
            this.tsbPenSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsbPenSize.DropDownWidth = 75;
            this.tsbPenSize.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.tsbPenSize.Name = "tsbPenSize";
            this.tsbPenSize.Size = new System.Drawing.Size(75, 26);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(32, 23);
            this.toolStripLabel2.Text = "倍率";
            // 
            // tsbcmbRatio
            // 
            this.tsbcmbRatio.DropDownWidth = 75;
            this.tsbcmbRatio.Items.AddRange(new object[] {
            "1200%",
            "800%",
            "400%",
            "300%",
            "200%",
            "100%",
            "66%",
            "50%",
            "33%",
            "10%"});
            this.tsbcmbRatio.Name = "tsbcmbRatio";
            this.tsbcmbRatio.Size = new System.Drawing.Size(80, 26);
            this.tsbcmbRatio.SelectedIndexChanged += new System.EventHandler(this.tsbcmbRatio_SelectedIndexChanged);
            this.tsbcmbRatio.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tsbcmbRatio_KeyDown);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.AliceBlue;
            this.panel1.Controls.Add(this.ipbBinary);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 26);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(460, 274);
            this.panel1.TabIndex = 6;
            // 
            // ipbBinary
            // 
            this.ipbBinary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ipbBinary.Image = null;
            this.ipbBinary.ImageScale = 1;
            this.ipbBinary.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            this.ipbBinary.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ipbBinary.Location = new System.Drawing.Point(0, 0);
            this.ipbBinary.Name = "ipbBinary";
            this.ipbBinary.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            this.ipbBinary.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(255)))));
            this.ipbBinary.SelectType = iUtility.iEnum.SelectType.Arrow;
            this.ipbBinary.Size = new System.Drawing.Size(460, 274);
            this.ipbBinary.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            this.ipbBinary.TabIndex = 0;
            this.ipbBinary.ZoomMode = mibeVio.iPictureBox.EmZoomMode.Normal;
            this.ipbBinary.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ipbBinary_MouseDown);
            this.ipbBinary.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ipbBinary_MouseMove);
            this.ipbBinary.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ipbBinary_MouseUp);
            // 
            // BinaryImageEditer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "BinaryImageEditer";
            this.Size = new System.Drawing.Size(460, 300);
            this.Load += new System.EventHandler(this.BinaryImageEditer_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

        private Panel panel1;
        private ToolStrip toolStrip1;
        /// <summary>
        /// The picture box that shows the image and draws selections; all three mouse handlers are
        /// attached to it.
        /// </summary>
        private iPictureBox ipbBinary;
        private ToolStripButton tsbWhite;
        private ToolStripButton tsbBlack;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbSquere;
        private ToolStripButton tsbCircle;
        private ToolStripButton tsbFreehand;
        private ToolStripButton tsbPen;
        private ToolStripLabel toolStripLabel1;
        /// <summary>
        /// Pen width in pixels, chosen from fixed items "1" to "10".
        /// </summary>
        private ToolStripComboBox tsbPenSize;
        /// <summary>
        /// Zoom box; items are percentages, and typed numbers are handled on Enter.
        /// </summary>
        private ToolStripComboBox tsbcmbRatio;
        private ToolStripLabel toolStripLabel2;
        private ToolStripButton tsbUndo;
        private ToolStripButton tsbRedo;
        private ToolStripButton tsbPolygon;

        private void tsbRiset_Click(object sender, EventArgs e)
        {
            // Going through the Image setter displays the current working bitmap and makes
            // m_OriginalBmp a fresh copy of it.
            this.Image = m_OriginalBmp;
        }
    }
}
