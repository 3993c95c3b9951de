namespace briveZa
{
    partial class iPictExecAreaTool
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbEraseArea = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.tbEraseMax = new mibeVio.iTextBox(this.components);
            this.trbEraseMax = new System.Windows.Forms.TrackBar();
            this.plEraseMin = new System.Windows.Forms.Panel();
            this.lblMin = new System.Windows.Forms.Label();
            this.tbEraseMin = new mibeVio.iTextBox(this.components);
            this.trbEraseMin = new System.Windows.Forms.TrackBar();
            this.plColor = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.tbColor = new mibeVio.iTextBox(this.components);
            this.trbColor = new System.Windows.Forms.TrackBar();
            this.plThresh = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tbThresh = new mibeVio.iTextBox(this.components);
            this.trbThresh = new System.Windows.Forms.TrackBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbColor = new System.Windows.Forms.GroupBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnOriginal = new System.Windows.Forms.Button();
            this.btnGray = new System.Windows.Forms.Button();
            this.gbThresh = new System.Windows.Forms.GroupBox();
            this.btnBinary = new System.Windows.Forms.Button();
            this.menuMainStrip = new System.Windows.Forms.MenuStrip();
            this.tsmenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.gbSelectTool = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbDivide = new mibeVio.iTextBox(this.components);
            this.btnPolygonization = new System.Windows.Forms.Button();
            this.trbDivide = new System.Windows.Forms.TrackBar();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tbFuzzyThresh = new mibeVio.iTextBox(this.components);
            this.btnFuzzy = new System.Windows.Forms.CheckBox();
            this.trbFuzzyThresh = new System.Windows.Forms.TrackBar();
            this.btnArrow = new System.Windows.Forms.CheckBox();
            this.btnPolygon = new System.Windows.Forms.CheckBox();
            this.gbEraseArea.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbEraseMax)).BeginInit();
            this.plEraseMin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbEraseMin)).BeginInit();
            this.plColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbColor)).BeginInit();
            this.plThresh.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbThresh)).BeginInit();
            this.gbColor.SuspendLayout();
            this.gbThresh.SuspendLayout();
            this.menuMainStrip.SuspendLayout();
            this.gbSelectTool.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbDivide)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbFuzzyThresh)).BeginInit();
            this.SuspendLayout();
            // 
            // gbEraseArea
            // 
            this.gbEraseArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbEraseArea.Controls.Add(this.panel1);
            this.gbEraseArea.Controls.Add(this.plEraseMin);
            this.gbEraseArea.Location = new System.Drawing.Point(6, 12);
            this.gbEraseArea.Name = "gbEraseArea";
            this.gbEraseArea.Size = new System.Drawing.Size(216, 135);
            this.gbEraseArea.TabIndex = 68;
            this.gbEraseArea.TabStop = false;
            this.gbEraseArea.Text = "EraseRange";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.tbEraseMax);
            this.panel1.Controls.Add(this.trbEraseMax);
            this.panel1.Location = new System.Drawing.Point(6, 74);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(198, 50);
            this.panel1.TabIndex = 68;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "Max";
            // 
            // tbEraseMax
            // 
            this.tbEraseMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEraseMax.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbEraseMax.Location = new System.Drawing.Point(151, 17);
            this.tbEraseMax.Name = "tbEraseMax";
            this.tbEraseMax.PermitChars = null;
            this.tbEraseMax.Size = new System.Drawing.Size(34, 19);
            this.tbEraseMax.TabIndex = 12;
            this.tbEraseMax.Text = "255";
            this.tbEraseMax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbEraseMax_KeyDown);
            this.tbEraseMax.Leave += new System.EventHandler(this.tbEraseMax_Leave);
            // 
            // trbEraseMax
            // 
            this.trbEraseMax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trbEraseMax.Location = new System.Drawing.Point(43, 3);
            this.trbEraseMax.Margin = new System.Windows.Forms.Padding(0);
            this.trbEraseMax.Maximum = 255;
            this.trbEraseMax.Name = "trbEraseMax";
            this.trbEraseMax.Size = new System.Drawing.Size(105, 45);
            this.trbEraseMax.TabIndex = 11;
            this.trbEraseMax.TickFrequency = 0;
            this.trbEraseMax.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbEraseMax.Value = 255;
            this.trbEraseMax.Scroll += new System.EventHandler(this.trbEraseMax_Scroll);
            // 
            // plEraseMin
            // 
            this.plEraseMin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.plEraseMin.Controls.Add(this.lblMin);
            this.plEraseMin.Controls.Add(this.tbEraseMin);
            this.plEraseMin.Controls.Add(this.trbEraseMin);
            this.plEraseMin.Location = new System.Drawing.Point(6, 18);
            this.plEraseMin.Name = "plEraseMin";
            this.plEraseMin.Size = new System.Drawing.Size(198, 50);
            this.plEraseMin.TabIndex = 67;
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(7, 20);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(23, 12);
            this.lblMin.TabIndex = 8;
            this.lblMin.Text = "Min";
            // 
            // tbEraseMin
            // 
            this.tbEraseMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEraseMin.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbEraseMin.Location = new System.Drawing.Point(151, 17);
            this.tbEraseMin.Name = "tbEraseMin";
            this.tbEraseMin.PermitChars = null;
            this.tbEraseMin.Size = new System.Drawing.Size(34, 19);
            this.tbEraseMin.TabIndex = 12;
            this.tbEraseMin.Text = "0";
            this.tbEraseMin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbEraseMin_KeyDown);
            this.tbEraseMin.Leave += new System.EventHandler(this.tbEraseMin_Leave);
            // 
            // trbEraseMin
            // 
            this.trbEraseMin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trbEraseMin.Location = new System.Drawing.Point(43, 3);
            this.trbEraseMin.Margin = new System.Windows.Forms.Padding(0);
            this.trbEraseMin.Maximum = 255;
            this.trbEraseMin.Name = "trbEraseMin";
            this.trbEraseMin.Size = new System.Drawing.Size(105, 45);
            this.trbEraseMin.TabIndex = 11;
            this.trbEraseMin.TickFrequency = 0;
            this.trbEraseMin.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbEraseMin.Scroll += new System.EventHandler(this.trbEraseMin_Scroll);
            // 
            // plColor
            // 
            this.plColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.plColor.Controls.Add(this.label3);
            this.plColor.Controls.Add(this.tbColor);
            this.plColor.Controls.Add(this.trbColor);
            this.plColor.Location = new System.Drawing.Point(6, 18);
            this.plColor.Name = "plColor";
            this.plColor.Size = new System.Drawing.Size(198, 50);
            this.plColor.TabIndex = 63;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "Color";
            // 
            // tbColor
            // 
            this.tbColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbColor.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbColor.Location = new System.Drawing.Point(151, 17);
            this.tbColor.Name = "tbColor";
            this.tbColor.PermitChars = null;
            this.tbColor.Size = new System.Drawing.Size(34, 19);
            this.tbColor.TabIndex = 12;
            this.tbColor.Text = "255";
            this.tbColor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbColor_KeyDown);
            this.tbColor.Leave += new System.EventHandler(this.tbColor_Leave);
            // 
            // trbColor
            // 
            this.trbColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trbColor.Location = new System.Drawing.Point(43, 3);
            this.trbColor.Margin = new System.Windows.Forms.Padding(0);
            this.trbColor.Maximum = 255;
            this.trbColor.Name = "trbColor";
            this.trbColor.Size = new System.Drawing.Size(105, 45);
            this.trbColor.TabIndex = 11;
            this.trbColor.TickFrequency = 0;
            this.trbColor.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbColor.Value = 255;
            this.trbColor.Scroll += new System.EventHandler(this.trbColor_Scroll);
            // 
            // plThresh
            // 
            this.plThresh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.plThresh.Controls.Add(this.label1);
            this.plThresh.Controls.Add(this.tbThresh);
            this.plThresh.Controls.Add(this.trbThresh);
            this.plThresh.Location = new System.Drawing.Point(6, 18);
            this.plThresh.Name = "plThresh";
            this.plThresh.Size = new System.Drawing.Size(198, 50);
            this.plThresh.TabIndex = 62;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "Thresh";
            // 
            // tbThresh
            // 
            this.tbThresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbThresh.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbThresh.Location = new System.Drawing.Point(151, 17);
            this.tbThresh.Name = "tbThresh";
            this.tbThresh.PermitChars = null;
            this.tbThresh.Size = new System.Drawing.Size(34, 19);
            this.tbThresh.TabIndex = 12;
            this.tbThresh.Text = "0";
            this.tbThresh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbThresh_KeyDown);
            this.tbThresh.Leave += new System.EventHandler(this.tbThresh_Leave);
            // 
            // trbThresh
            // 
            this.trbThresh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trbThresh.Location = new System.Drawing.Point(43, 3);
            this.trbThresh.Margin = new System.Windows.Forms.Padding(0);
            this.trbThresh.Maximum = 100;
            this.trbThresh.Name = "trbThresh";
            this.trbThresh.Size = new System.Drawing.Size(105, 45);
            this.trbThresh.TabIndex = 11;
            this.trbThresh.TickFrequency = 0;
            this.trbThresh.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbThresh.Scroll += new System.EventHandler(this.trbThresh_Scroll);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(67, 315);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 33);
            this.btnCancel.TabIndex = 70;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(148, 315);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(74, 33);
            this.btnOK.TabIndex = 69;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gbColor
            // 
            this.gbColor.Controls.Add(this.plColor);
            this.gbColor.Location = new System.Drawing.Point(6, 234);
            this.gbColor.Name = "gbColor";
            this.gbColor.Size = new System.Drawing.Size(216, 75);
            this.gbColor.TabIndex = 71;
            this.gbColor.TabStop = false;
            this.gbColor.Text = "Color";
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Location = new System.Drawing.Point(6, 354);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(216, 33);
            this.btnReset.TabIndex = 72;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnOriginal
            // 
            this.btnOriginal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOriginal.Location = new System.Drawing.Point(6, 393);
            this.btnOriginal.Name = "btnOriginal";
            this.btnOriginal.Size = new System.Drawing.Size(216, 33);
            this.btnOriginal.TabIndex = 73;
            this.btnOriginal.Text = "Original";
            this.btnOriginal.UseVisualStyleBackColor = true;
            this.btnOriginal.Click += new System.EventHandler(this.btnOriginal_Click);
            // 
            // btnGray
            // 
            this.btnGray.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGray.Location = new System.Drawing.Point(6, 432);
            this.btnGray.Name = "btnGray";
            this.btnGray.Size = new System.Drawing.Size(216, 33);
            this.btnGray.TabIndex = 74;
            this.btnGray.Text = "Gray";
            this.btnGray.UseVisualStyleBackColor = true;
            this.btnGray.Click += new System.EventHandler(this.btnGray_Click);
            // 
            // gbThresh
            // 
            this.gbThresh.Controls.Add(this.plThresh);
            this.gbThresh.Location = new System.Drawing.Point(6, 153);
            this.gbThresh.Name = "gbThresh";
            this.gbThresh.Size = new System.Drawing.Size(216, 75);
            this.gbThresh.TabIndex = 72;
            this.gbThresh.TabStop = false;
            this.gbThresh.Text = "Thresh";
            // 
            // btnBinary
            // 
            this.btnBinary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBinary.Location = new System.Drawing.Point(6, 471);
            this.btnBinary.Name = "btnBinary";
            this.btnBinary.Size = new System.Drawing.Size(216, 33);
            this.btnBinary.TabIndex = 75;
            this.btnBinary.Text = "Binary";
            this.btnBinary.UseVisualStyleBackColor = true;
            this.btnBinary.Click += new System.EventHandler(this.btnBinary_Click);
            // 
            // menuMainStrip
            // 
            this.menuMainStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmenuEdit});
            this.menuMainStrip.Location = new System.Drawing.Point(0, 0);
            this.menuMainStrip.Name = "menuMainStrip";
            this.menuMainStrip.Size = new System.Drawing.Size(234, 26);
            this.menuMainStrip.TabIndex = 76;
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
            // gbSelectTool
            // 
            this.gbSelectTool.Controls.Add(this.panel2);
            this.gbSelectTool.Controls.Add(this.panel3);
            this.gbSelectTool.Controls.Add(this.btnArrow);
            this.gbSelectTool.Controls.Add(this.btnPolygon);
            this.gbSelectTool.Location = new System.Drawing.Point(6, 510);
            this.gbSelectTool.Name = "gbSelectTool";
            this.gbSelectTool.Size = new System.Drawing.Size(216, 152);
            this.gbSelectTool.TabIndex = 72;
            this.gbSelectTool.TabStop = false;
            this.gbSelectTool.Text = "SelectTool";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.tbDivide);
            this.panel2.Controls.Add(this.btnPolygonization);
            this.panel2.Controls.Add(this.trbDivide);
            this.panel2.Location = new System.Drawing.Point(6, 102);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(204, 40);
            this.panel2.TabIndex = 27;
            // 
            // tbDivide
            // 
            this.tbDivide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDivide.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbDivide.Location = new System.Drawing.Point(156, 12);
            this.tbDivide.MaxLength = 3;
            this.tbDivide.Name = "tbDivide";
            this.tbDivide.PermitChars = null;
            this.tbDivide.Size = new System.Drawing.Size(36, 19);
            this.tbDivide.TabIndex = 22;
            this.tbDivide.Text = "10";
            this.tbDivide.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbDivide_KeyDown);
            this.tbDivide.Leave += new System.EventHandler(this.tbDivide_Leave);
            // 
            // btnPolygonization
            // 
            this.btnPolygonization.Location = new System.Drawing.Point(3, 5);
            this.btnPolygonization.Name = "btnPolygonization";
            this.btnPolygonization.Size = new System.Drawing.Size(32, 32);
            this.btnPolygonization.TabIndex = 14;
            this.btnPolygonization.Text = "Po";
            this.btnPolygonization.UseVisualStyleBackColor = true;
            this.btnPolygonization.Click += new System.EventHandler(this.btnPolygonization_Click);
            // 
            // trbDivide
            // 
            this.trbDivide.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trbDivide.Location = new System.Drawing.Point(38, 0);
            this.trbDivide.Margin = new System.Windows.Forms.Padding(0);
            this.trbDivide.Maximum = 100;
            this.trbDivide.Name = "trbDivide";
            this.trbDivide.Size = new System.Drawing.Size(115, 45);
            this.trbDivide.TabIndex = 24;
            this.trbDivide.TickFrequency = 0;
            this.trbDivide.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbDivide.Value = 10;
            this.trbDivide.Scroll += new System.EventHandler(this.trbDivide_Scroll);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.tbFuzzyThresh);
            this.panel3.Controls.Add(this.btnFuzzy);
            this.panel3.Controls.Add(this.trbFuzzyThresh);
            this.panel3.Location = new System.Drawing.Point(6, 56);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(204, 40);
            this.panel3.TabIndex = 26;
            // 
            // tbFuzzyThresh
            // 
            this.tbFuzzyThresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFuzzyThresh.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbFuzzyThresh.Location = new System.Drawing.Point(156, 12);
            this.tbFuzzyThresh.MaxLength = 3;
            this.tbFuzzyThresh.Name = "tbFuzzyThresh";
            this.tbFuzzyThresh.PermitChars = null;
            this.tbFuzzyThresh.Size = new System.Drawing.Size(36, 19);
            this.tbFuzzyThresh.TabIndex = 21;
            this.tbFuzzyThresh.Text = "128";
            this.tbFuzzyThresh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFuzzyThresh_KeyDown);
            this.tbFuzzyThresh.Leave += new System.EventHandler(this.tbFuzzyThresh_Leave);
            // 
            // btnFuzzy
            // 
            this.btnFuzzy.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnFuzzy.Checked = true;
            this.btnFuzzy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnFuzzy.Location = new System.Drawing.Point(3, 5);
            this.btnFuzzy.Name = "btnFuzzy";
            this.btnFuzzy.Size = new System.Drawing.Size(32, 32);
            this.btnFuzzy.TabIndex = 13;
            this.btnFuzzy.Text = "F";
            this.btnFuzzy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFuzzy.UseVisualStyleBackColor = true;
            this.btnFuzzy.CheckedChanged += new System.EventHandler(this.btnFuzzy_CheckedChanged);
            this.btnFuzzy.Click += new System.EventHandler(this.CheckOn);
            // 
            // trbFuzzyThresh
            // 
            this.trbFuzzyThresh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trbFuzzyThresh.Location = new System.Drawing.Point(38, -2);
            this.trbFuzzyThresh.Margin = new System.Windows.Forms.Padding(0);
            this.trbFuzzyThresh.Maximum = 255;
            this.trbFuzzyThresh.Name = "trbFuzzyThresh";
            this.trbFuzzyThresh.Size = new System.Drawing.Size(115, 45);
            this.trbFuzzyThresh.TabIndex = 23;
            this.trbFuzzyThresh.TickFrequency = 0;
            this.trbFuzzyThresh.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbFuzzyThresh.Value = 128;
            this.trbFuzzyThresh.Scroll += new System.EventHandler(this.trbFuzzyThresh_Scroll);
            // 
            // btnArrow
            // 
            this.btnArrow.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnArrow.Location = new System.Drawing.Point(9, 18);
            this.btnArrow.Name = "btnArrow";
            this.btnArrow.Size = new System.Drawing.Size(32, 32);
            this.btnArrow.TabIndex = 18;
            this.btnArrow.Text = "Esc";
            this.btnArrow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnArrow.UseVisualStyleBackColor = true;
            this.btnArrow.CheckedChanged += new System.EventHandler(this.btnArrow_CheckedChanged);
            this.btnArrow.Click += new System.EventHandler(this.CheckOn);
            // 
            // btnPolygon
            // 
            this.btnPolygon.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnPolygon.Location = new System.Drawing.Point(44, 18);
            this.btnPolygon.Name = "btnPolygon";
            this.btnPolygon.Size = new System.Drawing.Size(32, 32);
            this.btnPolygon.TabIndex = 16;
            this.btnPolygon.Text = "Σ";
            this.btnPolygon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPolygon.UseVisualStyleBackColor = true;
            this.btnPolygon.CheckedChanged += new System.EventHandler(this.btnPolygon_CheckedChanged);
            this.btnPolygon.Click += new System.EventHandler(this.CheckOn);
            // 
            // iPictExecAreaTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 691);
            this.Controls.Add(this.gbSelectTool);
            this.Controls.Add(this.menuMainStrip);
            this.Controls.Add(this.btnBinary);
            this.Controls.Add(this.gbThresh);
            this.Controls.Add(this.btnGray);
            this.Controls.Add(this.btnOriginal);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.gbColor);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbEraseArea);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "iPictExecAreaTool";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "エリアツール";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.iPictExecAreaTool_FormClosing);
            this.Load += new System.EventHandler(this.iPictExecAreaTool_Load);
            this.gbEraseArea.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbEraseMax)).EndInit();
            this.plEraseMin.ResumeLayout(false);
            this.plEraseMin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbEraseMin)).EndInit();
            this.plColor.ResumeLayout(false);
            this.plColor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbColor)).EndInit();
            this.plThresh.ResumeLayout(false);
            this.plThresh.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbThresh)).EndInit();
            this.gbColor.ResumeLayout(false);
            this.gbThresh.ResumeLayout(false);
            this.menuMainStrip.ResumeLayout(false);
            this.menuMainStrip.PerformLayout();
            this.gbSelectTool.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbDivide)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbFuzzyThresh)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gbEraseArea;
        private System.Windows.Forms.Panel plThresh;
        private System.Windows.Forms.Label label1;
        private mibeVio.iTextBox tbThresh;
        private System.Windows.Forms.TrackBar trbThresh;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel plColor;
        private System.Windows.Forms.Label label3;
        private mibeVio.iTextBox tbColor;
        private System.Windows.Forms.TrackBar trbColor;
        private System.Windows.Forms.Panel plEraseMin;
        private System.Windows.Forms.Label lblMin;
        private mibeVio.iTextBox tbEraseMin;
        private System.Windows.Forms.TrackBar trbEraseMin;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;
        private mibeVio.iTextBox tbEraseMax;
        private System.Windows.Forms.TrackBar trbEraseMax;
        private System.Windows.Forms.GroupBox gbColor;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnOriginal;
        private System.Windows.Forms.Button btnGray;
        private System.Windows.Forms.GroupBox gbThresh;
        private System.Windows.Forms.Button btnBinary;
        private System.Windows.Forms.MenuStrip menuMainStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmenuEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmenuCopy;
        private System.Windows.Forms.GroupBox gbSelectTool;
        private System.Windows.Forms.CheckBox btnArrow;
        private System.Windows.Forms.CheckBox btnPolygon;
        private System.Windows.Forms.Panel panel2;
        private mibeVio.iTextBox tbDivide;
        private System.Windows.Forms.Button btnPolygonization;
        private System.Windows.Forms.TrackBar trbDivide;
        private System.Windows.Forms.Panel panel3;
        private mibeVio.iTextBox tbFuzzyThresh;
        private System.Windows.Forms.CheckBox btnFuzzy;
        private System.Windows.Forms.TrackBar trbFuzzyThresh;
    }
}
