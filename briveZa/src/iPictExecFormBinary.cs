/*
 * Runs a tool window whose sliders and number boxes drive the parent picture area, reached by
 * casting the base class's FParent to iPictExecArea. Three frequency values (High, Middle, Low,
 * each 0 to 50 on its TrackBar) go out through BinaryChange. A threshold pair (0 to 255) goes out
 * through BinaryCompute. Each drag, key press or focus loss mirrors the value between a TrackBar
 * and its text box before calling the parent, and threshold handlers also update FMin and FMax.
 * Pressing Enter sets a one-shot flag so the Leave raised by clearing ActiveControl does not parse
 * the box a second time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace briveZa {

	public class iPictExecFormBinary : iUtility.iStickChildWindow {

		public bool ShiftLock {
			get { return this.cbShiftLock.Checked; }
		}

		protected override bool ProcessKeyPreview(ref Message m) {
			return base.ProcessKeyPreview(ref m);
		}

		/// <summary>
		/// Size of the parallel box and bar arrays; index 0, 1 and 2 are High, Middle and Low,
		/// matching the Frequency properties and the DataNo value sent to the parent.
		/// </summary>
		private const int DataMax = 3;
		private TextBox[] FDataTB = new TextBox[DataMax];
		private TrackBar[] FDataTRB = new TrackBar[DataMax];

        public int FrequencyHigh { get { return FDataTRB[0].Value; } }
        public int FrequencyMiddle { get { return FDataTRB[1].Value; } }
        public int FrequencyLow { get { return FDataTRB[2].Value; } }

		public int BinaryMin { get { return FMin; } }
		public int BinaryMax { get { return FMax; } }

		/// <summary>
		/// Copies the given states into fields, bars and boxes without clamping: TrackBar.Value
		/// throws outside Minimum..Maximum, so high, middle and low must lie in 0..50 and min and
		/// max in 0..255. Nothing here forces min below max. Only Scroll handlers are wired, so
		/// these assignments do not notify the parent.
		/// </summary>
		public void SetStates(int high, int middle, int low, int min, int max) {
            FMin = min;
            FMax = max;
			trbData1.Value = high;
			trbData2.Value = middle;
			trbData3.Value = low;
            trbMin.Value = min;
            trbMax.Value = max;
			tbData1.Text = high.ToString();
			tbData2.Text = middle.ToString();
			tbData3.Text = low.ToString();
			tbEdgeMin.Text = min.ToString();
			tbEdgeMax.Text = max.ToString();
		}

		/// <summary>
		/// One-shot flags, one per data box: set by Enter and consumed by the next Leave.
		/// </summary>
		private bool[] FDataTBLeave = new bool[DataMax];

		private int FMin;
		/// <summary>
		/// Initial upper threshold; both public constructors write it into trbMax and tbEdgeMax,
		/// replacing the designer's 255, so a new window starts at 0..128.
		/// </summary>
		private int FMax = 128;
		private bool FRangeTBMinLeave;
		private bool FRangeTBMaxLeave;

		private iUtility.iEnum.PictFormType FType;

		/// <summary>
		/// Chains to the private constructor first so the controls exist before CreateForm touches
		/// them.
		/// </summary>
		public iPictExecFormBinary(PictForm parent, iUtility.iEnum.PictFormType type) : this(parent) {
			FType = type;
			CreateForm(type);
		}

		public iPictExecFormBinary(iPictExecArea parent, iUtility.iEnum.PictAreaType type) : this(parent) {
			// Only the G types have a frequency filter, so the others hide its group as Color mode
			// does. The thresholds are synced to FMin/FMax.
			if (type != iUtility.iEnum.PictAreaType.G_AT && type != iUtility.iEnum.PictAreaType.G_MA) { this.gbFrequency.Visible = false; }
			this.trbMin.Value = FMin;
			this.trbMax.Value = FMax;
			tbEdgeMin.Text = FMin.ToString();
			tbEdgeMax.Text = FMax.ToString();
		}

		/// <summary>
		/// InitializeComponent must run first, because the PermitChars sets and the
		/// FDataTB/FDataTRB arrays refer to controls that are null until it has created them.
		/// </summary>
		private iPictExecFormBinary(iUtility.iStickParentWindow parent) : base(parent) {
			InitializeComponent();

			this.tbEdgeMin.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            this.tbEdgeMax.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            
            this.tbData1.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            this.tbData2.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            this.tbData3.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

			FDataTB[0] = tbData1;
			FDataTB[1] = tbData2;
			FDataTB[2] = tbData3;
			FDataTRB[0] = trbData1;
			FDataTRB[1] = trbData2;
			FDataTRB[2] = trbData3;
		}

		/// <summary>
		/// Reads the bar rather than FMin; every threshold handler writes both, so they agree after
		/// any handler has run.
		/// </summary>
		public int GetBinaryMin() {
			return this.trbMin.Value;
		}

		public int GetBinaryMax() {
			return this.trbMax.Value;
		}

		private void iPictExecAreaBinary_Load(object sender, EventArgs e) {
		}

        /// <summary>
        /// In Color mode the OK button goes to the top-right corner of the hidden frequency group
        /// and Cancel goes 5 pixels to its left. With the group at (6,12), width 216, and 74-wide
        /// buttons, OK lands at (148,12) and Cancel at (69,12). Other types keep the designed
        /// layout.
        /// </summary>
        private void CreateForm(iUtility.iEnum.PictFormType type) {
            if (type == iUtility.iEnum.PictFormType.Color) {
                this.gbFrequency.Visible = false;
                this.gbBinary.Visible = false;
                this.cbShiftLock.Visible = false;
                this.btnOK.Visible = true;
                this.btnCancel.Visible = true;
                btnOK.Location = new Point(gbFrequency.Location.X + gbFrequency.Width - btnOK.Width, gbFrequency.Location.Y);
                btnCancel.Location = new Point(btnOK.Location.X - btnCancel.Width - 5, btnOK.Location.Y);
            }
			this.trbMin.Value = FMin;
			this.trbMax.Value = FMax;
			tbEdgeMin.Text = FMin.ToString();
			tbEdgeMax.Text = FMax.ToString();
		}

		private void trbData1_Scroll(object sender, EventArgs e) {
			TrackBarScroll(0);
		}

		private void trbData2_Scroll(object sender, EventArgs e) {
			TrackBarScroll(1);
		}

		private void trbData3_Scroll(object sender, EventArgs e) {
			TrackBarScroll(2);
		}

		/// <summary>
		/// Refresh repaints the box at once so the number follows the thumb during a drag.
		/// </summary>
		private void TrackBarScroll(int no) {
			FDataTB[no].Text = FDataTRB[no].Value.ToString();
			FDataTB[no].Refresh();
            ((iPictExecArea)FParent).BinaryChange((iUtility.iEnum.DataNo)no, FDataTRB[no].Value, FMin, FMax);
		}

		/// <summary>
		/// NumberCheck runs on every key, while parsing only happens on Enter. Text is parsed as a
		/// double in the current culture and truncated. It is pulled to max-1 if it reaches the max
		/// bar, then raised to the bar's Minimum. With max 128, "200" becomes 127; unparsable text
		/// becomes 0. BinaryCompute is reached on every key, Enter or not.
		/// </summary>
		private void tbEdgeMin_KeyDown(object sender, KeyEventArgs e) {
			iPictUtil.NumberCheck(e);
			if (e.KeyCode == Keys.Enter) {
				int min = 0;
				try {
					double v;
					if (double.TryParse(tbEdgeMin.Text, System.Globalization.NumberStyles.Any, null, out v)) {
						min = (int)v;
					}
					if (trbMax.Value <= min) { min = trbMax.Value - 1; }
					if (trbMin.Minimum > min) { min = trbMin.Minimum; }
				} catch {
				} finally {
					tbEdgeMin.Text = min.ToString();
					trbMin.Value = min;
                    FMin = min;
                    FRangeTBMinLeave = true;
					this.ActiveControl = null;
				}
			}
            ((iPictExecArea)FParent).BinaryCompute(trbMin.Value, trbMax.Value);
        }

		/// <summary>
		/// Parses and clamps as on Enter unless Enter has just set the flag; in that case the flag
		/// is only cleared, since Enter already applied the value.
		/// </summary>
		private void tbEdgeMin_Leave(object sender, EventArgs e) {
			if (!FRangeTBMinLeave) {
				int min = 0;
				try {
					double v;
					if (double.TryParse(tbEdgeMin.Text, System.Globalization.NumberStyles.Any, null, out v)) {
						min = (int)v;
					}
					if (trbMax.Value <= min) { min = trbMax.Value - 1; }
					if (trbMin.Minimum > min) { min = trbMin.Minimum; }
				} catch {
				} finally {
					tbEdgeMin.Text = min.ToString();
					trbMin.Value = min;
					FMin = min;
				}
			} else {
				FRangeTBMinLeave = false;
			}
            ((iPictExecArea)FParent).BinaryCompute(trbMin.Value, trbMax.Value);
		}

		/// <summary>
		/// Mirror of the min handler: the value is raised to min+1 if it does not exceed the min
		/// bar, then capped at the bar's Maximum (255). With min 100, "50" becomes 101 and "300"
		/// becomes 255.
		/// </summary>
		private void tbEdgeMax_KeyDown(object sender, KeyEventArgs e) {
			iPictUtil.NumberCheck(e);
			if (e.KeyCode == Keys.Enter) {
				int max = 0;
				try {
					double v;
					if (double.TryParse(tbEdgeMax.Text, System.Globalization.NumberStyles.Any, null, out v)) {
						max = (int)v;
					}
					if (trbMin.Value >= max) { max = trbMin.Value + 1; }
					if (trbMax.Maximum < max) { max = trbMax.Maximum; }
				} catch {
				} finally {
					tbEdgeMax.Text = max.ToString();
					trbMax.Value = max;
                    FMax = max;
                    FRangeTBMaxLeave = true;
					this.ActiveControl = null;
				}
			}
            ((iPictExecArea)FParent).BinaryCompute(trbMin.Value, trbMax.Value);
		}

		/// <summary>
		/// Skips parsing once after Enter, as the min Leave handler does.
		/// </summary>
		private void tbEdgeMax_Leave(object sender, EventArgs e) {
			if (!FRangeTBMaxLeave) {
				int max = 0;
				try {
					double v;
					if (double.TryParse(tbEdgeMax.Text, System.Globalization.NumberStyles.Any, null, out v)) {
						max = (int)v;
					}
					if (trbMin.Value >= max) { max = trbMin.Value + 1; }
					if (trbMax.Maximum < max) { max = trbMax.Maximum; }
				} catch {
				} finally {
					tbEdgeMax.Text = max.ToString();
					trbMax.Value = max;
					FMax = max;
				}
			} else {
				FRangeTBMaxLeave = false;
			}
            ((iPictExecArea)FParent).BinaryCompute(trbMin.Value, trbMax.Value);
		}

		/// <summary>
		/// The value sent comes from the bar, not from DataTextKeyDown's return, and is sent on
		/// every key.
		/// </summary>
		private void tbData1_KeyDown(object sender, KeyEventArgs e) {
			DataTextKeyDown(e, 0);
            ((iPictExecArea)FParent).BinaryChange((iUtility.iEnum.DataNo)0, FDataTRB[0].Value, FMin, FMax);
		}

		/// <summary>
		/// DataTextLeave returns 0 and leaves the controls alone when Enter set the flag, and that
		/// return value is what gets sent here.
		/// </summary>
		private void tbData1_Leave(object sender, EventArgs e) {
			int no = DataTextLeave(0);
            ((iPictExecArea)FParent).BinaryChange((iUtility.iEnum.DataNo)0, no, FMin, FMax);
		}

		private void tbData2_KeyDown(object sender, KeyEventArgs e) {
			DataTextKeyDown(e, 1);
            ((iPictExecArea)FParent).BinaryChange((iUtility.iEnum.DataNo)1, FDataTRB[1].Value, FMin, FMax);
		}

		private void tbData2_Leave(object sender, EventArgs e) {
			int no = DataTextLeave(1);
            ((iPictExecArea)FParent).BinaryChange((iUtility.iEnum.DataNo)1, no, FMin, FMax);
		}

		private void tbData3_KeyDown(object sender, KeyEventArgs e) {
			DataTextKeyDown(e, 2);
            ((iPictExecArea)FParent).BinaryChange((iUtility.iEnum.DataNo)2, FDataTRB[2].Value, FMin, FMax);
		}

		private void tbData3_Leave(object sender, EventArgs e) {
			int no = DataTextLeave(2);
            ((iPictExecArea)FParent).BinaryChange((iUtility.iEnum.DataNo)2, no, FMin, FMax);
		}

		/// <summary>
		/// This returns 0 for any key other than Enter. Each KeyDown handler sends the track bar's
		/// current value to the parent with BinaryChange instead.
		/// </summary>
		private int DataTextKeyDown(KeyEventArgs e, int no) {
			int value = 0;
			iPictUtil.NumberCheck(e);
			if (e.KeyCode == Keys.Enter) {
				try {
					double v;
					if (double.TryParse(FDataTB[no].Text, System.Globalization.NumberStyles.Any, null, out v)) {
						value = (int)v;
					}
					if (FDataTRB[no].Minimum > value) { value = FDataTRB[no].Minimum; }
					if (FDataTRB[no].Maximum < value) { value = FDataTRB[no].Maximum; }
				} catch {
				} finally {
					FDataTB[no].Text = value.ToString();
					FDataTRB[no].Value = value;
					FDataTBLeave[no] = true;
					this.ActiveControl = null;
				}
			}
			return (value);
		}

		/// <summary>
		/// Parses and clamps into the bar's Minimum..Maximum (0..50), so "75" becomes 50. When the
		/// flag from Enter is set, it only clears it and returns 0.
		/// </summary>
		private int DataTextLeave(int no) {
			int value = 0;
			if (!FDataTBLeave[no]) {
				try {
					double v;
					if (double.TryParse(FDataTB[no].Text, System.Globalization.NumberStyles.Any, null, out v)) {
						value = (int)v;
					}
					if (FDataTRB[no].Minimum > value) { value = FDataTRB[no].Minimum; }
					if (FDataTRB[no].Maximum < value) { value = FDataTRB[no].Maximum; }
				} catch {
				} finally {
					FDataTB[no].Text = value.ToString();
					FDataTRB[no].Value = value;
				}
			} else {
				FDataTBLeave[no] = false;
			}
			return (value);
		}

		/// <summary>
		/// Checked shows the parent's ipbBinaryOriginal and hides ipbBinaryImage; unchecked swaps
		/// them back.
		/// </summary>
		private void cbShiftLock_CheckedChanged(object sender, EventArgs e) {
			if (this.cbShiftLock.Checked) {
                ((iPictExecArea)FParent).ipbBinaryOriginal.Visible = true;
                ((iPictExecArea)FParent).ipbBinaryImage.Visible = false;
			} else {
                ((iPictExecArea)FParent).ipbBinaryOriginal.Visible = false;
                ((iPictExecArea)FParent).ipbBinaryImage.Visible = true;
			}
		}

		/// <summary>
		/// Keeps min strictly below max by pushing the dragged thumb back: with max 128, dragging
		/// min to 130 leaves it at 127.
		/// </summary>
		private void trbMin_Scroll(object sender, EventArgs e) {
			if (trbMin.Value >= trbMax.Value) {
				trbMin.Value = trbMax.Value - 1;
			}
			tbEdgeMin.Text = trbMin.Value.ToString();
			tbEdgeMin.Refresh();
			FMin = trbMin.Value;
            ((iPictExecArea)FParent).BinaryCompute(FMin, FMax);
		}

		/// <summary>
		/// Keeps max strictly above min: with min 100, dragging max to 90 leaves it at 101.
		/// </summary>
		private void trbMax_Scroll(object sender, EventArgs e) {
			if (trbMax.Value <= trbMin.Value) {
				trbMax.Value = trbMin.Value + 1;
			}
			tbEdgeMax.Text = trbMax.Value.ToString();
			tbEdgeMax.Refresh();
			FMax = trbMax.Value;
            ((iPictExecArea)FParent).BinaryCompute(FMin, FMax);
		}

		/// <summary>
		/// Both buttons end the parent's edit through EndFixed; true for OK, false for Cancel.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e) {
            ((iPictExecArea)FParent).EndFixed(true);
		}

		private void btnCancel_Click(object sender, EventArgs e) {
            ((iPictExecArea)FParent).EndFixed(false);
		}

		private void tsmenuCopy_Click(object sender, EventArgs e) {
			((iPictExecArea)FParent).ClipboardCopy();
		}

		private IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: threshold bars span 0..255 with the max bar and text at 255, and
		/// frequency bars span 0..50. The menu strip carrying the Ctrl+C copy item is created
		/// hidden.
		/// </summary>
		private void InitializeComponent() {
			this.components = new Container();
			this.cbShiftLock = new CheckBox();
			this.btnCancel = new Button();
			this.btnOK = new Button();
			this.gbBinary = new GroupBox();
			this.panel2 = new Panel();
			this.lblMax = new Label();
			this.tbEdgeMax = new mibeVio.iTextBox(this.components);
			this.trbMax = new TrackBar();
			this.panel1 = new Panel();
			this.lblMin = new Label();
			this.tbEdgeMin = new mibeVio.iTextBox(this.components);
			this.trbMin = new TrackBar();
			this.gbFrequency = new GroupBox();
			this.plData1 = new Panel();
			this.lblData1 = new Label();
			this.tbData1 = new mibeVio.iTextBox(this.components);
			this.trbData1 = new TrackBar();
			this.plData3 = new Panel();
			this.lblData3 = new Label();
			this.tbData3 = new mibeVio.iTextBox(this.components);
			this.trbData3 = new TrackBar();
			this.plData2 = new Panel();
			this.lblData2 = new Label();
			this.tbData2 = new mibeVio.iTextBox(this.components);
			this.trbData2 = new TrackBar();
			this.menuMainStrip = new MenuStrip();
			this.tsmenuEdit = new ToolStripMenuItem();
			this.tsmenuCopy = new ToolStripMenuItem();
			this.gbBinary.SuspendLayout();
			this.panel2.SuspendLayout();
			((ISupportInitialize)(this.trbMax)).BeginInit();
			this.panel1.SuspendLayout();
			((ISupportInitialize)(this.trbMin)).BeginInit();
			this.gbFrequency.SuspendLayout();
			this.plData1.SuspendLayout();
			((ISupportInitialize)(this.trbData1)).BeginInit();
			this.plData3.SuspendLayout();
			((ISupportInitialize)(this.trbData3)).BeginInit();
			this.plData2.SuspendLayout();
			((ISupportInitialize)(this.trbData2)).BeginInit();
			this.menuMainStrip.SuspendLayout();
			this.SuspendLayout();
			// cbShiftLock
			this.cbShiftLock.Appearance = Appearance.Button;
			this.cbShiftLock.Location = new Point(6, 340);
			this.cbShiftLock.Name = "cbShiftLock";
			this.cbShiftLock.Size = new Size(216, 35);
			this.cbShiftLock.TabIndex = 65;
			this.cbShiftLock.Text = "ShiftLock";
			this.cbShiftLock.UseVisualStyleBackColor = true;
			this.cbShiftLock.CheckedChanged += new EventHandler(this.cbShiftLock_CheckedChanged);
			// btnCancel
			this.btnCancel.Location = new Point(71, 390);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(74, 33);
			this.btnCancel.TabIndex = 64;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// btnOK
			this.btnOK.Location = new Point(148, 390);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(74, 33);
			this.btnOK.TabIndex = 63;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// gbBinary
			this.gbBinary.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.gbBinary.Controls.Add(this.panel2);
			this.gbBinary.Controls.Add(this.panel1);
			this.gbBinary.Location = new Point(6, 203);
			this.gbBinary.Name = "gbBinary";
			this.gbBinary.Size = new Size(216, 131);
			this.gbBinary.TabIndex = 62;
			this.gbBinary.TabStop = false;
			this.gbBinary.Text = "二値化範囲";
			// panel2
			this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.panel2.Controls.Add(this.lblMax);
			this.panel2.Controls.Add(this.tbEdgeMax);
			this.panel2.Controls.Add(this.trbMax);
			this.panel2.Location = new Point(6, 72);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(196, 50);
			this.panel2.TabIndex = 72;
			// lblMax
			this.lblMax.AutoSize = true;
			this.lblMax.Location = new Point(7, 17);
			this.lblMax.Name = "lblMax";
			this.lblMax.Size = new Size(26, 12);
			this.lblMax.TabIndex = 15;
			this.lblMax.Text = "Max";
			// tbEdgeMax
			this.tbEdgeMax.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.tbEdgeMax.ImeMode = ImeMode.Disable;
			this.tbEdgeMax.Location = new Point(149, 14);
			this.tbEdgeMax.Name = "tbEdgeMax";
			this.tbEdgeMax.PermitChars = null;
			this.tbEdgeMax.Size = new Size(34, 19);
			this.tbEdgeMax.TabIndex = 68;
			this.tbEdgeMax.Text = "255";
			this.tbEdgeMax.KeyDown += new KeyEventHandler(this.tbEdgeMax_KeyDown);
			this.tbEdgeMax.Leave += new EventHandler(this.tbEdgeMax_Leave);
			// trbMax
			this.trbMax.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.trbMax.Location = new Point(43, 3);
			this.trbMax.Margin = new Padding(0);
			this.trbMax.Maximum = 255;
			this.trbMax.Name = "trbMax";
			this.trbMax.Size = new Size(103, 45);
			this.trbMax.TabIndex = 70;
			this.trbMax.TickFrequency = 0;
			this.trbMax.TickStyle = TickStyle.Both;
			this.trbMax.Value = 255;
			this.trbMax.Scroll += new EventHandler(this.trbMax_Scroll);
			// panel1
			this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.panel1.Controls.Add(this.lblMin);
			this.panel1.Controls.Add(this.tbEdgeMin);
			this.panel1.Controls.Add(this.trbMin);
			this.panel1.Location = new Point(6, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(196, 50);
			this.panel1.TabIndex = 71;
			// lblMin
			this.lblMin.AutoSize = true;
			this.lblMin.Location = new Point(7, 19);
			this.lblMin.Name = "lblMin";
			this.lblMin.Size = new Size(23, 12);
			this.lblMin.TabIndex = 15;
			this.lblMin.Text = "Min";
			// tbEdgeMin
			this.tbEdgeMin.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.tbEdgeMin.ImeMode = ImeMode.Disable;
			this.tbEdgeMin.Location = new Point(149, 16);
			this.tbEdgeMin.Name = "tbEdgeMin";
			this.tbEdgeMin.PermitChars = null;
			this.tbEdgeMin.Size = new Size(34, 19);
			this.tbEdgeMin.TabIndex = 67;
			this.tbEdgeMin.Text = "0";
			this.tbEdgeMin.KeyDown += new KeyEventHandler(this.tbEdgeMin_KeyDown);
			this.tbEdgeMin.Leave += new EventHandler(this.tbEdgeMin_Leave);
			// trbMin
			this.trbMin.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.trbMin.Location = new Point(43, 4);
			this.trbMin.Margin = new Padding(0);
			this.trbMin.Maximum = 255;
			this.trbMin.Name = "trbMin";
			this.trbMin.Size = new Size(103, 45);
			this.trbMin.TabIndex = 15;
			this.trbMin.TickFrequency = 0;
			this.trbMin.TickStyle = TickStyle.Both;
			this.trbMin.Scroll += new EventHandler(this.trbMin_Scroll);
			// gbFrequency
			this.gbFrequency.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.gbFrequency.Controls.Add(this.plData1);
			this.gbFrequency.Controls.Add(this.plData3);
			this.gbFrequency.Controls.Add(this.plData2);
			this.gbFrequency.Location = new Point(6, 12);
			this.gbFrequency.Name = "gbFrequency";
			this.gbFrequency.Size = new Size(216, 185);
			this.gbFrequency.TabIndex = 66;
			this.gbFrequency.TabStop = false;
			this.gbFrequency.Text = "Frequency";
			// plData1
			this.plData1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.plData1.Controls.Add(this.lblData1);
			this.plData1.Controls.Add(this.tbData1);
			this.plData1.Controls.Add(this.trbData1);
			this.plData1.Location = new Point(6, 18);
			this.plData1.Name = "plData1";
			this.plData1.Size = new Size(196, 50);
			this.plData1.TabIndex = 62;
			// lblData1
			this.lblData1.AutoSize = true;
			this.lblData1.Location = new Point(7, 20);
			this.lblData1.Name = "lblData1";
			this.lblData1.Size = new Size(28, 12);
			this.lblData1.TabIndex = 8;
			this.lblData1.Text = "High";
			// tbData1
			this.tbData1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.tbData1.ImeMode = ImeMode.Disable;
			this.tbData1.Location = new Point(149, 17);
			this.tbData1.Name = "tbData1";
			this.tbData1.PermitChars = null;
			this.tbData1.Size = new Size(34, 19);
			this.tbData1.TabIndex = 12;
			this.tbData1.Text = "0";
			this.tbData1.KeyDown += new KeyEventHandler(this.tbData1_KeyDown);
			this.tbData1.Leave += new EventHandler(this.tbData1_Leave);
			// trbData1
			this.trbData1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.trbData1.Location = new Point(43, 3);
			this.trbData1.Margin = new Padding(0);
			this.trbData1.Maximum = 50;
			this.trbData1.Name = "trbData1";
			this.trbData1.Size = new Size(103, 45);
			this.trbData1.TabIndex = 11;
			this.trbData1.TickFrequency = 0;
			this.trbData1.TickStyle = TickStyle.Both;
			this.trbData1.Scroll += new EventHandler(this.trbData1_Scroll);
			// plData3
			this.plData3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.plData3.Controls.Add(this.lblData3);
			this.plData3.Controls.Add(this.tbData3);
			this.plData3.Controls.Add(this.trbData3);
			this.plData3.Location = new Point(6, 120);
			this.plData3.Name = "plData3";
			this.plData3.Size = new Size(196, 50);
			this.plData3.TabIndex = 64;
			// lblData3
			this.lblData3.AutoSize = true;
			this.lblData3.Location = new Point(7, 20);
			this.lblData3.Name = "lblData3";
			this.lblData3.Size = new Size(25, 12);
			this.lblData3.TabIndex = 10;
			this.lblData3.Text = "Low";
			// tbData3
			this.tbData3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.tbData3.ImeMode = ImeMode.Disable;
			this.tbData3.Location = new Point(149, 17);
			this.tbData3.Name = "tbData3";
			this.tbData3.PermitChars = null;
			this.tbData3.Size = new Size(34, 19);
			this.tbData3.TabIndex = 14;
			this.tbData3.Text = "0";
			this.tbData3.KeyDown += new KeyEventHandler(this.tbData3_KeyDown);
			this.tbData3.Leave += new EventHandler(this.tbData3_Leave);
			// trbData3
			this.trbData3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.trbData3.Location = new Point(43, 3);
			this.trbData3.Margin = new Padding(0);
			this.trbData3.Maximum = 50;
			this.trbData3.Name = "trbData3";
			this.trbData3.Size = new Size(103, 45);
			this.trbData3.TabIndex = 9;
			this.trbData3.TickFrequency = 0;
			this.trbData3.TickStyle = TickStyle.Both;
			this.trbData3.Scroll += new EventHandler(this.trbData3_Scroll);
			// plData2
			this.plData2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.plData2.Controls.Add(this.lblData2);
			this.plData2.Controls.Add(this.tbData2);
			this.plData2.Controls.Add(this.trbData2);
			this.plData2.Location = new Point(6, 69);
			this.plData2.Name = "plData2";
			this.plData2.Size = new Size(196, 50);
			this.plData2.TabIndex = 63;
			// lblData2
			this.lblData2.AutoSize = true;
			this.lblData2.Location = new Point(7, 20);
			this.lblData2.Name = "lblData2";
			this.lblData2.Size = new Size(38, 12);
			this.lblData2.TabIndex = 9;
			this.lblData2.Text = "Middle";
			// tbData2
			this.tbData2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.tbData2.ImeMode = ImeMode.Disable;
			this.tbData2.Location = new Point(149, 17);
			this.tbData2.Name = "tbData2";
			this.tbData2.PermitChars = null;
			this.tbData2.Size = new Size(34, 19);
			this.tbData2.TabIndex = 13;
			this.tbData2.Text = "0";
			this.tbData2.KeyDown += new KeyEventHandler(this.tbData2_KeyDown);
			this.tbData2.Leave += new EventHandler(this.tbData2_Leave);
			// trbData2
			this.trbData2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.trbData2.Location = new Point(43, 3);
			this.trbData2.Margin = new Padding(0);
			this.trbData2.Maximum = 50;
			this.trbData2.Name = "trbData2";
			this.trbData2.Size = new Size(103, 45);
			this.trbData2.TabIndex = 8;
			this.trbData2.TickFrequency = 0;
			this.trbData2.TickStyle = TickStyle.Both;
			this.trbData2.Scroll += new EventHandler(this.trbData2_Scroll);
			// menuMainStrip
			this.menuMainStrip.Items.AddRange(new ToolStripItem[] { this.tsmenuEdit });
			this.menuMainStrip.Location = new Point(0, 0);
			this.menuMainStrip.Name = "menuMainStrip";
			this.menuMainStrip.Size = new Size(234, 26);
			this.menuMainStrip.TabIndex = 77;
			this.menuMainStrip.Visible = false;
			// tsmenuEdit
			this.tsmenuEdit.DropDownItems.AddRange(new ToolStripItem[] { this.tsmenuCopy });
			this.tsmenuEdit.Name = "tsmenuEdit";
			this.tsmenuEdit.ShortcutKeys = Keys.Alt | Keys.E;
			this.tsmenuEdit.Size = new Size(61, 22);
			this.tsmenuEdit.Text = "編集(&E)";
			// tsmenuCopy
			this.tsmenuCopy.Name = "tsmenuCopy";
			this.tsmenuCopy.ShortcutKeys = Keys.Control | Keys.C;
			this.tsmenuCopy.Size = new Size(273, 22);
			this.tsmenuCopy.Text = "クリップボードにコピー(&C)";
			this.tsmenuCopy.Click += new EventHandler(this.tsmenuCopy_Click);
			// iPictExecFormBinary
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(234, 625);
			this.Controls.Add(this.menuMainStrip);
			this.Controls.Add(this.gbFrequency);
			this.Controls.Add(this.cbShiftLock);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gbBinary);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.Name = "iPictExecAreaBinary";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "エリアツール";
			this.Load += new EventHandler(this.iPictExecAreaBinary_Load);
			this.gbBinary.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((ISupportInitialize)(this.trbMax)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((ISupportInitialize)(this.trbMin)).EndInit();
			this.gbFrequency.ResumeLayout(false);
			this.plData1.ResumeLayout(false);
			this.plData1.PerformLayout();
			((ISupportInitialize)(this.trbData1)).EndInit();
			this.plData3.ResumeLayout(false);
			this.plData3.PerformLayout();
			((ISupportInitialize)(this.trbData3)).EndInit();
			this.plData2.ResumeLayout(false);
			this.plData2.PerformLayout();
			((ISupportInitialize)(this.trbData2)).EndInit();
			this.menuMainStrip.ResumeLayout(false);
			this.menuMainStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// tbData1..3 and trbData1..3 are also reached by index through FDataTB and FDataTRB.
		/// </summary>
		private CheckBox cbShiftLock;
		private Button btnCancel;
		private Button btnOK;
		private GroupBox gbBinary;
		private GroupBox gbFrequency;
		private Panel plData1;
		private Label lblData1;
		private mibeVio.iTextBox tbData1;
		private TrackBar trbData1;
		private Panel plData3;
		private Label lblData3;
		private mibeVio.iTextBox tbData3;
		private TrackBar trbData3;
		private Panel plData2;
		private Label lblData2;
		private mibeVio.iTextBox tbData2;
		private TrackBar trbData2;
		private mibeVio.iTextBox tbEdgeMax;
		private mibeVio.iTextBox tbEdgeMin;
		private Label lblMax;
		private Label lblMin;
		private TrackBar trbMax;
		private TrackBar trbMin;
		private Panel panel2;
		private Panel panel1;
		private MenuStrip menuMainStrip;
		private ToolStripMenuItem tsmenuEdit;
		private ToolStripMenuItem tsmenuCopy;

	}
}
