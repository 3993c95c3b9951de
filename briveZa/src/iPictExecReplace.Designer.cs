namespace briveZa
{
	partial class iPictExecReplace
	{
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.tsbOK = new System.Windows.Forms.ToolStripButton();
			this.tsbCancel = new System.Windows.Forms.ToolStripButton();
			this.tbcMain = new System.Windows.Forms.TabControl();
			this.tbpInput = new System.Windows.Forms.TabPage();
			this.ipbInputImage = new mibeVio.iPictureBox();
			this.tbpOutput = new System.Windows.Forms.TabPage();
			this.ipbImage = new mibeVio.iPictureBox();
			this.toolStrip2.SuspendLayout();
			this.tbcMain.SuspendLayout();
			this.tbpInput.SuspendLayout();
			this.tbpOutput.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip2
			// 
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbOK,
			this.tsbCancel});
			this.toolStrip2.Location = new System.Drawing.Point(0, 0);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(841, 25);
			this.toolStrip2.TabIndex = 9;
			// 
			// tsbOK
			// 
			this.tsbOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbOK.Name = "tsbOK";
			this.tsbOK.Size = new System.Drawing.Size(29, 22);
			this.tsbOK.Text = "OK";
			this.tsbOK.Click += new System.EventHandler(this.tsbOK_Click);
			// 
			// tsbCancel
			// 
			this.tsbCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbCancel.Name = "tsbCancel";
			this.tsbCancel.Size = new System.Drawing.Size(50, 22);
			this.tsbCancel.Text = "Cancel";
			this.tsbCancel.Click += new System.EventHandler(this.tsbCancel_Click);
			// 
			// tbcMain
			// 
			this.tbcMain.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tbcMain.Controls.Add(this.tbpInput);
			this.tbcMain.Controls.Add(this.tbpOutput);
			this.tbcMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbcMain.Location = new System.Drawing.Point(0, 25);
			this.tbcMain.Name = "tbcMain";
			this.tbcMain.SelectedIndex = 0;
			this.tbcMain.Size = new System.Drawing.Size(841, 546);
			this.tbcMain.TabIndex = 11;
			// 
			// tbpInput
			// 
			this.tbpInput.Controls.Add(this.ipbInputImage);
			this.tbpInput.Name = "tbpInput";
			this.tbpInput.Padding = new System.Windows.Forms.Padding(3);
			this.tbpInput.Text = "InputImage";
			this.tbpInput.UseVisualStyleBackColor = true;
			// 
			// ipbInputImage
			// 
			this.ipbInputImage.BackColor = System.Drawing.Color.AliceBlue;
			this.ipbInputImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ipbInputImage.Name = "ipbInputImage";
			this.ipbInputImage.TabIndex = 0;
			// 
			// tbpOutput
			// 
			this.tbpOutput.Controls.Add(this.ipbImage);
			this.tbpOutput.Name = "tbpOutput";
			this.tbpOutput.Padding = new System.Windows.Forms.Padding(3);
			this.tbpOutput.Text = "OutputImage";
			this.tbpOutput.UseVisualStyleBackColor = true;
			// 
			// ipbImage
			// 
			this.ipbImage.BackColor = System.Drawing.Color.AliceBlue;
			this.ipbImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ipbImage.Name = "ipbImage";
			this.ipbImage.TabIndex = 0;
			// 
			// iPictExecReplace
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(841, 571);
			this.Controls.Add(this.tbcMain);
			this.Controls.Add(this.toolStrip2);
			this.Name = "iPictExecReplace";
			this.Text = "置き換え";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.iPictExecReplace_FormClosing);
			this.Load += new System.EventHandler(this.iPictExecReplace_Load);
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.tbcMain.ResumeLayout(false);
			this.tbpInput.ResumeLayout(false);
			this.tbpOutput.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.ToolStrip toolStrip2;
		private System.Windows.Forms.ToolStripButton tsbOK;
		private System.Windows.Forms.ToolStripButton tsbCancel;
		private System.Windows.Forms.TabControl tbcMain;
		private System.Windows.Forms.TabPage tbpInput;
		private mibeVio.iPictureBox ipbInputImage;
		private System.Windows.Forms.TabPage tbpOutput;
		private mibeVio.iPictureBox ipbImage;
	}
}
