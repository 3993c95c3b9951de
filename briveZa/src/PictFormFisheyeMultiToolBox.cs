/*
 * Hosts Alpha, Scale and Sigma sliders with paired digit-only text boxes and a clamp check box,
 * and turns their integer positions into arguments for the parent PictForm's FisheyeMulti filter.
 * Each slider scroll, accepted text-box edit or check box change runs one of four compute helpers,
 * which call FisheyeMulti and then ImageRefresh on the parent. Only the "All" helpers call
 * FisheyeMultiInit first; Initialize and Update use those, while interactive handlers build on the
 * state already held. Alpha and the check box use the helpers without the scale argument, and
 * Scale and Sigma use the ones that pass it.
 */
using System;
using System.Windows.Forms;
using static iUtility.iEnum;

namespace briveZa
{
    public class PictFormFisheyeMultiToolBox : PictFormToolBoxBase
    {
        /// <summary>
        /// Flag passed by reference to TBLinkKeyDown and TBLinkKeyLeave, so the KeyDown and Leave
        /// handlers of one box share a single state; the three below do the same for their own
        /// boxes.
        /// </summary>
        private bool myAlphaTextBoxLeave = false;
        private bool myRateTextBoxLeave = false;
        private bool myScaleTextBoxLeave = false;
        private bool mySigmaTextBoxLeave = false;


        /// <summary>
        /// インスタンス作成時に呼ばれるコンストラクタ。
        /// </summary>
        public PictFormFisheyeMultiToolBox(PictForm parent, PictFormType type)
            : base(parent, type)
        {
            // コンポーネント初期化
            InitializeComponent();

            // Runs after InitializeComponent so the group box size it reads is already set.
            ControlPositioning();

            // テキストボックスに入力可能な文字列をセットする
            tbAlpha.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            // Like the Alpha box above, these are set after InitializeComponent, which assigns
            // null to PermitChars; only digits are allowed, so no sign or decimal point can be
            // typed.
            tbScale.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            tbSigma.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
        }


        /// <summary>
        /// ツールボックス内のコントロールを配置する。
        /// </summary>
        public void ControlPositioning()
        {
            // Places each button 6 px below the group box bottom and keeps its X; with the
            // designer's box at Y 6 and height 242, this gives Y 254.
            btnOK.Location = new System.Drawing.Point(btnOK.Location.X, gbFisheyeMultiTool.Location.Y + gbFisheyeMultiTool.Size.Height + 6);
            btnCancel.Location = new System.Drawing.Point(btnCancel.Location.X, gbFisheyeMultiTool.Location.Y + gbFisheyeMultiTool.Size.Height + 6);
            btnNewTab.Location = new System.Drawing.Point(btnNewTab.Location.X, gbFisheyeMultiTool.Location.Y + gbFisheyeMultiTool.Size.Height + 6);
        }


        /// <summary>
        /// Resets the parent's fisheye state, then filters without the scale argument; Sigma 100
        /// becomes 1.0 and Alpha 100 becomes 10.0.
        /// </summary>
        private void AllCompute()
        {
            var stopWatch = System.Diagnostics.Stopwatch.StartNew();
            ((PictForm)FParent).FisheyeMultiInit();
            ((PictForm)FParent).FisheyeMulti(trbSigma.Value * 0.01, trbAlpha.Value * 0.1, cbEdge.Checked);
            stopWatch.Stop();

            // 表示画像の更新
            ((PictForm)FParent).ImageRefresh();
        }

        /// <summary>
        /// Same call as AllCompute without FisheyeMultiInit, used by the Alpha controls and the
        /// check box.
        /// </summary>
        private void Compute()
        {
            var stopWatch = System.Diagnostics.Stopwatch.StartNew();
            ((PictForm)FParent).FisheyeMulti(trbSigma.Value * 0.01, trbAlpha.Value * 0.1, cbEdge.Checked);
            stopWatch.Stop();

            // 表示画像の更新
            ((PictForm)FParent).ImageRefresh();
        }
        /// <summary>
        /// Reset plus filter with Scale position × 0.025: 40 gives 1.0, the maximum 100 gives 2.5,
        /// and the default 0 gives 0.
        /// </summary>
        private void AllComputeScale()
        {
            var stopWatch = System.Diagnostics.Stopwatch.StartNew();
            ((PictForm)FParent).FisheyeMultiInit();
            ((PictForm)FParent).FisheyeMulti(trbSigma.Value * 0.01, trbAlpha.Value * 0.1, trbScale.Value * 0.025, cbEdge.Checked);
            stopWatch.Stop();

            // 表示画像の更新
            ((PictForm)FParent).ImageRefresh();
        }

        /// <summary>
        /// Variant that passes scale without resetting, used by the Scale and Sigma handlers.
        /// </summary>
        private void ComputeScale()
        {
            var stopWatch = System.Diagnostics.Stopwatch.StartNew();
            ((PictForm)FParent).FisheyeMulti(trbSigma.Value * 0.01, trbAlpha.Value * 0.1, trbScale.Value * 0.025, cbEdge.Checked);
            stopWatch.Stop();

            // 表示画像の更新
            ((PictForm)FParent).ImageRefresh();
        }


        /// <summary>
        /// コントロールを初期化する
        /// </summary>
        public override void Initialize()
        {
            AllCompute();
        }


        /// <summary>
        /// パラメータ表示を更新する
        /// </summary>
        /// <param name="values"></param>
        public override void Update(int[] values)
        {
            // Arrays shorter than three are ignored with no recompute; entries are read in the
            // order sigma, alpha, scale.
            if (values.Length < 3)
                return;

            int sigma = values[0];
            int alpha = values[1];
            int scale = values[2];

            // A negative entry leaves that slider and box unchanged, so callers can set only some
            // values; a value above the Maximum of 100 makes TrackBar.Value throw
            // ArgumentOutOfRangeException.
            if (sigma >= 0)
            {
                trbSigma.Value = sigma;
                tbSigma.Text = sigma.ToString();
            }

            if (alpha >= 0)
            {
                trbAlpha.Value = alpha;
                tbAlpha.Text = alpha.ToString();
            }

            if (scale >= 0)
            {
                trbScale.Value = scale;
                tbScale.Text = scale.ToString();
            }

            // One reset-and-compute after all controls are set, even when every entry was
            // negative.
            AllComputeScale();
        }

        /// <summary>
        /// The box is refreshed first so the new number is painted before the filter call blocks
        /// the UI thread.
        /// </summary>
        private void trbAlpha_Scroll(object sender, EventArgs e)
        {
            tbAlpha.Text = trbAlpha.Value.ToString();
            tbAlpha.Refresh();
            Compute();
        }

        private void tbAlpha_KeyDown(object sender, KeyEventArgs e)
        {
            // Recomputes only when the helper returns true; the flag is shared with tbAlpha_Leave.
            if (TBLinkKeyDown(sender, e, trbAlpha, ref myAlphaTextBoxLeave))
                Compute();
        }

        private void tbAlpha_Leave(object sender, EventArgs e)
        {
            if (TBLinkKeyLeave(sender, e, trbAlpha, ref myAlphaTextBoxLeave))
                Compute();
        }

        private void trbScale_Scroll(object sender, EventArgs e)
        {
            tbScale.Text = trbScale.Value.ToString();
            tbScale.Refresh();
            ComputeScale();
        }

        private void tbScale_KeyDown(object sender, KeyEventArgs e)
        {
            if (TBLinkKeyDown(sender, e, trbScale, ref myScaleTextBoxLeave))
                ComputeScale();
        }

        private void tbScale_Leave(object sender, EventArgs e)
        {
            if (TBLinkKeyLeave(sender, e, trbScale, ref myScaleTextBoxLeave))
                ComputeScale();
        }

        /// <summary>
        /// Unlike Alpha, Sigma changes go through the scale-passing variant.
        /// </summary>
        private void trbSigma_Scroll(object sender, EventArgs e)
        {
            tbSigma.Text = trbSigma.Value.ToString();
            tbSigma.Refresh();
            ComputeScale();
        }

        private void tbSigma_KeyDown(object sender, KeyEventArgs e)
        {
            if (TBLinkKeyDown(sender, e, trbSigma, ref mySigmaTextBoxLeave))
                ComputeScale();
        }

        private void tbSigma_Leave(object sender, EventArgs e)
        {
            if (TBLinkKeyLeave(sender, e, trbSigma, ref mySigmaTextBoxLeave))
                ComputeScale();
        }

        /// <summary>
        /// Uses the variant without scale, whatever position the Scale slider holds.
        /// </summary>
        private void cbEdge_CheckedChanged(object sender, EventArgs e)
        {
            Compute();
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbFisheyeMultiTool;
        /// <summary>
        /// Alpha and Sigma start at 100 and Scale at 0; all three sliders top out at 100.
        /// </summary>
        private mibeVio.iTextBox tbScale;
        private System.Windows.Forms.Label lblScale;
        private System.Windows.Forms.TrackBar trbScale;
        private System.Windows.Forms.CheckBox cbEdge;
        private mibeVio.iTextBox tbSigma;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TrackBar trbSigma;
        private mibeVio.iTextBox tbAlpha;
        private System.Windows.Forms.Label lblAlpha;
        private System.Windows.Forms.TrackBar trbAlpha;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing the designer container also releases the three iTextBox instances created
            // with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.gbFisheyeMultiTool = new System.Windows.Forms.GroupBox();
            this.tbAlpha = new mibeVio.iTextBox(components);
            this.lblAlpha = new System.Windows.Forms.Label();
            this.trbAlpha = new System.Windows.Forms.TrackBar();
            this.tbScale = new mibeVio.iTextBox(components);
            this.cbEdge = new System.Windows.Forms.CheckBox();
            this.lblScale = new System.Windows.Forms.Label();
            this.trbScale = new System.Windows.Forms.TrackBar();
            this.tbSigma = new mibeVio.iTextBox(components);
            this.label9 = new System.Windows.Forms.Label();
            this.trbSigma = new System.Windows.Forms.TrackBar();
            this.gbFisheyeMultiTool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbAlpha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbSigma)).BeginInit();
            this.SuspendLayout();
            // 
            // gbFisheyeMultiTool
            // 
            this.gbFisheyeMultiTool.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbFisheyeMultiTool.Controls.Add(this.tbAlpha);
            this.gbFisheyeMultiTool.Controls.Add(this.lblAlpha);
            this.gbFisheyeMultiTool.Controls.Add(this.trbAlpha);
            this.gbFisheyeMultiTool.Controls.Add(this.tbScale);
            this.gbFisheyeMultiTool.Controls.Add(this.cbEdge);
            this.gbFisheyeMultiTool.Controls.Add(this.lblScale);
            this.gbFisheyeMultiTool.Controls.Add(this.trbScale);
            this.gbFisheyeMultiTool.Controls.Add(this.tbSigma);
            this.gbFisheyeMultiTool.Controls.Add(this.label9);
            this.gbFisheyeMultiTool.Controls.Add(this.trbSigma);
            this.gbFisheyeMultiTool.Location = new System.Drawing.Point(6, 6);
            this.gbFisheyeMultiTool.Name = "gbFisheyeMultiTool";
            this.gbFisheyeMultiTool.Size = new System.Drawing.Size(217, 242);
            this.gbFisheyeMultiTool.TabIndex = 87;
            this.gbFisheyeMultiTool.TabStop = false;
            // 
            // tbAlpha
            // 
            this.tbAlpha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAlpha.Location = new System.Drawing.Point(152, 40);
            this.tbAlpha.Name = "tbAlpha";
            this.tbAlpha.PermitChars = null;
            this.tbAlpha.Size = new System.Drawing.Size(58, 19);
            this.tbAlpha.TabIndex = 101;
            this.tbAlpha.Text = "100";
            this.tbAlpha.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbAlpha_KeyDown);
            this.tbAlpha.Leave += new System.EventHandler(this.tbAlpha_Leave);
            // 
            // lblAlpha
            // 
            this.lblAlpha.AutoSize = true;
            this.lblAlpha.Location = new System.Drawing.Point(6, 16);
            this.lblAlpha.Name = "lblAlpha";
            this.lblAlpha.Size = new System.Drawing.Size(34, 12);
            this.lblAlpha.TabIndex = 100;
            this.lblAlpha.Text = "Alpha";
            // 
            // trbAlpha
            // 
            this.trbAlpha.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trbAlpha.Location = new System.Drawing.Point(6, 31);
            this.trbAlpha.Maximum = 100;
            this.trbAlpha.Name = "trbAlpha";
            this.trbAlpha.Size = new System.Drawing.Size(149, 45);
            this.trbAlpha.TabIndex = 99;
            this.trbAlpha.Value = 100;
            this.trbAlpha.Scroll += new System.EventHandler(this.trbAlpha_Scroll);
            // 
            // tbScale
            // 
            this.tbScale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbScale.Location = new System.Drawing.Point(152, 102);
            this.tbScale.Name = "tbScale";
            this.tbScale.PermitChars = null;
            this.tbScale.Size = new System.Drawing.Size(58, 19);
            this.tbScale.TabIndex = 98;
            this.tbScale.Text = "0";
            this.tbScale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbScale_KeyDown);
            this.tbScale.Leave += new System.EventHandler(this.tbScale_Leave);
            // 
            // cbEdge
            // 
            this.cbEdge.AutoSize = true;
            this.cbEdge.Location = new System.Drawing.Point(8, 207);
            this.cbEdge.Name = "cbEdge";
            this.cbEdge.Size = new System.Drawing.Size(86, 16);
            this.cbEdge.TabIndex = 86;
            this.cbEdge.Text = "CLAMP処理";
            this.cbEdge.UseVisualStyleBackColor = true;
            this.cbEdge.CheckedChanged += new System.EventHandler(this.cbEdge_CheckedChanged);
            // 
            // lblScale
            // 
            this.lblScale.AutoSize = true;
            this.lblScale.Location = new System.Drawing.Point(6, 78);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new System.Drawing.Size(33, 12);
            this.lblScale.TabIndex = 97;
            this.lblScale.Text = "Scale";
            // 
            // trbScale
            // 
            this.trbScale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trbScale.Location = new System.Drawing.Point(6, 93);
            this.trbScale.Maximum = 100;
            this.trbScale.Name = "trbScale";
            this.trbScale.Size = new System.Drawing.Size(149, 45);
            this.trbScale.TabIndex = 96;
            this.trbScale.Scroll += new System.EventHandler(this.trbScale_Scroll);
            // 
            // tbSigma
            // 
            this.tbSigma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSigma.Location = new System.Drawing.Point(154, 165);
            this.tbSigma.Name = "tbSigma";
            this.tbSigma.PermitChars = null;
            this.tbSigma.Size = new System.Drawing.Size(58, 19);
            this.tbSigma.TabIndex = 83;
            this.tbSigma.Text = "100";
            this.tbSigma.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSigma_KeyDown);
            this.tbSigma.Leave += new System.EventHandler(this.tbSigma_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 141);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(36, 12);
            this.label9.TabIndex = 82;
            this.label9.Text = "Sigma";
            // 
            // trbSigma
            // 
            this.trbSigma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trbSigma.Location = new System.Drawing.Point(8, 156);
            this.trbSigma.Maximum = 100;
            this.trbSigma.Name = "trbSigma";
            this.trbSigma.Size = new System.Drawing.Size(149, 45);
            this.trbSigma.TabIndex = 81;
            this.trbSigma.Value = 100;
            this.trbSigma.Scroll += new System.EventHandler(this.trbSigma_Scroll);
            // 
            // PictFormFisheyeMultiToolBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 562);
            this.Controls.Add(this.gbFisheyeMultiTool);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "PictFormFisheyeMultiToolBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ToolBox";
            this.gbFisheyeMultiTool.ResumeLayout(false);
            this.gbFisheyeMultiTool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbAlpha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbSigma)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
