namespace briveZa
{
    partial class iPictExecReplaceTool
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbEraseArea = new System.Windows.Forms.GroupBox();
            this.plColor = new System.Windows.Forms.Panel();
            this.lblPeripherySize = new System.Windows.Forms.Label();
            this.tbPeripherySize = new mibeVio.iTextBox(this.components);
            this.trbPeripherySize = new System.Windows.Forms.TrackBar();
            this.plIteration = new System.Windows.Forms.Panel();
            this.lblIteration = new System.Windows.Forms.Label();
            this.tbIteration = new mibeVio.iTextBox(this.components);
            this.trbIteration = new System.Windows.Forms.TrackBar();
            this.plTrys = new System.Windows.Forms.Panel();
            this.lblTrys = new System.Windows.Forms.Label();
            this.tbTrys = new mibeVio.iTextBox(this.components);
            this.trbTrys = new System.Windows.Forms.TrackBar();
            this.plNeighbours = new System.Windows.Forms.Panel();
            this.lblNeighbours = new System.Windows.Forms.Label();
            this.tbNeighbours = new mibeVio.iTextBox(this.components);
            this.trbNeighbours = new System.Windows.Forms.TrackBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.prgbarCompute = new System.Windows.Forms.ProgressBar();
            this.gbEraseArea.SuspendLayout();
            this.plColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbPeripherySize)).BeginInit();
            this.plIteration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbIteration)).BeginInit();
            this.plTrys.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbTrys)).BeginInit();
            this.plNeighbours.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbNeighbours)).BeginInit();
            this.SuspendLayout();
            // 
            // gbEraseArea
            // 
            this.gbEraseArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbEraseArea.Controls.Add(this.plColor);
            this.gbEraseArea.Controls.Add(this.plIteration);
            this.gbEraseArea.Controls.Add(this.plTrys);
            this.gbEraseArea.Controls.Add(this.plNeighbours);
            this.gbEraseArea.Location = new System.Drawing.Point(6, 12);
            this.gbEraseArea.Name = "gbEraseArea";
            this.gbEraseArea.Size = new System.Drawing.Size(216, 249);
            this.gbEraseArea.TabIndex = 68;
            this.gbEraseArea.TabStop = false;
            this.gbEraseArea.Text = "EraseRange";
            // 
            // plColor
            // 
            this.plColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plColor.Controls.Add(this.lblPeripherySize);
            this.plColor.Controls.Add(this.tbPeripherySize);
            this.plColor.Controls.Add(this.trbPeripherySize);
            this.plColor.Location = new System.Drawing.Point(6, 186);
            this.plColor.Name = "plColor";
            this.plColor.Size = new System.Drawing.Size(198, 50);
            this.plColor.TabIndex = 63;
            // 
            // lblPeripherySize
            // 
            this.lblPeripherySize.AutoSize = true;
            this.lblPeripherySize.Location = new System.Drawing.Point(7, 20);
            this.lblPeripherySize.Name = "lblPeripherySize";
            this.lblPeripherySize.Size = new System.Drawing.Size(74, 12);
            this.lblPeripherySize.TabIndex = 8;
            this.lblPeripherySize.Text = "PeripherySize";
            // 
            // tbPeripherySize
            // 
            this.tbPeripherySize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPeripherySize.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbPeripherySize.Location = new System.Drawing.Point(151, 17);
            this.tbPeripherySize.Name = "tbPeripherySize";
            this.tbPeripherySize.PermitChars = null;
            this.tbPeripherySize.Size = new System.Drawing.Size(34, 19);
            this.tbPeripherySize.TabIndex = 12;
            this.tbPeripherySize.Text = "1";
            this.tbPeripherySize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPeripherySize_KeyDown);
            this.tbPeripherySize.Leave += new System.EventHandler(this.tbPeripherySize_Leave);
            // 
            // trbPeripherySize
            // 
            this.trbPeripherySize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trbPeripherySize.Location = new System.Drawing.Point(72, 3);
            this.trbPeripherySize.Margin = new System.Windows.Forms.Padding(0);
            this.trbPeripherySize.Name = "trbPeripherySize";
            this.trbPeripherySize.Size = new System.Drawing.Size(76, 45);
            this.trbPeripherySize.TabIndex = 11;
            this.trbPeripherySize.TickFrequency = 0;
            this.trbPeripherySize.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbPeripherySize.Value = 1;
            this.trbPeripherySize.Scroll += new System.EventHandler(this.trbPeripherySize_Scroll);
            // 
            // plIteration
            // 
            this.plIteration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plIteration.Controls.Add(this.lblIteration);
            this.plIteration.Controls.Add(this.tbIteration);
            this.plIteration.Controls.Add(this.trbIteration);
            this.plIteration.Location = new System.Drawing.Point(6, 130);
            this.plIteration.Name = "plIteration";
            this.plIteration.Size = new System.Drawing.Size(198, 50);
            this.plIteration.TabIndex = 62;
            // 
            // lblIteration
            // 
            this.lblIteration.AutoSize = true;
            this.lblIteration.Location = new System.Drawing.Point(7, 20);
            this.lblIteration.Name = "lblIteration";
            this.lblIteration.Size = new System.Drawing.Size(47, 12);
            this.lblIteration.TabIndex = 8;
            this.lblIteration.Text = "Iteration";
            // 
            // tbIteration
            // 
            this.tbIteration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbIteration.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbIteration.Location = new System.Drawing.Point(151, 17);
            this.tbIteration.Name = "tbIteration";
            this.tbIteration.PermitChars = null;
            this.tbIteration.Size = new System.Drawing.Size(34, 19);
            this.tbIteration.TabIndex = 12;
            this.tbIteration.Text = "6";
            this.tbIteration.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbIteration_KeyDown);
            this.tbIteration.Leave += new System.EventHandler(this.tbIteration_Leave);
            // 
            // trbIteration
            // 
            this.trbIteration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trbIteration.Location = new System.Drawing.Point(72, 3);
            this.trbIteration.Margin = new System.Windows.Forms.Padding(0);
            this.trbIteration.Maximum = 20;
            this.trbIteration.Name = "trbIteration";
            this.trbIteration.Size = new System.Drawing.Size(76, 45);
            this.trbIteration.TabIndex = 11;
            this.trbIteration.TickFrequency = 0;
            this.trbIteration.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbIteration.Value = 6;
            this.trbIteration.Scroll += new System.EventHandler(this.trbIteration_Scroll);
            // 
            // plTrys
            // 
            this.plTrys.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plTrys.Controls.Add(this.lblTrys);
            this.plTrys.Controls.Add(this.tbTrys);
            this.plTrys.Controls.Add(this.trbTrys);
            this.plTrys.Location = new System.Drawing.Point(6, 74);
            this.plTrys.Name = "plTrys";
            this.plTrys.Size = new System.Drawing.Size(198, 50);
            this.plTrys.TabIndex = 68;
            // 
            // lblTrys
            // 
            this.lblTrys.AutoSize = true;
            this.lblTrys.Location = new System.Drawing.Point(7, 20);
            this.lblTrys.Name = "lblTrys";
            this.lblTrys.Size = new System.Drawing.Size(28, 12);
            this.lblTrys.TabIndex = 8;
            this.lblTrys.Text = "Trys";
            // 
            // tbTrys
            // 
            this.tbTrys.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTrys.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbTrys.Location = new System.Drawing.Point(151, 17);
            this.tbTrys.Name = "tbTrys";
            this.tbTrys.PermitChars = null;
            this.tbTrys.Size = new System.Drawing.Size(34, 19);
            this.tbTrys.TabIndex = 12;
            this.tbTrys.Text = "200";
            this.tbTrys.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbTrys_KeyDown);
            this.tbTrys.Leave += new System.EventHandler(this.tbTrys_Leave);
            // 
            // trbTrys
            // 
            this.trbTrys.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trbTrys.Location = new System.Drawing.Point(72, 3);
            this.trbTrys.Margin = new System.Windows.Forms.Padding(0);
            this.trbTrys.Maximum = 1000;
            this.trbTrys.Name = "trbTrys";
            this.trbTrys.Size = new System.Drawing.Size(76, 45);
            this.trbTrys.TabIndex = 11;
            this.trbTrys.TickFrequency = 0;
            this.trbTrys.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbTrys.Value = 200;
            this.trbTrys.Scroll += new System.EventHandler(this.trbTrys_Scroll);
            // 
            // plNeighbours
            // 
            this.plNeighbours.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plNeighbours.Controls.Add(this.lblNeighbours);
            this.plNeighbours.Controls.Add(this.tbNeighbours);
            this.plNeighbours.Controls.Add(this.trbNeighbours);
            this.plNeighbours.Location = new System.Drawing.Point(6, 18);
            this.plNeighbours.Name = "plNeighbours";
            this.plNeighbours.Size = new System.Drawing.Size(198, 50);
            this.plNeighbours.TabIndex = 67;
            // 
            // lblNeighbours
            // 
            this.lblNeighbours.AutoSize = true;
            this.lblNeighbours.Location = new System.Drawing.Point(7, 20);
            this.lblNeighbours.Name = "lblNeighbours";
            this.lblNeighbours.Size = new System.Drawing.Size(62, 12);
            this.lblNeighbours.TabIndex = 8;
            this.lblNeighbours.Text = "Neighbours";
            // 
            // tbNeighbours
            // 
            this.tbNeighbours.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNeighbours.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbNeighbours.Location = new System.Drawing.Point(151, 17);
            this.tbNeighbours.Name = "tbNeighbours";
            this.tbNeighbours.PermitChars = null;
            this.tbNeighbours.Size = new System.Drawing.Size(34, 19);
            this.tbNeighbours.TabIndex = 12;
            this.tbNeighbours.Text = "30";
            this.tbNeighbours.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbNeighbours_KeyDown);
            this.tbNeighbours.Leave += new System.EventHandler(this.tbNeighbours_Leave);
            // 
            // trbNeighbours
            // 
            this.trbNeighbours.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trbNeighbours.Location = new System.Drawing.Point(72, 3);
            this.trbNeighbours.Margin = new System.Windows.Forms.Padding(0);
            this.trbNeighbours.Maximum = 100;
            this.trbNeighbours.Name = "trbNeighbours";
            this.trbNeighbours.Size = new System.Drawing.Size(76, 45);
            this.trbNeighbours.TabIndex = 11;
            this.trbNeighbours.TickFrequency = 0;
            this.trbNeighbours.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbNeighbours.Value = 30;
            this.trbNeighbours.Scroll += new System.EventHandler(this.trbNeighbours_Scroll);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(68, 267);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 33);
            this.btnCancel.TabIndex = 70;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(148, 267);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(74, 33);
            this.btnOK.TabIndex = 69;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // prgbarCompute
            // 
            this.prgbarCompute.Location = new System.Drawing.Point(6, 306);
            this.prgbarCompute.Name = "prgbarCompute";
            this.prgbarCompute.Size = new System.Drawing.Size(216, 23);
            this.prgbarCompute.TabIndex = 71;
            // 
            // iPictExecReplaceTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 625);
            this.Controls.Add(this.prgbarCompute);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbEraseArea);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "iPictExecReplaceTool";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PictAreaTool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.iPictExecReplaceTool_FormClosing);
            this.Load += new System.EventHandler(this.iPictExecReplaceTool_Load);
            this.gbEraseArea.ResumeLayout(false);
            this.plColor.ResumeLayout(false);
            this.plColor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbPeripherySize)).EndInit();
            this.plIteration.ResumeLayout(false);
            this.plIteration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbIteration)).EndInit();
            this.plTrys.ResumeLayout(false);
            this.plTrys.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbTrys)).EndInit();
            this.plNeighbours.ResumeLayout(false);
            this.plNeighbours.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbNeighbours)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbEraseArea;
        private System.Windows.Forms.Panel plIteration;
        private System.Windows.Forms.Label lblIteration;
        private mibeVio.iTextBox tbIteration;
        private System.Windows.Forms.TrackBar trbIteration;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel plColor;
        private System.Windows.Forms.Label lblPeripherySize;
        private mibeVio.iTextBox tbPeripherySize;
        private System.Windows.Forms.TrackBar trbPeripherySize;
        private System.Windows.Forms.Panel plNeighbours;
        private System.Windows.Forms.Label lblNeighbours;
        private mibeVio.iTextBox tbNeighbours;
        private System.Windows.Forms.TrackBar trbNeighbours;
        private System.Windows.Forms.Panel plTrys;
        private System.Windows.Forms.Label lblTrys;
        private mibeVio.iTextBox tbTrys;
        private System.Windows.Forms.TrackBar trbTrys;
        public System.Windows.Forms.ProgressBar prgbarCompute;
    }
}
