// PictFormSquareToolBox.Designer.cs
//.............................................................................
namespace briveZa
{
    partial class PictFormSquareToolBox
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbSquareTool = new System.Windows.Forms.GroupBox();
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
            this.gbSquareTool.SuspendLayout();
            this.gbDestSize.SuspendLayout();
            this.gbType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbType)).BeginInit();
            this.gbDirection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbSigma)).BeginInit();
            this.SuspendLayout();
            // 
            // gbSquareTool
            // 
            this.gbSquareTool.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSquareTool.Controls.Add(this.cbEdge);
            this.gbSquareTool.Controls.Add(this.gbDestSize);
            this.gbSquareTool.Controls.Add(this.tbSigma);
            this.gbSquareTool.Controls.Add(this.lblSigma);
            this.gbSquareTool.Controls.Add(this.gbType);
            this.gbSquareTool.Controls.Add(this.gbDirection);
            this.gbSquareTool.Controls.Add(this.trbSigma);
            this.gbSquareTool.Location = new System.Drawing.Point(6, 6);
            this.gbSquareTool.Name = "gbSquareTool";
            this.gbSquareTool.Size = new System.Drawing.Size(216, 279);
            this.gbSquareTool.TabIndex = 80;
            this.gbSquareTool.TabStop = false;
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
            this.lblType.Size = new System.Drawing.Size(17, 12);
            this.lblType.TabIndex = 81;
            this.lblType.Text = "大";
            // 
            // trbType
            // 
            this.trbType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trbType.LargeChange = 1;
            this.trbType.Location = new System.Drawing.Point(1, 17);
            this.trbType.Maximum = 2;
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
            // PictFormSquareToolBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 562);
            this.Controls.Add(this.gbSquareTool);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "PictFormSquareToolBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ToolBox";
            this.gbSquareTool.ResumeLayout(false);
            this.gbSquareTool.PerformLayout();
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

        private System.Windows.Forms.GroupBox gbSquareTool;
        private System.Windows.Forms.CheckBox cbEdge;

        private System.Windows.Forms.GroupBox gbDestSize;
        private System.Windows.Forms.Label lblDestHeight;
        private System.Windows.Forms.Label lblDestWidth;
        private mibeVio.iTextBox tbDestHeight;
        private mibeVio.iTextBox tbDestWidth;

        private mibeVio.iTextBox tbSigma;
        private System.Windows.Forms.Label lblSigma;
        private System.Windows.Forms.GroupBox gbType;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.TrackBar trbType;
        private System.Windows.Forms.GroupBox gbDirection;
        private System.Windows.Forms.RadioButton rbHaW;
        private System.Windows.Forms.RadioButton rbHeight;
        private System.Windows.Forms.RadioButton rbWidth;
        private System.Windows.Forms.TrackBar trbSigma;
    }
}
