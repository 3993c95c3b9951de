using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mibeVio;
using iUtility;

/*
 *		iPictExecChangeLayerForm（画像加工者f）
 *
 */
namespace briveZa
{
	public partial class iPictExecChangeLayerForm : Form
	{
		// 入力画像
		private	iImage m_inputImage;

		// 作業レイヤ画像
		private	iImage m_workImage;
		// マスクレイヤ画像
		private	iImage m_maskImage;

		// 出力画像
		private	iImage m_outputImage;

		// 実行種別
		private	iPictExecTypes m_ExecTypes;

		// 非モーダル画面制御用
		private	iPictExecCLTool	m_clToolForm = new iPictExecCLTool();
		
		
		/// <summary>
		/// 実行種別
		/// </summary>
		public	iPictExecTypes	ExecTypes
		{
			get	{ return m_ExecTypes; }
		}
	
		/// <summary>
		/// 出力画像
		/// </summary>
		public	iImage	OutputImage
		{
				get	{	return m_outputImage;		}
		}

		/// <summary>
		/// The output copy is made on Load, so OutputImage stays null until the form is shown.
		/// </summary>
		public iPictExecChangeLayerForm(iImage workImage, iImage maskImage, iPictExecTypes extypes)
		{
			InitializeComponent();
			m_workImage = workImage;
			m_maskImage = maskImage;
			m_inputImage = iImageBase.SelectImage(m_workImage, m_maskImage);
			m_ExecTypes = extypes;
		}


		private void iPictExecChangeLayerForm_Load(object sender, EventArgs e)
		{
			// 出力画像
			m_outputImage = new iImage(m_inputImage);
			// Imageセット
			ipbImage.Image = m_inputImage.GetBitmap();
			// タブコントロール設定
			tbcMain.SelectedTab = tbpOutput;
			// 非モーダル画面に画像データを設定して表示
			m_clToolForm.SetImage(m_inputImage);
			// The tool window is owned by this form, so it stays above it and closes with it.
			// Mono's ShowDialog disables every other form after Load, so the tool window is shown once
			// the modal loop runs.
			BeginInvoke(new MethodInvoker(delegate { m_clToolForm.Show(this); }));
		}

		/// <summary>
		/// Replaces the output and its display; OutputImage returns the image passed here, not a
		/// copy.
		/// </summary>
		public	void	ImageChange(iImage image)
		{
			m_outputImage = image;
			ipbImage.Image = m_outputImage.GetBitmap();
		}

		private void tsbOK_Click(object sender, EventArgs e)
		{
			EndFixed(true);
		}

		private void tsbCancel_Click(object sender, EventArgs e)
		{
			EndFixed(false);
		}

		private void tsbCopy_Click(object sender, EventArgs e)
		{
			ClipboardCopy();
		}

		private void tsmenuCopy_Click(object sender, EventArgs e)
		{
			ClipboardCopy();
		}

		/// <summary>
		/// Exit
		/// </summary>
		/// <param name="okcancel"></param>
		public void EndFixed(bool okcancel)
		{
			if (okcancel == true)
			{
				// OK with no image shown still reports Cancel; the Cancel path closes without
				// setting DialogResult.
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

		/// <summary>
		/// クリップボードにコピー
		/// </summary>
		public void ClipboardCopy()
		{
			//クリップボードにコピーする
			if (ipbImage.Image != null)
			{
				Image imgTemp = ipbImage.Image;
				if (imgTemp == null)
					return;

				System.IO.MemoryStream ms =
					new System.IO.MemoryStream();
				imgTemp.Save(ms,
					System.Drawing.Imaging.ImageFormat.Png);
				DataObject for24 = new DataObject();
				Bitmap bmp = new Bitmap(imgTemp);
				Bitmap bmp2 = new Bitmap(bmp.Width, bmp.Height,
					System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				using (Graphics g = Graphics.FromImage(bmp2))
				{
					// Transparent pixels become black in the Bitmap format, which has no alpha;
					// the PNG stream set below keeps the original alpha.
					g.FillRectangle(System.Drawing.Brushes.Black,
						new Rectangle(0, 0, bmp2.Width, bmp2.Height));
					g.DrawImage(bmp, 0, 0);
				}
				for24.SetData(DataFormats.Bitmap, bmp2);
				for24.SetData("PNG", ms);


				iClipboard.SetDataObject(for24);
			}
		}


	}
}
