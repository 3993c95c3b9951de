/*
 * A floating tool window that edits parameters for an owning iPictExecSharp form and passes each
 * change straight back to it. Three High/Middle/Low track bars, each paired with a text box,
 * report through one shared index (0, 1, 2) to OutlineDataChange. The Min/Max pair sets a
 * binarisation range sent to BinaryCompute and is kept ordered so Min stays below Max. Typed
 * values apply on Return or when focus leaves, with one flag per box so a Return that drops focus
 * is not applied twice. Window messages let the form snap to the parent's right edge, and closing
 * only hides it unless the parent has set m_close.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using torvaLio;
using iUtility;
using static iUtility.iEnum;

namespace briveZa
{
    /// <summary>
    /// Outline parameter input form
    /// Outlineパラメーター入力ツールボックスフォーム
    /// </summary>
    public partial class iPictExecOutlineForm : Form
    {
        #region Definition　定数、プライベートフィールド

        /// <summary>
        /// Starting Min and Max of the binarisation range; the constructor copies them into trbMin
        /// and trbMax, so trbMax starts at 128 rather than the designer's 255.
        /// </summary>
        const int def_iData_Min = 10;
        const int def_iData_Max = 128;

        /// <summary>
        /// One flag per High/Middle/Low box: TextBoxKeyDown sets it after applying a Return, and
        /// the following TextBoxLeave clears it instead of parsing the text again.
        /// </summary>
        private bool[] FTbDataLeave = new bool[3];

        /// <summary>
        /// Index 0, 1 and 2 hold the High, Middle and Low controls; the shared handlers read these
        /// entries, which are filled only in the Load handler.
        /// </summary>
        private TextBox[] FTbDatas = new TextBox[3];
        private TrackBar[] FTrbDatas = new TrackBar[3];

        // Message returned by base when overriding base class
        // ベースクラスオーバーライド時のベース返却メッセージ
        private const Int32 WM_SYSCOMMAND = 0x112;
        private const Int32 WM_NCLBUTTONDOWN = 0x00A1;
        private const Int32 WM_NCLBUTTONUP = 0x00A2;
        private const Int32 WM_NCLBUTTONDBLCLK = 0x00A3;
        private const Int32 WM_NCMOUSEMOVE = 0x00A0;
        private const Int32 WM_EXITSIZEMOVE = 0x0232;
        private const Int32 SC_RESTORE = 0xF120;
        private const Int32 SC_MINIMIZE = 0xF020;
        private const Int32 SC_MAXIMIZE = 0xF030;

        private const Int32 WM_KEYDOWN = 0x0100;
        private const Int32 WM_KEYUP = 0x0101;

        // Other private propatys
        // その他プライベートフィールド
        private int FMin = def_iData_Min;
        /// <summary>
        /// FMin and FMax hold the same values as trbMin.Value and trbMax.Value, because every
        /// handler that changes a track bar here updates the matching field too.
        /// </summary>
        private int FMax = def_iData_Max;

        /// <summary>
        /// True from a left-button press on the title bar or border until the move or resize loop
        /// ends, so docking is checked only during a drag done with the mouse.
        /// </summary>
        private Boolean m_bMouse;
        private iPictExecSharp FParent;
        private Point m_oldMovePoint = new Point(0, 0);

        /// <summary>
        /// Same role as FTbDataLeave, but for the Min and Max boxes.
        /// </summary>
        private Boolean  FTBMinLeave;
        private Boolean  FTBMaxLeave;       

        #endregion

        #region Property　プロバティ
        /// <summary>
        /// shiftlock状態プロパティ
        /// </summary>
        public bool ShiftLock { get { return cbShiftLock.Checked; } }
        #endregion

        #region PreviewKey and WndProc　Windowsプロジシャ

        /// <summary>
        /// While the parent's tab at index 2 is selected and ShiftLock is off, holding Shift shows
        /// the parent's original image and releasing it shows the binary image again.
        /// </summary>
        protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
        {
            // プレビュー処理(オリジナル確認)
            // Preview processing(Confirm Original)
            if (FParent.tbcMain.SelectedIndex == 2)
            {
                // For key messages WParam carries the virtual key code, so it can be compared with
                // Keys.ShiftKey directly.
                if ((int)m.WParam == (int)Keys.ShiftKey && !ShiftLock)    // Shiftキー
                {
                    if (m.Msg == WM_KEYDOWN)
                    {
                        FParent.ipbBinaryOriginal.Visible = true;
                        FParent.ipbBinaryImage.Visible = false;
                    }
                    else if (m.Msg == WM_KEYUP)
                    {
                        FParent.ipbBinaryOriginal.Visible = false;
                        FParent.ipbBinaryImage.Visible = true;
                    }
                }
            }
            // The base call always runs, so the key still reaches the focused control after the
            // image swap.
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Snaps this form to the parent's right edge while it is dragged and records the result in
        /// the parent's m_docking and m_dockDef.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if ((m.Msg) == WM_NCLBUTTONDOWN) m_bMouse = true;
            if ((m.Msg == WM_NCMOUSEMOVE) || (m.Msg == WM_EXITSIZEMOVE))
            {
                if (m_bMouse)
                {
                    // Docks when the top edge lies inside the parent's vertical span, extended
                    // upward by this form's height, and the left edge is within 20 px of the
                    // parent's right edge. For example, a parent at X 100 with width 800 has its
                    // right edge at 900, so a left edge at 905 passes (880 < 905 < 920) and snaps
                    // to 900.
                    if (((FParent.Location.Y - this.Size.Height) < this.Location.Y) &&
                        ((FParent.Location.Y + FParent.Size.Height) > this.Location.Y) &&
                        ((FParent.Location.X + FParent.Size.Width + 20) > this.Location.X) &&
                        ((FParent.Location.X + FParent.Size.Width - 20) < this.Location.X))
                    {
                        this.Location = new Point(FParent.Location.X + FParent.Size.Width, this.Location.Y);

                        FParent.m_docking = true;
                        // Vertical offset from the parent's top, kept so the docked position can
                        // be restored relative to the parent.
                        FParent.m_dockDef = this.Location.Y - FParent.Location.Y;
                    }
                    else
                    {
                        FParent.m_docking = false;
                    }
                }
                // Cleared only after the final position check above, so the drop at the end of a
                // drag still docks or undocks the form.
                if (m.Msg == WM_EXITSIZEMOVE) m_bMouse = false;
            }
            if (m.Msg == (WM_SYSCOMMAND))
            {
                // Masks off the low four bits of WParam so the system-command value compares equal
                // to the SC_ constants.
                Int32 wParam = (m.WParam.ToInt32() & 0xFFF0);

                switch (wParam)
                {
                    case SC_RESTORE:
                        break;

                    case SC_MINIMIZE:
                        break;

                    case SC_MAXIMIZE:
                        // Maximizing releases the docked state; restore and minimize leave it as
                        // it is.
                        FParent.m_docking = false;
                        break;
                }
            }

            base.WndProc(ref m);
        }
        #endregion

        #region Form Event　フォームイベント

        /// <summary>
        /// コンストラクタ
        /// Constructor
        /// </summary>
        public iPictExecOutlineForm(iPictExecSharp parent)
        {
            InitializeComponent();

            this.FParent = parent;

            // Sets the track bars before the text boxes so both show the same default values when
            // the form opens.
            trbMin.Value = FMin;
            trbMax.Value = FMax;

            tbEdgeMin.Text = FMin.ToString();
            tbEdgeMax.Text = FMax.ToString();
        }
        
        /// <summary>
        /// OutlineParameter入力ツールボックスフォーム ロードイベント
        /// Outline parameter input toolbox form Load event
        /// </summary>
        private void iPictExecOutlineForm_Load(object sender, EventArgs e)
        {
            int i;

            // Clears every leave flag, so the first focus loss from each box is processed
            // normally.
            for (i = 0; i < FTbDataLeave.Length; i++)
            {
                FTbDataLeave[i] = false;
            }

            i = 0;

            FTbDatas[i++] = tbData1;
            FTbDatas[i++] = tbData2;
            FTbDatas[i++] = tbData3;

            i = 0;

            FTrbDatas[i++] = trbData1;
            FTrbDatas[i++] = trbData2;
            FTrbDatas[i++] = trbData3;
        }

        /// <summary>
        /// Unless the parent has set m_close, the close is cancelled and the form is only hidden,
        /// so this instance and its values stay available.
        /// </summary>
        private void iPictExecOutlineForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!FParent.m_close)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        #endregion

        #region TSMenu Callback　メニュー　コールバック
        /// <summary>
        /// クリップボードにコピーメニュー イベントハンドラ
        /// Copy to clipboard menu Event handler
        /// </summary>
        private void tsmenuCopy_Click(object sender, EventArgs e)
        {
            FParent.ClipboardCopy();
        }
        #endregion

        #region Window Callback　ウィンドウ　コールバック
        /// <summary>
        /// Outline Parameter 入力ツールボックスフォーム移動 イベントハンドラ
        /// Outline Parameter Input Toolbox Form Move Event Handler
        /// </summary>
        private void iPictExecOutlineForm_Move(object sender, EventArgs e)
        {
            // Every move of this form is reported to the parent with its new location.
            FParent.FormMoving(this.Location);
        }


        /// <summary>
        /// Oｕｔｌｉｎｅ Parameter 入力ツールボックスフォーム 移動
        /// Outline Parameter Entry Toolbox Form Move
        /// </summary>
        /// <param name="pt">新しい座標</param>
        public void FormMoving(Point pt)
        {
            // A call with the same point as last time does nothing, so Location is not set again
            // and no further Move event is raised for an unchanged position.
            if ((pt.X != m_oldMovePoint.X) || (pt.Y != m_oldMovePoint.Y))
            {
                m_oldMovePoint = new Point(pt.X, pt.Y);
                this.Location = new Point(pt.X, pt.Y);
            }
        }

        #endregion

        #region RadioButton CheckedChanged　ラジオボタン　チェック変更時

        //領域　黒域
        private void rbBlack_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons handle their change the same way: m_bBlack follows rbBlack, then
            // the parent redraws its binary image.
            if (rbBlack.Checked)
            {
                FParent.m_bBlack = true;
            }
            else
            {
                FParent.m_bBlack = false;
            }
            FParent.BinaryImageUpdate();
        }

        //領域　白域
        private void rbWhite_CheckedChanged(object sender, EventArgs e)
        {
            // Reads rbBlack even though this is the white button; both sit in gbArea, so rbBlack
            // is unchecked exactly when white is selected.
            if (rbBlack.Checked)
            {
                FParent.m_bBlack = true;
            }
            else
            {
                FParent.m_bBlack = false;
            }
            FParent.BinaryImageUpdate();
        }


        #endregion

        #region Button Click　ボタン　クリック

        /// <summary>
        /// OkButton クリックイベント
        /// OkButton Click Event
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            FParent.EndFixed(true);
        }

        /// <summary>
        /// Cancelボタン クリックイベント
        /// Cancel Button Click Event
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            FParent.EndFixed(false);
        }

        #endregion

        #region Control Event　コントロールイベント

        /// <summary>
        /// shiftlockcheckbox チェック変化
        /// shiftlockcheckbox check change
        /// </summary>
        private void cbShiftLock_CheckedChanged(object sender, EventArgs e)
        {
            // When locked, the original image stays shown; ProcessKeyPreview then ignores Shift,
            // so releasing it does not switch back.
            if (cbShiftLock.Checked)
            {
                FParent.ipbBinaryOriginal.Visible = true;
                FParent.ipbBinaryImage.Visible = false;
            }
            else
            {
                FParent.ipbBinaryOriginal.Visible = false;
                FParent.ipbBinaryImage.Visible = true;
            }
        }

        /// <summary>
        /// trbData1 スクロール
        /// </summary>
        private void trbData1_Scroll(object sender, EventArgs e)
        {
            // High
            TrackBarScroll(0);
        }

        /// <summary>
        /// trbData2 スクロール
        /// </summary>
        private void trbData2_Scroll(object sender, EventArgs e)
        {
            // Middle
            TrackBarScroll(1);
        }

        /// <summary>
        /// trbData3 スクロール
        /// </summary>
        private void trbData3_Scroll(object sender, EventArgs e)
        {
            // Low
            TrackBarScroll(2);
        }

        /// <summary>
        /// TrackBar 変更時
        /// </summary>
        /// <param name="no">No</param>
        private void TrackBarScroll(int no)
        {
            // Copies the slider value into its text box and repaints at once, so the number keeps
            // up while the slider is dragged.
            FTbDatas[no].Text = FTrbDatas[no].Value.ToString();
            FTbDatas[no].Refresh();

            // The index is cast to DataNo, so 0, 1 and 2 must match that enum's High, Middle and
            // Low order; the current Min and Max go along with each change.
            this.FParent.OutlineDataChange((DataNo)no, FTrbDatas[no].Value, FMin, FMax);
        }

        /// <summary>
        /// tbData1 Key Down
        /// </summary>
        private void tbData1_KeyDown(object sender, KeyEventArgs e)
        {
            // High
            TextBoxKeyDown(e, 0);
        }

        /// <summary>
        /// tbData2 Key Down
        /// </summary>
        private void tbData2_KeyDown(object sender, KeyEventArgs e)
        {
            // Middle
            TextBoxKeyDown(e, 1);
        }

        /// <summary>
        /// tbData3 Key Down
        /// </summary>
        private void tbData3_KeyDown(object sender, KeyEventArgs e)
        {
            // Low
            TextBoxKeyDown(e, 2);
        }

        /// <summary>
        /// tbData1 フォーカスロスト
        /// </summary>
        private void tbData1_Leave(object sender, EventArgs e)
        {
            // High
            TextBoxLeave(0);
        }

        /// <summary>
        /// tbData2　フォーカスロスト
        /// </summary>
        private void tbData2_Leave(object sender, EventArgs e)
        {
            // Middle
            TextBoxLeave(1);
        }

        /// <summary>
        /// tbData3 フォーカスロスト
        /// </summary>
        private void tbData3_Leave(object sender, EventArgs e)
        {
            // Low
            TextBoxLeave(2);
        }

        /// <summary>
        /// TextBox Key Down
        /// </summary>
        private void TextBoxKeyDown(KeyEventArgs e, int no)
        {
            // Runs on every key press before the Return check; only Return parses and applies the
            // text.
            iPictUtil.NumberCheck(e);

            if (e.KeyCode == Keys.Return)
            {
                int iVal = 0;
                
                try
                {
                    double dVal;
                    // If the text does not parse, it stays 0 and is then clamped. For example,
                    // "12.7" becomes 12 and "99" becomes 50 (the designer Maximum).
                    if (double.TryParse(FTbDatas[no].Text, NumberStyles.Any, null, out dVal))
                        iVal = (int)dVal;
                    
                    // Clamps to the track bar's own range, so the value written to Value below
                    // cannot fall outside it.
                    if (FTrbDatas[no].Minimum > iVal) iVal = FTrbDatas[no].Minimum;
                    if (FTrbDatas[no].Maximum < iVal) iVal = FTrbDatas[no].Maximum;
                }
                catch
                {
                }
                finally
                {
                    // Sits in finally, so the box, the slider and the parent all get the same
                    // value even if the earlier parsing or clamping throws.
                    FTbDatas[no].Text = iVal.ToString();
                    FTrbDatas[no].Value = iVal;
                    // Sets the skip flag and then clears ActiveControl: clearing focus raises
                    // Leave on this box, and the flag makes that Leave do nothing except reset the
                    // flag.
                    this.FParent.OutlineDataChange((DataNo)no, iVal, FMin, FMax);

                    //処理重複の為、フォーカスロスト処理の抑制
                    //Postpone focus lost process due to repetition of processing
                    FTbDataLeave[no] = true;

                    // フォーカスを外す
                    // Deselect focus
                    this.ActiveControl = null;
                }
            }
        }

        /// <summary>
        /// TextBox フォーカスロスト
        /// </summary>
        private void TextBoxLeave(int no)
        {
            // Parses and clamps the same way as TextBoxKeyDown, but only when focus leaves without
            // a Return having been applied just before.
            if (!FTbDataLeave[no])
            {
                //テキストフォーカスロストイベント
                //Text focus lost event

                int iVal = 0;

                try
                {
                    double dVal;
                    if (double.TryParse(FTbDatas[no].Text, NumberStyles.Any, null, out dVal))
                        iVal = (int)dVal;

                    if (FTrbDatas[no].Minimum > iVal) iVal = FTrbDatas[no].Minimum;
                    if (FTrbDatas[no].Maximum < iVal) iVal = FTrbDatas[no].Maximum;
                }
                catch
                {
                }
                finally
                {
                    FTbDatas[no].Text = iVal.ToString();
                    FTrbDatas[no].Value = iVal;
                    this.FParent.OutlineDataChange((DataNo)no, iVal, FMin, FMax);
                }
            }
            else
            {
                //処理重複の為、フォーカスロスト処理の抑制
                //Postpone focus lost process due to repetition of processing
                FTbDataLeave[no] = false;
            }
        }

        /// <summary>
        /// tbEdgeMin KeyDown
        /// </summary>
        private void tbEdgeMin_KeyDown(object sender, KeyEventArgs e)
        {
            // BinaryCompute is called at the end of this handler on every key press, not only on
            // Return, so the parent recomputes using the track bar values as they stand.
            iPictUtil.NumberCheck(e);

            if (e.KeyCode == Keys.Return)
            {
                int iVal = 0;

                try
                {
                    double dVal;
                    if (double.TryParse(tbEdgeMin.Text, NumberStyles.Any, null, out dVal))
                        iVal = (int)dVal;

                    // The lower bound comes from trbMin's range, while the upper bound comes from
                    // the current Max rather than from trbMin.Maximum.
                    if (trbMin.Minimum > iVal) iVal = trbMin.Minimum;
                    // Typed Min values at or above Max become Max - 1. For example, with Max at 128,
                    // typing 200 gives 127.
                    if (trbMax.Value <= iVal) iVal = trbMax.Value - 1;
                }
                catch
                {
                }
                finally
                {
                    tbEdgeMin.Text = iVal.ToString();
                    trbMin.Value = iVal;
                    // FMin is updated along with the slider so that trbMin_Scroll and
                    // trbMax_Scroll, which pass FMin and FMax, use the new value.
                    FMin = iVal;

                    //処理重複の為、フォーカスロスト処理の抑制
                    //Postpone focus lost process due to repetition of processing
                    FTBMinLeave = true;

                    // フォーカスを外す
                    // Deselect focus
                    this.ActiveControl = null;
                }
            }

            FParent.BinaryCompute(trbMin.Value, trbMax.Value);
        }

        /// <summary>
        /// MinTextBox フォーカスロスト
        /// </summary>
        private void tbEdgeMin_Leave(object sender, EventArgs e)
        {
            // Runs after Return too; in that case it only clears the flag, yet BinaryCompute below
            // still runs.
            if (!FTBMinLeave)
            {
                //テキストフォーカスロストイベント
                //Text focus lost event

                int iVal = 0;

                try
                {
                    double dVal;
                    if (double.TryParse(tbEdgeMin.Text, NumberStyles.Any, null, out dVal))
                        iVal = (int)dVal;

                    if (trbMin.Minimum > iVal) iVal = trbMin.Minimum;
                    // Same ordering rule as on Return: a Min at or above Max becomes Max - 1.
                    if (trbMax.Value <= iVal) iVal = trbMax.Value - 1;
                }
                catch
                {
                }
                finally
                {
                    tbEdgeMin.Text = iVal.ToString();
                    trbMin.Value = iVal;
                    FMin = iVal;
                }
            }
            else
            {
                //処理重複の為、フォーカスロスト処理の抑制
                //Postpone focus lost process due to repetition of processing
                FTBMinLeave = false;
            }

            FParent.BinaryCompute(trbMin.Value, trbMax.Value);
        }

        /// <summary>
        /// tbEdgeMax KeyDown
        /// </summary>
        private void tbEdgeMax_KeyDown(object sender, KeyEventArgs e)
        {
            iPictUtil.NumberCheck(e);

            if (e.KeyCode == Keys.Return)
            {
                int iVal = 0;

                try
                {
                    double dVal;
                    if (double.TryParse(tbEdgeMax.Text, NumberStyles.Any, null, out dVal))
                        iVal = (int)dVal;

                    // Typed Max values at or below Min become Min + 1. For example, with Min at 10,
                    // typing 5 gives 11.
                    if (trbMin.Value >= iVal) iVal = trbMin.Value + 1;
                    // Clamped to Min + 1 first and then to 255, so with Min at 254 a typed 300
                    // becomes 255.
                    if (trbMax.Maximum < iVal) iVal = trbMax.Maximum;
                }
                catch
                {
                }
                finally
                {
                    tbEdgeMax.Text = iVal.ToString();
                    trbMax.Value = iVal;
                    FMax = iVal;

                    // Lets the Leave raised by the focus clear below skip a second parse of the
                    // same text.
                    FTBMaxLeave = true;

                    // フォーカスを外す
                    // Deselect focus
                    this.ActiveControl = null;
                }
            }

            FParent.BinaryCompute(trbMin.Value, trbMax.Value);
        }

        /// <summary>
        /// MaxTextBox フォーカスロスト
        /// </summary>
        private void tbEdgeMax_Leave(object sender, EventArgs e)
        {
            // Mirrors tbEdgeMin_Leave: parses only when no Return was just applied, and always
            // ends by calling BinaryCompute.
            if (!FTBMaxLeave)
            {
                //テキストフォーカスロストイベント
                //Text focus lost event

                int iVal = 0;

                try
                {
                    double dVal;
                    if (double.TryParse(tbEdgeMax.Text, NumberStyles.Any, null, out dVal))
                        iVal = (int)dVal;

                    // Checks the lower bound before the upper one, so the result stays within Min
                    // + 1 and 255.
                    if (trbMin.Value >= iVal) iVal = trbMin.Value + 1;
                    if (trbMax.Maximum < iVal) iVal = trbMax.Maximum;
                }
                catch
                {
                }
                finally
                {
                    tbEdgeMax.Text = iVal.ToString();
                    trbMax.Value = iVal;
                    FMax = iVal;
                }
            }
            else
            {
                //フォーカスロスト
                FTBMaxLeave = false;
            }

            FParent.BinaryCompute(trbMin.Value, trbMax.Value);
        }

        /// <summary>
        /// trbMin スクロール
        /// </summary>
        private void trbMin_Scroll(object sender, EventArgs e)
        {
            // Keeps Min below Max while dragging; for example, with Max at 128, dragging Min to
            // 200 snaps it back to 127.
            if (trbMin.Value >= trbMax.Value) trbMin.Value = trbMax.Value - 1;

            tbEdgeMin.Text = trbMin.Value.ToString();
            tbEdgeMin.Refresh();

            // The field is set after the clamp, so the parent receives the corrected value.
            FMin = trbMin.Value;

            FParent.BinaryCompute(FMin, FMax);
        }

        /// <summary>
        /// trbMax スクロール
        /// </summary>
        private void trbMax_Scroll(object sender, EventArgs e)
        {
            // Keeps Max above Min; for example, with Min at 10, dragging Max down to 3 sets it to
            // 11.
            if (trbMax.Value <= trbMin.Value) trbMax.Value = trbMin.Value + 1;

            tbEdgeMax.Text = trbMax.Value.ToString();
            tbEdgeMax.Refresh();

            FMax = trbMax.Value;

            // Passes the fields rather than the sliders; both hold the same values here because
            // FMax was just updated.
            FParent.BinaryCompute(FMin, FMax);
        }
        
        #endregion
       

    }
}
