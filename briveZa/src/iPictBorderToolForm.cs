/*
 * Implements a floating parameter tool window for border settings: seven slots, each a track bar
 * paired with a numeric text box, edit values that the parent border form holds and receives back
 * through DataChange and DataSet. The parent must call CreateForm once to lay out the slots from
 * its current values and enable the change handlers, which are gated by the creation flag. Track
 * bar drags, Enter in a text box and leaving a text box all feed one clamp-and-notify path, keyed
 * by a slot index from 0 to 6. WndProc snaps the window to the parent's right edge and writes the
 * docked state and vertical offset into the parent. Closing only hides the window until the parent
 * sets its close flag.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using iUtility;
using mibeVio;

namespace briveZa
{
    public partial class iPictBorderToolForm : Form
    {
        // 数値変換設定
        private bool[] FTbDataLeave = new bool[DataMax];

        // Data付加情報
        TextBox[] FTbDatas = new TextBox[DataMax];
        /// <summary>
        /// Filled in the Load handler so that slot index 0 to 6 maps to tbData1..tbData7 and
        /// trbData1..trbData7. The text box and track bar handlers index these arrays, so they
        /// depend on Load having run.
        /// </summary>
        TrackBar[] FTrbDatas = new TrackBar[DataMax];

        // Controls
        Size FLoc = new Size(0, 0);

        /// <summary>
        /// Owner of the shared state: values, docking flag and offset, close flag. Every value
        /// change and button press is forwarded to it.
        /// </summary>
        iPictBorderForm FParent;

        // このファルムに設定される情報
        iUtility.iEnum.PictBorderType FType;

        /// <summary>
        /// 親画面のPictBorder設定情報と連動
        /// </summary>
        public int[] Value
        {
            // Returns the parent's array itself, not a copy, indexed by (int)DataNo, so reads here
            // always see the parent's latest values.
            get
            {
                return FParent.FValues;
            }
        }


        // iXポイント位置
        private Point m_oldMovePoint = new Point(0, 0);

        // マウス押下時
        bool FMouse = false;

        // フォーム作成完了フラグ
        bool FCreate = false;

        /// <summary>
        /// Sizes the per-slot arrays. It must equal the number of Data slots, because handlers
        /// index up to 6.
        /// </summary>
        private const int DataMax = 7;  // データ（オプション）最大数

        // ウィンドウプロシージャの定数
        private const int WM_SYSCOMMAND = 0x0112;
        private const int WM_NCLBUTTONDOWN = 0x00A1;
        private const int WM_NCLBUTTONUP = 0x00A2;
        private const int WM_NCLBUTTONDBLCLK = 0x00A3;  // Title×２回クリック
        private const int WM_NCMOUSEMOVE = 0x00A0;  // マウスカーソル移動
        private const int WM_EXITSIZEMOVE = 0x0232; // Move完了

        // サブフォームの親フォーム上のポジション定数
        private const int SC_RESTORE = 0xF120;  // Clientに戻る
        private const int SC_MINIMIZE = 0xF020; // 最小化
        private const int SC_MAXIMIZE = 0xF030; // 最大化

        /// <summary>
        /// Window_Proc処理
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // The flag arms the docking check only after a title-bar button release or at the end
            // of a move, so mouse moves over the frame at other times never change the docked state.
            if (m.Msg == WM_NCLBUTTONUP || m.Msg == WM_EXITSIZEMOVE)    // WM_NCLBUTTONUPのメッセージ時にフラグをTrueに
            {
                // Stays set from the release until WM_EXITSIZEMOVE clears it, so non-client mouse
                // moves in that window of time keep re-evaluating docking.
                FMouse = true;
            }
            if (m.Msg == WM_NCMOUSEMOVE || m.Msg == WM_EXITSIZEMOVE)
            {
                if (FMouse)
                {
                    // Docks when the tool window's top lies between the parent's top minus this
                    // window's height and the parent's bottom, and its left edge is within 20 px
                    // of the parent's right edge. Example: parent X=100, width 400 gives an edge
                    // of 500, so a left of 510 passes (480 < 510 < 520) and snaps to X=500.
                    if (FParent.Location.Y - this.Size.Height < this.Location.Y &&   //上
                        FParent.Location.Y + FParent.Size.Height > this.Location.Y &&   //下
                        FParent.Location.X + FParent.Size.Width + 20 > this.Location.X &&   // -20 左
                        FParent.Location.X + FParent.Size.Width - 20 < this.Location.X)     // +20 右
                    {
                        // ドッキング
                        this.Location = new Point(FParent.Location.X + FParent.Size.Width, this.Location.Y);
                        FParent.FDocking = true;
                        // Stored as an offset from the parent's top so that the parent can keep
                        // the tool window at the same relative height when it moves.
                        FParent.FDockDef = this.Location.Y - FParent.Location.Y;
                    }
                    else
                    {
                        // ドッキングしない
                        FParent.FDocking = false;
                    }
                }

                if (m.Msg == WM_EXITSIZEMOVE)
                {
                    // Cleared after the check has run once for the end of the move, so later frame
                    // hovering does not re-dock or undock.
                    FMouse = false;
                }
            }
            if (m.Msg == WM_SYSCOMMAND)
            {
                // The low four bits of a WM_SYSCOMMAND wParam are used by the system, so they are
                // masked off before comparing with the SC_ constants.
                int command = m.WParam.ToInt32() & 0xfff0;
                switch (command)
                {
                    case SC_MAXIMIZE:       // Window Maximize
                        // A maximized tool window no longer sits beside the parent, so docking is
                        // released.
                        FParent.FDocking = false;
                        break;
                }
            }
            // Every message, including the ones inspected above, still reaches the default
            // handling, so normal moving and sizing are unaffected.
            base.WndProc(ref m);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">親ボーダー設定フォーム</param>
        /// <param name="type">ボーダー情報</param>
        public iPictBorderToolForm(iPictBorderForm parent, iUtility.iEnum.PictBorderType type)
        {
            // Must run first: it creates the controls that the PermitChars assignments below
            // dereference.
            this.InitializeComponent();

            FParent = parent;       // 親ボーダー設定フォーム
            FType = type;           // ボーダー情報

            // 数値設定
            this.tbData1.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '-' };
            // Only slots 1 and 2 accept '-', because CreateToolBox1 gives them the range -50..50.
            // The other slots use 0..100.
            this.tbData2.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '-' };
            this.tbData3.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            this.tbData4.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            this.tbData5.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            this.tbData6.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            this.tbData7.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
        }

        /// <summary>
        /// Formロード時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iPictViewToolForm_Load(object sender, EventArgs e)
        {

            for (int i = 0; i < FTbDataLeave.Length; i++)
            {
                // Starts every slot with no pending Enter commit, so the first Leave in each box
                // parses and clamps.
                FTbDataLeave[i] = false;
            }
            int no = 0;
            FTbDatas[no++] = tbData1;
            FTbDatas[no++] = tbData2;
            FTbDatas[no++] = tbData3;
            FTbDatas[no++] = tbData4;
            FTbDatas[no++] = tbData5;
            FTbDatas[no++] = tbData6;
            FTbDatas[no++] = tbData7;
            no = 0;

            FTrbDatas[no++] = trbData1;
            FTrbDatas[no++] = trbData2;
            FTrbDatas[no++] = trbData3;
            FTrbDatas[no++] = trbData4;
            FTrbDatas[no++] = trbData5;
            FTrbDatas[no++] = trbData6;
            FTrbDatas[no++] = trbData7;
        }

        /// <summary>
        /// Formを閉じた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iPictViewToolForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK,Cancelの時は処理中止
            if (!FParent.FClose)
            {
                e.Cancel = true;   // 閉じない
                this.Hide();
            }
        }

        /// <summary>
        /// 輪郭線の初期設定処理
        /// </summary>
        /// <param name="no">データ位置</param>
        /// <param name="lbl">Labelオブジェクト</param>
        /// <param name="trb">TrackBarオブジェクト</param>
        /// <param name="tb">TextBoxオブジェクト</param>
        /// <param name="text">Labelに設定する情報</param>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        /// <param name="value">現在値</param>
        private void SrDataSet(iUtility.iEnum.DataNo no, System.Windows.Forms.Label lbl, System.Windows.Forms.TrackBar trb, mibeVio.iTextBox tb, string text, int min, int max, int value)
        {
            // Label
            lbl.Text = text;

            // TrackBar設定
            trb.Minimum = min;
            trb.Maximum = max;
            // Minimum and Maximum are set before Value. TrackBar.Value throws
            // ArgumentOutOfRangeException for a value outside that range, so the parent's stored
            // value must lie within min..max.
            trb.Value = value;

            // TextBox設定
            tb.Text = value.ToString();
            if (min < 0)
            {
                // Allows one extra character for the sign. Example: min -50, max 50 gives
                // "50".Length + 1 = 3, enough for "-50". With min 0 and max 100 the result is also
                // 3.
                tb.MaxLength = max.ToString().Length + 1;
            }
            else
            {
                tb.MaxLength = max.ToString().Length;
            }

        }

        /// <summary>
        /// RadioButtonの説明付き初期設定処理
        /// </summary>
        /// <param name="no">データ位置</param>
        /// <param name="rb">RadioButtonオブジェクト</param>
        /// <param name="trb">TrackBarオブジェクト</param>
        /// <param name="tb">TextBoxオブジェクト</param>
        /// <param name="text">Labelに設定する情報</param>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        /// <param name="value">現在値</param>
        private void SrDataSet(iUtility.iEnum.DataNo no, System.Windows.Forms.RadioButton rb, System.Windows.Forms.TrackBar trb, mibeVio.iTextBox tb, string text, int min, int max, int value)
        {
            // Label
            rb.Text = text;

            // TrackBar設定
            trb.Minimum = min;
            trb.Maximum = max;
            // Same ordering rule as the Label overload: the range is fixed first, and the parent's
            // value must fall inside it or the setter throws.
            trb.Value = value;

            // TextBox設定
            tb.Text = value.ToString();
            if (min < 0)
            {
                tb.MaxLength = max.ToString().Length + 1;
            }
            else
            {
                tb.MaxLength = max.ToString().Length;
            }

        }

        /// <summary>
        /// コントロール位置設定
        /// </summary>
        /// <param name="cl"></param>
        private void SetLocation(Control cl)
        {
            // 位置設定
            cl.Location = new Point(3, FLoc.Height);
            // FLoc.Height is a running Y cursor. Each control is placed at X=3, and the cursor
            // advances by the control's height plus a 3 px gap. Example: a 12 px label at Y=0
            // moves the cursor to 15, and the next 50 px panel then lands at 15 and moves it to
            // 68.
            FLoc.Height += cl.Size.Height + 3;
        }

        /// <summary>
        /// コントロール位置設定
        /// </summary>
        /// <param name="cl"></param>
        /// <param name="plas"></param>
        private void SetBotton(Control cl, bool plas)
        {
            // 底
            cl.Location = new Point(cl.Location.X, FLoc.Height);
            // With plas false the cursor does not advance, so the next button is placed on the
            // same row. OK and Cancel share one row this way.
            if (plas) FLoc.Height += cl.Size.Height + 3;
        }

        /// <summary>
        /// RadioButton設定UI表示
        /// </summary>
        public iUtility.iEnum.DataNo CheckCchekBox()
        {
            // Returns the first checked button among slots 1 to 5. When none of 1 to 4 is checked,
            // the result is Data5 whether or not rbData5 is checked.
            if (this.rbData1.Checked)
            {
                return iUtility.iEnum.DataNo.Data1;
            }
            else if (this.rbData2.Checked)
            {
                return iUtility.iEnum.DataNo.Data2;
            }
            else if (this.rbData3.Checked)
            {
                return iUtility.iEnum.DataNo.Data3;
            }
            else if (this.rbData4.Checked)
            {
                return iUtility.iEnum.DataNo.Data4;
            }
            else
            {
                return iUtility.iEnum.DataNo.Data5;
            }
        }


        /// <summary>
        /// 値取得処理
        /// </summary>
        public int GetDataValue(iUtility.iEnum.DataNo no)
        {
            // Reads the track bar rather than the text box, because the track bar always holds the
            // clamped, committed value.
            switch (no)
            {
                case iUtility.iEnum.DataNo.Data1:
                    return this.trbData1.Value;
                case iUtility.iEnum.DataNo.Data2:
                    return this.trbData2.Value;
                case iUtility.iEnum.DataNo.Data3:
                    return this.trbData3.Value;
                case iUtility.iEnum.DataNo.Data4:
                    return this.trbData4.Value;
                case iUtility.iEnum.DataNo.Data5:
                    return this.trbData5.Value;
                case iUtility.iEnum.DataNo.Data6:
                    return this.trbData6.Value;
                case iUtility.iEnum.DataNo.Data7:
                    return this.trbData7.Value;
                default:
                    // DataNo values without a slot yield 0.
                    return 0;
            }
        }

        /// <summary>
        /// ToolBox１作成　Line.Size
        /// </summary>
        private void CreateToolBox1()
        {
            // Resets the layout cursor so that the stacking below starts from the top and
            // overrides the designer positions. The order of SetLocation calls decides the
            // vertical order on screen.
            FLoc = new Size(0, 0);


            // Label
            SetLocation(this.lblTitle2);
            this.lblTitle2.Text = "Line Size";

            // Slim
            SetLocation(this.plData3);
            SrDataSet(iUtility.iEnum.DataNo.Data3, this.rbData3, this.trbData3, this.tbData3, "Slim", 0, 100, this.Value[(int)iUtility.iEnum.DataNo.Data3]);

            // Middle
            SetLocation(this.plData4);
            SrDataSet(iUtility.iEnum.DataNo.Data4, this.rbData4, this.trbData4, this.tbData4, "Middle", 0, 100, this.Value[(int)iUtility.iEnum.DataNo.Data4]);

            // Fat
            SetLocation(this.plData5);
            SrDataSet(iUtility.iEnum.DataNo.Data5, this.rbData5, this.trbData5, this.tbData5, "Fat", 0, 100, this.Value[(int)iUtility.iEnum.DataNo.Data5]);

            // Label
            SetLocation(this.lblTitle3);
            this.lblTitle3.Text = "Pass";

            // Reverce
            SetLocation(this.plData6);
            SrDataSet(iUtility.iEnum.DataNo.Data6, this.lblData6, this.trbData6, this.tbData6, "Reverce", 0, 100, this.Value[(int)iUtility.iEnum.DataNo.Data6]);

            // Overlay
            SetLocation(this.plData7);
            SrDataSet(iUtility.iEnum.DataNo.Data7, this.lblData7, this.trbData7, this.tbData7, "Overlay", 0, 100, this.Value[(int)iUtility.iEnum.DataNo.Data7]);

            // Label
            SetLocation(this.lblTitle1);
            this.lblTitle1.Text = "Noise";

            // Data1
            SetLocation(this.plData1);
            // The four reverse border types use two noise parameters, A and B, on slots 1 and 2.
            // The other types use slot 1 alone as Degree.
            if (FType == iEnum.PictBorderType.UpReverce ||
                FType == iEnum.PictBorderType.DownReverce ||
                FType == iEnum.PictBorderType.LeftReverce ||
                FType == iEnum.PictBorderType.RightReverce)
            {
                // A
                SrDataSet(iUtility.iEnum.DataNo.Data1, this.rbData1, this.trbData1, this.tbData1, "A", -50, 50, this.Value[(int)iUtility.iEnum.DataNo.Data1]);

                // B
                SetLocation(this.plData2);
                SrDataSet(iUtility.iEnum.DataNo.Data2, this.rbData2, this.trbData2, this.tbData2, "B", -50, 50, this.Value[(int)iUtility.iEnum.DataNo.Data2]);
                // Made visible again because an earlier layout pass for a non-reverse type may
                // have hidden it.
                this.plData2.Visible = true;

            }
            else
            {
                // Degree
                SrDataSet(iUtility.iEnum.DataNo.Data1, this.rbData1, this.trbData1, this.tbData1, "Degree", -50, 50, this.Value[(int)iUtility.iEnum.DataNo.Data1]);

                // B
                this.plData2.Visible = false;
            }

            // OK
            SetBotton(this.btnOK, false);

            // Cancel
            SetBotton(this.btnCancel, true);

            // Selects Slim as the active slot for 1 to 5 and disables the track bars and text
            // boxes of slots 1 to 5 except slot 3. Slots 6 and 7 stay enabled.
            PanelCheck(this.rbData3);
        }

        /// <summary>
        /// Formの作成
        /// </summary>
        public void CreateForm()
        {
            // Layout runs before the flag is set, so nothing built here reports a change to the
            // parent.
            CreateToolBox1();
            // Until this is set, scroll, Enter and radio click handlers do nothing, and Leave
            // updates only this form.
            FCreate = true;  // フォームが表示した事を知らせる
        }


        /// 数値の変更で値を設定
        /// <param name="no">データ位置</param>
        private void TrackBarScroll(int no)
        {
            // Ignores scrolls that arrive before CreateForm, when the slot ranges and values have
            // not been loaded from the parent yet.
            if (!FCreate) return;

            FTbDatas[no].Text = FTrbDatas[no].Value.ToString();
            // Repaints the box at once so the number follows the thumb while dragging.
            FTbDatas[no].Refresh();
            // The slot index is cast straight to DataNo, so index 0 is taken as DataNo value 0.
            // This must agree with the order in which Load fills the arrays.
            FParent.DataChange((iEnum.DataNo)no, FTrbDatas[no].Value);
        }

        /// <summary>
        /// テキストボックスキー入力時
        /// </summary>
        /// <param name="e"></param>
        private void TextBoxKeyDown(KeyEventArgs e, int no)
        {
            int value = 0;
            // Only Enter commits, and only after CreateForm. Other keys just edit the text.
            if (!FCreate) return;

            // テキストボックス入力時、「Enter」が押された場合
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    double par;
                    // Parses with the current culture. Text that fails to parse leaves value at 0,
                    // which is then clamped. The cast truncates toward zero.
                    if (double.TryParse(FTbDatas[no].Text, System.Globalization.NumberStyles.Any, null, out par))
                    {
                        value = (int)par;
                    }

                    // Clamps to the slot's track bar range. Example: "150" in a 0..100 slot
                    // becomes 100, and "-70" in a -50..50 slot becomes -50.
                    if (FTrbDatas[no].Minimum > value)
                        value = FTrbDatas[no].Minimum;
                    if (FTrbDatas[no].Maximum < value)
                        value = FTrbDatas[no].Maximum;
                }
                catch
                {
                }
                finally
                {
                    // Writes the normalized number back, so the box never keeps text that differs
                    // from the track bar.
                    FTbDatas[no].Text = value.ToString();
                    FTrbDatas[no].Value = value;
                    FParent.DataChange((iEnum.DataNo)no, value);

                    // Clearing ActiveControl moves focus out of the box, which raises Leave next.
                    // The flag makes that Leave skip a second parse and parent notification.
                    FTbDataLeave[no] = true;   // 次のleaveは無効
                    this.ActiveControl = null;
                }
            }
        }

        /// <summary>
        /// キーダウンのフォーカスが離れた時
        /// </summary>
        private void TextBoxLeave(int no)
        {
            // Reached when focus leaves without an Enter commit. The text is normalized the same
            // way as on Enter.
            if (!FTbDataLeave[no])
            {
                int value = 0;  // 変換
                try
                {
                    double par;
                    if (double.TryParse(FTbDatas[no].Text, System.Globalization.NumberStyles.Any, null, out par))
                    {
                        value = (int)par;
                    }

                    if (FTrbDatas[no].Minimum > value)
                        value = FTrbDatas[no].Minimum;
                    if (FTrbDatas[no].Maximum < value)
                        value = FTrbDatas[no].Maximum;
                }
                catch
                {
                }
                finally
                {
                    FTbDatas[no].Text = value.ToString();
                    FTrbDatas[no].Value = value;
                    // Leave can fire before CreateForm, for example during focus changes at
                    // startup, so the parent is notified only once the form is created.
                    if (FCreate)
                    {
                        FParent.DataChange((iEnum.DataNo)no, value);
                    }
                }
            }
            else
            {
                // Consumes the flag set by the Enter commit, so the next Leave after a plain edit
                // is processed normally.
                FTbDataLeave[no] = false;       // 画面遷移決定　再設定
            }
        }

        #region TrackBar
        private void trbData1_Scroll(object sender, EventArgs e)
        {
            // Slot indexes for the handlers below run from 0 to 6 for trbData1..trbData7, matching
            // the array order filled in Load.
            TrackBarScroll(0);
        }

        private void trbData2_Scroll(object sender, EventArgs e)
        {
            TrackBarScroll(1);
        }

        private void trbData3_Scroll(object sender, EventArgs e)
        {
            TrackBarScroll(2);
        }

        private void trbData4_Scroll(object sender, EventArgs e)
        {
            TrackBarScroll(3);
        }

        private void trbData5_Scroll(object sender, EventArgs e)
        {
            TrackBarScroll(4);
        }

        private void trbData6_Scroll(object sender, EventArgs e)
        {
            TrackBarScroll(5);
        }

        private void trbData7_Scroll(object sender, EventArgs e)
        {
            TrackBarScroll(6);
        }
        #endregion

        #region TextBox

        private void tbData1_KeyDown(object sender, KeyEventArgs e)
        {
            // Same 0 to 6 mapping for the text boxes as for the track bars.
            TextBoxKeyDown(e, 0);
        }

        private void tbData1_Leave(object sender, EventArgs e)
        {
            TextBoxLeave(0);
        }

        private void tbData2_KeyDown(object sender, KeyEventArgs e)
        {
            TextBoxKeyDown(e, 1);
        }

        private void tbData2_Leave(object sender, EventArgs e)
        {
            TextBoxLeave(1);
        }

        private void tbData3_KeyDown(object sender, KeyEventArgs e)
        {
            TextBoxKeyDown(e, 2);
        }

        private void tbData3_Leave(object sender, EventArgs e)
        {
            TextBoxLeave(2);
        }

        private void tbData4_KeyDown(object sender, KeyEventArgs e)
        {
            TextBoxKeyDown(e, 3);
        }

        private void tbData4_Leave(object sender, EventArgs e)
        {
            TextBoxLeave(3);
        }

        private void tbData5_KeyDown(object sender, KeyEventArgs e)
        {
            TextBoxKeyDown(e, 4);
        }

        private void tbData5_Leave(object sender, EventArgs e)
        {
            TextBoxLeave(4);
        }

        private void tbData6_KeyDown(object sender, KeyEventArgs e)
        {
            TextBoxKeyDown(e, 5);
        }

        private void tbData6_Leave(object sender, EventArgs e)
        {
            TextBoxLeave(5);
        }

        private void tbData7_KeyDown(object sender, KeyEventArgs e)
        {
            TextBoxKeyDown(e, 6);
        }

        private void tbData7_Leave(object sender, EventArgs e)
        {
            TextBoxLeave(6);
        }

        #endregion

        /// <summary>
        /// クリップボードコピー
        /// </summary>
        private void tsmenuCopy_Click(object sender, EventArgs e)
        {
            // Copying is performed by the parent, because it owns the values.
            FParent.ClipboardCopy();
        }


        /// <summary>
        /// iPictViewブラッシュ情報移動画面
        /// </summary>
        private void iPictViewToolForm_Move(object sender, EventArgs e)
        {
            // Reports each new position to the parent, which can then move itself or other linked
            // windows.
            FParent.FormMoving(this.Location);
        }

        public void FormMoving(Point pt)
        {
            // Positions equal to the last one applied are ignored. Setting Location raises Move,
            // which calls the parent's FormMoving. If the parent passes the same point back, this
            // check ends the cycle.
            if (pt.X != m_oldMovePoint.X || pt.Y != m_oldMovePoint.Y)
            {
                // 自分が動いても反応しない様にm_oldMovePointで管理
                m_oldMovePoint = new Point(pt.X, pt.Y);
                this.Location = new Point(pt.X, pt.Y);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commit and cancel are both decided by the parent. Whether the window really closes
            // depends on the parent's close flag, checked in FormClosing.
            FParent.EndFixed(true);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            FParent.EndFixed(false);
        }

        #region 幅
        private void PanelCheck(RadioButton rb)
        {
            // Each radio button sits in its own panel, and WinForms only groups radio buttons
            // within one container. That is why all five are cleared here by hand before one is
            // set.
            this.rbData1.Checked = false;
            this.rbData2.Checked = false;
            this.rbData3.Checked = false;
            this.rbData4.Checked = false;
            this.rbData5.Checked = false;

            // Only slots 1 to 5 take part in the selection. The value controls of the unselected
            // slots are disabled so that only the chosen slot can be edited.
            this.trbData1.Enabled = false;
            this.tbData1.Enabled = false;
            this.trbData2.Enabled = false;
            this.tbData2.Enabled = false;
            this.trbData3.Enabled = false;
            this.tbData3.Enabled = false;
            this.trbData4.Enabled = false;
            this.tbData4.Enabled = false;
            this.trbData5.Enabled = false;
            this.tbData5.Enabled = false;

            if (rb == this.rbData1)
            {
                this.rbData1.Checked = true;
                this.trbData1.Enabled = true;
                this.tbData1.Enabled = true;
            }
            else if (rb == this.rbData2)
            {
                this.rbData2.Checked = true;
                this.trbData2.Enabled = true;
                this.tbData2.Enabled = true;
            }
            else if (rb == this.rbData3)
            {
                this.rbData3.Checked = true;
                this.trbData3.Enabled = true;
                this.tbData3.Enabled = true;
            }
            else if (rb == this.rbData4)
            {
                this.rbData4.Checked = true;
                this.trbData4.Enabled = true;
                this.tbData4.Enabled = true;
            }
            else if (rb == this.rbData5)
            {
                this.rbData5.Checked = true;
                this.trbData5.Enabled = true;
                this.tbData5.Enabled = true;
            }
        }
        private void rbData1_Click(object sender, EventArgs e)
        {
            // The Checked test skips clicks that leave the button unchecked.
            if (this.rbData1.Checked)
            {
                PanelCheck(this.rbData1);
                if (FCreate)
                {
                    // Sends the slot's current track bar value to the parent as the active
                    // selection, not as a value edit. Before CreateForm only the local panel state
                    // changes.
                    FParent.DataSet(iEnum.DataNo.Data1, GetDataValue(iEnum.DataNo.Data1));
                }
            }
        }

        private void rbData2_Click(object sender, EventArgs e)
        {
            if (this.rbData2.Checked)
            {
                PanelCheck(this.rbData2);
                if (FCreate)
                {
                    // Same as slot 1, for the second noise slot, which is shown only for reverse
                    // border types.
                    FParent.DataSet(iEnum.DataNo.Data2, GetDataValue(iEnum.DataNo.Data2));
                }
            }
        }

        private void rbData3_Click(object sender, EventArgs e)
        {
            if (this.rbData3.Checked)
            {
                PanelCheck(this.rbData3);
                if (FCreate)
                {
                    // Slot 3 is Slim, the default selection made at the end of CreateToolBox1.
                    FParent.DataSet(iEnum.DataNo.Data3, GetDataValue(iEnum.DataNo.Data3));
                }
            }
        }

        private void rbData4_Click(object sender, EventArgs e)
        {
            if (this.rbData4.Checked)
            {
                PanelCheck(this.rbData4);
                if (FCreate)
                {
                    // Slot 4 is Middle. Selecting it makes its track bar and text box the only
                    // editable width controls.
                    FParent.DataSet(iEnum.DataNo.Data4, GetDataValue(iEnum.DataNo.Data4));
                }
            }
        }

        private void rbData5_Click(object sender, EventArgs e)
        {
            if (this.rbData5.Checked)
            {
                PanelCheck(this.rbData5);
                if (FCreate)
                {
                    // Slot 5 is Fat. CheckCchekBox also returns Data5 when none of slots 1 to 4 is
                    // checked.
                    FParent.DataSet(iEnum.DataNo.Data5, GetDataValue(iEnum.DataNo.Data5));
                }
            }
        }
        #endregion
    }
}
