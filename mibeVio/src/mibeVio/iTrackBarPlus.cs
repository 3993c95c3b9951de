/*
 * Lays out a label, a slider and an iTextBox in one row; on resize, anchoring widens the slider
 * while the text box stays pinned right.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mibeVio {
	/// <summary>
	/// ラベル付きスライダ
	/// </summary>
	public class iTrackBarPlus : UserControl {
		/// <summary>
		/// Holds tbPlus, which is created with this container, so Dispose releases them together.
		/// </summary>
		private IContainer components;
		private TrackBar trbPlus;
		private Label lblText;
		private iTextBox tbPlus;
		/// <summary>自動Resize用フラグ</summary>
		private bool FAutoSize = true;

		public iTrackBarPlus() {
			InitializeComponent();
		}
		/// <summary>
		/// Resize
		/// </summary>
		private void iTrackBarPlus_Resize(object sender, EventArgs e) {
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			components = new Container();
			trbPlus = new TrackBar();
			lblText = new Label();
			tbPlus = new iTextBox(components);
			((ISupportInitialize)trbPlus).BeginInit();
			SuspendLayout();
			// 
			// trbPlus
			// 
			trbPlus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			trbPlus.Location = new Point(37, 0);
			trbPlus.Name = "trbPlus";
			trbPlus.Size = new Size(95, 45);
			trbPlus.TabIndex = 0;
			// 
			// lblText
			// 
			lblText.AutoSize = true;
			lblText.Location = new Point(3, 13);
			lblText.Name = "lblText";
			lblText.Size = new Size(28, 12);
			lblText.TabIndex = 1;
			lblText.Text = "Text";
			// 
			// tbPlus
			// 
			tbPlus.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			tbPlus.Location = new Point(138, 10);
			tbPlus.Name = "tbPlus";
			tbPlus.PermitChars = null;
			tbPlus.Size = new Size(36, 19);
			tbPlus.TabIndex = 2;
			// 
			// iTrackBarPlus
			// 
			AutoScaleDimensions = new SizeF(6F, 12F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tbPlus);
			Controls.Add(lblText);
			Controls.Add(trbPlus);
			Name = "iTrackBarPlus";
			Size = new Size(186, 42);
			Resize += new EventHandler(iTrackBarPlus_Resize);
			((ISupportInitialize)trbPlus).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
