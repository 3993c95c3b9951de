/*
 * Runs a colour-adjustment dialog. The constructor receives the work image, the mask and an
 * iPictExecTypes that describes the operation. The Load handler converts the input into a colour
 * space, fills the channel thumbnails on the left and hands the converted image to the curve box
 * acbOutputImage, where editing happens. Window geometry and zoom are read from application
 * settings on Load and written back on FormClosing, while WndProc keeps the bounds to return to
 * after maximize or minimize. Three zoom handlers share StringCheckScale and the m_ScaleLeave
 * flag, and OK or Cancel end the dialog through EndFixed, after which callers read OutputImage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Globalization;

using iUtility;
using mibeVio;

namespace briveZa
{
	public partial class iPictExecColorForm : Form
	{
        /// <summary>
        /// Win32 keyboard message codes compared against Message.Msg in ProcessKeyPreview; WM_KEYUP
        /// is the code right after WM_KEYDOWN.
        /// </summary>
        private const int WM_KEYDOWN = 256;
        private const int WM_KEYUP = 257;

        /// <summary>
        /// 実効する入力イメージ
        /// </summary>
        private iImage m_inputImage = null;

        /// <summary>
        /// 実効する入力/出力兼用イメージ
        /// </summary>
        private iImage m_workImage = null;

        /// <summary>
        /// マスク画像
        /// </summary>
        private iImage m_maskImage = null;

        /// <summary>
        /// 実行結果
        /// </summary>
        private iImage m_outputImage = null;

        /// <summary>
        /// カラーのビットマップイメージ
        /// </summary>
        private Bitmap[] m_ColorBitmap = null;

        public int m_dockDef;

        /// <summary>
        /// ウインドウ同期
        /// </summary>
        public bool m_docking = false;

        /// <summary>
        /// 閉じるかどうか
        /// </summary>
        public bool m_close = false;

        /// <summary>
        /// ウインドウ表示方法
        /// </summary>
        private int m_ExecWindowMode = 0;

        /// <summary>
        /// ウインドウ同期
        /// </summary>
        private bool m_ExecWindowDocking = true;

        /// <summary>
        /// ウインドウポジション
        /// </summary>
        private Point m_ExecWindowPosition = new Point(0, 0);

        /// <summary>
        /// ウインドウサイズ
        /// </summary>
        private Size m_ExecWindowSize = new Size(0, 0);

        /// <summary>
        /// ツールウインドウポジション
        /// </summary>
        private Point m_ExecToolWindowPosition = new Point(0, 0);

        /// <summary>
        /// ツールウインドウサイズ
        /// </summary>
        private Size m_ExecToolWindowSize = new Size(0, 0);

        /// <summary>
        /// リストア時のポジション
        /// </summary>
        private Point m_RestoreExecWindowPosition = new Point(0, 0);

        /// <summary>
        /// リストア時のサイズ
        /// </summary>
        private Size m_RestoreExecWindowSize = new Size(0, 0);

        /// <summary>
        /// スケール
        /// </summary>
        private int m_ExecWindowScaleIndex = -1;

        /// <summary>
        /// スケール
        /// </summary>
        private string m_ExecWindowScaleText = "";

        /// <summary>
        /// ファミリータイプ
        /// </summary>
        private iEnum.PictFamilyType m_FamilyType = iEnum.PictFamilyType.Color;

        /// <summary>
        /// 実行結果の出力
        /// </summary>
        public iImage OutputImage
        {
            // Reads the image back from the curve box on every access, so it reflects the curve
            // edits made so far rather than m_outputImage, which is only set once in Load.
            get { return acbOutputImage.GetImage(); }
        }

        /// <summary>
        /// ファミリータイプ
        /// </summary>
        public iEnum.PictFamilyType FamilyType
        {
            // Always Color for this form, since m_FamilyType starts as Color and nothing in this
            // class reassigns it.
            get { return m_FamilyType; }
        }

        /// <summary>
        /// 実行描画クラス
        /// </summary>
        private iPictExecTypes m_ExecTypes = null;

        /// <summary>
        /// 実行描画クラス
        /// </summary>
        public iPictExecTypes ExecTypes
        {
			// Returns the descriptor passed to the constructor; Load switches on its colorType and
			// iType to configure the dialog.
			get { return m_ExecTypes; }
        }

        /// <summary>
        /// キープレビュー
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Holding Shift turns on OneImage in the curve box and releasing it turns it off;
            // WParam carries the virtual key code for both key messages.
            if ((int)m.WParam == (int)Keys.ShiftKey)
            {
                if (m.Msg == WM_KEYDOWN)
                {
                    // The check avoids setting the property again on key auto-repeat, which keeps
                    // sending WM_KEYDOWN while Shift stays down.
                    if (!acbOutputImage.OneImage)
                    {
                        acbOutputImage.OneImage = true;
                    }
                }
                else if (m.Msg == WM_KEYUP)
                {
                    acbOutputImage.OneImage = false;
                }
            }

            // Delete removes the current point from the curve box, except while the zoom combo box
            // has focus, so pressing Delete while editing the zoom text leaves the curve alone.
            if ((int)m.WParam == (int)Keys.Delete && m.Msg == WM_KEYDOWN && !tscbScale.Focused)
            {
                acbOutputImage.CurrentPointDelete();
            }

            // Base processing runs for every key, including Shift and Delete, so these shortcuts
            // don't consume the message.
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// WndProc
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Tracks the bounds to go back to after a maximize or minimize; Windows uses the low
            // four bits of the WM_SYSCOMMAND wParam internally, hence the 0xfff0 mask before
            // comparing.
            if (m.Msg == iWM.SYSCOMMAND)
            {
                // Check your window state here
                int sCmd = m.WParam.ToInt32() & 0xfff0;
                switch (sCmd)
                {
                    case iSC.MINIMIZE:
                        // Minimizing from the maximized state keeps the bounds saved at maximize
                        // time, because Location and Size then describe the maximized window.
                        if (WindowState != FormWindowState.Maximized)
                        {
                            m_RestoreExecWindowPosition = Location;
                            m_RestoreExecWindowSize = Size;
                        }
                        break;
                    case iSC.MAXIMIZE:
                        // Captured before base.WndProc runs, while Location and Size are still the
                        // normal-state bounds.
                        m_RestoreExecWindowPosition = Location;
                        m_RestoreExecWindowSize = Size;
                        break;
                    case iSC.RESTORE:
                        // Base handling comes first so the window has already left the minimized
                        // or maximized state; the saved bounds are then reapplied, and return
                        // keeps the message from reaching base a second time.
                        base.WndProc(ref m);
                        Location = m_RestoreExecWindowPosition;
                        Size = m_RestoreExecWindowSize;
                        return;
                }
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public iPictExecColorForm(iImage workImage, iImage maskImage, iPictExecTypes extypes)
        {
            // Only stores the inputs; all control setup happens in Load. workImage may be null, in
            // which case Load builds the input, work and mask images itself.
            InitializeComponent();

            m_workImage = workImage;
            m_maskImage = maskImage;
            // 処理対象イメージの取得
            m_inputImage = iImageBase.SelectImage(m_workImage, m_maskImage);

            m_ExecTypes = extypes;
        }

        /// <summary>
        /// 不要な余白を切り落とす
        /// </summary>
        public iImage MurginCut()
        {
            return null;
        }

        /// <summary>
        /// ロード イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void iPictExecColorForm_Load(object sender, EventArgs e)
		{
            // Window and zoom settings written by FormClosing in an earlier session are copied
            // into fields first, because the placement logic below reads them.
            m_ExecWindowMode = Properties.Settings.Default.ExecWindowMode;
            m_ExecWindowDocking = Properties.Settings.Default.ExecWindowDocking;
            m_ExecWindowPosition = Properties.Settings.Default.ExecWindowPosition;
            m_ExecWindowSize = Properties.Settings.Default.ExecWindowSize;
            m_ExecToolWindowPosition = Properties.Settings.Default.ExecToolWindowPosition;
            m_ExecToolWindowSize = Properties.Settings.Default.ExecToolWindowSize;
            m_ExecWindowScaleIndex = Properties.Settings.Default.ExecWindowScaleIndex;
            m_ExecWindowScaleText = Properties.Settings.Default.ExecWindowScaleText;

            // A saved index of -1 means the zoom was typed rather than picked, so the text is
            // restored instead. Setting SelectedIndex raises SelectedIndexChanged, so a listed
            // zoom is already applied here; e.g. index 9 selects 100%.
            if (m_ExecWindowScaleIndex != -1)
            {
                tscbScale.SelectedIndex = m_ExecWindowScaleIndex;
            }
            else
            {
                tscbScale.Text = m_ExecWindowScaleText;
            }

            // A saved size of 0 by 0 is taken as no saved geometry: the window is centred on the
            // primary screen at its current size and m_docking is set. E.g. a 1920-wide screen and
            // an 800-wide window give X = 960 - 400 = 560.
            if (m_ExecWindowSize.Width == 0 && m_ExecWindowSize.Height == 0 )
            {
                m_docking = true;

                Rectangle disp = Screen.PrimaryScreen.Bounds;
                this.Location = new Point(disp.Width / 2 - Width / 2, disp.Height / 2 - Height / 2);
            }
            else
            {
                Rectangle disp = Screen.PrimaryScreen.Bounds;
                // On each axis, a saved position is reset to 0 when the window would lie wholly
                // off the primary screen. E.g. width 800 and X = -900 gives X = 0, while X = -500
                // is kept because part of the window is still visible.
                if (m_ExecWindowPosition.X < -m_ExecWindowSize.Width || m_ExecWindowPosition.X > disp.Width )
                {
                    m_ExecWindowPosition.X = 0;
                }
                if (m_ExecWindowPosition.Y < -m_ExecWindowSize.Height || m_ExecWindowPosition.Y > disp.Height )
                {
                    m_ExecWindowPosition.Y = 0;
                }

                Location = m_ExecWindowPosition;
                Size = m_ExecWindowSize;

                if (m_ExecWindowMode == 1)
                {
                    // When the last session ended maximized, the saved bounds are the pre-maximize
                    // ones written by FormClosing, so they become the restore bounds that WndProc
                    // reapplies and FormClosing saves again.
                    WindowState = FormWindowState.Maximized;
                    m_RestoreExecWindowPosition = m_ExecWindowPosition;
                    m_RestoreExecWindowSize = m_ExecWindowSize;
                }
                else
                {
                    WindowState = FormWindowState.Normal;
                }
            }

            //理由があって強引に対応する
            tbcMain.SelectedIndex = 1;

            // With no work image, the input is built from the bitmap ipbInputImage currently
            // holds, the work image is cloned from it, and a mask of the same size is created and
            // filled with 0.
            if (m_workImage == null)
            {
                m_inputImage = new iImage(new Bitmap(ipbInputImage.Image));
                m_workImage = m_inputImage.Clone();

                m_maskImage = new iImage(m_workImage.Width, m_workImage.Height);
                m_maskImage.Fill(0);
            }

            // Any exception from here to the end of Load is caught and reported in a message box,
            // and the form stays open in whatever state it had reached.
            try
            {
                // カラー 
                switch (m_ExecTypes.colorType)
                {
                    // Each colour type picks the matching curve-box execution mode and window
                    // title; a colorType not listed keeps the designer's AllTone mode and title.
                    case iEnum.PictColorType.All_TC:     // トーンカーブ
                        acbOutputImage.SetExecColorType(iEnum.ColorExecType.AllTone);
                        Text = "カラー - トーンカーブ(All)";
                        break;
                    case iEnum.PictColorType.All_GM: // ガンマ補正
                        acbOutputImage.SetExecColorType(iEnum.ColorExecType.AllGamma);
                        Text = "カラー - ガンマ補正(All)";
                        break;
                    case iEnum.PictColorType.All_LV: // レベル補正
                        acbOutputImage.SetExecColorType(iEnum.ColorExecType.AllLevel);
                        Text = "カラー - レベル補正(All)";
                        break;
                    case iEnum.PictColorType.All_BG:      // バイナリガンマ補正
                        acbOutputImage.SetExecColorType(iEnum.ColorExecType.AllBinaryGamma);
                        Text = "カラー - バイナリガンマ補正(All)";
                        break;
                    case iEnum.PictColorType.All_BL:      // バイナリレベル補正
                        acbOutputImage.SetExecColorType(iEnum.ColorExecType.AllBinaryLevel);
                        Text = "カラー - バイナリレベル補正(All)";
                        break;
                    case iEnum.PictColorType.Area_TC:     // トーンカーブ
                        acbOutputImage.SetExecColorType(iEnum.ColorExecType.AreaTone);
                        Text = "カラー - トーンカーブ(Area)";
                        break;
                    case iEnum.PictColorType.Area_GM: // ガンマ補正
                        acbOutputImage.SetExecColorType(iEnum.ColorExecType.AreaGamma);
                        Text = "カラー - ガンマ補正(Area)";
                        break;
                    case iEnum.PictColorType.Area_LV: // レベル補正
                        acbOutputImage.SetExecColorType(iEnum.ColorExecType.AreaLevel);
                        Text = "カラー - レベル補正(Area)";
                        break;
                    case iEnum.PictColorType.Area_BG:      // バイナリガンマ補正
                        acbOutputImage.SetExecColorType(iEnum.ColorExecType.AreaBinaryGamma);
                        Text = "カラー - バイナリガンマ補正(Area)";
                        break;
                    case iEnum.PictColorType.Area_BL:      // バイナリレベル補正
                        acbOutputImage.SetExecColorType(iEnum.ColorExecType.AreaBinaryLevel);
                        Text = "カラー - バイナリレベル補正(Area)";
                        break;
                }

                // 倍率をCheck
                double scale;
                // The restored zoom is applied to both views: a percentage becomes a Normal-mode
                // scale, Fit switches both views to Fit, and any other text leaves the zoom as it
                // is.
                if (StringCheckScale(out scale))
                {
                    ipbInputImage.ImageScale = scale;
                    ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    acbOutputImage.ImageScale = scale;
                    acbOutputImage.ZoomMode = iAreaCurveBox.EmZoomMode.Normal;
                }
                else if (tscbScale.Text.CompareTo("Fit") == 0)
                {
                    ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    acbOutputImage.ZoomMode = iAreaCurveBox.EmZoomMode.Fit;
                }

                //binary image 
                if (m_ExecTypes.colorType == iEnum.PictColorType.All_BG || m_ExecTypes.colorType == iEnum.PictColorType.Area_BG
                  || m_ExecTypes.colorType == iEnum.PictColorType.All_BL || m_ExecTypes.colorType == iEnum.PictColorType.Area_BL)
                {
                    // Binary gamma and binary level modes hide the grayscale toggle; every other
                    // mode shows it.
                    tsbGrayScale.Visible = false;
                }
                else
                {
                    tsbGrayScale.Visible = true;
                }

                // 起動時は入力画像を通すだけで、画像処理実行処理はコールしない
                ipbInputImage.Image = m_inputImage.GetBitmap();

                // 現在の入力画像から出力画像を作成
                m_outputImage = new iImage(m_inputImage);

                m_ColorBitmap = new Bitmap[4];
                iImage tmpImage = null;

                // Converts the output image into the colour space named by iType and relabels the
                // thumbnails; only the CMYK branch shows the fifth thumbnail and label, and the
                // others hide them.
                if (m_ExecTypes.iType == iEnum.ImageType.Cmyk)
                {
                    tmpImage = iImageUtils.Rgb2Cmyk(m_outputImage);

                    lblColor1.Text = "CMYK";
                    lblColor2.Text = "Cyan";
                    lblColor3.Text = "Magenta";
                    lblColor4.Text = "Yellow";
                    lblColor5.Text = "KeyPlate";
                    picColor5.Visible = true;
                    lblColor5.Visible = true;
                }

                else if (m_ExecTypes.iType == iEnum.ImageType.Lab)
                {
                    tmpImage = iImageUtils.Rgb2Lab(m_outputImage);

                    lblColor1.Text = "LAB";
                    lblColor2.Text = "Lightness";
                    lblColor3.Text = "DimensionA";
                    lblColor4.Text = "DimensionB";
                    picColor5.Visible = false;
                    lblColor5.Visible = false;
                }

                else if (m_ExecTypes.iType == iEnum.ImageType.Xyz)
                {
                    tmpImage = iImageUtils.Rgb2Xyz(m_outputImage);

                    lblColor1.Text = "XYZ";
                    lblColor2.Text = "X";
                    lblColor3.Text = "Y";
                    lblColor4.Text = "Z";
                    picColor5.Visible = false;
                    lblColor5.Visible = false;
                }

                else if (m_ExecTypes.iType == iEnum.ImageType.Hsl)
                {
                    tmpImage = iImageUtils.Rgb2Hsl(m_outputImage);

                    lblColor1.Text = "HSL";
                    lblColor2.Text = "H";
                    lblColor3.Text = "S";
                    lblColor4.Text = "L(Luminance)";
                    picColor5.Visible = false;
                    lblColor5.Visible = false;
                }

                else if (m_ExecTypes.iType == iEnum.ImageType.Ycc)
                {
                    tmpImage = iImageUtils.Rgb2Ycc(m_outputImage);

                    lblColor1.Text = "YCC";
                    lblColor2.Text = "Y(Luminance)";
                    lblColor3.Text = "Cr";
                    lblColor4.Text = "Cb";
                    picColor5.Visible = false;
                    lblColor5.Visible = false;
                }

                else
                {
                    // Any other image type is treated as RGB, and the input is wrapped without a
                    // colour-space conversion.
                    tmpImage = new iImage(m_inputImage);
                    lblColor1.Text = "RGB";
                    lblColor2.Text = "Red";
                    lblColor3.Text = "Green";
                    lblColor4.Text = "Blue";
                    picColor5.Visible = false;
                    lblColor5.Visible = false;
                }

                // Thumbnail 1 shows the whole converted image and thumbnails 2 to 5 show channels
                // 0 to 3; the fifth is filled for every type, though it is visible only for CMYK.
                picColor1.Image = tmpImage.GetBitmap();
                picColor2.Image = tmpImage.GetOneColorBitmap(0);
                picColor3.Image = tmpImage.GetOneColorBitmap(1);
                picColor4.Image = tmpImage.GetOneColorBitmap(2);
                picColor5.Image = tmpImage.GetOneColorBitmap(3);

                // 作った出力用イメージをバックアップ
                acbOutputImage.SetImage(tmpImage, m_ExecTypes.iType);

                //binary image 
                if (m_ExecTypes.colorType == iEnum.PictColorType.All_BG || m_ExecTypes.colorType == iEnum.PictColorType.Area_BG
                  || m_ExecTypes.colorType == iEnum.PictColorType.All_BL || m_ExecTypes.colorType == iEnum.PictColorType.Area_BL)
                {
                    // Binary modes hide both the histogram and spectrum toggles. Other modes show
                    // the histogram toggle and push its checked state (checked in the designer) to
                    // the curve box, while the spectrum toggle keeps its current visibility.
                    tsbHistgram.Visible = false;
                    tsbSpectrum.Visible = false;
                }
                else
                {
                    tsbHistgram.Visible = true;
                    acbOutputImage.Histgram = tsbHistgram.Checked;
                }

                // Starts the curve box in step with the grayscale toggle, which is unchecked in
                // the designer.
                acbOutputImage.GrayScaleBtn = tsbGrayScale.Checked;

                // Draws a one-pixel red outline on a blank bitmap the size of picColor1_Dummy; the
                // rectangle ends at Width - 1 and Height - 1 so that its right and bottom edges
                // fall inside the bitmap.
                Bitmap tmpBitmap = new Bitmap(picColor1_Dummy.Width, picColor1_Dummy.Height);
                using (Graphics g = Graphics.FromImage(tmpBitmap))
                {
                    g.DrawRectangle(Pens.Red, new Rectangle(0, 0, tmpBitmap.Width - 1, tmpBitmap.Height - 1));
                }
                picColor1_Dummy.Image = tmpBitmap;
                // The dummy is 102 by 72, two pixels larger than each 100 by 70 thumbnail, so
                // placing it one pixel up and left of a thumbnail leaves its red border showing on
                // every side. It is added to panel1 after the thumbnails, which puts it behind
                // them in z-order.
                picColor1_Dummy.Location = new Point(picColor1.Location.X - 1, picColor1.Location.Y - 1);

                // Repaints the curve box once its image and display flags are all set.
                acbOutputImage.Refresh();
            }
            catch
            {
                Console.WriteLine("iPictExecColorForm::iPictExecColorForm_Load 例外エラー");
                MessageBox.Show("イメージ構築に失敗しました。アプリケーションの再起動をお願いします。", "Error"); ;
            }
        }

        #region フォームイベント

        /// <summary>
        /// リサイズ イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iPictExecColorForm_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// クローズ イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iPictExecColorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //ダイアログ終了時のウインドウ 
            if (WindowState == FormWindowState.Maximized)
            {
                // Closing while maximized stores mode 1 with the restore bounds tracked by
                // WndProc, not the maximized bounds, so the next Load maximizes and still knows
                // the normal size.
                Properties.Settings.Default.ExecWindowMode = 1;
                // リストア時のポジション
                Properties.Settings.Default.ExecWindowPosition = m_RestoreExecWindowPosition;
                // リストア時のサイズ
                Properties.Settings.Default.ExecWindowSize = m_RestoreExecWindowSize;
            }
            else
            {
                Properties.Settings.Default.ExecWindowMode = 0;
                Properties.Settings.Default.ExecWindowPosition = Location;
                Properties.Settings.Default.ExecWindowSize = Size;
            }

            // Both the index and the text are saved; Load uses the index unless it is -1 and falls
            // back to the text.
            Properties.Settings.Default.ExecWindowScaleIndex = tscbScale.SelectedIndex;
            Properties.Settings.Default.ExecWindowScaleText = tscbScale.Text;
            // Save writes the settings out, and the next dialog reads them in Load.
            Properties.Settings.Default.Save();
        }

        #endregion

        #region ツールメニューイベント

        /// <summary>
        /// 戻る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void tsbOK_Click(object sender, EventArgs e)
        {
            EndFixed(true);
        }

        /// <summary>
        /// キャンセル
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbCancel_Click(object sender, EventArgs e)
        {
            EndFixed(false);
        }

        /// <summary>
        /// 成功かキャンセルかを選択して処理を返す
        /// </summary>
        /// <param name="okcancel">成功するのか？</param>
        public void EndFixed(bool okcancel)
        {
            // OK gives DialogResult.OK only when the curve box holds an image, and Cancel
            // otherwise; when okcancel is false, DialogResult is not set here before Close.
            if (okcancel == true)
            {
                if (acbOutputImage.Image != null)
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            Close();
        }


        /// <summary>
        /// 編集メニュー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmenuCopy_Click(object sender, EventArgs e)
        {
            ClipboardCopy();
        }

        /// <summary>
        /// クリップボードにコピー
        /// </summary>
        public void ClipboardCopy()
        {
            // クリップボードにデータを格納する
            if (acbOutputImage.Image != null)
            {
                Image image = acbOutputImage.Image;

                if (image == null)
                    return;

                // Stores two forms of the same image in one DataObject: a PNG in a MemoryStream
                // and a 32-bit ARGB copy.
                MemoryStream ms = new MemoryStream();
                image.Save(ms, ImageFormat.Png);

                DataObject d = new DataObject();

                Bitmap bmp = new Bitmap(image);

                // Filling black before drawing composites any transparent or semi-transparent
                // pixels onto black in the bitmap copy, while the PNG stream keeps the image's own
                // alpha.
                Bitmap bmpBack = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format32bppArgb);
                using (Graphics gra = Graphics.FromImage(bmpBack))
                {
                    gra.FillRectangle(Brushes.Black, new Rectangle(0, 0, bmpBack.Width, bmpBack.Height));
                    gra.DrawImage(bmp, 0, 0);
                }

                d.SetData(DataFormats.Bitmap, bmpBack); // DIBフォーマットで格納する,アプリケーションの起動が速い
                d.SetData("PNG", ms);                   // PNGフォーマットで格納する,アプリケーションの色再現が良い
                // Both formats go to the clipboard together in a single iClipboard.SetDataObject
                // call.
                iClipboard.SetDataObject(d);
            }
        }

        #endregion

        #region 描画ツールベース

        /// <summary>
        /// Applies a zoom picked from the list. m_ScaleLeave is set before focus is cleared,
        /// because clearing ActiveControl makes the combo box raise Leave, and tscbScale_Leave must
        /// then skip parsing again and only reset the flag.
        /// </summary>
        private void tscbScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            double scale = 0.0;

            // 拡大率
            if (StringCheckScale(out scale))
            {
                ipbInputImage.ImageScale = scale;
                ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                acbOutputImage.ImageScale = scale;
                acbOutputImage.ZoomMode = iAreaCurveBox.EmZoomMode.Normal;
                m_ScaleLeave = true;

                // コントロールのフォーカスを解除する
                this.ActiveControl = null;
            }

            // ウインドウサイズに合わせる
            else if (tscbScale.Text.CompareTo("Fit") == 0)
            {
                ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                acbOutputImage.ZoomMode = iAreaCurveBox.EmZoomMode.Fit;
                m_ScaleLeave = true;

                // コントロールのフォーカスを解除する
                this.ActiveControl = null;
            }
        }

        /// <summary>
        /// Parses the combo box text as a percentage and returns a factor. Percent signs are
        /// removed; text with no digit returns false with scale 0, which is how Fit is told apart;
        /// text with digits that fails to parse returns false and clears the box.
        /// </summary>
        private bool StringCheckScale(out double scale)
        {
            // 拡大率
            string scaleStr = tscbScale.Text;
            string target = "%";

            scaleStr = scaleStr.Replace(target, "");

            // 数値は存在するか？
            Regex regex = new Regex(@"[0-9]");
            // The regex only checks that some digit appears, so text such as 12abc passes here and
            // is then rejected by TryParse.
            Match m = regex.Match(scaleStr);

            // 検索成功・・・
            if (m.Success)
            {
                // NumberStyles.Any with a null provider parses with the current culture, so group
                // separators, signs and currency symbols are all accepted.
                double tryParse = 0.0;

                // コンボボックスの入力値を数値に変換できるかを調べる
                if (Double.TryParse(scaleStr, NumberStyles.Any, null, out tryParse))
                {
                    // 変換できるものだったらこの数値を使用
                    scale = tryParse;

                    // The sign is dropped and the value is clamped to 1 through 2400 percent; e.g.
                    // -50 becomes 50, 5000 becomes 2400 and 0.5 becomes 1.
                    scale = Math.Abs(scale);

                    if (scale > 2400.0)
                    {
                        scale = 2400.0;
                    }
                    else if (scale < 1.0)
                    {
                        scale = 1.0;
                    }

                    // The normalised percentage is written back to the box and then turned into a
                    // factor: 150 shows as 150% and returns 1.5, and 2400 returns 24.
                    tscbScale.Text = scale.ToString() + "%";
                    scale = scale / 100.0;

                    return true;
                }
            }
            else
            {
                scale = 0.0;
                return false;
            }

            scale = 0.0;
            tscbScale.Text = "";
            return false;
        }

        /// <summary>
        /// The key event goes to iPictUtil.NumberCheck before anything else. Enter then applies the
        /// typed zoom the same way SelectedIndexChanged does, but focus stays in the box.
        /// </summary>
        private void tscbScale_KeyDown(object sender, KeyEventArgs e)
        {
            iPictUtil.NumberCheck(e);

            if (e.KeyCode == Keys.Return)
            {
                double scale = 0.0;

                // 拡大率
                if (StringCheckScale(out scale))
                {
                    ipbInputImage.ImageScale = scale;
                    ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    acbOutputImage.ImageScale = scale;
                    acbOutputImage.ZoomMode = iAreaCurveBox.EmZoomMode.Normal;
                }

                // ウインドウサイズに合わせる
                else if (tscbScale.Text.CompareTo("Fit") == 0)
                {
                    ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    acbOutputImage.ZoomMode = iAreaCurveBox.EmZoomMode.Fit;
                }
            }
        }

        /// <summary>
        /// Set by tscbScale_SelectedIndexChanged just before it clears focus, so the Leave this
        /// causes doesn't apply the scale a second time; tscbScale_Leave resets it.
        /// </summary>
        private bool m_ScaleLeave = false;

        private void tscbScale_Leave(object sender, EventArgs e)
        {
            // When focus leaves for some other reason, such as a click elsewhere after typing a
            // zoom, the text is parsed and applied here.
            if (m_ScaleLeave == false)
            {
                double scale = 0.0;

                // 拡大率
                if (StringCheckScale(out scale))
                {
                    ipbInputImage.ImageScale = scale;
                    ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    acbOutputImage.ImageScale = scale;
                    acbOutputImage.ZoomMode = iAreaCurveBox.EmZoomMode.Normal;
                }

                // ウインドウサイズに合わせる
                else if (tscbScale.Text.CompareTo("Fit") == 0)
                {
                    ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    acbOutputImage.ZoomMode = iAreaCurveBox.EmZoomMode.Fit;
                }
            }
            else
            {
                m_ScaleLeave = false;
            }
        }

        #endregion

        #region 処理カラー切替

        /// <summary>
        /// Selects index 0 in the curve box, matching the whole-image thumbnail, and moves the red
        /// frame behind this thumbnail; the next four handlers select indices 1 to 4 the same way.
        /// </summary>
        private void picColor1_Click(object sender, EventArgs e)
        {
            acbOutputImage.SelectIndex(0);
            picColor1_Dummy.Location = new Point(picColor1.Location.X - 1, picColor1.Location.Y - 1);
        }

        private void picColor2_Click(object sender, EventArgs e)
        {
            acbOutputImage.SelectIndex(1);
            picColor1_Dummy.Location = new Point(picColor2.Location.X - 1, picColor2.Location.Y - 1);
        }

        private void picColor3_Click(object sender, EventArgs e)
        {
            acbOutputImage.SelectIndex(2);
            picColor1_Dummy.Location = new Point(picColor3.Location.X - 1, picColor3.Location.Y - 1);
        }

        private void picColor4_Click(object sender, EventArgs e)
        {
            acbOutputImage.SelectIndex(3);
            picColor1_Dummy.Location = new Point(picColor4.Location.X - 1, picColor4.Location.Y - 1);
        }

        private void picColor5_Click(object sender, EventArgs e)
        {
            // Index 4 matches the fifth thumbnail, which only the CMYK layout shows.
            acbOutputImage.SelectIndex(4);
            picColor1_Dummy.Location = new Point(picColor5.Location.X - 1, picColor5.Location.Y - 1);
        }

        #endregion

        #region コピー

        private void tsbCopy_Click(object sender, EventArgs e)
        {
            ClipboardCopy();
        }

        #endregion

        #region ヒストグラム
        private void tsbHistgram_Click(object sender, EventArgs e)
        {
            // Histogram and spectrum can't both be on: checking histogram clears spectrum, and the
            // cleared flag is passed to the curve box first, so both are never set at once.
            // Refresh then repaints with the new overlay.
            if (tsbHistgram.Checked == true && tsbSpectrum.Checked == true)
            {
                tsbSpectrum.Checked = false;
            }
            acbOutputImage.Spectrum = tsbSpectrum.Checked;
            acbOutputImage.Histgram = tsbHistgram.Checked;
            acbOutputImage.Refresh();
        }
        #endregion

        #region スペクトル
        private void tsbSpectrum_Click(object sender, EventArgs e)
        {
            // Mirrors the histogram handler: checking spectrum unchecks histogram, and Histgram is
            // assigned before Spectrum for the same reason.
            if (tsbSpectrum.Checked == true && tsbHistgram.Checked == true)
            {
                tsbHistgram.Checked = false;
            }
            acbOutputImage.Histgram = tsbHistgram.Checked;
            acbOutputImage.Spectrum = tsbSpectrum.Checked;
            acbOutputImage.Refresh();
        }
        #endregion

        #region グレースケール
        private void tsbGrayScale_Click(object sender, EventArgs e)
        {
            // Passes the grayscale toggle's checked state straight to the curve box property.
            acbOutputImage.GrayScaleBtn = tsbGrayScale.Checked;
        }
        #endregion

        #region グリッド
        private void tsbGrid_Click(object sender, EventArgs e)
        {
            // Passes the grid toggle's state to the curve box on each click.
            acbOutputImage.GridBtn = tsbGrid.Checked;
        }
        #endregion
    }
}
