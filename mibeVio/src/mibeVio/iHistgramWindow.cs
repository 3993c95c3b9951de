/*
 * A tool window that draws per-channel histograms of an image into a bitmap sized to its picture
 * box. Setting the image, the channel to show or the clicked pixel values stores that state and
 * redraws, and resizing the box redraws as well. Bars are scaled against the tallest level among
 * the shown channels. A vertical line marks each shown channel's clicked value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace mibeVio {
	/// <summary>
	/// iPictureBox のヒストグラム表示ウィンドウ(iSpectrumWindow と対)
	/// </summary>
	public class iHistgramWindow : System.Windows.Forms.Form {
		private const int COLORMAX = 4;
		private const int LEVELS = 256;
		private System.Windows.Forms.PictureBox pbHistgram;
		private iPictureBox m_owner;				//画像表示もとのコントロール
		private iUtility.iImage m_image;			//ヒストグラムを求める対象の画像
		private iUtility.iHistgramData m_data;		//チャンネルごとのヒストグラム
		private int m_selectIndex;					//0:全部　1～：各チャンネル
		private int[] m_colorPoint;					//クリックした画素の値(-1 は無し)

		/// <summary>
		/// コンストラクタ OwnerをiPictureBoxにしておく
		/// </summary>
		public iHistgramWindow(iPictureBox owner) {
			pbHistgram = new System.Windows.Forms.PictureBox();
			pbHistgram.Dock = DockStyle.Fill;
			pbHistgram.Resize += delegate { CreateHistgramBitmap(); };
			Controls.Add(pbHistgram);
			ClientSize = new Size(LEVELS + 16, 160);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			ControlBox = false;
			Text = "Histgram";
			m_colorPoint = new int[] { -1, -1, -1, -1 };
			m_owner = owner;
		}

		/// <summary>
		/// ヒストグラムを求める対象の画像
		/// </summary>
		public void SetHistgramImage(iUtility.iImage image) {
			m_image = image;
			m_data = new iUtility.iHistgramData(image);
			CreateHistgramBitmap();
		}

		/// <summary>
		/// 描画する成分　0:全部　1～：各チャンネル
		/// </summary>
		public void SetSelectIndex(int index) {
			m_selectIndex = index;
			CreateHistgramBitmap();
		}

		/// <summary>
		/// クリックした画素の値に線を引く(a が -1 ならアルファ無し)
		/// </summary>
		public void SetColorPoint(int r, int g, int b, int a) {
			m_colorPoint = new int[] { r, g, b, a };
			CreateHistgramBitmap();
		}

		private void CreateHistgramBitmap() {
			// Nothing is drawn before an image is set or while the box has no area.
			if (m_data == null || pbHistgram.Width <= 0 || pbHistgram.Height <= 0) return;
			int count = Math.Min(m_data.Depth, COLORMAX);
			// Index 0 draws channels 0 to count-1 together, and index k draws channel k-1 alone.
			// An index beyond count leaves start >= end, so only the grey background is drawn.
			int start = m_selectIndex == 0 ? 0 : m_selectIndex - 1;
			int end = m_selectIndex == 0 ? count : Math.Min(m_selectIndex, count);
			// Starting at 1 avoids a division by zero when every shown level is empty.
			int max = 1;
			for (int c = start; c < end; c++) max = Math.Max(max, m_data.GetMax(c));

			Bitmap bmp = new Bitmap(pbHistgram.Width, pbHistgram.Height);
			// At the initial 272-pixel width each level gets 1.0625 pixels, and any width under
			// one pixel is drawn one pixel wide.
			float ratioW = (float)bmp.Width / LEVELS;
			using (Graphics g = Graphics.FromImage(bmp)) {
				g.Clear(Color.Gray);
				for (int c = start; c < end; c++) {
					int[] data = m_data.GetData(c);
					Color col = count == 1 ? Color.White : iUtility.iImageTypeColor.LineColor(m_image.ImageType, c);
					// Overlaid channels are drawn half transparent so that each stays visible
					// under the others.
					using (SolidBrush sb = new SolidBrush(Color.FromArgb(end - start > 1 ? 128 : 255, col))) {
						for (int i = 0; i < LEVELS; i++) {
							float h = (float)data[i] * bmp.Height / max;
							g.FillRectangle(sb, i * ratioW, bmp.Height - h, Math.Max(ratioW, 1f), h);
						}
					}
					if (m_colorPoint[c] >= 0) {
						using (Pen pen = new Pen(col)) {
							g.DrawLine(pen, m_colorPoint[c] * ratioW, 0, m_colorPoint[c] * ratioW, bmp.Height);
						}
					}
				}
			}
			pbHistgram.Image = bmp;
		}
	}
}
