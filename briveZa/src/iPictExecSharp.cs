/*
 * Runs a sharpening dialog. It filters a work image and shows the input, the sharpened output and,
 * in Binary or Outline mode, an editable black-and-white mask, each on its own tab, while
 * companion tool windows send parameter changes back. Load picks a filter from the exec types and
 * builds the first output and threshold mask. After that, DataChange, DataTypeChange,
 * OutlineDataChange and BinaryCompute each rebuild an image and end in OutputImageUpdate or
 * BinaryImageUpdate. Mouse and Enter-key handlers paint into m_binaryOutImage and keep bitmap
 * snapshots on undo and redo stacks. Window bounds, docking and zoom are restored from application
 * settings in Load and saved in FormClosing.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using iFilter;
using mibeVio;
using iUtility;

namespace briveZa
{
    /// <summary>
    /// 画像修正用GUIクラス
    /// </summary>
    public class iPictExecSharp : System.Windows.Forms.Form
    {
        /// <summary>
        /// Keeps a fixed list of a TabControl's pages so single pages can be hidden and shown again
        /// without losing them or their order.
        /// </summary>
        public class TabPageManager
        {
            /// <summary>
            /// Pairs a page with its wanted visibility, so the page object is kept even while it is
            /// out of the control.
            /// </summary>
            private class TabPageInfo
            {
                public System.Windows.Forms.TabPage TabPage;
                public bool Visible;
                public TabPageInfo(System.Windows.Forms.TabPage page, bool v)
                {
                    TabPage = page;
                    Visible = v; // visible
                }
            }
            /// <summary>
            /// Holds one entry per page, in the order the pages had when the manager was built;
            /// indexes into this array are those original positions.
            /// </summary>
            private TabPageInfo[] _tabPageInfos;
            private System.Windows.Forms.TabControl _tabControl;
            /// <summary>
            /// Takes a snapshot of every page now in crl and marks each one visible, so the manager
            /// must be built after the pages have been added.
            /// </summary>
            public TabPageManager(System.Windows.Forms.TabControl crl)
            {
                _tabControl = crl;
                _tabPageInfos = new TabPageInfo[_tabControl.TabPages.Count];

                for (int i = 0; i < _tabControl.TabPages.Count; i++)
                {
                    _tabPageInfos[i] = new TabPageInfo(_tabControl.TabPages[i], true);
                }
            }

            /// <summary>
            /// index is the page's original position, not its current one. With pages A, B, C and B
            /// hidden, C is still index 2.
            /// </summary>
            public void ChangeTabPageVisible(int index, bool v)
            {
                // Returning when nothing changes avoids clearing and rebuilding the tab strip for
                // nothing.
                if (_tabPageInfos[index].Visible == v)
                    return;
                _tabPageInfos[index].Visible = v;

                // The pages are cleared and re-added from the array, so visible pages come back in
                // their original order. Layout is suspended so the rebuild is laid out once, at
                // ResumeLayout.
                _tabControl.SuspendLayout();
                _tabControl.TabPages.Clear();
                for (int i = 0; i < _tabPageInfos.Length; i++)
                {
                    if (_tabPageInfos[i].Visible)
                        _tabControl.TabPages.Add(_tabPageInfos[i].TabPage);
                }
                _tabControl.ResumeLayout();
            }
        }

        /// <summary>
        /// GUIフォーム定義
        /// </summary>
        //---------------------------------------------
        private const float allweight = 0.04F;  // 総合微調整

        /// <summary>
        /// Holds the current drawing tool for the binary tab; Load resets it through SetPenType.
        /// </summary>
        private iEnum.PenType m_PenType = iEnum.PenType.Squere;
        /// <summary>
        /// Holds the grey level written into all three colour channels of painted pixels: 255 for
        /// white and 0 for black, as set by SetPenColor.
        /// </summary>
        private byte m_PenColor = (byte)(0xFF);
        /// <summary>
        /// Set when the pen passes over a fully transparent pixel, so the next opaque point starts
        /// a new stroke instead of joining across the gap.
        /// </summary>
        private bool m_alpha;
        // 矩形描画中
        private bool bMouse = false;

        /// <summary>
        /// Hold the drag start and end in image coordinates; BinaryMouseUp compares them to ignore
        /// a click that did not move.
        /// </summary>
        private Point ptStart = new Point(0, 0);
        private Point ptEnd = new Point(0, 0);
        private Point ptTemp = new Point(0, 0);
        private Point ptFHPosOld = new Point(0, 0);
        /// <summary>
        /// Holds the last pen position in image coordinates; BinaryMouseMove joins or stamps from
        /// it and updates it on each step.
        /// </summary>
        private Point ptPenPosOld = new Point(0, 0);
        private List<Point> ptList = new List<Point>();

        /// <summary>
        /// Hold bitmap snapshots of ipbBinaryImage. SetUndo pushes a copy before each edit and
        /// clears m_redo, and Undo and Redo move the current picture between the two stacks.
        /// </summary>
        private Stack<Bitmap> m_undo = new Stack<Bitmap>();
        private Stack<Bitmap> m_redo = new Stack<Bitmap>();

        /// <summary>
        /// These companion forms and m_outlineForm are created in Load and owned by this form. At
        /// most one of them is shown at a time, chosen by the selected tab.
        /// </summary>
        private iPictExecToolForm m_toolForm = null;
        private iPictExecBinaryForm m_binaryForm = null;
        /// <summary>
        /// Local copies of the saved settings, read in Load; the saved tool-window size is applied
        /// to all three companion forms.
        /// </summary>
        Point m_ExecWindowPosition = new Point(0, 0);
        Size m_ExecWindowSize = new Size(0, 0);
        Point m_ExecToolWindowPosition = new Point(0, 0);
        Size m_ExecToolWindowSize = new Size(0, 0);
        /// <summary>
        /// Hold the normal-state bounds while the form is maximized or minimized; WndProc uses them
        /// to restore the window, and FormClosing saves them in place of the maximized bounds.
        /// </summary>
        Point m_RestoreExecWindowPosition = new Point(0, 0);
        Size m_RestoreExecWindowSize = new Size(0, 0);
        /// <summary>
        /// A saved scale index of -1 means the scale was typed by hand, so m_ExecWindowScaleText is
        /// restored instead of a list item.
        /// </summary>
        int m_ExecWindowScaleIndex = -1;
        String m_ExecWindowScaleText = "";

        //---------------------------------------------
        public bool m_bBlack = true;

        iPictExecOutlineForm m_outlineForm = null;

        /// <summary>
        /// m_inputImage is SelectImage of the work image and mask, m_outputImage is the filter
        /// result, and m_outputVisibleImage is the masked image that OutputImage returns.
        /// </summary>
        iImage m_inputImage = null;
        iImage m_workImage = null;
        iImage m_maskImage = null;
        iImage m_outlineImage = null;
        iImage m_outputImage = null;
        iImage m_outputVisibleImage = null;
        /// <summary>
        /// Hold the threshold result from CreateThresholdRange and its RGB copy. Painting and undo
        /// act on m_binaryOutImage, while the pixel loops take their bounds from m_binaryImage.
        /// </summary>
        iImage m_binaryImage = null;
        iImage m_binaryOutImage = null;
        /// <summary>
        /// Vertical offset added to the Y position of docked companion forms when the main form
        /// moves or resizes.
        /// </summary>
        public int m_dockDef = 0;
        /// <summary>
        /// When true, the companion forms stick to the main form's right edge. WndProc turns it off
        /// while the form is maximized or minimized and keeps the earlier value in m_oldDocking.
        /// </summary>
        public bool m_docking = false;
        bool m_ExecWindowDocking = true;
        bool m_oldDocking = false;
        /// <summary>
        /// Set in FormClosing before the companion forms are closed.
        /// </summary>
        public bool m_close = false;

        /// <summary>
        /// m_filter is the main filter for the chosen sharp type, and m_filterOutline is a
        /// grey-image filter of the same family used only in Outline mode. Both stay null for
        /// Unsharp.
        /// </summary>
        iFilterBase m_filter = null;
        iFilterBase m_filterOutline = null;

        /// <summary>
        /// The constructor replaces this array with running sums of the given radii.
        /// </summary>
        public int[] m_radius = new int[] { 0, 0, 0, 0 };
        /// <summary>
        /// The weights and sigma are passed unchanged to each filter's Create in Load.
        /// </summary>
        public float[] m_weight = new float[] { 0.12F, 0.08F, 0.04F, 0.04F };
        public float m_sigma = 4.0f;

        /// <summary>
        /// 1 means the form was last closed maximized; the value is read from the settings and
        /// saved back to them.
        /// </summary>
        int m_ExecWindowMode = 0;
        iEnum.PictFamilyType m_FamilyType;
        /// <summary>
        /// bType chooses the binary mode and which tab and companion form exist, and sharpType
        /// chooses the filter class and the m_alphas row.
        /// </summary>
        iPictExecTypes m_ExecTypes;

        // 拡縮率コンボボックスで確定済み
        private bool m_ScaleLeave = false;

        // アルファ値
        public int[][] m_alphas =
        {
            new int[] {   0,    0,    0,   50,   50,   50,   50,  100,  100,  100 },
            new int[] {   0,    0,    0,   50,   50,   50,   50,  100,  100,  100 },
            new int[] {   0,    0,    0,   50,   50,   50,   50,  100,  100,  100 },
            new int[] {   0,    0,    0,   50,   50,   50,   50,  100,  100,  100 },
            new int[] {   0,    0,    0,   50,   50,   50,   50,  100,  100,  100 },
            new int[] {   0,   50,   50,   50,  100,  100,  100,    0,    0,    0 },
            new int[] {   0,   50,   50,   50,  100,  100,  100,    0,    0,    0 }
        };

        // コンストラクタ
        public iPictExecSharp(iImage workImage, iImage maskImage, int[] radius, iPictExecTypes extypes)
        {
            // Must run first, because every line after it uses the designer-created controls.
            InitializeComponent();

            // The binary tab is kept only for Binary and Outline. Its drawing tools stay hidden
            // until that tab is selected.
            if (extypes.bType == iEnum.PictBinaryType.Binary ||
                extypes.bType == iEnum.PictBinaryType.Outline)
            {
                BinaryToolVisible(false);
            }
            else
            {
                // Removing the tab leaves only Input (index 0) and Output (index 1), so the
                // branches keyed on index 2 never run in the other modes.
                tbcMain.Controls.Remove(tbpBinary);
            }

            m_workImage = workImage;
            m_maskImage = maskImage;
            // Set here so the pen code can test the input's alpha; Load replaces all three images
            // when workImage is null.
            m_inputImage = iImageBase.SelectImage(m_workImage, m_maskImage);
            m_ExecTypes = extypes;

            // Entry j holds radius[0] + ... + radius[j]. The loop stops before the last index,
            // which keeps 0, so radius {2,3,4,5} gives {2,5,9,0}.
            m_radius = new int[radius.Length];
            for (int j = 0; j < m_radius.Length - 1; j++)
            {
                m_radius[j] = 0;
                for (int i = 0; i < j + 1; i++)
                {
                    m_radius[j] += radius[i]; // 積算半径を作る
                }
            }

            // Both binary boxes fill the tab and overlap. Only ipbBinaryImage starts visible, and
            // ProcessKeyPreview swaps the two while Shift is held.
            ipbBinaryImage.Dock = DockStyle.Fill;
            ipbBinaryOriginal.Dock = DockStyle.Fill;
            ipbBinaryImage.Visible = true;
            ipbBinaryOriginal.Visible = false;

        }

        /// <summary>
        /// 最終的な余白除去の工程
        /// </summary>
        public iImage MurginCut() { return null; }

        // 2値画像編集用ツールの表示切替
        private void BinaryToolVisible(bool visible)
        {
            // Hides or shows only the binary editing buttons; OK, Cancel and Copy are left as they
            // are.
            tsbUndo.Visible = visible;
            tsbRedo.Visible = visible;
            tsbWhite.Visible = visible;
            tsbBlack.Visible = visible;
            tsbSquere.Visible = visible;
            tsbCircle.Visible = visible;
            tsbLariat.Visible = visible;
            tsbPolygon.Visible = visible;
            tsbPen.Visible = visible;
            tsbPenSize.Visible = visible;
        }

        // 元に戻す用の画像を保存
        private void SetUndo(Bitmap bmp)
        {
            // Clones again so the stack owns its own snapshot. Any new edit drops the redo
            // history, and the buttons are resynced.
            m_undo.Push((Bitmap)bmp.Clone());
            m_redo.Clear();
            UndoRedoEnable();
        }

        public void Undo()
        {
            // Precondition: m_undo is not empty. The Undo button is enabled only while it is not,
            // through UndoRedoEnable.
            Bitmap current = new Bitmap(ipbBinaryImage.Image);
            m_redo.Push(current);
            Bitmap previous = m_undo.Pop();
            // m_binaryOutImage is rebuilt from the snapshot so that later painting continues from
            // the restored picture.
            m_binaryOutImage = new iImage(previous);
            ipbBinaryImage.Image = previous;
        }

        public void Redo()
        {
            // Works like Undo with the two stacks swapped, and needs a non-empty m_redo.
            Bitmap current = new Bitmap(ipbBinaryImage.Image);
            m_undo.Push(current);
            Bitmap next = m_redo.Pop();
            m_binaryOutImage = new iImage(next);
            ipbBinaryImage.Image = next;
        }

        public void UndoRedoEnable()
        {
            // Called after every push or pop so the buttons match the stack counts.
            tsbUndo.Enabled = (m_undo.Count > 0);
            tsbRedo.Enabled = (m_redo.Count > 0);
        }

        // ペンの色を設定
        private void SetPenColor(iEnum.PenColor penColor)
        {
            // The two colour buttons are kept mutually exclusive here, because CheckOnClick alone
            // would let both be checked.
            if (penColor == iEnum.PenColor.White)
            {
                m_PenColor = 255;
                tsbWhite.Checked = true;
                tsbBlack.Checked = false;
            }
            else
            {
                m_PenColor = 0;
                tsbWhite.Checked = false;
                tsbBlack.Checked = true;
            }
        }

        // ペンの種類を設定
        private void SetPenType(iEnum.PenType penType)
        {
            // Clears every tool button and checks only the chosen one. Both binary boxes get the
            // same selection type, so a selection works on whichever box is visible.
            m_PenType = penType;
            tsbSquere.Checked = false;
            tsbCircle.Checked = false;
            tsbLariat.Checked = false;
            tsbPen.Checked = false;
            tsbPolygon.Checked = false;

            switch (penType)
            {
                case iEnum.PenType.Squere:
                    tsbSquere.Checked = true;
                    ipbBinaryImage.SelectType = iEnum.SelectType.Squere;
                    ipbBinaryOriginal.SelectType = iEnum.SelectType.Squere;
                    break;
                case iEnum.PenType.Circle:
                    tsbCircle.Checked = true;
                    ipbBinaryImage.SelectType = iEnum.SelectType.Circle;
                    ipbBinaryOriginal.SelectType = iEnum.SelectType.Circle;
                    break;
                case iEnum.PenType.Lariat:
                    tsbLariat.Checked = true;
                    ipbBinaryImage.SelectType = iEnum.SelectType.Lariat;
                    ipbBinaryOriginal.SelectType = iEnum.SelectType.Lariat;
                    break;
                case iEnum.PenType.Polygon:
                    tsbPolygon.Checked = true;
                    ipbBinaryImage.SelectType = iEnum.SelectType.Polygon;
                    ipbBinaryOriginal.SelectType = iEnum.SelectType.Polygon;
                    break;
                // Pen, and any value not listed above, maps to the Arrow selection type.
                default:
                    tsbPen.Checked = true;
                    ipbBinaryImage.SelectType = iEnum.SelectType.Arrow;
                    ipbBinaryOriginal.SelectType = iEnum.SelectType.Arrow;
                    break;
            }
        }

        private void BinaryMouseDown(object sender, MouseEventArgs e)
        {
            iPictureBox ipb = (iPictureBox)sender;
            // Mouse positions are converted to image pixels, so zoom and scrolling do not change
            // where edits land.
            Point pt = ipb.Screen2ImagePos(e.X, e.Y);

            // For the pen, the snapshot is taken once at the start of the stroke, so one Undo
            // removes the whole stroke.
            if (m_PenType == iEnum.PenType.Pen)
            {
                SetUndo(new Bitmap(ipbBinaryImage.Image));
            }

            ptStart.X = pt.X;
            ptStart.Y = pt.Y;
            ptPenPosOld.X = pt.X;
            ptPenPosOld.Y = pt.Y;
            // Turns on painting in BinaryMouseMove until the button is released.
            bMouse = true;
        }

        // 選択範囲をペンの色で塗りつぶす
        private void KeyDownEnter(object sender)
        {
            // Fills the selection on the given box with the pen colour. It serves the Polygon
            // tool, whose BinaryMouseUp does no fill, and any selection still left on the box. The
            // snapshot is pushed before the null check.
            iPictureBox ipb = (iPictureBox)sender;
            SetUndo(new Bitmap(ipbBinaryImage.Image));

            // Pixels whose mask colour channels are all 0 count as selected and are painted. The
            // loop bounds come from m_binaryImage, which is the same size as m_binaryOutImage.
            iImage mask = ipb.GetMaskImage();
            if (mask != null)
            {
                for (int y = 0; y < m_binaryImage.Height; y++)
                {
                    for (int x = 0; x < m_binaryImage.Width; x++)
                    {
                        if (mask[x, y, 0] == 0 && mask[x, y, 1] == 0 && mask[x, y, 2] == 0)
                        {
                            m_binaryOutImage[x, y, 0] = m_PenColor;
                            m_binaryOutImage[x, y, 1] = m_PenColor;
                            m_binaryOutImage[x, y, 2] = m_PenColor;
                        }
                    }
                }
                // The selection is cleared and the box is redrawn from the updated image, and then
                // the mixed view is refreshed.
                ipb.SelectClear();
                ipbBinaryImage.Image = m_binaryOutImage.GetBitmap();
            }
            BinaryImageUpdate();
        }

        private void BinaryMouseUp(object sender, MouseEventArgs e)
        {
            iPictureBox ipb = (iPictureBox)sender;
            Point pt = ipb.Screen2ImagePos(e.X, e.Y);
            ptEnd.X = pt.X;
            ptEnd.Y = pt.Y;

            iImage mask = null;
            bMouse = false;

            // Shape tools fill their selection on release. Polygon falls through with a null mask,
            // so only the mixed view is refreshed and the fill waits for Enter; Pen and any other
            // tool return.
            if (m_PenType == iEnum.PenType.Squere ||
                m_PenType == iEnum.PenType.Circle ||
                m_PenType == iEnum.PenType.Lariat)
            {
                // 移動なしは無視
                if (ptStart.X == ptEnd.X && ptStart.Y == ptEnd.Y)
                    return;

                // The snapshot is taken before the mask is read, so Undo restores the picture as
                // it was before this fill.
                SetUndo(new Bitmap(ipbBinaryImage.Image));
                mask = ipb.GetMaskImage();
            }
            else if (m_PenType != iEnum.PenType.Polygon)
            {
                return;
            }

            if (mask != null)
            {
                for (int y = 0; y < m_binaryImage.Height; y++)
                {
                    for (int x = 0; x < m_binaryImage.Width; x++)
                    {
                        if (mask[x, y, 0] == 0 && mask[x, y, 1] == 0 && mask[x, y, 2] == 0)
                        {
                            m_binaryOutImage[x, y, 0] = m_PenColor;
                            m_binaryOutImage[x, y, 1] = m_PenColor;
                            m_binaryOutImage[x, y, 2] = m_PenColor;
                        }
                    }
                }
                ipb.SelectClear();
                ipbBinaryImage.Image = m_binaryOutImage.GetBitmap();
            }
            BinaryImageUpdate();
        }

        private void BinaryMouseMove(object sender, MouseEventArgs e)
        {
            iPictureBox ipb = (iPictureBox)sender;
            // Painting happens only with the Pen tool while the button is held down.
            if (!bMouse || m_PenType != iEnum.PenType.Pen)
                return;

            Point pt = ipb.Screen2ImagePos(e.X, e.Y);
            // Points outside the bitmap are dropped, so dragging off the image paints nothing.
            if (pt.X < 0 || pt.X >= ipbBinaryImage.Image.Width ||
                pt.Y < 0 || pt.Y >= ipbBinaryImage.Image.Height)
                return;

            // 透明部分には描かない
            Bitmap current = new Bitmap(ipbBinaryImage.Image);
            // The alpha is read from the picture currently shown, so transparent areas of the
            // binary bitmap are skipped.
            Color col = current.GetPixel(pt.X, pt.Y);
            if (col.A == 0)
            {
                m_alpha = true;
                return;
            }
            // The first opaque point after a transparent one only becomes the new start point, so
            // no line is drawn across the transparent gap.
            if (m_alpha)
            {
                ptPenPosOld.X = pt.X;
                ptPenPosOld.Y = pt.Y;
                m_alpha = false;
                return;
            }

            // tsbPenSize is a drop-down list of "1" to "10", so the parse always gets one of those
            // values.
            int penSize = int.Parse(tsbPenSize.Text);
            // A jump larger than the pen size on either axis is bridged with a GDI+ line from the
            // last point. With a 5-pixel pen, a move from (10,10) to (20,12) draws a line, while a
            // move to (13,12) stamps a square.
            if (Math.Abs(ptPenPosOld.X - pt.X) > penSize || Math.Abs(ptPenPosOld.Y - pt.Y) > penSize)
            {
                // 離れている場合は線で結ぶ
                Bitmap bmp = m_binaryOutImage.GetBitmap();
                using (Graphics g = Graphics.FromImage(bmp))
                using (Pen pen = new Pen(Color.FromArgb(255, m_PenColor, m_PenColor, m_PenColor), penSize))
                {
                    g.DrawLine(pen, ptPenPosOld, new Point(pt.X, pt.Y));
                }
                // The drawn bitmap is wrapped back into m_binaryOutImage so later stamps and fills
                // see the line.
                m_binaryOutImage = new iImage(bmp);
            }
            else
            {
                // Stamps a square of side 2*half+1 centred on the point, so size 1 gives 1×1 and
                // sizes 4 and 5 both give 5×5. Pixels outside the image, and pixels where channel
                // 3 of the input image is 0, are left alone.
                int half = penSize / 2;
                for (int y = pt.Y - half; y < pt.Y + half + 1; y++)
                {
                    for (int x = pt.X - half; x < pt.X + half + 1; x++)
                    {
                        if (x < m_binaryImage.Width && y < m_binaryImage.Height &&
                            x >= 0 && y >= 0 && m_inputImage[x, y, 3] != 0)
                        {
                            m_binaryOutImage[x, y, 0] = m_PenColor;
                            m_binaryOutImage[x, y, 1] = m_PenColor;
                            m_binaryOutImage[x, y, 2] = m_PenColor;
                        }
                    }
                }
            }

            // Remembered for the next move, so the next jump test measures from this point.
            ptPenPosOld.X = pt.X;
            ptPenPosOld.Y = pt.Y;
            ipbBinaryImage.Image = m_binaryOutImage.GetBitmap();
            BinaryImageUpdate();
        }

        // 初期化時呼び出し
        private void iPictExecSharp_Load(object sender, System.EventArgs e)
        {
            // 設定ファイルの読み込み
            m_ExecWindowMode = Properties.Settings.Default.ExecWindowMode;
            // These are the values FormClosing saved last time. An all-zero size means nothing has
            // been saved yet.
            m_ExecWindowDocking = Properties.Settings.Default.ExecWindowDocking;
            m_ExecWindowPosition = Properties.Settings.Default.ExecWindowPosition;
            m_ExecWindowSize = Properties.Settings.Default.ExecWindowSize;
            m_ExecToolWindowPosition = Properties.Settings.Default.ExecToolWindowPosition;
            m_ExecToolWindowSize = Properties.Settings.Default.ExecToolWindowSize;
            m_ExecWindowScaleIndex = Properties.Settings.Default.ExecWindowScaleIndex;
            m_ExecWindowScaleText = Properties.Settings.Default.ExecWindowScaleText;
            // The pen size starts at "1". Setting tscbScale.SelectedIndex raises
            // tscbScale_SelectedIndexChanged, which already applies the scale; the code below
            // applies it once more.
            tsbPenSize.SelectedIndex = 0;
            if (m_ExecWindowScaleIndex != -1)
                tscbScale.SelectedIndex = m_ExecWindowScaleIndex;
            else
                tscbScale.Text = m_ExecWindowScaleText;

            // 一度キーを入力して有効な数字かチェック
            double scale;
            // On success, the text held a number, now clamped to 1–2400% and turned into a factor
            // (150% gives 1.5). Otherwise only the exact text "Fit" switches the boxes to fit
            // mode.
            if (StringCheckScale(out scale) == true)
            {
                // 拡大、縮小を固定値に変更
                ipbInputImage.ImageScale = scale;
                ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                ipbBinaryImage.ImageScale = scale;
                ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                ipbBinaryOriginal.ImageScale = scale;
                ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Normal;
                ipbOutputImage.ImageScale = scale;
                ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
            }
            else
            {
                if (tscbScale.Text.CompareTo("Fit") == 0)
                {
                    ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                }
            }

            // ウィンドウフォームの作成
            if ((m_ExecWindowSize.Width == 0) && (m_ExecWindowSize.Height == 0))
            {
                // 規定値を入れる
                m_docking = true;

                // With no saved size, defaults are used: docking is on and each companion form is
                // made as tall as this form.
                m_toolForm = new iPictExecToolForm(this);
                m_toolForm.Size = new Size(m_toolForm.Size.Width, Size.Height);
                m_toolForm.ShowInTaskbar = false;
                m_binaryForm = new iPictExecBinaryForm(this);
                m_binaryForm.Size = new Size(m_binaryForm.Size.Width, Size.Height);
                m_binaryForm.ShowInTaskbar = false;
                m_outlineForm = new iPictExecOutlineForm(this);
                m_outlineForm.Size = new Size(m_outlineForm.Size.Width, Size.Height);
                m_outlineForm.ShowInTaskbar = false;

                // 画面中央表示
                Rectangle screen = Screen.PrimaryScreen.Bounds;
                // Centres the main form and tool form together. On a 1920-wide screen with widths
                // 800 and 300, the main form's X is 960 − 550 = 410, and the companion forms sit
                // at its right edge.
                Location = new Point(screen.Width / 2 - (this.Width + m_toolForm.Width) / 2, screen.Height / 2 - this.Height / 2);
                m_toolForm.Location = new Point(Location.X + Size.Width, Location.Y);
                m_binaryForm.Location = new Point(Location.X + Size.Width, Location.Y);
                m_outlineForm.Location = new Point(Location.X + Size.Width, Location.Y);
            }
            else
            {
                // With saved bounds, the companion forms take the saved tool-window size and
                // docking comes from the settings.
                m_docking = m_ExecWindowDocking;

                m_toolForm = new iPictExecToolForm(this);
                m_toolForm.Size = m_ExecToolWindowSize;
                m_toolForm.ShowInTaskbar = false;
                m_binaryForm = new iPictExecBinaryForm(this);
                m_binaryForm.Size = m_ExecToolWindowSize;
                m_binaryForm.ShowInTaskbar = false;
                m_outlineForm = new iPictExecOutlineForm(this);
                m_outlineForm.Size = m_ExecToolWindowSize;
                m_outlineForm.ShowInTaskbar = false;

                Rectangle screen = Screen.PrimaryScreen.Bounds;
                // A saved position more than one window width left of the screen, or past its
                // right edge, is reset to 0 so the form stays reachable; the same test is applied
                // to Y.
                if ((m_ExecWindowPosition.X < -m_ExecWindowSize.Width) || (m_ExecWindowPosition.X > screen.Width))
                    m_ExecWindowPosition.X = 0;
                if ((m_ExecWindowPosition.Y < -m_ExecWindowSize.Height) || (m_ExecWindowPosition.Y > screen.Height))
                    m_ExecWindowPosition.Y = 0;
                Location = m_ExecWindowPosition;
                Size = m_ExecWindowSize;

                // If the form was closed maximized, the saved bounds are its normal bounds, so
                // they are kept as restore bounds for WndProc and FormClosing.
                if (m_ExecWindowMode == 1)
                {
                    WindowState = FormWindowState.Maximized;
                    m_RestoreExecWindowPosition = m_ExecWindowPosition;
                    m_RestoreExecWindowSize = m_ExecWindowSize;
                }
                else
                {
                    WindowState = FormWindowState.Normal;
                }

                // Docked forms follow the right edge; undocked forms take the saved position,
                // clamped the same way as the main form.
                if (m_docking)
                {
                    m_toolForm.Location = new Point(Location.X + Size.Width, Location.Y);
                    m_binaryForm.Location = new Point(Location.X + Size.Width, Location.Y);
                    m_outlineForm.Location = new Point(Location.X + Size.Width, Location.Y);
                }
                else
                {
                    if ((m_ExecToolWindowPosition.X < -m_ExecToolWindowSize.Width) || (m_ExecToolWindowPosition.X > screen.Width))
                        m_ExecToolWindowPosition.X = 0;
                    if ((m_ExecToolWindowPosition.Y < -m_ExecToolWindowSize.Height) || (m_ExecToolWindowPosition.Y > screen.Height))
                        m_ExecToolWindowPosition.Y = 0;
                    m_toolForm.Location = m_ExecToolWindowPosition;
                    m_binaryForm.Location = m_ExecToolWindowPosition;
                    m_outlineForm.Location = m_ExecToolWindowPosition;
                }

            }

            // Without a work image, the bitmap in the input box becomes the input, and a
            // same-sized mask filled with 0 is made.
            if (m_workImage == null)
            {
                m_inputImage = new iImage(new Bitmap(ipbInputImage.Image));
                m_workImage = m_inputImage.Clone();
                m_maskImage = new iImage(m_workImage.Width, m_workImage.Height);
                m_maskImage.Fill(0);
            }
            
            // ウィンドウ個別定義
            switch (m_ExecTypes.sharpType)
            {
                //-------------------------------------------------------------
                case iEnum.PictSharpType.SG:        /** ガウスシャープ */
                    // Each sharp type picks a filter class and a tool-form layout. Unsharp leaves
                    // m_filter null, so no output is built and the tab stays on Input.
                    m_filter = new iFilterGauss(m_ExecTypes.iType, iEnum.InterfaceType.Type1);
                    CreateForm("シャープ", m_ExecTypes, iEnum.InterfaceType.Type1);
                    break;

                //-------------------------------------------------------------
                case iEnum.PictSharpType.PF:        /** 平均シャープ */
                case iEnum.PictSharpType.SC:
                case iEnum.PictSharpType.SD:
                case iEnum.PictSharpType.SN:
                    m_filter = new iFilterAverage(m_ExecTypes.iType, iEnum.InterfaceType.Type1);
                    CreateForm("シャープ", m_ExecTypes, iEnum.InterfaceType.Type1);
                    break;

                //-------------------------------------------------------------
                case iEnum.PictSharpType.PA:        /** 平均シャープ　インテグラル版 */
                case iEnum.PictSharpType.SF:
                    m_filter = new iFilterIntegral(m_ExecTypes.iType, iEnum.InterfaceType.Type2);
                    CreateForm("シャープ", m_ExecTypes, iEnum.InterfaceType.Type2);
                    break;

                //-------------------------------------------------------------
                case iEnum.PictSharpType.Unsharp:   /** アンシャープマスク */
                    break;
            }

            // Outline mode needs a second filter of the same family that works on grey images; its
            // result is the source of the outline.
            if (m_ExecTypes.bType == iEnum.PictBinaryType.Outline)
            {
                switch (m_ExecTypes.sharpType)
                {
                    case iEnum.PictSharpType.Unsharp: break;
                    case iEnum.PictSharpType.SG:      m_filterOutline = new iFilterGauss(iEnum.ImageType.Gray, iEnum.InterfaceType.Type1);  break;
                    case iEnum.PictSharpType.PF:
                    case iEnum.PictSharpType.SC:
                    case iEnum.PictSharpType.SD:
                    case iEnum.PictSharpType.SN:      m_filterOutline = new iFilterAverage(iEnum.ImageType.Gray, iEnum.InterfaceType.Type1);  break;
                    case iEnum.PictSharpType.PA:
                    case iEnum.PictSharpType.SF:      m_filterOutline = new iFilterIntegral(iEnum.ImageType.Gray, iEnum.InterfaceType.Type2); break;
                }
            }

            // Any failure while the images are built is caught and reported once, and Load then
            // goes on to the BeginInvoke call.
            try
            {
                if (m_filter != null)
                {
                    // 出力画像を作る
                    int alphasIndex = (int)m_ExecTypes.sharpType;
                    // The m_alphas row is picked by casting sharpType to int, so each sharp type
                    // that gets a filter must have a value from 0 to 6. The whole row goes to
                    // Create.
                    m_filter.Create(m_workImage, m_alphas[alphasIndex], m_radius, m_weight, m_sigma);
                    m_outputImage = m_filter.GetImage();
                    // The filter result goes through SelectImage with the mask before it is shown,
                    // the same way m_inputImage was built.
                    m_outputImage = iImageBase.SelectImage(m_outputImage, m_maskImage);

                    ipbInputImage.Image = m_inputImage.GetBitmap();
                    Bitmap bmp = m_outputImage.GetBitmap();
                    ipbOutputImage.Image = bmp;

                    // 最後白黒画像を作る
                    //---------------------------------------------
                    if (m_ExecTypes.bType == iEnum.PictBinaryType.Binary)
                    {
                        // The first threshold limits, 10 and 100, fill the same parameters that
                        // BinaryCompute later takes from the tool window.
                        ipbBinaryOriginal.Image = bmp;

                        // 2値化
                        m_binaryImage = iImageUtils.CreateThresholdRange(m_inputImage, 10, 100, 0);
                        m_binaryOutImage = iImageUtils.Gray2Rgb(m_binaryImage);
                        ipbBinaryImage.Image = m_binaryImage.GetBitmap();
                    }
                    else if (m_ExecTypes.bType == iEnum.PictBinaryType.Outline)
                    {
                        // 輪郭出力
                        //---------------------------------------------
                        m_filterOutline.Create(m_workImage, m_alphas[alphasIndex], m_radius, m_weight, m_sigma);
                        // In Outline mode the threshold works on channel 0 of the grey filter's
                        // result instead of on the input image.
                        ipbBinaryOriginal.Image = bmp;

                        // 輪郭を作る
                        m_outlineImage = m_filterOutline.GetImage().GetOneColorImage(0);

                        // 2値化
                        m_binaryImage = iImageUtils.CreateThresholdRange(m_outlineImage, 10, 100, 0);
                        m_binaryOutImage = iImageUtils.Gray2Rgb(m_binaryImage);
                        ipbBinaryImage.Image = m_binaryImage.GetBitmap();
                    }

                    // Resets the pen to black squares and syncs the undo buttons with the empty
                    // stacks.
                    SetPenColor(iEnum.PenColor.Black);
                    SetPenType(iEnum.PenType.Squere);
                    UndoRedoEnable();

                    // Index 1 is the Output tab. Changing to it raises
                    // tbcMain_SelectedIndexChanged, which shows the tool form.
                    tbcMain.SelectedIndex = 1;
                }
            }
            catch
            {
                System.Console.WriteLine("iPictExecSharp::iPictExecSharp_Load 例外エラー");
                MessageBox.Show("イメージ構築に失敗しました。アプリケーションの再起動をお願いします。", "Error");
            }
            // Mono disables every other window once the modal loop starts, the tool window too: enable it again then
            BeginInvoke((MethodInvoker)delegate { foreach (Form f in OwnedForms) { f.Enabled = false; f.Enabled = true; } });
        }

        /// <summary>
        /// MouseDown、MouseMove、MouseUpイベント後に呼び出す関数
        /// </summary>
        /// <param name="pt">マウスイベントで取得したpoint情報</param>
        public void FormMoving(Point pt)
        {
            // Passes the same point to all three companion forms, hidden ones included.
            m_toolForm.FormMoving(pt);
            m_binaryForm.FormMoving(pt);
            m_outlineForm.FormMoving(pt);
        }

        // フォームが移動したとき呼び出された
        private void iPictExecSharp_Move(object sender, System.EventArgs e)
        {
            // The null check covers Move events raised before Load has created the companion
            // forms; docked forms are kept at the right edge, offset by m_dockDef.
            if ((m_toolForm != null) && (m_docking == true))
            {
                m_toolForm.Location = new Point(Location.X + Size.Width, Location.Y + m_dockDef);
                m_binaryForm.Location = new Point(Location.X + Size.Width, Location.Y + m_dockDef);
                m_outlineForm.Location = new Point(Location.X + Size.Width, Location.Y + m_dockDef);
            }
        }

        // フォームがリサイズされたとき呼び出された
        private void iPictExecSharp_Resize(object sender, System.EventArgs e)
        {
            // Works like the Move handler, so a resize keeps docked companion forms attached to
            // the new right edge.
            if ((m_toolForm != null) && (m_docking == true))
            {
                m_toolForm.Location = new Point(Location.X + Size.Width, Location.Y + m_dockDef);
                m_binaryForm.Location = new Point(Location.X + Size.Width, Location.Y + m_dockDef);
                m_outlineForm.Location = new Point(Location.X + Size.Width, Location.Y + m_dockDef);
            }
        }

        // フォームが閉じられたとき呼びだされた
        private void iPictExecSharp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While the form is maximized, the normal bounds saved by WndProc or Load are stored,
            // so the next Load does not start at the maximized size.
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.ExecWindowMode = 1;
                Properties.Settings.Default.ExecWindowPosition = m_RestoreExecWindowPosition;
                Properties.Settings.Default.ExecWindowSize = m_RestoreExecWindowSize;
            }
            else
            {
                Properties.Settings.Default.ExecWindowMode = 0;
                Properties.Settings.Default.ExecWindowPosition = Location;
                Properties.Settings.Default.ExecWindowSize = Size;
            }
            Properties.Settings.Default.ExecWindowDocking = m_docking;
            // Only m_toolForm's bounds are saved, and Load applies that size and position to all
            // three companion forms.
            Properties.Settings.Default.ExecToolWindowPosition = m_toolForm.Location;
            Properties.Settings.Default.ExecToolWindowSize = m_toolForm.Size;
            Properties.Settings.Default.ExecWindowScaleIndex = tscbScale.SelectedIndex;
            Properties.Settings.Default.ExecWindowScaleText = tscbScale.Text;
            Properties.Settings.Default.Save();

            // m_close is set before the companion forms are closed.
            e.Cancel = false;
            m_close = true;
            m_toolForm.Close();
            m_binaryForm.Close();
            m_outlineForm.Close();
        }

        private void CreateForm(string title, iPictExecTypes exTypes, iEnum.InterfaceType interfaceType)
        {
            // Sets the caption and lets the tool form build its controls for the interface type;
            // it is called only from Load, after m_toolForm exists.
            this.Text = title;
            m_toolForm.CreateForm(exTypes, interfaceType);
        }

        public void DataSet(iEnum.DataNo no, int value)
        {
            // Passes a value to the filter without rebuilding any image, and does nothing when
            // there is no filter.
            if (m_filter != null)
            {
                m_filter.DataSet((int)no, value);
            }
        }

        public void DataChange(iEnum.DataNo no, int value)
        {
            try
            {
                // Unlike DataSet, this makes the filter return a rebuilt image, which is then
                // masked and shown.
                m_outputImage = m_filter.DataChange((int)no, value);

                // 出力
                OutputImageUpdate();
            }
            catch
            {
                System.Console.WriteLine("iPictExecSharp::DataChange 例外エラー");
                MessageBox.Show("イメージ構築に失敗しました。アプリケーションの再起動をお願いします。", "Error");
            }
        }

        public void OutlineDataChange(iEnum.DataNo no, int value, int min, int max)
        {
            // The outline is rebuilt from the grey filter and thresholded again with the tool
            // window's min and max, which replaces any hand edits.
            m_outlineImage = m_filterOutline.DataChange((int)no, value);
            BinaryCompute(min, max);
        }

        public void OutputImageUpdate()
        {
            try
            {
                // ここで白黒のデータとシャープネス画像をミックス
                if ((m_ExecTypes.bType == iEnum.PictBinaryType.Binary) ||
                    (m_ExecTypes.bType == iEnum.PictBinaryType.Outline))
                {
                    // In Binary and Outline modes, the shown output mixes the edited mask, the
                    // input and the filtered output, with 128 and the m_bBlack flag (1 or 0)
                    // passed on. The masked result is what OutputImage returns.
                    int bBinary = (m_bBlack == true) ? 1 : 0;
                    iImage sharpMixImage = iImageUtils.CreateMixedImage(m_binaryOutImage, m_inputImage, m_outputImage, 128, bBinary);
                    m_outputVisibleImage = iImageBase.SelectImage(sharpMixImage, m_maskImage);
                    ipbOutputImage.Image = m_outputVisibleImage.GetBitmap();
                }
                else
                {
                    m_outputVisibleImage = iImageBase.SelectImage(m_outputImage, m_maskImage);
                    ipbOutputImage.Image = m_outputVisibleImage.GetBitmap();
                }
            }
            catch
            {
                System.Console.WriteLine("iPictExecSharp::OutputImageUpdate 例外エラー");
                MessageBox.Show("イメージ構築に失敗しました。アプリケーションの再起動をお願いします。", "Error");
            }
        }

        /// <summary>
        /// Builds the same mix as OutputImageUpdate but shows it in ipbBinaryOriginal, the box that
        /// Shift reveals on the binary tab; it also overwrites m_outputVisibleImage.
        /// </summary>
        public void BinaryImageUpdate()
        {
            try
            {
                // ここで白黒のデータとシャープネス画像をミックス
                if ((m_ExecTypes.bType == iEnum.PictBinaryType.Binary) ||
                    (m_ExecTypes.bType == iEnum.PictBinaryType.Outline))
                {
                    int bBinary = (m_bBlack == true) ? 1 : 0;
                    iImage sharpMixImage = iImageUtils.CreateMixedImage(m_binaryOutImage, m_inputImage, m_outputImage, 128, bBinary);
                    m_outputVisibleImage = iImageBase.SelectImage(sharpMixImage, m_maskImage);
                    ipbBinaryOriginal.Image = m_outputVisibleImage.GetBitmap();
                }
                else
                {
                    m_outputVisibleImage = iImageBase.SelectImage(m_outputImage, m_maskImage);
                    ipbBinaryOriginal.Image = m_outputVisibleImage.GetBitmap();
                }
            }
            catch
            {
                System.Console.WriteLine("iPictExecSharp::BinaryImageUpdate 例外エラー");
                MessageBox.Show("イメージ構築に失敗しました。アプリケーションの再起動をお願いします。", "Error");
            }
        }


        public void DataTypeChange(iEnum.DataType dataType)
        {
            try
            {
                // The filter switches data type and returns a rebuilt image, which is then masked
                // and shown.
                m_outputImage = m_filter.SetDataType(dataType);

                // 出力
                OutputImageUpdate();
            }
            catch
            {
                System.Console.WriteLine("iPictExecSharp::DataTypeChange 例外エラー");
                MessageBox.Show("イメージ構築に失敗しました。アプリケーションの再起動をお願いします。", "Error");
            }
        }

        public iImage OutputImage
        {
            // Returns whichever image OutputImageUpdate or BinaryImageUpdate built last, and null
            // until one of them has run.
            get { return m_outputVisibleImage; }
        }

        public iEnum.PictFamilyType FamilyType
        {
            get { return m_FamilyType; }
        }

        public iPictExecTypes ExecTypes
        {
            get { return m_ExecTypes; }
        }

        /// <summary>
        /// OKボタン
        /// </summary>
        private void tsbOK_Click(object sender, System.EventArgs e)
        {
            EndFixed(true);
        }

        /// <summary>
        /// Cancelボタン
        /// </summary>
        private void tsbCancel_Click(object sender, System.EventArgs e)
        {
            EndFixed(false);
        }

        // 編集終了
        public void EndFixed(bool okcancel)
        {
            // OK yields DialogResult.OK only when an output image is shown; Cancel sets no result
            // here before Close.
            if (okcancel)
            {
                if (ipbOutputImage.Image != null)
                    DialogResult = DialogResult.OK;
                else
                    DialogResult = DialogResult.Cancel;
            }
            Close();
        }

        private void iPictExecSharp_MouseEnter(object sender, System.EventArgs e)
        {
        }

        private void pcInputImage_MouseEnter(object sender, System.EventArgs e)
        {
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Index 2 is the binary tab, which exists only in Binary and Outline modes.
            if (tbcMain.SelectedIndex == 2)
            {
                // Holding Shift swaps the two overlapping binary-tab boxes, showing
                // ipbBinaryOriginal while the key is down. This is skipped while the binary tool
                // window has ShiftLock set.
                if (m.WParam == (IntPtr)Keys.ShiftKey)
                {
                    if (m_binaryForm.ShiftLock == false)
                    {
                        if (m.Msg == iWM.KEYDOWN)
                        {
                            ipbBinaryOriginal.Visible = true;
                            ipbBinaryImage.Visible = false;
                        }
                        else if (m.Msg == iWM.KEYUP)
                        {
                            ipbBinaryOriginal.Visible = false;
                            ipbBinaryImage.Visible = true;
                        }
                    }
                }

                // Enter fills the selection of whichever binary box is visible, using the current
                // pen colour.
                if (m.WParam == (IntPtr)Keys.Enter && m.Msg == iWM.KEYDOWN)
                {
                    KeyDownEnter(ipbBinaryOriginal.Visible ? ipbBinaryOriginal : ipbBinaryImage);
                }
            }
            // The message always goes on to the base handling, so keys still reach the focused
            // control.
            return base.ProcessKeyPreview(ref m);
        }

        // 最大化、最小化、元に戻す時のドッキング状態の保存と復帰
        protected override void WndProc(ref Message m)
        {
            const int WM_SYSCOMMAND = 0x0112;
            const int SC_MINIMIZE = 0xF020;
            const int SC_MAXIMIZE = 0xF030;
            const int SC_RESTORE = 0xF120;

            if (m.Msg == WM_SYSCOMMAND)
            {
                // The low four bits of the system command are masked off, because Windows uses
                // them internally, leaving the plain SC_ value.
                switch (m.WParam.ToInt32() & 0xFFF0)
                {
                    // Before maximizing, the docking state and normal bounds are saved, and
                    // docking is turned off so the companion forms do not follow the maximized
                    // window.
                    case SC_MAXIMIZE:
                        m_oldDocking = m_docking;
                        m_docking = false;
                        m_RestoreExecWindowPosition = Location;
                        m_RestoreExecWindowSize = Size;
                        break;

                    case SC_MINIMIZE:
                        // Minimizing from the maximized state keeps the bounds saved at maximize
                        // instead of storing the maximized bounds.
                        if (WindowState != FormWindowState.Maximized)
                        {
                            m_oldDocking = m_docking;
                            m_docking = false;
                            m_RestoreExecWindowPosition = Location;
                            m_RestoreExecWindowSize = Size;
                        }
                        break;

                    case SC_RESTORE:
                        // Docking is restored before the base restore, so the Move and Resize it
                        // causes place the companion forms; the saved bounds are then applied once
                        // the window is back in its normal state.
                        m_docking = m_oldDocking;
                        base.WndProc(ref m);
                        Location = m_RestoreExecWindowPosition;
                        Size = m_RestoreExecWindowSize;
                        return;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// クリップボードにデータをコピー
        /// </summary>
        private void tsbCopy_Click(object sender, System.EventArgs e)
        {
            ClipboardCopy();
        }

        /// <summary>
        /// クリップボードにデータをコピーメニュー
        /// </summary>
        private void tsmenuCopy_Click(object sender, System.EventArgs e)
        {
            ClipboardCopy();
        }

        public void ClipboardCopy()
        {
            iPictureBox ipb = null;
            // Index 0 copies the input, index 1 the output, and any other index the edited binary
            // image.
            switch(tbcMain.SelectedIndex)
            {
                case 0:  ipb = ipbInputImage;  break;
                case 1:  ipb = ipbOutputImage; break;
                default: ipb = ipbBinaryImage; break;
            }

            if (ipb.Image != null)
            {
                // 画像の取得
                System.Drawing.Image image = ipb.Image;

                if (image == null) return;

                // png用のフォーマット
                MemoryStream imagePng = new MemoryStream();
                // The PNG copy keeps transparency for programs that read that format.
                image.Save(imagePng, ImageFormat.Png);

                // Bitmap用データオブジェクトを作る。
                DataObject data = new DataObject();

                // Bitmap画像をアルファを黒背景に変更してコピー
                //----------------------------------------------------

                // 黒い背景色を下地にして書き込む
                Bitmap image2 = new Bitmap(image);
                // The plain bitmap copy is drawn over black, so transparent pixels show as black
                // in programs that read only that format.
                Bitmap bitmap = new Bitmap(image2.Width, image2.Height, PixelFormat.Format32bppArgb);
                Graphics g = Graphics.FromImage(bitmap);
                try
                {
                    g.FillRectangle(Brushes.Black, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                    g.DrawImage(image2, 0, 0);

                    // Bitmap用データにビットマップ画像を格納
                    data.SetData(DataFormats.Bitmap, bitmap);

                    // png形式のデータを格納
                    data.SetData("PNG", imagePng);

                    // クリップボードに書き込み
                    iClipboard.SetDataObject(data);
                }
                finally
                {
                    if (g != null)
                        (g).Dispose();
                }
            }
        }

        // 選択されたページが変わったとき
        private void tbcMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing is done when no tab is selected.
            if (tbcMain.SelectedTab == null)
                return;

            int x, y;
            // Matched by tab text from InitializeComponent, so renaming a tab page changes which
            // branch runs.
            switch (tbcMain.SelectedTab.Text)
            {
                case "BinaryImage":
                    m_toolForm.Hide();
                    // Binary mode uses m_binaryForm and Outline uses m_outlineForm, and only one
                    // of them is shown.
                    if (m_ExecTypes.bType == iEnum.PictBinaryType.Binary)
                    {
                        m_outlineForm.Hide();
                        m_binaryForm.Show(this);
                        // A form more than its own width left of the screen, or higher than −20,
                        // is moved back to 0 on that axis so it can be reached after it is shown.
                        if (m_binaryForm.Location.X < -(m_binaryForm.Size.Width))
                            x = 0;
                        else
                            x = m_binaryForm.Location.X;
                        if (m_binaryForm.Location.Y < -20)
                            y = 0;
                        else
                            y = m_binaryForm.Location.Y;
                        m_binaryForm.Location = new Point(x, y);
                    }
                    else if (m_ExecTypes.bType == iEnum.PictBinaryType.Outline)
                    {
                        m_outlineForm.Show(this);
                        m_binaryForm.Hide();
                        if (m_outlineForm.Location.X < -(m_outlineForm.Size.Width))
                            x = 0;
                        else
                            x = m_outlineForm.Location.X;
                        if (m_outlineForm.Location.Y < -20)
                            y = 0;
                        else
                            y = m_outlineForm.Location.Y;
                        m_outlineForm.Location = new Point(x, y);
                    }
                    // The binary buttons are shown and the mixed view is refreshed so it matches
                    // the current mask.
                    BinaryToolVisible(true);
                    BinaryImageUpdate();
                    ipbBinaryImage.Focus();
                    break;

                case "OutputImage":
                    // The output tab shows the parameter tool form, clamped the same way, and
                    // hides the binary tools.
                    m_toolForm.Show(this);
                    m_binaryForm.Hide();
                    m_outlineForm.Hide();
                    if (m_toolForm.Location.X < -(m_toolForm.Size.Width))
                        x = 0;
                    else
                        x = m_toolForm.Location.X;
                    if (m_toolForm.Location.Y < -20)
                        y = 0;
                    else
                        y = m_toolForm.Location.Y;
                    m_toolForm.Location = new Point(x, y);
                    BinaryToolVisible(false);
                    OutputImageUpdate();
                    ipbOutputImage.Focus();
                    break;

                default:
                    m_toolForm.Hide();
                    m_binaryForm.Hide();
                    m_outlineForm.Hide();
                    BinaryToolVisible(false);
                    ipbInputImage.Focus();
                    break;
            }
            // Runs for every tab, so the output view is rebuilt after each tab change, twice on
            // the Output tab.
            OutputImageUpdate();
        }

        private void tsbUndo_Click(object sender, EventArgs e)
        {
            // The pop comes first; then the button state and the mixed view are updated, and the
            // view reads the m_binaryOutImage that Undo set.
            Undo();
            UndoRedoEnable();
            BinaryImageUpdate();
        }

        private void tsbRedo_Click(object sender, EventArgs e)
        {
            Redo();
            UndoRedoEnable();
            BinaryImageUpdate();
        }

        private void tsbWhite_Click(object sender, EventArgs e)
        {
            SetPenColor(iEnum.PenColor.White);
        }

        private void tsbBlack_Click(object sender, EventArgs e)
        {
            SetPenColor(iEnum.PenColor.Black);
        }

        private void tsbSquere_Click(object sender, EventArgs e)
        {
            SetPenType(iEnum.PenType.Squere);
        }

        private void tsbCircle_Click(object sender, EventArgs e)
        {
            SetPenType(iEnum.PenType.Circle);
        }

        private void tsbLariat_Click(object sender, EventArgs e)
        {
            SetPenType(iEnum.PenType.Lariat);
        }

        private void tsbPolygon_Click(object sender, EventArgs e)
        {
            SetPenType(iEnum.PenType.Polygon);
        }

        private void tsbPen_Click(object sender, EventArgs e)
        {
            SetPenType(iEnum.PenType.Pen);
        }

        // しきい値範囲で2値画像を作り直す
        public void BinaryCompute(int min, int max)
        {
            // Nothing is thresholded without an input picture.
            if (ipbInputImage.Image == null)
                return;

            if (m_ExecTypes.bType == iEnum.PictBinaryType.Binary)
            {
                // Binary mode reads the bitmap shown in the input box rather than m_inputImage.
                iImage input = new iImage(new Bitmap(ipbInputImage.Image));
                m_binaryImage = iImageUtils.CreateThresholdRange(input, min, max, 0);
                m_binaryOutImage = iImageUtils.Gray2Rgb(m_binaryImage);
                // Shows the grey threshold result, while m_binaryOutImage holds its RGB copy for
                // painting.
                ipbBinaryImage.Image = m_binaryImage.GetBitmap();
            }
            else if (m_ExecTypes.bType == iEnum.PictBinaryType.Outline)
            {
                // Outline mode thresholds channel 0 of the latest outline set by
                // OutlineDataChange. In both modes, hand edits to the mask are replaced by the
                // fresh threshold result.
                iImage outline = m_outlineImage.GetOneColorImage(0);
                m_binaryImage = iImageUtils.CreateThresholdRange(outline, min, max, 0);
                m_binaryOutImage = iImageUtils.Gray2Rgb(m_binaryImage);
                ipbBinaryImage.Image = m_binaryImage.GetBitmap();
            }
            // Refreshes the mixed view so the new threshold shows at once.
            BinaryImageUpdate();
        }

        private void ipbBinary_MouseDown(object sender, MouseEventArgs e)
        {
            // Both binary boxes share the same handlers, and sender tells which box's selection is
            // used.
            BinaryMouseDown(sender, e);
        }

        private void ipbBinary_MouseUp(object sender, MouseEventArgs e)
        {
            BinaryMouseUp(sender, e);
        }

        private void ipbBinary_MouseMove(object sender, MouseEventArgs e)
        {
            BinaryMouseMove(sender, e);
        }

        private void ipbBinaryOriginal_MouseDown(object sender, MouseEventArgs e)
        {
            BinaryMouseDown(sender, e);
        }

        private void ipbBinaryOriginal_MouseUp(object sender, MouseEventArgs e)
        {
            BinaryMouseUp(sender, e);
        }

        private void ipbBinaryOriginal_MouseMove(object sender, MouseEventArgs e)
        {
            BinaryMouseMove(sender, e);
        }

        // 拡縮率が選択されたとき
        private void tscbScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            // scale is a factor, so "200%" gives 2.0.
            double scale = 0;
            if (StringCheckScale(out scale))
            {
                ipbInputImage.ImageScale = scale;
                ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                ipbBinaryImage.ImageScale = scale;
                ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                ipbBinaryOriginal.ImageScale = scale;
                ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Normal;
                ipbOutputImage.ImageScale = scale;
                ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                // Clearing ActiveControl takes focus off the combo box, and m_ScaleLeave makes the
                // Leave that follows skip its own parse.
                m_ScaleLeave = true;
                this.ActiveControl = null;
            }
            else if (tscbScale.Text.CompareTo("Fit") == 0)
            {
                ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Fit;
                ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                m_ScaleLeave = true;
                this.ActiveControl = null;
            }
        }

        // 拡縮率の文字列を数値に変換 (1%～2400%に制限)
        private bool StringCheckScale(out double scale)
        {
            string text = tscbScale.Text;
            // Digits are required, so "Fit" and empty text return false without the text being
            // changed.
            text = text.Replace("%", "");

            Match match = Regex.Match(text, "[0-9]");
            if (!match.Success)
            {
                scale = 0;
                return false;
            }

            double parsed;
            // Parsed with NumberStyles.Any and the current culture, then made positive and
            // clamped. "-150" gives 150% and 1.5, "3000" gives 2400% and 24, and "0.5" gives 1%
            // and 0.01. The text is rewritten with "%".
            if (double.TryParse(text, NumberStyles.Any, null, out parsed))
            {
                scale = parsed;
                scale = Math.Abs(scale);
                if (scale > 2400)
                    scale = 2400;
                else if (scale < 1)
                    scale = 1;

                tscbScale.Text = scale.ToString() + "%";
                scale = scale / 100;
                return true;
            }

            // Text that has a digit but does not parse, such as "12a", is cleared.
            scale = 0;
            tscbScale.Text = "";
            return false;
        }

        // 拡縮率が入力されたとき
        private void tscbScale_KeyDown(object sender, KeyEventArgs e)
        {
            // Runs on every key, but the scale is applied only on Return.
            iPictUtil.NumberCheck(e);

            if (e.KeyCode == Keys.Return)
            {
                double scale = 0;
                if (StringCheckScale(out scale))
                {
                    ipbInputImage.ImageScale = scale;
                    ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    ipbBinaryImage.ImageScale = scale;
                    ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    ipbBinaryOriginal.ImageScale = scale;
                    ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    ipbOutputImage.ImageScale = scale;
                    ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                }
                else if (tscbScale.Text.CompareTo("Fit") == 0)
                {
                    ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                }
            }
        }

        // 拡縮率からフォーカスが外れたとき
        private void tscbScale_Leave(object sender, EventArgs e)
        {
            // Uses up the flag set by tscbScale_SelectedIndexChanged so a value just applied is
            // not applied again; the next Leave parses normally.
            if (m_ScaleLeave)
            {
                m_ScaleLeave = false;
                return;
            }

            double scale = 0;
            if (StringCheckScale(out scale))
            {
                ipbInputImage.ImageScale = scale;
                ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                ipbBinaryImage.ImageScale = scale;
                ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                ipbBinaryOriginal.ImageScale = scale;
                ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Normal;
                ipbOutputImage.ImageScale = scale;
                ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
            }
            else if (tscbScale.Text.CompareTo("Fit") == 0)
            {
                ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Fit;
                ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container before the base Form disposes itself and
            // its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the designer layout. Tabs are added as Input, Output and Binary, giving the
        /// indices 0, 1 and 2 used by Load, ClipboardCopy and ProcessKeyPreview, and their texts
        /// are what tbcMain_SelectedIndexChanged switches on. The two binary boxes get a fixed
        /// position and size here, which the constructor replaces with Fill docking. The scale list
        /// ends with "Fit", and tsbPenSize is a drop-down list of "1" to "10" that BinaryMouseMove
        /// parses.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(iPictExecSharp));
            this.ssMain = new System.Windows.Forms.StatusStrip();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.tscbScale = new System.Windows.Forms.ToolStripComboBox();
            this.pbExec = new System.Windows.Forms.ToolStripProgressBar();
            this.lblParcent = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuMainStrip = new System.Windows.Forms.MenuStrip();
            this.tsmenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbOK = new System.Windows.Forms.ToolStripButton();
            this.tsbCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUndo = new System.Windows.Forms.ToolStripButton();
            this.tsbRedo = new System.Windows.Forms.ToolStripButton();
            this.tsbWhite = new System.Windows.Forms.ToolStripButton();
            this.tsbBlack = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSquere = new System.Windows.Forms.ToolStripButton();
            this.tsbCircle = new System.Windows.Forms.ToolStripButton();
            this.tsbLariat = new System.Windows.Forms.ToolStripButton();
            this.tsbPolygon = new System.Windows.Forms.ToolStripButton();
            this.tsbPen = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsbPenSize = new System.Windows.Forms.ToolStripComboBox();
            this.tbcMain = new System.Windows.Forms.TabControl();
            this.tbpInput = new System.Windows.Forms.TabPage();
            this.ipbInputImage = new mibeVio.iPictureBox();
            this.tbpOutput = new System.Windows.Forms.TabPage();
            this.ipbOutputImage = new mibeVio.iPictureBox();
            this.tbpBinary = new System.Windows.Forms.TabPage();
            this.ipbBinaryImage = new mibeVio.iPictureBox();
            this.ipbBinaryOriginal = new mibeVio.iPictureBox();
            this.ssMain.SuspendLayout();
            this.menuMainStrip.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.tbcMain.SuspendLayout();
            this.tbpInput.SuspendLayout();
            this.tbpOutput.SuspendLayout();
            this.tbpBinary.SuspendLayout();
            this.SuspendLayout();
            // 
            // ssMain
            // 
            this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel4,
            this.tscbScale,
            this.pbExec,
            this.lblParcent});
            this.ssMain.Location = new System.Drawing.Point(0, 636);
            this.ssMain.Name = "ssMain";
            this.ssMain.Size = new System.Drawing.Size(784, 26);
            this.ssMain.TabIndex = 0;
            this.ssMain.Text = "statusStrip1";
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(44, 24);
            this.toolStripLabel4.Text = "拡縮率";
            // 
            // tscbScale
            // 
            this.tscbScale.DropDownWidth = 75;
            this.tscbScale.Items.AddRange(new object[] {
            "2400%",
            "1200%",
            "1000%",
            "800%",
            "600%",
            "500%",
            "400%",
            "300%",
            "200%",
            "100%",
            "80%",
            "60%",
            "50%",
            "40%",
            "30%",
            "20%",
            "10%",
            "5%",
            "Fit"});
            this.tscbScale.Name = "tscbScale";
            this.tscbScale.Size = new System.Drawing.Size(75, 26);
            this.tscbScale.ToolTipText = "拡縮率";
            this.tscbScale.SelectedIndexChanged += new System.EventHandler(this.tscbScale_SelectedIndexChanged);
            this.tscbScale.Leave += new System.EventHandler(this.tscbScale_Leave);
            this.tscbScale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tscbScale_KeyDown);
            // 
            // pbExec
            // 
            this.pbExec.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.pbExec.Name = "pbExec";
            this.pbExec.Size = new System.Drawing.Size(200, 20);
            this.pbExec.Value = 50;
            this.pbExec.Visible = false;
            // 
            // lblParcent
            // 
            this.lblParcent.Name = "lblParcent";
            this.lblParcent.Size = new System.Drawing.Size(27, 21);
            this.lblParcent.Text = "0%";
            this.lblParcent.Visible = false;
            // 
            // menuMainStrip
            // 
            this.menuMainStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmenuEdit});
            this.menuMainStrip.Location = new System.Drawing.Point(0, 0);
            this.menuMainStrip.Name = "menuMainStrip";
            this.menuMainStrip.Size = new System.Drawing.Size(784, 26);
            this.menuMainStrip.TabIndex = 7;
            this.menuMainStrip.Visible = false;
            // 
            // tsmenuEdit
            // 
            this.tsmenuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmenuCopy});
            this.tsmenuEdit.Name = "tsmenuEdit";
            this.tsmenuEdit.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.E;
            this.tsmenuEdit.Size = new System.Drawing.Size(61, 22);
            this.tsmenuEdit.Text = "編集(&E)";
            // 
            // tsmenuCopy
            // 
            this.tsmenuCopy.Name = "tsmenuCopy";
            this.tsmenuCopy.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.tsmenuCopy.Size = new System.Drawing.Size(273, 22);
            this.tsmenuCopy.Text = "クリップボードにコピー(&C)";
            this.tsmenuCopy.Click += new System.EventHandler(this.tsmenuCopy_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOK,
            this.tsbCancel,
            this.toolStripSeparator1,
            this.tsbCopy,
            this.toolStripSeparator2,
            this.tsbUndo,
            this.tsbRedo,
            this.tsbWhite,
            this.tsbBlack,
            this.toolStripSeparator3,
            this.tsbSquere,
            this.tsbCircle,
            this.tsbLariat,
            this.tsbPolygon,
            this.tsbPen,
            this.toolStripLabel1,
            this.tsbPenSize});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(784, 26);
            this.toolStrip2.TabIndex = 8;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tsbOK
            // 
            this.tsbOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbOK.Image = ((System.Drawing.Image)(resources.GetObject("tsbOK.Image")));
            this.tsbOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOK.Name = "tsbOK";
            this.tsbOK.Size = new System.Drawing.Size(29, 23);
            this.tsbOK.Text = "OK";
            this.tsbOK.Click += new System.EventHandler(this.tsbOK_Click);
            // 
            // tsbCancel
            // 
            this.tsbCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCancel.Image = ((System.Drawing.Image)(resources.GetObject("tsbCancel.Image")));
            this.tsbCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCancel.Name = "tsbCancel";
            this.tsbCancel.Size = new System.Drawing.Size(50, 23);
            this.tsbCancel.Text = "Cancel";
            this.tsbCancel.Click += new System.EventHandler(this.tsbCancel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 26);
            // 
            // tsbCopy
            // 
            this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsbCopy.Image")));
            this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopy.Name = "tsbCopy";
            this.tsbCopy.Size = new System.Drawing.Size(41, 23);
            this.tsbCopy.Text = "Copy";
            this.tsbCopy.Click += new System.EventHandler(this.tsbCopy_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 26);
            // 
            // tsbUndo
            // 
            this.tsbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUndo.Image = ((System.Drawing.Image)(resources.GetObject("tsbUndo.Image")));
            this.tsbUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUndo.Name = "tsbUndo";
            this.tsbUndo.Size = new System.Drawing.Size(23, 23);
            this.tsbUndo.Text = "toolStripButton1";
            this.tsbUndo.ToolTipText = "戻る";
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
            this.tsbRedo.ToolTipText = "進む";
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
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 26);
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
            // tsbLariat
            // 
            this.tsbLariat.CheckOnClick = true;
            this.tsbLariat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbLariat.Image = ((System.Drawing.Image)(resources.GetObject("tsbLariat.Image")));
            this.tsbLariat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLariat.Name = "tsbLariat";
            this.tsbLariat.Size = new System.Drawing.Size(24, 23);
            this.tsbLariat.Text = "～";
            this.tsbLariat.Click += new System.EventHandler(this.tsbLariat_Click);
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
            // tbcMain
            // 
            this.tbcMain.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tbcMain.Controls.Add(this.tbpInput);
            this.tbcMain.Controls.Add(this.tbpOutput);
            this.tbcMain.Controls.Add(this.tbpBinary);
            this.tbcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcMain.Location = new System.Drawing.Point(0, 26);
            this.tbcMain.Multiline = true;
            this.tbcMain.Name = "tbcMain";
            this.tbcMain.SelectedIndex = 0;
            this.tbcMain.Size = new System.Drawing.Size(784, 610);
            this.tbcMain.TabIndex = 9;
            this.tbcMain.SelectedIndexChanged += new System.EventHandler(this.tbcMain_SelectedIndexChanged);
            // 
            // tbpInput
            // 
            this.tbpInput.Controls.Add(this.ipbInputImage);
            this.tbpInput.Location = new System.Drawing.Point(4, 4);
            this.tbpInput.Name = "tbpInput";
            this.tbpInput.Padding = new System.Windows.Forms.Padding(3);
            this.tbpInput.Size = new System.Drawing.Size(776, 584);
            this.tbpInput.TabIndex = 0;
            this.tbpInput.Text = "InputImage";
            this.tbpInput.UseVisualStyleBackColor = true;
            // 
            // ipbInputImage
            // 
            this.ipbInputImage.BackColor = System.Drawing.Color.AliceBlue;
            this.ipbInputImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ipbInputImage.GrayScaleBtn = false;
            this.ipbInputImage.Histgram = false;
            this.ipbInputImage.Image = null;
            this.ipbInputImage.ImageScale = 1D;
            this.ipbInputImage.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            this.ipbInputImage.LineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            this.ipbInputImage.Location = new System.Drawing.Point(3, 3);
            this.ipbInputImage.Name = "ipbInputImage";
            this.ipbInputImage.OneImage = false;
            this.ipbInputImage.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            this.ipbInputImage.SelectColor = System.Drawing.Color.FromArgb(128, 100, 100, 255);
            this.ipbInputImage.SelectType = iUtility.iEnum.SelectType.Arrow;
            this.ipbInputImage.Size = new System.Drawing.Size(770, 578);
            this.ipbInputImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            this.ipbInputImage.TabIndex = 0;
            this.ipbInputImage.ZoomMode = mibeVio.iPictureBox.EmZoomMode.Normal;
            // 
            // tbpOutput
            // 
            this.tbpOutput.Controls.Add(this.ipbOutputImage);
            this.tbpOutput.Location = new System.Drawing.Point(4, 4);
            this.tbpOutput.Name = "tbpOutput";
            this.tbpOutput.Padding = new System.Windows.Forms.Padding(3);
            this.tbpOutput.Size = new System.Drawing.Size(776, 584);
            this.tbpOutput.TabIndex = 2;
            this.tbpOutput.Text = "OutputImage";
            this.tbpOutput.UseVisualStyleBackColor = true;
            // 
            // ipbOutputImage
            // 
            this.ipbOutputImage.BackColor = System.Drawing.Color.AliceBlue;
            this.ipbOutputImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ipbOutputImage.GrayScaleBtn = false;
            this.ipbOutputImage.Histgram = false;
            this.ipbOutputImage.Image = null;
            this.ipbOutputImage.ImageScale = 1D;
            this.ipbOutputImage.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            this.ipbOutputImage.LineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            this.ipbOutputImage.Location = new System.Drawing.Point(3, 3);
            this.ipbOutputImage.Name = "ipbOutputImage";
            this.ipbOutputImage.OneImage = false;
            this.ipbOutputImage.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            this.ipbOutputImage.SelectColor = System.Drawing.Color.FromArgb(128, 100, 100, 255);
            this.ipbOutputImage.SelectType = iUtility.iEnum.SelectType.Arrow;
            this.ipbOutputImage.Size = new System.Drawing.Size(770, 578);
            this.ipbOutputImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            this.ipbOutputImage.TabIndex = 1;
            this.ipbOutputImage.ZoomMode = mibeVio.iPictureBox.EmZoomMode.Normal;
            // 
            // tbpBinary
            // 
            this.tbpBinary.Controls.Add(this.ipbBinaryImage);
            this.tbpBinary.Controls.Add(this.ipbBinaryOriginal);
            this.tbpBinary.Location = new System.Drawing.Point(4, 4);
            this.tbpBinary.Name = "tbpBinary";
            this.tbpBinary.Padding = new System.Windows.Forms.Padding(3);
            this.tbpBinary.Size = new System.Drawing.Size(776, 584);
            this.tbpBinary.TabIndex = 1;
            this.tbpBinary.Text = "BinaryImage";
            this.tbpBinary.UseVisualStyleBackColor = true;
            // 
            // ipbBinaryImage
            // 
            this.ipbBinaryImage.BackColor = System.Drawing.Color.AliceBlue;
            this.ipbBinaryImage.GrayScaleBtn = false;
            this.ipbBinaryImage.Histgram = false;
            this.ipbBinaryImage.Image = null;
            this.ipbBinaryImage.ImageScale = 1D;
            this.ipbBinaryImage.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            this.ipbBinaryImage.LineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            this.ipbBinaryImage.Location = new System.Drawing.Point(40, 44);
            this.ipbBinaryImage.Name = "ipbBinaryImage";
            this.ipbBinaryImage.OneImage = false;
            this.ipbBinaryImage.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            this.ipbBinaryImage.SelectColor = System.Drawing.Color.FromArgb(128, 100, 100, 255);
            this.ipbBinaryImage.SelectType = iUtility.iEnum.SelectType.Arrow;
            this.ipbBinaryImage.Size = new System.Drawing.Size(599, 359);
            this.ipbBinaryImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            this.ipbBinaryImage.TabIndex = 1;
            this.ipbBinaryImage.ZoomMode = mibeVio.iPictureBox.EmZoomMode.Normal;
            this.ipbBinaryImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ipbBinary_MouseDown);
            this.ipbBinaryImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ipbBinary_MouseMove);
            this.ipbBinaryImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ipbBinary_MouseUp);
            // 
            // ipbBinaryOriginal
            // 
            this.ipbBinaryOriginal.BackColor = System.Drawing.Color.AliceBlue;
            this.ipbBinaryOriginal.GrayScaleBtn = false;
            this.ipbBinaryOriginal.Histgram = false;
            this.ipbBinaryOriginal.Image = null;
            this.ipbBinaryOriginal.ImageScale = 1D;
            this.ipbBinaryOriginal.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            this.ipbBinaryOriginal.LineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            this.ipbBinaryOriginal.Location = new System.Drawing.Point(121, 118);
            this.ipbBinaryOriginal.Name = "ipbBinaryOriginal";
            this.ipbBinaryOriginal.OneImage = false;
            this.ipbBinaryOriginal.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            this.ipbBinaryOriginal.SelectColor = System.Drawing.Color.FromArgb(128, 100, 100, 255);
            this.ipbBinaryOriginal.SelectType = iUtility.iEnum.SelectType.Arrow;
            this.ipbBinaryOriginal.Size = new System.Drawing.Size(599, 359);
            this.ipbBinaryOriginal.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            this.ipbBinaryOriginal.TabIndex = 2;
            this.ipbBinaryOriginal.ZoomMode = mibeVio.iPictureBox.EmZoomMode.Normal;
            this.ipbBinaryOriginal.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ipbBinaryOriginal_MouseDown);
            this.ipbBinaryOriginal.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ipbBinaryOriginal_MouseMove);
            this.ipbBinaryOriginal.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ipbBinaryOriginal_MouseUp);
            // 
            // iPictExecSharp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 662);
            this.Controls.Add(this.tbcMain);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.ssMain);
            this.Controls.Add(this.menuMainStrip);
            this.MainMenuStrip = this.menuMainStrip;
            this.MinimumSize = new System.Drawing.Size(480, 320);
            this.Name = "iPictExecSharp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "iPictExecSharp";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.iPictExecSharp_FormClosing);
            this.Load += new System.EventHandler(this.iPictExecSharp_Load);
            this.MouseEnter += new System.EventHandler(this.iPictExecSharp_MouseEnter);
            this.Move += new System.EventHandler(this.iPictExecSharp_Move);
            this.Resize += new System.EventHandler(this.iPictExecSharp_Resize);
            this.ssMain.ResumeLayout(false);
            this.ssMain.PerformLayout();
            this.menuMainStrip.ResumeLayout(false);
            this.menuMainStrip.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tbcMain.ResumeLayout(false);
            this.tbpInput.ResumeLayout(false);
            this.tbpOutput.ResumeLayout(false);
            this.tbpBinary.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.StatusStrip ssMain;
        private System.Windows.Forms.ToolStripProgressBar pbExec;
        private System.Windows.Forms.ToolStripStatusLabel lblParcent;
        private System.Windows.Forms.MenuStrip menuMainStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmenuEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmenuCopy;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton tsbOK;
        private System.Windows.Forms.ToolStripButton tsbCancel;
        private System.Windows.Forms.ToolStripButton tsbUndo;
        private System.Windows.Forms.ToolStripButton tsbRedo;
        private System.Windows.Forms.ToolStripButton tsbWhite;
        private System.Windows.Forms.ToolStripButton tsbBlack;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbSquere;
        private System.Windows.Forms.ToolStripButton tsbCircle;
        private System.Windows.Forms.ToolStripButton tsbLariat;
        private System.Windows.Forms.ToolStripButton tsbPolygon;
        private System.Windows.Forms.ToolStripButton tsbPen;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox tsbPenSize;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// tbcMain and both binary boxes are public fields, so code outside this form can reach
        /// them.
        /// </summary>
        public System.Windows.Forms.TabControl tbcMain;
        private System.Windows.Forms.TabPage tbpInput;
        private mibeVio.iPictureBox ipbInputImage;
        private System.Windows.Forms.TabPage tbpBinary;
        public mibeVio.iPictureBox ipbBinaryImage;
        private System.Windows.Forms.TabPage tbpOutput;
        private mibeVio.iPictureBox ipbOutputImage;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripComboBox tscbScale;
        public mibeVio.iPictureBox ipbBinaryOriginal;
        private System.Windows.Forms.ToolStripButton tsbCopy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    }
}
