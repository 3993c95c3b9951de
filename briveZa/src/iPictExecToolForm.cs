/*
 * Runs a floating parameter window beside a parent iPictExecSharp window, with ten
 * slider-and-text-box rows that edit the parent's sharpening values. CreateForm picks one of four
 * layouts from the image type and the interface type. Each layout stacks controls top-down through
 * a shared running offset and seeds every row from the parent's Alpha table. The event handlers
 * reach the rows through index arrays that Load fills, so they rely on Load having run. Slider
 * drags, Return in a box and focus leaving a box all clamp the value and push it to the parent
 * through DataChange, but only after CreateForm has set m_create. WndProc snaps the window to the
 * parent's right edge and stores the docking state and offset in the parent, and closing only
 * hides the window unless the parent has set m_close.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using iUtility;

namespace briveZa
{
    /// <summary>
    /// Parameter values come from the parent through Alpha when a layout is built and go back
    /// through DataChange, DataTypeChange and EndFixed; the form itself keeps only layout, focus
    /// and docking bookkeeping.
    /// </summary>
    public class iPictExecToolForm : System.Windows.Forms.Form
    {
        #region Private field
        /// <summary>
        /// Count of slider rows; sizes the three per-row arrays, whose slots 0 to 9 stand for Data1
        /// to Data10.
        /// </summary>
        private const int DataMax = 10;
        //ウインドウマネージャのコマンド

        //コマンド
        const int WM_SYSCOMMAND = 0x0112;
        
        //マウスイベント用メッセージ
        const int WM_NCLBUTTONDOWN = 0x00A1;//左クリック
        /// <summary>
        /// A release on the title bar or border arms the snap test in WndProc.
        /// </summary>
        const int WM_NCLBUTTONUP = 0x00A2;//左クリック解放
        const int WM_NCLBUTTONDBLCLK = 0x00A3;//左ダブルクリック
        const int WM_NCMOUSEMOVE = 0x00A0;//マウスポインタの移動

        /// <summary>
        /// Arrives when a drag or resize loop ends; WndProc both arms the snap and runs it one last
        /// time on this message, then disarms it.
        /// </summary>
        const int WM_EXITSIZEMOVE = 0x0232;//移動解放

        /// <summary>
        /// Compared with the system-command word after its low four bits are masked off.
        /// </summary>
        const int SC_RESTORE = 0xF120;
        const int SC_MINIMIZE = 0xF020;
        const int SC_MAXIMIZE = 0xF030;

        /// <summary>
        /// Owner of all parameter data and docking state; every handler here reads or writes
        /// through it.
        /// </summary>
        private iPictExecSharp m_parent;    //デフォルト        
        /// <summary>
        /// True from a non-client left-button release, or from the start of WM_EXITSIZEMOVE,
        /// until the end of WM_EXITSIZEMOVE. WndProc runs the snap
        /// test only while this is set, so non-client mouse moves before any release do not snap
        /// the window.
        /// </summary>
        private bool m_mouse;               //マウス位置情報
        /// <summary>
        /// Set once by CreateForm after a layout is built and never cleared in this class; until
        /// then the slider and Return handlers do nothing, and the Leave and radio-button handlers
        /// update only the controls, not the parent.
        /// </summary>
        private bool m_create;              //作成終了待ち        

        /// <summary>アルファ値を取得します。</summary>
        public int[][] Alpha
        {
            // Returns the parent's jagged array itself, indexed first by the sharp type passed to
            // a layout and then by the DataNo row number.
            get { return m_parent.m_alphas; }
        }
        /// <summary>重み値を取得します。</summary>
        public float[] Weight
        {
            get { return m_parent.m_weight; }
        }

        /// <summary>
        /// Per-row flag set when Return commits a value, so the Leave that follows from clearing
        /// ActiveControl skips a second commit; TextBoxLeave clears it again.
        /// </summary>
        private bool[] m_tbDataLeave = new bool[DataMax];
        /// <summary>
        /// Filled in Load so that slot i holds box i+1; the handlers reach the boxes only through
        /// this array and reach the sliders only through m_trbDatas.
        /// </summary>
        private TextBox[] m_tbDatas = new TextBox[DataMax];
        private TrackBar[] m_trbDatas = new TrackBar[DataMax];
        //配置用のポイント
        private System.Drawing.Size m_loc = new System.Drawing.Size(0, 0);

        /// <summary>
        /// Stored by CreateForm before the layout runs, because rbTitle1_CheckedChanged reads its
        /// sharpType when a layout checks rbTitle1.
        /// </summary>
        private iPictExecTypes m_ExecTypes;                       //拡張フォームタイプ
        #endregion

        #region マウス用

        /// <summary>
        /// ウインドウプロシージャ・ウインドウ内外でのマウスイベントを捕捉
        /// </summary>
        /// <param name="m">処理するメッセージ</param>
        protected override void WndProc(ref Message m)
        {
            // Arms the snap test; WM_EXITSIZEMOVE also sets it, so the test below always runs once
            // for that message.
            if (m.Msg == WM_NCLBUTTONUP || m.Msg == WM_EXITSIZEMOVE) m_mouse = true;

            //実際にマウスイベントが起きた時
            if (m.Msg == WM_NCMOUSEMOVE || m.Msg == WM_EXITSIZEMOVE)
            {
                // Snap test: the window's top must lie between one window height above the
                // parent's top and the parent's bottom, and its left edge within 20 pixels either
                // side of the parent's right edge. Example: a parent at (100, 50) sized 400 by 300
                // has its right edge at 500; this window at (512, 120) passes because 480 < 512 <
                // 520, so it moves to X 500 and stores a dock offset of 70. At X 530 the test
                // fails and docking is cleared.
                if (m_mouse)
                {
                    if (m_parent.Location.Y - this.Size.Height < this.Location.Y)
                    {
                        if (m_parent.Location.Y + m_parent.Size.Height > this.Location.Y)
                        {
                            if (m_parent.Location.X + m_parent.Size.Width + 20 > this.Location.X)
                            {
                                if (m_parent.Location.X + m_parent.Size.Width - 20 < this.Location.X)
                                {
                                    // Only X changes; Y stays where the user left it. This
                                    // assignment raises Move, which passes the new location on to
                                    // the parent.
                                    Location = new Point(m_parent.Location.X + m_parent.Size.Width,
                                        Location.Y);
                                    m_parent.m_docking = true;
                                    // Vertical offset from the parent's top, kept in the parent
                                    // together with the docking flag.
                                    m_parent.m_dockDef = this.Location.Y - m_parent.Location.Y;
                                }
                                else
                                {
                                    // Any failed condition clears docking, so dragging the window
                                    // away undocks it.
                                    m_parent.m_docking = false;
                                }
                            }
                            else
                            {
                                m_parent.m_docking = false;
                            }
                        }
                        else
                        {
                            m_parent.m_docking = false;
                        }
                    }
                    else
                    {
                        m_parent.m_docking = false;
                    }
                }

                // Disarms only after the test, so the final position at the end of a drag is still
                // snapped; after this, non-client moves do nothing until the next release.
                if (m.Msg == WM_EXITSIZEMOVE) m_mouse = false;
            }

            if (m.Msg == WM_SYSCOMMAND)
            {
                // The low four bits of the command word are used by the system, so they are masked
                // off before matching the SC_ values.
                int prm = (m.WParam.ToInt32() & 0xfff0);
                switch (prm)
                {
                    case SC_RESTORE:
                        {
                            break;
                        }
                    case SC_MINIMIZE:
                        {
                            break;
                        }
                    // Maximizing undocks; restore and minimize are passed on unchanged.
                    case SC_MAXIMIZE:
                        {
                            //ロックを解除する
                            m_parent.m_docking = false;
                            break;
                        }
                }
            }
            // Every message, including the ones handled above, still goes to the default
            // procedure, so nothing here suppresses moving, sizing or system commands.
            base.WndProc(ref m);
        }

        /// <summary>位置の初期化</summary>
        private Point m_oldMovePoint = new Point(0, 0);

        /// <summary>オーナーフォームの移動｜矢印キー移動を制御する</summary>
        /// <param name="pt">オーナーフォームの移動量</param>
        public void FormMoving(Point pt)
        {
            // Moves only when the requested point differs from the last requested one. The
            // comparison is against m_oldMovePoint, not the current Location, so a repeat of the
            // same point leaves the window where it is, even if the user has dragged it since.
            if (pt.X != m_oldMovePoint.X || pt.Y != m_oldMovePoint.Y)
            {
                m_oldMovePoint = new Point(pt.X, pt.Y);
                // Setting Location raises Move, which reports the new location back to the parent
                // through its FormMoving.
                this.Location = new Point(pt.X, pt.Y);
            }
        }

        #endregion
        
        #region メソッド
        /// <summary>コンストラクタ</summary>
        public iPictExecToolForm(iPictExecSharp parent)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            InitializeComponent();
            //
            m_parent = parent;
            // The designer sets every PermitChars to null, so these assignments must follow
            // InitializeComponent; each box gets its own array of the ten decimal digits.
            tbData1.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            tbData2.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            tbData3.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            tbData4.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            tbData5.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            tbData6.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            tbData7.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            tbData8.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            tbData9.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            tbData10.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
        }
        /// <summary>フォームがロードされる前</summary>
        private void iPictExecToolForm_Load(object sender, EventArgs e)
        {
            // Clears any pending Return-commit flags before the form is first used.
            int cnt = 0;

            for (; cnt < m_tbDataLeave.Length; cnt++)
                m_tbDataLeave[cnt] = false;

            cnt = 0;
            // This order fixes the index mapping: slot i holds control i+1, and the handlers cast
            // that index to iEnum.DataNo. The same order must hold in m_trbDatas below and in the
            // indices the event handlers pass.
            m_tbDatas[cnt++] = tbData1; m_tbDatas[cnt++] = tbData2; m_tbDatas[cnt++] = tbData3;
            m_tbDatas[cnt++] = tbData4; m_tbDatas[cnt++] = tbData5; m_tbDatas[cnt++] = tbData6;
            m_tbDatas[cnt++] = tbData7; m_tbDatas[cnt++] = tbData8; m_tbDatas[cnt++] = tbData9;
            m_tbDatas[cnt++] = tbData10;

            cnt = 0;
            m_trbDatas[cnt++] = trbData1; m_trbDatas[cnt++] = trbData2; m_trbDatas[cnt++] = trbData3;
            m_trbDatas[cnt++] = trbData4; m_trbDatas[cnt++] = trbData5; m_trbDatas[cnt++] = trbData6;
            m_trbDatas[cnt++] = trbData7; m_trbDatas[cnt++] = trbData8; m_trbDatas[cnt++] = trbData9;
            m_trbDatas[cnt++] = trbData10;
        }
        /// <summary>フォームが閉じられますの。イベント時</summary>
        private void iPictExecToolForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //メインフォームが閉じる時
            if (!m_parent.m_close)
            {
                //フォームをキャンセルし隠す
                e.Cancel = true;
                // Hiding keeps this instance and its control values for the next Show; the close
                // goes ahead only once the parent's m_close is true.
                this.Hide();
            }
        }
        /// <summary>シャープ調整処理のデータ初期化</summary>
        /// <param name="no">データのenum番号</param>
        /// <param name="lbl">データの名称</param>
        /// <param name="trb">データの調整用TrackBar</param>
        /// <param name="tb">データの調整用TextBox</param>
        /// <param name="text">データの日本語名称</param>
        /// <param name="max">最大値</param>
        /// <param name="value">初期値</param>
        private void SrDataSet(iEnum.DataNo no,
                                Label lbl, TrackBar trb, mibeVio.iTextBox tb,
                                string text, int max, int value)
        {
            lbl.Text = text;
            // Maximum is set before Value because a TrackBar throws on a Value outside Minimum to
            // Maximum; the Alpha entry must lie between the Minimum, left at its default by the
            // designer, and max.
            trb.Maximum = max;
            trb.Value = value;
            tb.Text = value.ToString();
            // The box length is the digit count of the maximum: 50 allows 2 characters and 100
            // allows 3.
            tb.MaxLength = max.ToString().Length;
        }
        /// <summary>フォーム上に組み込まれているコントロールの配置を処理します。</summary>
        /// <param name="cl">配置するコントロール</param>
        private void SetLocation(Control cl)
        {
            // Places the control at X 3 and the running Y, then advances the offset by the
            // control's height plus a 3-pixel gap. With the designer sizes, lblTitle1 (height 12)
            // lands at Y 0 and moves the offset to 15, plData1 (height 50) lands at 15 and moves
            // it to 68, and plData2 lands at 68.
            cl.Location = new Point(3, m_loc.Height); m_loc.Height += (cl.Size.Height + 3);
        }
        /// <summary>ボタンの縦位置を配置します。</summary>
        /// <param name="cl">配置するボタン</param>
        /// <param name="plas">配置位置を進めるか</param>
        private void SetBotton(Control cl, bool plas)
        {
            // Keeps the button's X and moves it to the running Y.
            cl.Location = new Point(cl.Location.X, m_loc.Height);
            // OK is placed with plas false and Cancel with true, so both share one row and the
            // offset advances once, by the designer's button height of 33 plus 3.
            if (plas) m_loc.Height += (cl.Size.Height + 3);
        }
        
        #region 配置 YCC

        /// <summary>
        /// Type1 YCC layout with ten rows: rbTitle1 selects the single combined YCC strength in row
        /// 4, and rbTitle2 selects the three per-channel rows 5 to 7. ext is the sharp type and
        /// picks the Alpha row that seeds every slider.
        /// </summary>
        private void CreateSharpYccToolBox1(int ext)
        {
            //ローケーションの位置を初期化
            m_loc = new Size(0, 0);
            //------------------------------------------------------------

            SetLocation(this.lblTitle1);
            this.lblTitle1.Text = "Frequency";

            SetLocation(this.plData1);
            SrDataSet(iEnum.DataNo.Data1, this.lblData1, this.trbData1, this.tbData1,
                      "High", 50, Alpha[ext][(int)iEnum.DataNo.Data1]);

            SetLocation(this.plData2);
            SrDataSet(iEnum.DataNo.Data2, this.lblData2, this.trbData2, this.tbData2,
                      "Middle", 50, Alpha[ext][(int)iEnum.DataNo.Data2]);

            SetLocation(this.plData3);
            SrDataSet(iEnum.DataNo.Data3, this.lblData3, this.trbData3, this.tbData3,
                      "Low", 50, Alpha[ext][(int)iEnum.DataNo.Data3]);

            SetLocation(this.rbTitle1);
            this.rbTitle1.Text = "ColorSpaceAll";

            SetLocation(this.plData4);
            SrDataSet(iEnum.DataNo.Data4, this.lblData4, this.trbData4, this.tbData4,
                      "YCC", 50, Alpha[ext][(int)iEnum.DataNo.Data4]);

            SetLocation(this.rbTitle2);
            this.rbTitle2.Text = "ColorSpaceEach";

            SetLocation(this.plData5);
            SrDataSet(iEnum.DataNo.Data5, this.lblData5, this.trbData5, this.tbData5,
                      "YccY", 50, Alpha[ext][(int)iEnum.DataNo.Data5]);

            SetLocation(this.plData6);
            SrDataSet(iEnum.DataNo.Data6, this.lblData6, this.trbData6, this.tbData6,
                      "YccCr", 50, Alpha[ext][(int)iEnum.DataNo.Data6]);

            SetLocation(this.plData7);
            SrDataSet(iEnum.DataNo.Data7, this.lblData7, this.trbData7, this.tbData7,
                      "YccCb", 50, Alpha[ext][(int)iEnum.DataNo.Data7]);

            SetLocation(this.lblTitle2);
            this.lblTitle2.Text = "Contrast";

            SetLocation(this.plData8);
            SrDataSet(iEnum.DataNo.Data8, this.lblData8, this.trbData8, this.tbData8,
                      "High", 100, Alpha[ext][(int)iEnum.DataNo.Data8]);

            SetLocation(this.plData9);
            SrDataSet(iEnum.DataNo.Data9, this.lblData9, this.trbData9, this.tbData9,
                      "Low", 100, Alpha[ext][(int)iEnum.DataNo.Data9]);

            SetLocation(this.lblTitle3);
            this.lblTitle3.Text = "Overlay";

            SetLocation(this.plData10);
            SrDataSet(iEnum.DataNo.Data10, this.lblData10, this.trbData10, this.tbData10,
                      "Pass", 100, Alpha[ext][(int)iEnum.DataNo.Data10]);
            
            SetBotton(this.btnOK, false);
            SetBotton(this.btnCancel, true);
            //ビジュアルの設定
            this.lblTitle4.Visible = false;
            // Checking rbTitle1 raises CheckedChanged, which enables row 4 and disables rows 5 to
            // 7 unless the sharp type is Sy. m_create is still false at this point, so the parent
            // is not told of the mode. If rbTitle1 is already checked from an earlier layout, no
            // event fires and the panels keep their current state.
            this.rbTitle1.Checked = true; this.rbTitle2.Checked = false;
        }

        /// <summary>
        /// Type2 YCC layout with seven rows: one combined frequency row, three colour rows and no
        /// All/Each switch. The radio buttons and rows 8 to 10 are hidden. The row numbers shift,
        /// so DataNo.Data5 here is the contrast High value rather than a colour channel.
        /// </summary>
        private void CreateSharpYccToolBox2(int ext)
        {
            //ローケーションの位置を初期化
            m_loc = new Size(0, 0);
            //------------------------------------------------------------

            SetLocation(this.lblTitle1);
            this.lblTitle1.Text = "Frequency";

            SetLocation(this.plData1);
            SrDataSet(iEnum.DataNo.Data1, this.lblData1, this.trbData1, this.tbData1,
                      "HML", 50, Alpha[ext][(int)iEnum.DataNo.Data1]);

            SetLocation(this.lblTitle2);
            this.lblTitle2.Text = "ColorSpace";

            SetLocation(this.plData2);
            SrDataSet(iEnum.DataNo.Data2, this.lblData2, this.trbData2, this.tbData2,
                      "YccY", 50, Alpha[ext][(int)iEnum.DataNo.Data2]);

            SetLocation(this.plData3);
            SrDataSet(iEnum.DataNo.Data3, this.lblData3, this.trbData3, this.tbData3,
                      "YccCr", 50, Alpha[ext][(int)iEnum.DataNo.Data3]);

            SetLocation(this.plData4);
            SrDataSet(iEnum.DataNo.Data4, this.lblData4, this.trbData4, this.tbData4,
                      "YccCb", 50, Alpha[ext][(int)iEnum.DataNo.Data4]);

            SetLocation(this.lblTitle3);
            this.lblTitle3.Text = "Contrast";

            SetLocation(this.plData5);
            SrDataSet(iEnum.DataNo.Data5, this.lblData5, this.trbData5, this.tbData5,
                      "High", 100, Alpha[ext][(int)iEnum.DataNo.Data5]);

            SetLocation(this.plData6);
            SrDataSet(iEnum.DataNo.Data6, this.lblData6, this.trbData6, this.tbData6,
                      "Low", 100, Alpha[ext][(int)iEnum.DataNo.Data6]);

            SetLocation(this.lblTitle4);
            this.lblTitle4.Text = "Overlay";

            SetLocation(this.plData7);
            SrDataSet(iEnum.DataNo.Data7, this.lblData7, this.trbData7, this.tbData7,
                      "Pass", 100, Alpha[ext][(int)iEnum.DataNo.Data7]);

            SetBotton(this.btnOK, false);
            SetBotton(this.btnCancel, true);
            //ビジュアルの設定
            this.rbTitle1.Visible = false; this.rbTitle2.Visible = false;
            this.plData8.Visible = false; this.plData9.Visible = false;
            this.plData10.Visible = false;
        }
        
        #endregion

        #region 配置 RGB

        /// <summary>
        /// Same structure and ranges as the Type1 YCC layout; only the channel labels differ.
        /// </summary>
        private void CreateSharpRgbToolBox1(int ext)
        {
            //ローケーションの位置を初期化
            m_loc = new Size(0, 0);
            //------------------------------------------------------------
            SetLocation(this.lblTitle1);
            this.lblTitle1.Text = "Frequency";

            SetLocation(this.plData1);
            SrDataSet(iEnum.DataNo.Data1, this.lblData1, this.trbData1, this.tbData1,
                      "High", 50, Alpha[ext][(int)iEnum.DataNo.Data1]);

            SetLocation(this.plData2);
            SrDataSet(iEnum.DataNo.Data2, this.lblData2, this.trbData2, this.tbData2,
                      "Middle", 50, Alpha[ext][(int)iEnum.DataNo.Data2]);

            SetLocation(this.plData3);
            SrDataSet(iEnum.DataNo.Data3, this.lblData3, this.trbData3, this.tbData3,
                      "Low", 50, Alpha[ext][(int)iEnum.DataNo.Data3]);

            SetLocation(this.rbTitle1);
            this.rbTitle1.Text = "ColorSpaceAll";

            SetLocation(this.plData4);
            SrDataSet(iEnum.DataNo.Data4, this.lblData4, this.trbData4, this.tbData4,
                      "RGB", 50, Alpha[ext][(int)iEnum.DataNo.Data4]);

            SetLocation(this.rbTitle2);
            this.rbTitle2.Text = "ColorSpaceEach";

            SetLocation(this.plData5);
            SrDataSet(iEnum.DataNo.Data5, this.lblData5, this.trbData5, this.tbData5,
                      "RgbR", 50, Alpha[ext][(int)iEnum.DataNo.Data5]);

            SetLocation(this.plData6);
            SrDataSet(iEnum.DataNo.Data6, this.lblData6, this.trbData6, this.tbData6,
                      "RgbG", 50, Alpha[ext][(int)iEnum.DataNo.Data6]);

            SetLocation(this.plData7);
            SrDataSet(iEnum.DataNo.Data7, this.lblData7, this.trbData7, this.tbData7,
                      "RgbB", 50, Alpha[ext][(int)iEnum.DataNo.Data7]);

            SetLocation(this.lblTitle2);
            this.lblTitle2.Text = "Contrast";

            SetLocation(this.plData8);
            SrDataSet(iEnum.DataNo.Data8, this.lblData8, this.trbData8, this.tbData8,
                      "High", 100, Alpha[ext][(int)iEnum.DataNo.Data8]);

            SetLocation(this.plData9);
            SrDataSet(iEnum.DataNo.Data9, this.lblData9, this.trbData9, this.tbData9,
                      "Low", 100, Alpha[ext][(int)iEnum.DataNo.Data9]);

            SetLocation(this.lblTitle3);
            this.lblTitle3.Text = "Overlay";

            SetLocation(this.plData10);
            SrDataSet(iEnum.DataNo.Data10, this.lblData10, this.trbData10, this.tbData10,
                      "Pass", 100, Alpha[ext][(int)iEnum.DataNo.Data10]);
            
            SetBotton(this.btnOK, false);
            SetBotton(this.btnCancel, true);
            //ビジュアルの設定
            this.lblTitle4.Visible = false;
            this.rbTitle1.Checked = true; this.rbTitle2.Checked = false;
        }

        /// <summary>
        /// Same structure and ranges as the Type2 YCC layout, with RGB channel labels.
        /// </summary>
        private void CreateSharpRgbToolBox2(int ext)
        {
            //ローケーションの位置を初期化
            m_loc = new Size(0, 0);
            //------------------------------------------------------------

            SetLocation(this.lblTitle1);
            this.lblTitle1.Text = "Frequency";

            SetLocation(this.plData1);
            SrDataSet(iEnum.DataNo.Data1, this.lblData1, this.trbData1, this.tbData1,
                      "HML", 50, Alpha[ext][(int)iEnum.DataNo.Data1]);

            SetLocation(this.lblTitle2);
            this.lblTitle2.Text = "ColorSpace";

            SetLocation(this.plData2);
            SrDataSet(iEnum.DataNo.Data2, this.lblData2, this.trbData2, this.tbData2,
                      "RgbR", 50, Alpha[ext][(int)iEnum.DataNo.Data2]);

            SetLocation(this.plData3);
            SrDataSet(iEnum.DataNo.Data3, this.lblData3, this.trbData3, this.tbData3,
                      "RgbG", 50, Alpha[ext][(int)iEnum.DataNo.Data3]);

            SetLocation(this.plData4);
            SrDataSet(iEnum.DataNo.Data4, this.lblData4, this.trbData4, this.tbData4,
                      "RgbB", 50, Alpha[ext][(int)iEnum.DataNo.Data4]);

            SetLocation(this.lblTitle3);
            this.lblTitle3.Text = "Contrast";

            SetLocation(this.plData5);
            SrDataSet(iEnum.DataNo.Data5, this.lblData5, this.trbData5, this.tbData5,
                      "High", 100, Alpha[ext][(int)iEnum.DataNo.Data5]);

            SetLocation(this.plData6);
            SrDataSet(iEnum.DataNo.Data6, this.lblData6, this.trbData6, this.tbData6,
                      "Low", 100, Alpha[ext][(int)iEnum.DataNo.Data6]);

            SetLocation(this.lblTitle4);
            this.lblTitle4.Text = "Overlay";

            SetLocation(this.plData7);
            SrDataSet(iEnum.DataNo.Data7, this.lblData7, this.trbData7, this.tbData7,
                      "Pass", 100, Alpha[ext][(int)iEnum.DataNo.Data7]);

            SetBotton(this.btnOK, false);
            SetBotton(this.btnCancel, true);
            //ビジュアルの設定
            this.rbTitle1.Visible = false; this.rbTitle2.Visible = false;
            this.plData8.Visible = false; this.plData9.Visible = false;
            this.plData10.Visible = false;
        }

        #endregion

        #region Constracter 配置更新

        /// <summary>フォーム上に作る物を作る（コンストラクト）</summary>
        public void CreateForm(iPictExecTypes exTypes, iEnum.InterfaceType interfaceType)
        {
            m_ExecTypes = exTypes;

            // Only ImageType.Rgb selects the RGB layouts, and any other image type gets the YCC
            // ones; likewise, any interface type other than Type1 gets the seven-row layout.
            if (iEnum.ImageType.Rgb == m_ExecTypes.iType)
            {
                // sharpType is cast to int to pick the Alpha row the layout reads.
                if (iEnum.InterfaceType.Type1 == interfaceType)
                    CreateSharpRgbToolBox1((int)m_ExecTypes.sharpType);
                else
                    CreateSharpRgbToolBox2((int)m_ExecTypes.sharpType);
            }
            else
            {
                if (iEnum.InterfaceType.Type1 == interfaceType)
                    CreateSharpYccToolBox1((int)m_ExecTypes.sharpType);
                else
                    CreateSharpYccToolBox2((int)m_ExecTypes.sharpType);
            }

            //この時点でDockingがOKになることを保証する。
            m_create = true;
        }

        #endregion

        #endregion

        #region JPEGPict用TrackBar／TextBox制御
        /// <summary>TrackBar値の変更があった時</summary>
        /// <param name="no">データのenum</param>
        private void TrackBarScroll(int no)
        {
            // Scroll fires for user drags and slider keys, not for the Value assignments made
            // while a layout is built; the guard also blocks any event that arrives before
            // CreateForm finishes.
            if (!m_create) return;
            //値の更新
            m_tbDatas[no].Text = m_trbDatas[no].Value.ToString();
            // Repaints the box at once so the number keeps up with a drag.
            m_tbDatas[no].Refresh();
            //メインのプロシージャ呼び
            m_parent.DataChange((iEnum.DataNo)no, m_trbDatas[no].Value);
        }
        /// <summary>TextBoxでキー操作が行われた時</summary>
        /// <param name="e">キーイベント</param>
        /// <param name="no">1～10処理を何番目に行ってあるか</param>
        private void TextBoxKeyDown(System.Windows.Forms.KeyEventArgs e, int no)
        {
            if (!m_create) return;
            iPictUtil.NumberCheck(e);
            // Only Return commits a value; other keys only go through NumberCheck.
            if (e.KeyCode == Keys.Return)
            {
                // Starts at 0, so text that fails to parse, such as an empty box, commits 0 rather
                // than keeping the old value.
                int data = 0;
                //値の調整
                try
                {
                    double dstr;
                    // NumberStyles.Any with a null provider parses by the current culture, and the
                    // cast below truncates the result.
                    if (double.TryParse(
                        m_tbDatas[no].Text,
                        System.Globalization.NumberStyles.Any,
                        null, out dstr))
                    {
                        // The cast truncates toward zero, so "12.7" gives 12.
                        data = (int)dstr;
                    }

                    // Clamps into the slider's range. Example with a maximum of 50: "75" becomes
                    // 50, "12" stays 12, and an empty box stays 0, the default Minimum.
                    if (m_trbDatas[no].Minimum > data) data = m_trbDatas[no].Minimum;
                    if (m_trbDatas[no].Maximum < data) data = m_trbDatas[no].Maximum;
                }
                catch
                {
                }
                finally
                {
                    //値のセット
                    m_tbDatas[no].Text = data.ToString();
                    // The box text, the slider and the parent are all set from the same data, so
                    // the three stay in step after every commit. Clearing ActiveControl next takes
                    // focus off the box and raises its Leave, which TextBoxLeave skips because of
                    // the flag set just before.
                    m_trbDatas[no].Value = data;
                    //メインのプロシージャ呼び
                    m_parent.DataChange((iEnum.DataNo)no, data);
                    //フォーカスが抜けた判定する。
                    m_tbDataLeave[no] = true; this.ActiveControl = null;                    
                }
            }
        }
        /// <summary> TextBoxでフォーカスが抜けた時</summary>
        /// <param name="no">1～10処理を何番目に行ってあるか</param>
        private void TextBoxLeave(int no)
        {
            // Commits on focus loss unless this Leave was caused by a Return commit made just
            // before.
            if (!m_tbDataLeave[no])
            {
                int data = 0;
                //値の調整
                try
                {
                    double dstr;
                    if (double.TryParse(
                        m_tbDatas[no].Text,
                        System.Globalization.NumberStyles.Any,
                        null, out dstr))
                    {
                        // Parses the text a second time, with the default style and the current
                        // culture. If that throws, the empty catch leaves data at 0, and the
                        // finally block still writes 0 to the box, the slider and the parent.
                        data = (int)double.Parse(m_tbDatas[no].Text);
                    }
                    if (m_trbDatas[no].Minimum > data) data = m_trbDatas[no].Minimum;
                    if (m_trbDatas[no].Maximum < data) data = m_trbDatas[no].Maximum;
                }
                catch
                {
                }
                finally
                {
                    //値のセット
                    m_tbDatas[no].Text = data.ToString();
                    m_trbDatas[no].Value = data;
                    // The box and the slider are corrected even before CreateForm runs, but the
                    // parent hears of the value only afterwards.
                    if (m_create)
                        m_parent.DataChange((iEnum.DataNo)no, data);
                }
            }
            else
            {
                // Consumes the flag, so only the one Leave right after a Return commit is skipped.
                m_tbDataLeave[no] = false;
            }
        }

        #endregion

        #region TrackBar
        //TrackBar値の変更があった時
        private void trbData1_Scroll(object sender, EventArgs e) { TrackBarScroll(0); }
        /// <summary>
        /// The indices are zero-based, one less than the control number, matching the slots Load
        /// fills.
        /// </summary>
        private void trbData2_Scroll(object sender, EventArgs e) { TrackBarScroll(1); }
        private void trbData3_Scroll(object sender, EventArgs e) { TrackBarScroll(2); }
        private void trbData4_Scroll(object sender, EventArgs e) { TrackBarScroll(3); }
        private void trbData5_Scroll(object sender, EventArgs e) { TrackBarScroll(4); }
        private void trbData6_Scroll(object sender, EventArgs e) { TrackBarScroll(5); }
        private void trbData7_Scroll(object sender, EventArgs e) { TrackBarScroll(6); }
        private void trbData8_Scroll(object sender, EventArgs e) { TrackBarScroll(7); }
        private void trbData9_Scroll(object sender, EventArgs e) { TrackBarScroll(8); }
        private void trbData10_Scroll(object sender, EventArgs e) { TrackBarScroll(9); }

        #endregion

        #region TextBox

        //TextBoxでキー操作が行われた時
        private void tbData1_KeyDown(object sender, KeyEventArgs e) { TextBoxKeyDown(e, 0); }
        /// <summary>
        /// Same zero-based mapping, used for the Return commit.
        /// </summary>
        private void tbData2_KeyDown(object sender, KeyEventArgs e) { TextBoxKeyDown(e, 1); }
        private void tbData3_KeyDown(object sender, KeyEventArgs e) { TextBoxKeyDown(e, 2); }
        private void tbData4_KeyDown(object sender, KeyEventArgs e) { TextBoxKeyDown(e, 3); }
        private void tbData5_KeyDown(object sender, KeyEventArgs e) { TextBoxKeyDown(e, 4); }
        private void tbData6_KeyDown(object sender, KeyEventArgs e) { TextBoxKeyDown(e, 5); }
        private void tbData7_KeyDown(object sender, KeyEventArgs e) { TextBoxKeyDown(e, 6); }
        private void tbData8_KeyDown(object sender, KeyEventArgs e) { TextBoxKeyDown(e, 7); }
        private void tbData9_KeyDown(object sender, KeyEventArgs e) { TextBoxKeyDown(e, 8); }
        private void tbData10_KeyDown(object sender, KeyEventArgs e) { TextBoxKeyDown(e, 9); }

        // TextBoxでフォーカスが抜けた時
        private void tbData1_Leave(object sender, EventArgs e) { TextBoxLeave(0); }
        /// <summary>
        /// Same zero-based mapping, used for the commit on focus loss.
        /// </summary>
        private void tbData2_Leave(object sender, EventArgs e) { TextBoxLeave(1); }
        private void tbData3_Leave(object sender, EventArgs e) { TextBoxLeave(2); }
        private void tbData4_Leave(object sender, EventArgs e) { TextBoxLeave(3); }
        private void tbData5_Leave(object sender, EventArgs e) { TextBoxLeave(4); }
        private void tbData6_Leave(object sender, EventArgs e) { TextBoxLeave(5); }
        private void tbData7_Leave(object sender, EventArgs e) { TextBoxLeave(6); }
        private void tbData8_Leave(object sender, EventArgs e) { TextBoxLeave(7); }
        private void tbData9_Leave(object sender, EventArgs e) { TextBoxLeave(8); }
        private void tbData10_Leave(object sender, EventArgs e) { TextBoxLeave(9); }

        #endregion

        #region Focus

        /// <summary>フォーカス管理</summary>
        private void rbTitle1_CheckedChanged(object sender, EventArgs e)
        {
            // Only rbTitle1 is wired to this handler; both radio buttons sit directly on the form,
            // so checking rbTitle2 unchecks rbTitle1 and also lands here. For the Sy sharp type
            // the handler does nothing, and the panel states are left as they are.
            if (m_ExecTypes.sharpType != iEnum.PictSharpType.Sy)
            {
                if (this.rbTitle1.Checked)
                {
                    // All mode: only the combined row 4 accepts input.
                    this.plData4.Enabled = true;
                    this.plData5.Enabled = false;
                    this.plData6.Enabled = false;
                    this.plData7.Enabled = false;
                    // All goes with the single all-space strength, and Each goes with the
                    // three per-channel strengths.
                    if (m_create) m_parent.DataTypeChange(iEnum.DataType.All);
                }
                else
                {
                    // Each mode: the three per-channel rows 5 to 7 accept input, and row 4 is
                    // locked.
                    this.plData4.Enabled = false;
                    this.plData5.Enabled = true;
                    this.plData6.Enabled = true;
                    this.plData7.Enabled = true;
                    if (m_create) m_parent.DataTypeChange(iEnum.DataType.Each);
                }
            }
        }

        #endregion

        private void tsmenuCopy_Click(object sender, EventArgs e)
        {
            // Wired to the Ctrl+C item of the menu strip, which the designer hides; the copy
            // itself is left to the parent.
            m_parent.ClipboardCopy();
        }

        private void iPictExecToolForm_Move(object sender, EventArgs e)
        {
            // Reports every location change to the parent, including the ones made by snapping in
            // WndProc and by FormMoving.
            m_parent.FormMoving(this.Location);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK and Cancel only pass true or false to the parent's EndFixed; this form neither
            // closes nor hides itself here.
            m_parent.EndFixed(true);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_parent.EndFixed(false);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Container passed to each iTextBox constructor in InitializeComponent and disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel plData1;
        private System.Windows.Forms.Label lblData1;
        private System.Windows.Forms.Panel plData2;
        private System.Windows.Forms.TrackBar trbData2;
        private System.Windows.Forms.Label lblData2;
        private System.Windows.Forms.Panel plData3;
        private System.Windows.Forms.TrackBar trbData3;
        private System.Windows.Forms.Label lblData3;
        private System.Windows.Forms.Panel plData4;
        private System.Windows.Forms.TrackBar trbData4;
        private System.Windows.Forms.Label lblData4;
        private System.Windows.Forms.Panel plData5;
        private System.Windows.Forms.TrackBar trbData5;
        private System.Windows.Forms.Label lblData5;
        private System.Windows.Forms.Panel plData6;
        private System.Windows.Forms.TrackBar trbData6;
        private System.Windows.Forms.Label lblData6;
        private System.Windows.Forms.Panel plData7;
        private System.Windows.Forms.TrackBar trbData7;
        private System.Windows.Forms.Label lblData7;
        private System.Windows.Forms.Panel plData8;
        private System.Windows.Forms.TrackBar trbData8;
        private System.Windows.Forms.Label lblData8;
        private System.Windows.Forms.Panel plData9;
        private System.Windows.Forms.TrackBar trbData9;
        private System.Windows.Forms.Label lblData9;
        private System.Windows.Forms.Label lblTitle1;
        private System.Windows.Forms.Label lblTitle2;
        private System.Windows.Forms.Label lblTitle3;
        private System.Windows.Forms.Label lblTitle4;
        private System.Windows.Forms.RadioButton rbTitle1;
        private System.Windows.Forms.RadioButton rbTitle2;
        private System.Windows.Forms.Panel plData10;
        private System.Windows.Forms.TrackBar trbData10;
        private System.Windows.Forms.Label lblData10;
        private System.Windows.Forms.MenuStrip menuMainStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmenuEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmenuCopy;
        private System.Windows.Forms.TrackBar trbData1;
        private mibeVio.iTextBox tbData1;
        private mibeVio.iTextBox tbData2;
        private mibeVio.iTextBox tbData3;
        private mibeVio.iTextBox tbData4;
        private mibeVio.iTextBox tbData5;
        private mibeVio.iTextBox tbData6;
        private mibeVio.iTextBox tbData7;
        private mibeVio.iTextBox tbData8;
        private mibeVio.iTextBox tbData9;
        private mibeVio.iTextBox tbData10;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;

        /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base disposal runs in every case, after the container has been disposed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: for the rows a layout uses, the fixed positions set here are replaced
        /// by SetLocation and SetBotton when CreateForm runs, while the sizes, anchors and event
        /// wiring stay as set here. The window is a sizable tool window with no maximize or
        /// minimize box, and it is placed by code rather than by the system.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.plData1 = new System.Windows.Forms.Panel();
            this.tbData1 = new mibeVio.iTextBox(this.components);
            this.trbData1 = new System.Windows.Forms.TrackBar();
            this.lblData1 = new System.Windows.Forms.Label();
            this.plData2 = new System.Windows.Forms.Panel();
            this.tbData2 = new mibeVio.iTextBox(this.components);
            this.trbData2 = new System.Windows.Forms.TrackBar();
            this.lblData2 = new System.Windows.Forms.Label();
            this.plData3 = new System.Windows.Forms.Panel();
            this.tbData3 = new mibeVio.iTextBox(this.components);
            this.trbData3 = new System.Windows.Forms.TrackBar();
            this.lblData3 = new System.Windows.Forms.Label();
            this.plData4 = new System.Windows.Forms.Panel();
            this.tbData4 = new mibeVio.iTextBox(this.components);
            this.trbData4 = new System.Windows.Forms.TrackBar();
            this.lblData4 = new System.Windows.Forms.Label();
            this.plData5 = new System.Windows.Forms.Panel();
            this.tbData5 = new mibeVio.iTextBox(this.components);
            this.trbData5 = new System.Windows.Forms.TrackBar();
            this.lblData5 = new System.Windows.Forms.Label();
            this.plData6 = new System.Windows.Forms.Panel();
            this.tbData6 = new mibeVio.iTextBox(this.components);
            this.trbData6 = new System.Windows.Forms.TrackBar();
            this.lblData6 = new System.Windows.Forms.Label();
            this.plData7 = new System.Windows.Forms.Panel();
            this.tbData7 = new mibeVio.iTextBox(this.components);
            this.trbData7 = new System.Windows.Forms.TrackBar();
            this.lblData7 = new System.Windows.Forms.Label();
            this.plData8 = new System.Windows.Forms.Panel();
            this.tbData8 = new mibeVio.iTextBox(this.components);
            this.trbData8 = new System.Windows.Forms.TrackBar();
            this.lblData8 = new System.Windows.Forms.Label();
            this.plData9 = new System.Windows.Forms.Panel();
            this.tbData9 = new mibeVio.iTextBox(this.components);
            this.trbData9 = new System.Windows.Forms.TrackBar();
            this.lblData9 = new System.Windows.Forms.Label();
            this.lblTitle1 = new System.Windows.Forms.Label();
            this.lblTitle2 = new System.Windows.Forms.Label();
            this.lblTitle3 = new System.Windows.Forms.Label();
            this.lblTitle4 = new System.Windows.Forms.Label();
            this.rbTitle1 = new System.Windows.Forms.RadioButton();
            this.rbTitle2 = new System.Windows.Forms.RadioButton();
            this.plData10 = new System.Windows.Forms.Panel();
            this.tbData10 = new mibeVio.iTextBox(this.components);
            this.trbData10 = new System.Windows.Forms.TrackBar();
            this.lblData10 = new System.Windows.Forms.Label();
            this.menuMainStrip = new System.Windows.Forms.MenuStrip();
            this.tsmenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.plData1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData1)).BeginInit();
            this.plData2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData2)).BeginInit();
            this.plData3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData3)).BeginInit();
            this.plData4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData4)).BeginInit();
            this.plData5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData5)).BeginInit();
            this.plData6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData6)).BeginInit();
            this.plData7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData7)).BeginInit();
            this.plData8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData8)).BeginInit();
            this.plData9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData9)).BeginInit();
            this.plData10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData10)).BeginInit();
            this.menuMainStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // plData1
            // 
            this.plData1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.plData1.Controls.Add(this.tbData1);
            this.plData1.Controls.Add(this.trbData1);
            this.plData1.Controls.Add(this.lblData1);
            this.plData1.Location = new System.Drawing.Point(8, 23);
            this.plData1.Name = "plData1";
            this.plData1.Size = new System.Drawing.Size(225, 50);
            this.plData1.TabIndex = 15;
            // 
            // tbData1
            // 
            this.tbData1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbData1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbData1.Location = new System.Drawing.Point(178, 17);
            this.tbData1.Name = "tbData1";
            this.tbData1.PermitChars = null;
            this.tbData1.Size = new System.Drawing.Size(34, 19);
            this.tbData1.TabIndex = 12;
            this.tbData1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbData1_KeyDown);
            this.tbData1.Leave += new System.EventHandler(this.tbData1_Leave);
            // 
            // trbData1
            // 
            this.trbData1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trbData1.Location = new System.Drawing.Point(60, 3);
            this.trbData1.Margin = new System.Windows.Forms.Padding(0);
            this.trbData1.Name = "trbData1";
            this.trbData1.Size = new System.Drawing.Size(115, 45);
            this.trbData1.TabIndex = 11;
            this.trbData1.TickFrequency = 0;
            this.trbData1.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbData1.Scroll += new System.EventHandler(this.trbData1_Scroll);
            // 
            // lblData1
            // 
            this.lblData1.AutoSize = true;
            this.lblData1.Location = new System.Drawing.Point(15, 20);
            this.lblData1.Name = "lblData1";
            this.lblData1.Size = new System.Drawing.Size(28, 12);
            this.lblData1.TabIndex = 8;
            this.lblData1.Text = "High";
            // 
            // plData2
            // 
            this.plData2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.plData2.Controls.Add(this.tbData2);
            this.plData2.Controls.Add(this.trbData2);
            this.plData2.Controls.Add(this.lblData2);
            this.plData2.Location = new System.Drawing.Point(8, 74);
            this.plData2.Name = "plData2";
            this.plData2.Size = new System.Drawing.Size(225, 50);
            this.plData2.TabIndex = 16;
            // 
            // tbData2
            // 
            this.tbData2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbData2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbData2.Location = new System.Drawing.Point(178, 17);
            this.tbData2.Name = "tbData2";
            this.tbData2.PermitChars = null;
            this.tbData2.Size = new System.Drawing.Size(34, 19);
            this.tbData2.TabIndex = 13;
            this.tbData2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbData2_KeyDown);
            this.tbData2.Leave += new System.EventHandler(this.tbData2_Leave);
            // 
            // trbData2
            // 
            this.trbData2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trbData2.Location = new System.Drawing.Point(60, 3);
            this.trbData2.Margin = new System.Windows.Forms.Padding(0);
            this.trbData2.Name = "trbData2";
            this.trbData2.Size = new System.Drawing.Size(115, 45);
            this.trbData2.TabIndex = 8;
            this.trbData2.TickFrequency = 0;
            this.trbData2.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbData2.Scroll += new System.EventHandler(this.trbData2_Scroll);
            // 
            // lblData2
            // 
            this.lblData2.AutoSize = true;
            this.lblData2.Location = new System.Drawing.Point(15, 20);
            this.lblData2.Name = "lblData2";
            this.lblData2.Size = new System.Drawing.Size(38, 12);
            this.lblData2.TabIndex = 9;
            this.lblData2.Text = "Middle";
            // 
            // plData3
            // 
            this.plData3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.plData3.Controls.Add(this.tbData3);
            this.plData3.Controls.Add(this.trbData3);
            this.plData3.Controls.Add(this.lblData3);
            this.plData3.Location = new System.Drawing.Point(8, 125);
            this.plData3.Name = "plData3";
            this.plData3.Size = new System.Drawing.Size(225, 50);
            this.plData3.TabIndex = 17;
            // 
            // tbData3
            // 
            this.tbData3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbData3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbData3.Location = new System.Drawing.Point(178, 17);
            this.tbData3.Name = "tbData3";
            this.tbData3.PermitChars = null;
            this.tbData3.Size = new System.Drawing.Size(34, 19);
            this.tbData3.TabIndex = 14;
            this.tbData3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbData3_KeyDown);
            this.tbData3.Leave += new System.EventHandler(this.tbData3_Leave);
            // 
            // trbData3
            // 
            this.trbData3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trbData3.Location = new System.Drawing.Point(60, 3);
            this.trbData3.Margin = new System.Windows.Forms.Padding(0);
            this.trbData3.Name = "trbData3";
            this.trbData3.Size = new System.Drawing.Size(115, 45);
            this.trbData3.TabIndex = 9;
            this.trbData3.TickFrequency = 0;
            this.trbData3.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbData3.Scroll += new System.EventHandler(this.trbData3_Scroll);
            // 
            // lblData3
            // 
            this.lblData3.AutoSize = true;
            this.lblData3.Location = new System.Drawing.Point(15, 20);
            this.lblData3.Name = "lblData3";
            this.lblData3.Size = new System.Drawing.Size(25, 12);
            this.lblData3.TabIndex = 10;
            this.lblData3.Text = "Low";
            // 
            // plData4
            // 
            this.plData4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.plData4.Controls.Add(this.tbData4);
            this.plData4.Controls.Add(this.trbData4);
            this.plData4.Controls.Add(this.lblData4);
            this.plData4.Location = new System.Drawing.Point(8, 192);
            this.plData4.Name = "plData4";
            this.plData4.Size = new System.Drawing.Size(225, 50);
            this.plData4.TabIndex = 18;
            // 
            // tbData4
            // 
            this.tbData4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbData4.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbData4.Location = new System.Drawing.Point(178, 17);
            this.tbData4.Name = "tbData4";
            this.tbData4.PermitChars = null;
            this.tbData4.Size = new System.Drawing.Size(34, 19);
            this.tbData4.TabIndex = 15;
            this.tbData4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbData4_KeyDown);
            this.tbData4.Leave += new System.EventHandler(this.tbData4_Leave);
            // 
            // trbData4
            // 
            this.trbData4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trbData4.Location = new System.Drawing.Point(60, 3);
            this.trbData4.Margin = new System.Windows.Forms.Padding(0);
            this.trbData4.Name = "trbData4";
            this.trbData4.Size = new System.Drawing.Size(115, 45);
            this.trbData4.TabIndex = 16;
            this.trbData4.TickFrequency = 0;
            this.trbData4.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbData4.Scroll += new System.EventHandler(this.trbData4_Scroll);
            // 
            // lblData4
            // 
            this.lblData4.AutoSize = true;
            this.lblData4.Location = new System.Drawing.Point(15, 20);
            this.lblData4.Name = "lblData4";
            this.lblData4.Size = new System.Drawing.Size(31, 12);
            this.lblData4.TabIndex = 17;
            this.lblData4.Text = "YccY";
            // 
            // plData5
            // 
            this.plData5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.plData5.Controls.Add(this.tbData5);
            this.plData5.Controls.Add(this.trbData5);
            this.plData5.Controls.Add(this.lblData5);
            this.plData5.Location = new System.Drawing.Point(8, 243);
            this.plData5.Name = "plData5";
            this.plData5.Size = new System.Drawing.Size(225, 50);
            this.plData5.TabIndex = 19;
            // 
            // tbData5
            // 
            this.tbData5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbData5.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbData5.Location = new System.Drawing.Point(178, 17);
            this.tbData5.Name = "tbData5";
            this.tbData5.PermitChars = null;
            this.tbData5.Size = new System.Drawing.Size(34, 19);
            this.tbData5.TabIndex = 19;
            this.tbData5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbData5_KeyDown);
            this.tbData5.Leave += new System.EventHandler(this.tbData5_Leave);
            // 
            // trbData5
            // 
            this.trbData5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trbData5.Location = new System.Drawing.Point(60, 3);
            this.trbData5.Margin = new System.Windows.Forms.Padding(0);
            this.trbData5.Name = "trbData5";
            this.trbData5.Size = new System.Drawing.Size(115, 45);
            this.trbData5.TabIndex = 17;
            this.trbData5.TickFrequency = 0;
            this.trbData5.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbData5.Scroll += new System.EventHandler(this.trbData5_Scroll);
            // 
            // lblData5
            // 
            this.lblData5.AutoSize = true;
            this.lblData5.Location = new System.Drawing.Point(15, 20);
            this.lblData5.Name = "lblData5";
            this.lblData5.Size = new System.Drawing.Size(36, 12);
            this.lblData5.TabIndex = 18;
            this.lblData5.Text = "YccCr";
            // 
            // plData6
            // 
            this.plData6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.plData6.Controls.Add(this.tbData6);
            this.plData6.Controls.Add(this.trbData6);
            this.plData6.Controls.Add(this.lblData6);
            this.plData6.Location = new System.Drawing.Point(8, 294);
            this.plData6.Name = "plData6";
            this.plData6.Size = new System.Drawing.Size(225, 50);
            this.plData6.TabIndex = 20;
            // 
            // tbData6
            // 
            this.tbData6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbData6.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbData6.Location = new System.Drawing.Point(178, 17);
            this.tbData6.Name = "tbData6";
            this.tbData6.PermitChars = null;
            this.tbData6.Size = new System.Drawing.Size(34, 19);
            this.tbData6.TabIndex = 20;
            this.tbData6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbData6_KeyDown);
            this.tbData6.Leave += new System.EventHandler(this.tbData6_Leave);
            // 
            // trbData6
            // 
            this.trbData6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trbData6.Location = new System.Drawing.Point(60, 3);
            this.trbData6.Margin = new System.Windows.Forms.Padding(0);
            this.trbData6.Name = "trbData6";
            this.trbData6.Size = new System.Drawing.Size(115, 45);
            this.trbData6.TabIndex = 18;
            this.trbData6.TickFrequency = 0;
            this.trbData6.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbData6.Scroll += new System.EventHandler(this.trbData6_Scroll);
            // 
            // lblData6
            // 
            this.lblData6.AutoSize = true;
            this.lblData6.Location = new System.Drawing.Point(15, 20);
            this.lblData6.Name = "lblData6";
            this.lblData6.Size = new System.Drawing.Size(38, 12);
            this.lblData6.TabIndex = 19;
            this.lblData6.Text = "YccCb";
            // 
            // plData7
            // 
            this.plData7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.plData7.Controls.Add(this.tbData7);
            this.plData7.Controls.Add(this.trbData7);
            this.plData7.Controls.Add(this.lblData7);
            this.plData7.Location = new System.Drawing.Point(8, 362);
            this.plData7.Name = "plData7";
            this.plData7.Size = new System.Drawing.Size(225, 50);
            this.plData7.TabIndex = 21;
            // 
            // tbData7
            // 
            this.tbData7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbData7.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbData7.Location = new System.Drawing.Point(178, 17);
            this.tbData7.Name = "tbData7";
            this.tbData7.PermitChars = null;
            this.tbData7.Size = new System.Drawing.Size(34, 19);
            this.tbData7.TabIndex = 21;
            this.tbData7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbData7_KeyDown);
            this.tbData7.Leave += new System.EventHandler(this.tbData7_Leave);
            // 
            // trbData7
            // 
            this.trbData7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trbData7.Location = new System.Drawing.Point(60, 3);
            this.trbData7.Margin = new System.Windows.Forms.Padding(0);
            this.trbData7.Name = "trbData7";
            this.trbData7.Size = new System.Drawing.Size(115, 45);
            this.trbData7.TabIndex = 7;
            this.trbData7.TickFrequency = 0;
            this.trbData7.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbData7.Scroll += new System.EventHandler(this.trbData7_Scroll);
            // 
            // lblData7
            // 
            this.lblData7.AutoSize = true;
            this.lblData7.Location = new System.Drawing.Point(15, 20);
            this.lblData7.Name = "lblData7";
            this.lblData7.Size = new System.Drawing.Size(28, 12);
            this.lblData7.TabIndex = 8;
            this.lblData7.Text = "High";
            // 
            // plData8
            // 
            this.plData8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.plData8.Controls.Add(this.tbData8);
            this.plData8.Controls.Add(this.trbData8);
            this.plData8.Controls.Add(this.lblData8);
            this.plData8.Location = new System.Drawing.Point(8, 413);
            this.plData8.Name = "plData8";
            this.plData8.Size = new System.Drawing.Size(225, 50);
            this.plData8.TabIndex = 22;
            // 
            // tbData8
            // 
            this.tbData8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbData8.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbData8.Location = new System.Drawing.Point(178, 17);
            this.tbData8.Name = "tbData8";
            this.tbData8.PermitChars = null;
            this.tbData8.Size = new System.Drawing.Size(34, 19);
            this.tbData8.TabIndex = 22;
            this.tbData8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbData8_KeyDown);
            this.tbData8.Leave += new System.EventHandler(this.tbData8_Leave);
            // 
            // trbData8
            // 
            this.trbData8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trbData8.Location = new System.Drawing.Point(60, 3);
            this.trbData8.Margin = new System.Windows.Forms.Padding(0);
            this.trbData8.Name = "trbData8";
            this.trbData8.Size = new System.Drawing.Size(115, 45);
            this.trbData8.TabIndex = 8;
            this.trbData8.TickFrequency = 0;
            this.trbData8.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbData8.Scroll += new System.EventHandler(this.trbData8_Scroll);
            // 
            // lblData8
            // 
            this.lblData8.AutoSize = true;
            this.lblData8.Location = new System.Drawing.Point(15, 20);
            this.lblData8.Name = "lblData8";
            this.lblData8.Size = new System.Drawing.Size(25, 12);
            this.lblData8.TabIndex = 9;
            this.lblData8.Text = "Low";
            // 
            // plData9
            // 
            this.plData9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.plData9.Controls.Add(this.tbData9);
            this.plData9.Controls.Add(this.trbData9);
            this.plData9.Controls.Add(this.lblData9);
            this.plData9.Location = new System.Drawing.Point(8, 480);
            this.plData9.Name = "plData9";
            this.plData9.Size = new System.Drawing.Size(225, 50);
            this.plData9.TabIndex = 23;
            // 
            // tbData9
            // 
            this.tbData9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbData9.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbData9.Location = new System.Drawing.Point(178, 17);
            this.tbData9.Name = "tbData9";
            this.tbData9.PermitChars = null;
            this.tbData9.Size = new System.Drawing.Size(34, 19);
            this.tbData9.TabIndex = 23;
            this.tbData9.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbData9_KeyDown);
            this.tbData9.Leave += new System.EventHandler(this.tbData9_Leave);
            // 
            // trbData9
            // 
            this.trbData9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trbData9.Location = new System.Drawing.Point(60, 3);
            this.trbData9.Margin = new System.Windows.Forms.Padding(0);
            this.trbData9.Name = "trbData9";
            this.trbData9.Size = new System.Drawing.Size(115, 45);
            this.trbData9.TabIndex = 15;
            this.trbData9.TickFrequency = 0;
            this.trbData9.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbData9.Scroll += new System.EventHandler(this.trbData9_Scroll);
            // 
            // lblData9
            // 
            this.lblData9.AutoSize = true;
            this.lblData9.Location = new System.Drawing.Point(15, 20);
            this.lblData9.Name = "lblData9";
            this.lblData9.Size = new System.Drawing.Size(30, 12);
            this.lblData9.TabIndex = 16;
            this.lblData9.Text = "Pass";
            // 
            // lblTitle1
            // 
            this.lblTitle1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle1.AutoSize = true;
            this.lblTitle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle1.Location = new System.Drawing.Point(3, 8);
            this.lblTitle1.Name = "lblTitle1";
            this.lblTitle1.Size = new System.Drawing.Size(67, 12);
            this.lblTitle1.TabIndex = 24;
            this.lblTitle1.Text = "Frequency";
            // 
            // lblTitle2
            // 
            this.lblTitle2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle2.AutoSize = true;
            this.lblTitle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle2.Location = new System.Drawing.Point(3, 178);
            this.lblTitle2.Name = "lblTitle2";
            this.lblTitle2.Size = new System.Drawing.Size(73, 12);
            this.lblTitle2.TabIndex = 25;
            this.lblTitle2.Text = "ColorSpace";
            // 
            // lblTitle3
            // 
            this.lblTitle3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle3.AutoSize = true;
            this.lblTitle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle3.Location = new System.Drawing.Point(3, 348);
            this.lblTitle3.Name = "lblTitle3";
            this.lblTitle3.Size = new System.Drawing.Size(57, 12);
            this.lblTitle3.TabIndex = 26;
            this.lblTitle3.Text = "Contrast";
            // 
            // lblTitle4
            // 
            this.lblTitle4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle4.AutoSize = true;
            this.lblTitle4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle4.Location = new System.Drawing.Point(3, 465);
            this.lblTitle4.Name = "lblTitle4";
            this.lblTitle4.Size = new System.Drawing.Size(51, 12);
            this.lblTitle4.TabIndex = 27;
            this.lblTitle4.Text = "Overlay";
            // 
            // rbTitle1
            // 
            this.rbTitle1.AutoSize = true;
            this.rbTitle1.Location = new System.Drawing.Point(5, 598);
            this.rbTitle1.Name = "rbTitle1";
            this.rbTitle1.Size = new System.Drawing.Size(95, 16);
            this.rbTitle1.TabIndex = 28;
            this.rbTitle1.TabStop = true;
            this.rbTitle1.Text = "ColorSpaceAll";
            this.rbTitle1.UseVisualStyleBackColor = true;
            this.rbTitle1.CheckedChanged += new System.EventHandler(this.rbTitle1_CheckedChanged);
            // 
            // rbTitle2
            // 
            this.rbTitle2.AutoSize = true;
            this.rbTitle2.Location = new System.Drawing.Point(103, 598);
            this.rbTitle2.Name = "rbTitle2";
            this.rbTitle2.Size = new System.Drawing.Size(106, 16);
            this.rbTitle2.TabIndex = 29;
            this.rbTitle2.TabStop = true;
            this.rbTitle2.Text = "ColorSpaceEach";
            this.rbTitle2.UseVisualStyleBackColor = true;
            // 
            // plData10
            // 
            this.plData10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.plData10.Controls.Add(this.tbData10);
            this.plData10.Controls.Add(this.trbData10);
            this.plData10.Controls.Add(this.lblData10);
            this.plData10.Location = new System.Drawing.Point(8, 531);
            this.plData10.Name = "plData10";
            this.plData10.Size = new System.Drawing.Size(225, 50);
            this.plData10.TabIndex = 30;
            // 
            // tbData10
            // 
            this.tbData10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbData10.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbData10.Location = new System.Drawing.Point(178, 17);
            this.tbData10.Name = "tbData10";
            this.tbData10.PermitChars = null;
            this.tbData10.Size = new System.Drawing.Size(34, 19);
            this.tbData10.TabIndex = 24;
            this.tbData10.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbData10_KeyDown);
            this.tbData10.Leave += new System.EventHandler(this.tbData10_Leave);
            // 
            // trbData10
            // 
            this.trbData10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trbData10.Location = new System.Drawing.Point(60, 3);
            this.trbData10.Margin = new System.Windows.Forms.Padding(0);
            this.trbData10.Name = "trbData10";
            this.trbData10.Size = new System.Drawing.Size(115, 45);
            this.trbData10.TabIndex = 15;
            this.trbData10.TickFrequency = 0;
            this.trbData10.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbData10.Scroll += new System.EventHandler(this.trbData10_Scroll);
            // 
            // lblData10
            // 
            this.lblData10.AutoSize = true;
            this.lblData10.Location = new System.Drawing.Point(15, 20);
            this.lblData10.Name = "lblData10";
            this.lblData10.Size = new System.Drawing.Size(30, 12);
            this.lblData10.TabIndex = 16;
            this.lblData10.Text = "Pass";
            // 
            // menuMainStrip
            // 
            this.menuMainStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmenuEdit});
            this.menuMainStrip.Location = new System.Drawing.Point(0, 0);
            this.menuMainStrip.Name = "menuMainStrip";
            this.menuMainStrip.Size = new System.Drawing.Size(234, 26);
            this.menuMainStrip.TabIndex = 32;
            this.menuMainStrip.Visible = false;
            // 
            // tsmenuEdit
            // 
            this.tsmenuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmenuCopy});
            this.tsmenuEdit.Name = "tsmenuEdit";
            this.tsmenuEdit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.E)));
            this.tsmenuEdit.Size = new System.Drawing.Size(61, 22);
            this.tsmenuEdit.Text = "編集(&E)";
            // 
            // tsmenuCopy
            // 
            this.tsmenuCopy.Name = "tsmenuCopy";
            this.tsmenuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.tsmenuCopy.Size = new System.Drawing.Size(273, 22);
            this.tsmenuCopy.Text = "クリップボードにコピー(&C)";
            this.tsmenuCopy.Click += new System.EventHandler(this.tsmenuCopy_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(85, 631);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 33);
            this.btnCancel.TabIndex = 62;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(162, 631);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(71, 33);
            this.btnOK.TabIndex = 61;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // iPictExecToolForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(242, 676);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.menuMainStrip);
            this.Controls.Add(this.plData10);
            this.Controls.Add(this.rbTitle2);
            this.Controls.Add(this.rbTitle1);
            this.Controls.Add(this.lblTitle4);
            this.Controls.Add(this.lblTitle3);
            this.Controls.Add(this.lblTitle2);
            this.Controls.Add(this.lblTitle1);
            this.Controls.Add(this.plData1);
            this.Controls.Add(this.plData2);
            this.Controls.Add(this.plData9);
            this.Controls.Add(this.plData3);
            this.Controls.Add(this.plData8);
            this.Controls.Add(this.plData4);
            this.Controls.Add(this.plData7);
            this.Controls.Add(this.plData5);
            this.Controls.Add(this.plData6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(250, 100);
            this.Name = "iPictExecToolForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ParameterToolBox";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.iPictExecToolForm_FormClosing);
            this.Load += new System.EventHandler(this.iPictExecToolForm_Load);
            this.Move += new System.EventHandler(this.iPictExecToolForm_Move);
            this.plData1.ResumeLayout(false);
            this.plData1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData1)).EndInit();
            this.plData2.ResumeLayout(false);
            this.plData2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData2)).EndInit();
            this.plData3.ResumeLayout(false);
            this.plData3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData3)).EndInit();
            this.plData4.ResumeLayout(false);
            this.plData4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData4)).EndInit();
            this.plData5.ResumeLayout(false);
            this.plData5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData5)).EndInit();
            this.plData6.ResumeLayout(false);
            this.plData6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData6)).EndInit();
            this.plData7.ResumeLayout(false);
            this.plData7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData7)).EndInit();
            this.plData8.ResumeLayout(false);
            this.plData8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData8)).EndInit();
            this.plData9.ResumeLayout(false);
            this.plData9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData9)).EndInit();
            this.plData10.ResumeLayout(false);
            this.plData10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData10)).EndInit();
            this.menuMainStrip.ResumeLayout(false);
            this.menuMainStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
