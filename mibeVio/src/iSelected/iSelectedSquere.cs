/*
 * Implements a rectangular selection between the two stored points, following the same press, drag
 * and release sequence of phases as the elliptical selection. Unlike that shape, the box is
 * clamped to the image bounds before it is shaded and before the mask is built, and MouseDown
 * returns false for the phases it handles. GetMaskImage renders the clamped box as a two-colour
 * bitmap the size of the image.
 */
using System.Drawing;
using System.Windows.Forms;
using iUtility;
using mibeVio;

namespace iSelected
{
	[System.Serializable]
	public class iSelectedSquere : iSelectedBase
	{
		public iSelectedSquere(iPictureBox pb)
			: base(pb)
		{

		}
	
		public override iEnum.SelectType SelectType
		{
            get { return iEnum.SelectType.Squere; }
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
				// Reverse mode outlines the image border and the selection, and draws no size
				// label.
				if (m_bReverse)
				{
					int width = m_pictureBox.Image.Width;
					int height = m_pictureBox.Image.Height;
					Point imageStart = m_pictureBox.Image2ScreenPos(0, 0);
					Point imageEnd = m_pictureBox.Image2ScreenPos(width, height);
					using (Pen pen = new Pen(m_pictureBox.LineColor, 1))
					{
						g.DrawRectangle(pen, imageStart.X, imageStart.Y,
							imageEnd.X - imageStart.X, imageEnd.Y - imageStart.Y);
						g.DrawRectangle(pen, start.X, start.Y, end.X - start.X, end.Y - start.Y);
					}
				}
				else
				{
					Size sz = new Size(end.X - start.X, end.Y - start.Y);
					// A zero width or height draws nothing; otherwise the size in screen pixels is
					// written at the bottom-right corner.
					if (sz.Width != 0 && sz.Height != 0)
					{
						using (Pen pen = new Pen(m_pictureBox.LineColor, 1))
						{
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
			// The points are ordered first, so the out-of-range test and the clamp compare each
			// minimum and maximum against the right bound.
			Point[] pos = CheckPoint(m_ptStart, m_ptEnd);
			Point start;
			Point end;
			int width = m_pictureBox.Image.Width;
			int height = m_pictureBox.Image.Height;

			//範囲外の場合
			if (pos[0].X >= width || pos[1].X < 0
				|| pos[0].Y >= height || pos[1].Y < 0)
			{
				return;
			}

			// Clamps the box to the image, e.g. (-5,10)-(120,40) on an image 100 pixels wide
			// becomes (0,10)-(100,40); the upper bound is the width itself, not the width minus
			// one.
			int pos0x;
			if (pos[0].X < 0) { pos0x = 0; } else { pos0x = pos[0].X; }
			int pos0y;
			if (pos[0].Y < 0) { pos0y = 0; } else { pos0y = pos[0].Y; }
			int pos1x;
			if (pos[1].X >= width) { pos1x = width; } else { pos1x = pos[1].X; }
			int pos1y;
			if (pos[1].Y >= height) { pos1y = height; } else { pos1y = pos[1].Y; }
			start = m_pictureBox.Image2ScreenPos(pos0x, pos0y);
			end = m_pictureBox.Image2ScreenPos(pos1x, pos1y);

			if (m_bReverse)
			{
				//全体図
				using (System.Drawing.Drawing2D.GraphicsPath gPath = new System.Drawing.Drawing2D.GraphicsPath())
				{
					using (SolidBrush brush = new SolidBrush(m_pictureBox.SelectColor))
					{
						Point imageStart = m_pictureBox.Image2ScreenPos(0, 0);
						Point imageEnd = m_pictureBox.Image2ScreenPos(width, height);
						gPath.AddRectangle(new Rectangle(imageStart.X, imageStart.Y,
							imageEnd.X - imageStart.X, imageEnd.Y - imageStart.Y));
						// Two nested rectangles filled with the default alternate fill mode leave
						// the inner selection unfilled, so only the image area around the
						// selection is shaded.
						gPath.AddRectangle(new Rectangle(start.X, start.Y, end.X - start.X, end.Y - start.Y));
						g.FillPath(brush, gPath);
					}
				}
			}
			else
			{
				using (SolidBrush brush = new SolidBrush(m_pictureBox.SelectColor))
				{
					g.FillRectangle(brush, start.X, start.Y, end.X - start.X, end.Y - start.Y);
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
			int pos0x;
			if (pos[0].X < 0) { pos0x = 0; } else { pos0x = pos[0].X; }
			int pos1x;
			if (pos[1].X >= width) { pos1x = width; } else { pos1x = pos[1].X; }
			int pos0y;
			if (pos[0].Y < 0) { pos0y = 0; } else { pos0y = pos[0].Y; }
			int pos1y;
			if (pos[1].Y >= height) { pos1y = height; } else { pos1y = pos[1].Y; }
			
			Bitmap bmp = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				// Reverse mode draws the clamped box white on black, and normal mode draws it
				// black on white.
				if (m_bReverse)
				{
					using (SolidBrush brush = new SolidBrush(Color.Black))
					{
						g.FillRectangle(brush, new Rectangle(0, 0, width, height));
					}
					using (SolidBrush brush = new SolidBrush(Color.White))
					{
						// Width and height come from the clamped corners, so the fill never
						// extends past the bitmap.
						g.FillRectangle(brush, pos0x, pos0y, pos1x - pos0x, pos1y - pos0y);
					}
				}
				else
				{
					using (SolidBrush brush = new SolidBrush(Color.White))
					{
						g.FillRectangle(brush, new Rectangle(0, 0, width, height));
					}
					using (SolidBrush brush = new SolidBrush(Color.Black))
					{
						g.FillRectangle(brush, pos0x, pos0y, pos1x - pos0x, pos1y - pos0y);
					}
				}
			}
			return new iImage(bmp);
		}

		public override bool MouseDown(MouseEventArgs e)
		{
			// None and Selecting restart the box at the pointer and enter Click, while Click,
			// Editting and Drawing ignore the press; all of these return false, and only the
			// remaining phases return true.
			switch (m_Phase)
			{
				case SelectedPhase.None:
					m_bReverse = false;
					SetStartPoint(e.X, e.Y);
					SetEndPoint(e.X, e.Y);
					m_Phase = SelectedPhase.Click;
					return false;
				case SelectedPhase.Click:
					//処理の途中でクリックされた。気にしないことにする。
					return false;
				case SelectedPhase.Editting:
					//編集中
					return false;
				case SelectedPhase.Selecting:
					m_bReverse = false;
					SetStartPoint(e.X, e.Y);
					SetEndPoint(e.X, e.Y);
					m_Phase = SelectedPhase.Click;
					return false;
				case SelectedPhase.Drawing:
					return false;
				default:
					return true;
			}
		}

		public override bool MouseUp(MouseEventArgs e)
		{
			switch (m_Phase)
			{
				// Fixes the end point, enters Selecting and returns false; every other phase
				// returns true.
				case SelectedPhase.Click:
					SetEndPoint(e.X, e.Y);
					m_Phase = SelectedPhase.Selecting;
					return false;
				case SelectedPhase.None:
				case SelectedPhase.Selecting:
				default:
					return true;
			}
		}
		
		public override bool MouseMove(MouseEventArgs e)
		{
			switch (m_Phase)
			{
				// Only the Click phase tracks the pointer.
				case SelectedPhase.Click:
					SetEndPoint(e.X, e.Y);
					break;
				case SelectedPhase.None:
					break;
				case SelectedPhase.Selecting:
					break;
			}
			return true;
		}
	}
}
