/*
 * Converts the input image into one of several color spaces and shows the result as a composite
 * thumbnail plus one thumbnail per channel. The converted image is handed to the output picture
 * box in histogram or spectrum mode. Load restores window placement and zoom from application
 * settings, and FormClosing writes them back; WndProc keeps the restore bounds current while the
 * window is maximized or minimized. Three combo-box handlers share StringCheckScale to apply the
 * same zoom to both picture boxes, with m_ScaleLeave coordinating the selection and Leave
 * handlers. Thumbnail clicks pick the channel shown in the output box, and OK/Cancel set
 * DialogResult before closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using mibeVio;
using iUtility;

namespace briveZa
{
    public partial class iPictExecHistgramForm : Form
    {
        /// <summary>
        /// Win32 keyboard message codes, compared with Message.Msg in ProcessKeyPreview to tell a
        /// Shift press from its release.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;

        /// <summary>
        /// Source for every conversion: chosen from the work and mask images in the constructor, or
        /// rebuilt from the input box's bitmap in Load when no work image was passed.
        /// </summary>
        private iImage m_inputImage = null;
        private iImage m_workImage = null;
        private iImage m_maskImage = null;
        private iImage m_outputImage = null;

        private Bitmap[] m_ColorBitmap = null;

        public int m_dockDef = 0;
        public bool m_docking = false;
        public bool m_close = false;

        /// <summary>
        /// Window placement loaded from application settings in Load; the restore pair is also
        /// updated by WndProc and is what FormClosing saves when the form closes maximized.
        /// </summary>
        private bool m_ExecWindowDocking = true;
        private Point m_ExecWindowPosition = new Point(0, 0);
        private Size  m_ExecWindowSize = new Size(0, 0);
        private Point m_ExecToolWindowPosition = new Point(0, 0);
        private Size  m_ExecToolWindowSize = new Size(0, 0);
        private Point m_RestoreExecWindowPosition = new Point(0, 0);
        private Size  m_RestoreExecWindowSize = new Size(0, 0);
        /// <summary>
        /// -1 means the saved zoom was typed rather than picked from the list, so Load restores
        /// m_ExecWindowScaleText instead of an index.
        /// </summary>
        private int m_ExecWindowScaleIndex = -1;
        private string m_ExecWindowScaleText = "";
        private int m_ExecWindowMode = 0; //0: Normal, 1:Maximumize

        private iPictExecTypes m_ExecTypes;
        private iUtility.iEnum.PictFamilyType m_FamilyType = iUtility.iEnum.PictFamilyType.Color;

        /// <summary>
        /// Set when a list selection has already applied the zoom and taken focus off the combo
        /// box; the Leave handler then only clears it instead of parsing the text a second time.
        /// </summary>
        private bool m_ScaleLeave = false;

        /// <summary>
        /// Whatever image the output box currently holds, as returned by its GetImage.
        /// </summary>
        public iImage OutputImage
        {
            get { return ipbOutputImage.GetImage(); }
        }

        public iUtility.iEnum.PictFamilyType FamilyType
        {
            get { return m_FamilyType; }
        }

        public iPictExecTypes ExecTypes
        {
            get { return m_ExecTypes; }
        }

        /// <summary>
        /// While Shift is held the output box is switched to OneImage mode and switched back on
        /// release. The check on key down avoids reassigning the property on every auto-repeat
        /// message. The base call always runs, so the key still reaches normal processing.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if ((int)m.WParam == (int)Keys.ShiftKey) //Shiftキーでの画像比較
            {
                if (m.Msg == WM_KEYDOWN)
                {
                    if (ipbOutputImage.OneImage != true)
                    {
                        ipbOutputImage.OneImage = true;
                    }
                }
                else if (m.Msg == WM_KEYUP)
                {
                    ipbOutputImage.OneImage = false;
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override void WndProc(ref Message m)
        {
            // The low four bits of WM_SYSCOMMAND's wParam are used by the system, so they are
            // masked off before comparing with the SC_ codes.
            if (m.Msg == iWM.SYSCOMMAND)
            {
                int wParam = m.WParam.ToInt32() & 0xFFF0;

                switch (wParam)
                {
                    // Before maximizing, the current normal bounds are kept so FormClosing can
                    // save them and RESTORE can put them back.
                    case iSC.MAXIMIZE:
                        m_RestoreExecWindowPosition = this.Location;
                        m_RestoreExecWindowSize = this.Size;
                        break;
                    case iSC.MINIMIZE:
                        // When minimizing from the maximized state the bounds recorded at maximize
                        // time are kept, because the current location and size would be the
                        // maximized ones.
                        if (this.WindowState != FormWindowState.Maximized)
                        {
                            m_RestoreExecWindowPosition = this.Location;
                            m_RestoreExecWindowSize = this.Size;
                        }
                        break;
                    case iSC.RESTORE:
                        // The base handler performs the restore first and the saved bounds are
                        // applied afterwards; returning here keeps the message from reaching
                        // base.WndProc a second time.
                        base.WndProc(ref m);
                        this.Location = m_RestoreExecWindowPosition;
                        this.Size = m_RestoreExecWindowSize;
                        return;
                }
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Only stores the images and execution types; the conversion and all control setup happen
        /// in Load.
        /// </summary>
        public iPictExecHistgramForm(
            iImage                      workImage, 
            iImage                      maskImage, 
            iPictExecTypes                extypes)
        {
            InitializeComponent();

            m_workImage = workImage;
            m_maskImage = maskImage;

            m_inputImage = iImageBase.SelectImage(m_workImage, m_maskImage);
            
            m_ExecTypes = extypes;
        }

        public iImage MurginCut()
        {
            return null;
        }
        /// <summary>
        /// Order: restore settings and zoom, place the window, build fallback images, convert, fill
        /// the thumbnails, then configure the output box.
        /// </summary>
        private void iPictExecColorForm_Load(object sender, EventArgs e)
        {
            m_ExecWindowMode = Properties.Settings.Default.ExecWindowMode;
            m_ExecWindowDocking = Properties.Settings.Default.ExecWindowDocking;
            m_ExecWindowPosition = Properties.Settings.Default.ExecWindowPosition;
            m_ExecWindowSize = Properties.Settings.Default.ExecWindowSize;
            m_ExecToolWindowPosition = Properties.Settings.Default.ExecToolWindowPosition;
            m_ExecToolWindowSize = Properties.Settings.Default.ExecToolWindowSize;
            m_ExecWindowScaleIndex = Properties.Settings.Default.ExecWindowScaleIndex;
            m_ExecWindowScaleText = Properties.Settings.Default.ExecWindowScaleText;

            if (m_ExecWindowScaleIndex != -1)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, which already applies the
                // zoom and sets m_ScaleLeave before the try block below applies it again.
                this.tscbScale.SelectedIndex = m_ExecWindowScaleIndex;
            }
            else
            {
                this.tscbScale.Text = m_ExecWindowScaleText;
            }

            // A saved size of 0×0 means nothing has been saved yet, so the form is centered on the
            // primary screen: an 800-wide form on a 1920-wide screen gets X = 960 - 400 = 560.
            if (m_ExecWindowSize.Width == 0 && m_ExecWindowSize.Height == 0)
            {
                m_docking = true;
                System.Drawing.Rectangle desktop = Screen.PrimaryScreen.Bounds;
                this.Location = new Point((desktop.Width / 2) - (this.Width / 2), (desktop.Height / 2) - (this.Height / 2));
            }
            else
            {
                System.Drawing.Rectangle desktop = Screen.PrimaryScreen.Bounds;

                // X is reset to 0 only when the window would lie wholly left of the screen or
                // start past its right edge; with width 800, X = -900 becomes 0 while X = -500 is
                // kept. Y is handled the same way below.
                if (m_ExecWindowPosition.X < -m_ExecWindowSize.Width || m_ExecWindowPosition.X > desktop.Width)
                {
                    m_ExecWindowPosition.X = 0;
                }

                if (m_ExecWindowPosition.Y < -m_ExecWindowSize.Height || m_ExecWindowPosition.Y > desktop.Height)
                {
                    m_ExecWindowPosition.Y = 0;
                }

                this.Location = m_ExecWindowPosition;
                this.Size     = m_ExecWindowSize;
                
                if (m_ExecWindowMode == 1)
                {
                    this.WindowState = FormWindowState.Maximized;
                    // The saved bounds become the restore bounds, so closing while still maximized
                    // saves these rather than the maximized bounds.
                    m_RestoreExecWindowPosition = m_ExecWindowPosition;
                    m_RestoreExecWindowSize     = m_ExecWindowSize;
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                }
            }

            if (m_workImage == null)
            {
                // No work image was given: the input comes from the input box's current bitmap,
                // the work image is its clone and the mask is a blank image of the same size
                // filled with 0.
                m_inputImage = new iImage(new Bitmap(this.ipbInputImage.Image));
                m_workImage = m_inputImage.Clone();

                m_maskImage = new iImage(m_workImage.Width, m_workImage.Height);
                m_maskImage.Fill(0);
            }

            try
            {
                double scale = 0;
                // Numeric text yields a scale; "Fit" switches both boxes to fit mode; any other
                // text leaves their zoom modes as they were.
                if (StringCheckScale(out scale) == true)
                {
                    this.ipbInputImage.ImageScale = scale;
                    this.ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;

                    this.ipbOutputImage.ImageScale = scale;
                    this.ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                }
                else
                {
                    if (this.tscbScale.Text.CompareTo("Fit") == 0)
                    {
                        this.ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                        this.ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    }
                }

                ipbInputImage.Image = m_inputImage.GetBitmap();

                // Conversions are run on this copy of the input image.
                m_outputImage = new iImage(m_inputImage);

                m_ColorBitmap = new Bitmap[4];
                iImage output = null;
                // The conversion is chosen by iType, and any type not listed falls through to YCC.
                // Only CMYK has a fourth channel, so it is the only case that shows the fifth
                // thumbnail and label. The RGB case copies the input without converting.
                if (m_ExecTypes.iType == iUtility.iEnum.ImageType.Cmyk)
                {
                    output = iImageUtils.Rgb2Cmyk(m_outputImage);
                    
                    this.lblColor1.Text = "CMYK";
                    this.lblColor2.Text = "Cyan";
                    this.lblColor3.Text = "Magenta";
                    this.lblColor4.Text = "Yellow";
                    this.lblColor5.Text = "KeyPlate";
                    this.picColor5.Visible = true;
                    this.lblColor5.Visible = true;
                }
                else if (m_ExecTypes.iType == iUtility.iEnum.ImageType.Lab)
                {
                    output = iImageUtils.Rgb2Lab(m_outputImage);
                    
                    this.lblColor1.Text = "LAB";
                    this.lblColor2.Text = "Luminance";
                    this.lblColor3.Text = "DimensionA";
                    this.lblColor4.Text = "DimensionB";
                    this.picColor5.Visible = false;
                    this.lblColor5.Visible = false;
                }
                else if (m_ExecTypes.iType == iUtility.iEnum.ImageType.Xyz)
                {
                    output = iImageUtils.Rgb2Xyz(m_outputImage);
                    
                    this.lblColor1.Text = "XYZ";
                    this.lblColor2.Text = "X";
                    this.lblColor3.Text = "Y";
                    this.lblColor4.Text = "Z";
                    this.picColor5.Visible = false;
                    this.lblColor5.Visible = false;
                }
                else if (m_ExecTypes.iType == iUtility.iEnum.ImageType.Hsl)
                {
                    output = iImageUtils.Rgb2Hsl(m_outputImage);
                    
                    this.lblColor1.Text = "HSL";
                    this.lblColor2.Text = "H";
                    this.lblColor3.Text = "S";
                    this.lblColor4.Text = "L(Luminance)";
                    this.picColor5.Visible = false;
                    this.lblColor5.Visible = false;
                }
                else if (m_ExecTypes.iType == iUtility.iEnum.ImageType.Rgb)
                {
                    output = new iImage(m_inputImage);
                    
                    this.lblColor1.Text = "RGB";
                    this.lblColor2.Text = "Red";
                    this.lblColor3.Text = "Green";
                    this.lblColor4.Text = "Blue";
                    this.picColor5.Visible = false;
                    this.lblColor5.Visible = false;
                }
                else
                {
                    output = iImageUtils.Rgb2Ycc(m_outputImage);

                    this.lblColor1.Text = "YCC";
                    this.lblColor2.Text = "Y(Luminance)";
                    this.lblColor3.Text = "Cr";
                    this.lblColor4.Text = "Cb";
                    this.picColor5.Visible = false;
                    this.lblColor5.Visible = false;
                }

                // picColor1 shows all channels together; picColor2 to picColor5 show channels 0 to
                // 3. picColor5 is filled even when it is hidden.
                this.picColor1.Image = output.GetBitmap();
                this.picColor2.Image = output.GetOneColorBitmap(0);
                this.picColor3.Image = output.GetOneColorBitmap(1);
                this.picColor4.Image = output.GetOneColorBitmap(2);
                this.picColor5.Image = output.GetOneColorBitmap(3);

                // Histgram selects histogram display and every other color type selects spectrum;
                // the window title and toggle button text follow the choice.
                if (m_ExecTypes.colorType == iUtility.iEnum.PictColorType.Histgram)
                {
                    this.ipbOutputImage.SetExecType(iUtility.iEnum.PictColorType.Histgram);
                    this.Text = "カラー - Histgram";
                    this.tsbHistgram.Text = "Histgram";
                }
                else
                {
                    this.ipbOutputImage.SetExecType(iUtility.iEnum.PictColorType.Spectrum);
                    this.Text = "カラー - Spectrum";
                    this.tsbHistgram.Text = "Spectrum";
                }
                this.ipbOutputImage.SetExecImage(output);

                // Index 1 is the output tab. The box's Histgram and GrayScaleBtn flags are synced
                // with the toolbar check states; the designer starts tsbHistgram checked and
                // tsbGrayScale unchecked.
                this.tbcMain.SelectedIndex = 1;
                this.ipbOutputImage.Histgram = this.tsbHistgram.Checked;
                this.ipbOutputImage.GrayScaleBtn = this.tsbGrayScale.Checked;

                //picColor1_Dummyのデザインを作成
                Bitmap bmp = new Bitmap(this.picColor1_Dummy.Width, this.picColor1_Dummy.Height);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // The frame is drawn at width - 1 and height - 1 so its 1-pixel border stays
                    // inside the bitmap. The 102×72 frame is 2 pixels larger than the 100×70
                    // thumbnails, and the -1 offset centers it around picColor1.
                    g.DrawRectangle(Pens.Red, new Rectangle(0, 0, bmp.Width - 1, bmp.Height - 1));
                }
                this.picColor1_Dummy.Image = bmp;
                this.picColor1_Dummy.Location = new Point(this.picColor1.Location.X - 1, this.picColor1.Location.Y - 1);

                this.ipbOutputImage.Refresh();
            }
            catch
            {
// Any exception in the conversion block is logged and reported in a message box; the form stays
// open with whatever was set before the failure.
System.Console.WriteLine("iPictExecColorForm::iPictExecColorForm_Load 例外エラー");
                MessageBox.Show("イメージ構築に失敗しました。アプリケーションの再起動をお願いします。", "Error");
            }
        }

        private void iPictExecColorForm_Resize(object sender, EventArgs e)
        {
        }

        private void iPictExecColorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The histogram/spectrum window is owned by the output box, not by this form; under
            // Mono it would stay on screen after the dialog closes, so it is hidden here.
            this.ipbOutputImage.Histgram = false;

            // A maximized form saves mode 1 with the remembered normal bounds; otherwise mode 0
            // with the current bounds, so the next Load always gets a normal-size rectangle.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.ExecWindowMode = 1;
                Properties.Settings.Default.ExecWindowPosition = m_RestoreExecWindowPosition;
                Properties.Settings.Default.ExecWindowSize     = m_RestoreExecWindowSize;
            }
            else
            {
                Properties.Settings.Default.ExecWindowMode = 0;
                Properties.Settings.Default.ExecWindowPosition = this.Location;
                Properties.Settings.Default.ExecWindowSize     = this.Size;
            }

            // Both the index and the text are saved; the index is -1 after a typed value, and Load
            // then uses the text.
            Properties.Settings.Default.ExecWindowScaleIndex = this.tscbScale.SelectedIndex;
            Properties.Settings.Default.ExecWindowScaleText = this.tscbScale.Text;
            
            Properties.Settings.Default.Save();
        }

        private void tsbOK_Click(object sender, EventArgs e)
        {
            EndFixed(true);
        }

        private void tsbCancel_Click(object sender, EventArgs e)
        {
            EndFixed(false);
        }

        /// <summary>
        /// With OK the result is OK only if the output box holds an image, otherwise Cancel. With
        /// Cancel the result is left as it is before Close.
        /// </summary>
        public void EndFixed(bool okcancel)
        {
            // 画像があるかどうか
            if (okcancel == true)
            {
                if (this.ipbOutputImage.Image != null)
                {
                    this.DialogResult = DialogResult.OK;
                }
                else {
                    this.DialogResult = DialogResult.Cancel;
                }
            }

            this.Close();
        }

        private void tsmenuCopy_Click(object sender, EventArgs e)
        {
            ClipboardCopy();
        }

        public void ClipboardCopy()
        {
            // Puts two formats on the clipboard: a bitmap flattened onto black, for readers that
            // ignore alpha, and a PNG stream that keeps transparency. The inner null check repeats
            // the outer one on a local copy.
            if (this.ipbOutputImage.Image != null)
            {
                //Imageを取得
                Image img = this.ipbOutputImage.Image;

                if (img == null)
                {
                    return;
                }

                //PNG形式のデータを作成
                MemoryStream msPng = new MemoryStream();
                img.Save(msPng, System.Drawing.Imaging.ImageFormat.Png);

                //DataObjectを作成
                DataObject data = new DataObject();

                //背景黒色で画像をクリップボード形式に変更
                Bitmap imgNew1 = new Bitmap(img);
                // The 32bpp ARGB target is filled black and the image is drawn over it at its own
                // size, so transparent areas come out black in the bitmap format.
                Bitmap imgNew2 = new Bitmap(imgNew1.Width, imgNew1.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (Graphics g = Graphics.FromImage(imgNew2))
                {
                    g.FillRectangle(Brushes.Black, new Rectangle(0, 0, imgNew2.Width, imgNew2.Height));
                    g.DrawImage(imgNew1, 0, 0);
                }
                data.SetData(DataFormats.Bitmap, imgNew2);

                //PNG形式のデータを追加
                data.SetData("PNG", msPng);

                //クリップボードにデータ・オブジェクトを設定
                iClipboard.SetDataObject(data);
            }
        }

        /// <summary>
        /// A valid pick applies the zoom to both boxes, then sets m_ScaleLeave before clearing
        /// ActiveControl, so the Leave handler that runs as focus moves away skips re-parsing.
        /// </summary>
        private void tscbScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            double scale = 0;
            if (StringCheckScale(out scale) == true)
            {
                this.ipbInputImage.ImageScale = scale;
                this.ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;

                this.ipbOutputImage.ImageScale = scale;
                this.ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;

                m_ScaleLeave = true;
                this.ActiveControl = null;
                return;
            }
            else
            {
                if (this.tscbScale.Text.CompareTo("Fit") == 0)
                {
                    this.ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    this.ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;

                    m_ScaleLeave = true;
                    this.ActiveControl = null;
                    return;
                }
            }
        }

        /// <summary>
        /// Strips "%", requires at least one digit, parses the rest under the current culture,
        /// takes the absolute value, clamps it to 1 to 2400, rewrites the text and returns a
        /// fraction. "250%" gives text "250%" and 2.5; "-30" gives 0.3; "5000" gives "2400%" and
        /// 24; "0.5" gives "1%" and 0.01. "Fit" has no digit, so it fails with the text untouched;
        /// "12abc" has a digit but fails to parse, so the text is cleared.
        /// </summary>
        private bool StringCheckScale(out double scale)
        {
            string buf = this.tscbScale.Text;

            buf = buf.Replace("%", "");
            Match match = Regex.Match(buf, "[0-9]");
            if (match.Success == false)
            {
                scale = 0;
                return false;
            }

            double temp;
            if (double.TryParse(buf, System.Globalization.NumberStyles.Any, null, out temp))
            {
                scale = temp;
                scale = Math.Abs(scale);
                if (scale > 2400)
                {
                    scale = 2400;
                }
                else if (scale < 1)
                { 
                    scale = 1;
                }

                this.tscbScale.Text = scale.ToString() + "%";

                scale = scale / 100;
                return true;
            }

            scale = 0;
            this.tscbScale.Text = "";
            return false;
        }

        private void tscbScale_KeyDown(object sender, KeyEventArgs e)
        {
            // The key is passed to iPictUtil.NumberCheck first; the zoom is applied only when
            // Enter is pressed. This path does not set m_ScaleLeave, so a later Leave parses the
            // normalized text again.
            iPictUtil.NumberCheck(e);
            if (e.KeyCode == Keys.Return)
            {
                double scale = 0;
                if (StringCheckScale(out scale) == true)
                {
                    this.ipbInputImage.ImageScale = scale;
                    this.ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;

                    this.ipbOutputImage.ImageScale = scale;
                    this.ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    return;
                }
                else
                {
                    if (this.tscbScale.Text.CompareTo("Fit") == 0)
                    {
                        this.ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                        this.ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    }
                    return;
                }
            }
        }

        private void tscbScale_Leave(object sender, EventArgs e)
        {
            // Typed text is applied when focus leaves, unless a list selection already applied it.
            // In that case the flag is cleared so the next Leave is handled normally.
            if (m_ScaleLeave != true)
            {
                double scale = 0;
                if (StringCheckScale(out scale) == true)
                {
                    this.ipbInputImage.ImageScale = scale;
                    this.ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;

                    this.ipbOutputImage.ImageScale = scale;
                    this.ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    return;
                }
                else
                {
                    if (this.tscbScale.Text.CompareTo("Fit") == 0)
                    {
                        this.ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                        this.ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                        return;
                    }
                }

            }
            else
            {
                m_ScaleLeave = false;
            }
        }

        private void picColor1_Click(object sender, EventArgs e)
        {
            // Index 0 selects the composite and 1 to 4 the channels. The red frame is moved 1
            // pixel up and left of the clicked thumbnail so it surrounds it.
            this.ipbOutputImage.SelectIndex(0);
            this.picColor1_Dummy.Location = new Point(this.picColor1.Location.X - 1, this.picColor1.Location.Y - 1);
        }

        private void picColor2_Click(object sender, EventArgs e)
        {
            this.ipbOutputImage.SelectIndex(1);
            this.picColor1_Dummy.Location = new Point(this.picColor2.Location.X - 1, this.picColor2.Location.Y - 1);
        }

        private void picColor3_Click(object sender, EventArgs e)
        {
            this.ipbOutputImage.SelectIndex(2);
            this.picColor1_Dummy.Location = new Point(this.picColor3.Location.X - 1, this.picColor3.Location.Y - 1);
        }

        private void picColor4_Click(object sender, EventArgs e)
        {
            this.ipbOutputImage.SelectIndex(3);
            this.picColor1_Dummy.Location = new Point(this.picColor4.Location.X - 1, this.picColor4.Location.Y - 1);
        }

        private void picColor5_Click(object sender, EventArgs e)
        {
            this.ipbOutputImage.SelectIndex(4);
            this.picColor1_Dummy.Location = new Point(this.picColor5.Location.X - 1, this.picColor5.Location.Y - 1);
        }

        private void tsbCopy_Click(object sender, EventArgs e)
        {
            ClipboardCopy();
        }

        private void tsbHistgram_Click(object sender, EventArgs e)
        {
            // CheckOnClick toggles Checked before Click is raised, so the box receives the new
            // state.
            this.ipbOutputImage.Histgram = this.tsbHistgram.Checked;
        }

        private void tsbGrayScale_Click(object sender, EventArgs e)
        {
            // Same pattern as the histogram toggle: the new check state becomes the output box's
            // GrayScaleBtn flag.
            this.ipbOutputImage.GrayScaleBtn = this.tsbGrayScale.Checked;
        }
    }
}
