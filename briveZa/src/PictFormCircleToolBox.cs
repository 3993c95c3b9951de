/*
 * Collects the settings for a circle-to-square or square-to-circle image transform and has the
 * parent PictForm redraw after each change. The constructor builds the controls, moves the dialog
 * buttons below the main group box and fills the destination size from the parent image. Each
 * control event ends in Compute: slider scrolls, checkbox and radio changes, and key or leave
 * events on the text boxes when the base-class helper returns true. Compute resizes through
 * SizeChangeSizeChange and then calls the transform that matches FType. Update lets a caller set
 * sigma and size directly and recompute.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using iUtility;
using mibeVio;

using torvaLio;

namespace briveZa
{
    public class PictFormCircleToolBox : PictFormToolBoxBase
    {
        private System.ComponentModel.IContainer components;
        private GroupBox gbCircleTool;
        private CheckBox cbEdge;
        private GroupBox gbDestSize;
        private Label lblDestHeight;
        private Label lblDestWidth;
        private iTextBox tbDestHeight;
        private iTextBox tbDestWidth;
        private iTextBox tbSigma;
        private Label lblSigma;
        private GroupBox gbType;
        private Label lblType;
        private TrackBar trbType;
        private GroupBox gbDirection;
        private RadioButton rbHaW;
        private RadioButton rbHeight;
        private RadioButton rbWidth;
        private TrackBar trbSigma;

        /// <summary>
        /// One flag per text box, passed by ref to the base-class KeyDown and Leave helpers so each
        /// box keeps its own state between the two events.
        /// </summary>
        private bool mySigmaTextBoxLeave;
        private bool myDestWidthTextBoxLeave;
        private bool myDestHeightTextBoxLeave;

        public PictFormCircleToolBox(PictForm parent, iUtility.iEnum.PictFormType type)
            : base(parent, type)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // Runs after InitializeComponent because it reads the final location and size of
            // gbCircleTool.
            this.ControlPositioning();
            // The permitted characters are set here because InitializeComponent assigns null to
            // PermitChars on all three boxes.
            this.tbSigma.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            this.tbDestWidth.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            this.tbDestHeight.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

            // Replaces the designer's "0" with the parent image's current size.
            this.tbDestWidth.Text = parent.ImageWidth.ToString();
            this.tbDestHeight.Text = parent.ImageHeight.ToString();
        }

        /// <summary>
        /// CS and SC both put OK, Cancel and NewTab 6 pixels below gbCircleTool. With the group at
        /// Y 6 and height 279, the buttons land at Y 291. Any other FType leaves them where they
        /// are.
        /// </summary>
        public void ControlPositioning()
        {
            switch (FType)
            {

                case iEnum.PictFormType.CS:
                    this.btnOK.Location = new Point(this.btnOK.Location.X, this.gbCircleTool.Location.Y + this.gbCircleTool.Size.Height + 6);
                    this.btnCancel.Location = new Point(this.btnCancel.Location.X, this.gbCircleTool.Location.Y + this.gbCircleTool.Size.Height + 6);
                    this.btnNewTab.Location = new Point(this.btnNewTab.Location.X, this.gbCircleTool.Location.Y + this.gbCircleTool.Size.Height + 6);
                    break;
                case iEnum.PictFormType.SC:
                    this.btnOK.Location = new Point(this.btnOK.Location.X, this.gbCircleTool.Location.Y + this.gbCircleTool.Size.Height + 6);
                    this.btnCancel.Location = new Point(this.btnCancel.Location.X, this.gbCircleTool.Location.Y + this.gbCircleTool.Size.Height + 6);
                    this.btnNewTab.Location = new Point(this.btnNewTab.Location.X, this.gbCircleTool.Location.Y + this.gbCircleTool.Size.Height + 6);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Direction goes in the tens digit and the type slider (0–4) in the units digit, giving
        /// 0–4 for both directions, 10–14 for height and 20–24 for width. For example, width with
        /// type C (slider value 2) gives 22.
        /// </summary>
        private int GetTypeNo()
        {
            int no = 0;

            if (this.rbHeight.Checked)
            {
                no += 10;
            }
            else if (this.rbWidth.Checked)
            {
                no += 20;
            }

            no += this.trbType.Value;

            return no;
        }

        /// <summary>
        /// The resize runs before the transform, and both calls parse the text boxes again each
        /// time. The sigma slider's 0–100 is scaled by 0.01, so a value of 75 is passed as 0.75.
        /// </summary>
        private void Compute()
        {
            ((PictForm)FParent).SizeChangeSizeChange(int.Parse(this.tbDestWidth.Text), int.Parse(this.tbDestHeight.Text));

            switch (FType)
            {
                case iEnum.PictFormType.CS:
                    ((PictForm)FParent).CircleToSquare((double)this.trbSigma.Value * 0.01,
                        int.Parse(this.tbDestWidth.Text), int.Parse(this.tbDestHeight.Text), this.GetTypeNo(), this.cbEdge.Checked);
                    break;
                case iEnum.PictFormType.SC:
                    ((PictForm)FParent).SquareToCircle((double)this.trbSigma.Value * 0.01,
                        int.Parse(this.tbDestWidth.Text), int.Parse(this.tbDestHeight.Text), this.GetTypeNo(), this.cbEdge.Checked);
                    break;
                default:
                    break;
            }
        }

        public override void Initialize()
        {
            this.Compute();
        }

        /// <summary>
        /// values holds sigma, width and height in that order, and an array shorter than three is
        /// ignored. A negative sigma or a size of zero or less leaves that control unchanged, so a
        /// caller can skip any of them.
        /// </summary>
        public override void Update(int[] values)
        {
            if (values.Length < 3) return;

            int sigma = values[0];
            int destWidth = values[1];
            int destHeight = values[2];

            if (sigma >= 0)
            {
                // Sigma must be within the slider's 0–100 range, because TrackBar.Value rejects
                // values outside Minimum to Maximum.
                this.trbSigma.Value = sigma;
                this.tbSigma.Text = sigma.ToString();
            }
            if (destWidth > 0)
            {
                this.tbDestWidth.Text = destWidth.ToString();
            }
            if (destHeight > 0)
            {
                this.tbDestHeight.Text = destHeight.ToString();
            }

            this.Compute();
        }

        /// <summary>
        /// The slider updates the text box, and Refresh repaints it before the recompute begins.
        /// </summary>
        private void trbSigma_Scroll(object sender, System.EventArgs e)
        {
            this.tbSigma.Text = this.trbSigma.Value.ToString();
            this.tbSigma.Refresh();
            this.Compute();
        }

        private void tbSigma_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // trbSigma is passed so the helper can link the typed value to the slider. Compute
            // runs only when the helper returns true.
            if (this.TBLinkKeyDown(sender, e, trbSigma, ref mySigmaTextBoxLeave))
            {
                this.Compute();
            }
        }

        private void tbSigma_Leave(object sender, System.EventArgs e)
        {
            if (this.TBLinkKeyLeave(sender, e, trbSigma, ref mySigmaTextBoxLeave))
            {
                this.Compute();
            }
        }

        private void tbDestWidth_KeyDown(object sender, KeyEventArgs e)
        {
            // The width is limited to 1–640 by the helper.
            if (this.TBKeyDown(sender, e, 1, 640, ref myDestWidthTextBoxLeave))
            {
                this.Compute();
            }
        }

        private void tbDestWidth_Leave(object sender, EventArgs e)
        {
            if (this.TBKeyLeave(sender, e, 1, 640, ref myDestWidthTextBoxLeave))
            {
                this.Compute();
            }
        }

        private void tbDestHeight_KeyDown(object sender, KeyEventArgs e)
        {
            // The height uses the same 1–640 range as the width.
            if (this.TBKeyDown(sender, e, 1, 640, ref myDestHeightTextBoxLeave))
            {
                this.Compute();
            }
        }

        private void tbDestHeight_Leave(object sender, EventArgs e)
        {
            if (this.TBKeyLeave(sender, e, 1, 640, ref myDestHeightTextBoxLeave))
            {
                this.Compute();
            }
        }

        private void cbEdge_CheckedChanged(object sender, System.EventArgs e)
        {
            this.Compute();
        }

        /// <summary>
        /// All three direction buttons share this handler. Changing the selection raises
        /// CheckedChanged on the button being cleared and on the one being set, so Compute runs
        /// twice.
        /// </summary>
        private void DirectionRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            this.Compute();
        }

        private void trbType_Scroll(object sender, System.EventArgs e)
        {
            // Slider values 0–4 map to labels A–E, and the default branch is unreachable because
            // Maximum is 4.
            switch (this.trbType.Value)
            {
                case 0:
                    this.lblType.Text = "A型";
                    break;
                case 1:
                    this.lblType.Text = "B型";
                    break;
                case 2:
                    this.lblType.Text = "C型";
                    break;
                case 3:
                    this.lblType.Text = "D型";
                    break;
                case 4:
                    this.lblType.Text = "E型";
                    break;
                default:
                    break;
            }
            this.Compute();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The initial state is sigma 100 in both the slider and the text box, both directions
        /// (rbHaW) checked and type slider at 0, so GetTypeNo starts at 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbCircleTool = new System.Windows.Forms.GroupBox();
            this.cbEdge = new System.Windows.Forms.CheckBox();
            this.gbDestSize = new System.Windows.Forms.GroupBox();
            this.lblDestHeight = new System.Windows.Forms.Label();
            this.lblDestWidth = new System.Windows.Forms.Label();
            this.tbDestHeight = new mibeVio.iTextBox(this.components);
            this.tbDestWidth = new mibeVio.iTextBox(this.components);
            this.tbSigma = new mibeVio.iTextBox(this.components);
            this.lblSigma = new System.Windows.Forms.Label();
            this.gbType = new System.Windows.Forms.GroupBox();
            this.lblType = new System.Windows.Forms.Label();
            this.trbType = new System.Windows.Forms.TrackBar();
            this.gbDirection = new System.Windows.Forms.GroupBox();
            this.rbHaW = new System.Windows.Forms.RadioButton();
            this.rbHeight = new System.Windows.Forms.RadioButton();
            this.rbWidth = new System.Windows.Forms.RadioButton();
            this.trbSigma = new System.Windows.Forms.TrackBar();
            this.gbCircleTool.SuspendLayout();
            this.gbDestSize.SuspendLayout();
            this.gbType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbType)).BeginInit();
            this.gbDirection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbSigma)).BeginInit();
            this.SuspendLayout();
            // 
            // gbCircleTool
            // 
            this.gbCircleTool.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbCircleTool.Controls.Add(this.cbEdge);
            this.gbCircleTool.Controls.Add(this.gbDestSize);
            this.gbCircleTool.Controls.Add(this.tbSigma);
            this.gbCircleTool.Controls.Add(this.lblSigma);
            this.gbCircleTool.Controls.Add(this.gbType);
            this.gbCircleTool.Controls.Add(this.gbDirection);
            this.gbCircleTool.Controls.Add(this.trbSigma);
            this.gbCircleTool.Location = new System.Drawing.Point(6, 6);
            this.gbCircleTool.Name = "gbCircleTool";
            this.gbCircleTool.Size = new System.Drawing.Size(216, 279);
            this.gbCircleTool.TabIndex = 80;
            this.gbCircleTool.TabStop = false;
            // 
            // cbEdge
            // 
            this.cbEdge.AutoSize = true;
            this.cbEdge.Location = new System.Drawing.Point(8, 201);
            this.cbEdge.Name = "cbEdge";
            this.cbEdge.Size = new System.Drawing.Size(86, 16);
            this.cbEdge.TabIndex = 86;
            this.cbEdge.Text = "CLAMP処理";
            this.cbEdge.UseVisualStyleBackColor = true;
            this.cbEdge.CheckedChanged += new System.EventHandler(this.cbEdge_CheckedChanged);
            // 
            // gbDestSize
            // 
            this.gbDestSize.Controls.Add(this.lblDestHeight);
            this.gbDestSize.Controls.Add(this.lblDestWidth);
            this.gbDestSize.Controls.Add(this.tbDestHeight);
            this.gbDestSize.Controls.Add(this.tbDestWidth);
            this.gbDestSize.Location = new System.Drawing.Point(9, 223);
            this.gbDestSize.Name = "gbDestSize";
            this.gbDestSize.Size = new System.Drawing.Size(200, 50);
            this.gbDestSize.TabIndex = 80;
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
            this.lblDestWidth.Location = new System.Drawing.Point(11, 21);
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
            // tbSigma
            // 
            this.tbSigma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSigma.Location = new System.Drawing.Point(152, 167);
            this.tbSigma.Name = "tbSigma";
            this.tbSigma.PermitChars = null;
            this.tbSigma.Size = new System.Drawing.Size(58, 19);
            this.tbSigma.TabIndex = 11;
            this.tbSigma.Text = "100";
            this.tbSigma.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSigma_KeyDown);
            this.tbSigma.Leave += new System.EventHandler(this.tbSigma_Leave);
            // 
            // lblSigma
            // 
            this.lblSigma.AutoSize = true;
            this.lblSigma.Location = new System.Drawing.Point(6, 143);
            this.lblSigma.Name = "lblSigma";
            this.lblSigma.Size = new System.Drawing.Size(36, 12);
            this.lblSigma.TabIndex = 10;
            this.lblSigma.Text = "Sigma";
            // 
            // gbType
            // 
            this.gbType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbType.Controls.Add(this.lblType);
            this.gbType.Controls.Add(this.trbType);
            this.gbType.Location = new System.Drawing.Point(6, 78);
            this.gbType.Name = "gbType";
            this.gbType.Size = new System.Drawing.Size(204, 64);
            this.gbType.TabIndex = 8;
            this.gbType.TabStop = false;
            this.gbType.Text = "タイプ";
            // 
            // lblType
            // 
            this.lblType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(143, 28);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(25, 12);
            this.lblType.TabIndex = 81;
            this.lblType.Text = "A型";
            // 
            // trbType
            // 
            this.trbType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trbType.LargeChange = 1;
            this.trbType.Location = new System.Drawing.Point(1, 17);
            this.trbType.Maximum = 4;
            this.trbType.Name = "trbType";
            this.trbType.Size = new System.Drawing.Size(144, 45);
            this.trbType.TabIndex = 7;
            this.trbType.Scroll += new System.EventHandler(this.trbType_Scroll);
            // 
            // gbDirection
            // 
            this.gbDirection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDirection.Controls.Add(this.rbHaW);
            this.gbDirection.Controls.Add(this.rbHeight);
            this.gbDirection.Controls.Add(this.rbWidth);
            this.gbDirection.Location = new System.Drawing.Point(6, 18);
            this.gbDirection.Name = "gbDirection";
            this.gbDirection.Size = new System.Drawing.Size(204, 54);
            this.gbDirection.TabIndex = 7;
            this.gbDirection.TabStop = false;
            this.gbDirection.Text = "方向";
            // 
            // rbHaW
            // 
            this.rbHaW.AutoSize = true;
            this.rbHaW.Checked = true;
            this.rbHaW.Location = new System.Drawing.Point(6, 22);
            this.rbHaW.Name = "rbHaW";
            this.rbHaW.Size = new System.Drawing.Size(47, 16);
            this.rbHaW.TabIndex = 1;
            this.rbHaW.TabStop = true;
            this.rbHaW.Text = "縦横";
            this.rbHaW.UseVisualStyleBackColor = true;
            this.rbHaW.CheckedChanged += new System.EventHandler(this.DirectionRadioButton_CheckedChanged);
            // 
            // rbHeight
            // 
            this.rbHeight.AutoSize = true;
            this.rbHeight.Location = new System.Drawing.Point(76, 22);
            this.rbHeight.Name = "rbHeight";
            this.rbHeight.Size = new System.Drawing.Size(35, 16);
            this.rbHeight.TabIndex = 2;
            this.rbHeight.Text = "縦";
            this.rbHeight.UseVisualStyleBackColor = true;
            this.rbHeight.CheckedChanged += new System.EventHandler(this.DirectionRadioButton_CheckedChanged);
            // 
            // rbWidth
            // 
            this.rbWidth.AutoSize = true;
            this.rbWidth.Location = new System.Drawing.Point(146, 22);
            this.rbWidth.Name = "rbWidth";
            this.rbWidth.Size = new System.Drawing.Size(35, 16);
            this.rbWidth.TabIndex = 3;
            this.rbWidth.Text = "横";
            this.rbWidth.UseVisualStyleBackColor = true;
            this.rbWidth.CheckedChanged += new System.EventHandler(this.DirectionRadioButton_CheckedChanged);
            // 
            // trbSigma
            // 
            this.trbSigma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trbSigma.Location = new System.Drawing.Point(6, 158);
            this.trbSigma.Maximum = 100;
            this.trbSigma.Name = "trbSigma";
            this.trbSigma.Size = new System.Drawing.Size(149, 45);
            this.trbSigma.TabIndex = 0;
            this.trbSigma.Value = 100;
            this.trbSigma.Scroll += new System.EventHandler(this.trbSigma_Scroll);
            // 
            // PictFormCircleToolBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 562);
            this.Controls.Add(this.gbCircleTool);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "PictFormCircleToolBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ToolBox";
            this.gbCircleTool.ResumeLayout(false);
            this.gbCircleTool.PerformLayout();
            this.gbDestSize.ResumeLayout(false);
            this.gbDestSize.PerformLayout();
            this.gbType.ResumeLayout(false);
            this.gbType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbType)).EndInit();
            this.gbDirection.ResumeLayout(false);
            this.gbDirection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbSigma)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
