namespace briveZa
{
    partial class iPictExecToolbox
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flpSharpRGB = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSP_RGB_PF = new System.Windows.Forms.Button();
            this.btnSP_RGB_PA = new System.Windows.Forms.Button();
            this.btnSP_RGB_SF = new System.Windows.Forms.Button();
            this.btnSP_RGB_SG = new System.Windows.Forms.Button();
            this.btnSP_RGB_SC = new System.Windows.Forms.Button();
            this.btnSP_RGB_SD = new System.Windows.Forms.Button();
            this.btnSP_RGB_SN = new System.Windows.Forms.Button();
            this.tabExecSharp = new System.Windows.Forms.TabControl();
            this.tpNormal = new System.Windows.Forms.TabPage();
            this.ExecToolSharpPanel = new System.Windows.Forms.Panel();
            this.gbSharpRGB = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.plData1 = new System.Windows.Forms.Panel();
            this.lblData1 = new System.Windows.Forms.Label();
            this.tbHRadius = new mibeVio.iTextBox(this.components);
            this.trbHRadius = new System.Windows.Forms.TrackBar();
            this.plData3 = new System.Windows.Forms.Panel();
            this.lblData3 = new System.Windows.Forms.Label();
            this.tbLRadius = new mibeVio.iTextBox(this.components);
            this.trbLRadius = new System.Windows.Forms.TrackBar();
            this.plData2 = new System.Windows.Forms.Panel();
            this.lblData2 = new System.Windows.Forms.Label();
            this.tbMRadius = new mibeVio.iTextBox(this.components);
            this.trbMRadius = new System.Windows.Forms.TrackBar();
            this.gbSharpYCC = new System.Windows.Forms.GroupBox();
            this.flpSharpYCC = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSP_YCC_PF = new System.Windows.Forms.Button();
            this.btnSP_YCC_PA = new System.Windows.Forms.Button();
            this.btnSP_YCC_SF = new System.Windows.Forms.Button();
            this.btnSP_YCC_SG = new System.Windows.Forms.Button();
            this.btnSP_YCC_SC = new System.Windows.Forms.Button();
            this.btnSP_YCC_SD = new System.Windows.Forms.Button();
            this.btnSP_YCC_SN = new System.Windows.Forms.Button();
            this.tpBinary = new System.Windows.Forms.TabPage();
            this.tpOutLine = new System.Windows.Forms.TabPage();
            this.menuExecTool = new System.Windows.Forms.MenuStrip();
            this.tsmEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClipCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClipPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.cbSharp = new System.Windows.Forms.CheckBox();
            this.cbColor = new System.Windows.Forms.CheckBox();
            this.panelTab = new System.Windows.Forms.Panel();
            this.tabExecColor = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ExecToolColorPanel = new System.Windows.Forms.Panel();
            this.btnSpectrum = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnAllColorHSL_B = new System.Windows.Forms.Button();
            this.btnAllColorHSL_A = new System.Windows.Forms.Button();
            this.btnAllColorYCC = new System.Windows.Forms.Button();
            this.btnAllColorRGB = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cbColorType = new System.Windows.Forms.ComboBox();
            this.gbColorRGB = new System.Windows.Forms.GroupBox();
            this.flpColorRGB = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCL_ALL_TC = new System.Windows.Forms.Button();
            this.btnCL_ALL_GM = new System.Windows.Forms.Button();
            this.btnCL_ALL_LV = new System.Windows.Forms.Button();
            this.btnCL_ALL_BG = new System.Windows.Forms.Button();
            this.btnCL_ALL_BL = new System.Windows.Forms.Button();
            this.btnHistgram = new System.Windows.Forms.Button();
            this.gbColorYCC = new System.Windows.Forms.GroupBox();
            this.flpColorYCC = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCL_AREA_TC = new System.Windows.Forms.Button();
            this.btnCL_AREA_GM = new System.Windows.Forms.Button();
            this.btnCL_AREA_LV = new System.Windows.Forms.Button();
            this.btnCL_AREA_BG = new System.Windows.Forms.Button();
            this.btnCL_AREA_BL = new System.Windows.Forms.Button();
            this.cbLayer = new System.Windows.Forms.CheckBox();
            this.tabExecLayer = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnLY_NL = new System.Windows.Forms.Button();
            this.btnLY_CH = new System.Windows.Forms.Button();
            this.btnLY_HD = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbBorder = new System.Windows.Forms.CheckBox();
            this.cbArea = new System.Windows.Forms.CheckBox();
            this.cbForm = new System.Windows.Forms.CheckBox();
            this.cbReplace = new System.Windows.Forms.CheckBox();
            this.tabExecBorder = new System.Windows.Forms.TabControl();
            this.tpViNormal = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnBD_SPD_OC = new System.Windows.Forms.Button();
            this.btnBD_SPD_MC = new System.Windows.Forms.Button();
            this.btnBD_SPD_GR = new System.Windows.Forms.Button();
            this.btnBD_SPD_BI = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnBD_QLT_OC = new System.Windows.Forms.Button();
            this.btnBD_QLT_MC = new System.Windows.Forms.Button();
            this.btnBD_QLT_GR = new System.Windows.Forms.Button();
            this.btnBD_QLT_BI = new System.Windows.Forms.Button();
            this.tabExecArea = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAR_FR = new System.Windows.Forms.Button();
            this.btnAR_FRG = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAR_RGB_TAT = new System.Windows.Forms.Button();
            this.btnAR_RGB_TMA = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel10 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAR_RGB_SP = new System.Windows.Forms.Button();
            this.btnAR_RGB_QT = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAR_RGB_GAT = new System.Windows.Forms.Button();
            this.btnAR_RGB_GMA = new System.Windows.Forms.Button();
            this.tabExecForm = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel16 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnFM_eSA = new System.Windows.Forms.Button();
            this.btnFM_eSM = new System.Windows.Forms.Button();
            this.btnFM_eM = new System.Windows.Forms.Button();
            this.flowLayoutPanel15 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnFM_SSO = new System.Windows.Forms.Button();
            this.btnFM_SSI = new System.Windows.Forms.Button();
            this.flowLayoutPanel14 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnFM_PL = new System.Windows.Forms.Button();
            this.btnFM_RC = new System.Windows.Forms.Button();
            this.flowLayoutPanel13 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnFM_SC = new System.Windows.Forms.Button();
            this.btnFM_CS = new System.Windows.Forms.Button();
            this.flowLayoutPanel12 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnFM_LS1 = new System.Windows.Forms.Button();
            this.btnFM_LS2 = new System.Windows.Forms.Button();
            this.flowLayoutPanel9 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnFM_WP = new System.Windows.Forms.Button();
            this.btnFM_SWP = new System.Windows.Forms.Button();
            this.flowLayoutPanel11 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnFM_PS = new System.Windows.Forms.Button();
            this.btnFM_TX = new System.Windows.Forms.Button();
            this.flpSharpRGB.SuspendLayout();
            this.tabExecSharp.SuspendLayout();
            this.tpNormal.SuspendLayout();
            this.ExecToolSharpPanel.SuspendLayout();
            this.gbSharpRGB.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.plData1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbHRadius)).BeginInit();
            this.plData3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbLRadius)).BeginInit();
            this.plData2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbMRadius)).BeginInit();
            this.gbSharpYCC.SuspendLayout();
            this.flpSharpYCC.SuspendLayout();
            this.menuExecTool.SuspendLayout();
            this.panelTab.SuspendLayout();
            this.tabExecColor.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.ExecToolColorPanel.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbColorRGB.SuspendLayout();
            this.flpColorRGB.SuspendLayout();
            this.gbColorYCC.SuspendLayout();
            this.flpColorYCC.SuspendLayout();
            this.tabExecLayer.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tabExecBorder.SuspendLayout();
            this.tpViNormal.SuspendLayout();
            this.panel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.tabExecArea.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.flowLayoutPanel8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.flowLayoutPanel7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.flowLayoutPanel10.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            this.tabExecForm.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panel4.SuspendLayout();
            this.flowLayoutPanel16.SuspendLayout();
            this.flowLayoutPanel15.SuspendLayout();
            this.flowLayoutPanel14.SuspendLayout();
            this.flowLayoutPanel13.SuspendLayout();
            this.flowLayoutPanel12.SuspendLayout();
            this.flowLayoutPanel9.SuspendLayout();
            this.flowLayoutPanel11.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpSharpRGB
            // 
            this.flpSharpRGB.Controls.Add(this.btnSP_RGB_PF);
            this.flpSharpRGB.Controls.Add(this.btnSP_RGB_PA);
            this.flpSharpRGB.Controls.Add(this.btnSP_RGB_SF);
            this.flpSharpRGB.Controls.Add(this.btnSP_RGB_SG);
            this.flpSharpRGB.Controls.Add(this.btnSP_RGB_SC);
            this.flpSharpRGB.Controls.Add(this.btnSP_RGB_SD);
            this.flpSharpRGB.Controls.Add(this.btnSP_RGB_SN);
            this.flpSharpRGB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpSharpRGB.Location = new System.Drawing.Point(3, 15);
            this.flpSharpRGB.Name = "flpSharpRGB";
            this.flpSharpRGB.Size = new System.Drawing.Size(216, 37);
            this.flpSharpRGB.TabIndex = 1;
            // 
            // btnSP_RGB_PF
            // 
            this.btnSP_RGB_PF.Location = new System.Drawing.Point(3, 3);
            this.btnSP_RGB_PF.Name = "btnSP_RGB_PF";
            this.btnSP_RGB_PF.Size = new System.Drawing.Size(32, 32);
            this.btnSP_RGB_PF.TabIndex = 5;
            this.btnSP_RGB_PF.Text = "PF";
            this.btnSP_RGB_PF.UseVisualStyleBackColor = true;
            this.btnSP_RGB_PF.Click += new System.EventHandler(this.btnSP_RGB_PF_Click);
            // 
            // btnSP_RGB_PA
            // 
            this.btnSP_RGB_PA.Location = new System.Drawing.Point(41, 3);
            this.btnSP_RGB_PA.Name = "btnSP_RGB_PA";
            this.btnSP_RGB_PA.Size = new System.Drawing.Size(32, 32);
            this.btnSP_RGB_PA.TabIndex = 3;
            this.btnSP_RGB_PA.Text = "PA";
            this.btnSP_RGB_PA.UseVisualStyleBackColor = true;
            this.btnSP_RGB_PA.Click += new System.EventHandler(this.btnSP_RGB_PA_Click);
            // 
            // btnSP_RGB_SF
            // 
            this.btnSP_RGB_SF.Location = new System.Drawing.Point(79, 3);
            this.btnSP_RGB_SF.Name = "btnSP_RGB_SF";
            this.btnSP_RGB_SF.Size = new System.Drawing.Size(32, 32);
            this.btnSP_RGB_SF.TabIndex = 4;
            this.btnSP_RGB_SF.Text = "SF";
            this.btnSP_RGB_SF.UseVisualStyleBackColor = true;
            this.btnSP_RGB_SF.Click += new System.EventHandler(this.btnSP_RGB_SF_Click);
            // 
            // btnSP_RGB_SG
            // 
            this.btnSP_RGB_SG.Location = new System.Drawing.Point(117, 3);
            this.btnSP_RGB_SG.Name = "btnSP_RGB_SG";
            this.btnSP_RGB_SG.Size = new System.Drawing.Size(32, 32);
            this.btnSP_RGB_SG.TabIndex = 0;
            this.btnSP_RGB_SG.Text = "SG";
            this.btnSP_RGB_SG.UseVisualStyleBackColor = true;
            this.btnSP_RGB_SG.Click += new System.EventHandler(this.btnSP_RGB_SG_Click);
            // 
            // btnSP_RGB_SC
            // 
            this.btnSP_RGB_SC.Location = new System.Drawing.Point(155, 3);
            this.btnSP_RGB_SC.Name = "btnSP_RGB_SC";
            this.btnSP_RGB_SC.Size = new System.Drawing.Size(32, 32);
            this.btnSP_RGB_SC.TabIndex = 1;
            this.btnSP_RGB_SC.Text = "SC";
            this.btnSP_RGB_SC.UseVisualStyleBackColor = true;
            this.btnSP_RGB_SC.Click += new System.EventHandler(this.btnSP_RGB_SC_Click);
            // 
            // btnSP_RGB_SD
            // 
            this.btnSP_RGB_SD.Location = new System.Drawing.Point(3, 41);
            this.btnSP_RGB_SD.Name = "btnSP_RGB_SD";
            this.btnSP_RGB_SD.Size = new System.Drawing.Size(32, 32);
            this.btnSP_RGB_SD.TabIndex = 2;
            this.btnSP_RGB_SD.Text = "SD";
            this.btnSP_RGB_SD.UseVisualStyleBackColor = true;
            this.btnSP_RGB_SD.Click += new System.EventHandler(this.btnSP_RGB_SD_Click);
            // 
            // btnSP_RGB_SN
            // 
            this.btnSP_RGB_SN.Location = new System.Drawing.Point(41, 41);
            this.btnSP_RGB_SN.Name = "btnSP_RGB_SN";
            this.btnSP_RGB_SN.Size = new System.Drawing.Size(32, 32);
            this.btnSP_RGB_SN.TabIndex = 1;
            this.btnSP_RGB_SN.Text = "SN";
            this.btnSP_RGB_SN.UseVisualStyleBackColor = true;
            this.btnSP_RGB_SN.Click += new System.EventHandler(this.btnSP_RGB_SN_Click);
            // 
            // tabExecSharp
            // 
            this.tabExecSharp.Controls.Add(this.tpNormal);
            this.tabExecSharp.Controls.Add(this.tpBinary);
            this.tabExecSharp.Controls.Add(this.tpOutLine);
            this.tabExecSharp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabExecSharp.Location = new System.Drawing.Point(0, 0);
            this.tabExecSharp.Multiline = true;
            this.tabExecSharp.Name = "tabExecSharp";
            this.tabExecSharp.SelectedIndex = 0;
            this.tabExecSharp.Size = new System.Drawing.Size(235, 358);
            this.tabExecSharp.TabIndex = 2;
            this.tabExecSharp.SelectedIndexChanged += new System.EventHandler(this.tabExce_SelectedIndexChanged);
            // 
            // tpNormal
            // 
            this.tpNormal.Controls.Add(this.ExecToolSharpPanel);
            this.tpNormal.Location = new System.Drawing.Point(4, 22);
            this.tpNormal.Name = "tpNormal";
            this.tpNormal.Size = new System.Drawing.Size(227, 332);
            this.tpNormal.TabIndex = 0;
            this.tpNormal.Text = "ノーマル";
            this.tpNormal.UseVisualStyleBackColor = true;
            // 
            // ExecToolSharpPanel
            // 
            this.ExecToolSharpPanel.Controls.Add(this.gbSharpRGB);
            this.ExecToolSharpPanel.Controls.Add(this.groupBox1);
            this.ExecToolSharpPanel.Controls.Add(this.gbSharpYCC);
            this.ExecToolSharpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExecToolSharpPanel.Location = new System.Drawing.Point(0, 0);
            this.ExecToolSharpPanel.Name = "ExecToolSharpPanel";
            this.ExecToolSharpPanel.Size = new System.Drawing.Size(227, 332);
            this.ExecToolSharpPanel.TabIndex = 22;
            // 
            // gbSharpRGB
            // 
            this.gbSharpRGB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSharpRGB.Controls.Add(this.flpSharpRGB);
            this.gbSharpRGB.Location = new System.Drawing.Point(2, 3);
            this.gbSharpRGB.Name = "gbSharpRGB";
            this.gbSharpRGB.Size = new System.Drawing.Size(222, 55);
            this.gbSharpRGB.TabIndex = 6;
            this.gbSharpRGB.TabStop = false;
            this.gbSharpRGB.Text = "RGB";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.plData1);
            this.groupBox1.Controls.Add(this.plData3);
            this.groupBox1.Controls.Add(this.plData2);
            this.groupBox1.Location = new System.Drawing.Point(2, 126);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(222, 180);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "EffectLevel";
            // 
            // plData1
            // 
            this.plData1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plData1.Controls.Add(this.lblData1);
            this.plData1.Controls.Add(this.tbHRadius);
            this.plData1.Controls.Add(this.trbHRadius);
            this.plData1.Location = new System.Drawing.Point(3, 18);
            this.plData1.Name = "plData1";
            this.plData1.Size = new System.Drawing.Size(216, 50);
            this.plData1.TabIndex = 18;
            // 
            // lblData1
            // 
            this.lblData1.AutoSize = true;
            this.lblData1.Location = new System.Drawing.Point(7, 20);
            this.lblData1.Name = "lblData1";
            this.lblData1.Size = new System.Drawing.Size(28, 12);
            this.lblData1.TabIndex = 8;
            this.lblData1.Text = "High";
            // 
            // tbHRadius
            // 
            this.tbHRadius.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbHRadius.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbHRadius.Location = new System.Drawing.Point(169, 17);
            this.tbHRadius.Name = "tbHRadius";
            this.tbHRadius.PermitChars = null;
            this.tbHRadius.Size = new System.Drawing.Size(34, 19);
            this.tbHRadius.TabIndex = 12;
            this.tbHRadius.Text = "1";
            this.tbHRadius.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbRadiusKeyDown);
            this.tbHRadius.Leave += new System.EventHandler(this.tbRadiusLeave);
            // 
            // trbHRadius
            // 
            this.trbHRadius.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trbHRadius.BackColor = System.Drawing.Color.White;
            this.trbHRadius.Location = new System.Drawing.Point(38, 3);
            this.trbHRadius.Margin = new System.Windows.Forms.Padding(0);
            this.trbHRadius.Maximum = 2;
            this.trbHRadius.Minimum = 1;
            this.trbHRadius.Name = "trbHRadius";
            this.trbHRadius.Size = new System.Drawing.Size(128, 45);
            this.trbHRadius.TabIndex = 11;
            this.trbHRadius.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbHRadius.Value = 1;
            this.trbHRadius.Scroll += new System.EventHandler(this.trbHRadius_Scroll);
            // 
            // plData3
            // 
            this.plData3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plData3.Controls.Add(this.lblData3);
            this.plData3.Controls.Add(this.tbLRadius);
            this.plData3.Controls.Add(this.trbLRadius);
            this.plData3.Location = new System.Drawing.Point(3, 122);
            this.plData3.Name = "plData3";
            this.plData3.Size = new System.Drawing.Size(216, 50);
            this.plData3.TabIndex = 20;
            // 
            // lblData3
            // 
            this.lblData3.AutoSize = true;
            this.lblData3.Location = new System.Drawing.Point(7, 20);
            this.lblData3.Name = "lblData3";
            this.lblData3.Size = new System.Drawing.Size(25, 12);
            this.lblData3.TabIndex = 10;
            this.lblData3.Text = "Low";
            // 
            // tbLRadius
            // 
            this.tbLRadius.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLRadius.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbLRadius.Location = new System.Drawing.Point(169, 17);
            this.tbLRadius.Name = "tbLRadius";
            this.tbLRadius.PermitChars = null;
            this.tbLRadius.Size = new System.Drawing.Size(34, 19);
            this.tbLRadius.TabIndex = 14;
            this.tbLRadius.Text = "3";
            this.tbLRadius.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbRadiusKeyDown);
            this.tbLRadius.Leave += new System.EventHandler(this.tbRadiusLeave);
            // 
            // trbLRadius
            // 
            this.trbLRadius.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trbLRadius.BackColor = System.Drawing.Color.White;
            this.trbLRadius.Location = new System.Drawing.Point(38, 3);
            this.trbLRadius.Margin = new System.Windows.Forms.Padding(0);
            this.trbLRadius.Maximum = 5;
            this.trbLRadius.Minimum = 1;
            this.trbLRadius.Name = "trbLRadius";
            this.trbLRadius.Size = new System.Drawing.Size(128, 45);
            this.trbLRadius.TabIndex = 9;
            this.trbLRadius.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbLRadius.Value = 3;
            this.trbLRadius.Scroll += new System.EventHandler(this.trbLRadius_Scroll);
            // 
            // plData2
            // 
            this.plData2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plData2.Controls.Add(this.lblData2);
            this.plData2.Controls.Add(this.tbMRadius);
            this.plData2.Controls.Add(this.trbMRadius);
            this.plData2.Location = new System.Drawing.Point(3, 70);
            this.plData2.Name = "plData2";
            this.plData2.Size = new System.Drawing.Size(216, 50);
            this.plData2.TabIndex = 19;
            // 
            // lblData2
            // 
            this.lblData2.AutoSize = true;
            this.lblData2.Location = new System.Drawing.Point(7, 20);
            this.lblData2.Name = "lblData2";
            this.lblData2.Size = new System.Drawing.Size(38, 12);
            this.lblData2.TabIndex = 9;
            this.lblData2.Text = "Middle";
            // 
            // tbMRadius
            // 
            this.tbMRadius.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMRadius.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbMRadius.Location = new System.Drawing.Point(169, 17);
            this.tbMRadius.Name = "tbMRadius";
            this.tbMRadius.PermitChars = null;
            this.tbMRadius.Size = new System.Drawing.Size(34, 19);
            this.tbMRadius.TabIndex = 13;
            this.tbMRadius.Text = "2";
            this.tbMRadius.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbRadiusKeyDown);
            this.tbMRadius.Leave += new System.EventHandler(this.tbRadiusLeave);
            // 
            // trbMRadius
            // 
            this.trbMRadius.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trbMRadius.BackColor = System.Drawing.Color.White;
            this.trbMRadius.Location = new System.Drawing.Point(38, 3);
            this.trbMRadius.Margin = new System.Windows.Forms.Padding(0);
            this.trbMRadius.Maximum = 3;
            this.trbMRadius.Minimum = 1;
            this.trbMRadius.Name = "trbMRadius";
            this.trbMRadius.Size = new System.Drawing.Size(128, 45);
            this.trbMRadius.TabIndex = 8;
            this.trbMRadius.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbMRadius.Value = 2;
            this.trbMRadius.Scroll += new System.EventHandler(this.trbMRadius_Scroll);
            // 
            // gbSharpYCC
            // 
            this.gbSharpYCC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSharpYCC.Controls.Add(this.flpSharpYCC);
            this.gbSharpYCC.Location = new System.Drawing.Point(2, 64);
            this.gbSharpYCC.Name = "gbSharpYCC";
            this.gbSharpYCC.Size = new System.Drawing.Size(222, 59);
            this.gbSharpYCC.TabIndex = 7;
            this.gbSharpYCC.TabStop = false;
            this.gbSharpYCC.Text = "YCC";
            // 
            // flpSharpYCC
            // 
            this.flpSharpYCC.Controls.Add(this.btnSP_YCC_PF);
            this.flpSharpYCC.Controls.Add(this.btnSP_YCC_PA);
            this.flpSharpYCC.Controls.Add(this.btnSP_YCC_SF);
            this.flpSharpYCC.Controls.Add(this.btnSP_YCC_SG);
            this.flpSharpYCC.Controls.Add(this.btnSP_YCC_SC);
            this.flpSharpYCC.Controls.Add(this.btnSP_YCC_SD);
            this.flpSharpYCC.Controls.Add(this.btnSP_YCC_SN);
            this.flpSharpYCC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpSharpYCC.Location = new System.Drawing.Point(3, 15);
            this.flpSharpYCC.Name = "flpSharpYCC";
            this.flpSharpYCC.Size = new System.Drawing.Size(216, 41);
            this.flpSharpYCC.TabIndex = 1;
            // 
            // btnSP_YCC_PF
            // 
            this.btnSP_YCC_PF.Location = new System.Drawing.Point(3, 3);
            this.btnSP_YCC_PF.Name = "btnSP_YCC_PF";
            this.btnSP_YCC_PF.Size = new System.Drawing.Size(32, 32);
            this.btnSP_YCC_PF.TabIndex = 5;
            this.btnSP_YCC_PF.Text = "PF";
            this.btnSP_YCC_PF.UseVisualStyleBackColor = true;
            this.btnSP_YCC_PF.Click += new System.EventHandler(this.btnSP_YCC_PF_Click);
            // 
            // btnSP_YCC_PA
            // 
            this.btnSP_YCC_PA.Location = new System.Drawing.Point(41, 3);
            this.btnSP_YCC_PA.Name = "btnSP_YCC_PA";
            this.btnSP_YCC_PA.Size = new System.Drawing.Size(32, 32);
            this.btnSP_YCC_PA.TabIndex = 3;
            this.btnSP_YCC_PA.Text = "PA";
            this.btnSP_YCC_PA.UseVisualStyleBackColor = true;
            this.btnSP_YCC_PA.Click += new System.EventHandler(this.btnSP_YCC_PA_Click);
            // 
            // btnSP_YCC_SF
            // 
            this.btnSP_YCC_SF.Location = new System.Drawing.Point(79, 3);
            this.btnSP_YCC_SF.Name = "btnSP_YCC_SF";
            this.btnSP_YCC_SF.Size = new System.Drawing.Size(32, 32);
            this.btnSP_YCC_SF.TabIndex = 4;
            this.btnSP_YCC_SF.Text = "SF";
            this.btnSP_YCC_SF.UseVisualStyleBackColor = true;
            this.btnSP_YCC_SF.Click += new System.EventHandler(this.btnSP_YCC_SF_Click);
            // 
            // btnSP_YCC_SG
            // 
            this.btnSP_YCC_SG.Location = new System.Drawing.Point(117, 3);
            this.btnSP_YCC_SG.Name = "btnSP_YCC_SG";
            this.btnSP_YCC_SG.Size = new System.Drawing.Size(32, 32);
            this.btnSP_YCC_SG.TabIndex = 0;
            this.btnSP_YCC_SG.Text = "SG";
            this.btnSP_YCC_SG.UseVisualStyleBackColor = true;
            this.btnSP_YCC_SG.Click += new System.EventHandler(this.btnSP_YCC_SG_Click);
            // 
            // btnSP_YCC_SC
            // 
            this.btnSP_YCC_SC.Location = new System.Drawing.Point(155, 3);
            this.btnSP_YCC_SC.Name = "btnSP_YCC_SC";
            this.btnSP_YCC_SC.Size = new System.Drawing.Size(32, 32);
            this.btnSP_YCC_SC.TabIndex = 1;
            this.btnSP_YCC_SC.Text = "SC";
            this.btnSP_YCC_SC.UseVisualStyleBackColor = true;
            this.btnSP_YCC_SC.Click += new System.EventHandler(this.btnSP_YCC_SC_Click);
            // 
            // btnSP_YCC_SD
            // 
            this.btnSP_YCC_SD.Location = new System.Drawing.Point(3, 41);
            this.btnSP_YCC_SD.Name = "btnSP_YCC_SD";
            this.btnSP_YCC_SD.Size = new System.Drawing.Size(32, 32);
            this.btnSP_YCC_SD.TabIndex = 2;
            this.btnSP_YCC_SD.Text = "SD";
            this.btnSP_YCC_SD.UseVisualStyleBackColor = true;
            this.btnSP_YCC_SD.Click += new System.EventHandler(this.btnSP_YCC_SD_Click);
            // 
            // btnSP_YCC_SN
            // 
            this.btnSP_YCC_SN.Location = new System.Drawing.Point(41, 41);
            this.btnSP_YCC_SN.Name = "btnSP_YCC_SN";
            this.btnSP_YCC_SN.Size = new System.Drawing.Size(32, 32);
            this.btnSP_YCC_SN.TabIndex = 1;
            this.btnSP_YCC_SN.Text = "SN";
            this.btnSP_YCC_SN.UseVisualStyleBackColor = true;
            this.btnSP_YCC_SN.Click += new System.EventHandler(this.btnSP_YCC_SN_Click);
            // 
            // tpBinary
            // 
            this.tpBinary.Location = new System.Drawing.Point(4, 22);
            this.tpBinary.Name = "tpBinary";
            this.tpBinary.Size = new System.Drawing.Size(227, 332);
            this.tpBinary.TabIndex = 1;
            this.tpBinary.Text = "二値化";
            this.tpBinary.UseVisualStyleBackColor = true;
            // 
            // tpOutLine
            // 
            this.tpOutLine.Location = new System.Drawing.Point(4, 22);
            this.tpOutLine.Name = "tpOutLine";
            this.tpOutLine.Size = new System.Drawing.Size(227, 332);
            this.tpOutLine.TabIndex = 2;
            this.tpOutLine.Text = "輪郭";
            this.tpOutLine.UseVisualStyleBackColor = true;
            // 
            // menuExecTool
            // 
            this.menuExecTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmEdit});
            this.menuExecTool.Location = new System.Drawing.Point(0, 0);
            this.menuExecTool.Name = "menuExecTool";
            this.menuExecTool.Size = new System.Drawing.Size(204, 26);
            this.menuExecTool.TabIndex = 3;
            this.menuExecTool.Text = "menuStrip1";
            this.menuExecTool.Visible = false;
            // 
            // tsmEdit
            // 
            this.tsmEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuClipCopy,
            this.menuClipPaste});
            this.tsmEdit.Name = "tsmEdit";
            this.tsmEdit.Size = new System.Drawing.Size(61, 22);
            this.tsmEdit.Text = "編集(&E)";
            // 
            // menuClipCopy
            // 
            this.menuClipCopy.Name = "menuClipCopy";
            this.menuClipCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.menuClipCopy.Size = new System.Drawing.Size(333, 22);
            this.menuClipCopy.Text = "クリップボードに画像をコピー(&C)";
            this.menuClipCopy.Click += new System.EventHandler(this.menuClipCopy_Click);
            // 
            // menuClipPaste
            // 
            this.menuClipPaste.Name = "menuClipPaste";
            this.menuClipPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.menuClipPaste.Size = new System.Drawing.Size(333, 22);
            this.menuClipPaste.Text = "クリップボードから画像を貼り付け(&V)";
            this.menuClipPaste.Click += new System.EventHandler(this.menuClipPaste_Click);
            // 
            // cbSharp
            // 
            this.cbSharp.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbSharp.Checked = true;
            this.cbSharp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSharp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbSharp.Location = new System.Drawing.Point(3, 3);
            this.cbSharp.Name = "cbSharp";
            this.cbSharp.Size = new System.Drawing.Size(32, 32);
            this.cbSharp.TabIndex = 4;
            this.cbSharp.Text = "SP";
            this.cbSharp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbSharp.UseVisualStyleBackColor = true;
            this.cbSharp.CheckedChanged += new System.EventHandler(this.cbSharp_CheckedChanged);
            this.cbSharp.Click += new System.EventHandler(this.cbSharp_Click);
            // 
            // cbColor
            // 
            this.cbColor.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbColor.Location = new System.Drawing.Point(41, 3);
            this.cbColor.Name = "cbColor";
            this.cbColor.Size = new System.Drawing.Size(32, 32);
            this.cbColor.TabIndex = 5;
            this.cbColor.Text = "CL";
            this.cbColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbColor.UseVisualStyleBackColor = true;
            this.cbColor.CheckedChanged += new System.EventHandler(this.cbColor_CheckedChanged);
            this.cbColor.Click += new System.EventHandler(this.cbColor_Click);
            // 
            // panelTab
            // 
            this.panelTab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelTab.Controls.Add(this.tabExecSharp);
            this.panelTab.Location = new System.Drawing.Point(0, 36);
            this.panelTab.Name = "panelTab";
            this.panelTab.Size = new System.Drawing.Size(235, 358);
            this.panelTab.TabIndex = 6;
            // 
            // tabExecColor
            // 
            this.tabExecColor.Controls.Add(this.tabPage1);
            this.tabExecColor.Location = new System.Drawing.Point(237, 36);
            this.tabExecColor.Multiline = true;
            this.tabExecColor.Name = "tabExecColor";
            this.tabExecColor.SelectedIndex = 0;
            this.tabExecColor.Size = new System.Drawing.Size(235, 347);
            this.tabExecColor.TabIndex = 7;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ExecToolColorPanel);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(227, 321);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "ノーマル";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ExecToolColorPanel
            // 
            this.ExecToolColorPanel.Controls.Add(this.btnSpectrum);
            this.ExecToolColorPanel.Controls.Add(this.groupBox2);
            this.ExecToolColorPanel.Controls.Add(this.label1);
            this.ExecToolColorPanel.Controls.Add(this.cbColorType);
            this.ExecToolColorPanel.Controls.Add(this.gbColorRGB);
            this.ExecToolColorPanel.Controls.Add(this.btnHistgram);
            this.ExecToolColorPanel.Controls.Add(this.gbColorYCC);
            this.ExecToolColorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExecToolColorPanel.Location = new System.Drawing.Point(0, 0);
            this.ExecToolColorPanel.Name = "ExecToolColorPanel";
            this.ExecToolColorPanel.Size = new System.Drawing.Size(227, 321);
            this.ExecToolColorPanel.TabIndex = 22;
            // 
            // btnSpectrum
            // 
            this.btnSpectrum.Location = new System.Drawing.Point(85, 227);
            this.btnSpectrum.Name = "btnSpectrum";
            this.btnSpectrum.Size = new System.Drawing.Size(70, 32);
            this.btnSpectrum.TabIndex = 13;
            this.btnSpectrum.Text = "Spectrum";
            this.btnSpectrum.UseVisualStyleBackColor = true;
            this.btnSpectrum.Click += new System.EventHandler(this.btnSpectrum_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnAllColorHSL_B);
            this.groupBox2.Controls.Add(this.btnAllColorHSL_A);
            this.groupBox2.Controls.Add(this.btnAllColorYCC);
            this.groupBox2.Controls.Add(this.btnAllColorRGB);
            this.groupBox2.Location = new System.Drawing.Point(2, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(209, 57);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Color確認";
            // 
            // btnAllColorHSL_B
            // 
            this.btnAllColorHSL_B.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAllColorHSL_B.Location = new System.Drawing.Point(153, 18);
            this.btnAllColorHSL_B.Name = "btnAllColorHSL_B";
            this.btnAllColorHSL_B.Size = new System.Drawing.Size(45, 32);
            this.btnAllColorHSL_B.TabIndex = 14;
            this.btnAllColorHSL_B.Text = "HSL_B";
            this.btnAllColorHSL_B.UseVisualStyleBackColor = true;
            this.btnAllColorHSL_B.Click += new System.EventHandler(this.btnAllColorHSL_B_Click);
            // 
            // btnAllColorHSL_A
            // 
            this.btnAllColorHSL_A.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAllColorHSL_A.Location = new System.Drawing.Point(104, 18);
            this.btnAllColorHSL_A.Name = "btnAllColorHSL_A";
            this.btnAllColorHSL_A.Size = new System.Drawing.Size(45, 32);
            this.btnAllColorHSL_A.TabIndex = 13;
            this.btnAllColorHSL_A.Text = "HSL_A";
            this.btnAllColorHSL_A.UseVisualStyleBackColor = true;
            this.btnAllColorHSL_A.Click += new System.EventHandler(this.btnAllColorHSL_A_Click);
            // 
            // btnAllColorYCC
            // 
            this.btnAllColorYCC.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAllColorYCC.Location = new System.Drawing.Point(55, 18);
            this.btnAllColorYCC.Name = "btnAllColorYCC";
            this.btnAllColorYCC.Size = new System.Drawing.Size(45, 32);
            this.btnAllColorYCC.TabIndex = 12;
            this.btnAllColorYCC.Text = "YCC";
            this.btnAllColorYCC.UseVisualStyleBackColor = true;
            this.btnAllColorYCC.Click += new System.EventHandler(this.btnAllColorYCC_Click);
            // 
            // btnAllColorRGB
            // 
            this.btnAllColorRGB.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAllColorRGB.Location = new System.Drawing.Point(6, 18);
            this.btnAllColorRGB.Name = "btnAllColorRGB";
            this.btnAllColorRGB.Size = new System.Drawing.Size(45, 32);
            this.btnAllColorRGB.TabIndex = 11;
            this.btnAllColorRGB.Text = "RGB";
            this.btnAllColorRGB.UseVisualStyleBackColor = true;
            this.btnAllColorRGB.Click += new System.EventHandler(this.btnAllColorRGB_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "Color";
            // 
            // cbColorType
            // 
            this.cbColorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColorType.FormattingEnabled = true;
            this.cbColorType.Items.AddRange(new object[] {
            "RGB",
            "YCC",
            "HSL",
            "XYZ",
            "LAB",
            "CMYK"});
            this.cbColorType.Location = new System.Drawing.Point(43, 71);
            this.cbColorType.Name = "cbColorType";
            this.cbColorType.Size = new System.Drawing.Size(121, 20);
            this.cbColorType.TabIndex = 9;
            // 
            // gbColorRGB
            // 
            this.gbColorRGB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbColorRGB.Controls.Add(this.flpColorRGB);
            this.gbColorRGB.Location = new System.Drawing.Point(3, 101);
            this.gbColorRGB.Name = "gbColorRGB";
            this.gbColorRGB.Size = new System.Drawing.Size(218, 55);
            this.gbColorRGB.TabIndex = 6;
            this.gbColorRGB.TabStop = false;
            this.gbColorRGB.Text = "ALL";
            // 
            // flpColorRGB
            // 
            this.flpColorRGB.Controls.Add(this.btnCL_ALL_TC);
            this.flpColorRGB.Controls.Add(this.btnCL_ALL_GM);
            this.flpColorRGB.Controls.Add(this.btnCL_ALL_LV);
            this.flpColorRGB.Controls.Add(this.btnCL_ALL_BG);
            this.flpColorRGB.Controls.Add(this.btnCL_ALL_BL);
            this.flpColorRGB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpColorRGB.Location = new System.Drawing.Point(3, 15);
            this.flpColorRGB.Name = "flpColorRGB";
            this.flpColorRGB.Size = new System.Drawing.Size(212, 37);
            this.flpColorRGB.TabIndex = 1;
            // 
            // btnCL_ALL_TC
            // 
            this.btnCL_ALL_TC.Location = new System.Drawing.Point(3, 3);
            this.btnCL_ALL_TC.Name = "btnCL_ALL_TC";
            this.btnCL_ALL_TC.Size = new System.Drawing.Size(32, 32);
            this.btnCL_ALL_TC.TabIndex = 5;
            this.btnCL_ALL_TC.Text = "TC";
            this.btnCL_ALL_TC.UseVisualStyleBackColor = true;
            this.btnCL_ALL_TC.Click += new System.EventHandler(this.btnCL_ALL_TC_Click);
            // 
            // btnCL_ALL_GM
            // 
            this.btnCL_ALL_GM.Location = new System.Drawing.Point(41, 3);
            this.btnCL_ALL_GM.Name = "btnCL_ALL_GM";
            this.btnCL_ALL_GM.Size = new System.Drawing.Size(32, 32);
            this.btnCL_ALL_GM.TabIndex = 3;
            this.btnCL_ALL_GM.Text = "GM";
            this.btnCL_ALL_GM.UseVisualStyleBackColor = true;
            this.btnCL_ALL_GM.Click += new System.EventHandler(this.btnCL_ALL_GM_Click);
            // 
            // btnCL_ALL_LV
            // 
            this.btnCL_ALL_LV.Location = new System.Drawing.Point(79, 3);
            this.btnCL_ALL_LV.Name = "btnCL_ALL_LV";
            this.btnCL_ALL_LV.Size = new System.Drawing.Size(32, 32);
            this.btnCL_ALL_LV.TabIndex = 7;
            this.btnCL_ALL_LV.Text = "LV";
            this.btnCL_ALL_LV.UseVisualStyleBackColor = true;
            this.btnCL_ALL_LV.Click += new System.EventHandler(this.btnCL_ALL_LV_Click);
            // 
            // btnCL_ALL_BG
            // 
            this.btnCL_ALL_BG.Location = new System.Drawing.Point(117, 3);
            this.btnCL_ALL_BG.Name = "btnCL_ALL_BG";
            this.btnCL_ALL_BG.Size = new System.Drawing.Size(32, 32);
            this.btnCL_ALL_BG.TabIndex = 9;
            this.btnCL_ALL_BG.Text = "BG";
            this.btnCL_ALL_BG.UseVisualStyleBackColor = true;
            this.btnCL_ALL_BG.Click += new System.EventHandler(this.btnCL_ALL_BG_Click);
            // 
            // btnCL_ALL_BL
            // 
            this.btnCL_ALL_BL.Location = new System.Drawing.Point(155, 3);
            this.btnCL_ALL_BL.Name = "btnCL_ALL_BL";
            this.btnCL_ALL_BL.Size = new System.Drawing.Size(32, 32);
            this.btnCL_ALL_BL.TabIndex = 8;
            this.btnCL_ALL_BL.Text = "BL";
            this.btnCL_ALL_BL.UseVisualStyleBackColor = true;
            this.btnCL_ALL_BL.Click += new System.EventHandler(this.btnCL_ALL_BL_Click);
            // 
            // btnHistgram
            // 
            this.btnHistgram.Location = new System.Drawing.Point(5, 227);
            this.btnHistgram.Name = "btnHistgram";
            this.btnHistgram.Size = new System.Drawing.Size(70, 32);
            this.btnHistgram.TabIndex = 8;
            this.btnHistgram.Text = "Histgram";
            this.btnHistgram.UseVisualStyleBackColor = true;
            this.btnHistgram.Click += new System.EventHandler(this.btnHistgram_Click);
            // 
            // gbColorYCC
            // 
            this.gbColorYCC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbColorYCC.Controls.Add(this.flpColorYCC);
            this.gbColorYCC.Location = new System.Drawing.Point(2, 162);
            this.gbColorYCC.Name = "gbColorYCC";
            this.gbColorYCC.Size = new System.Drawing.Size(219, 59);
            this.gbColorYCC.TabIndex = 7;
            this.gbColorYCC.TabStop = false;
            this.gbColorYCC.Text = "AREA";
            // 
            // flpColorYCC
            // 
            this.flpColorYCC.Controls.Add(this.btnCL_AREA_TC);
            this.flpColorYCC.Controls.Add(this.btnCL_AREA_GM);
            this.flpColorYCC.Controls.Add(this.btnCL_AREA_LV);
            this.flpColorYCC.Controls.Add(this.btnCL_AREA_BG);
            this.flpColorYCC.Controls.Add(this.btnCL_AREA_BL);
            this.flpColorYCC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpColorYCC.Location = new System.Drawing.Point(3, 15);
            this.flpColorYCC.Name = "flpColorYCC";
            this.flpColorYCC.Size = new System.Drawing.Size(213, 41);
            this.flpColorYCC.TabIndex = 1;
            // 
            // btnCL_AREA_TC
            // 
            this.btnCL_AREA_TC.Location = new System.Drawing.Point(3, 3);
            this.btnCL_AREA_TC.Name = "btnCL_AREA_TC";
            this.btnCL_AREA_TC.Size = new System.Drawing.Size(32, 32);
            this.btnCL_AREA_TC.TabIndex = 5;
            this.btnCL_AREA_TC.Text = "TC";
            this.btnCL_AREA_TC.UseVisualStyleBackColor = true;
            this.btnCL_AREA_TC.Click += new System.EventHandler(this.btnCL_AREA_TC_Click);
            // 
            // btnCL_AREA_GM
            // 
            this.btnCL_AREA_GM.Location = new System.Drawing.Point(41, 3);
            this.btnCL_AREA_GM.Name = "btnCL_AREA_GM";
            this.btnCL_AREA_GM.Size = new System.Drawing.Size(32, 32);
            this.btnCL_AREA_GM.TabIndex = 3;
            this.btnCL_AREA_GM.Text = "GM";
            this.btnCL_AREA_GM.UseVisualStyleBackColor = true;
            this.btnCL_AREA_GM.Click += new System.EventHandler(this.btnCL_AREA_GM_Click);
            // 
            // btnCL_AREA_LV
            // 
            this.btnCL_AREA_LV.Location = new System.Drawing.Point(79, 3);
            this.btnCL_AREA_LV.Name = "btnCL_AREA_LV";
            this.btnCL_AREA_LV.Size = new System.Drawing.Size(32, 32);
            this.btnCL_AREA_LV.TabIndex = 7;
            this.btnCL_AREA_LV.Text = "LV";
            this.btnCL_AREA_LV.UseVisualStyleBackColor = true;
            this.btnCL_AREA_LV.Click += new System.EventHandler(this.btnCL_AREA_LV_Click);
            // 
            // btnCL_AREA_BG
            // 
            this.btnCL_AREA_BG.Location = new System.Drawing.Point(117, 3);
            this.btnCL_AREA_BG.Name = "btnCL_AREA_BG";
            this.btnCL_AREA_BG.Size = new System.Drawing.Size(32, 32);
            this.btnCL_AREA_BG.TabIndex = 9;
            this.btnCL_AREA_BG.Text = "BG";
            this.btnCL_AREA_BG.UseVisualStyleBackColor = true;
            this.btnCL_AREA_BG.Click += new System.EventHandler(this.btnCL_AREA_BG_Click);
            // 
            // btnCL_AREA_BL
            // 
            this.btnCL_AREA_BL.Location = new System.Drawing.Point(155, 3);
            this.btnCL_AREA_BL.Name = "btnCL_AREA_BL";
            this.btnCL_AREA_BL.Size = new System.Drawing.Size(32, 32);
            this.btnCL_AREA_BL.TabIndex = 8;
            this.btnCL_AREA_BL.Text = "BL";
            this.btnCL_AREA_BL.UseVisualStyleBackColor = true;
            this.btnCL_AREA_BL.Click += new System.EventHandler(this.btnCL_AREA_BL_Click);
            // 
            // cbLayer
            // 
            this.cbLayer.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbLayer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbLayer.Location = new System.Drawing.Point(79, 3);
            this.cbLayer.Name = "cbLayer";
            this.cbLayer.Size = new System.Drawing.Size(32, 32);
            this.cbLayer.TabIndex = 8;
            this.cbLayer.Text = "LY";
            this.cbLayer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbLayer.UseVisualStyleBackColor = true;
            this.cbLayer.CheckedChanged += new System.EventHandler(this.cbLayer_CheckedChanged);
            this.cbLayer.Click += new System.EventHandler(this.cbLayer_Click);
            // 
            // tabExecLayer
            // 
            this.tabExecLayer.Controls.Add(this.tabPage2);
            this.tabExecLayer.Location = new System.Drawing.Point(367, 36);
            this.tabExecLayer.Multiline = true;
            this.tabExecLayer.Name = "tabExecLayer";
            this.tabExecLayer.SelectedIndex = 0;
            this.tabExecLayer.Size = new System.Drawing.Size(235, 347);
            this.tabExecLayer.TabIndex = 9;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(227, 321);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "ノーマル";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.flowLayoutPanel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(227, 321);
            this.panel1.TabIndex = 22;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.btnLY_NL);
            this.flowLayoutPanel2.Controls.Add(this.btnLY_CH);
            this.flowLayoutPanel2.Controls.Add(this.btnLY_HD);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(227, 321);
            this.flowLayoutPanel2.TabIndex = 2;
            // 
            // btnLY_NL
            // 
            this.btnLY_NL.Location = new System.Drawing.Point(3, 3);
            this.btnLY_NL.Name = "btnLY_NL";
            this.btnLY_NL.Size = new System.Drawing.Size(32, 32);
            this.btnLY_NL.TabIndex = 7;
            this.btnLY_NL.Text = "NL";
            this.btnLY_NL.UseVisualStyleBackColor = true;
            this.btnLY_NL.Click += new System.EventHandler(this.btnLY_NL_Click);
            // 
            // btnLY_CH
            // 
            this.btnLY_CH.Location = new System.Drawing.Point(41, 3);
            this.btnLY_CH.Name = "btnLY_CH";
            this.btnLY_CH.Size = new System.Drawing.Size(32, 32);
            this.btnLY_CH.TabIndex = 5;
            this.btnLY_CH.Text = "CH";
            this.btnLY_CH.UseVisualStyleBackColor = true;
            this.btnLY_CH.Click += new System.EventHandler(this.btnLY_CH_Click);
            // 
            // btnLY_HD
            // 
            this.btnLY_HD.Location = new System.Drawing.Point(79, 3);
            this.btnLY_HD.Name = "btnLY_HD";
            this.btnLY_HD.Size = new System.Drawing.Size(32, 32);
            this.btnLY_HD.TabIndex = 6;
            this.btnLY_HD.Text = "HD";
            this.btnLY_HD.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Controls.Add(this.cbSharp);
            this.flowLayoutPanel1.Controls.Add(this.cbColor);
            this.flowLayoutPanel1.Controls.Add(this.cbLayer);
            this.flowLayoutPanel1.Controls.Add(this.cbBorder);
            this.flowLayoutPanel1.Controls.Add(this.cbArea);
            this.flowLayoutPanel1.Controls.Add(this.cbForm);
            this.flowLayoutPanel1.Controls.Add(this.cbReplace);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(939, 38);
            this.flowLayoutPanel1.TabIndex = 10;
            // 
            // cbBorder
            // 
            this.cbBorder.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbBorder.Location = new System.Drawing.Point(117, 3);
            this.cbBorder.Name = "cbBorder";
            this.cbBorder.Size = new System.Drawing.Size(32, 32);
            this.cbBorder.TabIndex = 9;
            this.cbBorder.Text = "BD";
            this.cbBorder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbBorder.UseVisualStyleBackColor = true;
            this.cbBorder.CheckedChanged += new System.EventHandler(this.cbBorder_CheckedChanged);
            this.cbBorder.Click += new System.EventHandler(this.cbBorder_Click);
            // 
            // cbArea
            // 
            this.cbArea.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbArea.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbArea.Location = new System.Drawing.Point(155, 3);
            this.cbArea.Name = "cbArea";
            this.cbArea.Size = new System.Drawing.Size(32, 32);
            this.cbArea.TabIndex = 10;
            this.cbArea.Text = "AR";
            this.cbArea.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbArea.UseVisualStyleBackColor = true;
            this.cbArea.CheckedChanged += new System.EventHandler(this.cbArea_CheckedChanged);
            this.cbArea.Click += new System.EventHandler(this.cbArea_Click);
            // 
            // cbForm
            // 
            this.cbForm.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbForm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbForm.Location = new System.Drawing.Point(193, 3);
            this.cbForm.Name = "cbForm";
            this.cbForm.Size = new System.Drawing.Size(32, 32);
            this.cbForm.TabIndex = 12;
            this.cbForm.Text = "FM";
            this.cbForm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbForm.UseVisualStyleBackColor = true;
            this.cbForm.CheckedChanged += new System.EventHandler(this.cbForm_CheckedChanged);
            this.cbForm.Click += new System.EventHandler(this.cbForm_Click);
            // 
            // cbReplace
            // 
            this.cbReplace.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbReplace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbReplace.Location = new System.Drawing.Point(231, 3);
            this.cbReplace.Name = "cbReplace";
            this.cbReplace.Size = new System.Drawing.Size(32, 32);
            this.cbReplace.TabIndex = 11;
            this.cbReplace.Text = "RP";
            this.cbReplace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbReplace.UseVisualStyleBackColor = true;
            this.cbReplace.CheckedChanged += new System.EventHandler(this.cbReplace_CheckedChanged);
            this.cbReplace.Click += new System.EventHandler(this.cbReplace_Click);
            // 
            // tabExecBorder
            // 
            this.tabExecBorder.Controls.Add(this.tpViNormal);
            this.tabExecBorder.Location = new System.Drawing.Point(465, 36);
            this.tabExecBorder.Multiline = true;
            this.tabExecBorder.Name = "tabExecBorder";
            this.tabExecBorder.SelectedIndex = 0;
            this.tabExecBorder.Size = new System.Drawing.Size(235, 347);
            this.tabExecBorder.TabIndex = 11;
            // 
            // tpViNormal
            // 
            this.tpViNormal.Controls.Add(this.panel2);
            this.tpViNormal.Location = new System.Drawing.Point(4, 22);
            this.tpViNormal.Name = "tpViNormal";
            this.tpViNormal.Size = new System.Drawing.Size(227, 321);
            this.tpViNormal.TabIndex = 0;
            this.tpViNormal.Text = "ノーマル";
            this.tpViNormal.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.flowLayoutPanel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(227, 321);
            this.panel2.TabIndex = 22;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.groupBox4);
            this.flowLayoutPanel3.Controls.Add(this.groupBox3);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(227, 321);
            this.flowLayoutPanel3.TabIndex = 2;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.flowLayoutPanel5);
            this.groupBox4.Location = new System.Drawing.Point(3, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(212, 55);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Speedy";
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Controls.Add(this.btnBD_SPD_OC);
            this.flowLayoutPanel5.Controls.Add(this.btnBD_SPD_MC);
            this.flowLayoutPanel5.Controls.Add(this.btnBD_SPD_GR);
            this.flowLayoutPanel5.Controls.Add(this.btnBD_SPD_BI);
            this.flowLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel5.Location = new System.Drawing.Point(3, 15);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(206, 37);
            this.flowLayoutPanel5.TabIndex = 1;
            // 
            // btnBD_SPD_OC
            // 
            this.btnBD_SPD_OC.Location = new System.Drawing.Point(3, 3);
            this.btnBD_SPD_OC.Name = "btnBD_SPD_OC";
            this.btnBD_SPD_OC.Size = new System.Drawing.Size(32, 32);
            this.btnBD_SPD_OC.TabIndex = 9;
            this.btnBD_SPD_OC.Text = "OC";
            this.btnBD_SPD_OC.UseVisualStyleBackColor = true;
            this.btnBD_SPD_OC.Click += new System.EventHandler(this.btnBD_SPD_OC_Click);
            // 
            // btnBD_SPD_MC
            // 
            this.btnBD_SPD_MC.Location = new System.Drawing.Point(41, 3);
            this.btnBD_SPD_MC.Name = "btnBD_SPD_MC";
            this.btnBD_SPD_MC.Size = new System.Drawing.Size(32, 32);
            this.btnBD_SPD_MC.TabIndex = 6;
            this.btnBD_SPD_MC.Text = "MC";
            this.btnBD_SPD_MC.UseVisualStyleBackColor = true;
            this.btnBD_SPD_MC.Click += new System.EventHandler(this.btnBD_SPD_MC_Click);
            // 
            // btnBD_SPD_GR
            // 
            this.btnBD_SPD_GR.Location = new System.Drawing.Point(79, 3);
            this.btnBD_SPD_GR.Name = "btnBD_SPD_GR";
            this.btnBD_SPD_GR.Size = new System.Drawing.Size(32, 32);
            this.btnBD_SPD_GR.TabIndex = 7;
            this.btnBD_SPD_GR.Text = "GR";
            this.btnBD_SPD_GR.UseVisualStyleBackColor = true;
            this.btnBD_SPD_GR.Click += new System.EventHandler(this.btnBD_SPD_GR_Click);
            // 
            // btnBD_SPD_BI
            // 
            this.btnBD_SPD_BI.Location = new System.Drawing.Point(117, 3);
            this.btnBD_SPD_BI.Name = "btnBD_SPD_BI";
            this.btnBD_SPD_BI.Size = new System.Drawing.Size(32, 32);
            this.btnBD_SPD_BI.TabIndex = 8;
            this.btnBD_SPD_BI.Text = "BI";
            this.btnBD_SPD_BI.UseVisualStyleBackColor = true;
            this.btnBD_SPD_BI.Click += new System.EventHandler(this.btnBD_SPD_BI_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.flowLayoutPanel4);
            this.groupBox3.Location = new System.Drawing.Point(3, 64);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(212, 55);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Quality";
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.btnBD_QLT_OC);
            this.flowLayoutPanel4.Controls.Add(this.btnBD_QLT_MC);
            this.flowLayoutPanel4.Controls.Add(this.btnBD_QLT_GR);
            this.flowLayoutPanel4.Controls.Add(this.btnBD_QLT_BI);
            this.flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel4.Location = new System.Drawing.Point(3, 15);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(206, 37);
            this.flowLayoutPanel4.TabIndex = 1;
            // 
            // btnBD_QLT_OC
            // 
            this.btnBD_QLT_OC.Location = new System.Drawing.Point(3, 3);
            this.btnBD_QLT_OC.Name = "btnBD_QLT_OC";
            this.btnBD_QLT_OC.Size = new System.Drawing.Size(32, 32);
            this.btnBD_QLT_OC.TabIndex = 11;
            this.btnBD_QLT_OC.Text = "OC";
            this.btnBD_QLT_OC.UseVisualStyleBackColor = true;
            this.btnBD_QLT_OC.Click += new System.EventHandler(this.btnBD_QLT_OC_Click);
            // 
            // btnBD_QLT_MC
            // 
            this.btnBD_QLT_MC.Location = new System.Drawing.Point(41, 3);
            this.btnBD_QLT_MC.Name = "btnBD_QLT_MC";
            this.btnBD_QLT_MC.Size = new System.Drawing.Size(32, 32);
            this.btnBD_QLT_MC.TabIndex = 6;
            this.btnBD_QLT_MC.Text = "MC";
            this.btnBD_QLT_MC.UseVisualStyleBackColor = true;
            this.btnBD_QLT_MC.Click += new System.EventHandler(this.btnBD_QLT_MC_Click);
            // 
            // btnBD_QLT_GR
            // 
            this.btnBD_QLT_GR.Location = new System.Drawing.Point(79, 3);
            this.btnBD_QLT_GR.Name = "btnBD_QLT_GR";
            this.btnBD_QLT_GR.Size = new System.Drawing.Size(32, 32);
            this.btnBD_QLT_GR.TabIndex = 9;
            this.btnBD_QLT_GR.Text = "GR";
            this.btnBD_QLT_GR.UseVisualStyleBackColor = true;
            this.btnBD_QLT_GR.Click += new System.EventHandler(this.btnBD_QLT_GR_Click);
            // 
            // btnBD_QLT_BI
            // 
            this.btnBD_QLT_BI.Location = new System.Drawing.Point(117, 3);
            this.btnBD_QLT_BI.Name = "btnBD_QLT_BI";
            this.btnBD_QLT_BI.Size = new System.Drawing.Size(32, 32);
            this.btnBD_QLT_BI.TabIndex = 10;
            this.btnBD_QLT_BI.Text = "BI";
            this.btnBD_QLT_BI.UseVisualStyleBackColor = true;
            this.btnBD_QLT_BI.Click += new System.EventHandler(this.btnBD_QLT_BI_Click);
            // 
            // tabExecArea
            // 
            this.tabExecArea.Controls.Add(this.tabPage3);
            this.tabExecArea.Location = new System.Drawing.Point(618, 36);
            this.tabExecArea.Multiline = true;
            this.tabExecArea.Name = "tabExecArea";
            this.tabExecArea.SelectedIndex = 0;
            this.tabExecArea.Size = new System.Drawing.Size(235, 347);
            this.tabExecArea.TabIndex = 12;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.panel3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(227, 321);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "ノーマル";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox8);
            this.panel3.Controls.Add(this.groupBox7);
            this.panel3.Controls.Add(this.groupBox6);
            this.panel3.Controls.Add(this.groupBox5);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(227, 321);
            this.panel3.TabIndex = 22;
            // 
            // groupBox8
            // 
            this.groupBox8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox8.Controls.Add(this.flowLayoutPanel8);
            this.groupBox8.Location = new System.Drawing.Point(3, 116);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(221, 55);
            this.groupBox8.TabIndex = 14;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "LocalArea";
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.Controls.Add(this.btnAR_FR);
            this.flowLayoutPanel8.Controls.Add(this.btnAR_FRG);
            this.flowLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel8.Location = new System.Drawing.Point(3, 15);
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            this.flowLayoutPanel8.Size = new System.Drawing.Size(215, 37);
            this.flowLayoutPanel8.TabIndex = 1;
            // 
            // btnAR_FR
            // 
            this.btnAR_FR.Location = new System.Drawing.Point(3, 3);
            this.btnAR_FR.Name = "btnAR_FR";
            this.btnAR_FR.Size = new System.Drawing.Size(32, 32);
            this.btnAR_FR.TabIndex = 7;
            this.btnAR_FR.Text = "BI";
            this.btnAR_FR.UseVisualStyleBackColor = true;
            this.btnAR_FR.Click += new System.EventHandler(this.btnAR_FR_Click);
            // 
            // btnAR_FRG
            // 
            this.btnAR_FRG.Location = new System.Drawing.Point(41, 3);
            this.btnAR_FRG.Name = "btnAR_FRG";
            this.btnAR_FRG.Size = new System.Drawing.Size(32, 32);
            this.btnAR_FRG.TabIndex = 8;
            this.btnAR_FRG.Text = "GS";
            this.btnAR_FRG.UseVisualStyleBackColor = true;
            this.btnAR_FRG.Click += new System.EventHandler(this.btnAR_FRG_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox7.Controls.Add(this.flowLayoutPanel7);
            this.groupBox7.Location = new System.Drawing.Point(3, 5);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(221, 55);
            this.groupBox7.TabIndex = 14;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "LargeArea(List)";
            // 
            // flowLayoutPanel7
            // 
            this.flowLayoutPanel7.Controls.Add(this.btnAR_RGB_TAT);
            this.flowLayoutPanel7.Controls.Add(this.btnAR_RGB_TMA);
            this.flowLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel7.Location = new System.Drawing.Point(3, 15);
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            this.flowLayoutPanel7.Size = new System.Drawing.Size(215, 37);
            this.flowLayoutPanel7.TabIndex = 1;
            // 
            // btnAR_RGB_TAT
            // 
            this.btnAR_RGB_TAT.Location = new System.Drawing.Point(3, 3);
            this.btnAR_RGB_TAT.Name = "btnAR_RGB_TAT";
            this.btnAR_RGB_TAT.Size = new System.Drawing.Size(32, 32);
            this.btnAR_RGB_TAT.TabIndex = 11;
            this.btnAR_RGB_TAT.Text = "AT";
            this.btnAR_RGB_TAT.UseVisualStyleBackColor = true;
            this.btnAR_RGB_TAT.Click += new System.EventHandler(this.btnAR_RGB_TAT_Click);
            // 
            // btnAR_RGB_TMA
            // 
            this.btnAR_RGB_TMA.Location = new System.Drawing.Point(41, 3);
            this.btnAR_RGB_TMA.Name = "btnAR_RGB_TMA";
            this.btnAR_RGB_TMA.Size = new System.Drawing.Size(32, 32);
            this.btnAR_RGB_TMA.TabIndex = 12;
            this.btnAR_RGB_TMA.Text = "MA";
            this.btnAR_RGB_TMA.UseVisualStyleBackColor = true;
            this.btnAR_RGB_TMA.Click += new System.EventHandler(this.btnAR_RGB_TMA_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox6.Controls.Add(this.flowLayoutPanel10);
            this.groupBox6.Location = new System.Drawing.Point(3, 173);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(221, 55);
            this.groupBox6.TabIndex = 13;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "ShortRoute";
            // 
            // flowLayoutPanel10
            // 
            this.flowLayoutPanel10.Controls.Add(this.btnAR_RGB_SP);
            this.flowLayoutPanel10.Controls.Add(this.btnAR_RGB_QT);
            this.flowLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel10.Location = new System.Drawing.Point(3, 15);
            this.flowLayoutPanel10.Name = "flowLayoutPanel10";
            this.flowLayoutPanel10.Size = new System.Drawing.Size(215, 37);
            this.flowLayoutPanel10.TabIndex = 1;
            // 
            // btnAR_RGB_SP
            // 
            this.btnAR_RGB_SP.Location = new System.Drawing.Point(3, 3);
            this.btnAR_RGB_SP.Name = "btnAR_RGB_SP";
            this.btnAR_RGB_SP.Size = new System.Drawing.Size(32, 32);
            this.btnAR_RGB_SP.TabIndex = 6;
            this.btnAR_RGB_SP.Text = "SP";
            this.btnAR_RGB_SP.UseVisualStyleBackColor = true;
            this.btnAR_RGB_SP.Click += new System.EventHandler(this.btnAR_RGB_SP_Click);
            // 
            // btnAR_RGB_QT
            // 
            this.btnAR_RGB_QT.Location = new System.Drawing.Point(41, 3);
            this.btnAR_RGB_QT.Name = "btnAR_RGB_QT";
            this.btnAR_RGB_QT.Size = new System.Drawing.Size(32, 32);
            this.btnAR_RGB_QT.TabIndex = 7;
            this.btnAR_RGB_QT.Text = "QT";
            this.btnAR_RGB_QT.UseVisualStyleBackColor = true;
            this.btnAR_RGB_QT.Click += new System.EventHandler(this.btnAR_RGB_QT_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.flowLayoutPanel6);
            this.groupBox5.Location = new System.Drawing.Point(3, 61);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(221, 55);
            this.groupBox5.TabIndex = 12;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "SmallArea";
            // 
            // flowLayoutPanel6
            // 
            this.flowLayoutPanel6.Controls.Add(this.btnAR_RGB_GAT);
            this.flowLayoutPanel6.Controls.Add(this.btnAR_RGB_GMA);
            this.flowLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel6.Location = new System.Drawing.Point(3, 15);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            this.flowLayoutPanel6.Size = new System.Drawing.Size(215, 37);
            this.flowLayoutPanel6.TabIndex = 2;
            // 
            // btnAR_RGB_GAT
            // 
            this.btnAR_RGB_GAT.Location = new System.Drawing.Point(3, 3);
            this.btnAR_RGB_GAT.Name = "btnAR_RGB_GAT";
            this.btnAR_RGB_GAT.Size = new System.Drawing.Size(32, 32);
            this.btnAR_RGB_GAT.TabIndex = 9;
            this.btnAR_RGB_GAT.Text = "AT";
            this.btnAR_RGB_GAT.UseVisualStyleBackColor = true;
            this.btnAR_RGB_GAT.Click += new System.EventHandler(this.btnAR_RGB_GAT_Click);
            // 
            // btnAR_RGB_GMA
            // 
            this.btnAR_RGB_GMA.Location = new System.Drawing.Point(41, 3);
            this.btnAR_RGB_GMA.Name = "btnAR_RGB_GMA";
            this.btnAR_RGB_GMA.Size = new System.Drawing.Size(32, 32);
            this.btnAR_RGB_GMA.TabIndex = 10;
            this.btnAR_RGB_GMA.Text = "MA";
            this.btnAR_RGB_GMA.UseVisualStyleBackColor = true;
            this.btnAR_RGB_GMA.Click += new System.EventHandler(this.btnAR_RGB_GMA_Click);
            // 
            // tabExecForm
            // 
            this.tabExecForm.Controls.Add(this.tabPage4);
            this.tabExecForm.Location = new System.Drawing.Point(702, 36);
            this.tabExecForm.Multiline = true;
            this.tabExecForm.Name = "tabExecForm";
            this.tabExecForm.SelectedIndex = 0;
            this.tabExecForm.Size = new System.Drawing.Size(235, 347);
            this.tabExecForm.TabIndex = 13;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.panel4);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(227, 321);
            this.tabPage4.TabIndex = 0;
            this.tabPage4.Text = "ノーマル";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.flowLayoutPanel16);
            this.panel4.Controls.Add(this.flowLayoutPanel15);
            this.panel4.Controls.Add(this.flowLayoutPanel14);
            this.panel4.Controls.Add(this.flowLayoutPanel13);
            this.panel4.Controls.Add(this.flowLayoutPanel12);
            this.panel4.Controls.Add(this.flowLayoutPanel9);
            this.panel4.Controls.Add(this.flowLayoutPanel11);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(227, 321);
            this.panel4.TabIndex = 22;
            // 
            // flowLayoutPanel16
            // 
            this.flowLayoutPanel16.Controls.Add(this.btnFM_eSA);
            this.flowLayoutPanel16.Controls.Add(this.btnFM_eSM);
            this.flowLayoutPanel16.Controls.Add(this.btnFM_eM);
            this.flowLayoutPanel16.Location = new System.Drawing.Point(3, 248);
            this.flowLayoutPanel16.Name = "flowLayoutPanel16";
            this.flowLayoutPanel16.Size = new System.Drawing.Size(215, 37);
            this.flowLayoutPanel16.TabIndex = 20;
            // 
            // btnFM_eSA
            // 
            this.btnFM_eSA.Location = new System.Drawing.Point(3, 3);
            this.btnFM_eSA.Name = "btnFM_eSA";
            this.btnFM_eSA.Size = new System.Drawing.Size(32, 32);
            this.btnFM_eSA.TabIndex = 12;
            this.btnFM_eSA.Text = "CA";
            this.btnFM_eSA.UseVisualStyleBackColor = true;
            this.btnFM_eSA.Click += new System.EventHandler(this.btnFM_eSA_Click);
            // 
            // btnFM_eSM
            // 
            this.btnFM_eSM.Location = new System.Drawing.Point(41, 3);
            this.btnFM_eSM.Name = "btnFM_eSM";
            this.btnFM_eSM.Size = new System.Drawing.Size(32, 32);
            this.btnFM_eSM.TabIndex = 13;
            this.btnFM_eSM.Text = "CM";
            this.btnFM_eSM.UseVisualStyleBackColor = true;
            this.btnFM_eSM.Click += new System.EventHandler(this.btnFM_eSM_Click);
            // 
            // btnFM_eM
            // 
            this.btnFM_eM.Location = new System.Drawing.Point(79, 3);
            this.btnFM_eM.Name = "btnFM_eM";
            this.btnFM_eM.Size = new System.Drawing.Size(32, 32);
            this.btnFM_eM.TabIndex = 9;
            this.btnFM_eM.Text = "eM";
            this.btnFM_eM.UseVisualStyleBackColor = true;
            this.btnFM_eM.Visible = false;
            this.btnFM_eM.Click += new System.EventHandler(this.btnFM_eM_Click);
            // 
            // flowLayoutPanel15
            // 
            this.flowLayoutPanel15.Controls.Add(this.btnFM_SSO);
            this.flowLayoutPanel15.Controls.Add(this.btnFM_SSI);
            this.flowLayoutPanel15.Location = new System.Drawing.Point(3, 207);
            this.flowLayoutPanel15.Name = "flowLayoutPanel15";
            this.flowLayoutPanel15.Size = new System.Drawing.Size(215, 37);
            this.flowLayoutPanel15.TabIndex = 19;
            // 
            // btnFM_SSO
            // 
            this.btnFM_SSO.Location = new System.Drawing.Point(3, 3);
            this.btnFM_SSO.Name = "btnFM_SSO";
            this.btnFM_SSO.Size = new System.Drawing.Size(32, 32);
            this.btnFM_SSO.TabIndex = 12;
            this.btnFM_SSO.Text = "S凸";
            this.btnFM_SSO.UseVisualStyleBackColor = true;
            this.btnFM_SSO.Click += new System.EventHandler(this.btnFM_SSO_Click);
            // 
            // btnFM_SSI
            // 
            this.btnFM_SSI.Location = new System.Drawing.Point(41, 3);
            this.btnFM_SSI.Name = "btnFM_SSI";
            this.btnFM_SSI.Size = new System.Drawing.Size(32, 32);
            this.btnFM_SSI.TabIndex = 9;
            this.btnFM_SSI.Text = "S凹";
            this.btnFM_SSI.UseVisualStyleBackColor = true;
            this.btnFM_SSI.Click += new System.EventHandler(this.btnFM_SSI_Click);
            // 
            // flowLayoutPanel14
            // 
            this.flowLayoutPanel14.Controls.Add(this.btnFM_PL);
            this.flowLayoutPanel14.Controls.Add(this.btnFM_RC);
            this.flowLayoutPanel14.Location = new System.Drawing.Point(3, 126);
            this.flowLayoutPanel14.Name = "flowLayoutPanel14";
            this.flowLayoutPanel14.Size = new System.Drawing.Size(215, 37);
            this.flowLayoutPanel14.TabIndex = 18;
            // 
            // btnFM_PL
            // 
            this.btnFM_PL.Location = new System.Drawing.Point(3, 3);
            this.btnFM_PL.Name = "btnFM_PL";
            this.btnFM_PL.Size = new System.Drawing.Size(32, 32);
            this.btnFM_PL.TabIndex = 12;
            this.btnFM_PL.Text = "PL";
            this.btnFM_PL.UseVisualStyleBackColor = true;
            this.btnFM_PL.Click += new System.EventHandler(this.btnFM_PL_Click);
            // 
            // btnFM_RC
            // 
            this.btnFM_RC.Location = new System.Drawing.Point(41, 3);
            this.btnFM_RC.Name = "btnFM_RC";
            this.btnFM_RC.Size = new System.Drawing.Size(32, 32);
            this.btnFM_RC.TabIndex = 9;
            this.btnFM_RC.Text = "RC";
            this.btnFM_RC.UseVisualStyleBackColor = true;
            this.btnFM_RC.Click += new System.EventHandler(this.btnFM_RC_Click);
            // 
            // flowLayoutPanel13
            // 
            this.flowLayoutPanel13.Controls.Add(this.btnFM_SC);
            this.flowLayoutPanel13.Controls.Add(this.btnFM_CS);
            this.flowLayoutPanel13.Location = new System.Drawing.Point(3, 167);
            this.flowLayoutPanel13.Name = "flowLayoutPanel13";
            this.flowLayoutPanel13.Size = new System.Drawing.Size(215, 37);
            this.flowLayoutPanel13.TabIndex = 17;
            // 
            // btnFM_SC
            // 
            this.btnFM_SC.Location = new System.Drawing.Point(3, 3);
            this.btnFM_SC.Name = "btnFM_SC";
            this.btnFM_SC.Size = new System.Drawing.Size(32, 32);
            this.btnFM_SC.TabIndex = 9;
            this.btnFM_SC.Text = "SC";
            this.btnFM_SC.UseVisualStyleBackColor = true;
            this.btnFM_SC.Click += new System.EventHandler(this.btnFM_SC_Click);
            // 
            // btnFM_CS
            // 
            this.btnFM_CS.Location = new System.Drawing.Point(41, 3);
            this.btnFM_CS.Name = "btnFM_CS";
            this.btnFM_CS.Size = new System.Drawing.Size(32, 32);
            this.btnFM_CS.TabIndex = 12;
            this.btnFM_CS.Text = "CS";
            this.btnFM_CS.UseVisualStyleBackColor = true;
            this.btnFM_CS.Click += new System.EventHandler(this.btnFM_CS_Click);
            // 
            // flowLayoutPanel12
            // 
            this.flowLayoutPanel12.Controls.Add(this.btnFM_LS1);
            this.flowLayoutPanel12.Controls.Add(this.btnFM_LS2);
            this.flowLayoutPanel12.Location = new System.Drawing.Point(3, 86);
            this.flowLayoutPanel12.Name = "flowLayoutPanel12";
            this.flowLayoutPanel12.Size = new System.Drawing.Size(215, 37);
            this.flowLayoutPanel12.TabIndex = 17;
            // 
            // btnFM_LS1
            // 
            this.btnFM_LS1.Location = new System.Drawing.Point(3, 3);
            this.btnFM_LS1.Name = "btnFM_LS1";
            this.btnFM_LS1.Size = new System.Drawing.Size(32, 32);
            this.btnFM_LS1.TabIndex = 11;
            this.btnFM_LS1.Text = "L凸";
            this.btnFM_LS1.UseVisualStyleBackColor = true;
            this.btnFM_LS1.Click += new System.EventHandler(this.btnFM_LS1_Click);
            // 
            // btnFM_LS2
            // 
            this.btnFM_LS2.Location = new System.Drawing.Point(41, 3);
            this.btnFM_LS2.Name = "btnFM_LS2";
            this.btnFM_LS2.Size = new System.Drawing.Size(32, 32);
            this.btnFM_LS2.TabIndex = 12;
            this.btnFM_LS2.Text = "L凹";
            this.btnFM_LS2.UseVisualStyleBackColor = true;
            this.btnFM_LS2.Click += new System.EventHandler(this.btnFM_LS2_Click);
            // 
            // flowLayoutPanel9
            // 
            this.flowLayoutPanel9.Controls.Add(this.btnFM_WP);
            this.flowLayoutPanel9.Controls.Add(this.btnFM_SWP);
            this.flowLayoutPanel9.Location = new System.Drawing.Point(3, 4);
            this.flowLayoutPanel9.Name = "flowLayoutPanel9";
            this.flowLayoutPanel9.Size = new System.Drawing.Size(215, 37);
            this.flowLayoutPanel9.TabIndex = 15;
            // 
            // btnFM_WP
            // 
            this.btnFM_WP.Location = new System.Drawing.Point(3, 3);
            this.btnFM_WP.Name = "btnFM_WP";
            this.btnFM_WP.Size = new System.Drawing.Size(32, 32);
            this.btnFM_WP.TabIndex = 13;
            this.btnFM_WP.Text = "WP";
            this.btnFM_WP.UseVisualStyleBackColor = true;
            this.btnFM_WP.Click += new System.EventHandler(this.btnFM_WP_Click);
            // 
            // btnFM_SWP
            // 
            this.btnFM_SWP.Location = new System.Drawing.Point(41, 3);
            this.btnFM_SWP.Name = "btnFM_SWP";
            this.btnFM_SWP.Size = new System.Drawing.Size(32, 32);
            this.btnFM_SWP.TabIndex = 14;
            this.btnFM_SWP.Text = "SW";
            this.btnFM_SWP.UseVisualStyleBackColor = true;
            this.btnFM_SWP.Visible = false;
            this.btnFM_SWP.Click += new System.EventHandler(this.btnFM_SWP_Click);
            // 
            // flowLayoutPanel11
            // 
            this.flowLayoutPanel11.Controls.Add(this.btnFM_PS);
            this.flowLayoutPanel11.Controls.Add(this.btnFM_TX);
            this.flowLayoutPanel11.Location = new System.Drawing.Point(3, 45);
            this.flowLayoutPanel11.Name = "flowLayoutPanel11";
            this.flowLayoutPanel11.Size = new System.Drawing.Size(215, 37);
            this.flowLayoutPanel11.TabIndex = 16;
            // 
            // btnFM_PS
            // 
            this.btnFM_PS.Location = new System.Drawing.Point(3, 3);
            this.btnFM_PS.Name = "btnFM_PS";
            this.btnFM_PS.Size = new System.Drawing.Size(32, 32);
            this.btnFM_PS.TabIndex = 11;
            this.btnFM_PS.Text = "PS";
            this.btnFM_PS.UseVisualStyleBackColor = true;
            this.btnFM_PS.Click += new System.EventHandler(this.btnFM_PS_Click);
            // 
            // btnFM_TX
            // 
            this.btnFM_TX.Location = new System.Drawing.Point(41, 3);
            this.btnFM_TX.Name = "btnFM_TX";
            this.btnFM_TX.Size = new System.Drawing.Size(32, 32);
            this.btnFM_TX.TabIndex = 10;
            this.btnFM_TX.Text = "TX";
            this.btnFM_TX.UseVisualStyleBackColor = true;
            this.btnFM_TX.Click += new System.EventHandler(this.btnFM_TX_Click);
            // 
            // iPictExecToolbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(942, 394);
            this.Controls.Add(this.tabExecForm);
            this.Controls.Add(this.tabExecArea);
            this.Controls.Add(this.tabExecBorder);
            this.Controls.Add(this.tabExecLayer);
            this.Controls.Add(this.tabExecColor);
            this.Controls.Add(this.panelTab);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.menuExecTool);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MainMenuStrip = this.menuExecTool;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(250, 420);
            this.Name = "iPictExecToolbox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ExecTool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.iPictExecToolbox_FormClosing);
            this.flpSharpRGB.ResumeLayout(false);
            this.tabExecSharp.ResumeLayout(false);
            this.tpNormal.ResumeLayout(false);
            this.ExecToolSharpPanel.ResumeLayout(false);
            this.gbSharpRGB.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.plData1.ResumeLayout(false);
            this.plData1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbHRadius)).EndInit();
            this.plData3.ResumeLayout(false);
            this.plData3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbLRadius)).EndInit();
            this.plData2.ResumeLayout(false);
            this.plData2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbMRadius)).EndInit();
            this.gbSharpYCC.ResumeLayout(false);
            this.flpSharpYCC.ResumeLayout(false);
            this.menuExecTool.ResumeLayout(false);
            this.menuExecTool.PerformLayout();
            this.panelTab.ResumeLayout(false);
            this.tabExecColor.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ExecToolColorPanel.ResumeLayout(false);
            this.ExecToolColorPanel.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.gbColorRGB.ResumeLayout(false);
            this.flpColorRGB.ResumeLayout(false);
            this.gbColorYCC.ResumeLayout(false);
            this.flpColorYCC.ResumeLayout(false);
            this.tabExecLayer.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.tabExecBorder.ResumeLayout(false);
            this.tpViNormal.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.flowLayoutPanel4.ResumeLayout(false);
            this.tabExecArea.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.flowLayoutPanel8.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.flowLayoutPanel7.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.flowLayoutPanel10.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.flowLayoutPanel6.ResumeLayout(false);
            this.tabExecForm.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.flowLayoutPanel16.ResumeLayout(false);
            this.flowLayoutPanel15.ResumeLayout(false);
            this.flowLayoutPanel14.ResumeLayout(false);
            this.flowLayoutPanel13.ResumeLayout(false);
            this.flowLayoutPanel12.ResumeLayout(false);
            this.flowLayoutPanel9.ResumeLayout(false);
            this.flowLayoutPanel11.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flpSharpRGB;
        private System.Windows.Forms.Button btnSP_RGB_SG;
        private System.Windows.Forms.Button btnSP_RGB_PF;
        private System.Windows.Forms.Button btnSP_RGB_SC;
        private System.Windows.Forms.Button btnSP_RGB_SD;
        private System.Windows.Forms.Button btnSP_RGB_SN;
        private System.Windows.Forms.Button btnSP_RGB_PA;
        private System.Windows.Forms.Button btnSP_RGB_SF;
        private System.Windows.Forms.TabControl tabExecSharp;
        private System.Windows.Forms.TabPage tpNormal;
        private System.Windows.Forms.GroupBox gbSharpRGB;
        private System.Windows.Forms.GroupBox gbSharpYCC;
        private System.Windows.Forms.FlowLayoutPanel flpSharpYCC;
        private System.Windows.Forms.Button btnSP_YCC_SG;
        private System.Windows.Forms.Button btnSP_YCC_PF;
        private System.Windows.Forms.Button btnSP_YCC_SC;
        private System.Windows.Forms.Button btnSP_YCC_SD;
        private System.Windows.Forms.Button btnSP_YCC_SN;
        private System.Windows.Forms.Button btnSP_YCC_PA;
        private System.Windows.Forms.Button btnSP_YCC_SF;
        private System.Windows.Forms.MenuStrip menuExecTool;
        private System.Windows.Forms.ToolStripMenuItem tsmEdit;
        private System.Windows.Forms.ToolStripMenuItem menuClipCopy;
        private System.Windows.Forms.ToolStripMenuItem menuClipPaste;
        private System.Windows.Forms.Panel plData1;
        private mibeVio.iTextBox tbHRadius;
        private System.Windows.Forms.TrackBar trbHRadius;
        private System.Windows.Forms.Label lblData1;
        private System.Windows.Forms.Panel plData2;
        private mibeVio.iTextBox tbMRadius;
        private System.Windows.Forms.TrackBar trbMRadius;
        private System.Windows.Forms.Label lblData2;
        private System.Windows.Forms.Panel plData3;
        private mibeVio.iTextBox tbLRadius;
        private System.Windows.Forms.TrackBar trbLRadius;
        private System.Windows.Forms.Label lblData3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TabPage tpBinary;
        private System.Windows.Forms.Panel ExecToolSharpPanel;
        private System.Windows.Forms.CheckBox cbSharp;
        private System.Windows.Forms.TabPage tpOutLine;
        private System.Windows.Forms.CheckBox cbColor;
        private System.Windows.Forms.Panel panelTab;
        private System.Windows.Forms.TabControl tabExecColor;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel ExecToolColorPanel;
        private System.Windows.Forms.GroupBox gbColorRGB;
        private System.Windows.Forms.FlowLayoutPanel flpColorRGB;
        private System.Windows.Forms.Button btnCL_ALL_TC;
        private System.Windows.Forms.Button btnCL_ALL_GM;
        private System.Windows.Forms.GroupBox gbColorYCC;
        private System.Windows.Forms.FlowLayoutPanel flpColorYCC;
        private System.Windows.Forms.Button btnCL_AREA_TC;
        private System.Windows.Forms.Button btnCL_AREA_GM;
        private System.Windows.Forms.Button btnCL_ALL_LV;
        private System.Windows.Forms.Button btnCL_AREA_LV;
        private System.Windows.Forms.CheckBox cbLayer;
        private System.Windows.Forms.TabControl tabExecLayer;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Button btnLY_CH;
        private System.Windows.Forms.Button btnLY_HD;
        private System.Windows.Forms.Button btnLY_NL;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbColorType;
        private System.Windows.Forms.Button btnHistgram;
        private System.Windows.Forms.Button btnAllColorRGB;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnAllColorYCC;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnCL_ALL_BL;
        private System.Windows.Forms.Button btnCL_AREA_BL;
        private System.Windows.Forms.Button btnSpectrum;
        private System.Windows.Forms.Button btnCL_ALL_BG;
        private System.Windows.Forms.Button btnCL_AREA_BG;
        private System.Windows.Forms.CheckBox cbBorder;
        private System.Windows.Forms.TabControl tabExecBorder;
        private System.Windows.Forms.TabPage tpViNormal;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Button btnBD_SPD_MC;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.Button btnBD_SPD_GR;
        private System.Windows.Forms.Button btnBD_SPD_BI;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.Button btnBD_QLT_MC;
        private System.Windows.Forms.Button btnBD_QLT_GR;
        private System.Windows.Forms.Button btnBD_QLT_BI;
        private System.Windows.Forms.Button btnBD_SPD_OC;
        private System.Windows.Forms.Button btnBD_QLT_OC;
        private System.Windows.Forms.Button btnAllColorHSL_A;
        private System.Windows.Forms.CheckBox cbArea;
        private System.Windows.Forms.TabControl tabExecArea;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
        private System.Windows.Forms.Button btnAR_RGB_GAT;
        private System.Windows.Forms.Button btnAR_RGB_SP;
        private System.Windows.Forms.Button btnAllColorHSL_B;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel10;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnAR_RGB_GMA;
        private System.Windows.Forms.Button btnAR_RGB_TAT;
        private System.Windows.Forms.Button btnAR_RGB_TMA;
        private System.Windows.Forms.CheckBox cbReplace;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel7;
        private System.Windows.Forms.Button btnAR_RGB_QT;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel8;
        private System.Windows.Forms.Button btnAR_FR;
        private System.Windows.Forms.Button btnAR_FRG;
        private System.Windows.Forms.CheckBox cbForm;
        private System.Windows.Forms.TabControl tabExecForm;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel9;
        private System.Windows.Forms.Button btnFM_LS1;
        private System.Windows.Forms.Button btnFM_CS;
        private System.Windows.Forms.Button btnFM_SC;
        private System.Windows.Forms.Button btnFM_TX;
        private System.Windows.Forms.Button btnFM_WP;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel13;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel12;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel11;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel14;
        private System.Windows.Forms.Button btnFM_PL;
        private System.Windows.Forms.Button btnFM_RC;
        private System.Windows.Forms.Button btnFM_LS2;
        private System.Windows.Forms.Button btnFM_SWP;
        private System.Windows.Forms.Button btnFM_PS;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel15;
        private System.Windows.Forms.Button btnFM_SSO;
        private System.Windows.Forms.Button btnFM_SSI;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel16;
        private System.Windows.Forms.Button btnFM_eSA;
        private System.Windows.Forms.Button btnFM_eM;
        private System.Windows.Forms.Button btnFM_eSM;
    }
}
