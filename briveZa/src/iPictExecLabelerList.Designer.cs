namespace briveZa
{
    partial class iPictExecLabelerList
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lvLabel = new System.Windows.Forms.ListView();
            this.chBNo = new System.Windows.Forms.ColumnHeader();
            this.chNo = new System.Windows.Forms.ColumnHeader();
            this.chSVm = new System.Windows.Forms.ColumnHeader();
            this.chSRt = new System.Windows.Forms.ColumnHeader();
            this.chSNo = new System.Windows.Forms.ColumnHeader();
            this.chHL = new System.Windows.Forms.ColumnHeader();
            this.chXL = new System.Windows.Forms.ColumnHeader();
            this.chXR = new System.Windows.Forms.ColumnHeader();
            this.chYT = new System.Windows.Forms.ColumnHeader();
            this.chYB = new System.Windows.Forms.ColumnHeader();
            this.chXC = new System.Windows.Forms.ColumnHeader();
            this.chYC = new System.Windows.Forms.ColumnHeader();
            this.chXW = new System.Windows.Forms.ColumnHeader();
            this.chYW = new System.Windows.Forms.ColumnHeader();
            this.chPmr = new System.Windows.Forms.ColumnHeader();
            this.chRnd = new System.Windows.Forms.ColumnHeader();
            this.chR = new System.Windows.Forms.ColumnHeader();
            this.chG = new System.Windows.Forms.ColumnHeader();
            this.chB = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvLabel
            // 
            this.lvLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvLabel.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chBNo,
            this.chNo,
            this.chSVm,
            this.chSRt,
            this.chSNo,
            this.chHL,
            this.chXL,
            this.chXR,
            this.chYT,
            this.chYB,
            this.chXC,
            this.chYC,
            this.chXW,
            this.chYW,
            this.chPmr,
            this.chRnd,
            this.chR,
            this.chG,
            this.chB});
            this.lvLabel.FullRowSelect = true;
            this.lvLabel.Location = new System.Drawing.Point(12, 12);
            this.lvLabel.Name = "lvLabel";
            this.lvLabel.Size = new System.Drawing.Size(729, 176);
            this.lvLabel.TabIndex = 141;
            this.lvLabel.UseCompatibleStateImageBehavior = false;
            this.lvLabel.View = System.Windows.Forms.View.Details;
            // 
            // chBNo
            // 
            this.chBNo.Text = "裏No";
            this.chBNo.Width = 40;
            // 
            // chNo
            // 
            this.chNo.Text = "No";
            this.chNo.Width = 35;
            // 
            // chSVm
            // 
            this.chSVm.Text = "sVm";
            this.chSVm.Width = 40;
            // 
            // chSRt
            // 
            this.chSRt.Text = "sRt";
            this.chSRt.Width = 50;
            // 
            // chSNo
            // 
            this.chSNo.Text = "sNo";
            this.chSNo.Width = 35;
            // 
            // chHL
            // 
            this.chHL.Text = "HL";
            this.chHL.Width = 28;
            // 
            // chXL
            // 
            this.chXL.Text = "xL";
            this.chXL.Width = 35;
            // 
            // chXR
            // 
            this.chXR.Text = "xR";
            this.chXR.Width = 35;
            // 
            // chYT
            // 
            this.chYT.Text = "yT";
            this.chYT.Width = 35;
            // 
            // chYB
            // 
            this.chYB.Text = "yB";
            this.chYB.Width = 35;
            // 
            // chXC
            // 
            this.chXC.Text = "xC";
            this.chXC.Width = 35;
            // 
            // chYC
            // 
            this.chYC.Text = "yC";
            this.chYC.Width = 35;
            // 
            // chXW
            // 
            this.chXW.Text = "xW";
            this.chXW.Width = 35;
            // 
            // chYW
            // 
            this.chYW.Text = "yW";
            this.chYW.Width = 35;
            // 
            // chPmr
            // 
            this.chPmr.Text = "Pmr";
            this.chPmr.Width = 35;
            // 
            // chRnd
            // 
            this.chRnd.Text = "Rnd";
            this.chRnd.Width = 35;
            // 
            // chR
            // 
            this.chR.Text = "R";
            this.chR.Width = 35;
            // 
            // chG
            // 
            this.chG.Text = "G";
            this.chG.Width = 35;
            // 
            // chB
            // 
            this.chB.Text = "B";
            this.chB.Width = 35;
            // 
            // iPictExecLabelerList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(753, 200);
            this.Controls.Add(this.lvLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "iPictExecLabelerList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "LabelList";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.iPictExecLabelerList_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ListView lvLabel;
        private System.Windows.Forms.ColumnHeader chNo;
        private System.Windows.Forms.ColumnHeader chSVm;
        private System.Windows.Forms.ColumnHeader chSRt;
        private System.Windows.Forms.ColumnHeader chSNo;
        private System.Windows.Forms.ColumnHeader chHL;
        private System.Windows.Forms.ColumnHeader chXL;
        private System.Windows.Forms.ColumnHeader chXR;
        private System.Windows.Forms.ColumnHeader chYT;
        private System.Windows.Forms.ColumnHeader chYB;
        private System.Windows.Forms.ColumnHeader chXC;
        private System.Windows.Forms.ColumnHeader chYC;
        private System.Windows.Forms.ColumnHeader chXW;
        private System.Windows.Forms.ColumnHeader chYW;
        private System.Windows.Forms.ColumnHeader chPmr;
        private System.Windows.Forms.ColumnHeader chRnd;
        private System.Windows.Forms.ColumnHeader chR;
        private System.Windows.Forms.ColumnHeader chG;
        private System.Windows.Forms.ColumnHeader chB;
        private System.Windows.Forms.ColumnHeader chBNo;
    }
}
