namespace briveZa
{
	partial class iPictExecChangeLayerForm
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
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(iPictExecChangeLayerForm));
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.tsbOK = new System.Windows.Forms.ToolStripButton();
			this.tsbCancel = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbCopy = new System.Windows.Forms.ToolStripButton();
			this.ssMain = new System.Windows.Forms.StatusStrip();
			this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
			this.tscbScale = new System.Windows.Forms.ToolStripComboBox();
			this.pbExec = new System.Windows.Forms.ToolStripProgressBar();
			this.lblParcent = new System.Windows.Forms.ToolStripStatusLabel();
			this.tbcMain = new System.Windows.Forms.TabControl();
			this.tbpInput = new System.Windows.Forms.TabPage();
			this.ipbInputImage = new mibeVio.iPictureBox();
			this.tbpOutput = new System.Windows.Forms.TabPage();
			this.ipbImage = new mibeVio.iPictureBox();
			this.menuMainStrip = new System.Windows.Forms.MenuStrip();
			this.tsmenuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmenuCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip2.SuspendLayout();
			this.ssMain.SuspendLayout();
			this.tbcMain.SuspendLayout();
			this.tbpInput.SuspendLayout();
			this.tbpOutput.SuspendLayout();
			this.menuMainStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip2
			// 
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbOK,
			this.tsbCancel,
			this.toolStripSeparator1,
			this.tsbCopy});
			this.toolStrip2.Location = new System.Drawing.Point(0, 26);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(841, 25);
			this.toolStrip2.TabIndex = 9;
			this.toolStrip2.Text = "toolStrip2";
			// 
			// tsbOK
			// 
			this.tsbOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbOK.Image = ((System.Drawing.Image)(resources.GetObject("tsbOK.Image")));
			this.tsbOK.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbOK.Name = "tsbOK";
			this.tsbOK.Size = new System.Drawing.Size(29, 22);
			this.tsbOK.Text = "OK";
			this.tsbOK.Click += new System.EventHandler(this.tsbOK_Click);
			// 
			// tsbCancel
			// 
			this.tsbCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbCancel.Image = ((System.Drawing.Image)(resources.GetObject("tsbCancel.Image")));
			this.tsbCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbCancel.Name = "tsbCancel";
			this.tsbCancel.Size = new System.Drawing.Size(50, 22);
			this.tsbCancel.Text = "Cancel";
			this.tsbCancel.Click += new System.EventHandler(this.tsbCancel_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbCopy
			// 
			this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsbCopy.Image")));
			this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbCopy.Name = "tsbCopy";
			this.tsbCopy.Size = new System.Drawing.Size(41, 22);
			this.tsbCopy.Text = "Copy";
			this.tsbCopy.Click += new System.EventHandler(this.tsbCopy_Click);
			// 
			// ssMain
			// 
			this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripLabel4,
			this.tscbScale,
			this.pbExec,
			this.lblParcent});
			this.ssMain.Location = new System.Drawing.Point(0, 545);
			this.ssMain.Name = "ssMain";
			this.ssMain.Size = new System.Drawing.Size(841, 26);
			this.ssMain.TabIndex = 10;
			this.ssMain.Text = "statusStrip1";
			// 
			// toolStripLabel4
			// 
			this.toolStripLabel4.Name = "toolStripLabel4";
			this.toolStripLabel4.Size = new System.Drawing.Size(44, 24);
			this.toolStripLabel4.Text = "拡縮率";
			// 
			// tscbScale
			// 
			this.tscbScale.DropDownWidth = 75;
			this.tscbScale.Items.AddRange(new object[] {
			"2400%",
			"1200%",
			"1000%",
			"800%",
			"600%",
			"500%",
			"400%",
			"300%",
			"200%",
			"100%",
			"80%",
			"60%",
			"50%",
			"40%",
			"30%",
			"20%",
			"10%",
			"5%",
			"Fit"});
			this.tscbScale.Name = "tscbScale";
			this.tscbScale.Size = new System.Drawing.Size(75, 26);
			this.tscbScale.ToolTipText = "拡縮率";
			// 
			// pbExec
			// 
			this.pbExec.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.pbExec.Name = "pbExec";
			this.pbExec.Size = new System.Drawing.Size(200, 20);
			this.pbExec.Value = 50;
			this.pbExec.Visible = false;
			// 
			// lblParcent
			// 
			this.lblParcent.Name = "lblParcent";
			this.lblParcent.Size = new System.Drawing.Size(27, 21);
			this.lblParcent.Text = "0%";
			this.lblParcent.Visible = false;
			// 
			// tbcMain
			// 
			this.tbcMain.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tbcMain.Controls.Add(this.tbpInput);
			this.tbcMain.Controls.Add(this.tbpOutput);
			this.tbcMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbcMain.Location = new System.Drawing.Point(0, 51);
			this.tbcMain.Multiline = true;
			this.tbcMain.Name = "tbcMain";
			this.tbcMain.SelectedIndex = 0;
			this.tbcMain.Size = new System.Drawing.Size(841, 494);
			this.tbcMain.TabIndex = 11;
			// 
			// tbpInput
			// 
			this.tbpInput.Controls.Add(this.ipbInputImage);
			this.tbpInput.Location = new System.Drawing.Point(4, 4);
			this.tbpInput.Name = "tbpInput";
			this.tbpInput.Padding = new System.Windows.Forms.Padding(3);
			this.tbpInput.Size = new System.Drawing.Size(833, 468);
			this.tbpInput.TabIndex = 0;
			this.tbpInput.Text = "InputImage";
			this.tbpInput.UseVisualStyleBackColor = true;
			// 
			// ipbInputImage
			// 
			this.ipbInputImage.BackColor = System.Drawing.Color.AliceBlue;
			this.ipbInputImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ipbInputImage.GrayScaleBtn = false;
			this.ipbInputImage.Histgram = false;
			this.ipbInputImage.Image = null;
			this.ipbInputImage.ImageScale = 1D;
			this.ipbInputImage.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			this.ipbInputImage.LineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			this.ipbInputImage.Location = new System.Drawing.Point(3, 3);
			this.ipbInputImage.Name = "ipbInputImage";
			this.ipbInputImage.OneImage = false;
			this.ipbInputImage.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
			this.ipbInputImage.SelectColor = System.Drawing.Color.FromArgb(128, 100, 100, 255);
			this.ipbInputImage.SelectType = default(iUtility.iEnum.SelectType);
			this.ipbInputImage.Size = new System.Drawing.Size(827, 462);
			this.ipbInputImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
			this.ipbInputImage.TabIndex = 0;
			this.ipbInputImage.ZoomMode = default(mibeVio.iPictureBox.EmZoomMode);
			// 
			// tbpOutput
			// 
			this.tbpOutput.Controls.Add(this.ipbImage);
			this.tbpOutput.Location = new System.Drawing.Point(4, 4);
			this.tbpOutput.Name = "tbpOutput";
			this.tbpOutput.Padding = new System.Windows.Forms.Padding(3);
			this.tbpOutput.Size = new System.Drawing.Size(833, 494);
			this.tbpOutput.TabIndex = 2;
			this.tbpOutput.Text = "OutputImage";
			this.tbpOutput.UseVisualStyleBackColor = true;
			// 
			// ipbImage
			// 
			this.ipbImage.BackColor = System.Drawing.Color.AliceBlue;
			this.ipbImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ipbImage.GrayScaleBtn = false;
			this.ipbImage.Histgram = false;
			this.ipbImage.Image = null;
			this.ipbImage.ImageScale = 1D;
			this.ipbImage.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			this.ipbImage.LineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			this.ipbImage.Location = new System.Drawing.Point(3, 3);
			this.ipbImage.Name = "ipbImage";
			this.ipbImage.OneImage = false;
			this.ipbImage.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
			this.ipbImage.SelectColor = System.Drawing.Color.FromArgb(128, 100, 100, 255);
			this.ipbImage.SelectType = default(iUtility.iEnum.SelectType);
			this.ipbImage.Size = new System.Drawing.Size(827, 488);
			this.ipbImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
			this.ipbImage.TabIndex = 0;
			this.ipbImage.ZoomMode = default(mibeVio.iPictureBox.EmZoomMode);
			// 
			// menuMainStrip
			// 
			this.menuMainStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmenuEdit});
			this.menuMainStrip.Location = new System.Drawing.Point(0, 0);
			this.menuMainStrip.Name = "menuMainStrip";
			this.menuMainStrip.Size = new System.Drawing.Size(841, 26);
			this.menuMainStrip.TabIndex = 12;
			this.menuMainStrip.Visible = false;
			// 
			// tsmenuEdit
			// 
			this.tsmenuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmenuCopy});
			this.tsmenuEdit.Name = "tsmenuEdit";
			this.tsmenuEdit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.E)));
			this.tsmenuEdit.Size = new System.Drawing.Size(61, 22);
			this.tsmenuEdit.Text = "編集(&E)";
			// 
			// tsmenuCopy
			// 
			this.tsmenuCopy.Name = "tsmenuCopy";
			this.tsmenuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.tsmenuCopy.Size = new System.Drawing.Size(273, 22);
			this.tsmenuCopy.Text = "クリップボードにコピー(&C)";
			this.tsmenuCopy.Click += new System.EventHandler(this.tsmenuCopy_Click);
			// 
			// iPictExecChangeLayerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(841, 571);
			this.Controls.Add(this.tbcMain);
			this.Controls.Add(this.ssMain);
			this.Controls.Add(this.toolStrip2);
			this.Controls.Add(this.menuMainStrip);
			this.Name = "iPictExecChangeLayerForm";
			this.Text = "iPictExecChangeLayerForm";
			this.Load += new System.EventHandler(this.iPictExecChangeLayerForm_Load);
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.ssMain.ResumeLayout(false);
			this.ssMain.PerformLayout();
			this.tbcMain.ResumeLayout(false);
			this.tbpInput.ResumeLayout(false);
			this.tbpOutput.ResumeLayout(false);
			this.menuMainStrip.ResumeLayout(false);
			this.menuMainStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ToolStrip toolStrip2;
		private System.Windows.Forms.ToolStripButton tsbOK;
		private System.Windows.Forms.ToolStripButton tsbCancel;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton tsbCopy;
		private System.Windows.Forms.StatusStrip ssMain;
		private System.Windows.Forms.ToolStripLabel toolStripLabel4;
		private System.Windows.Forms.ToolStripComboBox tscbScale;
		private System.Windows.Forms.ToolStripProgressBar pbExec;
		private System.Windows.Forms.ToolStripStatusLabel lblParcent;
		public System.Windows.Forms.TabControl tbcMain;
		private System.Windows.Forms.TabPage tbpInput;
		private mibeVio.iPictureBox ipbInputImage;
		private System.Windows.Forms.TabPage tbpOutput;
		private mibeVio.iPictureBox ipbImage;
		private System.Windows.Forms.MenuStrip menuMainStrip;
		private System.Windows.Forms.ToolStripMenuItem tsmenuEdit;
		private System.Windows.Forms.ToolStripMenuItem tsmenuCopy;
	}
}
