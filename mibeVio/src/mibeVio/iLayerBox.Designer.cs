using System;
using System.Windows.Forms;

namespace mibeVio
{
	partial class iLayerBox : UserControl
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
			this.SuspendLayout();
			// 
			// iLayerBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "iLayerBox";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.iLayerBox_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.iLayerBox_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.iLayerBox_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.iLayerBox_MouseUp);
			this.Resize += new System.EventHandler(this.iLayerBox_Resize);
			this.ResumeLayout(false);
		}
	}
}
