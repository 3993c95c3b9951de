namespace briveZa
{
  partial class iPictExecBinaryForm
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

    #region Windows フォーム デザイナで生成されたコード

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.menuMainStrip = new System.Windows.Forms.MenuStrip();
      this.tsmenuEdit = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmenuCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.gbArea = new System.Windows.Forms.GroupBox();
      this.rbBlack = new System.Windows.Forms.RadioButton();
      this.rbWhite = new System.Windows.Forms.RadioButton();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.panel2 = new System.Windows.Forms.Panel();
      this.tbEdgeMax = new mibeVio.iTextBox(this.components);
      this.lblMax = new System.Windows.Forms.Label();
      this.trbMax = new System.Windows.Forms.TrackBar();
      this.panel1 = new System.Windows.Forms.Panel();
      this.tbEdgeMin = new mibeVio.iTextBox(this.components);
      this.lblMin = new System.Windows.Forms.Label();
      this.trbMin = new System.Windows.Forms.TrackBar();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.cbShiftLock = new System.Windows.Forms.CheckBox();
      this.menuMainStrip.SuspendLayout();
      this.gbArea.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trbMax)).BeginInit();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trbMin)).BeginInit();
      this.SuspendLayout();
      // 
      // menuMainStrip
      // 
      this.menuMainStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmenuEdit});
      this.menuMainStrip.Location = new System.Drawing.Point(0, 0);
      this.menuMainStrip.Name = "menuMainStrip";
      this.menuMainStrip.Size = new System.Drawing.Size(234, 26);
      this.menuMainStrip.TabIndex = 32;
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
      // gbArea
      // 
      this.gbArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.gbArea.Controls.Add(this.rbBlack);
      this.gbArea.Controls.Add(this.rbWhite);
      this.gbArea.Location = new System.Drawing.Point(7, 142);
      this.gbArea.Name = "gbArea";
      this.gbArea.Size = new System.Drawing.Size(200, 62);
      this.gbArea.TabIndex = 55;
      this.gbArea.TabStop = false;
      this.gbArea.Text = "領域";
      // 
      // rbBlack
      // 
      this.rbBlack.AutoSize = true;
      this.rbBlack.Checked = true;
      this.rbBlack.Location = new System.Drawing.Point(6, 18);
      this.rbBlack.Name = "rbBlack";
      this.rbBlack.Size = new System.Drawing.Size(47, 16);
      this.rbBlack.TabIndex = 1;
      this.rbBlack.TabStop = true;
      this.rbBlack.Text = "黒域";
      this.rbBlack.UseVisualStyleBackColor = true;
      this.rbBlack.CheckedChanged += new System.EventHandler(this.rbBlack_CheckedChanged);
      // 
      // rbWhite
      // 
      this.rbWhite.AutoSize = true;
      this.rbWhite.Location = new System.Drawing.Point(6, 40);
      this.rbWhite.Name = "rbWhite";
      this.rbWhite.Size = new System.Drawing.Size(47, 16);
      this.rbWhite.TabIndex = 0;
      this.rbWhite.Text = "白域";
      this.rbWhite.UseVisualStyleBackColor = true;
      this.rbWhite.CheckedChanged += new System.EventHandler(this.rbWhite_CheckedChanged);
      // 
      // groupBox3
      // 
      this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox3.Controls.Add(this.panel2);
      this.groupBox3.Controls.Add(this.panel1);
      this.groupBox3.Controls.Add(this.gbArea);
      this.groupBox3.Location = new System.Drawing.Point(9, 12);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(213, 210);
      this.groupBox3.TabIndex = 58;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "二値化範囲";
      // 
      // panel2
      // 
      this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panel2.Controls.Add(this.tbEdgeMax);
      this.panel2.Controls.Add(this.lblMax);
      this.panel2.Controls.Add(this.trbMax);
      this.panel2.Location = new System.Drawing.Point(6, 74);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(196, 50);
      this.panel2.TabIndex = 74;
      // 
      // tbEdgeMax
      // 
      this.tbEdgeMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.tbEdgeMax.ImeMode = System.Windows.Forms.ImeMode.Disable;
      this.tbEdgeMax.Location = new System.Drawing.Point(149, 14);
      this.tbEdgeMax.Name = "tbEdgeMax";
      this.tbEdgeMax.PermitChars = null;
      this.tbEdgeMax.Size = new System.Drawing.Size(34, 19);
      this.tbEdgeMax.TabIndex = 71;
      this.tbEdgeMax.Text = "255";
      this.tbEdgeMax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbEdgeMax_KeyDown);
      this.tbEdgeMax.Leave += new System.EventHandler(this.tbEdgeMax_Leave);
      // 
      // lblMax
      // 
      this.lblMax.AutoSize = true;
      this.lblMax.Location = new System.Drawing.Point(7, 17);
      this.lblMax.Name = "lblMax";
      this.lblMax.Size = new System.Drawing.Size(26, 12);
      this.lblMax.TabIndex = 15;
      this.lblMax.Text = "Max";
      // 
      // trbMax
      // 
      this.trbMax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.trbMax.Location = new System.Drawing.Point(43, 3);
      this.trbMax.Margin = new System.Windows.Forms.Padding(0);
      this.trbMax.Maximum = 255;
      this.trbMax.Name = "trbMax";
      this.trbMax.Size = new System.Drawing.Size(103, 45);
      this.trbMax.TabIndex = 70;
      this.trbMax.TickFrequency = 0;
      this.trbMax.TickStyle = System.Windows.Forms.TickStyle.Both;
      this.trbMax.Value = 255;
      this.trbMax.Scroll += new System.EventHandler(this.trbMax_Scroll);
      // 
      // panel1
      // 
      this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panel1.Controls.Add(this.tbEdgeMin);
      this.panel1.Controls.Add(this.lblMin);
      this.panel1.Controls.Add(this.trbMin);
      this.panel1.Location = new System.Drawing.Point(6, 18);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(196, 50);
      this.panel1.TabIndex = 73;
      // 
      // tbEdgeMin
      // 
      this.tbEdgeMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.tbEdgeMin.ImeMode = System.Windows.Forms.ImeMode.Disable;
      this.tbEdgeMin.Location = new System.Drawing.Point(149, 16);
      this.tbEdgeMin.Name = "tbEdgeMin";
      this.tbEdgeMin.PermitChars = null;
      this.tbEdgeMin.Size = new System.Drawing.Size(34, 19);
      this.tbEdgeMin.TabIndex = 68;
      this.tbEdgeMin.Text = "0";
      this.tbEdgeMin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbEdgeMin_KeyDown);
      this.tbEdgeMin.Leave += new System.EventHandler(this.tbEdgeMin_Leave);
      // 
      // lblMin
      // 
      this.lblMin.AutoSize = true;
      this.lblMin.Location = new System.Drawing.Point(7, 19);
      this.lblMin.Name = "lblMin";
      this.lblMin.Size = new System.Drawing.Size(23, 12);
      this.lblMin.TabIndex = 15;
      this.lblMin.Text = "Min";
      // 
      // trbMin
      // 
      this.trbMin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.trbMin.Location = new System.Drawing.Point(43, 4);
      this.trbMin.Margin = new System.Windows.Forms.Padding(0);
      this.trbMin.Maximum = 255;
      this.trbMin.Name = "trbMin";
      this.trbMin.Size = new System.Drawing.Size(103, 45);
      this.trbMin.TabIndex = 15;
      this.trbMin.TickFrequency = 0;
      this.trbMin.TickStyle = System.Windows.Forms.TickStyle.Both;
      this.trbMin.Scroll += new System.EventHandler(this.trbMin_Scroll);
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(151, 278);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(71, 33);
      this.btnOK.TabIndex = 59;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(74, 278);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(71, 33);
      this.btnCancel.TabIndex = 60;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // cbShiftLock
      // 
      this.cbShiftLock.Appearance = System.Windows.Forms.Appearance.Button;
      this.cbShiftLock.Location = new System.Drawing.Point(9, 228);
      this.cbShiftLock.Name = "cbShiftLock";
      this.cbShiftLock.Size = new System.Drawing.Size(213, 35);
      this.cbShiftLock.TabIndex = 61;
      this.cbShiftLock.Text = "ShiftLock";
      this.cbShiftLock.UseVisualStyleBackColor = true;
      this.cbShiftLock.CheckedChanged += new System.EventHandler(this.cbShiftLock_CheckedChanged);
      // 
      // iPictExecBinaryForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(234, 626);
      this.Controls.Add(this.cbShiftLock);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.groupBox3);
      this.Controls.Add(this.menuMainStrip);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.MinimumSize = new System.Drawing.Size(250, 100);
      this.Name = "iPictExecBinaryForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "ParameterToolBox";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.iPictExecBinaryForm_FormClosing);
      this.Move += new System.EventHandler(this.iPictExecBinaryForm_Move);
      this.menuMainStrip.ResumeLayout(false);
      this.menuMainStrip.PerformLayout();
      this.gbArea.ResumeLayout(false);
      this.gbArea.PerformLayout();
      this.groupBox3.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trbMax)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trbMin)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.MenuStrip menuMainStrip;
    private System.Windows.Forms.ToolStripMenuItem tsmenuEdit;
    private System.Windows.Forms.ToolStripMenuItem tsmenuCopy;
    private System.Windows.Forms.GroupBox gbArea;
    private System.Windows.Forms.RadioButton rbBlack;
    private System.Windows.Forms.RadioButton rbWhite;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.CheckBox cbShiftLock;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Label lblMax;
    private System.Windows.Forms.TrackBar trbMax;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label lblMin;
    private System.Windows.Forms.TrackBar trbMin;
    private mibeVio.iTextBox tbEdgeMin;
    private mibeVio.iTextBox tbEdgeMax;
  }
}
