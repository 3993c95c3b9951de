namespace briveZa
{
	partial class iPictExecForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(iPictExecForm));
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
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbUndo = new System.Windows.Forms.ToolStripButton();
			this.tsbRedo = new System.Windows.Forms.ToolStripButton();
			this.tsbWhite = new System.Windows.Forms.ToolStripButton();
			this.tsbBlack = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbSquere = new System.Windows.Forms.ToolStripButton();
			this.tsbCircle = new System.Windows.Forms.ToolStripButton();
			this.tsbLariat = new System.Windows.Forms.ToolStripButton();
			this.tsbPolygon = new System.Windows.Forms.ToolStripButton();
			this.tsbPen = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.tsbPenSize = new System.Windows.Forms.ToolStripComboBox();
			this.tbcMain = new System.Windows.Forms.TabControl();
			this.tbpInput = new System.Windows.Forms.TabPage();
			this.ipbInputImage = new mibeVio.iPictureBox();
			this.tbpOutput = new System.Windows.Forms.TabPage();
			this.ipbOutputImage = new mibeVio.iPictureBox();
			this.tbpBinary = new System.Windows.Forms.TabPage();
			this.ipbBinaryImage = new mibeVio.iPictureBox();
			this.ipbBinaryOriginal = new mibeVio.iPictureBox();
			this.ssMain.SuspendLayout();
			this.menuMainStrip.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.tbcMain.SuspendLayout();
			this.tbpInput.SuspendLayout();
			this.tbpOutput.SuspendLayout();
			this.tbpBinary.SuspendLayout();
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
            this.toolStripSeparator2,
            this.tsbUndo,
            this.tsbRedo,
            this.tsbWhite,
            this.tsbBlack,
            this.toolStripSeparator3,
            this.tsbSquere,
            this.tsbCircle,
            this.tsbLariat,
            this.tsbPolygon,
            this.tsbPen,
            this.toolStripLabel1,
            this.tsbPenSize});
			this.toolStrip2.Location = new System.Drawing.Point(0, 0);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(784, 26);
			this.toolStrip2.TabIndex = 8;
			this.toolStrip2.Text = "toolStrip2";
			// 
			// tsbOK
			// 
			this.tsbOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbOK.Image = ((System.Drawing.Image)(resources.GetObject("tsbOK.Image")));
			this.tsbOK.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbOK.Name = "tsbOK";
			this.tsbOK.Size = new System.Drawing.Size(29, 23);
			this.tsbOK.Text = "OK";
			this.tsbOK.Click += new System.EventHandler(this.tsbOK_Click);
			// 
			// tsbCancel
			// 
			this.tsbCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbCancel.Image = ((System.Drawing.Image)(resources.GetObject("tsbCancel.Image")));
			this.tsbCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbCancel.Name = "tsbCancel";
			this.tsbCancel.Size = new System.Drawing.Size(50, 23);
			this.tsbCancel.Text = "Cancel";
			this.tsbCancel.Click += new System.EventHandler(this.tsbCancel_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 26);
			// 
			// tsbCopy
			// 
			this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsbCopy.Image")));
			this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbCopy.Name = "tsbCopy";
			this.tsbCopy.Size = new System.Drawing.Size(41, 23);
			this.tsbCopy.Text = "Copy";
			this.tsbCopy.Click += new System.EventHandler(this.tsbCopy_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 26);
			// 
			// tsbUndo
			// 
			this.tsbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbUndo.Image = ((System.Drawing.Image)(resources.GetObject("tsbUndo.Image")));
			this.tsbUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbUndo.Name = "tsbUndo";
			this.tsbUndo.Size = new System.Drawing.Size(23, 23);
			this.tsbUndo.Text = "toolStripButton1";
			this.tsbUndo.ToolTipText = "戻る";
			this.tsbUndo.Click += new System.EventHandler(this.tsbUndo_Click);
			// 
			// tsbRedo
			// 
			this.tsbRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbRedo.Image = ((System.Drawing.Image)(resources.GetObject("tsbRedo.Image")));
			this.tsbRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbRedo.Name = "tsbRedo";
			this.tsbRedo.Size = new System.Drawing.Size(23, 23);
			this.tsbRedo.Text = "toolStripButton2";
			this.tsbRedo.ToolTipText = "進む";
			this.tsbRedo.Click += new System.EventHandler(this.tsbRedo_Click);
			// 
			// tsbWhite
			// 
			this.tsbWhite.CheckOnClick = true;
			this.tsbWhite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbWhite.Image = ((System.Drawing.Image)(resources.GetObject("tsbWhite.Image")));
			this.tsbWhite.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbWhite.Name = "tsbWhite";
			this.tsbWhite.Size = new System.Drawing.Size(24, 23);
			this.tsbWhite.Text = "白";
			this.tsbWhite.Click += new System.EventHandler(this.tsbWhite_Click);
			// 
			// tsbBlack
			// 
			this.tsbBlack.CheckOnClick = true;
			this.tsbBlack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbBlack.Image = ((System.Drawing.Image)(resources.GetObject("tsbBlack.Image")));
			this.tsbBlack.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbBlack.Name = "tsbBlack";
			this.tsbBlack.Size = new System.Drawing.Size(24, 23);
			this.tsbBlack.Text = "黒";
			this.tsbBlack.Click += new System.EventHandler(this.tsbBlack_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 26);
			// 
			// tsbSquere
			// 
			this.tsbSquere.CheckOnClick = true;
			this.tsbSquere.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbSquere.Image = ((System.Drawing.Image)(resources.GetObject("tsbSquere.Image")));
			this.tsbSquere.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSquere.Name = "tsbSquere";
			this.tsbSquere.Size = new System.Drawing.Size(24, 23);
			this.tsbSquere.Text = "□";
			this.tsbSquere.Click += new System.EventHandler(this.tsbSquere_Click);
			// 
			// tsbCircle
			// 
			this.tsbCircle.CheckOnClick = true;
			this.tsbCircle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbCircle.Image = ((System.Drawing.Image)(resources.GetObject("tsbCircle.Image")));
			this.tsbCircle.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbCircle.Name = "tsbCircle";
			this.tsbCircle.Size = new System.Drawing.Size(24, 23);
			this.tsbCircle.Text = "○";
			this.tsbCircle.Click += new System.EventHandler(this.tsbCircle_Click);
			// 
			// tsbLariat
			// 
			this.tsbLariat.CheckOnClick = true;
			this.tsbLariat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbLariat.Image = ((System.Drawing.Image)(resources.GetObject("tsbLariat.Image")));
			this.tsbLariat.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbLariat.Name = "tsbLariat";
			this.tsbLariat.Size = new System.Drawing.Size(24, 23);
			this.tsbLariat.Text = "～";
			this.tsbLariat.Click += new System.EventHandler(this.tsbLariat_Click);
			// 
			// tsbPolygon
			// 
			this.tsbPolygon.CheckOnClick = true;
			this.tsbPolygon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbPolygon.Image = ((System.Drawing.Image)(resources.GetObject("tsbPolygon.Image")));
			this.tsbPolygon.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbPolygon.Name = "tsbPolygon";
			this.tsbPolygon.Size = new System.Drawing.Size(23, 23);
			this.tsbPolygon.Text = "∑";
			this.tsbPolygon.Click += new System.EventHandler(this.tsbPolygon_Click);
			// 
			// tsbPen
			// 
			this.tsbPen.CheckOnClick = true;
			this.tsbPen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbPen.Image = ((System.Drawing.Image)(resources.GetObject("tsbPen.Image")));
			this.tsbPen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbPen.Name = "tsbPen";
			this.tsbPen.Size = new System.Drawing.Size(23, 23);
			this.tsbPen.Text = "P";
			this.tsbPen.Click += new System.EventHandler(this.tsbPen_Click);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(0, 23);
			// 
			// tsbPenSize
			// 
			this.tsbPenSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tsbPenSize.DropDownWidth = 75;
			this.tsbPenSize.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
			this.tsbPenSize.Name = "tsbPenSize";
			this.tsbPenSize.Size = new System.Drawing.Size(75, 26);
			// 
			// tbcMain
			// 
			this.tbcMain.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tbcMain.Controls.Add(this.tbpInput);
			this.tbcMain.Controls.Add(this.tbpOutput);
			this.tbcMain.Controls.Add(this.tbpBinary);
			this.tbcMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbcMain.Location = new System.Drawing.Point(0, 26);
			this.tbcMain.Multiline = true;
			this.tbcMain.Name = "tbcMain";
			this.tbcMain.SelectedIndex = 0;
			this.tbcMain.Size = new System.Drawing.Size(784, 610);
			this.tbcMain.TabIndex = 9;
			this.tbcMain.SelectedIndexChanged += new System.EventHandler(this.tbcMain_SelectedIndexChanged);
			// 
			// tbpInput
			// 
			this.tbpInput.Controls.Add(this.ipbInputImage);
			this.tbpInput.Location = new System.Drawing.Point(4, 4);
			this.tbpInput.Name = "tbpInput";
			this.tbpInput.Padding = new System.Windows.Forms.Padding(3);
			this.tbpInput.Size = new System.Drawing.Size(776, 584);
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
			this.ipbInputImage.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.ipbInputImage.Location = new System.Drawing.Point(3, 3);
			this.ipbInputImage.Name = "ipbInputImage";
			this.ipbInputImage.OneImage = false;
			this.ipbInputImage.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
			this.ipbInputImage.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(255)))));
			this.ipbInputImage.SelectType = iUtility.iEnum.SelectType.None;
			this.ipbInputImage.Size = new System.Drawing.Size(770, 578);
			this.ipbInputImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
			this.ipbInputImage.TabIndex = 0;
			this.ipbInputImage.ZoomMode = mibeVio.iPictureBox.EmZoomMode.SCALE;
			// 
			// tbpOutput
			// 
			this.tbpOutput.Controls.Add(this.ipbOutputImage);
			this.tbpOutput.Location = new System.Drawing.Point(4, 4);
			this.tbpOutput.Name = "tbpOutput";
			this.tbpOutput.Padding = new System.Windows.Forms.Padding(3);
			this.tbpOutput.Size = new System.Drawing.Size(776, 558);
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
			this.ipbOutputImage.ImageScale = 1D;
			this.ipbOutputImage.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			this.ipbOutputImage.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.ipbOutputImage.Location = new System.Drawing.Point(3, 3);
			this.ipbOutputImage.Name = "ipbOutputImage";
			this.ipbOutputImage.OneImage = false;
			this.ipbOutputImage.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
			this.ipbOutputImage.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(255)))));
			this.ipbOutputImage.SelectType = iUtility.iEnum.SelectType.None;
			this.ipbOutputImage.Size = new System.Drawing.Size(770, 552);
			this.ipbOutputImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
			this.ipbOutputImage.TabIndex = 1;
			this.ipbOutputImage.ZoomMode = mibeVio.iPictureBox.EmZoomMode.SCALE;
			// 
			// tbpBinary
			// 
			this.tbpBinary.Controls.Add(this.ipbBinaryImage);
			this.tbpBinary.Controls.Add(this.ipbBinaryOriginal);
			this.tbpBinary.Location = new System.Drawing.Point(4, 4);
			this.tbpBinary.Name = "tbpBinary";
			this.tbpBinary.Padding = new System.Windows.Forms.Padding(3);
			this.tbpBinary.Size = new System.Drawing.Size(776, 558);
			this.tbpBinary.TabIndex = 1;
			this.tbpBinary.Text = "BinaryImage";
			this.tbpBinary.UseVisualStyleBackColor = true;
			// 
			// ipbBinaryImage
			// 
			this.ipbBinaryImage.BackColor = System.Drawing.Color.AliceBlue;
			this.ipbBinaryImage.GrayScaleBtn = false;
			this.ipbBinaryImage.Histgram = false;
			this.ipbBinaryImage.Image = null;
			this.ipbBinaryImage.ImageScale = 1D;
			this.ipbBinaryImage.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			this.ipbBinaryImage.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.ipbBinaryImage.Location = new System.Drawing.Point(40, 44);
			this.ipbBinaryImage.Name = "ipbBinaryImage";
			this.ipbBinaryImage.OneImage = false;
			this.ipbBinaryImage.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
			this.ipbBinaryImage.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(255)))));
			this.ipbBinaryImage.SelectType = iUtility.iEnum.SelectType.None;
			this.ipbBinaryImage.Size = new System.Drawing.Size(599, 359);
			this.ipbBinaryImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
			this.ipbBinaryImage.TabIndex = 1;
			this.ipbBinaryImage.ZoomMode = mibeVio.iPictureBox.EmZoomMode.SCALE;
			this.ipbBinaryImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ipbBinary_MouseDown);
			this.ipbBinaryImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ipbBinary_MouseMove);
			this.ipbBinaryImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ipbBinary_MouseUp);
			// 
			// ipbBinaryOriginal
			// 
			this.ipbBinaryOriginal.BackColor = System.Drawing.Color.AliceBlue;
			this.ipbBinaryOriginal.GrayScaleBtn = false;
			this.ipbBinaryOriginal.Histgram = false;
			this.ipbBinaryOriginal.Image = null;
			this.ipbBinaryOriginal.ImageScale = 1D;
			this.ipbBinaryOriginal.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			this.ipbBinaryOriginal.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.ipbBinaryOriginal.Location = new System.Drawing.Point(121, 118);
			this.ipbBinaryOriginal.Name = "ipbBinaryOriginal";
			this.ipbBinaryOriginal.OneImage = false;
			this.ipbBinaryOriginal.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
			this.ipbBinaryOriginal.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(255)))));
			this.ipbBinaryOriginal.SelectType = iUtility.iEnum.SelectType.None;
			this.ipbBinaryOriginal.Size = new System.Drawing.Size(599, 359);
			this.ipbBinaryOriginal.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
			this.ipbBinaryOriginal.TabIndex = 2;
			this.ipbBinaryOriginal.ZoomMode = mibeVio.iPictureBox.EmZoomMode.SCALE;
			this.ipbBinaryOriginal.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ipbBinaryOriginal_MouseDown);
			this.ipbBinaryOriginal.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ipbBinaryOriginal_MouseMove);
			this.ipbBinaryOriginal.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ipbBinaryOriginal_MouseUp);
			// 
			// iPictExecForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 662);
			this.Controls.Add(this.tbcMain);
			this.Controls.Add(this.toolStrip2);
			this.Controls.Add(this.ssMain);
			this.Controls.Add(this.menuMainStrip);
			this.MainMenuStrip = this.menuMainStrip;
			this.MinimumSize = new System.Drawing.Size(480, 320);
			this.Name = "iPictExecForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "iPictExecForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.iPictExecForm_FormClosing);
			this.Load += new System.EventHandler(this.iPictExecForm_Load);
			this.Move += new System.EventHandler(this.iPictExecForm_Move);
			this.MouseEnter += new System.EventHandler(this.iPictExecForm_MouseEnter);
			this.Resize += new System.EventHandler(this.iPictExecForm_Resize);
			this.ssMain.ResumeLayout(false);
			this.ssMain.PerformLayout();
			this.menuMainStrip.ResumeLayout(false);
			this.menuMainStrip.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.tbcMain.ResumeLayout(false);
			this.tbpInput.ResumeLayout(false);
			this.tbpOutput.ResumeLayout(false);
			this.tbpBinary.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.StatusStrip ssMain;
		private System.Windows.Forms.ToolStripProgressBar pbExec;
		private System.Windows.Forms.ToolStripStatusLabel lblParcent;
		private System.Windows.Forms.MenuStrip menuMainStrip;
		private System.Windows.Forms.ToolStripMenuItem tsmenuEdit;
		private System.Windows.Forms.ToolStripMenuItem tsmenuCopy;
		private System.Windows.Forms.ToolStrip toolStrip2;
		private System.Windows.Forms.ToolStripButton tsbOK;
		private System.Windows.Forms.ToolStripButton tsbCancel;
		private System.Windows.Forms.ToolStripButton tsbUndo;
		private System.Windows.Forms.ToolStripButton tsbRedo;
		private System.Windows.Forms.ToolStripButton tsbWhite;
		private System.Windows.Forms.ToolStripButton tsbBlack;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton tsbSquere;
		private System.Windows.Forms.ToolStripButton tsbCircle;
		private System.Windows.Forms.ToolStripButton tsbLariat;
		private System.Windows.Forms.ToolStripButton tsbPolygon;
		private System.Windows.Forms.ToolStripButton tsbPen;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripComboBox tsbPenSize;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		public System.Windows.Forms.TabControl tbcMain;
		private System.Windows.Forms.TabPage tbpInput;
		private mibeVio.iPictureBox ipbInputImage;
		private System.Windows.Forms.TabPage tbpBinary;
		private System.Windows.Forms.TabPage tbpOutput;
		private mibeVio.iPictureBox ipbOutputImage;
		private System.Windows.Forms.ToolStripLabel toolStripLabel4;
		private System.Windows.Forms.ToolStripComboBox tscbScale;
		public mibeVio.iPictureBox ipbBinaryImage;
		public mibeVio.iPictureBox ipbBinaryOriginal;

		private System.Windows.Forms.ToolStripButton tsbCopy;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
	}
}
