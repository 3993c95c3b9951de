/*
 * Shows the work image, opens a companion tool window and, on request, rebuilds the masked pixels
 * from their surroundings. Replace turns the mask into a SectionData grid, runs the computation
 * with the tool window's progress bar, and shows the result on the output tab. OK returns
 * DialogResult.OK only when a result exists, and closing this form also closes the tool window,
 * which would otherwise only hide.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using iUtility;

/*
 *		iPictExecReplace（置き換え）
 *
 */
namespace briveZa
{
	public partial class iPictExecReplace : iStickParentWindow
	{
		// 作業レイヤ画像
		private	iImage m_workImage;
		// マスクレイヤ画像(0 が選択)
		private	iImage m_maskImage;

		// 出力画像
		private	iImage m_outputImage;

		// 実行種別
		private	iPictExecTypes m_ExecTypes;

		// ツールウィンドウ
		private	iPictExecReplaceTool FToolForm;

		/// <summary>
		/// 出力画像(選択範囲の外は透明)
		/// </summary>
		public	iImage	OutputImage
		{
			get	{ return m_outputImage; }
		}

		public iPictExecReplace(iImage workImage, iImage maskImage, iPictExecTypes extypes)
		{
			InitializeComponent();
			m_workImage = workImage;
			m_maskImage = maskImage;
			m_ExecTypes = extypes;
		}

		private void iPictExecReplace_Load(object sender, EventArgs e)
		{
			ipbInputImage.Image = m_workImage.GetBitmap();
			FToolForm = new iPictExecReplaceTool(this, m_ExecTypes.replaceType);
			FToolForm.ShowInTaskbar = false;
			FToolForm.Location = new Point(this.Location.X + this.Size.Width, this.Location.Y);
			// Mono の ShowDialog は Load の後でほかのフォームをすべて無効にするので、
			// ツールウィンドウはメッセージループが始まってから表示する
			BeginInvoke(new MethodInvoker(delegate { FToolForm.Show(this); }));
		}

		private void iPictExecReplace_FormClosing(object sender, FormClosingEventArgs e)
		{
			// ツールウィンドウは FClose が立っていないと隠れるだけ
			FClose = true;
			FToolForm.Close();
		}

		/// <summary>
		/// 選択範囲(マスク 0)を周りから作り直して出力に表示する
		/// </summary>
		public void Replace(ReplaceParam param, int periphery)
		{
			int width = m_workImage.Width;
			int height = m_workImage.Height;

			SectionData sd = new SectionData();
			sd.m_ptEnd = new Point(width, height);
			sd.m_nMask = new int[width, height];
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					// Mask value 0 means selected and becomes 0 in the grid; every other value
					// becomes -1.
					sd.m_nMask[x, y] = (m_maskImage[x, y] == 0) ? 0 : -1;
				}
			}

			Replace replace = new Replace(m_workImage, sd, periphery);
			// The tool window's progress bar is passed in, so Load must have created FToolForm
			// before Replace is called.
			replace.Compute(param, FToolForm.prgbarCompute);
			Bitmap bmp = replace.GetImage();

			// OutputImage is cut to the mask through SelectImage, while the preview shows the
			// whole rebuilt bitmap.
			m_outputImage = iImageBase.SelectImage(new iImage(bmp), m_maskImage);
			ipbImage.Image = bmp;
			tbcMain.SelectedTab = tbpOutput;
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
		/// Exit
		/// </summary>
		public void EndFixed(bool okcancel)
		{
			if (okcancel == true)
			{
				// Only Replace sets ipbImage, so a null image means nothing was computed and OK
				// falls back to Cancel.
				if (ipbImage.Image != null)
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
	}
}
