using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using mibeVio;

namespace briveZa
{
	partial class iPictBorderForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer	components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(iPictBorderForm));
			this.ssMain = new System.Windows.Forms.StatusStrip();
			this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
			this.tscbScale = new System.Windows.Forms.ToolStripComboBox();
			this.pbExec = new System.Windows.Forms.ToolStripProgressBar();
			this.lblParcent = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.tsbOK = new System.Windows.Forms.ToolStripButton();
			this.tsbCancel = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbCopy = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.ipbOutputImage = new mibeVio.iPictureBox();
			this.tbcMain = new System.Windows.Forms.TabControl();
			this.tbpInput = new System.Windows.Forms.TabPage();
			this.ipbInputImage = new mibeVio.iPictureBox();
			this.tbpOutput = new System.Windows.Forms.TabPage();
			this.menuMainStrip = new System.Windows.Forms.MenuStrip();
			this.tsmenuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmenuCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.ssMain.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.tbcMain.SuspendLayout();
			this.tbpInput.SuspendLayout();
			this.tbpOutput.SuspendLayout();
			this.menuMainStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// ssMain
			// 
			this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel4,
            this.tscbScale,
            this.pbExec,
            this.lblParcent});
			this.ssMain.Location = new System.Drawing.Point(0, 536);
			this.ssMain.Name = "ssMain";
			this.ssMain.Size = new System.Drawing.Size(784, 26);
			this.ssMain.TabIndex = 1;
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
			this.tscbScale.SelectedIndexChanged += new System.EventHandler(this.tscbScale_SelectedIndexChanged);
			this.tscbScale.Leave += new System.EventHandler(this.tscbScale_Leave);
			this.tscbScale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tscbScale_KeyDown);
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
			// toolStrip2
			// 
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOK,
            this.tsbCancel,
            this.toolStripSeparator1,
            this.tsbCopy,
            this.toolStripLabel1});
			this.toolStrip2.Location = new System.Drawing.Point(0, 26);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(784, 25);
			this.toolStrip2.TabIndex = 11;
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
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(0, 22);
			// 
			// ipbOutputImage
			// 
			this.ipbOutputImage.BackColor = System.Drawing.Color.AliceBlue;
			this.ipbOutputImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ipbOutputImage.GrayScaleBtn = false;
			this.ipbOutputImage.Histgram = false;
			this.ipbOutputImage.Image = null;
			this.ipbOutputImage.ImageScale = 1;
			this.ipbOutputImage.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			this.ipbOutputImage.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.ipbOutputImage.Location = new System.Drawing.Point(3, 3);
			this.ipbOutputImage.Name = "ipbOutputImage";
			this.ipbOutputImage.OneImage = false;
			this.ipbOutputImage.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
			this.ipbOutputImage.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(255)))));
			this.ipbOutputImage.SelectType = iUtility.iEnum.SelectType.Squere;
			this.ipbOutputImage.Size = new System.Drawing.Size(770, 453);
			this.ipbOutputImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
			this.ipbOutputImage.TabIndex = 2;
			this.ipbOutputImage.ZoomMode = mibeVio.iPictureBox.EmZoomMode.Normal;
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
			this.tbcMain.Size = new System.Drawing.Size(784, 485);
			this.tbcMain.TabIndex = 10;
			this.tbcMain.SelectedIndexChanged += new System.EventHandler(this.tbcMain_SelectedIndexChanged);
			// 
			// tbpInput
			// 
			this.tbpInput.Controls.Add(this.ipbInputImage);
			this.tbpInput.Location = new System.Drawing.Point(4, 4);
			this.tbpInput.Name = "tbpInput";
			this.tbpInput.Padding = new System.Windows.Forms.Padding(3);
			this.tbpInput.Size = new System.Drawing.Size(776, 459);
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
			this.ipbInputImage.ImageScale = 1;
			this.ipbInputImage.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			this.ipbInputImage.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.ipbInputImage.Location = new System.Drawing.Point(3, 3);
			this.ipbInputImage.Name = "ipbInputImage";
			this.ipbInputImage.OneImage = false;
			this.ipbInputImage.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
			this.ipbInputImage.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(255)))));
			this.ipbInputImage.SelectType = iUtility.iEnum.SelectType.Squere;
			this.ipbInputImage.Size = new System.Drawing.Size(770, 453);
			this.ipbInputImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
			this.ipbInputImage.TabIndex = 3;
			this.ipbInputImage.ZoomMode = mibeVio.iPictureBox.EmZoomMode.Normal;
			// 
			// tbpOutput
			// 
			this.tbpOutput.Controls.Add(this.ipbOutputImage);
			this.tbpOutput.Location = new System.Drawing.Point(4, 4);
			this.tbpOutput.Name = "tbpOutput";
			this.tbpOutput.Padding = new System.Windows.Forms.Padding(3);
			this.tbpOutput.Size = new System.Drawing.Size(776, 459);
			this.tbpOutput.TabIndex = 2;
			this.tbpOutput.Text = "OutputImage";
			this.tbpOutput.UseVisualStyleBackColor = true;
			// 
			// menuMainStrip
			// 
			this.menuMainStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmenuEdit});
			this.menuMainStrip.Location = new System.Drawing.Point(0, 0);
			this.menuMainStrip.Name = "menuMainStrip";
			this.menuMainStrip.Size = new System.Drawing.Size(784, 26);
			this.menuMainStrip.TabIndex = 12;
			this.menuMainStrip.Visible = false;
			// 
			// tsmenuEdit
			// 
			this.tsmenuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmenuCopy});
			this.tsmenuEdit.Name = "tsmenuEdit";
			this.tsmenuEdit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Alt)));
			this.tsmenuEdit.Size = new System.Drawing.Size(61, 22);
			this.tsmenuEdit.Text = "編集(&E)";
			// 
			// tsmenuCopy
			// 
			this.tsmenuCopy.Name = "tsmenuCopy";
			this.tsmenuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
			this.tsmenuCopy.Size = new System.Drawing.Size(273, 22);
			this.tsmenuCopy.Text = "クリップボードにコピー(&C)";
			this.tsmenuCopy.Click += new System.EventHandler(this.tsmenuCopy_Click);
			// 
			// iPictBorderForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 562);
			this.Controls.Add(this.tbcMain);
			this.Controls.Add(this.toolStrip2);
			this.Controls.Add(this.ssMain);
			this.Controls.Add(this.menuMainStrip);
			this.Name = "iPictBorderForm";
			this.Text = "iPictBorderForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.iPictBorderForm_FormClosing);
			this.Load += new System.EventHandler(this.iPictBorderForm_Load);
			this.Move += new System.EventHandler(this.iPictBorderForm_Move);
			this.Resize += new System.EventHandler(this.iPictBorderForm_Resize);
			this.ssMain.ResumeLayout(false);
			this.ssMain.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.tbcMain.ResumeLayout(false);
			this.tbpInput.ResumeLayout(false);
			this.tbpOutput.ResumeLayout(false);
			this.menuMainStrip.ResumeLayout(false);
			this.menuMainStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.StatusStrip				ssMain;
		private ToolStripLabel toolStripLabel4;
		private ToolStripComboBox tscbScale;
		private iPictureBox				ipbOutputImage;
		public System.Windows.Forms.TabControl tbcMain;
		private TabPage tbpInput;
		private TabPage tbpOutput;
		private iPictureBox				ipbInputImage;
		private ToolStrip toolStrip2;
		private ToolStripButton tsbOK;
		private ToolStripButton tsbCancel;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton tsbCopy;
		private ToolStripLabel toolStripLabel1;
		private MenuStrip menuMainStrip;
		private ToolStripMenuItem tsmenuEdit;
		private ToolStripMenuItem tsmenuCopy;
		private ToolStripProgressBar pbExec;
		private ToolStripStatusLabel lblParcent;
	} // partial class iPictBorderForm : Form
} // namespace briveZa
