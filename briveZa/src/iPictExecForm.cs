/*
 * Applies a sharpen-type filter (Gauss, Average or Integral) to an image and, in Blob or Outline
 * mode, lets the user hand-edit a thresholded binary image before accepting the result. On Load
 * the form restores its window layout from Settings, builds the filter chosen by the exec types
 * and fills the Input, Output and, where present, Binary tabs. Three companion forms (tool,
 * binary, outline) are shown per tab and follow this window while docked. Parameter changes arrive
 * through DataSet, DataChange, DataTypeChange, OutlineDataChange and BinaryCompute, which
 * recompute images and recompose them through OutputImageUpdate or BinaryImageUpdate. Mouse and
 * key handlers on two stacked binary picture boxes paint the pen gray into m_binaryOutImage, with
 * bitmap snapshots kept on undo and redo stacks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using mibeVio;
using briveZa.Properties;
using iUtility;
using iFilter;

namespace briveZa
{
	public partial class iPictExecForm : Form
	{

		const float allweight = 0.04f;
		/// <summary>
		/// Running sums of the radius array given to the constructor; passed to the filter's Create
		/// on Load.
		/// </summary>
		public int[] m_radius = new int[4];
		/// <summary>
		/// These weights and the sigma below are passed unchanged to the filter's Create call on
		/// Load.
		/// </summary>
		public float[] m_weight = new float[4] { 0.12f, 0.08f, 0.04f, 0.04f };
		public float m_sigma = 4f;
		/// <summary>
		/// One row of ten values per filter kind, picked by the numeric value of
		/// m_ExecTypes.sharpType and passed to Create as its alpha table.
		/// </summary>
		public int[][] m_alphas = new int[][]{
		new int[10]{0,0,0,50,50,50,50,100,100,100},			//AverageGray8
		new int[10]{0,0,0,50,50,50,50,100,100,100},			//AverageRgb
		new int[10]{0,0,0,50,50,50,50,100,100,100},			//GaussGray8
		new int[10]{0,0,0,50,50,50,50,100,100,100},			//GaussGray8I
		new int[10]{0,0,0,50,50,50,50,100,100,100},			//GaussRgb
		new int[10]{0,50,50,50,100,100,100,0,0,0},			//IntegralGray8
		new int[10]{0,50,50,50,100,100,100,0,0,0}};			//IntegralRgb

		/// <summary>
		/// Current drawing tool; SetPenType keeps it in step with the toolbar check marks and the
		/// boxes' SelectType.
		/// </summary>
		iEnum.PenType m_PenType;
		/// <summary>
		/// Gray level written into all three RGB channels when painting: 255 for white, 0 for
		/// black.
		/// </summary>
		private byte m_PenColor = 255;
		/// <summary>
		/// Image-space press and release points; a release equal to the press counts as a click and
		/// is ignored by the shape tools.
		/// </summary>
		Point ptStart = new Point(0,0);
		Point ptEnd = new Point(0,0);
		Point ptTemp = new Point(0,0);
		Point ptFHPosOld = new Point(0,0);
		/// <summary>
		/// Last painted point of a pen stroke, used to choose between stamping a square and drawing
		/// a connecting line.
		/// </summary>
		Point ptPenPosOld = new Point(0, 0);
		/// <summary>
		/// Set when the pen crosses a fully transparent pixel, so the next opaque point only resets
		/// the anchor instead of drawing a line across the gap.
		/// </summary>
		bool m_alpha;
		List<Point> ptList = new List<Point>();
		/// <summary>
		/// True between mouse down and mouse up; the pen paints only while it is set.
		/// </summary>
		bool bMouse;

		/// <summary>
		/// Companion windows: the tool form serves the Output tab, the binary form Blob mode and
		/// the outline form Outline mode.
		/// </summary>
		iPictExecToolForm m_toolForm;
		iPictExecBinaryForm m_binaryForm;
		iPictExecOutlineForm m_outlineForm;

		/// <summary>
		/// m_inputImage is the work image combined with the mask through SelectImage; the pen stamp
		/// reads its alpha channel.
		/// </summary>
		iImage m_inputImage;
		iImage m_workImage;
		iImage m_maskImage;
		iImage m_outlineImage;
		/// <summary>
		/// m_outputImage is the raw filter result; m_outputVisibleImage is the composed, masked
		/// image that is shown and exposed through OutputImage.
		/// </summary>
		iImage m_outputImage;
		iImage m_outputVisibleImage;
		/// <summary>
		/// m_binaryImage is the thresholded gray image and m_binaryOutImage its RGB copy that the
		/// user paints on.
		/// </summary>
		iImage m_binaryImage;
		iImage m_binaryOutImage;

		/// <summary>
		/// Snapshots of the edited binary bitmap; any new edit clears the redo stack.
		/// </summary>
		Stack<Bitmap> m_undo = new Stack<Bitmap>();
		Stack<Bitmap> m_redo = new Stack<Bitmap>();

		public int m_dockDef = 0;									//Toolウィンドウのドック位置
		public bool m_docking;										//Toolウィンドウがドッキング状態か

		/// <summary>
		/// Chooses the permit value passed to CreateMixedImage: 1 when true, 0 when false.
		/// </summary>
		public bool m_bBlack = true;
		public bool m_close;

		/// <summary>
		/// m_filter produces the output image; m_filterOutline is a GRAY8 filter built only in
		/// Outline mode, whose first channel is thresholded for the Binary tab.
		/// </summary>
		iFilterBase m_filter = null;
		iFilterBase m_filterOutline = null;

		/// <summary>
		/// Window layout read from Settings on Load; a saved size of 0x0 means no layout has been
		/// stored yet.
		/// </summary>
		bool m_ExecWindowDocking=true;
		Point m_ExecWindowPosition=new Point(0,0);
		Size m_ExecWindowSize = new Size(0, 0);
		Point m_ExecToolWindowPosition=new Point(0,0);
		Size m_ExecToolWindowSize=new Size(0,0);
		
		/// <summary>
		/// Normal-state bounds kept while maximized or minimized, so they can be saved on close and
		/// reapplied on restore.
		/// </summary>
		Point m_RestoreExecWindowPosition=new Point(0,0);
		Size m_RestoreExecWindowSize = new Size(0, 0);

		int m_ExecWindowMode;                      // 0:Normal,1:Maximized
		int m_ExecWindowScaleIndex = -1;           // 拡縮率コンボBOXの選択INDEX(-1:Normal以外)
		string m_ExecWindowScaleText = "";         // 拡縮率コンボBOXの選択時のテキスト(ExecWindowScaleIndex -1時のテキスト)

		/// <summary>
		/// Holds m_docking while maximized or minimized; SC_RESTORE puts it back.
		/// </summary>
		bool m_oldDocking;							// バックアップ

		/// <summary>
		/// Composed result from the last OutputImageUpdate or BinaryImageUpdate; null until one of
		/// them has run.
		/// </summary>
		public iImage OutputImage
		{
			get { return m_outputVisibleImage; }
		}

		iEnum.iPictFamilyType m_FamilyType;
		public iEnum.iPictFamilyType FamilyType
		{
			get { return m_FamilyType; }
		}

		/// <summary>
		/// Replaced by the constructor argument; bType decides whether the Binary tab exists and
		/// sharpType which filter is built.
		/// </summary>
		iPictExecTypes m_ExecTypes=new iPictExecTypes();
		public iPictExecTypes ExecTypes
		{
			get { return m_ExecTypes; }
		}

		/// <summary>
		/// Shows or hides the binary editing buttons together; they are visible only while the
		/// Binary tab is selected.
		/// </summary>
		void BinaryToolVisible(bool visible)
		{
			tsbUndo.Visible = visible;
			tsbRedo.Visible = visible;
			tsbWhite.Visible = visible;
			tsbBlack.Visible = visible;
			tsbSquere.Visible = visible;
			tsbCircle.Visible = visible;
			tsbLariat.Visible = visible;
			tsbPolygon.Visible = visible;
			tsbPen.Visible = visible;
			tsbPenSize.Visible = visible;
		}

		/// <summary>
		/// Clones the bitmap so later edits leave the snapshot intact, and clears redo because a
		/// new edit ends the redo chain.
		/// </summary>
		void SetUndo(Bitmap bmp)
		{
			m_undo.Push((Bitmap)bmp.Clone());
			m_redo.Clear();
			UndoRedoEnable();
		}

		/// <summary>
		/// Moves the current binary image onto redo and makes the popped snapshot both the editable
		/// m_binaryOutImage and the displayed image. Requires m_undo to be non-empty;
		/// UndoRedoEnable disables the button when it is empty.
		/// </summary>
		public void Undo()
		{
			Bitmap redo = new Bitmap(ipbBinaryImage.Image);
			m_redo.Push(redo);
			Bitmap temp = m_undo.Pop();
			m_binaryOutImage = new iImage(temp);
			ipbBinaryImage.Image = temp;
		}

		/// <summary>
		/// Mirror of Undo: the current image goes onto undo and the popped redo snapshot becomes
		/// current; requires m_redo to be non-empty.
		/// </summary>
		public void Redo()
		{
			Bitmap undo = new Bitmap(ipbBinaryImage.Image);
			m_undo.Push(undo);
			Bitmap temp = m_redo.Pop();
			m_binaryOutImage = new iImage(temp);
			ipbBinaryImage.Image = temp;
		}

		public void UndoRedoEnable()
		{
			tsbUndo.Enabled = (m_undo.Count > 0);
			tsbRedo.Enabled = (m_redo.Count > 0);
		}

		/// <summary>
		/// The buttons check themselves on click, so both states are set here to keep exactly one
		/// of them checked.
		/// </summary>
		void SetPenColor(iEnum.PenColor penColor)
		{
			if (penColor == iEnum.PenColor.White)
			{
				m_PenColor = 255;
				tsbWhite.Checked = true;
				tsbBlack.Checked = false;
			}
			else
			{
				m_PenColor = 0;
				tsbWhite.Checked = false;
				tsbBlack.Checked = true;
			}
		}

		/// <summary>
		/// Clears every tool check, checks the chosen one and gives both binary boxes the same
		/// SelectType, so selection behaves alike whichever box is visible. Pen and any other value
		/// fall to the last branch, which sets SelectType None.
		/// </summary>
		void SetPenType(iEnum.PenType penType)
		{
			m_PenType = penType;
			tsbSquere.Checked = false;
			tsbCircle.Checked = false;
			tsbLariat.Checked = false;
			tsbPen.Checked = false;
			tsbPolygon.Checked = false;
			if (penType == iEnum.PenType.Square)
			{
				tsbSquere.Checked = true;
				ipbBinaryImage.SelectType = iEnum.SelectType.Square;
				ipbBinaryOriginal.SelectType = iEnum.SelectType.Square;
			}
			else if(penType == iEnum.PenType.Circle)
			{
				tsbCircle.Checked = true;
				ipbBinaryImage.SelectType = iEnum.SelectType.Circle;
				ipbBinaryOriginal.SelectType = iEnum.SelectType.Circle;
			}
			else if (penType == iEnum.PenType.Polyline)
			{
				tsbLariat.Checked = true;
				ipbBinaryImage.SelectType = iEnum.SelectType.Polyline;
				ipbBinaryOriginal.SelectType = iEnum.SelectType.Polyline;
			}
			else if(penType == iEnum.PenType.Polygon)
			{
				tsbPolygon.Checked = true;
				ipbBinaryImage.SelectType = iEnum.SelectType.Polygon;
				ipbBinaryOriginal.SelectType = iEnum.SelectType.Polygon;
			}
			else
			{
				tsbPen.Checked = true;
				ipbBinaryImage.SelectType = iEnum.SelectType.None;
				ipbBinaryOriginal.SelectType = iEnum.SelectType.None;
			}
		}

		/// <summary>
		/// Converts the press to image coordinates. A pen stroke takes its undo snapshot here so
		/// the whole stroke undoes in one step; shape tools take theirs on release.
		/// </summary>
		private void BinaryMouseDown(object sender, MouseEventArgs e)
		{
			iPictureBox img = (iPictureBox)sender;
			Point p = img.Screen2ImagePos(e.X, e.Y);
			if (m_PenType == iEnum.PenType.Pen)
			{
				SetUndo(new Bitmap(ipbBinaryImage.Image));
			}
			ptStart.X = p.X;
			ptStart.Y = p.Y;
			ptPenPosOld.X = p.X;
			ptPenPosOld.Y = p.Y;
			bMouse = true;
		}

		/// <summary>
		/// Commits the selection of the given box: each pixel whose mask is black in R, G and B
		/// gets the pen gray in m_binaryOutImage, then the selection is cleared and the display
		/// refreshed. Polygon selections are committed only here, since BinaryMouseUp does not
		/// apply them.
		/// </summary>
		private void KeyDownEnter(object sender)
		{
			iPictureBox img = (iPictureBox)sender;
			SetUndo(new Bitmap(ipbBinaryImage.Image));
			iImage iBitmap = img.GetMaskImage();
			if (iBitmap != null)
			{
				// Loop bounds come from m_binaryImage, so the mask and m_binaryOutImage must be at
				// least that size.
				for (int y = 0; y < m_binaryImage.Height; y++)
				{
					for (int x = 0; x < m_binaryImage.Width; x++)
					{
						if (iBitmap[x, y, 0] == 0 && iBitmap[x, y, 1] == 0 && iBitmap[x, y, 2] == 0)
						{
							m_binaryOutImage[x, y, 0] = m_PenColor;
							m_binaryOutImage[x, y, 1] = m_PenColor;
							m_binaryOutImage[x, y, 2] = m_PenColor;
						}
					}
				}
				img.SelectClear();
				ipbBinaryImage.Image = m_binaryOutImage.GetBitmap();
			}
			BinaryImageUpdate();
		}

		/// <summary>
		/// Square, Circle and Polyline apply their mask on release, and a click without movement
		/// returns before any snapshot is taken. Polygon falls through with no mask and only
		/// refreshes the composite; every other type, Pen included, returns because the pen already
		/// painted during the move.
		/// </summary>
		private void BinaryMouseUp(object sender, MouseEventArgs e)
		{
			iPictureBox img = (iPictureBox)sender;
			Point p = img.Screen2ImagePos(e.X, e.Y);
			ptEnd.X = p.X;
			ptEnd.Y = p.Y;
			iImage iBitmap = null;
			bMouse = false;
			if (m_PenType == iEnum.PenType.Square || m_PenType == iEnum.PenType.Circle || m_PenType == iEnum.PenType.Polyline)
			{
				if (ptStart.X == ptEnd.X && ptStart.Y == ptEnd.Y)
				{
					return;
				}
				SetUndo(new Bitmap(ipbBinaryImage.Image));
				iBitmap = img.GetMaskImage();
			}
			else if (m_PenType != iEnum.PenType.Polygon)
			{
				return;
			}
			if (iBitmap != null)
			{
				for (int y = 0; y < m_binaryImage.Height; y++)
				{
					for (int x = 0; x < m_binaryImage.Width; x++)
					{
						if (iBitmap[x, y, 0] == 0 && iBitmap[x, y, 1] == 0 && iBitmap[x, y, 2] == 0)
						{
							m_binaryOutImage[x, y, 0] = m_PenColor;
							m_binaryOutImage[x, y, 1] = m_PenColor;
							m_binaryOutImage[x, y, 2] = m_PenColor;
						}
					}
				}
				img.SelectClear();
				ipbBinaryImage.Image = m_binaryOutImage.GetBitmap();
			}
			BinaryImageUpdate();
		}

		/// <summary>
		/// Freehand painting while the button is held with the Pen tool; points outside the
		/// displayed image are ignored.
		/// </summary>
		private void BinaryMouseMove(object sender, MouseEventArgs e)
		{
			iPictureBox img = (iPictureBox)sender;
			if (bMouse)
			{
				if (m_PenType == iEnum.PenType.Pen)
				{
					Point p = img.Screen2ImagePos(e.X, e.Y);
					if (p.X < 0 || p.X >= ipbBinaryImage.Image.Width || p.Y < 0 || p.Y >= ipbBinaryImage.Image.Height)
					{
						return;
					}
					// A fully transparent pixel in the displayed image marks a gap: painting stops
					// and m_alpha makes the next opaque point only reset the anchor.
					Bitmap bmp = new Bitmap(ipbBinaryImage.Image);
					Color c = bmp.GetPixel(p.X, p.Y);
					if (c.A == 0)
					{
						m_alpha = true;
						return;
					}
					if (m_alpha == true)
					{
						ptPenPosOld.X = p.X;
						ptPenPosOld.Y = p.Y;
						m_alpha = false;
						return;
					}
					// Pen width taken from the size list, 1 to 10.
					int r = int.Parse(tsbPenSize.Text);
					// A jump larger than the width on either axis is bridged with a line of width
					// r from the previous point; smaller steps stamp a square. Example: r = 3,
					// previous (10,10), now (15,11): dx is 5 > 3, so a line is drawn.
					if (Math.Abs(ptPenPosOld.X - p.X) > r || Math.Abs(ptPenPosOld.Y - p.Y) > r)
					{
						// The line is drawn with GDI+ on a bitmap copy and m_binaryOutImage is
						// rebuilt from it; unlike the stamp, this path does not read the input
						// alpha.
						Bitmap drawBmp = m_binaryOutImage.GetBitmap();
						using (Graphics g = Graphics.FromImage(drawBmp))
						{
							Pen pn = new Pen(Color.FromArgb(255, m_PenColor, m_PenColor, m_PenColor), r);
							g.DrawLine(pn, ptPenPosOld, new Point(p.X, p.Y));
							pn.Dispose();
						}
						m_binaryOutImage = new iImage(drawBmp);
					}
					else
					{
						// Stamp of side 2*(r/2)+1 centred on the point, clipped to the image and
						// limited to pixels whose input alpha is non-zero. Example: r = 4 gives r2
						// = 2 and a 5x5 square from p-2 to p+2; r = 5 gives the same size.
						int r2 = r / 2;
						for (int yy = p.Y - r2; yy < p.Y + r2 + 1; yy++)
						{
							for (int xx = p.X - r2; xx < p.X + r2 + 1; xx++)
							{
								if (xx < m_binaryImage.Width && yy < m_binaryImage.Height && xx >= 0 && yy >= 0)
								{
									if (m_inputImage[xx, yy, 3] != 0)
									{
										m_binaryOutImage[xx, yy, 0] = m_PenColor;
										m_binaryOutImage[xx, yy, 1] = m_PenColor;
										m_binaryOutImage[xx, yy, 2] = m_PenColor;
									}
								}
							}
						}
					}
					// The anchor advances and the display refreshes after every painted step, so
					// the composite follows the stroke.
					ptPenPosOld.X = p.X;
					ptPenPosOld.Y = p.Y;
					ipbBinaryImage.Image = m_binaryOutImage.GetBitmap();
					BinaryImageUpdate();
				}
			}
		}

		/// <summary>
		/// Blob and Outline keep the Binary tab but hide its buttons until that tab is selected;
		/// any other binary type removes the tab, leaving Input and Output only.
		/// </summary>
		public iPictExecForm(iImage workImage, iImage maskImage, int[] radius,iPictExecTypes extypes)
		{
			InitializeComponent();
			if (extypes.bType == iEnum.iPictBinaryType.Blob ||
				extypes.bType == iEnum.iPictBinaryType.Outline
				)
			{
				BinaryToolVisible(false);
			}
			else
			{
				tbcMain.Controls.Remove(tbpBinary);
			}
			m_workImage = workImage;
			m_maskImage = maskImage;
			m_inputImage = iImageBase.SelectImage(m_workImage, m_maskImage);
			m_ExecTypes = extypes;
			// Each entry but the last becomes the running sum of radius up to its index, and the
			// last stays 0. Example: {2,3,4,5} gives {2,5,9,0}.
			m_radius = new int[radius.Length];
			for (int i = 0; i < m_radius.Length - 1; i++)
			{
				m_radius[i] = 0;
				for (int j = 0; j <= i; j++)
				{
					m_radius[i] += radius[j];
				}
			}
			// Both binary boxes fill the same tab on top of each other; only the edited image
			// shows until Shift reveals the original.
			ipbBinaryImage.Dock = DockStyle.Fill;
			ipbBinaryOriginal.Dock = DockStyle.Fill;
			ipbBinaryImage.Visible = true;
			ipbBinaryOriginal.Visible = false;
		}

        public iImage MurginCut()
        {
            return null;
        }

		/// <summary>
		/// Layout and companion forms are created before the filter step because CreateForm
		/// configures m_toolForm; images are built last.
		/// </summary>
		private void iPictExecForm_Load(object sender, EventArgs e)
		{
			m_ExecWindowMode = Settings.Default.ExecWindowMode;
			m_ExecWindowDocking = Settings.Default.ExecWindowDocking;
			m_ExecWindowPosition = Settings.Default.ExecWindowPosition;
			m_ExecWindowSize = Settings.Default.ExecWindowSize;
			m_ExecToolWindowPosition = Settings.Default.ExecToolWindowPosition;
			m_ExecToolWindowSize = Settings.Default.ExecToolWindowSize;
			m_ExecWindowScaleIndex= Settings.Default.ExecWindowScaleIndex;
			m_ExecWindowScaleText = Settings.Default.ExecWindowScaleText;

			// The scale is restored either as a list index or, when a typed value was saved (index
			// -1), as free text that StringCheckScale then parses.
			tsbPenSize.SelectedIndex = 0;
			if (m_ExecWindowScaleIndex != -1)
			{
				tscbScale.SelectedIndex = m_ExecWindowScaleIndex;
			}
			else
			{
				tscbScale.Text = m_ExecWindowScaleText;
			}

			double scale;
			if (StringCheckScale(out scale) == true)
			{		
				ipbInputImage.ImageScale = scale;
				ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.SCALE;
				ipbBinaryImage.ImageScale = scale;
				ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.SCALE;
				ipbBinaryOriginal.ImageScale = scale;
				ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.SCALE;
				ipbOutputImage.ImageScale = scale;
				ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.SCALE;
			}
			else if (tscbScale.Text.CompareTo("Fit") == 0)
			{
				ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.FIT;
				ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.FIT;
				ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.FIT;
				ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.FIT;
			}

			// With no stored layout the companions are docked, given this window's height, and the
			// pair is centred on the primary screen. Example: screen 1920 wide, form 784 and tool
			// 300 wide gives X = 960 - 542 = 418.
			if (m_ExecWindowSize.Width == 0 && m_ExecWindowSize.Height == 0)
			{
				m_docking = true;
				m_toolForm = new iPictExecToolForm(this);
				m_toolForm.Size = new Size(m_toolForm.Size.Width, Size.Height);
				m_toolForm.ShowInTaskbar = false;
				
				m_binaryForm = new iPictExecBinaryForm(this);
				m_binaryForm.Size = new Size(m_binaryForm.Size.Width, Size.Height);
				m_binaryForm.ShowInTaskbar = false;
				
				m_outlineForm = new iPictExecOutlineForm(this);
				m_outlineForm.Size = new Size(m_outlineForm.Size.Width, Size.Height);
				m_outlineForm.ShowInTaskbar = false;

				Rectangle screen = Screen.PrimaryScreen.Bounds;
				Location = new Point(screen.Width / 2 - (Width + m_toolForm.Width) / 2, screen.Height / 2 - Height / 2);
				m_toolForm.Location = new Point(Location.X + Size.Width, Location.Y);
				m_binaryForm.Location = new Point(Location.X + Size.Width, Location.Y);
				m_outlineForm.Location = new Point(Location.X + Size.Width, Location.Y);
			}
			else
			{
				m_docking = m_ExecWindowDocking;
				m_toolForm = new iPictExecToolForm(this);
				m_toolForm.Size = m_ExecToolWindowSize;
				m_toolForm.ShowInTaskbar = false;
				
				m_binaryForm = new iPictExecBinaryForm(this);
				m_binaryForm.Size = m_ExecToolWindowSize;
				m_binaryForm.ShowInTaskbar = false;
				
				m_outlineForm = new iPictExecOutlineForm(this);
				m_outlineForm.Size = m_ExecToolWindowSize;
				m_outlineForm.ShowInTaskbar = false;

				Rectangle screen = Screen.PrimaryScreen.Bounds;
				// A saved position wholly left of or above the screen, or past its right or bottom
				// edge, is reset to 0 on that axis. Example: width 784 and saved X = -900 becomes
				// 0.
				if (m_ExecWindowPosition.X < (0 - m_ExecWindowSize.Width) || m_ExecWindowPosition.X > screen.Width) m_ExecWindowPosition.X = 0;
				if (m_ExecWindowPosition.Y < (0 - m_ExecWindowSize.Height) || m_ExecWindowPosition.Y > screen.Height) m_ExecWindowPosition.Y = 0;
				Location = m_ExecWindowPosition;
				Size = m_ExecWindowSize;
				// When maximized, the saved bounds are the normal bounds, so they are kept as
				// restore bounds to be written back on close.
				if (m_ExecWindowMode == 1)
				{
					WindowState = FormWindowState.Maximized;
					m_RestoreExecWindowPosition = m_ExecWindowPosition;
					m_RestoreExecWindowSize = m_ExecWindowSize;
				}
				else
				{
					WindowState = FormWindowState.Normal;
				}

				if (m_docking)
				{
					m_toolForm.Location = new Point(Location.X + Size.Width, Location.Y);
					m_binaryForm.Location = new Point(Location.X + Size.Width, Location.Y);
					m_outlineForm.Location = new Point(Location.X + Size.Width, Location.Y);
				}
				else
				{
					if (m_ExecToolWindowPosition.X < (0 - m_ExecToolWindowSize.Width) || m_ExecToolWindowPosition.X > screen.Width) m_ExecToolWindowPosition.X = 0;
					if (m_ExecToolWindowPosition.Y < (0 - m_ExecToolWindowSize.Height) || m_ExecToolWindowPosition.Y > screen.Height) m_ExecToolWindowPosition.Y = 0;
					m_toolForm.Location = m_ExecToolWindowPosition;
					m_binaryForm.Location = m_ExecToolWindowPosition;
					m_outlineForm.Location = m_ExecToolWindowPosition;
				}
			}
			// Without a work image the input comes from the input box's bitmap, and a mask of the
			// same size filled with 0 is created.
			if (m_workImage == null)
			{
				m_inputImage = new iImage(new Bitmap(ipbInputImage.Image));
				m_workImage = (iImage)m_inputImage.Clone();
				m_maskImage = new iImage(m_workImage.Width, m_workImage.Height);
				m_maskImage.Fill(0);
			}
			int no=0;
			// Each sharp type builds a filter of the same kind for m_ExecTypes.iType; Integral
			// uses the Weight interface and the others Radius. Any other value leaves m_filter
			// null, and the image building below is skipped.
			switch (m_ExecTypes.sharpType)
			{
				case iEnum.iPictSharpType.Gauss:
					m_filter = new iFilterGauss(m_ExecTypes.iType, iEnum.InterfaceType.Radius);
					CreateForm("シャープ", m_ExecTypes, iEnum.InterfaceType.Radius);
					break;
				case iEnum.iPictSharpType.Average:
					m_filter = new iFilterAverage(m_ExecTypes.iType, iEnum.InterfaceType.Radius);
					CreateForm("シャープ", m_ExecTypes, iEnum.InterfaceType.Radius);
					break;
				case iEnum.iPictSharpType.Integral:
					m_filter = new iFilterIntegral(m_ExecTypes.iType, iEnum.InterfaceType.Weight);
					CreateForm("シャープ", m_ExecTypes, iEnum.InterfaceType.Weight);
					break;
				default:
					break;
			}
			// Outline mode adds a second filter of the same kind, fixed to GRAY8, whose result
			// feeds the binary threshold.
			if (m_ExecTypes.bType == iEnum.iPictBinaryType.Outline)
			{
				switch (m_ExecTypes.sharpType)
				{
					case iEnum.iPictSharpType.Gauss:
						m_filterOutline = new iFilterGauss(iEnum.ImageType.GRAY8, iEnum.InterfaceType.Radius);
						break;
					case iEnum.iPictSharpType.Average:
						m_filterOutline = new iFilterAverage(iEnum.ImageType.GRAY8, iEnum.InterfaceType.Radius);
						break;
					case iEnum.iPictSharpType.Integral:
						m_filterOutline = new iFilterIntegral(iEnum.ImageType.GRAY8, iEnum.InterfaceType.Weight);
						break;
					default:
						break;
				}
			}

            try
            {
                if (m_filter != null)
                {
                    no = (int)m_ExecTypes.sharpType;
                    // The alpha row is picked by the sharp type's numeric value, so the enum order
                    // must match the rows of m_alphas.
                    m_filter.Create(m_workImage, m_alphas[no], m_radius, m_weight, m_sigma);
                    m_outputImage = m_filter.GetImage();
                    m_outputImage = iImageBase.SelectImage(m_outputImage, m_maskImage);
                    ipbInputImage.Image = m_inputImage.GetBitmap();
                    Bitmap bmp = m_outputImage.GetBitmap();
                    ipbOutputImage.Image = bmp;
                    // Blob thresholds the input image with the range 10 to 100; Outline thresholds
                    // the first channel of the outline filter's result. Both keep an RGB copy for
                    // painting and put the filter output on the hidden original box.
                    if (m_ExecTypes.bType == iEnum.iPictBinaryType.Blob)
                    {
                        ipbBinaryOriginal.Image = bmp;
                        m_binaryImage = iImageUtils.CreateThresholdRange(m_inputImage, 10, 100, 0);
                        m_binaryOutImage = iImageUtils.Gray2Rgb(m_binaryImage);
                        ipbBinaryImage.Image = m_binaryImage.GetBitmap();
                    }
                    else if (m_ExecTypes.bType == iEnum.iPictBinaryType.Outline)
                    {
                        m_filterOutline.Create(m_workImage, m_alphas[no], m_radius, m_weight, m_sigma);
                        ipbBinaryOriginal.Image = bmp;
                        m_outlineImage = m_filterOutline.GetImage().GetOneColorImage(0);
                        m_binaryImage = iImageUtils.CreateThresholdRange(m_outlineImage, 10, 100, 0);
                        m_binaryOutImage = iImageUtils.Gray2Rgb(m_binaryImage);
                        ipbBinaryImage.Image = m_binaryImage.GetBitmap();
                    }
                    // Default editing state: black pen, square selection, undo buttons disabled,
                    // Output tab selected.
                    SetPenColor(iEnum.PenColor.Black);
                    SetPenType(iEnum.PenType.Square);
                    UndoRedoEnable();
                    tbcMain.SelectedIndex = 1;
                }
            }
            catch
            {
                // Any failure while building images is reported in a message box, and the form
                // stays open with whatever was set before it.
                System.Console.WriteLine("iPictExecForm::iPictExecForm_Load 例外エラー");
                System.Windows.Forms.MessageBox.Show("イメージ構築に失敗しました。アプリケーションの再起動をお願いします。", "Error");
            }
        }

		/// <summary>
		/// Passes a move position on to all three companion forms.
		/// </summary>
		public void FormMoving(Point pt)
		{
			m_toolForm.FormMoving(pt);
			m_binaryForm.FormMoving(pt);
			m_outlineForm.FormMoving(pt);
		}

		/// <summary>
		/// While docked, the companions stay attached to the right edge, offset down by m_dockDef;
		/// Resize repeats this so width changes keep them flush.
		/// </summary>
		private void iPictExecForm_Move(object sender, EventArgs e)
		{
			if (m_toolForm != null)
			{
				if (m_docking == true)
				{
					m_toolForm.Location = new Point(Location.X + Size.Width, Location.Y + m_dockDef);
					m_binaryForm.Location = new Point(Location.X + Size.Width, Location.Y + m_dockDef);
					m_outlineForm.Location = new Point(Location.X + Size.Width, Location.Y + m_dockDef);
				}
			}
		}

		private void iPictExecForm_Resize(object sender, EventArgs e)
		{
			if (m_toolForm != null)
			{
				if (m_docking == true)
				{
					m_toolForm.Location = new Point(Location.X + Size.Width, Location.Y + m_dockDef);
					m_binaryForm.Location = new Point(Location.X + Size.Width, Location.Y + m_dockDef);
					m_outlineForm.Location = new Point(Location.X + Size.Width, Location.Y + m_dockDef);
				}
			}
		}

		/// <summary>
		/// When maximized, the stored bounds are the restore bounds, so the next Load can maximize
		/// from normal-size values. Only the tool form's bounds are saved; on Load the other two
		/// companions reuse them.
		/// </summary>
		private void iPictExecForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (WindowState == FormWindowState.Maximized)
			{
				Settings.Default.ExecWindowMode = 1;
				Settings.Default.ExecWindowPosition = m_RestoreExecWindowPosition;
				Settings.Default.ExecWindowSize = m_RestoreExecWindowSize;
			}
			else
			{
				Settings.Default.ExecWindowMode = 0;
				Settings.Default.ExecWindowPosition = this.Location;
				Settings.Default.ExecWindowSize = this.Size;
			}

			Settings.Default.ExecWindowDocking = m_docking;
			Settings.Default.ExecToolWindowPosition = this.m_toolForm.Location;
			Settings.Default.ExecToolWindowSize = this.m_toolForm.Size;
			Settings.Default.ExecWindowScaleIndex = tscbScale.SelectedIndex;
			Settings.Default.ExecWindowScaleText = tscbScale.Text;
			
			Settings.Default.Save();

			e.Cancel = false;
			m_close = true;
			m_toolForm.Close();
			m_binaryForm.Close();
			m_outlineForm.Close();
		}

		/// <summary>
		/// Sets the caption and builds the tool form's controls; m_toolForm must already exist.
		/// </summary>
		private void CreateForm(string title, iPictExecTypes exTypes, iEnum.InterfaceType interfaceType)
		{
			this.Text = title;
			m_toolForm.CreateForm(exTypes, interfaceType);
		}

		/// <summary>
		/// Stores a parameter in the filter without recomputing; DataChange is the call that
		/// recomputes.
		/// </summary>
		public void DataSet(iEnum.DataNo no, int value)
		{
			if (m_filter != null)
			{
				m_filter.DataSet((int)no, value);
			}
		}

		/// <summary>
		/// Recomputes the filter with the new value and recomposes the Output tab; an exception is
		/// reported in a message box instead of propagating.
		/// </summary>
		public void DataChange(iEnum.DataNo no,int value)
		{
            try
            {
                m_outputImage = m_filter.DataChange((int)no, value);
                OutputImageUpdate();
            }
            catch
            {
                System.Console.WriteLine("iPictExecForm::DataChange 例外エラー");
                System.Windows.Forms.MessageBox.Show("イメージ構築に失敗しました。アプリケーションの再起動をお願いします。", "Error");
            }
		}

		/// <summary>
		/// Recomputes the outline image, then re-thresholds it with the given range through
		/// BinaryCompute.
		/// </summary>
		public void OutlineDataChange(iEnum.DataNo no, int value, int min, int max)
		{
            m_outlineImage = m_filterOutline.DataChange((int)no, value);
            BinaryCompute(min, max);
		}

		/// <summary>
		/// In Blob or Outline mode the shown output mixes the edited binary image, the input and
		/// the filter output with threshold 128; otherwise it is the filter output through the
		/// mask. Either way the result is kept in m_outputVisibleImage.
		/// </summary>
		public void OutputImageUpdate()
		{
            try
            {
                if (m_ExecTypes.bType == iEnum.iPictBinaryType.Blob || m_ExecTypes.bType == iEnum.iPictBinaryType.Outline)
                {
                    int permitValue = m_bBlack == true ? 1 : 0;//黒0> 以下許可 / 白255< 以上許可 / 白255< 以上許可 
                    iImage iBitmap = iImageUtils.CreateMixedImage(m_binaryOutImage, m_inputImage, m_outputImage, 128, permitValue);
                    m_outputVisibleImage = iImageBase.SelectImage(iBitmap, m_maskImage);
                    ipbOutputImage.Image = m_outputVisibleImage.GetBitmap();
                }
                else
                {
                    m_outputVisibleImage = iImageBase.SelectImage(m_outputImage, m_maskImage);
                    ipbOutputImage.Image = m_outputVisibleImage.GetBitmap();
                }
            }
            catch
            {
                System.Console.WriteLine("iPictExecForm::OutputImageUpdate 例外エラー");
                System.Windows.Forms.MessageBox.Show("イメージ構築に失敗しました。アプリケーションの再起動をお願いします。", "Error");
            }
		}

		/// <summary>
		/// Same composition as OutputImageUpdate, but placed on the hidden original box of the
		/// Binary tab, so Shift previews the result of the current edits.
		/// </summary>
		public void BinaryImageUpdate()
		{
            try
            {
                if (m_ExecTypes.bType == iEnum.iPictBinaryType.Blob || m_ExecTypes.bType == iEnum.iPictBinaryType.Outline)
                {
                    int permitValue = m_bBlack == true ? 1 : 0;//黒0> 以下許可 / 白255< 以上許可 / 白255< 以上許可 
                    iImage iBitmap = iImageUtils.CreateMixedImage(m_binaryOutImage, m_inputImage, m_outputImage, 128, permitValue);
                    m_outputVisibleImage = iImageBase.SelectImage(iBitmap, m_maskImage);
                    ipbBinaryOriginal.Image = m_outputVisibleImage.GetBitmap();
                }
                else
                {
                    m_outputVisibleImage = iImageBase.SelectImage(m_outputImage, m_maskImage);
                    ipbBinaryOriginal.Image = m_outputVisibleImage.GetBitmap();
                }
            }
            catch
            {
                System.Console.WriteLine("iPictExecForm::BinaryImageUpdate 例外エラー");
                System.Windows.Forms.MessageBox.Show("イメージ構築に失敗しました。アプリケーションの再起動をお願いします。", "Error");
            }
		}

		/// <summary>
		/// Switches the filter's data type, then recomposes the Output tab from the new result.
		/// </summary>
		public void DataTypeChange(iEnum.DataType dataType)
		{
            try
            {
                m_outputImage = m_filter.SetDataType(dataType);
                OutputImageUpdate();
            }
            catch
            {
                System.Console.WriteLine("iPictExecForm::DataTypeChange 例外エラー");
                System.Windows.Forms.MessageBox.Show("イメージ構築に失敗しました。アプリケーションの再起動をお願いします。", "Error");
            }
		}

		private void tsbOK_Click(object sender, EventArgs e)
		{
			EndFixed(true);
		}

		private void tsbCancel_Click(object sender, EventArgs e)
		{
			EndFixed(false);
		}

		/// <summary>
		/// OK returns DialogResult.OK only when an output image exists, otherwise Cancel; the
		/// Cancel button leaves DialogResult unchanged before closing.
		/// </summary>
		public void EndFixed(bool okcancel)
		{
			if (okcancel == true)
			{
				if (ipbOutputImage.Image != null)
				{
					DialogResult = DialogResult.OK;
				}
				else
				{
					DialogResult = DialogResult.Cancel;
				}
			}
			Close();
		}

		private void tsbCopy_Click(object sender, EventArgs e)
		{
			ClipboardCopy();
		}
		private void iPictExecForm_MouseEnter(object sender, EventArgs e)
		{
		}

		private void pcInputImage_MouseEnter(object sender, EventArgs e)
		{
		}

		private void tsmenuCopy_Click(object sender, EventArgs e)
		{
			ClipboardCopy();
		}

		/// <summary>
		/// Copies the selected tab's image: index 0 input, 1 output, any other the edited binary
		/// image. It goes onto the clipboard as a PNG stream and as a 32-bit bitmap drawn over
		/// black, so transparent areas show black in the bitmap format.
		/// </summary>
		public void ClipboardCopy()
		{           
			iPictureBox iPB = null;
			switch (tbcMain.SelectedIndex)
			{
				case 0:
					iPB = this.ipbInputImage;
					break;
				case 1:
					iPB = this.ipbOutputImage;
					break;
				default:
					iPB = this.ipbBinaryImage;
					break;
			}
            if (iPB.Image != null) 
            {
                Image img = iPB.Image;
                if (img == null){return;}
                System.IO.MemoryStream m = new System.IO.MemoryStream();
                img.Save(m, System.Drawing.Imaging.ImageFormat.Png);
                DataObject d = new DataObject();
            
                var tmpIn = new Bitmap(img);
                var tmpOut = new Bitmap(tmpIn.Width, tmpIn.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (var graphics = Graphics.FromImage(tmpOut))
                {
                    graphics.FillRectangle(Brushes.Black, new Rectangle(0, 0, tmpOut.Width, tmpOut.Height));
                    graphics.DrawImage(tmpIn, 0, 0);
                }

                d.SetData(DataFormats.Bitmap, tmpOut);
                d.SetData("PNG", m);
                iClipboard.SetDataObject(d);  
            }        
		}

		/// <summary>
		/// Switches companions and toolbar by the selected tab's text. Before showing, a companion
		/// lying wholly left of the screen moves to X 0, and one above Y -20 moves to Y 0. Example:
		/// width 300 at X -350 moves to X 0.
		/// </summary>
		private void tbcMain_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tbcMain.SelectedTab == null) return;
			
            switch (tbcMain.SelectedTab.Text)
			{
				case "BinaryImage":
					m_toolForm.Hide();
					// Blob shows the binary form and Outline the outline form; both hide the tool
					// form and show the editing buttons.
					if (m_ExecTypes.bType == iEnum.iPictBinaryType.Blob)
					{
						m_outlineForm.Hide();
						m_binaryForm.Show(this);
						int X = m_binaryForm.Location.X;
						if (m_binaryForm.Location.X < (0 - m_binaryForm.Size.Width))
						{
							X = 0;
						}
						else
						{
							X = m_binaryForm.Location.X;
						}
						if (m_binaryForm.Location.Y < -20)
						{
							m_binaryForm.Location = new Point(X, 0);
						}
						else
						{
							m_binaryForm.Location = new Point(X, m_binaryForm.Location.Y);
						}
					}
					else if (m_ExecTypes.bType == iEnum.iPictBinaryType.Outline)
					{
						m_outlineForm.Show(this);
						m_binaryForm.Hide();
						int X = m_outlineForm.Location.X;
						if (m_outlineForm.Location.X < (0 - m_outlineForm.Size.Width))
						{
							X = 0;
						}
						else
						{
							X = m_outlineForm.Location.X;
						}
						if (m_outlineForm.Location.Y < -20)
						{
							m_outlineForm.Location = new Point(X, 0);
						}
						else
						{
							m_outlineForm.Location = new Point(X, m_outlineForm.Location.Y);
						}
					}
					BinaryToolVisible(true);
					BinaryImageUpdate();
					ipbBinaryImage.Focus();
					break;
				case "OutputImage":
					m_toolForm.Show(this);
					m_binaryForm.Hide();
					m_outlineForm.Hide();
					int toolX = m_toolForm.Location.X;
					if (m_toolForm.Location.X < (0 - m_toolForm.Size.Width))
					{
						toolX = 0;
					}
					if (m_toolForm.Location.Y < -20)
					{
						m_toolForm.Location = new Point(toolX, 0);
					}
					else
					{
						m_toolForm.Location = new Point(toolX, m_toolForm.Location.Y);
					}
					BinaryToolVisible(false);
					OutputImageUpdate();
					ipbOutputImage.Focus();					
					break;
				default:
					m_toolForm.Hide();
					m_binaryForm.Hide();
					m_outlineForm.Hide();
					BinaryToolVisible(false);
					ipbInputImage.Focus();
					break;
			}
			// The output composite is refreshed once more whichever tab is selected.
			OutputImageUpdate();
		}

		/// <summary>
		/// Swaps snapshots, then updates button states and the original-box composite.
		/// </summary>
		private void tsbUndo_Click(object sender, EventArgs e)
		{
			Undo();
			UndoRedoEnable();
			BinaryImageUpdate();
		}

		private void tsbRedo_Click(object sender, EventArgs e)
		{
			Redo();
			UndoRedoEnable();
			BinaryImageUpdate();
		}

		private void tsbWhite_Click(object sender, EventArgs e)
		{
			SetPenColor(iEnum.PenColor.White);
		}

		private void tsbBlack_Click(object sender, EventArgs e)
		{
			SetPenColor(iEnum.PenColor.Black);
		}

		private void tsbSquere_Click(object sender, EventArgs e)
		{
			SetPenType(iEnum.PenType.Square);
		}

		private void tsbCircle_Click(object sender, EventArgs e)
		{
			SetPenType(iEnum.PenType.Circle);
		}

		private void tsbLariat_Click(object sender, EventArgs e)
		{
			SetPenType(iEnum.PenType.Polyline);
		}

		private void tsbPolygon_Click(object sender, EventArgs e)
		{
			SetPenType(iEnum.PenType.Polygon);
		}

		private void tsbPen_Click(object sender, EventArgs e)
		{
			SetPenType(iEnum.PenType.Pen);
		}

		/// <summary>
		/// Re-thresholds with a new range: Blob reads the bitmap on the input box, Outline the
		/// first channel of m_outlineImage. The painted copy is rebuilt from the new threshold,
		/// replacing earlier hand edits, while the undo snapshots stay.
		/// </summary>
		public void BinaryCompute(int min,int max)
		{
			if(ipbInputImage.Image != null)
			{
				if (m_ExecTypes.bType == iEnum.iPictBinaryType.Blob)
				{
					iImage bmp=new iImage(new Bitmap(ipbInputImage.Image));
					m_binaryImage = iImageUtils.CreateThresholdRange(bmp, min, max, 0);
					m_binaryOutImage=iImageUtils.Gray2Rgb(m_binaryImage);
					ipbBinaryImage.Image = m_binaryImage.GetBitmap();
				}
				else if (m_ExecTypes.bType == iEnum.iPictBinaryType.Outline)
				{
					iImage temp = m_outlineImage.GetOneColorImage(0);
					m_binaryImage = iImageUtils.CreateThresholdRange(temp, min, max, 0);
					m_binaryOutImage=iImageUtils.Gray2Rgb(m_binaryImage);
					ipbBinaryImage.Image =m_binaryImage.GetBitmap();
				}
				BinaryImageUpdate();
			}
		}

		/// <summary>
		/// Both binary boxes route to the same handlers, so painting works whether the edited or
		/// the original image is showing.
		/// </summary>
		private void ipbBinary_MouseDown(object sender, MouseEventArgs e)
		{
			BinaryMouseDown(sender, e);
		}

		private void ipbBinary_MouseUp(object sender, MouseEventArgs e)
		{
			BinaryMouseUp(sender, e);
		}

		private void ipbBinary_MouseMove(object sender, MouseEventArgs e)
		{
			BinaryMouseMove(sender, e);
		}

		private void ipbBinaryOriginal_MouseDown(object sender, MouseEventArgs e)
		{
			BinaryMouseDown(sender, e);
		}

		private void ipbBinaryOriginal_MouseUp(object sender, MouseEventArgs e)
		{
			BinaryMouseUp(sender, e);
		}

		private void ipbBinaryOriginal_MouseMove(object sender, MouseEventArgs e)
		{
			BinaryMouseMove(sender, e);
		}

		/// <summary>
		/// A valid percentage sets SCALE mode with that factor on all four boxes, and Fit sets FIT
		/// mode. Clearing ActiveControl moves focus off the combo, and m_ScaleLeave makes the Leave
		/// that follows skip a second parse.
		/// </summary>
		private void tscbScale_SelectedIndexChanged(object sender, EventArgs e)
		{
			double scale=0.0;
			if (StringCheckScale(out scale) == true)
			{
				ipbInputImage.ImageScale = scale;
				ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.SCALE;
				ipbBinaryImage.ImageScale = scale;
				ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.SCALE;
				ipbBinaryOriginal.ImageScale = scale;
				ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.SCALE;
				ipbOutputImage.ImageScale = scale;
				ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.SCALE;			
				m_ScaleLeave = true;
				this.ActiveControl = null;
			}
			else if (tscbScale.Text.CompareTo("Fit") == 0)
			{
				ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.FIT;
				ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.FIT;
				ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.FIT;
				ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.FIT;
				m_ScaleLeave = true;
				this.ActiveControl = null;				
			}
		}

		/// <summary>
		/// Parses the combo text as a percent: '%' is removed, at least one digit is required, the
		/// absolute value is clamped to 1..2400, the text is rewritten as 'N%' and a factor is
		/// returned. Example: '150%' gives 1.5, '5000' becomes '2400%' and 24.0, '0.5' becomes '1%'
		/// and 0.01. Text with no digit, such as Fit, returns false untouched; text with a digit
		/// that fails to parse is cleared.
		/// </summary>
		private bool StringCheckScale(out double scale)
		{
			string inputNumber = tscbScale.Text;
			inputNumber = inputNumber.Replace("%", "");
			System.Text.RegularExpressions.Match m;
			m = System.Text.RegularExpressions.Regex.Match(inputNumber, @"[0-9]");
			if (m.Success == false)
			{
				scale = 0.0;
				return false;
			}
				
			double tempScale;
			if (double.TryParse(inputNumber,
				System.Globalization.NumberStyles.Any,
				null, out tempScale))
			{
				scale = double.Parse(inputNumber);
				scale = Math.Abs(scale);
				if (scale > 2400)
				{
					scale = 2400;
				}
				else if (scale < 1)
				{
					scale = 1;
				}
				tscbScale.Text = scale.ToString() + "%";
				scale = scale / 100;
				return true;
			}

			scale = 0.0;
			tscbScale.Text = "";
			return false;
		}

		/// <summary>
		/// Filters keys through NumberCheck, then on Enter applies the text with the same rules as
		/// a list selection.
		/// </summary>
		private void tscbScale_KeyDown(object sender, KeyEventArgs e)
		{
			iPictUtil.NumberCheck(e);
			if (e.KeyCode == Keys.Enter)
			{
				double scale=0.0;
				if (StringCheckScale(out scale) == true)
				{
					ipbInputImage.ImageScale = scale;
					ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.SCALE;
					ipbBinaryImage.ImageScale = scale;
					ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.SCALE;
					ipbBinaryOriginal.ImageScale = scale;
					ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.SCALE;
					ipbOutputImage.ImageScale = scale;
					ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.SCALE;
				}
				else if (tscbScale.Text.CompareTo("Fit") == 0)
				{
					ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.FIT;
					ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.FIT;
					ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.FIT;
					ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.FIT;
				}
			}
		}

		/// <summary>
		/// One-shot flag: set when a list selection applies the scale so the following Leave does
		/// not parse it again; Leave clears it.
		/// </summary>
		bool m_ScaleLeave = false;

		private void tscbScale_Leave(object sender, EventArgs e)
		{
			if (m_ScaleLeave == false)
			{
				double scale=0.0;
				if (StringCheckScale(out scale) == true)
				{
					ipbInputImage.ImageScale = scale;
					ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.SCALE;
					ipbBinaryImage.ImageScale = scale;
					ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.SCALE;
					ipbBinaryOriginal.ImageScale = scale;
					ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.SCALE;
					ipbOutputImage.ImageScale = scale;
					ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.SCALE;				
				}
				else if (tscbScale.Text.CompareTo("Fit") == 0)
				{
					ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.FIT;
					ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.FIT;
					ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.FIT;
					ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.FIT;
				}
			}
			else
			{
				m_ScaleLeave = false;
			}
		}

		/// <summary>
		/// Win32 key message codes compared with m.Msg.
		/// </summary>
		const int WM_KEYDOWN = 0x0100;
		const int WM_KEYUP = 0x0101;

		//二値化タブ表示中、Shiftキー押下中は元画像を表示、Enterキーで選択範囲を確定
		protected override bool ProcessKeyPreview(ref Message m)
		{
			// Index 2 is the Binary tab, which exists only in Blob and Outline modes. Holding
			// Shift swaps in the original box unless the binary form's ShiftLock is on, and
			// releasing it swaps back.
			if (tbcMain.SelectedIndex == 2)
			{
				if ((int)m.WParam == (int)Keys.ShiftKey && !m_binaryForm.ShiftLock)
				{
					if (m.Msg == WM_KEYDOWN)
					{
						ipbBinaryOriginal.Visible = true;
						ipbBinaryImage.Visible = false;
					}
					else if (m.Msg == WM_KEYUP)
					{
						ipbBinaryOriginal.Visible = false;
						ipbBinaryImage.Visible = true;
					}
				}
				// Enter commits the selection of whichever binary box is visible.
				if ((int)m.WParam == (int)Keys.Enter && m.Msg == WM_KEYDOWN)
				{
					KeyDownEnter(ipbBinaryOriginal.Visible ? ipbBinaryOriginal : ipbBinaryImage);
				}
			}
			return base.ProcessKeyPreview(ref m);
		}

		/// <summary>
		/// SC_MASK clears the low four bits of a system command value, which Win32 reserves for
		/// internal use, before comparing.
		/// </summary>
		const int WM_SYSCOMMAND = 0x0112;
		const int SC_MASK = 0xFFF0;
		const int SC_MINIMIZE = 0xF020;
		const int SC_MAXIMIZE = 0xF030;
		const int SC_RESTORE = 0xF120;

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_SYSCOMMAND)
			{
				int val = m.WParam.ToInt32() & SC_MASK;

				switch (val)
				{
					case SC_MAXIMIZE:
						// Maximize undocks so the companions stop following, and remembers the
						// normal bounds; minimize does the same unless already maximized, in which
						// case the earlier docking state is kept.
						m_oldDocking = m_docking;
						m_docking = false;
						m_RestoreExecWindowPosition = this.Location;
						m_RestoreExecWindowSize = this.Size;
						break;
					case SC_MINIMIZE:
						if (this.WindowState != FormWindowState.Maximized)
						{
							m_oldDocking = m_docking;
							m_docking = false;
						}
						m_RestoreExecWindowPosition = this.Location;
						m_RestoreExecWindowSize = this.Size;
						break;
					case SC_RESTORE:
						// Restore puts docking back, lets the default handler run, then reapplies
						// the normal bounds and returns so base.WndProc is not called a second
						// time.
						m_docking = m_oldDocking;
						base.WndProc(ref m);

						//タスクバー前面時、WindowState変更でエラーとなるため
						this.Location = m_RestoreExecWindowPosition;
						this.Size = m_RestoreExecWindowSize;
						return;
				}
			}
			base.WndProc(ref m);
		}
	}
}
