namespace briveZa
{
    partial class iPictBorderToolForm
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.plData3 = new System.Windows.Forms.Panel();
            this.rbData3 = new System.Windows.Forms.RadioButton();
            this.tbData3 = new mibeVio.iTextBox(this.components);
            this.trbData3 = new System.Windows.Forms.TrackBar();
            this.plData4 = new System.Windows.Forms.Panel();
            this.rbData4 = new System.Windows.Forms.RadioButton();
            this.tbData4 = new mibeVio.iTextBox(this.components);
            this.trbData4 = new System.Windows.Forms.TrackBar();
            this.plData5 = new System.Windows.Forms.Panel();
            this.rbData5 = new System.Windows.Forms.RadioButton();
            this.tbData5 = new mibeVio.iTextBox(this.components);
            this.trbData5 = new System.Windows.Forms.TrackBar();
            this.plData6 = new System.Windows.Forms.Panel();
            this.tbData6 = new mibeVio.iTextBox(this.components);
            this.trbData6 = new System.Windows.Forms.TrackBar();
            this.lblData6 = new System.Windows.Forms.Label();
            this.lblTitle2 = new System.Windows.Forms.Label();
            this.menuMainStrip = new System.Windows.Forms.MenuStrip();
            this.tsmenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblTitle3 = new System.Windows.Forms.Label();
            this.plData7 = new System.Windows.Forms.Panel();
            this.tbData7 = new mibeVio.iTextBox(this.components);
            this.trbData7 = new System.Windows.Forms.TrackBar();
            this.lblData7 = new System.Windows.Forms.Label();
            this.lblTitle1 = new System.Windows.Forms.Label();
            this.plData1 = new System.Windows.Forms.Panel();
            this.rbData1 = new System.Windows.Forms.RadioButton();
            this.tbData1 = new mibeVio.iTextBox(this.components);
            this.trbData1 = new System.Windows.Forms.TrackBar();
            this.plData2 = new System.Windows.Forms.Panel();
            this.rbData2 = new System.Windows.Forms.RadioButton();
            this.tbData2 = new mibeVio.iTextBox(this.components);
            this.trbData2 = new System.Windows.Forms.TrackBar();
            this.plData3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData3)).BeginInit();
            this.plData4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData4)).BeginInit();
            this.plData5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData5)).BeginInit();
            this.plData6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData6)).BeginInit();
            this.menuMainStrip.SuspendLayout();
            this.plData7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData7)).BeginInit();
            this.plData1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData1)).BeginInit();
            this.plData2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData2)).BeginInit();
            this.SuspendLayout();
            // 
            // plData3
            // 
            this.plData3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.plData3.Controls.Add(this.rbData3);
            this.plData3.Controls.Add(this.tbData3);
            this.plData3.Controls.Add(this.trbData3);
            this.plData3.Location = new System.Drawing.Point(5, 136);
            this.plData3.Name = "plData3";
            this.plData3.Size = new System.Drawing.Size(225, 50);
            this.plData3.TabIndex = 15;
            // 
            // rbData3
            // 
            this.rbData3.AutoSize = true;
            this.rbData3.Checked = true;
            this.rbData3.Location = new System.Drawing.Point(10, 17);
            this.rbData3.Name = "rbData3";
            this.rbData3.Size = new System.Drawing.Size(45, 16);
            this.rbData3.TabIndex = 13;
            this.rbData3.TabStop = true;
            this.rbData3.Text = "Slim";
            this.rbData3.UseVisualStyleBackColor = true;
            this.rbData3.Click += new System.EventHandler(this.rbData3_Click);
            // 
            // tbData3
            // 
            this.tbData3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbData3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbData3.Location = new System.Drawing.Point(178, 17);
            this.tbData3.Name = "tbData3";
            this.tbData3.PermitChars = null;
            this.tbData3.Size = new System.Drawing.Size(34, 19);
            this.tbData3.TabIndex = 12;
            this.tbData3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbData3_KeyDown);
            this.tbData3.Leave += new System.EventHandler(this.tbData3_Leave);
            // 
            // trbData3
            // 
            this.trbData3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trbData3.Location = new System.Drawing.Point(60, 3);
            this.trbData3.Margin = new System.Windows.Forms.Padding(0);
            this.trbData3.Name = "trbData3";
            this.trbData3.Size = new System.Drawing.Size(115, 45);
            this.trbData3.TabIndex = 11;
            this.trbData3.TickFrequency = 0;
            this.trbData3.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbData3.Scroll += new System.EventHandler(this.trbData3_Scroll);
            // 
            // plData4
            // 
            this.plData4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.plData4.Controls.Add(this.rbData4);
            this.plData4.Controls.Add(this.tbData4);
            this.plData4.Controls.Add(this.trbData4);
            this.plData4.Location = new System.Drawing.Point(5, 187);
            this.plData4.Name = "plData4";
            this.plData4.Size = new System.Drawing.Size(225, 50);
            this.plData4.TabIndex = 16;
            // 
            // rbData4
            // 
            this.rbData4.AutoSize = true;
            this.rbData4.Location = new System.Drawing.Point(10, 17);
            this.rbData4.Name = "rbData4";
            this.rbData4.Size = new System.Drawing.Size(56, 16);
            this.rbData4.TabIndex = 14;
            this.rbData4.Text = "Middle";
            this.rbData4.UseVisualStyleBackColor = true;
            this.rbData4.Click += new System.EventHandler(this.rbData4_Click);
            // 
            // tbData4
            // 
            this.tbData4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbData4.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbData4.Location = new System.Drawing.Point(178, 17);
            this.tbData4.Name = "tbData4";
            this.tbData4.PermitChars = null;
            this.tbData4.Size = new System.Drawing.Size(34, 19);
            this.tbData4.TabIndex = 13;
            this.tbData4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbData4_KeyDown);
            this.tbData4.Leave += new System.EventHandler(this.tbData4_Leave);
            // 
            // trbData4
            // 
            this.trbData4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trbData4.Location = new System.Drawing.Point(60, 3);
            this.trbData4.Margin = new System.Windows.Forms.Padding(0);
            this.trbData4.Name = "trbData4";
            this.trbData4.Size = new System.Drawing.Size(115, 45);
            this.trbData4.TabIndex = 8;
            this.trbData4.TickFrequency = 0;
            this.trbData4.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbData4.Scroll += new System.EventHandler(this.trbData4_Scroll);
            // 
            // plData5
            // 
            this.plData5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.plData5.Controls.Add(this.rbData5);
            this.plData5.Controls.Add(this.tbData5);
            this.plData5.Controls.Add(this.trbData5);
            this.plData5.Location = new System.Drawing.Point(5, 238);
            this.plData5.Name = "plData5";
            this.plData5.Size = new System.Drawing.Size(225, 50);
            this.plData5.TabIndex = 17;
            // 
            // rbData5
            // 
            this.rbData5.AutoSize = true;
            this.rbData5.Location = new System.Drawing.Point(10, 17);
            this.rbData5.Name = "rbData5";
            this.rbData5.Size = new System.Drawing.Size(40, 16);
            this.rbData5.TabIndex = 15;
            this.rbData5.Text = "Fat";
            this.rbData5.UseVisualStyleBackColor = true;
            this.rbData5.Click += new System.EventHandler(this.rbData5_Click);
            // 
            // tbData5
            // 
            this.tbData5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbData5.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbData5.Location = new System.Drawing.Point(178, 17);
            this.tbData5.Name = "tbData5";
            this.tbData5.PermitChars = null;
            this.tbData5.Size = new System.Drawing.Size(34, 19);
            this.tbData5.TabIndex = 14;
            this.tbData5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbData5_KeyDown);
            this.tbData5.Leave += new System.EventHandler(this.tbData5_Leave);
            // 
            // trbData5
            // 
            this.trbData5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trbData5.Location = new System.Drawing.Point(60, 3);
            this.trbData5.Margin = new System.Windows.Forms.Padding(0);
            this.trbData5.Name = "trbData5";
            this.trbData5.Size = new System.Drawing.Size(115, 45);
            this.trbData5.TabIndex = 9;
            this.trbData5.TickFrequency = 0;
            this.trbData5.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbData5.Scroll += new System.EventHandler(this.trbData5_Scroll);
            // 
            // plData6
            // 
            this.plData6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.plData6.Controls.Add(this.tbData6);
            this.plData6.Controls.Add(this.trbData6);
            this.plData6.Controls.Add(this.lblData6);
            this.plData6.Location = new System.Drawing.Point(5, 306);
            this.plData6.Name = "plData6";
            this.plData6.Size = new System.Drawing.Size(225, 50);
            this.plData6.TabIndex = 18;
            // 
            // tbData6
            // 
            this.tbData6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbData6.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbData6.Location = new System.Drawing.Point(178, 17);
            this.tbData6.Name = "tbData6";
            this.tbData6.PermitChars = null;
            this.tbData6.Size = new System.Drawing.Size(34, 19);
            this.tbData6.TabIndex = 15;
            this.tbData6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbData6_KeyDown);
            this.tbData6.Leave += new System.EventHandler(this.tbData6_Leave);
            // 
            // trbData6
            // 
            this.trbData6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trbData6.Location = new System.Drawing.Point(60, 3);
            this.trbData6.Margin = new System.Windows.Forms.Padding(0);
            this.trbData6.Name = "trbData6";
            this.trbData6.Size = new System.Drawing.Size(115, 45);
            this.trbData6.TabIndex = 16;
            this.trbData6.TickFrequency = 0;
            this.trbData6.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbData6.Scroll += new System.EventHandler(this.trbData6_Scroll);
            // 
            // lblData6
            // 
            this.lblData6.AutoSize = true;
            this.lblData6.Location = new System.Drawing.Point(15, 20);
            this.lblData6.Name = "lblData6";
            this.lblData6.Size = new System.Drawing.Size(47, 12);
            this.lblData6.TabIndex = 17;
            this.lblData6.Text = "Reverce";
            // 
            // lblTitle2
            // 
            this.lblTitle2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle2.AutoSize = true;
            this.lblTitle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle2.Location = new System.Drawing.Point(0, 121);
            this.lblTitle2.Name = "lblTitle2";
            this.lblTitle2.Size = new System.Drawing.Size(67, 12);
            this.lblTitle2.TabIndex = 24;
            this.lblTitle2.Text = "Frequency";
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
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(82, 413);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 33);
            this.btnCancel.TabIndex = 62;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(159, 413);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(71, 33);
            this.btnOK.TabIndex = 61;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblTitle3
            // 
            this.lblTitle3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle3.AutoSize = true;
            this.lblTitle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle3.Location = new System.Drawing.Point(0, 291);
            this.lblTitle3.Name = "lblTitle3";
            this.lblTitle3.Size = new System.Drawing.Size(67, 12);
            this.lblTitle3.TabIndex = 63;
            this.lblTitle3.Text = "Frequency";
            // 
            // plData7
            // 
            this.plData7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.plData7.Controls.Add(this.tbData7);
            this.plData7.Controls.Add(this.trbData7);
            this.plData7.Controls.Add(this.lblData7);
            this.plData7.Location = new System.Drawing.Point(5, 357);
            this.plData7.Name = "plData7";
            this.plData7.Size = new System.Drawing.Size(225, 50);
            this.plData7.TabIndex = 19;
            // 
            // tbData7
            // 
            this.tbData7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbData7.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbData7.Location = new System.Drawing.Point(178, 17);
            this.tbData7.Name = "tbData7";
            this.tbData7.PermitChars = null;
            this.tbData7.Size = new System.Drawing.Size(34, 19);
            this.tbData7.TabIndex = 15;
            this.tbData7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbData7_KeyDown);
            this.tbData7.Leave += new System.EventHandler(this.tbData7_Leave);
            // 
            // trbData7
            // 
            this.trbData7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trbData7.Location = new System.Drawing.Point(60, 3);
            this.trbData7.Margin = new System.Windows.Forms.Padding(0);
            this.trbData7.Name = "trbData7";
            this.trbData7.Size = new System.Drawing.Size(115, 45);
            this.trbData7.TabIndex = 16;
            this.trbData7.TickFrequency = 0;
            this.trbData7.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbData7.Scroll += new System.EventHandler(this.trbData7_Scroll);
            // 
            // lblData7
            // 
            this.lblData7.AutoSize = true;
            this.lblData7.Location = new System.Drawing.Point(15, 20);
            this.lblData7.Name = "lblData7";
            this.lblData7.Size = new System.Drawing.Size(44, 12);
            this.lblData7.TabIndex = 17;
            this.lblData7.Text = "Overlay";
            // 
            // lblTitle1
            // 
            this.lblTitle1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle1.AutoSize = true;
            this.lblTitle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle1.Location = new System.Drawing.Point(0, 0);
            this.lblTitle1.Name = "lblTitle1";
            this.lblTitle1.Size = new System.Drawing.Size(67, 12);
            this.lblTitle1.TabIndex = 66;
            this.lblTitle1.Text = "Frequency";
            // 
            // plData1
            // 
            this.plData1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.plData1.Controls.Add(this.rbData1);
            this.plData1.Controls.Add(this.tbData1);
            this.plData1.Controls.Add(this.trbData1);
            this.plData1.Location = new System.Drawing.Point(5, 15);
            this.plData1.Name = "plData1";
            this.plData1.Size = new System.Drawing.Size(225, 50);
            this.plData1.TabIndex = 64;
            // 
            // rbData1
            // 
            this.rbData1.AutoSize = true;
            this.rbData1.Location = new System.Drawing.Point(10, 17);
            this.rbData1.Name = "rbData1";
            this.rbData1.Size = new System.Drawing.Size(41, 16);
            this.rbData1.TabIndex = 13;
            this.rbData1.Text = "Cut";
            this.rbData1.UseVisualStyleBackColor = true;
            this.rbData1.Click += new System.EventHandler(this.rbData1_Click);
            // 
            // tbData1
            // 
            this.tbData1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbData1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbData1.Location = new System.Drawing.Point(178, 17);
            this.tbData1.Name = "tbData1";
            this.tbData1.PermitChars = null;
            this.tbData1.Size = new System.Drawing.Size(34, 19);
            this.tbData1.TabIndex = 12;
            this.tbData1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbData1_KeyDown);
            this.tbData1.Leave += new System.EventHandler(this.tbData1_Leave);
            // 
            // trbData1
            // 
            this.trbData1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trbData1.Location = new System.Drawing.Point(60, 3);
            this.trbData1.Margin = new System.Windows.Forms.Padding(0);
            this.trbData1.Name = "trbData1";
            this.trbData1.Size = new System.Drawing.Size(115, 45);
            this.trbData1.TabIndex = 11;
            this.trbData1.TickFrequency = 0;
            this.trbData1.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbData1.Scroll += new System.EventHandler(this.trbData1_Scroll);
            // 
            // plData2
            // 
            this.plData2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.plData2.Controls.Add(this.rbData2);
            this.plData2.Controls.Add(this.tbData2);
            this.plData2.Controls.Add(this.trbData2);
            this.plData2.Location = new System.Drawing.Point(5, 66);
            this.plData2.Name = "plData2";
            this.plData2.Size = new System.Drawing.Size(225, 50);
            this.plData2.TabIndex = 65;
            // 
            // rbData2
            // 
            this.rbData2.AutoSize = true;
            this.rbData2.Location = new System.Drawing.Point(10, 17);
            this.rbData2.Name = "rbData2";
            this.rbData2.Size = new System.Drawing.Size(43, 16);
            this.rbData2.TabIndex = 14;
            this.rbData2.Text = "Add";
            this.rbData2.UseVisualStyleBackColor = true;
            this.rbData2.Click += new System.EventHandler(this.rbData2_Click);
            // 
            // tbData2
            // 
            this.tbData2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbData2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tbData2.Location = new System.Drawing.Point(178, 17);
            this.tbData2.Name = "tbData2";
            this.tbData2.PermitChars = null;
            this.tbData2.Size = new System.Drawing.Size(34, 19);
            this.tbData2.TabIndex = 13;
            this.tbData2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbData2_KeyDown);
            this.tbData2.Leave += new System.EventHandler(this.tbData2_Leave);
            // 
            // trbData2
            // 
            this.trbData2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trbData2.Location = new System.Drawing.Point(60, 3);
            this.trbData2.Margin = new System.Windows.Forms.Padding(0);
            this.trbData2.Name = "trbData2";
            this.trbData2.Size = new System.Drawing.Size(115, 45);
            this.trbData2.TabIndex = 8;
            this.trbData2.TickFrequency = 0;
            this.trbData2.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trbData2.Scroll += new System.EventHandler(this.trbData2_Scroll);
            // 
            // iPictBorderToolForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(242, 467);
            this.Controls.Add(this.lblTitle1);
            this.Controls.Add(this.plData1);
            this.Controls.Add(this.plData2);
            this.Controls.Add(this.plData7);
            this.Controls.Add(this.lblTitle3);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblTitle2);
            this.Controls.Add(this.plData3);
            this.Controls.Add(this.plData4);
            this.Controls.Add(this.plData5);
            this.Controls.Add(this.plData6);
            this.Controls.Add(this.menuMainStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(250, 100);
            this.Name = "iPictViewToolForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ParameterToolBox";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.iPictViewToolForm_FormClosing);
            this.Load += new System.EventHandler(this.iPictViewToolForm_Load);
            this.Move += new System.EventHandler(this.iPictViewToolForm_Move);
            this.plData3.ResumeLayout(false);
            this.plData3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData3)).EndInit();
            this.plData4.ResumeLayout(false);
            this.plData4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData4)).EndInit();
            this.plData5.ResumeLayout(false);
            this.plData5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData5)).EndInit();
            this.plData6.ResumeLayout(false);
            this.plData6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData6)).EndInit();
            this.menuMainStrip.ResumeLayout(false);
            this.menuMainStrip.PerformLayout();
            this.plData7.ResumeLayout(false);
            this.plData7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData7)).EndInit();
            this.plData1.ResumeLayout(false);
            this.plData1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData1)).EndInit();
            this.plData2.ResumeLayout(false);
            this.plData2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbData2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel plData3;
        private System.Windows.Forms.Panel plData4;
        private System.Windows.Forms.TrackBar trbData4;
        private System.Windows.Forms.Panel plData5;
        private System.Windows.Forms.TrackBar trbData5;
        private System.Windows.Forms.Panel plData6;
        private System.Windows.Forms.TrackBar trbData6;
        private System.Windows.Forms.Label lblData6;
        private System.Windows.Forms.Label lblTitle2;
        private System.Windows.Forms.MenuStrip menuMainStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmenuEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmenuCopy;
        private System.Windows.Forms.TrackBar trbData3;
        private mibeVio.iTextBox tbData3;
        private mibeVio.iTextBox tbData4;
        private mibeVio.iTextBox tbData5;
        private mibeVio.iTextBox tbData6;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblTitle3;
        private System.Windows.Forms.Panel plData7;
        private mibeVio.iTextBox tbData7;
        private System.Windows.Forms.TrackBar trbData7;
        private System.Windows.Forms.Label lblData7;
        private System.Windows.Forms.RadioButton rbData3;
        private System.Windows.Forms.RadioButton rbData4;
        private System.Windows.Forms.RadioButton rbData5;
        private System.Windows.Forms.Label lblTitle1;
        private System.Windows.Forms.Panel plData1;
        private System.Windows.Forms.RadioButton rbData1;
        private mibeVio.iTextBox tbData1;
        private System.Windows.Forms.TrackBar trbData1;
        private System.Windows.Forms.Panel plData2;
        private System.Windows.Forms.RadioButton rbData2;
        private mibeVio.iTextBox tbData2;
        private System.Windows.Forms.TrackBar trbData2;
    }
}
