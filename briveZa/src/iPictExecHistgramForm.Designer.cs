namespace briveZa
{
    partial class iPictExecHistgramForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip ssMain;
        private System.Windows.Forms.ToolStripProgressBar pbExec;
        private System.Windows.Forms.ToolStripStatusLabel lblParcent;
        private System.Windows.Forms.MenuStrip menuMainStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmenuEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmenuCopy;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton tsbOK;
        private System.Windows.Forms.ToolStripButton tsbCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.TabControl tbcMain;
        private System.Windows.Forms.TabPage tbpInput;
        private mibeVio.iPictureBox ipbInputImage;
        private System.Windows.Forms.TabPage tbpOutput;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripComboBox tscbScale;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox picColor3;
        private System.Windows.Forms.PictureBox picColor2;
        private System.Windows.Forms.PictureBox picColor1;
        private System.Windows.Forms.SplitContainer scOutputMain;
        private System.Windows.Forms.PictureBox picColor4;
        private System.Windows.Forms.Label lblColor1;
        private System.Windows.Forms.Label lblColor4;
        private System.Windows.Forms.Label lblColor3;
        private System.Windows.Forms.Label lblColor2;
        private System.Windows.Forms.Label lblColor5;
        private System.Windows.Forms.PictureBox picColor5;
        private System.Windows.Forms.ToolStripButton tsbCopy;
        private System.Windows.Forms.PictureBox picColor1_Dummy;
        private mibeVio.iPictureBox ipbOutputImage;
        private System.Windows.Forms.ToolStripButton tsbGrayScale;
        private System.Windows.Forms.ToolStripButton tsbHistgram;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(iPictExecHistgramForm));
            this.ssMain = new System.Windows.Forms.StatusStrip();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.tscbScale = new System.Windows.Forms.ToolStripComboBox();
            this.pbExec = new System.Windows.Forms.ToolStripProgressBar();
            this.lblParcent = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuMainStrip = new System.Windows.Forms.MenuStrip();
            this.tsmenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbOK = new System.Windows.Forms.ToolStripButton();
            this.tsbCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbHistgram = new System.Windows.Forms.ToolStripButton();
            this.tsbGrayScale = new System.Windows.Forms.ToolStripButton();
            this.tbcMain = new System.Windows.Forms.TabControl();
            this.tbpInput = new System.Windows.Forms.TabPage();
            this.ipbInputImage = new mibeVio.iPictureBox();
            this.tbpOutput = new System.Windows.Forms.TabPage();
            this.ipbOutputImage = new mibeVio.iPictureBox();
            this.scOutputMain = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblColor5 = new System.Windows.Forms.Label();
            this.picColor5 = new System.Windows.Forms.PictureBox();
            this.lblColor4 = new System.Windows.Forms.Label();
            this.lblColor3 = new System.Windows.Forms.Label();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.picColor4 = new System.Windows.Forms.PictureBox();
            this.picColor3 = new System.Windows.Forms.PictureBox();
            this.picColor2 = new System.Windows.Forms.PictureBox();
            this.picColor1 = new System.Windows.Forms.PictureBox();
            this.picColor1_Dummy = new System.Windows.Forms.PictureBox();
            this.ssMain.SuspendLayout();
            this.menuMainStrip.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.tbcMain.SuspendLayout();
            this.tbpInput.SuspendLayout();
            this.tbpOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scOutputMain)).BeginInit();
            this.scOutputMain.Panel1.SuspendLayout();
            this.scOutputMain.Panel2.SuspendLayout();
            this.scOutputMain.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picColor5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor1_Dummy)).BeginInit();
            this.SuspendLayout();
            // 
            // ssMain
            // 
            this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel4,
            this.tscbScale,
            this.pbExec,
            this.lblParcent});
            this.ssMain.Location = new System.Drawing.Point(0, 636);
            this.ssMain.Name = "ssMain";
            this.ssMain.Size = new System.Drawing.Size(784, 26);
            this.ssMain.TabIndex = 0;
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
            // menuMainStrip
            // 
            this.menuMainStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmenuEdit});
            this.menuMainStrip.Location = new System.Drawing.Point(0, 0);
            this.menuMainStrip.Name = "menuMainStrip";
            this.menuMainStrip.Size = new System.Drawing.Size(784, 26);
            this.menuMainStrip.TabIndex = 7;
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
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOK,
            this.tsbCancel,
            this.toolStripSeparator1,
            this.tsbCopy,
            this.tsbHistgram,
            this.tsbGrayScale});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(784, 25);
            this.toolStrip2.TabIndex = 8;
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
            // tsbHistgram
            // 
            this.tsbHistgram.Checked = true;
            this.tsbHistgram.CheckOnClick = true;
            this.tsbHistgram.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbHistgram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbHistgram.Image = ((System.Drawing.Image)(resources.GetObject("tsbHistgram.Image")));
            this.tsbHistgram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHistgram.Name = "tsbHistgram";
            this.tsbHistgram.Size = new System.Drawing.Size(66, 22);
            this.tsbHistgram.Text = "Histgram";
            this.tsbHistgram.Click += new System.EventHandler(this.tsbHistgram_Click);
            // 
            // tsbGrayScale
            // 
            this.tsbGrayScale.CheckOnClick = true;
            this.tsbGrayScale.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbGrayScale.Image = ((System.Drawing.Image)(resources.GetObject("tsbGrayScale.Image")));
            this.tsbGrayScale.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGrayScale.Name = "tsbGrayScale";
            this.tsbGrayScale.Size = new System.Drawing.Size(71, 22);
            this.tsbGrayScale.Text = "GrayScale";
            this.tsbGrayScale.Click += new System.EventHandler(this.tsbGrayScale_Click);
            // 
            // tbcMain
            // 
            this.tbcMain.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tbcMain.Controls.Add(this.tbpInput);
            this.tbcMain.Controls.Add(this.tbpOutput);
            this.tbcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcMain.Location = new System.Drawing.Point(0, 0);
            this.tbcMain.Multiline = true;
            this.tbcMain.Name = "tbcMain";
            this.tbcMain.SelectedIndex = 0;
            this.tbcMain.Size = new System.Drawing.Size(610, 611);
            this.tbcMain.TabIndex = 9;
            // 
            // tbpInput
            // 
            this.tbpInput.Controls.Add(this.ipbInputImage);
            this.tbpInput.Location = new System.Drawing.Point(4, 4);
            this.tbpInput.Name = "tbpInput";
            this.tbpInput.Padding = new System.Windows.Forms.Padding(3);
            this.tbpInput.Size = new System.Drawing.Size(602, 585);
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
            this.ipbInputImage.SelectType = iUtility.iEnum.SelectType.Arrow;
            this.ipbInputImage.Size = new System.Drawing.Size(596, 579);
            this.ipbInputImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            this.ipbInputImage.TabIndex = 0;
            this.ipbInputImage.ZoomMode = mibeVio.iPictureBox.EmZoomMode.Normal;
            // 
            // tbpOutput
            // 
            this.tbpOutput.Controls.Add(this.ipbOutputImage);
            this.tbpOutput.Location = new System.Drawing.Point(4, 4);
            this.tbpOutput.Name = "tbpOutput";
            this.tbpOutput.Padding = new System.Windows.Forms.Padding(3);
            this.tbpOutput.Size = new System.Drawing.Size(602, 585);
            this.tbpOutput.TabIndex = 2;
            this.tbpOutput.Text = "OutputImage";
            this.tbpOutput.UseVisualStyleBackColor = true;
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
            this.ipbOutputImage.Size = new System.Drawing.Size(596, 579);
            this.ipbOutputImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            this.ipbOutputImage.TabIndex = 1;
            this.ipbOutputImage.ZoomMode = mibeVio.iPictureBox.EmZoomMode.Normal;
            // 
            // scOutputMain
            // 
            this.scOutputMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scOutputMain.Location = new System.Drawing.Point(0, 25);
            this.scOutputMain.Name = "scOutputMain";
            // 
            // scOutputMain.Panel1
            // 
            this.scOutputMain.Panel1.Controls.Add(this.panel1);
            // 
            // scOutputMain.Panel2
            // 
            this.scOutputMain.Panel2.Controls.Add(this.tbcMain);
            this.scOutputMain.Size = new System.Drawing.Size(784, 611);
            this.scOutputMain.SplitterDistance = 170;
            this.scOutputMain.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.lblColor5);
            this.panel1.Controls.Add(this.picColor5);
            this.panel1.Controls.Add(this.lblColor4);
            this.panel1.Controls.Add(this.lblColor3);
            this.panel1.Controls.Add(this.lblColor2);
            this.panel1.Controls.Add(this.lblColor1);
            this.panel1.Controls.Add(this.picColor4);
            this.panel1.Controls.Add(this.picColor3);
            this.panel1.Controls.Add(this.picColor2);
            this.panel1.Controls.Add(this.picColor1);
            this.panel1.Controls.Add(this.picColor1_Dummy);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(170, 611);
            this.panel1.TabIndex = 1;
            // 
            // lblColor5
            // 
            this.lblColor5.Location = new System.Drawing.Point(19, 407);
            this.lblColor5.Name = "lblColor5";
            this.lblColor5.Size = new System.Drawing.Size(100, 12);
            this.lblColor5.TabIndex = 9;
            this.lblColor5.Text = "KeyPlate";
            this.lblColor5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picColor5
            // 
            this.picColor5.Location = new System.Drawing.Point(19, 422);
            this.picColor5.Name = "picColor5";
            this.picColor5.Size = new System.Drawing.Size(100, 70);
            this.picColor5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picColor5.TabIndex = 8;
            this.picColor5.TabStop = false;
            this.picColor5.Click += new System.EventHandler(this.picColor5_Click);
            // 
            // lblColor4
            // 
            this.lblColor4.Location = new System.Drawing.Point(19, 307);
            this.lblColor4.Name = "lblColor4";
            this.lblColor4.Size = new System.Drawing.Size(100, 12);
            this.lblColor4.TabIndex = 7;
            this.lblColor4.Text = "Yellow";
            this.lblColor4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblColor3
            // 
            this.lblColor3.Location = new System.Drawing.Point(19, 207);
            this.lblColor3.Name = "lblColor3";
            this.lblColor3.Size = new System.Drawing.Size(100, 12);
            this.lblColor3.TabIndex = 6;
            this.lblColor3.Text = "Magenta";
            this.lblColor3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblColor2
            // 
            this.lblColor2.Location = new System.Drawing.Point(19, 105);
            this.lblColor2.Name = "lblColor2";
            this.lblColor2.Size = new System.Drawing.Size(100, 14);
            this.lblColor2.TabIndex = 5;
            this.lblColor2.Text = "Cyan";
            this.lblColor2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblColor1
            // 
            this.lblColor1.Location = new System.Drawing.Point(19, 7);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(100, 12);
            this.lblColor1.TabIndex = 4;
            this.lblColor1.Text = "CMYK";
            this.lblColor1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picColor4
            // 
            this.picColor4.Location = new System.Drawing.Point(19, 322);
            this.picColor4.Name = "picColor4";
            this.picColor4.Size = new System.Drawing.Size(100, 70);
            this.picColor4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picColor4.TabIndex = 3;
            this.picColor4.TabStop = false;
            this.picColor4.Click += new System.EventHandler(this.picColor4_Click);
            // 
            // picColor3
            // 
            this.picColor3.Location = new System.Drawing.Point(19, 222);
            this.picColor3.Name = "picColor3";
            this.picColor3.Size = new System.Drawing.Size(100, 70);
            this.picColor3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picColor3.TabIndex = 2;
            this.picColor3.TabStop = false;
            this.picColor3.Click += new System.EventHandler(this.picColor3_Click);
            // 
            // picColor2
            // 
            this.picColor2.Location = new System.Drawing.Point(19, 122);
            this.picColor2.Name = "picColor2";
            this.picColor2.Size = new System.Drawing.Size(100, 70);
            this.picColor2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picColor2.TabIndex = 1;
            this.picColor2.TabStop = false;
            this.picColor2.Click += new System.EventHandler(this.picColor2_Click);
            // 
            // picColor1
            // 
            this.picColor1.Location = new System.Drawing.Point(19, 22);
            this.picColor1.Name = "picColor1";
            this.picColor1.Size = new System.Drawing.Size(100, 70);
            this.picColor1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picColor1.TabIndex = 0;
            this.picColor1.TabStop = false;
            this.picColor1.Click += new System.EventHandler(this.picColor1_Click);
            // 
            // picColor1_Dummy
            // 
            this.picColor1_Dummy.Location = new System.Drawing.Point(39, 498);
            this.picColor1_Dummy.Name = "picColor1_Dummy";
            this.picColor1_Dummy.Size = new System.Drawing.Size(102, 72);
            this.picColor1_Dummy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picColor1_Dummy.TabIndex = 17;
            this.picColor1_Dummy.TabStop = false;
            // 
            // iPictExecHistgramForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 662);
            this.Controls.Add(this.scOutputMain);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.ssMain);
            this.Controls.Add(this.menuMainStrip);
            this.MainMenuStrip = this.menuMainStrip;
            this.MinimumSize = new System.Drawing.Size(480, 320);
            this.Name = "iPictExecHistgramForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "カラー";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.iPictExecColorForm_FormClosing);
            this.Load += new System.EventHandler(this.iPictExecColorForm_Load);
            this.Resize += new System.EventHandler(this.iPictExecColorForm_Resize);
            this.ssMain.ResumeLayout(false);
            this.ssMain.PerformLayout();
            this.menuMainStrip.ResumeLayout(false);
            this.menuMainStrip.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tbcMain.ResumeLayout(false);
            this.tbpInput.ResumeLayout(false);
            this.tbpOutput.ResumeLayout(false);
            this.scOutputMain.Panel1.ResumeLayout(false);
            this.scOutputMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scOutputMain)).EndInit();
            this.scOutputMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picColor5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor1_Dummy)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
