/*
 * A tool window that drives the polar transform preview on its parent PictForm. Changes to angle
 * or destination size go through AllCompute, which first runs RectToPolarInit or PolarToRectInit
 * depending on FType, then recomputes and refreshes the image. Changes to sigma or the CLAMP
 * checkbox go through Compute, which only resizes and recomputes. Each text box has a bool flag
 * passed by ref to base-class helpers, whose true result is what triggers the recompute.
 */
using System;
using System.Windows.Forms;

namespace briveZa {
    /// <summary>
    /// ポーラーツールボックスです。
    /// </summary>
    public class PictFormPolarToolBox : PictFormToolBoxBase {
        #region フィールド
        /// <summary>
        /// 角度テキストボックスのフォーカスが外れて値が更新されていない時 true
        /// </summary>
        private bool myAngleTextBoxLeave = false;
        /// <summary>
        /// ボケテキストボックスのフォーカスが外れて値が更新されていない時 true
        /// </summary>
        private bool mySigmaTextBoxLeave = false;
        /// <summary>
        /// 幅のサイズのフォーカスが外れて値が更新されていない時 true
        /// </summary>
        private bool myDestWidthTextBoxLeave = false;
        /// <summary>
        /// 高さのサイズのフォーカスが外れて値が更新されていない時 true
        /// </summary>
        private bool myDestHeightTextBoxLeave = false;
        #endregion

        #region フォーム デザイナで生成されたコード
        private System.ComponentModel.IContainer components;
        private GroupBox gbPolarTool;
        private CheckBox cbEdge;
        private mibeVio.iTextBox tbSigma;
        private Label lblAngle;
        private Label lblSigma;
        private GroupBox gbDestSize;
        private Label lblDestHeight;
        private Label lblDestWidth;
        private mibeVio.iTextBox tbDestHeight;
        private mibeVio.iTextBox tbDestWidth;
        private TrackBar trbSigma;
        private TrackBar trbAngle;
        private mibeVio.iTextBox tbAngle;
        #endregion
        #region コントロールの配置
        /// <summary>
        /// PictFormPolarToolBoxクラスのインスタンスを初期化
        /// </summary>
        /// <param name="parent">PictFormインスタンス</param>
        public PictFormPolarToolBox(PictForm parent, iUtility.iEnum.PictFormType type)
            : base(parent, type) {
            // InitializeComponent has to come first, because ControlPositioning reads
            // gbPolarTool's location and size, and the lines below set properties on the text
            // boxes it creates.
            InitializeComponent();
            ControlPositioning();
            // Only the ten digits are listed as permitted, so no minus sign or decimal point is
            // among the allowed characters for any of the four boxes.
            tbAngle.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            tbSigma.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            tbDestWidth.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            tbDestHeight.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            // These replace the designer's default of "0", so the destination size starts out
            // equal to the parent's image size.
            tbDestWidth.Text = parent.ImageWidth.ToString();
            tbDestHeight.Text = parent.ImageHeight.ToString();
        }
        /// <summary>
        /// コントロールの配置
        /// </summary>
        public void ControlPositioning() {
            // RC and PL both do the same thing: they put OK, Cancel and NewTab 6 px below the
            // group box. With the designer values (top 6, height 203) that puts them at y = 215.
            // Any other FType leaves the buttons where they are.
            switch (FType) {
                case iUtility.iEnum.PictFormType.RC:
                    this.btnOK.Location = new System.Drawing.Point(btnOK.Location.X, gbPolarTool.Location.Y + gbPolarTool.Size.Height + 6);
                    this.btnCancel.Location = new System.Drawing.Point(btnCancel.Location.X, gbPolarTool.Location.Y + gbPolarTool.Size.Height + 6);
                    this.btnNewTab.Location = new System.Drawing.Point(btnNewTab.Location.X, gbPolarTool.Location.Y + gbPolarTool.Size.Height + 6);
                    break;
                case iUtility.iEnum.PictFormType.PL:
                    this.btnOK.Location = new System.Drawing.Point(btnOK.Location.X, gbPolarTool.Location.Y + gbPolarTool.Size.Height + 6);
                    this.btnCancel.Location = new System.Drawing.Point(btnCancel.Location.X, gbPolarTool.Location.Y + gbPolarTool.Size.Height + 6);
                    this.btnNewTab.Location = new System.Drawing.Point(btnNewTab.Location.X, gbPolarTool.Location.Y + gbPolarTool.Size.Height + 6);
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region プレビュー読込
        /// <summary>
        /// イメージの計算
        /// </summary>
        private void AllCompute() {
            // The init calls take the angle as a double and then height before width. The size
            // boxes must hold text that Int32.Parse accepts at this point. Sigma is scaled by 0.01
            // afterwards, so the trackbar's 0..100 becomes 0.0..1.0; for example, the default 100
            // gives 1.0.
            switch (FType) {
                case iUtility.iEnum.PictFormType.RC:
                    ((PictForm)FParent).RectToPolarInit((double)trbAngle.Value, Int32.Parse(tbDestHeight.Text), Int32.Parse(tbDestWidth.Text));
                    break;
                case iUtility.iEnum.PictFormType.PL:
                    ((PictForm)FParent).PolarToRectInit((double)trbAngle.Value, Int32.Parse(tbDestHeight.Text), Int32.Parse(tbDestWidth.Text));
                    break;
            }

            ((PictForm)FParent).FormImageCompute((double)trbSigma.Value * 0.01, cbEdge.Checked);
            ((PictForm)FParent).ImageRefresh();
        }
        /// <summary>
        /// イメージの計算
        /// </summary>
        private void Compute() {
            ((PictForm)FParent).SizeChangeSizeChange(Int32.Parse(tbDestWidth.Text), Int32.Parse(tbDestHeight.Text));
            ((PictForm)FParent).FormImageCompute((double)trbSigma.Value * 0.01, cbEdge.Checked);
            ((PictForm)FParent).ImageRefresh();
        }
        #endregion
        #region メソッド
        /// <summary>
        /// ツールボックスの初期化
        /// </summary>
        public override void Initialize() {
            // Initialization takes the full path, so the transform is set up from the current
            // control values before the first preview.
            AllCompute();
        }
        /// <summary>
        /// 属性値の更新
        /// </summary>
        /// <param name="values">属性値</param>
        public override void Update(int[] values) {
            // An array with fewer than four entries is ignored entirely, and nothing is
            // recomputed.
            if (values.Length < 4) {
                return;
            }
            // The slots are angle, sigma, width and height, in that order. A negative angle or
            // sigma, or a width or height of zero or less, keeps the current value. For example,
            // {-1, 50, 0, 320} changes only sigma to 50 and height to 320.
            int a = values[0];
            int s = values[1];
            int w = values[2];
            int h = values[3];
            if (a >= 0) {
                // TrackBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum,
                // which the designer sets to 0..360 here and 0..100 for sigma.
                trbAngle.Value = a;
                tbAngle.Text = a.ToString();
            }
            if (s >= 0) {
                trbSigma.Value = s;
                tbSigma.Text = s.ToString();
            }
            if (w > 0) {
                tbDestWidth.Text = w.ToString();
            }
            if (h > 0) {
                tbDestHeight.Text = h.ToString();
            }
            // This runs even when no slot changed anything.
            AllCompute();
        }       
        #endregion
        #region 角度
        /// <summary>
        /// トラックバー操作
        /// </summary>
        private void trbAngle_Scroll(object sender, EventArgs e) {
            // The text box mirrors the trackbar and is repainted at once, so the new number is
            // shown before the synchronous recompute.
            tbAngle.Text = trbAngle.Value.ToString();
            tbAngle.Refresh();
            AllCompute();
        }
        /// <summary>
        /// テキストボックスキー操作
        /// </summary>
        private void tbAngle_KeyDown(object sender, KeyEventArgs e) {
            // The box is linked to trbAngle. A new angle needs the full re-initialization, not
            // just Compute.
            if (TBLinkKeyDown(sender, e, trbAngle, ref myAngleTextBoxLeave)) {
                AllCompute();
            }
        }
        /// <summary>
        /// テキストボックスフォーカス操作
        /// </summary>
        private void tbAngle_Leave(object sender, EventArgs e) {
            // Leaving the box uses the same flag as KeyDown, so the two handlers share its state.
            if (TBLinkKeyLeave(sender, e, trbAngle, ref myAngleTextBoxLeave)) {
                AllCompute();
            }
        }
        #endregion
        #region ボケ
        /// <summary>
        /// トラックバー操作
        /// </summary>
        private void trbSigma_Scroll(object sender, EventArgs e) {
            // Sigma only affects the final compute step, so Compute is enough here. It passes
            // width before height to SizeChangeSizeChange, which is the opposite order from the
            // init calls.
            tbSigma.Text = trbSigma.Value.ToString();
            tbSigma.Refresh();
            Compute();
        }
        /// <summary>
        /// テキストボックスキー操作
        /// </summary>
        private void tbSigma_KeyDown(object sender, KeyEventArgs e) {
            // When the helper accepts the value, the lighter Compute path runs.
            if (TBLinkKeyDown(sender, e, trbSigma, ref mySigmaTextBoxLeave)) {
                Compute();
            }
        }
        /// <summary>
        /// テキストボックスフォーカス操作
        /// </summary>
        private void tbSigma_Leave(object sender, EventArgs e) {
            if (TBLinkKeyLeave(sender, e, trbSigma, ref mySigmaTextBoxLeave)) {
                Compute();
            }
        }
        #endregion
        #region 出力サイズ指定
        /// <summary>
        /// テキストボックスキー操作
        /// </summary>
        private void tbDestWidth_KeyDown(object sender, KeyEventArgs e) {
            // Width is bounded to 1..640 through the base helper. The box isn't tied to a
            // trackbar, and a size change re-runs the init.
            if (TBKeyDown(sender, e, 1, 640, ref myDestWidthTextBoxLeave)) {
                AllCompute();
            }
        }
        /// <summary>
        /// テキストボックスフォーカス操作
        /// </summary>
        private void tbDestWidth_Leave(object sender, EventArgs e) {
            if (TBKeyLeave(sender, e, 1, 640, ref myDestWidthTextBoxLeave)) {
                AllCompute();
            }
        }
        /// <summary>
        /// テキストボックスキー操作
        /// </summary>
        private void tbDestHeight_KeyDown(object sender, KeyEventArgs e) {
            // Height uses the same 1..640 bounds and its own flag.
            if (TBKeyDown(sender, e, 1, 640, ref myDestHeightTextBoxLeave)) {
                AllCompute();
            }
        }
        /// <summary>
        /// テキストボックスフォーカス操作
        /// </summary>
        private void tbDestHeight_Leave(object sender, EventArgs e) {
            if (TBKeyLeave(sender, e, 1, 640, ref myDestHeightTextBoxLeave)) {
                AllCompute();
            }
        }
        #endregion
        #region CLAMP処理
        /// <summary>
        /// チェックボックス操作
        /// </summary>
        private void cbEdge_CheckedChanged(object sender, EventArgs e) {
            // The CLAMP flag is passed to FormImageCompute as its second argument, so toggling it
            // only needs the lighter Compute path.
            Compute();
        }
        #endregion

        #region Deispose
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            // The container holds the iTextBoxes that were constructed with it, so disposing it
            // releases them along with the form.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.gbPolarTool = new System.Windows.Forms.GroupBox();
            this.cbEdge = new System.Windows.Forms.CheckBox();
            this.tbSigma = new mibeVio.iTextBox(this.components);
            this.lblAngle = new System.Windows.Forms.Label();
            this.lblSigma = new System.Windows.Forms.Label();
            this.gbDestSize = new System.Windows.Forms.GroupBox();
            this.lblDestHeight = new System.Windows.Forms.Label();
            this.lblDestWidth = new System.Windows.Forms.Label();
            this.tbDestHeight = new mibeVio.iTextBox(this.components);
            this.tbDestWidth = new mibeVio.iTextBox(this.components);
            this.trbSigma = new System.Windows.Forms.TrackBar();
            this.trbAngle = new System.Windows.Forms.TrackBar();
            this.tbAngle = new mibeVio.iTextBox(this.components);
            this.gbPolarTool.SuspendLayout();
            this.gbDestSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbSigma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbAngle)).BeginInit();
            this.SuspendLayout();
            // 
            // gbPolarTool
            // 
            this.gbPolarTool.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPolarTool.Controls.Add(this.cbEdge);
            this.gbPolarTool.Controls.Add(this.tbSigma);
            this.gbPolarTool.Controls.Add(this.lblAngle);
            this.gbPolarTool.Controls.Add(this.lblSigma);
            this.gbPolarTool.Controls.Add(this.gbDestSize);
            this.gbPolarTool.Controls.Add(this.trbSigma);
            this.gbPolarTool.Controls.Add(this.trbAngle);
            this.gbPolarTool.Controls.Add(this.tbAngle);
            this.gbPolarTool.Location = new System.Drawing.Point(6, 6);
            this.gbPolarTool.Name = "gbPolarTool";
            this.gbPolarTool.Size = new System.Drawing.Size(217, 203);
            this.gbPolarTool.TabIndex = 86;
            this.gbPolarTool.TabStop = false;
            // 
            // cbEdge
            // 
            this.cbEdge.AutoSize = true;
            this.cbEdge.Location = new System.Drawing.Point(8, 125);
            this.cbEdge.Name = "cbEdge";
            this.cbEdge.Size = new System.Drawing.Size(86, 16);
            this.cbEdge.TabIndex = 85;
            this.cbEdge.Text = "CLAMP処理";
            this.cbEdge.UseVisualStyleBackColor = true;
            this.cbEdge.CheckedChanged += new System.EventHandler(this.cbEdge_CheckedChanged);
            // 
            // tbSigma
            // 
            this.tbSigma.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.tbSigma.Location = new System.Drawing.Point(152, 90);
            this.tbSigma.Name = "tbSigma";
            this.tbSigma.PermitChars = null;
            this.tbSigma.Size = new System.Drawing.Size(58, 19);
            this.tbSigma.TabIndex = 83;
            this.tbSigma.Text = "100";
            this.tbSigma.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSigma_KeyDown);
            this.tbSigma.Leave += new System.EventHandler(this.tbSigma_Leave);
            // 
            // lblAngle
            // 
            this.lblAngle.AutoSize = true;
            this.lblAngle.Location = new System.Drawing.Point(6, 15);
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.Size = new System.Drawing.Size(34, 12);
            this.lblAngle.TabIndex = 82;
            this.lblAngle.Text = "Angle";
            // 
            // lblSigma
            // 
            this.lblSigma.AutoSize = true;
            this.lblSigma.Location = new System.Drawing.Point(6, 66);
            this.lblSigma.Name = "lblSigma";
            this.lblSigma.Size = new System.Drawing.Size(36, 12);
            this.lblSigma.TabIndex = 82;
            this.lblSigma.Text = "Sigma";
            // 
            // gbDestSize
            // 
            this.gbDestSize.Controls.Add(this.lblDestHeight);
            this.gbDestSize.Controls.Add(this.lblDestWidth);
            this.gbDestSize.Controls.Add(this.tbDestHeight);
            this.gbDestSize.Controls.Add(this.tbDestWidth);
            this.gbDestSize.Location = new System.Drawing.Point(11, 147);
            this.gbDestSize.Name = "gbDestSize";
            this.gbDestSize.Size = new System.Drawing.Size(200, 50);
            this.gbDestSize.TabIndex = 84;
            this.gbDestSize.TabStop = false;
            this.gbDestSize.Text = "DestSize";
            // 
            // lblDestHeight
            // 
            this.lblDestHeight.AutoSize = true;
            this.lblDestHeight.Location = new System.Drawing.Point(104, 21);
            this.lblDestHeight.Name = "lblDestHeight";
            this.lblDestHeight.Size = new System.Drawing.Size(38, 12);
            this.lblDestHeight.TabIndex = 15;
            this.lblDestHeight.Text = "Height";
            // 
            // lblDestWidth
            // 
            this.lblDestWidth.AutoSize = true;
            this.lblDestWidth.Location = new System.Drawing.Point(6, 21);
            this.lblDestWidth.Name = "lblDestWidth";
            this.lblDestWidth.Size = new System.Drawing.Size(33, 12);
            this.lblDestWidth.TabIndex = 14;
            this.lblDestWidth.Text = "Width";
            // 
            // tbDestHeight
            // 
            this.tbDestHeight.Location = new System.Drawing.Point(141, 18);
            this.tbDestHeight.Name = "tbDestHeight";
            this.tbDestHeight.PermitChars = null;
            this.tbDestHeight.Size = new System.Drawing.Size(53, 19);
            this.tbDestHeight.TabIndex = 13;
            this.tbDestHeight.Text = "0";
            this.tbDestHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbDestHeight_KeyDown);
            this.tbDestHeight.Leave += new System.EventHandler(this.tbDestHeight_Leave);
            // 
            // tbDestWidth
            // 
            this.tbDestWidth.Location = new System.Drawing.Point(45, 18);
            this.tbDestWidth.Name = "tbDestWidth";
            this.tbDestWidth.PermitChars = null;
            this.tbDestWidth.Size = new System.Drawing.Size(53, 19);
            this.tbDestWidth.TabIndex = 12;
            this.tbDestWidth.Text = "0";
            this.tbDestWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbDestWidth_KeyDown);
            this.tbDestWidth.Leave += new System.EventHandler(this.tbDestWidth_Leave);
            // 
            // trbSigma
            // 
            this.trbSigma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trbSigma.Location = new System.Drawing.Point(6, 81);
            this.trbSigma.Maximum = 100;
            this.trbSigma.Name = "trbSigma";
            this.trbSigma.Size = new System.Drawing.Size(149, 45);
            this.trbSigma.TabIndex = 81;
            this.trbSigma.Value = 100;
            this.trbSigma.Scroll += new System.EventHandler(this.trbSigma_Scroll);
            // 
            // trbAngle
            // 
            this.trbAngle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trbAngle.Location = new System.Drawing.Point(6, 30);
            this.trbAngle.Maximum = 360;
            this.trbAngle.Name = "trbAngle";
            this.trbAngle.Size = new System.Drawing.Size(149, 45);
            this.trbAngle.TabIndex = 81;
            this.trbAngle.Scroll += new System.EventHandler(this.trbAngle_Scroll);
            // 
            // tbAngle
            // 
            this.tbAngle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAngle.Location = new System.Drawing.Point(152, 39);
            this.tbAngle.Name = "tbAngle";
            this.tbAngle.PermitChars = null;
            this.tbAngle.Size = new System.Drawing.Size(58, 19);
            this.tbAngle.TabIndex = 83;
            this.tbAngle.Text = "0";
            this.tbAngle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbAngle_KeyDown);
            this.tbAngle.Leave += new System.EventHandler(this.tbAngle_Leave);
            // 
            // PictFormPolarToolBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 562);
            this.Controls.Add(this.gbPolarTool);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "PictFormPolarToolBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ToolBox";
            this.gbPolarTool.ResumeLayout(false);
            this.gbPolarTool.PerformLayout();
            this.gbDestSize.ResumeLayout(false);
            this.gbDestSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbSigma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbAngle)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
