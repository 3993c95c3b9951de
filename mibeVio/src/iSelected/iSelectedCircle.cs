/*
 * Implements an elliptical selection inscribed in the rectangle between the two stored points. A
 * mouse press in the None or Selecting phase restarts the shape at the pointer and enters Click.
 * Moves during Click drag the end point, and a release during Click fixes the end point and enters
 * Selecting. Draw shades the selection through DrawSelectField and outlines the ellipse and its
 * bounding box, while GetMaskImage renders the same ellipse as a two-colour bitmap the size of the
 * image.
 */
using System.Drawing;
using System.Windows.Forms;
using iUtility;
using mibeVio;

namespace iSelected
{
	[System.Serializable]
	public class iSelectedCircle : iSelectedBase
	{
		public iSelectedCircle(iPictureBox pb)
			: base(pb)
		{

		}
		public override iEnum.SelectType SelectType
		{
			get { return iEnum.SelectType.Circle; }
		}

		public override void Draw(Graphics g)
		{
			// Paints nothing in None, ReEditting, Waiting or Moving.
			if (m_Phase == SelectedPhase.Click || m_Phase == SelectedPhase.Editting || m_Phase == SelectedPhase.Selecting
				|| m_Phase == SelectedPhase.Drawing || m_Phase == SelectedPhase.Gripping)
			{
				DrawSelectField(g);
				//開始点が終了点よりも小さい座標になるように整形する
				Point[] tmp = CheckPoint(m_ptStart, m_ptEnd);
				Point start = m_pictureBox.Image2ScreenPos(tmp[0].X, tmp[0].Y);
				Point end = m_pictureBox.Image2ScreenPos(tmp[1].X, tmp[1].Y);
				// In reverse mode the border of the whole image is outlined as well, and no size
				// label is drawn.
				if (m_bReverse)
				{
					int width = m_pictureBox.Image.Width;
					int height = m_pictureBox.Image.Height;
					Point imageStart = m_pictureBox.Image2ScreenPos(0, 0);
					Point imageEnd = m_pictureBox.Image2ScreenPos(width, height);

					using (Pen pen = new Pen(m_pictureBox.LineColor, 1))
					{
						g.DrawRectangle(pen, imageStart.X, imageStart.Y, imageEnd.X - imageStart.X, imageEnd.Y - imageStart.Y);
						g.DrawEllipse(pen, start.X, start.Y, end.X - start.X, end.Y - start.Y);
						g.DrawRectangle(pen, start.X, start.Y, end.X - start.X, end.Y - start.Y);
					}
				}
				else
				{
					Size sz = new Size(end.X - start.X, end.Y - start.Y);
					// A zero width or height skips both the outline and the label; the label shows
					// the size in screen pixels at the bottom-right corner, e.g. "W:40 H:25".
					if (sz.Width != 0 && sz.Height != 0)
					{
						using (Pen pen = new Pen(m_pictureBox.LineColor, 1))
						{
							g.DrawEllipse(pen, start.X, start.Y, sz.Width, sz.Height);
							g.DrawRectangle(pen, start.X, start.Y, sz.Width, sz.Height);
						}
						Font font = new Font("MS ゴシック", 8);
						g.DrawString("W:" + sz.Width.ToString() + " H:" + sz.Height.ToString(), font, Brushes.AliceBlue, end.X, end.Y);
					}
				}
			}
		}
		/// <summary>
		/// 選択範囲を塗りつぶす
		/// </summary>
		/// <param name="g"></param>
		protected override void DrawSelectField(Graphics g)
		{
			Point[] pos = CheckPoint(m_ptStart, m_ptEnd);
			int width = m_pictureBox.Image.Width;
			int height = m_pictureBox.Image.Height;

			//範囲外の場合
			if (pos[0].X >= width || pos[1].X < 0
				|| pos[0].Y >= height || pos[1].Y < 0)
			{
				return;
			}

			Point start = m_pictureBox.Image2ScreenPos(pos[0]);
			Point end = m_pictureBox.Image2ScreenPos(pos[1]);
			Point imageStart = m_pictureBox.Image2ScreenPos(0, 0);
			Point imageEnd = m_pictureBox.Image2ScreenPos(width, height);

			if (m_bReverse)
			{
				//全体図
				using (System.Drawing.Drawing2D.GraphicsPath gPath = new System.Drawing.Drawing2D.GraphicsPath())
				{
					using (SolidBrush brush = new SolidBrush(m_pictureBox.SelectColor))
					{
						gPath.AddEllipse(start.X, start.Y, end.X - start.X, end.Y - start.Y);
						Rectangle rect = new Rectangle(imageStart.X, imageStart.Y, imageEnd.X - imageStart.X, imageEnd.Y - imageStart.Y);
						// Region of the ellipse clipped to the on-screen image rectangle; the Xor
						// with that rectangle then leaves the image area outside the ellipse, and
						// that area is what gets filled.
						Region region = new Region(gPath);
						region.Intersect(rect);
						region.Xor(rect);
						g.FillRegion(brush, region);
					}
				}
			}
			else
			{
				using (System.Drawing.Drawing2D.GraphicsPath gPath = new System.Drawing.Drawing2D.GraphicsPath())
				{
					using (SolidBrush brush = new SolidBrush(m_pictureBox.SelectColor))
					{
						gPath.AddEllipse(start.X, start.Y, end.X - start.X, end.Y - start.Y);
						Rectangle rect = new Rectangle(imageStart.X, imageStart.Y, imageEnd.X - imageStart.X, imageEnd.Y - imageStart.Y);
						Region region = new Region(gPath);
						// Clipping to the image rectangle keeps the shade off the screen area
						// outside the image.
						region.Intersect(rect);
						g.FillRegion(brush, region);
					}
				}
			}
		}
		/// <summary>
		/// マスク画像を生成
		/// </summary>
		/// <returns></returns>
		public override iImage GetMaskImage()
		{
			Point[] pos = CheckPoint(m_ptStart, m_ptEnd);
			int width = m_pictureBox.Image.Width;
			int height = m_pictureBox.Image.Height;

			//範囲外の場合
			if (pos[0].X >= width || pos[1].X < 0
				|| pos[0].Y >= height || pos[1].Y < 0)
			{
				return null;
			}
			Bitmap bmp = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				// Reverse mode paints the ellipse white on black, and normal mode paints it black
				// on white; both use image coordinates, so the bitmap lines up with the image
				// pixel for pixel.
				if (m_bReverse)
				{
					using (SolidBrush brush = new SolidBrush(Color.Black))
					{
						g.FillRectangle(brush, new Rectangle(0, 0, width, height));
					}
					using (System.Drawing.Drawing2D.GraphicsPath gPath = new System.Drawing.Drawing2D.GraphicsPath())
					{
						using (SolidBrush brush = new SolidBrush(Color.White))
						{
							gPath.AddEllipse(pos[0].X, pos[0].Y, pos[1].X - pos[0].X, pos[1].Y - pos[0].Y);
							Rectangle rect = new Rectangle(0, 0, width, height);
							Region region = new Region(gPath);
							region.Intersect(rect);
							g.FillRegion(brush, region);
						}
					}
				}
				else
				{
					using (SolidBrush brush = new SolidBrush(Color.White))
					{
						g.FillRectangle(brush, new Rectangle(0, 0, width, height));
					}
					using (System.Drawing.Drawing2D.GraphicsPath gPath = new System.Drawing.Drawing2D.GraphicsPath())
					{
						using (SolidBrush brush = new SolidBrush(Color.Black))
						{
							gPath.AddEllipse(pos[0].X, pos[0].Y, pos[1].X - pos[0].X, pos[1].Y - pos[0].Y);
							Rectangle rect = new Rectangle(0, 0, width, height);
							Region region = new Region(gPath);
							region.Intersect(rect);
							g.FillRegion(brush, region);
						}
					}
				}
			}
			return new iImage(bmp);
		}

		public override bool MouseDown(MouseEventArgs e)
		{
			// Returns true in every phase; only None and Selecting start a new shape, clearing the
			// reverse flag and collapsing both points onto the press position.
			switch (m_Phase)
			{
				case SelectedPhase.None:
					m_bReverse = false;
					SetStartPoint(e.X, e.Y);
					SetEndPoint(e.X, e.Y);
					m_Phase = SelectedPhase.Click;
					break;
				case SelectedPhase.Selecting:
					m_bReverse = false;
					SetStartPoint(e.X, e.Y);
					SetEndPoint(e.X, e.Y);
					m_Phase = SelectedPhase.Click;
					break;
				case SelectedPhase.Waiting:
					break;
				case SelectedPhase.Moving:
					break;
				case SelectedPhase.Drawing:
					break;
			}
			return true;
		}

		public override bool MouseUp(MouseEventArgs e)
		{
			switch (m_Phase)
			{
				// This is the only case that returns false, after it fixes the end point and
				// enters Selecting.
				case SelectedPhase.Click:
					SetEndPoint(e.X, e.Y);
					m_Phase = SelectedPhase.Selecting;
					return false;
				case SelectedPhase.None:
				case SelectedPhase.Editting:
				case SelectedPhase.Gripping:
				case SelectedPhase.Selecting:
				case SelectedPhase.Waiting:
				default:
					return true;
			}
		}
		public override bool MouseMove(MouseEventArgs e)
		{
			switch (m_Phase)
			{
				// Only the Click phase tracks the pointer; every other phase ignores mouse moves.
				case SelectedPhase.Click:
					SetEndPoint(e.X, e.Y);
					break;
				case SelectedPhase.None:
					break;
				case SelectedPhase.Editting:
					break;
				case SelectedPhase.ReEditting:
					break;
				case SelectedPhase.Gripping:
					break;
				case SelectedPhase.Selecting:
					break;
				case SelectedPhase.Waiting:
					break;
			}
			return true;
		}
	}
}
