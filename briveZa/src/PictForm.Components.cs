/*
 * Builds the picture window's controls and wires their events, and holds the math and mouse
 * handling for a size-change tool drawn over the output image. The toolbar, the status-bar scale
 * box, three image tabs and a hidden edit menu with a Ctrl+C copy item are created and laid out in
 * InitializeComponent. SizeChangeMouseDown selects the displayed image or starts a drag from its
 * bottom-right grip, SizeChangePaint draws that selection, and SizeChangeMouseUp passes the final
 * width and height to FToolForm.Update. These share FImageSelect, FCornerDown,
 * FSizeChangePointDraw and FSizeChangeSize, so a grip drag can only start after a click has
 * selected the image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Timers;
using System.Windows.Forms;
using mibeVio;
using iUtility;
using torvaLio;

namespace briveZa
{
    #region PictForm
    public partial class PictForm : iStickParentWindow
    {
        #region プライベートメソッド

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictForm));
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbOK = new System.Windows.Forms.ToolStripButton();
            this.tsbCancel = new System.Windows.Forms.ToolStripButton();
            this.tsSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTool = new System.Windows.Forms.ToolStripButton();
            this.tsSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.tslblGirdX = new System.Windows.Forms.ToolStripLabel();
            this.tstbGridX = new System.Windows.Forms.ToolStripTextBox();
            this.tslblGridY = new System.Windows.Forms.ToolStripLabel();
            this.tstbGridY = new System.Windows.Forms.ToolStripTextBox();
            this.tsSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCopy = new System.Windows.Forms.ToolStripButton();
            this.ssMain = new System.Windows.Forms.StatusStrip();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.tscbScale = new System.Windows.Forms.ToolStripComboBox();
            this.pbExec = new System.Windows.Forms.ToolStripProgressBar();
            this.lblParcent = new System.Windows.Forms.ToolStripStatusLabel();
            this.tbcMain = new System.Windows.Forms.TabControl();
            this.tbpInput = new System.Windows.Forms.TabPage();
            this.ipbInputImage = new mibeVio.iPictureBox();
            this.tbpOutput = new System.Windows.Forms.TabPage();
            this.ipbOutputImage = new mibeVio.iPictureBox();
            this.tbpBinary = new System.Windows.Forms.TabPage();
            this.ipbBinaryImage = new mibeVio.iPictureBox();
            this.ipbBinaryOriginal = new mibeVio.iPictureBox();
            this.menuMainStrip = new System.Windows.Forms.MenuStrip();
            this.tsmenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip2.SuspendLayout();
            this.ssMain.SuspendLayout();
            this.tbcMain.SuspendLayout();
            this.tbpInput.SuspendLayout();
            this.tbpOutput.SuspendLayout();
            this.tbpBinary.SuspendLayout();
            this.menuMainStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOK,
            this.tsbCancel,
            this.tsSep1,
            this.tsbTool,
            this.tsSep2,
            this.tslblGirdX,
            this.tstbGridX,
            this.tslblGridY,
            this.tstbGridY,
            this.tsSep3,
            this.tsbCopy});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(784, 25);
            this.toolStrip2.TabIndex = 9;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tsbOK
            // 
            this.tsbOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbOK.Image = ((System.Drawing.Image)(resources.GetObject("tsbOK.Image")));
            this.tsbOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOK.Name = "tsbOK";
            this.tsbOK.Size = new System.Drawing.Size(36, 22);
            this.tsbOK.Text = "確定";
            this.tsbOK.Click += new System.EventHandler(this.tsbOK_Click);
            // 
            // tsbCancel
            // 
            this.tsbCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCancel.Image = ((System.Drawing.Image)(resources.GetObject("tsbCancel.Image")));
            this.tsbCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCancel.Name = "tsbCancel";
            this.tsbCancel.Size = new System.Drawing.Size(42, 22);
            this.tsbCancel.Text = "ｷｬﾝｾﾙ";
            this.tsbCancel.Click += new System.EventHandler(this.tsbCancel_Click);
            // 
            // tsSep1
            // 
            this.tsSep1.Name = "tsSep1";
            this.tsSep1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbTool
            // 
            this.tsbTool.Checked = true;
            this.tsbTool.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbTool.Image = ((System.Drawing.Image)(resources.GetObject("tsbTool.Image")));
            this.tsbTool.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTool.Name = "tsbTool";
            this.tsbTool.Size = new System.Drawing.Size(30, 22);
            this.tsbTool.Text = "ﾂｰﾙ";
            this.tsbTool.Click += new System.EventHandler(this.tsbTool_Click);
            // 
            // tsSep2
            // 
            this.tsSep2.Name = "tsSep2";
            this.tsSep2.Size = new System.Drawing.Size(6, 25);
            // 
            // tslblGirdX
            // 
            this.tslblGirdX.Name = "tslblGirdX";
            this.tslblGirdX.Size = new System.Drawing.Size(45, 22);
            this.tslblGirdX.Text = "GridX:";
            this.tslblGirdX.Visible = false;
            // 
            // tstbGridX
            // 
            this.tstbGridX.MaxLength = 3;
            this.tstbGridX.Name = "tstbGridX";
            this.tstbGridX.Size = new System.Drawing.Size(30, 25);
            this.tstbGridX.Text = "888";
            this.tstbGridX.Visible = false;
            this.tstbGridX.Leave += new System.EventHandler(this.tstbGridX_Leave);
            this.tstbGridX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tstbGridX_KeyDown);
            this.tstbGridX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TexGridKeyPress);
            // 
            // tslblGridY
            // 
            this.tslblGridY.Name = "tslblGridY";
            this.tslblGridY.Size = new System.Drawing.Size(44, 22);
            this.tslblGridY.Text = "GridY:";
            this.tslblGridY.Visible = false;
            // 
            // tstbGridY
            // 
            this.tstbGridY.MaxLength = 3;
            this.tstbGridY.Name = "tstbGridY";
            this.tstbGridY.Size = new System.Drawing.Size(30, 25);
            this.tstbGridY.Text = "888";
            this.tstbGridY.Visible = false;
            this.tstbGridY.Leave += new System.EventHandler(this.tstbGridY_Leave);
            this.tstbGridY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tstbGridY_KeyDown);
            this.tstbGridY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TexGridKeyPress);
            // 
            // tsSep3
            // 
            this.tsSep3.Name = "tsSep3";
            this.tsSep3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCopy
            // 
            this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsbCopy.Image")));
            this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopy.Name = "tsbCopy";
            this.tsbCopy.Size = new System.Drawing.Size(36, 22);
            this.tsbCopy.Text = "ｺﾋﾟｰ";
            this.tsbCopy.Visible = false;
            this.tsbCopy.Click += new System.EventHandler(this.tsbCopy_Click);
            // 
            // ssMain
            // 
            this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel4,
            this.tscbScale,
            this.pbExec,
            this.lblParcent});
            this.ssMain.Location = new System.Drawing.Point(0, 636);
            this.ssMain.Name = "ssMain";
            this.ssMain.Size = new System.Drawing.Size(784, 26);
            this.ssMain.TabIndex = 11;
            this.ssMain.Text = "statusStrip1";
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(44, 24);
            this.toolStripLabel4.Text = "拡縮率";
            // 
            // tscbScale
            // 
            this.tscbScale.DropDownWidth = 75;
            this.tscbScale.Items.AddRange(new object[] {
            "2400%",
            "1200%",
            "1000%",
            "800%",
            "600%",
            "500%",
            "400%",
            "300%",
            "200%",
            "100%",
            "80%",
            "60%",
            "50%",
            "40%",
            "30%",
            "20%",
            "10%",
            "5%",
            "Fit"});
            this.tscbScale.Name = "tscbScale";
            this.tscbScale.Size = new System.Drawing.Size(75, 26);
            this.tscbScale.ToolTipText = "拡縮率";
            this.tscbScale.SelectedIndexChanged += new System.EventHandler(this.tscbScale_SelectedIndexChanged);
            this.tscbScale.Leave += new System.EventHandler(this.tscbScale_Leave);
            this.tscbScale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tscbScale_KeyDown);
            // 
            // pbExec
            // 
            this.pbExec.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.pbExec.Name = "pbExec";
            this.pbExec.Size = new System.Drawing.Size(200, 20);
            this.pbExec.Value = 50;
            this.pbExec.Visible = false;
            // 
            // lblParcent
            // 
            this.lblParcent.Name = "lblParcent";
            this.lblParcent.Size = new System.Drawing.Size(27, 21);
            this.lblParcent.Text = "0%";
            this.lblParcent.Visible = false;
            // 
            // tbcMain
            // 
            this.tbcMain.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tbcMain.Controls.Add(this.tbpInput);
            this.tbcMain.Controls.Add(this.tbpOutput);
            this.tbcMain.Controls.Add(this.tbpBinary);
            this.tbcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcMain.Location = new System.Drawing.Point(0, 25);
            this.tbcMain.Multiline = true;
            this.tbcMain.Name = "tbcMain";
            this.tbcMain.SelectedIndex = 0;
            this.tbcMain.Size = new System.Drawing.Size(784, 611);
            this.tbcMain.TabIndex = 12;
            this.tbcMain.SelectedIndexChanged += new System.EventHandler(this.tbcMain_SelectedIndexChanged);
            // 
            // tbpInput
            // 
            this.tbpInput.Controls.Add(this.ipbInputImage);
            this.tbpInput.Location = new System.Drawing.Point(4, 4);
            this.tbpInput.Name = "tbpInput";
            this.tbpInput.Padding = new System.Windows.Forms.Padding(3);
            this.tbpInput.Size = new System.Drawing.Size(776, 585);
            this.tbpInput.TabIndex = 0;
            this.tbpInput.Text = "InputImage";
            this.tbpInput.UseVisualStyleBackColor = true;
            // 
            // ipbInputImage
            // 
            this.ipbInputImage.BackColor = System.Drawing.Color.AliceBlue;
            this.ipbInputImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ipbInputImage.GrayScaleBtn = false;
            this.ipbInputImage.Histgram = false;
            this.ipbInputImage.Image = null;
            this.ipbInputImage.ImageScale = 1D;
            this.ipbInputImage.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            this.ipbInputImage.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ipbInputImage.Location = new System.Drawing.Point(3, 3);
            this.ipbInputImage.Name = "ipbInputImage";
            this.ipbInputImage.OneImage = false;
            this.ipbInputImage.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            this.ipbInputImage.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(255)))));
            this.ipbInputImage.SelectType = iEnum.SelectType.Arrow;
            this.ipbInputImage.Size = new System.Drawing.Size(770, 579);
            this.ipbInputImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            this.ipbInputImage.TabIndex = 0;
            this.ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
            // 
            // tbpOutput
            // 
            this.tbpOutput.Controls.Add(this.ipbOutputImage);
            this.tbpOutput.Location = new System.Drawing.Point(4, 4);
            this.tbpOutput.Name = "tbpOutput";
            this.tbpOutput.Padding = new System.Windows.Forms.Padding(3);
            this.tbpOutput.Size = new System.Drawing.Size(776, 585);
            this.tbpOutput.TabIndex = 2;
            this.tbpOutput.Text = "OutputImage";
            this.tbpOutput.UseVisualStyleBackColor = true;
            // 
            // ipbOutputImage
            // 
            this.ipbOutputImage.BackColor = System.Drawing.Color.AliceBlue;
            this.ipbOutputImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ipbOutputImage.GrayScaleBtn = false;
            this.ipbOutputImage.Histgram = false;
            this.ipbOutputImage.Image = null;
            this.ipbOutputImage.ImageScale = 1D;
            this.ipbOutputImage.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            this.ipbOutputImage.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ipbOutputImage.Location = new System.Drawing.Point(3, 3);
            this.ipbOutputImage.Name = "ipbOutputImage";
            this.ipbOutputImage.OneImage = false;
            this.ipbOutputImage.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            this.ipbOutputImage.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(255)))));
            this.ipbOutputImage.SelectType = iEnum.SelectType.Arrow;
            this.ipbOutputImage.Size = new System.Drawing.Size(770, 579);
            this.ipbOutputImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            this.ipbOutputImage.TabIndex = 1;
            this.ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
            this.ipbOutputImage.Paint += new System.Windows.Forms.PaintEventHandler(this.ipbOutputImage_Paint);
            this.ipbOutputImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ipbOutputImage_MouseDown);
            this.ipbOutputImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ipbOutputImage_MouseMove);
            this.ipbOutputImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ipbOutputImage_MouseUp);
            this.ipbOutputImage.Resize += new System.EventHandler(this.ipbOutputImage_Resize);
            // 
            // tbpBinary
            // 
            this.tbpBinary.Controls.Add(this.ipbBinaryImage);
            this.tbpBinary.Controls.Add(this.ipbBinaryOriginal);
            this.tbpBinary.Location = new System.Drawing.Point(4, 4);
            this.tbpBinary.Name = "tbpBinary";
            this.tbpBinary.Padding = new System.Windows.Forms.Padding(3);
            this.tbpBinary.Size = new System.Drawing.Size(776, 585);
            this.tbpBinary.TabIndex = 1;
            this.tbpBinary.Text = "BinaryImage";
            this.tbpBinary.UseVisualStyleBackColor = true;
            // 
            // ipbBinaryImage
            // 
            this.ipbBinaryImage.BackColor = System.Drawing.Color.AliceBlue;
            this.ipbBinaryImage.GrayScaleBtn = false;
            this.ipbBinaryImage.Histgram = false;
            this.ipbBinaryImage.Image = null;
            this.ipbBinaryImage.ImageScale = 1D;
            this.ipbBinaryImage.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            this.ipbBinaryImage.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ipbBinaryImage.Location = new System.Drawing.Point(40, 44);
            this.ipbBinaryImage.Name = "ipbBinaryImage";
            this.ipbBinaryImage.OneImage = false;
            this.ipbBinaryImage.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            this.ipbBinaryImage.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(255)))));
            this.ipbBinaryImage.SelectType = iEnum.SelectType.Arrow;
            this.ipbBinaryImage.Size = new System.Drawing.Size(599, 359);
            this.ipbBinaryImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            this.ipbBinaryImage.TabIndex = 1;
            this.ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
            // 
            // ipbBinaryOriginal
            // 
            this.ipbBinaryOriginal.BackColor = System.Drawing.Color.AliceBlue;
            this.ipbBinaryOriginal.GrayScaleBtn = false;
            this.ipbBinaryOriginal.Histgram = false;
            this.ipbBinaryOriginal.Image = null;
            this.ipbBinaryOriginal.ImageScale = 1D;
            this.ipbBinaryOriginal.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            this.ipbBinaryOriginal.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ipbBinaryOriginal.Location = new System.Drawing.Point(121, 118);
            this.ipbBinaryOriginal.Name = "ipbBinaryOriginal";
            this.ipbBinaryOriginal.OneImage = false;
            this.ipbBinaryOriginal.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            this.ipbBinaryOriginal.SelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(255)))));
            this.ipbBinaryOriginal.SelectType = iEnum.SelectType.Arrow;
            this.ipbBinaryOriginal.Size = new System.Drawing.Size(599, 359);
            this.ipbBinaryOriginal.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            this.ipbBinaryOriginal.TabIndex = 2;
            this.ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Normal;
            // 
            // menuMainStrip
            // 
            this.menuMainStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmenuEdit});
            this.menuMainStrip.Location = new System.Drawing.Point(0, 0);
            this.menuMainStrip.Name = "menuMainStrip";
            this.menuMainStrip.Size = new System.Drawing.Size(784, 26);
            this.menuMainStrip.TabIndex = 77;
            this.menuMainStrip.Visible = false;
            // 
            // tsmenuEdit
            // 
            this.tsmenuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmenuCopy});
            this.tsmenuEdit.Name = "tsmenuEdit";
            this.tsmenuEdit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Alt)));
            this.tsmenuEdit.Size = new System.Drawing.Size(61, 22);
            this.tsmenuEdit.Text = "編集(&E)";
            // 
            // tsmenuCopy
            // 
            this.tsmenuCopy.Name = "tsmenuCopy";
            this.tsmenuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.tsmenuCopy.Size = new System.Drawing.Size(273, 22);
            this.tsmenuCopy.Text = "クリップボードにコピー(&C)";
            this.tsmenuCopy.Click += new System.EventHandler(this.tsmenuCopy_Click);
            // 
            // PictForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 662);
            this.Controls.Add(this.tbcMain);
            this.Controls.Add(this.ssMain);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.menuMainStrip);
            this.DoubleBuffered = true;
            this.Name = "PictForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PictForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PictForm_FormClosing);
            this.Load += new System.EventHandler(this.PictForm_Load);
            this.Resize += new System.EventHandler(this.PictForm_Resize);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ssMain.ResumeLayout(false);
            this.ssMain.PerformLayout();
            this.tbcMain.ResumeLayout(false);
            this.tbpInput.ResumeLayout(false);
            this.tbpOutput.ResumeLayout(false);
            this.tbpBinary.ResumeLayout(false);
            this.menuMainStrip.ResumeLayout(false);
            this.menuMainStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// 直線と直線の交点の位置
        /// </summary>
        /// <param name="p1">始点1</param>
        /// <param name="p2">終点1</param>
        /// <param name="p3">始点2</param>
        /// <param name="p4">終点2</param>
        /// <returns>交点の位置</returns>
        private static Point intersectionTo(Point p1, Point p2, Point p3, Point p4)
        {
            Point p = new Point(0, 0);

            //1つめの直線式Ax + By = Cを求める
            int a1 = p2.Y - p1.Y;
            // Each line is kept as Ax + By = C with A = dy, B = -dx and C = A*x + B*y at the start
            // point.
            int b1 = p1.X - p2.X;
            int c1 = (p2.Y - p1.Y) * p1.X - (p2.X - p1.X) * p1.Y;

            //2つめの直線式Ax + By = Cを求める
            int a2 = p4.Y - p3.Y;
            int b2 = p3.X - p4.X;
            int c2 = (p4.Y - p3.Y) * p3.X - (p4.X - p3.X) * p3.Y;

            //交差判定
            p.X = (b2 * c1 - b1 * c2) / (a1 * b2 - b1 * a2);
            p.Y = (a1 * c2 - a2 * c1) / (a1 * b2 - b1 * a2);

            return p;
        }

        /// <summary>
        /// 三次畳み込み補間
        /// </summary>
        /// <param name="q"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        private static double CubicConvolution(double[] q, double position)
        {
            // Kernel parameter a = -1 gives weights x^3 - 2x^2 + 1 for x below 1 and -x^3 + 5x^2 -
            // 8x + 4 for x from 1 to 2.
            const double a = -1;
            int center = (int)position;

            // The full kernel is used only when samples center-2 through center+2 all exist;
            // otherwise the code falls back below.
            if ((center >= 2) && (center < (q.Length - 2)))
            {
                // 画像の端ではない
                double ret = 0;
                // Five samples are visited, but the one at distance 2 or more gets no weight. For
                // position 3.5, samples 3 and 4 weigh 0.625, samples 2 and 5 weigh -0.125, and the
                // weights sum to 1.
                for (int i = center - 2; i <= center + 2; i++)
                {
                    if (i < q.Length && i >= 0)
                    {
                        // 位取り
                        double x = Math.Abs(position - i);

                        // 重みの計算
                        if (x >= 0 && x < 1)
                        {
                            double ww = (a + 2) * Math.Abs(Math.Pow(x, 3)) - (a + 3) * Math.Pow(x, 2) + 1;
                            ret += q[i] * ww;
                        }
                        else if (x >= 1 && x < 2)
                        {
                            double ww = a * Math.Abs(Math.Pow(x, 3)) - 5 * a * Math.Pow(x, 2) + 8 * a * Math.Abs(x) - 4 * a;
                            ret += q[i] * ww;
                        }
                    }
                }

                return ret;
            }
            // Near the start or end of the array, this interpolates linearly between center and
            // center+1. For position 0.25, the result is q[0] + 0.25 * (q[1] - q[0]).
            if (center >= 0 && center + 1 < q.Length)
            {
                // 線形補完
                return (q[center + 1] - q[center]) * (position - (int)position) + q[center];
            }
            else
            {
                // Positions at or past the last sample return the last value.
                return q[q.Length - 1];
            }
        }

        /// <summary>
        /// バイキュービック補間
        /// </summary>
        /// <param name="image">Source画像クラス</param>
        /// <param name="x">X位置</param>
        /// <param name="y">Y位置</param>
        /// <param name="d">チャンネル</param>
        /// <returns></returns>
        private float BicubicConvolution(iImage image, double x, double y, int d)
        {
            int w = image.Width;
            int h = image.Height;

            // 位置割り出し
            int jy;
            // For non-positive coordinates, the index is one below the truncated value, so -0.5
            // gives -1 with fraction 0.5.
            if (y > 0)
            {
                jy = (int)y;
            }
            else
            {
                jy = (int)y - 1;
            }
            int ix;
            if (x > 0)
            {
                ix = (int)x;
            }
            else
            {
                ix = (int)x - 1;
            }
            double y1 = y - jy;
            double x1 = x - ix;


            // 補間演算
            double v = 0;
            // Rows jy-1 to jy+2 and columns ix-1 to ix+2 must lie inside the image, so samples on
            // the outer border, and one pixel short of the far edges, come out as 0.
            if ((jy > 0) && (jy < (h - 2)) && (ix > 0) && (ix < (w - 2)))
            {
                // Each row mixes four columns with weights sinc(1+x1), sinc(x1), sinc(1-x1) and
                // sinc(2-x1). For x = 2.5, columns 1 to 4 get -0.125, 0.625, 0.625 and -0.125.
                double iVal1 = sinc(1 + x1) * image[ix - 1, jy - 1, d] + sinc(x1) * image[ix, jy - 1, d] + sinc(1 - x1) * image[ix + 1, jy - 1, d] + sinc(2 - x1) * image[ix + 2, jy - 1, d];
                double iVal2 = sinc(1 + x1) * image[ix - 1, jy, d] + sinc(x1) * image[ix, jy, d] + sinc(1 - x1) * image[ix + 1, jy, d] + sinc(2 - x1) * image[ix + 2, jy, d];
                double iVal3 = sinc(1 + x1) * image[ix - 1, jy + 1, d] + sinc(x1) * image[ix, jy + 1, d] + sinc(1 - x1) * image[ix + 1, jy + 1, d] + sinc(2 - x1) * image[ix + 2, jy + 1, d];
                double iVal4 = sinc(1 + x1) * image[ix - 1, jy + 2, d] + sinc(x1) * image[ix, jy + 2, d] + sinc(1 - x1) * image[ix + 1, jy + 2, d] + sinc(2 - x1) * image[ix + 2, jy + 2, d];
                // The four row results are combined vertically with the same weights taken from
                // y1.
                v = sinc(1 + y1) * iVal1 + sinc(y1) * iVal2 + sinc(1 - y1) * iVal3 + sinc(2 - y1) * iVal4;
            }
            else
            {
                v = 0;
            }

            // 値のクリッピング
            if (v < 0)
            {
                v = 0;
            }
            if (v > 255)
            {
                v = 255;
            }

            return (float)v;
        }

        /// <summary>
        /// sinc関数
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        private double sinc(double x)
        {
            // This is the same a = -1 cubic kernel as in CubicConvolution, and it is symmetric, so
            // only |x| matters.
            if (x < 0)
            {
                x = -x;
            }
            double ret;
            if (x < 1)
            {
                ret = 1 - 2 * x * x + x * x * x;
            }
            else if (x < 2)
            {
                ret = 4 - 8 * x + 5 * x * x - x * x * x;
            }
            else
            {
                ret = 0;
            }

            return ret;
        }

        /// <summary>
        /// サイズ変更ツール用Paint
        /// </summary>
        /// <param name="e"></param>
        private void SizeChangePaint(PaintEventArgs e)
        {
            if (FImageSelect)
            {
                // 矩形の描写
                e.Graphics.DrawRectangle(Pens.Red, FSizeChangePointDraw.X, FSizeChangePointDraw.Y, FSizeChangeSize.Width + 1, FSizeChangeSize.Height + 1);

                // 線の描写
                using (Pen pen = new Pen(Color.Red, (float)2.0))
                {
                    int xr = FSizeChangePointDraw.X + FSizeChangeSize.Width;
                    int yb = FSizeChangePointDraw.Y + FSizeChangeSize.Height;
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    // Four dotted strokes mark the grip inside the 20×20 corner square that
                    // SizeChangeMouseDown tests.
                    e.Graphics.DrawLine(pen, xr - 18, yb - 6, xr - 4, yb - 6);
                    e.Graphics.DrawLine(pen, xr - 14, yb - 10, xr - 4, yb - 10);
                    e.Graphics.DrawLine(pen, xr - 10, yb - 14, xr - 4, yb - 14);
                    e.Graphics.DrawLine(pen, xr - 6, yb - 18, xr - 4, yb - 18);

                    // 文字の描写
                    e.Graphics.DrawString(string.Format("W:{0} H:{1}", FSizeChangeSize.Width, FSizeChangeSize.Height), FSizeChangeFont, Brushes.Red, xr, yb);
                }

            }
        }

        /// <summary>
        /// サイズ変更ツールリサイズ用イベント
        /// </summary>
        private void SizeChangeResize()
        {
            if (FImageSelect)
            {
                // Recenters the selection at the image's size, not the dragged size. A 770-wide
                // box and a 200-wide image give X = 285.
                FSizeChangePointDraw = new Point(ipbOutputImage.Width / 2 - FDestImage.Width / 2, ipbOutputImage.Height / 2 - FDestImage.Height / 2);
            }
        }

        /// <summary>
        /// サイズ変更ツールMouseDown用イベント
        /// </summary>
        /// <param name="e"></param>
        private void SizeChangeMouseDown(MouseEventArgs e)
        {
            if (FImageSelect)
            {
                int xr = FSizeChangePointDraw.X + FSizeChangeSize.Width;
                int yb = FSizeChangePointDraw.Y + FSizeChangeSize.Height;
                // The grip is the 20×20 square ending just inside the selection's bottom-right
                // corner. It is checked only while the image is selected.
                if ((xr - 20 <= e.X && xr > e.X) && (yb - 20 <= e.Y && yb > e.Y))
                {
                    Cursor = Cursors.SizeNWSE;
                    FCornerDownPoint.X = e.X;
                    FCornerDownPoint.Y = e.Y;
                    FCornerDown = true;
                    // The method returns here without clearing the selection or repainting, so the
                    // rectangle stays as it is for the drag.
                    return;
                }
            }
            // The hit test uses the image's on-screen bounds. A click on the image resets the
            // selection to exactly those bounds, and a click anywhere else deselects it.
            if ((FPointDraw.X <= e.X && FPointDraw.X + FDestImage.Width > e.X)
                && (FPointDraw.Y <= e.Y && FPointDraw.Y + FDestImage.Height > e.Y))
            {
                FSizeChangePointDraw.X = FPointDraw.X;
                FSizeChangePointDraw.Y = FPointDraw.Y;
                FSizeChangeSize.Width = FDestImage.Width;
                FSizeChangeSize.Height = FDestImage.Height;
                FImageSelect = true;
            }
            else
            {
                FImageSelect = false;
            }
            // Refresh repaints the box so a selection change shows at once.
            ipbOutputImage.Refresh();
        }

        /// <summary>
        /// サイズ変更ツールMouseUp用イベント
        /// </summary>
        /// <param name="e"></param>
        private void SizeChangeMouseUp(MouseEventArgs e)
        {
            // A plain click does nothing here; only a grip drag that started in
            // SizeChangeMouseDown sends a size.
            if (FCornerDown)
            {
                switch (this.FType)
                {
                    // RC and PL send four values with -1 in the first two slots. SC, CS, SSO and
                    // SSI send three values with -1 first. In each case, width and height go in
                    // the last two slots.
                    case iEnum.PictFormType.RC:
                        FToolForm.Update(new int[] { -1, -1, FSizeChangeSize.Width, FSizeChangeSize.Height });
                        break;
                    case iEnum.PictFormType.PL:
                        FToolForm.Update(new int[] { -1, -1, FSizeChangeSize.Width, FSizeChangeSize.Height });
                        break;
                    case iEnum.PictFormType.SC:
                        FToolForm.Update(new int[] { -1, FSizeChangeSize.Width, FSizeChangeSize.Height });
                        break;
                    case iEnum.PictFormType.CS:
                        FToolForm.Update(new int[] { -1, FSizeChangeSize.Width, FSizeChangeSize.Height });
                        break;
                    case iEnum.PictFormType.SSO:
                        FToolForm.Update(new int[] { -1, FSizeChangeSize.Width, FSizeChangeSize.Height });
                        break;
                    case iEnum.PictFormType.SSI:
                        FToolForm.Update(new int[] { -1, FSizeChangeSize.Width, FSizeChangeSize.Height });
                        break;
                }
                // The drag flag is cleared for every form type, including those that send no
                // update.
                FCornerDown = false;
            }
        }
        #endregion
    }
    #endregion
}
