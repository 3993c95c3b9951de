using System;
using System.Drawing;
using System.Windows.Forms;

namespace iUtility
{
	/// <summary>
	/// イメージを表示するだけのウィンドウ(iImageUtils.ImShow)
	/// </summary>
	public class iShowForm : Form
	{
		public PictureBox pictureBox;

		public iShowForm(iImage img)
		{
			pictureBox = new PictureBox();
			pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
			// A 32bpp copy: Mono's PictureBox leaves a 24bpp bitmap undrawn.
			pictureBox.Image = new Bitmap(img.GetBitmap());
			Text = "iShowForm";
			AutoScroll = true;
			ClientSize = new Size(img.Width, img.Height);
			Controls.Add(pictureBox);
		}
	}
}
