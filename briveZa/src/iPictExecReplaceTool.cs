/*
 * Collects four integer settings for a replace operation and passes them to the parent's Replace
 * when OK is clicked. Each setting pairs a text box with a track bar, and index 0 to 3
 * (neighbours, trys, iteration, periphery size) links a pair in the FDataTB and FDataTRB arrays.
 * The shared scroll, key and leave handlers reach the controls only through that index, so they
 * depend on Load having filled the arrays first. Pressing Return commits a value and sets a
 * per-index flag, so the Leave event that follows skips validating it a second time.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace briveZa
{
    public partial class iPictExecReplaceTool : Form
    {
        #region 【定義】
        /// <summary>
        /// Sizes the three parallel arrays; the same index must refer to the same setting in each
        /// of them.
        /// </summary>
        private const int DataMax = 4;

        // 親画面
        private iPictExecReplace FParent;
        // ツールウィンドウのタイプ
        private iUtility.iEnum.PictReplaceType FType;

        // テキストボックスのリスト
        private System.Windows.Forms.TextBox[] FDataTB = new TextBox[DataMax];
        // トラックバーのリスト
        private System.Windows.Forms.TrackBar[] FDataTRB = new TrackBar[DataMax];
        // Leaveで数値補正済みか？
        private bool[] FDataTBLeave = new bool[DataMax];
        #endregion

        // メニューツールウィンドウ
        public iPictExecReplaceTool(iPictExecReplace parent, iUtility.iEnum.PictReplaceType type)
        {
            InitializeComponent();
            // The parent is used later for its FClose flag, Replace and EndFixed.
            FParent = parent;
            FType = type;

            // テキストボックスの入力可能文字列初期化
            tbNeighbours.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            tbTrys.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            tbIteration.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            // Each of the four text boxes gets the ten digits as its permitted characters.
            tbPeripherySize.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
        }

        // 読み込み時
        private void iPictExecReplaceTool_Load(object sender, EventArgs e)
        {
            // リストを作る
            FDataTB[0] = tbNeighbours;
            FDataTB[1] = tbTrys;
            FDataTB[2] = tbIteration;
            FDataTB[3] = tbPeripherySize;

            FDataTRB[0] = trbNeighbours;
            FDataTRB[1] = trbTrys;
            FDataTRB[2] = trbIteration;
            FDataTRB[3] = trbPeripherySize;

            // Clears every "already committed by Return" flag whenever the window loads.
            for (int i = 0; i < DataMax; i++)
            {
                FDataTBLeave[i] = false;
            }
        }

        // 閉じるとき
        private void iPictExecReplaceTool_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While the parent has not set FClose, closing is cancelled and the window is only
            // hidden, so this same instance stays alive; it truly closes only after the parent
            // sets FClose.
            if (!FParent.FClose)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        // ボタン操作
        #region 【ボタン操作】
        // OKボタン
        private void btnOK_Click(object sender, EventArgs e)
        {
            int val;
            int val2 = 0;
            ReplaceParam param;
            param = new ReplaceParam();

            // A field is set only when its text is non-empty and parses as an int; otherwise it
            // keeps whatever value new ReplaceParam() gave it.
            if ((tbNeighbours.Text.Length != 0) && int.TryParse(tbNeighbours.Text, NumberStyles.Any, null, out val))
            {
                param.m_neighbours = val;
            }
            if ((tbTrys.Text.Length != 0) && int.TryParse(tbTrys.Text, NumberStyles.Any, null, out val))
            {
                param.m_trys = val;
            }
            if ((tbIteration.Text.Length != 0) && int.TryParse(tbIteration.Text, NumberStyles.Any, null, out val))
            {
                param.m_iteration = val;
            }
            // Periphery size is not stored in ReplaceParam; it goes to Replace as a separate
            // argument and stays 0 when the text is empty or does not parse.
            if ((tbPeripherySize.Text.Length != 0) && int.TryParse(tbPeripherySize.Text, NumberStyles.Any, null, out val))
            {
                val2 = val;
            }
            param.m_UseBorder = true;

            FParent.Replace(param, val2);

        }
        // キャンセルボタン
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel passes false to the parent's EndFixed, and the window itself does nothing
            // more.
            FParent.EndFixed(false);
        }
        #endregion

        // トラックバー操作
        #region 【トラックバー操作】
        // neighbours
        private void trbNeighbours_Scroll(object sender, EventArgs e)
        {
            TrackBarScroll(0);
        }

        // trys
        private void trbTrys_Scroll(object sender, EventArgs e)
        {
            TrackBarScroll(1);
        }

        // iteration
        private void trbIteration_Scroll(object sender, EventArgs e)
        {
            TrackBarScroll(2);
        }

        // PeripherySize
        private void trbPeripherySize_Scroll(object sender, EventArgs e)
        {
            TrackBarScroll(3);
        }

        // トラックバーを動かした
        private void TrackBarScroll(int no)
        {
            // Mirrors the track bar into its text box, and Refresh repaints the box while the user
            // is still dragging.
            FDataTB[no].Text = FDataTRB[no].Value.ToString();
            FDataTB[no].Refresh();
        }
        #endregion

        // テキストボックス操作
        #region 【テキストボックス操作】
        // neighbours
        private void tbNeighbours_KeyDown(object sender, KeyEventArgs e)
        {
            DataTextKeyDown(e, 0);
        }
        private void tbNeighbours_Leave(object sender, EventArgs e)
        {
            DataTextLeave(0);
        }

        // trys
        private void tbTrys_KeyDown(object sender, KeyEventArgs e)
        {
            DataTextKeyDown(e, 1);
        }
        private void tbTrys_Leave(object sender, EventArgs e)
        {
            DataTextLeave(1);
        }

        // iteration
        private void tbIteration_KeyDown(object sender, KeyEventArgs e)
        {
            DataTextKeyDown(e, 2);
        }
        private void tbIteration_Leave(object sender, EventArgs e)
        {
            DataTextLeave(2);
        }

        // PeripherySize
        private void tbPeripherySize_KeyDown(object sender, KeyEventArgs e)
        {
            DataTextKeyDown(e, 3);
        }
        private void tbPeripherySize_Leave(object sender, EventArgs e)
        {
            DataTextLeave(3);
        }
        #endregion

        // テキストボックスにキーを押下
        private int DataTextKeyDown(KeyEventArgs e, int no)
        {
            int val = 0;

            // 数値チェック
            iPictUtil.NumberCheck(e);
            // Only Return commits a value; for any other key the method returns 0 and changes
            // nothing.
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    double nVal;
                    // Parsing as a double and then truncating turns "7.9" into 7. Text that does
                    // not parse leaves val at 0, which is then raised to the track bar's Minimum.
                    if (double.TryParse(FDataTB[no].Text, NumberStyles.Any, null, out nVal))
                    {
                        val = (int)nVal;
                    }
                    // Clamps into the track bar's range, so typing 1500 for trys becomes 1000, its
                    // Maximum.
                    if (FDataTRB[no].Minimum > val) val = FDataTRB[no].Minimum;
                    if (FDataTRB[no].Maximum < val) val = FDataTRB[no].Maximum;
                }
                catch
                {
                }
                finally
                {
                    // The clamped value is written back to both controls so they agree, which also
                    // keeps the Value assignment inside the track bar's range.
                    FDataTB[no].Text = val.ToString();
                    FDataTRB[no].Value = val;
                    FDataTBLeave[no] = true;
                    // Removing focus raises Leave, and the flag set just above tells DataTextLeave
                    // to skip that one call.
                    this.ActiveControl = null;
                }
            }
            return val;
        }

        // テキストボックスからフォーカスが外れた
        private int DataTextLeave(int no)
        {
            int val = 0;

            // Runs the same parse and clamp as a Return commit when focus leaves without one.
            if (!FDataTBLeave[no])
            {
                try
                {
                    double nVal;
                    if (double.TryParse(FDataTB[no].Text, NumberStyles.Any, null, out nVal))
                    {
                        val = (int)nVal;
                    }
                    if (FDataTRB[no].Minimum > val) val = FDataTRB[no].Minimum;
                    if (FDataTRB[no].Maximum < val) val = FDataTRB[no].Maximum;
                }
                catch
                {
                }
                finally
                {
                    FDataTB[no].Text = val.ToString();
                    FDataTRB[no].Value = val;
                }
            }
            else
            {
                // The flag is consumed here, so the next Leave on this box validates again.
                FDataTBLeave[no] = false;
            }
            return val;
        }
    }
}
