/*
 * Holds the shared state of a selection shape: its two corner points, kept in image coordinates of
 * the owning picture box, a reverse flag and the current phase. Subclasses override the mouse and
 * key handlers to step through the phases, and implement Draw and GetMaskImage; CheckPoint orders
 * the corners before either of them uses the points. The base handlers do nothing and return true.
 */
using System.Drawing;
using System.Windows.Forms;
using iUtility;
using mibeVio;

namespace iSelected
{
	[System.Serializable]
	public abstract class iSelectedBase
	{
		public enum ControlBlock
		{
			LeftTop,
			RightTop,
			LeftBottom,
			RightBottm,
		}

		public enum SelectedPhase
		{
			None,
			Click,
			Editting,
			ReEditting,
			Gripping,
			Selecting,
			Waiting,
			Moving,
			Drawing
		}
		/// <summary>
		/// 位置情報
		/// </summary>
		protected Point m_ptStart = new Point(0, 0);
		protected Point m_ptEnd = new Point(0, 0);
		protected iPictureBox m_pictureBox;
		/// <summary>
		/// 選択対策を反転するか
		/// </summary>
		protected bool m_bReverse = false;

		/// <summary>
		/// 選択状態が確定したかどうか
		/// </summary>
		public bool IsFixed = false;
		/// <summary>
		/// Subclasses read this to choose how each mouse event is handled and whether Draw paints
		/// anything.
		/// </summary>
		protected SelectedPhase m_Phase = SelectedPhase.None;
		public SelectedPhase Phase
		{
			get { return m_Phase; }
			set { m_Phase = value; }
		}

		public iSelectedBase(iPictureBox pb)
		{
			m_pictureBox = pb;
		}

		public virtual bool MouseDown(MouseEventArgs e)
		{
			return true;
		}
		public virtual bool MouseUp(MouseEventArgs e)
		{
			return true;
		}
		public virtual bool MouseMove(MouseEventArgs e)
		{
			return true;
		}
		public virtual bool KeyDown(KeyEventArgs e)
		{
			return true;
		}
		public virtual bool KeyUp(KeyEventArgs e)
		{
			return true;
		}

		public abstract iUtility.iEnum.SelectType SelectType { get; }
		public abstract void Draw(Graphics g);
		public abstract iUtility.iImage GetMaskImage();
		/// <summary>
		/// 選択フィールドを収める
		/// </summary>
		/// <param name="g"></param>
		protected virtual void DrawSelectField(Graphics g)
		{

		}
		/// <summary>
		/// The stored point is in image coordinates; the drawing code converts it back to the
		/// screen with Image2ScreenPos.
		/// </summary>
		public void SetStartPoint(int x, int y)
		{
			m_ptStart = m_pictureBox.Screen2ImagePos(x, y);
		}
		public void SetStartPoint(Point pt)
		{
			SetStartPoint(pt.X, pt.Y);
		}
		public void SetEndPoint(int x, int y)
		{
			m_ptEnd = m_pictureBox.Screen2ImagePos(x, y);
		}
		public void SetEndPoint(Point pt)
		{
			SetEndPoint(pt.X, pt.Y);
		}
		/// <summary>
		/// 開始点と終了点を比較し。正しい順番で格納されてるか確認する。
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <returns>[0]...調整後の開始点。[1]...調整後の終了点。</returns>
		public Point[] CheckPoint(Point start, Point end)
		{
			Point[] tmp = new Point[2];
			tmp[0] = new Point(0, 0);
			tmp[1] = new Point(0, 0);
			//x軸を比較
			if (start.X > end.X)
			{
				tmp[0].X = end.X;
				tmp[1].X = start.X;
			}
			else
			{
				tmp[0].X = start.X;
				tmp[1].X = end.X;
			}

			//y軸を比較
			if (start.Y > end.Y)
			{
				tmp[0].Y = end.Y;
				tmp[1].Y = start.Y;
			}
			else
			{
				tmp[0].Y = start.Y;
				tmp[1].Y = end.Y;
			}
			return tmp;
		}
		public virtual bool IsReverse()
		{
			return m_bReverse;
		}
		public virtual void SetReverse()
		{
			m_bReverse = !m_bReverse;
		}
		/// <summary>
		/// Leaves IsFixed untouched.
		/// </summary>
		public virtual void Clear()
		{
			m_Phase = SelectedPhase.None;
			m_ptStart = new Point(0, 0);
			m_ptEnd = new Point(0, 0);
			m_bReverse = false;
		}
	}
}
