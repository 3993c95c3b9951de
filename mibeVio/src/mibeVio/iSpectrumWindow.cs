/*
 * Shows, for each image column, a band whose top edge is the mean of the column's upper half and
 * whose bottom edge is the mean of its lower half, and lets the user mark a range of columns by
 * dragging. SetSpectrumImage reads a transformed copy of the image, fills m_SpData with
 * per-channel and combined means, and draws. SetSelectIndex picks which row is drawn and analyses
 * the image again. Drawing maps image columns to picture box pixels through m_fRatioW, and the
 * selection is also kept in image columns so a resize redraws it at the new scale. Drag events
 * send the selected column range to the owning iPictureBox and show it as percentages in the
 * title.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace mibeVio {
    /// <summary>
    /// スペクトラム表示Form
    /// </summary>
    public class iSpectrumWindow : System.Windows.Forms.Form {
        /// <summary>
        /// Upper bound on analysed planes; also the size of m_colorPoint.
        /// </summary>
        private const int COLORMAX = 4;
        private System.Windows.Forms.PictureBox pbSpectrum;
        private System.Windows.Forms.Label lblYP255;
        private System.Windows.Forms.Label lblYM255;
        private System.Windows.Forms.Label lblY0;
        private System.Windows.Forms.Label lblX0;
        private System.Windows.Forms.Label lblX100;
        private System.Windows.Forms.Label lblX50;
        private System.Windows.Forms.Label lblYP128;
        private System.Windows.Forms.Label lblYM128;
        private iPictureBox m_owner;            //画像表示もとのコントロール
        private iUtility.iImage m_image;            //スペクトラムを求める対象の画像
        /// <summary>
        /// First index 0 holds upper-half means (negated), 1 holds lower-half means; each row has
        /// one value per image column.
        /// </summary>
        private float[][][] m_SpData;           //スペクトラムの値 必ずカラーとして[0][][]を使います
        private int m_selectIndex;              //カラー表示するときのカラー状態
        private int m_countColor;               //用意されているカラーの数
        /// <summary>
        /// Anchor of a drag in picture box pixels; MouseMove orders the two ends around it.
        /// </summary>
        private int m_startMouseTemp = -1;      //マウスダウン直後のときの、クリックした座標（[m_startMouse]のダミー）
        private int m_startMouse = -1;          //ドラッグ時のマウスのドラッグ開始地点の座標
        private int m_endMouse = -1;            //ドラッグ時のマウスの現在地の座標
        /// <summary>
        /// Selection ends in image columns, so a resize can map them back to pixels with the new
        /// m_fRatioW.
        /// </summary>
        private double m_startWidth = 1;        //ドラッグ開始地点の画像座標
        private double m_endWidth = 1;          //ドラッグ終了地点の画像座標
        /// <summary>
        /// Nothing here clears it, so once a click or SetClickPoint has happened the selection
        /// rectangle is drawn on every redraw.
        /// </summary>
        private bool m_windowClick;             //マウスがPictureBoxのウィンドウをクリックしたら立つフラグ
        private float[] m_colorPoint;
        /// <summary>
        /// Picture box pixels per image column, from the last CreateSpectrumBitmap call.
        /// </summary>
        private float m_fRatioW;
        /// <summary>
        /// Pixels per value unit, so a mean of 256 spans half the box height.
        /// </summary>
        private float m_fRatioH;
        private int m_loop;
        private int m_start;
        private bool m_mouse;                   //マウスがクリックされているときのフラグ

        private System.ComponentModel.IContainer components = null;

        //コンストラクタ関連

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public iSpectrumWindow() {
            InitializeComponent();
            this.ControlBox = false;
            m_colorPoint = new float[COLORMAX];
            for (int i = 0;i < COLORMAX;i++) m_colorPoint[i] = -1;
        }
        /// <summary>
        /// コンストラクタ OwnerをiPictureBoxにしておく
        /// </summary>
        /// <param name="owner">コントロールのもと</param>
        public iSpectrumWindow(iPictureBox owner) {
            InitializeComponent();
            this.ControlBox = false;
            m_colorPoint = new float[COLORMAX];
            for (int i = 0;i < COLORMAX;i++) m_colorPoint[i] = -1;
            m_owner = owner;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="image">画像</param>
        public iSpectrumWindow(iUtility.iImage image) {
            // InitializeComponent must run first, as SetSpectrumImage draws into pbSpectrum.
            InitializeComponent();
            m_colorPoint = new float[COLORMAX];
            for (int i = 0;i < COLORMAX;i++) m_colorPoint[i] = -1;
            SetSpectrumImage(image);
        }
        //実装メソッド群

        /// <summary>
        /// 使用しているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) {
                    components.Dispose();
                }
                // The picture box does not dispose the last band bitmap itself.
                if(pbSpectrum.Image != null) pbSpectrum.Image.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コード エディタでこのメソッドの内容を変
        /// 更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.pbSpectrum = new System.Windows.Forms.PictureBox();
            this.lblYP255 = new System.Windows.Forms.Label();
            this.lblYM255 = new System.Windows.Forms.Label();
            this.lblY0 = new System.Windows.Forms.Label();
            this.lblX0 = new System.Windows.Forms.Label();
            this.lblX100 = new System.Windows.Forms.Label();
            this.lblX50 = new System.Windows.Forms.Label();
            this.lblYP128 = new System.Windows.Forms.Label();
            this.lblYM128 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbSpectrum)).BeginInit();
            this.SuspendLayout();
            // 
            // pbSpectrum
            // 
            this.pbSpectrum.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbSpectrum.BackColor = System.Drawing.Color.White;
            this.pbSpectrum.Location = new System.Drawing.Point(48, 12);
            this.pbSpectrum.Name = "pbSpectrum";
            this.pbSpectrum.Size = new System.Drawing.Size(270, 250);
            this.pbSpectrum.TabIndex = 0;
            this.pbSpectrum.TabStop = false;
            this.pbSpectrum.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbSpectrum_MouseDown);
            this.pbSpectrum.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbSpectrum_MouseUp);
            this.pbSpectrum.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbSpectrum_MouseMove);
            this.pbSpectrum.Resize += new System.EventHandler(this.pbSpectrum_Resize);
            // 
            // lblYP255
            // 
            this.lblYP255.AutoSize = true;
            this.lblYP255.Location = new System.Drawing.Point(19, 12);
            this.lblYP255.Name = "lblYP255";
            this.lblYP255.Size = new System.Drawing.Size(23, 12);
            this.lblYP255.TabIndex = 1;
            this.lblYP255.Text = "255";
            // 
            // lblYM255
            // 
            this.lblYM255.AutoSize = true;
            this.lblYM255.Location = new System.Drawing.Point(19, 250);
            this.lblYM255.Name = "lblYM255";
            this.lblYM255.Size = new System.Drawing.Size(23, 12);
            this.lblYM255.TabIndex = 2;
            this.lblYM255.Text = "255";
            // 
            // lblY0
            // 
            this.lblY0.AutoSize = true;
            this.lblY0.Location = new System.Drawing.Point(19, 132);
            this.lblY0.Name = "lblY0";
            this.lblY0.Size = new System.Drawing.Size(11, 12);
            this.lblY0.TabIndex = 3;
            this.lblY0.Text = "0";
            // 
            // lblX0
            // 
            this.lblX0.AutoSize = true;
            this.lblX0.Location = new System.Drawing.Point(46, 265);
            this.lblX0.Name = "lblX0";
            this.lblX0.Size = new System.Drawing.Size(25, 12);
            this.lblX0.TabIndex = 4;
            this.lblX0.Text = "0.00";
            // 
            // lblX100
            // 
            this.lblX100.AutoSize = true;
            this.lblX100.Location = new System.Drawing.Point(295, 265);
            this.lblX100.Name = "lblX100";
            this.lblX100.Size = new System.Drawing.Size(37, 12);
            this.lblX100.TabIndex = 5;
            this.lblX100.Text = "100.00";
            // 
            // lblX50
            // 
            this.lblX50.AutoSize = true;
            this.lblX50.Location = new System.Drawing.Point(173, 265);
            this.lblX50.Name = "lblX50";
            this.lblX50.Size = new System.Drawing.Size(31, 12);
            this.lblX50.TabIndex = 6;
            this.lblX50.Text = "50.00";
            // 
            // lblYP128
            // 
            this.lblYP128.AutoSize = true;
            this.lblYP128.Location = new System.Drawing.Point(19, 64);
            this.lblYP128.Name = "lblYP128";
            this.lblYP128.Size = new System.Drawing.Size(23, 12);
            this.lblYP128.TabIndex = 7;
            this.lblYP128.Text = "128";
            // 
            // lblYM128
            // 
            this.lblYM128.AutoSize = true;
            this.lblYM128.Location = new System.Drawing.Point(19, 195);
            this.lblYM128.Name = "lblYM128";
            this.lblYM128.Size = new System.Drawing.Size(23, 12);
            this.lblYM128.TabIndex = 8;
            this.lblYM128.Text = "128";
            // 
            // iSpectrumWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 285);
            this.Controls.Add(this.lblYM128);
            this.Controls.Add(this.lblYP128);
            this.Controls.Add(this.lblX50);
            this.Controls.Add(this.lblX100);
            this.Controls.Add(this.lblX0);
            this.Controls.Add(this.lblY0);
            this.Controls.Add(this.lblYM255);
            this.Controls.Add(this.lblYP255);
            this.Controls.Add(this.pbSpectrum);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "iSpectrumWindow";
            this.Text = "Spectrum";
            this.Resize += new System.EventHandler(this.iSpectrumWindow_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pbSpectrum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// スペクトラムを求める対象の画像をセットしたいときはこちらを
        /// </summary>
        /// <param name="image">スペクトラムを求める対象の画像</param>
        public unsafe void SetSpectrumImage(iUtility.iImage image) {
            // The image must not be null; its width, height and depth drive every array below.
            m_image = image;
            int w = m_image.Width;
            int h = m_image.Height;
            int d = m_image.Depth;

            //変換
            iUtility.iImage temp = iUtility.iImageUtils.Transform(m_image);

            int start;
            int loop;
            // Index 0 analyses every channel: four for RGBA images (alpha too, for its own view),
            // three otherwise. Any other index analyses only the plane at index-1.
            if(m_selectIndex == 0) {
                start = 0;
                if(m_image.ImageType == iUtility.iEnum.ImageType.Rgb && m_image.Depth == 4) loop = COLORMAX;
                else loop = COLORMAX - 1;
            } else {
                start = m_selectIndex - 1;
                loop = 1;
            }

            //スペクトラムを求めるための変数初期化
            m_SpData = new float[2][][];
            float[][][] spData = new float[2][][];
            for(int m = 0;m < 2;m++) {
                // Index 0 holds the average over the colour channels. Plane p is held at index
                // p+1, start+1..start+loop, and drawing picks the row by m_selectIndex.
                m_SpData[m] = new float[1 + start + loop][];	//MAXとカラー別の参照を指す
                spData[m] = new float[loop][];		//カラー別
                for(int i = 0;i < loop;i++) {
                    spData[m][i] = new float[w];		//カラー別参照
                }
                for(int i = 0;i < 1 + start + loop;i++) {
                    m_SpData[m][i] = new float[w];	//MAXとカラー別参照
                }
            }


            //スペクトラム取得ループ
            int half = h / 2;


            fixed(float* p = &temp.myData[0]) {
                float* temP = p;
                // Skips the whole planes before start, each temp.Width * temp.Height values long.
                temP += temp.Width * temp.Height * start;
                for(int c = 0;c < loop;c++) {
                    fixed(float* ms = &spData[0][c][0]) {
                        fixed(float* mh = &spData[1][c][0]) {
                            float* tempS = ms;
                            float* tempH = mh;
                            // Each column's h values are read one after another, the upper half
                            // and then the lower half, so the pointer walks the plane column by
                            // column.
                            for(int i = 0;i < w;i++) {
                                float s = 0;
                                int j;
                                int countS = 0, countH = 0;
                                for(j = 0;j < half;j++) {
                                    // Values are clamped to 0..255 before summing.
                                    s += (*temP < 0) ? 0 :
                                         (*temP > 255f) ? 255 : (*temP);
                                    countS++;
                                    temP++;
                                }
                                *tempS = s / (float)countS * -1;
                                s = 0;
                                for(;j < h;j++) {
                                    s += (*temP < 0) ? 0 :
                                         (*temP > 255f) ? 255 : (*temP);
                                    countH++;
                                    temP++;
                                }
                                *tempH = s / (float)countH;
                                tempS++;
                                tempH++;
                            }
                        }
                    }
                }
            }

            //MAX値工程
            // The combined band leaves an RGBA image's alpha plane out.
            int colors = Math.Min(loop, COLORMAX - 1);
            for(int i = 0;i < w;i++) {
                float s = 0;
                float hs = 0;
                for(int j = 0;j < colors;j++) {
                    s += spData[0][j][i];
                    hs += spData[1][j][i];
                }
                // Example: with one analysed channel, colors is 1 and row 0 equals that channel.
                m_SpData[0][0][i] = s / colors;
                m_SpData[1][0][i] = hs / colors;
            }
            // Each channel is copied to its own row as well, a single one too, because drawing
            // reads the row of the selected index.
            for(int i = 0;i < w;i++) {
                for(int j = 0;j < loop;j++) {
                    m_SpData[0][start + j + 1][i] = spData[0][j][i];
                    m_SpData[1][start + j + 1][i] = spData[1][j][i];
                }
            }
            // A new image invalidates any old selection, so it is cleared before the redraw.
            SelectedClear();

            //描画
            CreateSpectrumBitmap();
            // Tells the owner that no column range is selected any more.
            if(m_owner != null) m_owner.SetSpectrumPoint(-1, -1);
        }
        private void SelectedClear() {
            m_startMouseTemp = -1;
            m_startMouse = -1;
            m_endMouse = -1;
            // With -1 the next redraw maps the selection to pixel 0 or below.
            m_startWidth = -1;
            m_endWidth = -1;
            LabelLocationSet();
            // Drops the percentage range that MouseMove put in the title.
            this.Text = string.Format("Spectrum");
        }
        /// <summary>
        /// 画像のうちどの位置を描画するか決めます　0:全部　1～：R,G,B,Y
        /// </summary>
        /// <param name="index">描画したい成分のインデックス</param>
        public void SetSelectIndex(int index) {
            // The same index returns at once, so the image is not analysed again.
            if(m_selectIndex == index) return;

            m_colorPoint[0] = -1;
            m_colorPoint[1] = -1;
            m_colorPoint[2] = -1;
            m_colorPoint[3] = -1;

            m_selectIndex = index;
            if(m_selectIndex == 0) {
                m_loop = m_countColor;
                m_start = 0;
            } else {
                m_loop = 1;
                m_start = m_selectIndex - 1;
            }

            SelectedClear();
            // The data was analysed for the previous index: it may hold one other channel only,
            // or leave out this one (the combined CMYK view has no key plate row), so the image is
            // analysed again for this index.
            if(m_image != null) SetSpectrumImage(m_image);
        }
        private void CreateSpectrumBitmap() {
            if(m_SpData == null) return;

            // Example: a 270-pixel-wide box over a 540-column image gives 0.5.
            m_fRatioW = (float)pbSpectrum.Width / (float)m_image.Width;
            m_fRatioH = (float)(pbSpectrum.Height / 2) / 256.0f;

            // Keeps the selection on the same image columns after the box size changes.
            m_startMouse = (int)(m_startWidth * m_fRatioW);
            m_endMouse = (int)(m_endWidth * m_fRatioW);

            pbSpectrum.Image = CreateSpectrumBitmap(pbSpectrum.Width, pbSpectrum.Height);
        }
        private Bitmap CreateSpectrumBitmap(int width, int height) {
            Bitmap BitMap = new Bitmap(width, height);
            int h2 = pbSpectrum.Height / 2;
            using(Graphics g = Graphics.FromImage(BitMap)) {
                g.Clear(Color.Gray);

                float x, y = 0;
                int i, j;
                int w = m_image.Width;

                // The polygon takes 2w points: w along the top edge, then the right-edge point and
                // w-1 along the bottom edge.
                PointF[] p = new PointF[w * 2];
                for(i = 0, j = 0;i < w;i++) {
                    x = (float)(i * m_fRatioW);
                    // Example: with a 250-pixel box, h2 is 125 and m_fRatioH about 0.488, so an
                    // upper mean of 255 (stored as -255) lands near y 0.5.
                    y = (float)(m_SpData[0][m_selectIndex][i] * m_fRatioH + h2);
                    p[j] = new PointF(x, y);
                    j++;
                }

                // The last column sits at (w-1) * m_fRatioW, short of the right edge, so the top
                // edge's final point is moved to the box width; with 540 columns in 270 pixels it
                // moves from 269.5 to 270.
                p[j - 1] = new PointF((float)pbSpectrum.Width, y);
                p[j++] = new PointF((float)pbSpectrum.Width, (float)(m_SpData[1][m_selectIndex][w - 1] * m_fRatioH + h2));

                // Walks back from w-2 to 0 so the outline closes along the bottom edge; column w-1
                // is already covered by the point above.
                for(i = w - 2;i >= 0;i--) {
                    x = (float)(i * m_fRatioW);
                    y = (float)(m_SpData[1][m_selectIndex][i] * m_fRatioH + h2);
                    p[j] = new PointF(x, y);
                    j++;
                }
                using(SolidBrush sb = new SolidBrush(iUtility.iImageTypeColor.LineColor(m_image.ImageType, m_selectIndex - 1))) {
                    g.FillPolygon(sb, p);
                }


                // Grid lines at quarter width and quarter height line up with the axis labels.
                int w4x = pbSpectrum.Width / 4;
                int h4x = pbSpectrum.Height / 4;
                for(int i2 = 1;i2 < 4;i2++) {
                    g.DrawLine(Pens.DarkGray, w4x * i2, 0, w4x * i2, pbSpectrum.Height);
                    g.DrawLine(Pens.DarkGray, 0, h4x * i2, pbSpectrum.Width, h4x * i2);
                }

                if(m_windowClick == true) {
                    if(m_startMouse >= 0 && m_endMouse >= 0) {
                        using(SolidBrush sbl = new SolidBrush(Color.FromArgb(64, 128, 128, 255))) {
                            // Translucent blue over the full height between the two selection
                            // ends; equal ends give zero width.
                            g.FillRectangle(sbl, new Rectangle(m_startMouse, 0, m_endMouse - m_startMouse, pbSpectrum.Height)); 
                        }
                    }
                }
            }
            // Every caller puts the new bitmap in pbSpectrum, so the one it replaces is released.
            if(pbSpectrum.Image != null) pbSpectrum.Image.Dispose();
            return BitMap;
        }
        /// <summary>
        /// マウスをクリックした地点で表示するラインを入力した座標に指定します
        /// </summary>
        /// <param name="point">クリックと同じにするラインを描写したいX座標</param>
        public void SetClickPoint(int point) {
            // The point is an image column, not a pixel.
            m_windowClick = true;	//マウスがPictureBoxの中のクリックだとわかる
            m_startMouseTemp = point;
            m_startWidth = point;
            // The end one column further on makes the selection one column wide.
            m_endWidth = point + 1;
            // Uses the ratio from the last draw to turn columns into pixels.
            m_startMouse = (int)(m_startWidth * m_fRatioW);
            m_endMouse = (int)(m_endWidth * m_fRatioW);
            pbSpectrum.Image = CreateSpectrumBitmap(pbSpectrum.Width, pbSpectrum.Height);
        }
        #region MouseEvents

		private void pbSpectrum_MouseDown(object sender, MouseEventArgs e) {
			// Before SetSpectrumImage there is no band to select in and no column ratio.
			if(m_SpData == null) return;
			m_windowClick = true;	//マウスがPictureBoxの中のクリックだとわかる
			m_startMouseTemp = e.X;	//クリックした地点の座標を指します
			m_startMouse = e.X;
			m_endMouse = e.X;

			m_mouse = true;

			// Start and end are equal here, so nothing of the selection is visible until the mouse
			// moves.
			pbSpectrum.Image = CreateSpectrumBitmap(pbSpectrum.Width, pbSpectrum.Height);

			// Stored in image columns for later redraws after a resize.
			m_startWidth = e.X / m_fRatioW;
			m_endWidth = e.X / m_fRatioW;

		}

		private void pbSpectrum_MouseMove(object sender, MouseEventArgs e) {
			// m_mouse is only set by a MouseDown that found data, so m_image and m_fRatioW are set
			// here.
			if(m_mouse == true) {
				// Dragging left of the anchor swaps the ends, so start is never right of end.
				if(e.X < m_startMouseTemp) {	
					m_startMouse = e.X;
					m_endMouse =  m_startMouseTemp;
					m_startWidth = e.X / m_fRatioW;
					m_endWidth = m_startMouseTemp / m_fRatioW;
				} else {
					m_startMouse = m_startMouseTemp;
					m_endMouse =  e.X;
					m_startWidth = m_startMouseTemp / m_fRatioW;
					m_endWidth =  e.X / m_fRatioW;
				}

				// Only the pixel ends are clamped to the box; m_startWidth and m_endWidth keep the
				// raw values.
				if(m_startMouse < 0) m_startMouse = 0;
				if(m_endMouse > pbSpectrum.Width - 1) m_endMouse = pbSpectrum.Width - 1;

				// Example: with a ratio of 0.5, pixel 100 is image column 200.
				int start = (int)(m_startMouse / m_fRatioW);
				int end   = (int)(m_endMouse   / m_fRatioW);
				if(m_owner != null) m_owner.SetSpectrumPoint(start, end);

				pbSpectrum.Image = CreateSpectrumBitmap(pbSpectrum.Width, pbSpectrum.Height);
				// Each end is shown as a fraction of the last column index, e.g. 200 of 539
				// columns is about 37%.
				this.Text = string.Format("Spectrum [{0:P} - {1:P}]", (double)start / (double)(this.m_image.Width - 1),
					                                                  (double)end / (double)(this.m_image.Width  - 1));
			}
		}

		private void pbSpectrum_MouseUp(object sender, MouseEventArgs e) {
			// Ending the drag keeps the selection; only further moves stop updating it.
			m_mouse = false;
		}
		#endregion

        private void pbSpectrum_Resize(object sender, System.EventArgs e) {
        }
        private void iSpectrumWindow_Resize(object sender, System.EventArgs e) {
            // Redraws at the new size, which also rescales the selection, then moves the labels to
            // the new edges.
            CreateSpectrumBitmap();
            LabelLocationSet();
        }
        private void LabelLocationSet() {
            int h4 = pbSpectrum.Height / 4;
            int w4 = pbSpectrum.Width / 4;
            // Half a label height, used to centre the inner Y labels on their grid lines.
            int temp = lblYP255.Size.Height / 2;

            int temp2 = pbSpectrum.Location.Y + pbSpectrum.Height;

            // Y labels sit right-aligned left of the box at its top, quarter, middle,
            // three-quarter and bottom heights.
            lblYP255.Location = new Point(pbSpectrum.Location.X - lblYP255.Width, pbSpectrum.Location.Y);
            lblYP128.Location = new Point(pbSpectrum.Location.X - lblYP128.Width, pbSpectrum.Location.Y + h4 - temp);
            lblY0.Location = new Point(pbSpectrum.Location.X - lblY0.Width, pbSpectrum.Location.Y + h4 * 2 - temp);
            lblYM128.Location = new Point(pbSpectrum.Location.X - lblYM255.Width, pbSpectrum.Location.Y + h4 * 3 - temp);
            lblYM255.Location = new Point(pbSpectrum.Location.X - lblYM255.Width, pbSpectrum.Location.Y + pbSpectrum.Height - lblYM255.Height);

            // X labels sit just below the box at its left edge, centre and right edge.
            lblX0.Location = new Point(pbSpectrum.Location.X, temp2);
            lblX50.Location = new Point(pbSpectrum.Location.X + (w4 * 2) - (lblX50.Width / 2), temp2);
            lblX100.Location = new Point(pbSpectrum.Location.X + pbSpectrum.Width - lblX100.Width, temp2);
        }
    }
}
