/*
 * Tool window that edits area-processing settings for an owning iPictExecArea and passes each user
 * action on to it. The constructor lays the form out for one PictAreaType, showing only the groups
 * and buttons that type uses and stacking them 6 pixels apart. Each numeric setting pairs a track
 * bar with a text box. Scrolling copies the bar's value into the box, while Return or leaving the
 * box parses and clamps the text and writes it back to the bar; the Leave flags stop a Leave from
 * reprocessing a value that Return already committed. Changes reach the owner through DataChange,
 * ThreshChange, SetFuzzyThresh or CreatePolygon, and SetStates pushes values the other way without
 * calling the owner.
 */
using System;
using System.Windows.Forms;
using iUtility;
using System.Drawing;
using System.Globalization;

namespace briveZa
{
    public partial class iPictExecAreaTool : iStickChildWindow
    {
        //表示中のエラーパターン
        private iEnum.PictAreaType FType;
        /// <summary>
        /// Starts at 0, matching the designer's initial trbEraseMin and tbEraseMin values; all
        /// handlers keep it below FMax.
        /// </summary>
        private int FMin;                       //最小値
        /// <summary>
        /// Read-only view of the last committed threshold. It changes only through the threshold
        /// handlers or SetStates.
        /// </summary>
        public int Thresh { get { return FThresh; } }
        /// <summary>
        /// Starts at 0, like trbThresh. Its range follows trbThresh.Maximum, which CreateForm sets
        /// to 100 for G types and to 255 for QT.
        /// </summary>
        private int FThresh;                    //閾値
        /// <summary>
        /// Each of these flags is set by a KeyDown handler on Return, just before ActiveControl is
        /// set to null. The matching Leave handler then sees true, clears it and skips parsing, so
        /// each flag only lives between those two events.
        /// </summary>
        private bool FEraseTBMinLeave;          //最小値処理がReturnキーによる場合、Leaveイベントを無視する
        private bool FEraseTBMaxLeave;          //最大値処理がReturnキーによる場合、Leaveイベントを無視する
        private bool FThreshTBLeave;            //閾値処理がReturnキーによる場合、Laveイベントを無視する
        private bool FColorTBLeave;             //色処理がReturnキーによる場合、LaveEイベントを無視する
        private bool m_FuzzyThreshLeave;        //ファジー処理閾値がReturnキーによる場合、Leaveイベントを無視する
        private bool m_DivideLeave;             //分割数処理がReturnキーによる場合、Leaveイベントを無視する

        public int EraseMin { get { return FMin; } }
        /// <summary>
        /// Starts at 255, matching the designer's trbEraseMax and tbEraseMax values, so the erase
        /// range first covers 0 to 255.
        /// </summary>
        private int FMax = 255;
        public int EraseMax { get { return FMax; } }
        /// <summary>
        /// Starts at 255, matching the designer's trbColor and tbColor values.
        /// </summary>
        private int FColor = 255;
        public int AreaColor { get { return FColor; } }

        /// <summary>
        /// The owner passed to the base constructor is reached later as FParent and cast back to
        /// iPictExecArea in every handler. The type fixes which controls exist in the layout for
        /// the life of the window.
        /// </summary>
        public iPictExecAreaTool(iPictExecArea parent, iEnum.PictAreaType type)
            : base(parent)
        {
            InitializeComponent();
            FType = type;
            // tbEraseMin, tbEraseMax and tbThresh get a digit-only PermitChars set here. tbColor,
            // tbFuzzyThresh and tbDivide keep the null set from the designer.
            this.tbEraseMin.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            this.tbEraseMax.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            this.tbThresh.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            // All four action buttons start disabled, and CreateForm then re-enables only the ones
            // its type uses. SP and QT re-enable none, so their buttons wait for the *ButtonEnable
            // methods.
            this.btnReset.Enabled = false;
            this.btnOriginal.Enabled = false;
            this.btnGray.Enabled = false;
            this.btnBinary.Enabled = false;

            // Must run after InitializeComponent, because it moves controls relative to where the
            // designer placed gbEraseArea.
            CreateForm(type);
        }

        /// <summary>
        /// [Pull]の操作制御
        /// </summary>
        /// <param name="flg">true=操作可/false=操作不可</param>
        public void PullButtonEnable(bool flg)
        {
            // Sets btnReset, the same button ResetButtonEnable sets. CreateForm relabels btnReset
            // as "Pull" for T_AT and T_MA.
            this.btnReset.Enabled = flg;
        }

        /// <summary>
        /// [Reset]の操作制御
        /// </summary>
        /// <param name="flg">true=操作可/false=操作不可</param>
        public void ResetButtonEnable(bool flg)
        {
            this.btnReset.Enabled = flg;
        }

        /// <summary>
        /// [Original]の操作制御
        /// </summary>
        /// <param name="flg">true=操作可/false=操作不可</param>
        public void OriginalButtonEnable(bool flg)
        {
            this.btnOriginal.Enabled = flg;
        }

        /// <summary>
        /// [Gray]の操作制御
        /// </summary>
        /// <param name="flg">true=操作可/false=操作不可</param>
        public void GrayButtonEnable(bool flg)
        {
            this.btnGray.Enabled = flg;
        }

        /// <summary>
        /// [Binary]の操作制御
        /// </summary>
        /// <param name="flg">true=操作可/false=操作不可</param>
        public void BinaryButtonEnable(bool flg)
        {
            this.btnBinary.Enabled = flg;
        }

        /// <summary>
        /// ツールフォームを選択したエラーパターンによって変更する
        /// </summary>
        /// <param name="type">操作するエラーパターン</param>
        private void CreateForm(iEnum.PictAreaType type)
        {
            // In each branch the first control is placed at gbEraseArea's designer location
            // (6,12), and each later one at the previous control's Y plus its height plus 6. For
            // T_AT: Pull at Y 12, Original at 12+33+6=51, Binary at 90, and OK and Cancel at 129.
            if ((type == iEnum.PictAreaType.T_AT) || (type == iEnum.PictAreaType.T_MA))
            {
                gbEraseArea.Visible = false;
                gbThresh.Visible = false;
                gbColor.Visible = false;
                gbSelectTool.Visible = false;
                btnGray.Visible = false;
                btnReset.Visible = true;
                btnOriginal.Visible = true;
                btnBinary.Visible = true;
                // Pull starts disabled; only PullButtonEnable or ResetButtonEnable makes it
                // usable.
                btnReset.Enabled = false;
                btnOriginal.Enabled = true;
                btnBinary.Enabled = true;
                btnReset.Text = "Pull";
                btnReset.Location = new Point(gbEraseArea.Location.X, gbEraseArea.Location.Y);
                btnOriginal.Location = new Point(btnReset.Location.X, btnReset.Location.Y + btnReset.Size.Height + 6);
                btnBinary.Location = new Point(btnOriginal.Location.X, btnOriginal.Location.Y + btnOriginal.Size.Height + 6);
                btnOK.Location = new Point(btnOK.Location.X, btnBinary.Location.Y + btnBinary.Size.Height + 6);
                btnCancel.Location = new Point(btnCancel.Location.X, btnBinary.Location.Y + btnBinary.Size.Height + 6);
            }
            else if ((type == iEnum.PictAreaType.G_AT) || (type == iEnum.PictAreaType.G_MA))
            {
                gbEraseArea.Visible = true;
                gbThresh.Visible = true;
                gbColor.Visible = true;
                gbSelectTool.Visible = false;
                btnReset.Visible = false;
                btnOriginal.Visible = true;
                btnGray.Visible = false;
                btnBinary.Visible = true;
                btnOriginal.Enabled = true;
                btnBinary.Enabled = true;
                // Threshold input for G types is limited to 0..100. This cap is what the threshold
                // text handlers clamp to.
                this.trbThresh.Maximum = 100;
                // btnOriginal takes gbEraseArea's location before gbEraseArea itself is moved;
                // reversing these steps would anchor the stack to the moved group. Traced:
                // Original at 12, Binary at 51, EraseRange at 90, Thresh at 90+135+6=231, Color at
                // 231+75+6=312, OK and Cancel at 312+75+6=393.
                btnOriginal.Location = new Point(gbEraseArea.Location.X, gbEraseArea.Location.Y);
                btnBinary.Location = new Point(btnOriginal.Location.X, btnOriginal.Location.Y + btnOriginal.Size.Height + 6);
                gbEraseArea.Location = new Point(btnBinary.Location.X, btnBinary.Location.Y + btnBinary.Size.Height + 6);
                gbThresh.Location = new Point(gbEraseArea.Location.X, gbEraseArea.Location.Y + gbEraseArea.Size.Height + 6);
                gbColor.Location = new Point(gbThresh.Location.X, gbThresh.Location.Y + gbThresh.Size.Height + 6);
                btnOK.Location = new Point(btnOK.Location.X, gbColor.Location.Y + gbColor.Size.Height + 6);
                btnCancel.Location = new Point(btnCancel.Location.X, gbColor.Location.Y + gbColor.Size.Height + 6);
            }
            else if (type == iEnum.PictAreaType.SP)
            {
                gbEraseArea.Visible = false;
                gbThresh.Visible = false;
                gbColor.Visible = false;
                gbSelectTool.Visible = false;
                btnReset.Visible = true;
                gbSelectTool.Visible = false;
                btnOriginal.Visible = true;
                btnGray.Visible = true;
                btnBinary.Visible = true;

                this.btnReset.Text = "Reset";
                this.btnReset.Location = new Point(gbEraseArea.Location.X, gbEraseArea.Location.Y);
                this.btnOriginal.Location = new Point(btnReset.Location.X, btnReset.Location.Y + btnReset.Height + 6);
                this.btnGray.Location = new Point(btnOriginal.Location.X, btnOriginal.Location.Y + btnOriginal.Height + 6);
                this.btnBinary.Location = new Point(btnGray.Location.X, btnGray.Location.Y + btnGray.Height + 6);
                this.btnOK.Location = new Point(btnOK.Location.X, btnBinary.Location.Y + btnBinary.Size.Height + 6);
                this.btnCancel.Location = new Point(btnCancel.Location.X, btnBinary.Location.Y + btnBinary.Size.Height + 6);
            }
            else if (type == iEnum.PictAreaType.QT)
            {
                gbEraseArea.Visible = false;
                gbThresh.Visible = true;
                gbColor.Visible = false;
                gbSelectTool.Visible = false;
                btnReset.Visible = true;

                btnOriginal.Visible = true;
                btnGray.Visible = true;
                btnBinary.Visible = true;
                // QT widens the threshold range to 0..255, and trbThresh changes here go to
                // ThreshChange instead of DataChange.
                trbThresh.Maximum = 255;
                // The Thresh group takes the top slot (Y 12), so Reset lands at 12+75+6=93 and the
                // buttons follow 39 pixels apart.
                this.gbThresh.Location = new Point(this.gbEraseArea.Location.X, this.gbEraseArea.Location.Y);
                this.btnReset.Text = "Reset";
                this.btnReset.Location = new Point(gbThresh.Location.X, gbThresh.Location.Y + gbThresh.Size.Height + 6);
                this.btnOriginal.Location = new Point(btnReset.Location.X, btnReset.Location.Y + btnReset.Height + 6);
                this.btnGray.Location = new Point(btnOriginal.Location.X, btnOriginal.Location.Y + btnOriginal.Height + 6);
                this.btnBinary.Location = new Point(btnGray.Location.X, btnGray.Location.Y + btnGray.Height + 6);
                this.btnOK.Location = new Point(btnOK.Location.X, btnBinary.Location.Y + btnBinary.Size.Height + 6);
                this.btnCancel.Location = new Point(btnCancel.Location.X, btnBinary.Location.Y + btnBinary.Size.Height + 6);
            }
            else if ((type == iEnum.PictAreaType.FR) || (type == iEnum.PictAreaType.FR_G))
            {
                gbEraseArea.Visible = false;
                gbThresh.Visible = false;
                gbColor.Visible = false;
                gbSelectTool.Visible = true;
                btnReset.Visible = true;

                btnOriginal.Visible = true;
                btnGray.Visible = false;
                btnBinary.Visible = false;
                btnReset.Enabled = true;
                btnOriginal.Enabled = true;
                this.gbSelectTool.Location = new Point(this.gbEraseArea.Location.X, this.gbEraseArea.Location.Y);

                // For FR and FR_G, btnReset is relabeled "Add" and btnClick dispatch in
                // btnReset_Click sends it to ListAdd. btnOriginal becomes "Edit" and is sent to
                // ListEdit.
                this.btnReset.Text = "Add";
                // gbSelectTool is 152 high, so Add sits at 12+152+6=170, Edit at 209 and OK and
                // Cancel at 248.
                this.btnReset.Location = new Point(gbSelectTool.Location.X, gbSelectTool.Location.Y + gbSelectTool.Size.Height + 6);

                this.btnOriginal.Text = "Edit";
                this.btnOriginal.Location = new Point(btnReset.Location.X, btnReset.Location.Y + btnReset.Height + 6);

                this.btnOK.Location = new Point(btnOK.Location.X, btnOriginal.Location.Y + btnOriginal.Size.Height + 6);
                this.btnCancel.Location = new Point(btnCancel.Location.X, btnOriginal.Location.Y + btnOriginal.Size.Height + 6);
            }
        }

        /// <summary>
        /// Empty handler; all setup happens in the constructor and CreateForm.
        /// </summary>
        private void iPictExecAreaTool_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs when the user moves the bar. It copies the value to the text box and FThresh, then
        /// notifies the owner: QT receives only the threshold, every other type receives all four
        /// values.
        /// </summary>
        private void trbThresh_Scroll(object sender, EventArgs e)
        {
            this.tbThresh.Text = this.trbThresh.Value.ToString();
            FThresh = this.trbThresh.Value;
            if (FType != iEnum.PictAreaType.QT)
            {
                ((iPictExecArea)FParent).DataChange(FMin, FMax, FThresh, FColor);
            }
            else
            {
                ((iPictExecArea)FParent).ThreshChange(FThresh);
            }
        }

        /// <summary>
        /// Color always goes to the owner as part of the full DataChange set, whatever the type.
        /// </summary>
        private void trbColor_Scroll(object sender, EventArgs e)
        {
            this.tbColor.Text = this.trbColor.Value.ToString();
            FColor = this.trbColor.Value;
            ((iPictExecArea)FParent).DataChange(FMin, FMax, FThresh, FColor);
        }

        /// <summary>
        /// Return commits the typed text. The text is parsed as a double and truncated, so "12.7"
        /// gives 12; unparsable text leaves 0, and the result is clamped to the bar's range. With a
        /// maximum of 100, "300" becomes 100.
        /// </summary>
        private void tbThresh_KeyDown(object sender, KeyEventArgs e)
        {
            int val = 0;

            iPictUtil.NumberCheck(e);

            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    if (double.TryParse(tbThresh.Text, NumberStyles.Any, null, out double typed))
                        val = (int)typed;
                    if (this.trbThresh.Minimum > val)
                        val = this.trbThresh.Minimum;
                    if (this.trbThresh.Maximum < val)
                        val = this.trbThresh.Maximum;
                }
                catch
                {
                }
                finally
                {
                    this.tbThresh.Text = val.ToString();
                    this.trbThresh.Value = val;
                    FThresh = val;
                    // ActiveControl = null takes focus from the box, which raises Leave; this flag
                    // tells tbThresh_Leave that the value is already committed.
                    FThreshTBLeave = true;
                    this.ActiveControl = null;
                }
            }
            // This call runs for every key. In Binary mode, keys do not notify the owner here.
            // Leave sends ThreshChange once the typed value is committed.
            if (FType != iEnum.PictAreaType.QT)
            {
                ((iPictExecArea)FParent).DataChange(FMin, FMax, FThresh, FColor);
            }
        }

        /// <summary>
        /// Commits typed text when focus moves away without Return, using the same parse and clamp
        /// as KeyDown. After a Return it only clears the flag, but it still sends the current
        /// FThresh to the owner.
        /// </summary>
        private void tbThresh_Leave(object sender, EventArgs e)
        {
            int val = 0;

            if (this.FThreshTBLeave == false)
            {
                try
                {
                    if (double.TryParse(tbThresh.Text, NumberStyles.Any, null, out double typed))
                        val = (int)typed;
                    if (this.trbThresh.Minimum > val)
                        val = this.trbThresh.Minimum;
                    if (this.trbThresh.Maximum < val)
                        val = this.trbThresh.Maximum;
                }
                catch
                {
                }
                finally
                {
                    this.tbThresh.Text = val.ToString();
                    this.trbThresh.Value = val;
                    FThresh = val;
                }
            }
            else
            {
                FThreshTBLeave = false;
            }
            if (FType != iEnum.PictAreaType.QT)
            {
                ((iPictExecArea)FParent).DataChange(FMin, FMax, FThresh, FColor);
            }
            else
            {
                ((iPictExecArea)FParent).ThreshChange(FThresh);
            }
        }

        /// <summary>
        /// Closing only hides the window, so it can be shown again with its settings kept, unless
        /// the owner's FClose flag is true; then the close goes ahead.
        /// </summary>
        private void iPictExecAreaTool_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (FParent.FClose == false)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// Same parse-and-clamp scheme as the threshold box, over trbColor's 0..255 range.
        /// DataChange is sent after every key, committed or not.
        /// </summary>
        private void tbColor_KeyDown(object sender, KeyEventArgs e)
        {
            int val = 0;

            iPictUtil.NumberCheck(e);

            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    if (double.TryParse(tbColor.Text, NumberStyles.Any, null, out double typed))
                        val = (int)typed;
                    if (this.trbColor.Minimum > val)
                        val = this.trbColor.Minimum;
                    if (this.trbColor.Maximum < val)
                        val = this.trbColor.Maximum;
                }
                catch
                {
                }
                finally
                {
                    this.tbColor.Text = val.ToString();
                    this.trbColor.Value = val;
                    FColor = val;
                    FColorTBLeave = true;
                    this.ActiveControl = null;
                }
            }
            ((iPictExecArea)FParent).DataChange(FMin, FMax, FThresh, FColor);
        }

        /// <summary>
        /// Commits the color when focus leaves without Return. In both paths it notifies the owner
        /// with the current four values.
        /// </summary>
        private void tbColor_Leave(object sender, EventArgs e)
        {
            int val = 0;
            if (this.FColorTBLeave == false)
            {
                try
                {
                    if (double.TryParse(tbColor.Text, NumberStyles.Any, null, out double typed))
                        val = (int)typed;
                    if (this.trbColor.Minimum > val)
                        val = this.trbColor.Minimum;
                    if (this.trbColor.Maximum < val)
                        val = this.trbColor.Maximum;
                }
                catch
                {
                }
                finally
                {
                    this.tbColor.Text = val.ToString();
                    this.trbColor.Value = val;
                    FColor = val;
                }
            }
            else
            {
                FColorTBLeave = false;
            }
            ((iPictExecArea)FParent).DataChange(FMin, FMax, FThresh, FColor);
        }

        /// <summary>
        /// OK and Cancel both end the session through the owner's EndFixed; the flag tells it
        /// whether to keep the result.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            ((iPictExecArea)FParent).EndFixed(true);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ((iPictExecArea)FParent).EndFixed(false);
        }

        /// <summary>
        /// On Return the minimum is clamped to trbEraseMin.Minimum below, and to one less than the
        /// current maximum bar above, so the range never collapses. With max 150, typing "200"
        /// gives 149.
        /// </summary>
        private void tbEraseMin_KeyDown(object sender, KeyEventArgs e)
        {
            iPictUtil.NumberCheck(e);

            if (e.KeyCode == Keys.Return)
            {
                int val = 0;
                try
                {
                    if (double.TryParse(tbEraseMin.Text, NumberStyles.Any, null, out double typed))
                        val = (int)typed;
                    if (this.trbEraseMin.Minimum > val)
                        val = this.trbEraseMin.Minimum;
                    if (this.trbEraseMax.Value <= val)
                        val = this.trbEraseMax.Value - 1;
                }
                catch
                {
                }
                finally
                {
                    this.tbEraseMin.Text = val.ToString();
                    this.trbEraseMin.Value = val;
                    this.FMin = val;
                    FEraseTBMinLeave = true;
                    this.ActiveControl = null;
                }
            }

            ((iPictExecArea)FParent).DataChange(FMin, FMax, FThresh, FColor);
        }

        /// <summary>
        /// Same clamp as tbEraseMin_KeyDown, so min stays at least 1 below trbEraseMax.Value. It
        /// runs only when the value was not already committed by Return.
        /// </summary>
        private void tbEraseMin_Leave(object sender, EventArgs e)
        {
            int val = 0;

            if (this.FEraseTBMinLeave == false)
            {
                try
                {
                    if (double.TryParse(tbEraseMin.Text, NumberStyles.Any, null, out double typed))
                        val = (int)typed;
                    if (this.trbEraseMin.Minimum > val)
                        val = this.trbEraseMin.Minimum;
                    if (this.trbEraseMax.Value <= val)
                        val = this.trbEraseMax.Value - 1;
                }
                catch
                {
                }
                finally
                {
                    this.FMin = val;
                    this.tbEraseMin.Text = val.ToString();
                    this.trbEraseMin.Value = val;
                }
            }
            else
            {
                FEraseTBMinLeave = false;
            }
            ((iPictExecArea)FParent).DataChange(FMin, FMax, FThresh, FColor);
        }

        /// <summary>
        /// The maximum is pushed to at least one above the current minimum bar, then capped at
        /// trbEraseMax.Maximum. With min 10, typing "5" gives 11, and "999" gives 255.
        /// </summary>
        private void tbEraseMax_KeyDown(object sender, KeyEventArgs e)
        {
            iPictUtil.NumberCheck(e);

            if (e.KeyCode == Keys.Return)
            {
                int val = 0;
                try
                {
                    if (double.TryParse(tbEraseMax.Text, NumberStyles.Any, null, out double typed))
                        val = (int)typed;
                    if (this.trbEraseMin.Value >= val)
                        val = this.trbEraseMin.Value + 1;
                    if (this.trbEraseMax.Maximum < val)
                        val = this.trbEraseMax.Maximum;
                }
                catch
                {
                }
                finally
                {
                    this.tbEraseMax.Text = val.ToString();
                    this.trbEraseMax.Value = val;
                    this.FMax = val;
                    FEraseTBMaxLeave = true;
                    this.ActiveControl = null;
                }
            }
            ((iPictExecArea)FParent).DataChange(FMin, FMax, FThresh, FColor);
        }

        /// <summary>
        /// Commits the maximum on focus loss with the same rule as tbEraseMax_KeyDown. It then
        /// reports the current range to the owner.
        /// </summary>
        private void tbEraseMax_Leave(object sender, EventArgs e)
        {
            int val = 0;

            if (this.FEraseTBMaxLeave == false)
            {
                try
                {
                    if (double.TryParse(tbEraseMax.Text, NumberStyles.Any, null, out double typed))
                        val = (int)typed;
                    if (this.trbEraseMin.Value >= val)
                        val = this.trbEraseMin.Value + 1;
                    if (this.trbEraseMax.Maximum < val)
                        val = this.trbEraseMax.Maximum;
                }
                catch
                {
                }
                finally
                {
                    this.FMax = val;
                    this.tbEraseMax.Text = val.ToString();
                    this.trbEraseMax.Value = val;
                }
            }
            else
            {
                FEraseTBMaxLeave = false;
            }
            ((iPictExecArea)FParent).DataChange(FMin, FMax, FThresh, FColor);
        }

        /// <summary>
        /// The minimum bar can be dragged up to the maximum. When that happens it is pushed back to
        /// max − 1, so with max 100, dragging min to 120 leaves it at 99.
        /// </summary>
        private void trbEraseMin_Scroll(object sender, EventArgs e)
        {
            if (this.trbEraseMin.Value >= this.trbEraseMax.Value)
                this.trbEraseMin.Value = this.trbEraseMax.Value - 1;

            this.tbEraseMin.Text = this.trbEraseMin.Value.ToString();
            FMin = this.trbEraseMin.Value;
            ((iPictExecArea)FParent).DataChange(FMin, FMax, FThresh, FColor);
        }

        /// <summary>
        /// Mirror of trbEraseMin_Scroll: the maximum bar is held at least one above the minimum.
        /// With min 40, dragging max to 30 leaves it at 41.
        /// </summary>
        private void trbEraseMax_Scroll(object sender, EventArgs e)
        {
            if (this.trbEraseMax.Value <= this.trbEraseMin.Value)
                this.trbEraseMax.Value = this.trbEraseMin.Value + 1;

            this.tbEraseMax.Text = this.trbEraseMax.Value.ToString();
            FMax = this.trbEraseMax.Value;
            ((iPictExecArea)FParent).DataChange(FMin, FMax, FThresh, FColor);
        }

        /// <summary>
        /// One button with three roles chosen by FType: Pull for T and G types, Reset for SP and
        /// QT, and Add for FR and FR_G.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if ((FType == iEnum.PictAreaType.T_AT) || (FType == iEnum.PictAreaType.T_MA) ||
                (FType == iEnum.PictAreaType.G_AT) || (FType == iEnum.PictAreaType.G_MA))
            {
                ((iPictExecArea)FParent).AreaPull();
            }
            else if ((FType == iEnum.PictAreaType.SP) || (FType == iEnum.PictAreaType.QT))
            {
                ((iPictExecArea)FParent).Reset();
                // After a reset all four action buttons go dark until the owner re-enables them
                // through the *ButtonEnable methods.
                this.btnReset.Enabled = false;
                this.btnOriginal.Enabled = false;
                this.btnGray.Enabled = false;
                this.btnBinary.Enabled = false;
            }
            else if ((FType == iEnum.PictAreaType.FR) || (FType == iEnum.PictAreaType.FR_G))
            {
                ((iPictExecArea)FParent).ListAdd();
            }
        }

        /// <summary>
        /// Shows as "Edit" for FR types, where it edits the list; for every other type it restores
        /// the original through Original.
        /// </summary>
        private void btnOriginal_Click(object sender, EventArgs e)
        {
            if ((FType == iEnum.PictAreaType.FR) || (FType == iEnum.PictAreaType.FR_G))
            {
                ((iPictExecArea)FParent).ListEdit();
            }
            else
            {
                ((iPictExecArea)FParent).Original();
            }
        }

        private void btnGray_Click(object sender, EventArgs e)
        {
            ((iPictExecArea)FParent).Gray();
        }

        private void btnBinary_Click(object sender, EventArgs e)
        {
            ((iPictExecArea)FParent).Binary();
        }

        /// <summary>
        /// Bound to the Ctrl+C shortcut of the hidden menu strip. The strip is never shown, but the
        /// shortcut still copies through the owner.
        /// </summary>
        private void tsmenuCopy_Click(object sender, EventArgs e)
        {
            ((iPictExecArea)FParent).ClipboardCopy();
        }

        /// <summary>
        /// Makes the three tool check boxes act as one exclusive group. It clears all of them and
        /// re-checks the clicked one, so a click on the already selected tool leaves it selected.
        /// The CheckedChanged handlers act only on Checked becoming true.
        /// </summary>
        private void CheckOn(object sender, EventArgs e)
        {
            btnArrow.Checked = false;
            btnPolygon.Checked = false;
            btnFuzzy.Checked = false;
            ((CheckBox)sender).Checked = true;
        }

        /// <summary>
        /// Only the true state is forwarded, so unchecking during CheckOn does not call the owner.
        /// </summary>
        private void btnArrow_CheckedChanged(object sender, EventArgs e)
        {
            if (btnArrow.Checked)
            {
                ((iPictExecArea)FParent).Selected_Arrow();
            }
        }

        private void btnPolygon_CheckedChanged(object sender, EventArgs e)
        {
            if (btnPolygon.Checked)
            {
                ((iPictExecArea)FParent).Selected_Polygon();
            }
        }

        private void btnFuzzy_CheckedChanged(object sender, EventArgs e)
        {
            if (btnFuzzy.Checked)
            {
                ((iPictExecArea)FParent).Selected_Fuzzy();
            }
        }

        /// <summary>
        /// Pushes owner-side values into the fields, bars and boxes. Setting these from code raises
        /// neither Scroll nor KeyDown or Leave, so nothing is sent back to the owner. Each value
        /// must lie within its bar's range; thresh must be 0..100 unless the type is QT.
        /// </summary>
        public void SetStates(int min, int max, int thresh, int color)
        {
            this.FMin = min;
            this.FMax = max;
            this.FThresh = thresh;
            this.FColor = color;

            trbEraseMin.Value = min;
            trbEraseMax.Value = max;
            trbThresh.Value = thresh;
            trbColor.Value = color;

            tbEraseMin.Text = min.ToString();
            tbEraseMax.Text = max.ToString();
            tbThresh.Text = thresh.ToString();
            tbColor.Text = color.ToString();
        }

        /// <summary>
        /// Builds the polygon from the bar's value rather than the box's text; the box only feeds
        /// the bar once Return or Leave commits it.
        /// </summary>
        private void btnPolygonization_Click(object sender, EventArgs e)
        {
            int num = trbDivide.Value;
            ((iPictExecArea)FParent).CreatePolygon(num);
        }

        /// <summary>
        /// Each step of the fuzzy bar is sent straight to the owner, unlike the box, which only
        /// sends on commit.
        /// </summary>
        private void trbFuzzyThresh_Scroll(object sender, EventArgs e)
        {
            int num = trbFuzzyThresh.Value;
            tbFuzzyThresh.Text = num.ToString();
            ((iPictExecArea)FParent).SetFuzzyThresh(num);
        }

        /// <summary>
        /// Each scroll step rebuilds the polygon with the new division count. The designer's range
        /// is 0..100 and the start value is 10.
        /// </summary>
        private void trbDivide_Scroll(object sender, EventArgs e)
        {
            int num = trbDivide.Value;
            tbDivide.Text = num.ToString();
            ((iPictExecArea)FParent).CreatePolygon(num);
        }

        /// <summary>
        /// Unlike the other boxes, this one only calls the owner on Return, not on every key. It
        /// clamps to a fixed 0..255 that matches trbFuzzyThresh.Maximum, so "300" gives 255 and
        /// unparsable text gives 0.
        /// </summary>
        private void tbFuzzyThresh_KeyDown(object sender, KeyEventArgs e)
        {
            iPictUtil.NumberCheck(e);

            if (e.KeyCode == Keys.Return)
            {
                int num = 0;
                try
                {
                    if (double.TryParse(tbFuzzyThresh.Text, NumberStyles.Any, null, out double typed))
                        num = (int)typed;
                    if (0 > num)
                        num = 0;
                    if (255 < num)
                        num = 255;
                }
                catch
                {
                }
                finally
                {
                    trbFuzzyThresh.Value = num;
                    tbFuzzyThresh.Text = num.ToString();
                    ((iPictExecArea)FParent).SetFuzzyThresh(num);
                    m_FuzzyThreshLeave = true;
                    this.ActiveControl = null;
                }
            }
        }

        /// <summary>
        /// Commits on focus loss unless Return already did. The flagged path calls nothing, since
        /// KeyDown has already sent SetFuzzyThresh.
        /// </summary>
        private void tbFuzzyThresh_Leave(object sender, EventArgs e)
        {
            int num = 0;
            if (m_FuzzyThreshLeave == false)
            {
                try
                {
                    if (double.TryParse(tbFuzzyThresh.Text, NumberStyles.Any, null, out double typed))
                        num = (int)typed;
                    if (0 > num)
                        num = 0;
                    if (255 < num)
                        num = 255;
                }
                catch
                {
                }
                finally
                {
                    trbFuzzyThresh.Value = num;
                    tbFuzzyThresh.Text = num.ToString();
                    ((iPictExecArea)FParent).SetFuzzyThresh(num);
                }
            }
            else
            {
                m_FuzzyThreshLeave = false;
            }
        }

        /// <summary>
        /// Division count must be 1..100. Zero, negatives and unparsable text fall back to 10, and
        /// anything over 100 is capped. So "0" and "-5" give 10, and "150" gives 100; the box's
        /// MaxLength of 3 limits what can be typed.
        /// </summary>
        private void tbDivide_KeyDown(object sender, KeyEventArgs e)
        {
            iPictUtil.NumberCheck(e);

            if (e.KeyCode == Keys.Return)
            {
                int num = 10;
                try
                {
                    if (double.TryParse(tbDivide.Text, NumberStyles.Any, null, out double typed))
                    {
                        num = (int)typed;
                        if (num <= 0)
                            num = 10;
                    }
                    if (0 >= num)
                        num = 10;
                    if (100 < num)
                        num = 100;
                }
                catch
                {
                }
                finally
                {
                    trbDivide.Value = num;
                    tbDivide.Text = num.ToString();
                    ((iPictExecArea)FParent).CreatePolygon(num);
                    m_DivideLeave = true;
                    this.ActiveControl = null;
                }
            }
        }

        /// <summary>
        /// Same 1..100 rule with the fallback to 10 as tbDivide_KeyDown. It rebuilds the polygon
        /// only when Return has not already done so.
        /// </summary>
        private void tbDivide_Leave(object sender, EventArgs e)
        {
            int num = 10;
            if (m_DivideLeave == false)
            {
                try
                {
                    if (double.TryParse(tbDivide.Text, NumberStyles.Any, null, out double typed))
                    {
                        num = (int)typed;
                        if (num <= 0)
                            num = 10;
                    }
                    if (0 >= num)
                        num = 10;
                    if (100 < num)
                        num = 100;
                }
                catch
                {
                }
                finally
                {
                    trbDivide.Value = num;
                    tbDivide.Text = num.ToString();
                    ((iPictExecArea)FParent).CreatePolygon(num);
                }
            }
            else
            {
                m_DivideLeave = false;
            }
        }

    }
}
