/*
 * A capture tool window that passes tool choices and two numeric settings to its owner form, cast
 * to iPictMainForm, so any handler throws if Owner is another type. The toggle buttons act as a
 * radio group: each Click runs CheckOn, and the CheckedChanged of the newly checked button calls
 * the matching Selected_ method. Two slider and text box pairs hold a fuzzy threshold (0 to 255)
 * and a divide count (1 to 100). Typed text is parsed, clamped and written back to the slider when
 * Enter is pressed or focus leaves the box. Closing only hides the window unless m_closed is set.
 */
namespace briveZa {
    using System;
    using System.Windows.Forms;

    public class iPictCaptureToolbox : Form {
        /// <summary>
        /// While false, FormClosing cancels the close and hides the window; set it to true before
        /// closing for real.
        /// </summary>
        public bool m_closed = false;
        /// <summary>
        /// Set by the Enter handler just before it clears focus, so the Leave event that the focus
        /// change raises skips its own parse once and resets the flag.
        /// </summary>
        private bool m_FuzzyThreshLeave = false;
        /// <summary>
        /// Same one-shot guard as m_FuzzyThreshLeave, for the divide box.
        /// </summary>
        private bool m_DivideLeave = false;

        private System.ComponentModel.IContainer components = null;
        private CheckBox btnQuartet;
        private CheckBox btnArrow;
        private CheckBox btnCircle;
        private CheckBox btnPolygon;
        private CheckBox btnLariat;
        private CheckBox btnMagnet;
        private CheckBox btnFuzzy;
        private Panel panel1;
        private Button btnPolygonization;
        private MenuStrip menuExecTool;
        private ToolStripMenuItem tsmEdit;
        private ToolStripMenuItem menuClipCopy;
        private ToolStripMenuItem menuClipPaste;
        private mibeVio.iTextBox tbFuzzyThresh;
        private mibeVio.iTextBox tbDivide;
        private TrackBar trbDivide;
        private TrackBar trbFuzzyThresh;
        private Button btnReverse;
        private Panel panel2;

        public iPictCaptureToolbox() {
            InitializeComponent();

            // Set here because InitializeComponent assigns null to PermitChars on both boxes.
            tbFuzzyThresh.PermitChars = new[]{'0', '1', '2', '3', '4', '5', '6', '7', '8', '9'};
            tbDivide.PermitChars = new[]{'0', '1', '2', '3', '4', '5', '6', '7', '8', '9'};
        }

        /// <summary>
        /// Parses the box as an int and returns 0 when parsing fails; unlike the Enter and Leave
        /// handlers it does not clamp to 0 to 255.
        /// </summary>
        public int GetFuzzyThresh() {
            int Ret = 0;
            int check;
            if(int.TryParse(tbFuzzyThresh.Text , System.Globalization.NumberStyles.Any,null, out check)) {
                Ret = check;
            }
            return(Ret);
        }

        /// <summary>
        /// Clears every tool button and then checks the sender, so one stays checked. Clicking the
        /// already checked button toggles it off and then back on, so its CheckedChanged fires
        /// again and the owner gets the same selection a second time.
        /// </summary>
        private void CheckOn(object sender, EventArgs e) {
            btnArrow.Checked = false;
            btnQuartet.Checked = false;
            btnCircle.Checked = false;
            btnPolygon.Checked = false;
            btnLariat.Checked = false;
            btnMagnet.Checked = false;
            btnFuzzy.Checked = false;

            ((CheckBox)sender).Checked = true;
        }

        /// <summary>
        /// Acts only when the button becomes checked, so the unchecking done in CheckOn makes no
        /// owner call.
        /// </summary>
        private void btnArrow_CheckedChanged(object sender, EventArgs e) {
            if(btnArrow.Checked) {
                ((iPictMainForm)Owner).Selected_Arrow();
            }
        }
        private void btnQuartet_CheckedChanged(object sender, EventArgs e) {
            if(btnQuartet.Checked) {
                ((iPictMainForm)Owner).Selected_Square();
            }
        }
        private void btnCircle_CheckedChanged(object sender, EventArgs e) {
            if(btnCircle.Checked) {
                ((iPictMainForm)Owner).Selected_Circle();
            }
        }
        private void btnPolygon_CheckedChanged(object sender, EventArgs e) {
            if(btnPolygon.Checked) {
                ((iPictMainForm)Owner).Selected_Polygon();
            }
        }
        private void btnLariat_CheckedChanged(object sender, EventArgs e) {
            if(btnLariat.Checked) {
                ((iPictMainForm)Owner).Selected_Lariat();
            }
        }
        private void btnMagnet_CheckedChanged(object sender, EventArgs e) {
            if(btnMagnet.Checked) {
                ((iPictMainForm)Owner).Selected_Magnet();
            }
        }
        /// <summary>
        /// A plain button, so it does not change which tool button is checked.
        /// </summary>
        private void btnReverse_Click(object sender, EventArgs e) {
            ((iPictMainForm)Owner).Selected_Reverse();
        }
        private void btnFuzzy_CheckedChanged(object sender, EventArgs e) {
            if(btnFuzzy.Checked) {
                ((iPictMainForm)Owner).Selected_Fuzzy();
            }
        }
        /// <summary>
        /// Unparsable text sends 0 and rewrites the box to "0". Parsable text is truncated with no
        /// clamping, so "150" passes 150 although the slider tops out at 100; the slider is not
        /// updated.
        /// </summary>
        private void btnPolygonization_Click(object sender, EventArgs e) {
            int Divide = 0;
            double check;
            if(double.TryParse(tbDivide.Text , System.Globalization.NumberStyles.Any, null, out check)) {
                Divide = (int)check;
            } else {
                tbDivide.Text = Divide.ToString();
            }

            ((iPictMainForm)Owner).CreatePolygon(Divide);
        }
        private void trbFuzzyThresh_Scroll(object sender, EventArgs e) {
            int val = trbFuzzyThresh.Value ;
            tbFuzzyThresh.Text = val.ToString();

            ((iPictMainForm)Owner).SetFuzzyThresh(val);
        }
        private void trbDivide_Scroll(object sender, EventArgs e) {
            int val = trbDivide.Value ;
            tbDivide.Text = val.ToString();

            ((iPictMainForm)Owner).CreatePolygon(val);
        }
    
        private void tbFuzzyThresh_KeyDown(object sender, KeyEventArgs e) {
            // Runs for every key, before the Enter check.
            iPictUtil.NumberCheck(e);
            if(e.KeyCode == Keys.Enter) {
                int val=0;
                try {
                    double check;
                    // Parses as double and truncates, then clamps: "300" becomes 255, and
                    // unparsable text becomes 0.
                    if(double.TryParse(tbFuzzyThresh.Text , System.Globalization.NumberStyles.Any, null, out check)) {
                        val = (int)check;
                    }
                    if(0 > val) val = 0;
                    if(255 < val) val = 255;
                }catch{
                }finally{
                    // Writes the final value back so the slider, the text box and the owner agree.
                    trbFuzzyThresh.Value = val;
                    tbFuzzyThresh.Text = val.ToString();
                    ((iPictMainForm)Owner).SetFuzzyThresh(val);
                    m_FuzzyThreshLeave = true;
                    // Clearing ActiveControl moves focus off the box and raises Leave, which is
                    // why the flag is set first.
                    this.ActiveControl = null;
                }
            }
        }
        /// <summary>
        /// Runs when focus leaves the box, and from LeaveSet with null arguments; it commits the
        /// value just as Enter does.
        /// </summary>
        private void tbFuzzyThresh_Leave(object sender, EventArgs e) {
            if(!m_FuzzyThreshLeave) {
                int val=0;
                try {
                    double check;
                    if(double.TryParse(tbFuzzyThresh.Text , System.Globalization.NumberStyles.Any, null, out check)) {
                        val = (int)check;
                    }
                    if(0 > val) val = 0;
                    if(255 < val) val = 255;
                }catch{
                }finally{
                    trbFuzzyThresh.Value = val;
                    tbFuzzyThresh.Text = val.ToString();
                    ((iPictMainForm)Owner).SetFuzzyThresh(val);
                }
            } else {
                m_FuzzyThreshLeave = false;
            }
        }
        private void tbDivide_KeyDown(object sender, KeyEventArgs e) {
            iPictUtil.NumberCheck(e);
            if(e.KeyCode == Keys.Enter) {
                // Defaults to 10. Zero, negative or unparsable input becomes 10 and anything above
                // 100 becomes 100, so "0" gives 10 and "250" gives 100.
                int val = 10;
                try {
                    double check;
                    if(double.TryParse(tbDivide.Text , System.Globalization.NumberStyles.Any, null, out check)) {
                        val = (int)check;
                        if(val <= 0) val = 10;
                    }
                    if(0 >= val) val = 10;
                    if(100 < val) val = 100;
                }catch{
                }finally{
                    trbDivide.Value = val;
                    tbDivide.Text = val.ToString();
                    ((iPictMainForm)Owner).CreatePolygon(val);
                    m_DivideLeave = true;
                    this.ActiveControl = null;
                }
            }
        }
        /// <summary>
        /// Unlike the Enter path, this only syncs the slider and text and does not call
        /// CreatePolygon.
        /// </summary>
        private void tbDivide_Leave(object sender, EventArgs e) {
            if(!m_DivideLeave) {
                int val=10;
                try {
                    double check;
                    if(double.TryParse(tbDivide.Text , System.Globalization.NumberStyles.Any, null, out check)) {
                        val = (int)check;
                        if(val <= 0) val = 10;
                    }
                    if(0 >= val) val = 10;
                    if(100 < val) val = 100;
                }catch{
                }finally{
                    trbDivide.Value = val;
                    tbDivide.Text = val.ToString();
                }
            } else {
                m_DivideLeave = false;
            }
        }

        private void menuClipCopy_Click(object sender, EventArgs e) {
            ((iPictMainForm)Owner).ClipboardCopy();
        }
        private void menuClipPaste_Click(object sender, EventArgs e) {
            ((iPictMainForm)Owner).ClipboardPaste();
        }
        /// <summary>
        /// Unchecks the owner's tsmCapture item so it matches the hidden window.
        /// </summary>
        private void iPictCaptureToolbox_FormClosing(object sender, FormClosingEventArgs e) {
            if(!m_closed) {
                ((iPictMainForm)Owner).tsmCapture.Checked = false;
                e.Cancel = true;
                this.Hide();
            }
        }
        /// <summary>
        /// Commits both boxes as if focus had left them. It is skipped without an owner because the
        /// threshold path calls it. A pending leave flag makes that box's call just reset the flag.
        /// </summary>
        public void LeaveSet() {
            if(Owner != null) {
                tbFuzzyThresh_Leave(null, null);
                tbDivide_Leave(null, null);
            }
        }
        private void iPictCaptureToolbox_Resize(object sender, EventArgs e) {
        }

        /// <summary>
        /// Disposing components also disposes the two iTextBox controls, which were created with
        /// that container.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires events. btnArrow is checked before its CheckedChanged
        /// handler is attached, so construction makes no owner call. The threshold starts at 128
        /// and the divide count at 10. The hidden menu strip holds Copy (Ctrl+C) and Paste (Ctrl+V)
        /// items bound to the owner's clipboard methods.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.btnArrow = new CheckBox();
            this.btnReverse = new Button();
            this.btnQuartet = new CheckBox();
            this.btnCircle = new CheckBox();
            this.btnPolygon = new CheckBox();
            this.btnLariat = new CheckBox();
            this.btnMagnet = new CheckBox();
            this.panel1 = new Panel();
            this.tbFuzzyThresh = new mibeVio.iTextBox(this.components);
            this.btnFuzzy = new CheckBox();
            this.trbFuzzyThresh = new TrackBar();
            this.panel2 = new Panel();
            this.tbDivide = new mibeVio.iTextBox(this.components);
            this.btnPolygonization = new Button();
            this.trbDivide = new TrackBar();
            this.menuExecTool = new MenuStrip();
            this.tsmEdit = new ToolStripMenuItem();
            this.menuClipCopy = new ToolStripMenuItem();
            this.menuClipPaste = new ToolStripMenuItem();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbFuzzyThresh)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbDivide)).BeginInit();
            this.menuExecTool.SuspendLayout();
            this.SuspendLayout();
            //
            // btnArrow
            //
            this.btnArrow.Appearance = Appearance.Button;
            this.btnArrow.Checked = true;
            this.btnArrow.CheckState = CheckState.Checked;
            this.btnArrow.Location = new System.Drawing.Point(2, 3);
            this.btnArrow.Name = "btnArrow";
            this.btnArrow.Size = new System.Drawing.Size(32, 32);
            this.btnArrow.TabIndex = 15;
            this.btnArrow.Text = "Esc";
            this.btnArrow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnArrow.UseVisualStyleBackColor = true;
            this.btnArrow.CheckedChanged += new EventHandler(this.btnArrow_CheckedChanged);
            this.btnArrow.Click += new EventHandler(this.CheckOn);
            //
            // btnReverse
            //
            this.btnReverse.Location = new System.Drawing.Point(40, 3);
            this.btnReverse.Name = "btnReverse";
            this.btnReverse.Size = new System.Drawing.Size(32, 32);
            this.btnReverse.TabIndex = 25;
            this.btnReverse.Text = "Re";
            this.btnReverse.UseVisualStyleBackColor = true;
            this.btnReverse.Click += new EventHandler(this.btnReverse_Click);
            //
            // btnQuartet
            //
            this.btnQuartet.Appearance = Appearance.Button;
            this.btnQuartet.Location = new System.Drawing.Point(78, 3);
            this.btnQuartet.Name = "btnQuartet";
            this.btnQuartet.Size = new System.Drawing.Size(32, 32);
            this.btnQuartet.TabIndex = 8;
            this.btnQuartet.Text = "□";
            this.btnQuartet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuartet.UseVisualStyleBackColor = true;
            this.btnQuartet.CheckedChanged += new EventHandler(this.btnQuartet_CheckedChanged);
            this.btnQuartet.Click += new EventHandler(this.CheckOn);
            //
            // btnCircle
            //
            this.btnCircle.Appearance = Appearance.Button;
            this.btnCircle.Location = new System.Drawing.Point(116, 3);
            this.btnCircle.Name = "btnCircle";
            this.btnCircle.Size = new System.Drawing.Size(32, 32);
            this.btnCircle.TabIndex = 9;
            this.btnCircle.Text = "○";
            this.btnCircle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCircle.UseVisualStyleBackColor = true;
            this.btnCircle.CheckedChanged += new EventHandler(this.btnCircle_CheckedChanged);
            this.btnCircle.Click += new EventHandler(this.CheckOn);
            //
            // btnPolygon
            //
            this.btnPolygon.Appearance = Appearance.Button;
            this.btnPolygon.Location = new System.Drawing.Point(154, 3);
            this.btnPolygon.Name = "btnPolygon";
            this.btnPolygon.Size = new System.Drawing.Size(32, 32);
            this.btnPolygon.TabIndex = 10;
            this.btnPolygon.Text = "Σ";
            this.btnPolygon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPolygon.UseVisualStyleBackColor = true;
            this.btnPolygon.CheckedChanged += new EventHandler(this.btnPolygon_CheckedChanged);
            this.btnPolygon.Click += new EventHandler(this.CheckOn);
            //
            // btnLariat
            //
            this.btnLariat.Appearance = Appearance.Button;
            this.btnLariat.Location = new System.Drawing.Point(192, 3);
            this.btnLariat.Name = "btnLariat";
            this.btnLariat.Size = new System.Drawing.Size(32, 32);
            this.btnLariat.TabIndex = 11;
            this.btnLariat.Text = "～";
            this.btnLariat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLariat.UseVisualStyleBackColor = true;
            this.btnLariat.CheckedChanged += new EventHandler(this.btnLariat_CheckedChanged);
            this.btnLariat.Click += new EventHandler(this.CheckOn);
            //
            // btnMagnet
            //
            this.btnMagnet.Appearance = Appearance.Button;
            this.btnMagnet.Location = new System.Drawing.Point(230, 3);
            this.btnMagnet.Name = "btnMagnet";
            this.btnMagnet.Size = new System.Drawing.Size(32, 32);
            this.btnMagnet.TabIndex = 12;
            this.btnMagnet.Text = "M";
            this.btnMagnet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMagnet.UseVisualStyleBackColor = true;
            this.btnMagnet.CheckedChanged += new EventHandler(this.btnMagnet_CheckedChanged);
            this.btnMagnet.Click += new EventHandler(this.CheckOn);
            //
            // panel1
            //
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.Controls.Add(this.tbFuzzyThresh);
            this.panel1.Controls.Add(this.btnFuzzy);
            this.panel1.Controls.Add(this.trbFuzzyThresh);
            this.panel1.Location = new System.Drawing.Point(2, 41);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(260, 40);
            this.panel1.TabIndex = 17;
            //
            // tbFuzzyThresh
            //
            this.tbFuzzyThresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tbFuzzyThresh.ImeMode = ImeMode.Disable;
            this.tbFuzzyThresh.Location = new System.Drawing.Point(212, 12);
            this.tbFuzzyThresh.MaxLength = 3;
            this.tbFuzzyThresh.Name = "tbFuzzyThresh";
            this.tbFuzzyThresh.PermitChars = null;
            this.tbFuzzyThresh.Size = new System.Drawing.Size(36, 19);
            this.tbFuzzyThresh.TabIndex = 21;
            this.tbFuzzyThresh.Text = "128";
            this.tbFuzzyThresh.KeyDown += new KeyEventHandler(this.tbFuzzyThresh_KeyDown);
            this.tbFuzzyThresh.Leave += new EventHandler(this.tbFuzzyThresh_Leave);
            //
            // btnFuzzy
            //
            this.btnFuzzy.Appearance = Appearance.Button;
            this.btnFuzzy.Location = new System.Drawing.Point(3, 5);
            this.btnFuzzy.Name = "btnFuzzy";
            this.btnFuzzy.Size = new System.Drawing.Size(32, 32);
            this.btnFuzzy.TabIndex = 13;
            this.btnFuzzy.Text = "F";
            this.btnFuzzy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFuzzy.UseVisualStyleBackColor = true;
            this.btnFuzzy.CheckedChanged += new EventHandler(this.btnFuzzy_CheckedChanged);
            this.btnFuzzy.Click += new EventHandler(this.CheckOn);
            //
            // trbFuzzyThresh
            //
            this.trbFuzzyThresh.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.trbFuzzyThresh.Location = new System.Drawing.Point(38, -2);
            this.trbFuzzyThresh.Margin = new Padding(0);
            this.trbFuzzyThresh.Maximum = 255;
            this.trbFuzzyThresh.Name = "trbFuzzyThresh";
            this.trbFuzzyThresh.Size = new System.Drawing.Size(171, 45);
            this.trbFuzzyThresh.TabIndex = 23;
            this.trbFuzzyThresh.TickFrequency = 0;
            this.trbFuzzyThresh.TickStyle = TickStyle.Both;
            this.trbFuzzyThresh.Value = 128;
            this.trbFuzzyThresh.Scroll += new EventHandler(this.trbFuzzyThresh_Scroll);
            //
            // panel2
            //
            this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel2.Controls.Add(this.tbDivide);
            this.panel2.Controls.Add(this.btnPolygonization);
            this.panel2.Controls.Add(this.trbDivide);
            this.panel2.Location = new System.Drawing.Point(2, 87);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(260, 40);
            this.panel2.TabIndex = 25;
            //
            // tbDivide
            //
            this.tbDivide.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tbDivide.ImeMode = ImeMode.Disable;
            this.tbDivide.Location = new System.Drawing.Point(212, 12);
            this.tbDivide.MaxLength = 3;
            this.tbDivide.Name = "tbDivide";
            this.tbDivide.PermitChars = null;
            this.tbDivide.Size = new System.Drawing.Size(36, 19);
            this.tbDivide.TabIndex = 22;
            this.tbDivide.Text = "10";
            this.tbDivide.KeyDown += new KeyEventHandler(this.tbDivide_KeyDown);
            this.tbDivide.Leave += new EventHandler(this.tbDivide_Leave);
            //
            // btnPolygonization
            //
            this.btnPolygonization.Location = new System.Drawing.Point(3, 5);
            this.btnPolygonization.Name = "btnPolygonization";
            this.btnPolygonization.Size = new System.Drawing.Size(32, 32);
            this.btnPolygonization.TabIndex = 14;
            this.btnPolygonization.Text = "Po";
            this.btnPolygonization.UseVisualStyleBackColor = true;
            this.btnPolygonization.Click += new EventHandler(this.btnPolygonization_Click);
            //
            // trbDivide
            //
            this.trbDivide.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.trbDivide.Location = new System.Drawing.Point(38, 0);
            this.trbDivide.Margin = new Padding(0);
            this.trbDivide.Maximum = 100;
            this.trbDivide.Name = "trbDivide";
            this.trbDivide.Size = new System.Drawing.Size(171, 45);
            this.trbDivide.TabIndex = 24;
            this.trbDivide.TickFrequency = 0;
            this.trbDivide.TickStyle = TickStyle.Both;
            this.trbDivide.Value = 10;
            this.trbDivide.Scroll += new EventHandler(this.trbDivide_Scroll);
            //
            // menuExecTool
            //
            this.menuExecTool.Items.AddRange(new ToolStripItem[] {
                this.tsmEdit});
            this.menuExecTool.Location = new System.Drawing.Point(0, 0);
            this.menuExecTool.Name = "menuExecTool";
            this.menuExecTool.Size = new System.Drawing.Size(204, 26);
            this.menuExecTool.TabIndex = 4;
            this.menuExecTool.Text = "menuStrip1";
            this.menuExecTool.Visible = false;
            //
            // tsmEdit
            //
            this.tsmEdit.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuClipCopy,
                this.menuClipPaste});
            this.tsmEdit.Name = "tsmEdit";
            this.tsmEdit.Size = new System.Drawing.Size(61, 22);
            this.tsmEdit.Text = "編集(&E)";
            //
            // menuClipCopy
            //
            this.menuClipCopy.Name = "menuClipCopy";
            this.menuClipCopy.ShortcutKeys = Keys.Control | Keys.C;
            this.menuClipCopy.Size = new System.Drawing.Size(333, 22);
            this.menuClipCopy.Text = "クリップボードに画像をコピー(&C)";
            this.menuClipCopy.Click += new EventHandler(this.menuClipCopy_Click);
            //
            // menuClipPaste
            //
            this.menuClipPaste.Name = "menuClipPaste";
            this.menuClipPaste.ShortcutKeys = Keys.Control | Keys.V;
            this.menuClipPaste.Size = new System.Drawing.Size(333, 22);
            this.menuClipPaste.Text = "クリップボードから画像を貼り付け(&V)";
            this.menuClipPaste.Click += new EventHandler(this.menuClipPaste_Click);
            //
            // iPictCaptureToolbox
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(269, 271);
            this.Controls.Add(this.btnArrow);
            this.Controls.Add(this.menuExecTool);
            this.Controls.Add(this.btnReverse);
            this.Controls.Add(this.btnQuartet);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.btnCircle);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnPolygon);
            this.Controls.Add(this.btnMagnet);
            this.Controls.Add(this.btnLariat);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(280, 220);
            this.Name = "iPictCaptureToolbox";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "CaptureTool";
            this.FormClosing += new FormClosingEventHandler(this.iPictCaptureToolbox_FormClosing);
            this.Resize += new EventHandler(this.iPictCaptureToolbox_Resize);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbFuzzyThresh)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbDivide)).EndInit();
            this.menuExecTool.ResumeLayout(false);
            this.menuExecTool.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
