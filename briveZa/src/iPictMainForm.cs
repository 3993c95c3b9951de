/*
 * Keeps the current picture in an iPictureBox and lets the user replace it from the clipboard,
 * from a screen capture, or from the result of a processing dialog. A screen capture builds a new
 * iPictSelectForm, copies the screen into its bitmap and shows it over the primary screen.
 * ClipCopy then cuts the chosen rectangle or ellipse out of that bitmap and makes it the picture.
 * ShowNextForm cuts a work image and mask from the picture and opens a modal dialog for the
 * requested family. On OK, PasteWorkImage draws the dialog's result back over the picture at the
 * rectangle it was cut from. The last shape chosen through SetSelectType is kept in m_captureType
 * and becomes the shape of the next capture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using iUtility;
using mibeVio;

namespace briveZa
{
    /// <summary>
    /// メインウィンドウ: 現在の画像を iPictureBox に持ち、処理ツール・選択ツール・色確認の各ウィンドウを所有する
    /// </summary>
    public class iPictMainForm : iStickParentWindow
    {
        private MenuStrip msMain;
        private ToolStripMenuItem tsmEdit;
        private ToolStripMenuItem tsmCopy;
        private ToolStripMenuItem tsmPaste;
        private ToolStripMenuItem tsmTool;
        /// <summary>
        /// Each click flips the Checked state, then shows or hides the tool box to match it.
        /// </summary>
        public ToolStripMenuItem tsmExec;
        public ToolStripMenuItem tsmCapture;
        private ToolStripMenuItem tsmScreenCapture;
        private iPictureBox ipbMain;

        /// <summary>
        /// These three windows are created once in the constructor and reused for the form's
        /// lifetime.
        /// </summary>
        private iPictExecToolbox m_execToolbox;
        private iPictCaptureToolbox m_captureToolbox;
        private iPictAllColorForm m_allColorForm;
        /// <summary>
        /// Stays null until the first screen capture, and a new one replaces it on each later
        /// capture. ClipCopy reads it without a null check, so a capture must come first.
        /// </summary>
        private iPictSelectForm m_selectForm;

        /// <summary>
        /// 画面キャプチャの選択範囲の色
        /// </summary>
        public Color m_SelectedColor = Color.FromArgb(128, 100, 100, 255);

        /// <summary>
        /// 選択ツールで最後に選んだ形(画面キャプチャの形になる)
        /// </summary>
        private iEnum.SelectType m_captureType = iEnum.SelectType.Squere;

        public iPictMainForm()
        {
            InitializeComponent();

            // Setting Owner keeps each tool window above the main form, and it is minimized along
            // with the main form.
            m_execToolbox = new iPictExecToolbox();
            m_execToolbox.Owner = this;
            m_captureToolbox = new iPictCaptureToolbox();
            m_captureToolbox.Owner = this;
            m_allColorForm = new iPictAllColorForm();
            m_allColorForm.Owner = this;
        }

        private void InitializeComponent()
        {
            msMain = new MenuStrip();
            tsmEdit = new ToolStripMenuItem("編集(&E)");
            tsmCopy = new ToolStripMenuItem("コピー(&C)", null, tsmCopy_Click, Keys.Control | Keys.C);
            tsmPaste = new ToolStripMenuItem("貼り付け(&V)", null, tsmPaste_Click, Keys.Control | Keys.V);
            tsmTool = new ToolStripMenuItem("ツール(&T)");
            tsmExec = new ToolStripMenuItem("処理ツール(&X)", null, tsmExec_Click);
            tsmCapture = new ToolStripMenuItem("選択ツール(&S)", null, tsmCapture_Click);
            tsmScreenCapture = new ToolStripMenuItem("画面キャプチャ(&P)", null, tsmScreenCapture_Click, Keys.Control | Keys.P);
            ipbMain = new iPictureBox();

            tsmEdit.DropDownItems.AddRange(new ToolStripItem[] { tsmCopy, tsmPaste });
            tsmTool.DropDownItems.AddRange(new ToolStripItem[] { tsmExec, tsmCapture, tsmScreenCapture });
            msMain.Items.AddRange(new ToolStripItem[] { tsmEdit, tsmTool });

            ipbMain.Dock = DockStyle.Fill;
            ipbMain.Name = "ipbMain";
            ipbMain.ZoomMode = iPictureBox.EmZoomMode.Normal;

            Controls.Add(ipbMain);
            Controls.Add(msMain);
            MainMenuStrip = msMain;
            ClientSize = new Size(800, 600);
            Name = "iPictMainForm";
            Text = "briveZa";
        }

        #region メニュー
        private void tsmCopy_Click(object sender, EventArgs e)
        {
            ClipboardCopy();
        }

        private void tsmPaste_Click(object sender, EventArgs e)
        {
            ClipboardPaste();
        }

        private void tsmExec_Click(object sender, EventArgs e)
        {
            tsmExec.Checked = !tsmExec.Checked;
            if (tsmExec.Checked) m_execToolbox.Show();
            else m_execToolbox.Hide();
        }

        private void tsmCapture_Click(object sender, EventArgs e)
        {
            tsmCapture.Checked = !tsmCapture.Checked;
            if (tsmCapture.Checked) m_captureToolbox.Show();
            else m_captureToolbox.Hide();
        }

        private void tsmScreenCapture_Click(object sender, EventArgs e)
        {
            // 前回の画面は隠れているだけなので捨ててから作り直す(Load で状態が初期化される)
            if (m_selectForm != null) m_selectForm.Dispose();
            // The capture shape comes from m_captureType. Selected_Arrow, Selected_Magnet and
            // Selected_Fuzzy never change that field, so after choosing one of them the next
            // capture still uses the last shape chosen before it.
            m_selectForm = new iPictSelectForm();
            m_selectForm.Owner = this;
            m_selectForm.SelectType = m_captureType;
            using (Graphics g = Graphics.FromImage(m_selectForm.PicBitmap))
            {
                // Source and destination both start at (0,0), so each bitmap pixel has the same
                // coordinates as the screen pixel it was copied from.
                g.CopyFromScreen(0, 0, 0, 0, m_selectForm.PicBitmap.Size);
            }
            m_selectForm.pictureBox1.Image = m_selectForm.PicBitmap;
            m_selectForm.StartPosition = FormStartPosition.Manual;
            m_selectForm.Bounds = Screen.PrimaryScreen.Bounds;
            m_selectForm.Show();
        }

        /// <summary>
        /// 所有するウィンドウは閉じると隠れるだけなので、終了時はフラグを立てて本当に閉じる。
        /// 所有されたウィンドウの FormClosing は自分の FormClosing より先に呼ばれるので、WM_CLOSE で立てる
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The flags are set before base.WndProc handles the message, because that handling is
            // what raises the owned windows' FormClosing.
            if (m.Msg == CLOSE)
            {
                m_execToolbox.m_closed = true;
                m_captureToolbox.m_closed = true;
                m_allColorForm.m_closed = true;
            }
            base.WndProc(ref m);
        }
        #endregion

        #region クリップボード
        public void ClipboardCopy()
        {
            ClipboardCopy(ipbMain.Image);
        }

        public void ClipboardPaste()
        {
            IDataObject data;
            try
            {
                // When reading the clipboard throws Win32Exception, a message box is shown and the
                // picture is left unchanged.
                data = iClipboard.GetDataObject();
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                MessageBox.Show(e.Message, "Error");
                return;
            }
            if (data == null) return;
            Image img = null;
            // "PNG" is tried first, and the Bitmap format is used only when PNG is absent. If
            // neither is present, img stays null and nothing changes.
            if (data.GetDataPresent("PNG"))
            {
                // The stream is not disposed, which Image.FromStream requires for as long as the
                // image is in use.
                img = Image.FromStream((MemoryStream)data.GetData("PNG"));
            }
            else if (data.GetDataPresent(DataFormats.Bitmap))
            {
                img = (Image)data.GetData(DataFormats.Bitmap);
            }
            if (img == null) return;
            // The selection is cleared before the picture is swapped, in the same order as
            // ClipCopy and the NewTab branch of ShowNextForm.
            ipbMain.SelectClear();
            ipbMain.Image = img;
        }
        #endregion

        #region 選択タイプ設定
        public void Selected_Arrow()
        {
            // Arrow bypasses SetSelectType, so it does not become a capture shape.
            ipbMain.Cursor = Cursors.Arrow;
            ipbMain.SelectType = iEnum.SelectType.Arrow;
        }

        public void Selected_Square()
        {
            SetSelectType(iEnum.SelectType.Squere);
        }

        public void Selected_Circle()
        {
            SetSelectType(iEnum.SelectType.Circle);
        }

        public void Selected_Polygon()
        {
            SetSelectType(iEnum.SelectType.Polygon);
        }

        public void Selected_Lariat()
        {
            SetSelectType(iEnum.SelectType.Lariat);
        }

        public void Selected_Magnet()
        {
            ipbMain.Cursor = Cursors.Cross;
            ipbMain.SelectType = iEnum.SelectType.Magnet;
        }

        public void Selected_Fuzzy()
        {
            ipbMain.Cursor = Cursors.Cross;
            ipbMain.SelectType = iEnum.SelectType.Fuzzy;
        }

        public void Selected_Reverse()
        {
            ipbMain.SetReverse();
        }

        public void CreatePolygon(int divide)
        {
            // A divide of zero or less is ignored.
            if (divide <= 0)
            {
                return;
            }
            ipbMain.SetDividePoint(divide);
        }

        public void SetFuzzyThresh(int thresh)
        {
            ipbMain.SetFuzzyThresh(thresh);
        }

        /// <summary>
        /// 画像の選択と、画面キャプチャの形の両方に使う形
        /// </summary>
        private void SetSelectType(iEnum.SelectType type)
        {
            m_captureType = type;
            ipbMain.Cursor = Cursors.Cross;
            ipbMain.SelectType = type;
        }
        #endregion

        #region 色確認
        /// <summary>
        /// 色確認ウィンドウは階調ファミリーを選んでいる間だけ表示する
        /// </summary>
        public void ShowAllColorForm(bool show)
        {
            if (show)
            {
                // Showing also depends on IsShow(). Hiding happens whenever the window is visible.
                if (m_allColorForm.IsShow()) m_allColorForm.Show(true);
            }
            else if (m_allColorForm.Visible)
            {
                m_allColorForm.Hide(true);
            }
        }

        /// <summary>
        /// 0:RGB 1:YCC 2:HSL_A 3:HSL_B で現在の画像を表示する
        /// </summary>
        public void ShowAllColorForm(int colorType)
        {
            if (ipbMain.Image == null) return;
            m_allColorForm.ColorType(colorType);
            m_allColorForm.AddImage(ipbMain.Image);
            m_allColorForm.Show(true);
        }
        #endregion

        #region 画面キャプチャ
        /// <summary>
        /// 矩形・円の選択範囲を現在の画像にする
        /// </summary>
        public void ClipCopy()
        {
            // Start and end are used as they are, without swapping. For example, start (50,40) and
            // end (10,80) give a width of -40, so ClipCopy copies nothing and only hides the
            // capture form.
            Point min = m_selectForm.StartPoint;
            Point max = m_selectForm.EndPoint;
            List<Point> points = null;
            if (m_selectForm.SelectType == iEnum.SelectType.Circle)
            {
                // 円は外接矩形に内接する楕円で切り抜く
                using (GraphicsPath path = new GraphicsPath())
                {
                    // Flatten turns the ellipse's Bézier curves into line segments, so PathPoints
                    // can serve as polygon vertices. Every other shape passes null, and a plain
                    // rectangle is copied.
                    path.AddEllipse(min.X, min.Y, max.X - min.X, max.Y - min.Y);
                    path.Flatten();
                    points = new List<Point>();
                    foreach (PointF p in path.PathPoints) points.Add(Point.Round(p));
                }
            }
            ClipCopy(min, max, points);
        }

        /// <summary>
        /// [min, max) の範囲を切り抜き、points があればその多角形の外を透明にして現在の画像にする
        /// </summary>
        public void ClipCopy(Point min, Point max, List<Point> points)
        {
            int width = max.X - min.X;
            int height = max.Y - min.Y;
            // For example, min (10,20) and max (110,70) give a 100×50 bitmap drawn from the source
            // rectangle (10,20,100,50). A width or height of zero or less skips the copy.
            if (width > 0 && height > 0)
            {
                Bitmap bmp = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // Fewer than three points cannot form a polygon, so the whole rectangle is
                    // copied. With a clip set, pixels outside the polygon are never drawn and keep
                    // the new ARGB bitmap's transparent start.
                    if (points != null && points.Count >= 3)
                    {
                        // Points are in capture coordinates and are shifted by min into the
                        // bitmap's own coordinates.
                        Point[] pts = points.ConvertAll(p => new Point(p.X - min.X, p.Y - min.Y)).ToArray();
                        using (GraphicsPath path = new GraphicsPath())
                        {
                            path.AddPolygon(pts);
                            // The clip region is built from the path when SetClip is called, so it
                            // still applies to DrawImage after the path is disposed.
                            g.SetClip(path);
                        }
                    }
                    g.DrawImage(m_selectForm.PicBitmap, new Rectangle(0, 0, width, height), new Rectangle(min.X, min.Y, width, height), GraphicsUnit.Pixel);
                }
                ipbMain.SelectClear();
                ipbMain.Image = bmp;
            }
            // The capture form is hidden whether or not anything was copied. The next screen
            // capture disposes it.
            m_selectForm.Hide();
        }
        #endregion

        #region 処理画面
        /// <summary>
        /// 選択範囲の作業画像とマスク(0 が選択)を切り出して処理画面を開き、OK ならその結果を切り出した位置へ戻す
        /// </summary>
        public void ShowNextForm(iPictExecTypes types)
        {
            if (ipbMain.Image == null) return;
            iImage work, mask;
            // rect is where the work image was cut from, and the result is pasted back there. The
            // Replace and SWARP cases overwrite both the work image and rect before opening their
            // dialogs.
            Rectangle rect = ipbMain.GetWorkImage(0, out work, out mask);
            iImage output = null;

            // output stays null when a dialog is cancelled, when the layer type is not CH, and on
            // the NewTab path. In those cases no paste happens. An unknown family returns before
            // any paste.
            switch (types.fType)
            {
                case iEnum.PictFamilyType.Layer:
                    // NL has no dialog, so only CH opens one
                    if (types.layerType == iEnum.PictLayerType.CH)
                    {
                        using (iPictExecChangeLayerForm dlg = new iPictExecChangeLayerForm(work, mask, types))
                        {
                            if (dlg.ShowDialog(this) == DialogResult.OK) output = dlg.OutputImage;
                        }
                    }
                    break;
                case iEnum.PictFamilyType.Border:
                    // the dialog takes no mask: pixels outside the selection go in transparent and come back so
                    using (iPictBorderForm dlg = new iPictBorderForm(iImageBase.SelectImage(work, mask), types))
                    {
                        if (dlg.ShowDialog(this) == DialogResult.OK) output = dlg.OutputImage;
                    }
                    break;
                case iEnum.PictFamilyType.Sharp:
                    using (iPictExecSharp dlg = new iPictExecSharp(work, mask, m_execToolbox.GetRadius(), types))
                    {
                        if (dlg.ShowDialog(this) == DialogResult.OK) output = dlg.OutputImage;
                    }
                    break;
                case iEnum.PictFamilyType.Replace:
                    {
                        // 選択範囲を周りから作り直すので、画像全体を作業画像にする
                        rect = ipbMain.GetWorkImage(Math.Max(ipbMain.Image.Width, ipbMain.Image.Height), out work, out mask);
                        iPictExecReplace dlg = new iPictExecReplace(work, mask, types);
                        if (dlg.ShowDialog(this) == DialogResult.OK) output = dlg.OutputImage;
                        break;
                    }
                case iEnum.PictFamilyType.Color:
                    // ヒストグラムとスペクトルは表示だけの画面、残りの10種はカーブ画面(色空間は types.iType)
                    if (types.colorType == iEnum.PictColorType.Histgram || types.colorType == iEnum.PictColorType.Spectrum)
                    {
                        iPictExecHistgramForm dlg = new iPictExecHistgramForm(work, mask, types);
                        if (dlg.ShowDialog(this) == DialogResult.OK) output = dlg.OutputImage;
                    }
                    else
                    {
                        iPictExecColorForm dlg = new iPictExecColorForm(work, mask, types);
                        if (dlg.ShowDialog(this) == DialogResult.OK) output = dlg.OutputImage;
                    }
                    break;
                case iEnum.PictFamilyType.Area:
                    using (iPictExecArea dlg = new iPictExecArea(work, mask, m_execToolbox.GetRadius(), types))
                    {
                        if (dlg.ShowDialog(this) == DialogResult.OK) output = dlg.OutputImage;
                    }
                    break;
                case iEnum.PictFamilyType.Form:
                    {
                        PictForm dlg;
                        if (types.formType == iEnum.PictFormType.SWARP)
                        {
                            // SW warps the whole picture along the polygon selection, so the result goes back over the whole picture
                            iImage src = ipbMain.GetImage();
                            // The whole picture is passed as the source, with the full picture
                            // bounds as rect, so the result is pasted over the entire picture.
                            rect = new Rectangle(0, 0, src.Width, src.Height);
                            dlg = new PictForm(src, work, mask, ipbMain.GetPoints(), types);
                        }
                        else
                        {
                            dlg = new PictForm(work, mask, types);
                        }
                        using (dlg)
                        {
                            if (dlg.ShowDialog(this) == DialogResult.OK)
                            {
                                // the tool box's NewTab: the result becomes the current picture
                                if (dlg.NewTab)
                                {
                                    ipbMain.SelectClear();
                                    // The result replaces the picture outright at its own size
                                    // instead of being pasted at rect, and output stays null.
                                    ipbMain.Image = dlg.OutputImage.GetBitmap();
                                }
                                else
                                {
                                    output = dlg.OutputImage;
                                }
                            }
                        }
                    }
                    break;
                default:
                    return;
            }

            // Only a confirmed result with a non-null output image reaches the paste.
            if (output != null) PasteWorkImage(rect, output);
        }

        /// <summary>
        /// 処理結果を rect の位置へ重ねる(透明な画素は元のまま)
        /// </summary>
        private void PasteWorkImage(Rectangle rect, iImage output)
        {
            // The current picture is copied into a new Bitmap, and the result is drawn onto the
            // copy.
            Bitmap bmp = new Bitmap(ipbMain.Image);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The result is scaled to rect's size. For example, with rect (30,40,200,100), a
                // 200×100 output lands unscaled with its top-left corner at (30,40).
                g.DrawImage(output.GetBitmap(), rect.X, rect.Y, rect.Width, rect.Height);
            }
            // The picture is replaced with the new bitmap instead of being edited in place.
            ipbMain.Image = bmp;
        }
        #endregion
    }
}
