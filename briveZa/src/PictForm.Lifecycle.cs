/*
 * Drives the picture-editing dialog from creation to close for each transform type. A constructor
 * stores the images and adapts the toolbar and frame to the type. Load then restores or centres
 * the window, creates the binary form and a type-specific tool box as child windows, derives grey,
 * binary and destination images, and prepares the warp map where needed. Tab changes and the Tool
 * button decide which child window is visible. EndFixed crops the result into the output box and
 * sets DialogResult. FormClosing writes the layout back in the same ten-field order that
 * GetWindowState reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using System.Globalization;

using briveZa.Properties;
using mibeVio;
using iUtility;

namespace briveZa
{
    public partial class PictForm : iStickParentWindow
    {

        /// <summary>
        /// Runs before the focused control sees the key. The base call is always made, so the peek
        /// never swallows Shift.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Only on tab index 2 does holding Shift swap the binarised view for the original.
            // Releasing the key swaps them back. ShiftLock turns the peek off.
            if (this.tbcMain.SelectedIndex == 2)
            {
                // WParam carries the key code, and m.Msg is checked for key down or up below.
                if ((int)m.WParam == (int)Keys.ShiftKey)
                {
                    // When ShiftLock is on, neither picture box is touched, so whichever view is
                    // showing stays put.
                    if (!FBinaryForm.ShiftLock)
                    {
                        if (m.Msg == iWM.KEYDOWN)
                        {
                            ipbBinaryOriginal.Visible = true;
                            ipbBinaryImage.Visible = false;
                        }
                        else if (m.Msg == iWM.KEYUP)
                        {
                            ipbBinaryOriginal.Visible = false;
                            ipbBinaryImage.Visible = true;
                        }
                    }
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Layout and drawing state shared with the other parts of this partial class. Points start
        /// at the origin until a drag or draw sets them.
        /// </summary>
        private Point FCornerDownPoint = new Point(0, 0);
        private Point FSizeChangePointDraw = new Point(0, 0);
        private Size FSizeChangeSize = new Size(0, 0);
        private Font FSizeChangeFont = new Font("MS ゴシック", 8);

        /// <summary>
        /// Default grid divisions are 9 by 9. The TEX constructor overwrites the toolbar text boxes
        /// with values derived from the image size.
        /// </summary>
        private int FGridDivX = 9;
        private int FGridDivY = 9;

        /// <summary>
        /// Starts at (-1,-1), which lies outside any image pixel, so it can mark "no point picked
        /// yet".
        /// </summary>
        private Point FTexPoint = new Point(-1, -1);
        /// <summary>
        /// Only the ten decimal digits are listed, so no sign, dot or separator is allowed.
        /// </summary>
        private char[] FTexPermitChars = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        public List<LensMacro> FLensMacroList = new List<LensMacro>();

        /// <summary>
        /// Two rows of four weights, each starting at 50 times myWetsDefalte.
        /// </summary>
        private double[][] myWets = new double[][]{
										new double[]{50.0 * myWetsDefalte, 50.0 * myWetsDefalte, 50.0 * myWetsDefalte, 50.0 * myWetsDefalte},
										new double[]{50.0 * myWetsDefalte, 50.0 * myWetsDefalte, 50.0 * myWetsDefalte, 50.0 * myWetsDefalte}
									};
        /// <summary>
        /// Tolerance for comparing doubles instead of testing exact equality.
        /// </summary>
        private readonly double eps = 0.0001;

        /// <summary>
        /// The -1 values here and below lie outside any valid array index, so they can stand for
        /// "nothing selected".
        /// </summary>
        private int FCurrentLine = -1;

        private Point FPointDraw = new Point(100, 100);
        /// <summary>
        /// Four slots each for line flags, circle centres and radii. Entries start as false, (0,0)
        /// and 0.
        /// </summary>
        private bool[] FLine = new bool[4];
        private int FCurrent1 = -1;
        private int FCurrent2 = -1;
        private Point[] FPointCenter = new Point[4];
        private double[] FRadius = new double[4];

        int LINESIZE_W = 8;
        int LINESIZE_H = 8;

        int FBezierNo = -1;
        int FBezierNo2 = -1;
        int FAncherPoint = -1;
        int FAreaPoint = -1;
        int[] F3GridPointX = new int[4];
        int[] F3GridPointY = new int[4];
        double[] FCornerPoint = new double[2];
        double[] FBezierFPoint1 = new double[2];
        double[] FBezierFPoint2 = new double[2];
        /// <summary>
        /// Seventeen drag offsets per axis, all starting at zero.
        /// </summary>
        int[] FDragDiffX = new int[17];
        int[] FDragDiffY = new int[17];

        private Point[] FPointCircle = new Point[3];
        int FPointNo = -1;

        /// <summary>
        /// Holds the normal-state bounds while the form is maximized, so FormClosing can save a
        /// usable size instead of the screen-filling one.
        /// </summary>
        private Point FRestoreFormWindowPosition = new Point(0, 0);
        private Size FRestoreFormWindowSize = new Size(0, 0);

        #region "Polar座標用"
        /// <summary>
        /// The fields in this region hold the SWARP vertex state. They start empty or at -1 until
        /// SWarpCreateVertex and the mouse handlers fill them.
        /// </summary>
        private readonly int POINTSIZE = 16;

        private List<Point> mySWarpMouseDownList = new List<Point>();
        private List<Point> mySWarpPointVertices = new List<Point>();
        private int mySWarpMouseDownIndex = -1;

        private Point mySWarpMouseDown = new Point(-1, -1);
        private List<int> mySWarpMoveIndex = new List<int>();

        private double[] mySWarpMoveRad = new double[2];
        private double[] mySWarpMoveLength = new double[2];

        /// <summary>
        /// Scope value of 20 used for SWARP point moves.
        /// </summary>
        private int mySWarpMoveScope = 20;

        #endregion

        /// <summary>
        /// Only LS1 and LS2 read a saved string. For every other type s stays empty, the split
        /// yields no items, and the returned state keeps zero sizes, which Load takes as "no saved
        /// layout".
        /// </summary>
        private Form2WindowState GetWindowState(iEnum.PictFormType type)
        {
            string s = "";
            Form2WindowState state = new Form2WindowState();
            if (iEnum.PictFormType.LS1 == type ||
                iEnum.PictFormType.LS2 == type)
            {
                s = Settings.Default.WindowState_Form_LS;
            }
            // RemoveEmptyEntries drops the trailing empty field left by the comma that FormClosing
            // writes after the last value.
            string[] items = s.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Exactly ten fields are required; any other count leaves the default state. A
            // non-numeric field makes int.Parse throw a FormatException.
            if (items.Length == 10)
            {
                state.FWindowMode = int.Parse(items[0]);
                state.FWindowPosition = new Point(int.Parse(items[1]), int.Parse(items[2]));
                state.FWindowSize = new Size(int.Parse(items[3]), int.Parse(items[4]));
                state.FToolPosition = new Point(int.Parse(items[5]), int.Parse(items[6]));
                state.FToolSize = new Size(int.Parse(items[7]), int.Parse(items[8]));
                // Any non-zero value counts as checked, e.g. "1" → true, "0" → false.
                state.FToolChecked = int.Parse(items[9]) == 0 ? false : true;
            }
            return (state);
        }
        /// <summary>
        /// Parses the scale combo box as a percentage, clamps it and returns it as a factor. For
        /// example, "150%" becomes 150, then 1.5.
        /// </summary>
        private bool StringCheckScale(out double scale)
        {
            string s = tscbScale.Text;
            s = s.Replace("%", "");
            // Without this digit check, a text such as "Fit" would reach TryParse, fail, and get
            // its text cleared. Instead it returns false with the text untouched, so Load can
            // still treat it as Fit.
            Match imatch = Regex.Match(s, "[0-9]");
            if (!imatch.Success)
            {
                scale = 0;
                return (false);
            }
            double dd;
            // NumberStyles.Any with a null provider uses the current culture. This permits signs,
            // currency symbols and thousands separators.
            if (double.TryParse(s, NumberStyles.Any, null, out dd))
            {
                scale = dd;
                // Negative input is mirrored, then clamped to 1–2400 percent. For example, "-50"
                // becomes 50 (0.5), and "0.2" becomes 1 (0.01).
                scale = Math.Abs(scale);
                if (scale > 2400)
                {
                    scale = 2400;
                }
                else if (scale < 1)
                {
                    scale = 1;
                }
                // The box is rewritten in normalised form, so the user sees the clamped value with
                // a % sign.
                tscbScale.Text = scale.ToString() + "%";
                scale = scale / 100;
                return (true);
            }
            else
            {
                scale = 0;
                tscbScale.Text = "";
                return (false);
            }
        }

        /// <summary>
        /// Used when the caller passes a work image and a mask. The source is chosen from the two,
        /// and the toolbar and frame are then set for the form type.
        /// </summary>
        public PictForm(iImage workImage, iImage maskImage, iPictExecTypes type)
        {
            InitializeComponent();
            tbcMain.Controls.Remove(tbpBinary); // 2011/05/22 Varで使われていない2値化補正のタブを消す試み

            FWorkImage = workImage;
            FMaskImage = maskImage;
            // The source chosen here is the one that Load converts to grey and binary and shows in
            // the picture boxes.
            FSrcImage = iImageBase.SelectImage(FWorkImage, FMaskImage);
            FExecTypes = type;
            FType = type.formType;

            // Both binary views fill the same area. Only one is visible at a time, which lets
            // ProcessKeyPreview swap them by visibility alone.
            ipbBinaryImage.Dock = DockStyle.Fill;
            ipbBinaryOriginal.Dock = DockStyle.Fill;
            ipbBinaryImage.Visible = true;
            ipbBinaryOriginal.Visible = false;

            switch (FType)
            {
                case iEnum.PictFormType.TEX:
                    {
                        tsbTool.Visible = false;
                        tsSep2.Visible = false;
                        tsSep3.Visible = false;
                        tslblGirdX.Visible = true;
                        tstbGridX.Visible = true;
                        tslblGridY.Visible = true;
                        tstbGridY.Visible = true;

                        // Grid cells are up to 32 pixels. The count is rounded up, with a minimum
                        // of 1. For example, a width of 100 gives 3 with remainder 4, so 4. A
                        // width of 0 gives 0, clamped to 1.
                        int w = FSrcImage.Width / 32;
                        if ((FSrcImage.Width % 32) > 0)
                        {
                            w++;
                        }
                        if (w < 1)
                        {
                            w = 1;
                        }
                        int h = FSrcImage.Height / 32;
                        if ((FSrcImage.Height % 32) > 0)
                        {
                            h++;
                        }
                        if (h < 1)
                        {
                            h = 1;
                        }

                        tstbGridX.Text = w.ToString();
                        tstbGridY.Text = h.ToString();

                        // Builds the texture vertices from the image size and the cell counts just
                        // written to the toolbar.
                        InitVertex(FSrcImage.Width, FSrcImage.Height, w, h);
                    }
                    break;
                // WARP and PS get a fixed 1024×768 dialog that cannot be resized or maximized.
                // Load sizes the warp map from the output box, so this fixed size limits that map.
                case iEnum.PictFormType.WARP:
                case iEnum.PictFormType.PS:
                    {
                        tsbTool.Visible = false;
                        tsSep1.Visible = false;
                        tsSep2.Visible = false;
                        tsSep3.Visible = false; // Gridのボタンが無いのでセパレータも無し

                        this.Size = new Size(1024, 768); // ファイルで決められてるサイズをいじっても変わらない？
                        this.FormBorderStyle = FormBorderStyle.FixedDialog; // 枠をフィックス
                        this.MaximizeBox = false; // 拡大無効
                    }
                    break;
                default:
                    {
                        tsSep2.Visible = false; // Gridのボタンが無いのでセパレータも無し
                        tsSep3.Visible = false; // 但しここはツールボタンをオフにすれば必要ない
                    }
                    break;
            }
        }

        /// <summary>
        /// Takes the source image directly rather than selecting it, and always uses the fixed
        /// 1024×768 dialog frame, whatever the type.
        /// </summary>
        public PictForm(iImage srcImage, iImage workImage, iImage maskImage, List<Point> point, iPictExecTypes type)
        {
            InitializeComponent();
            tbcMain.Controls.Remove(tbpBinary); // 2011/05/22 Varで使われていない2値化補正のタブを消す試み

            FWorkImage = workImage;
            FMaskImage = maskImage;
            FSrcImage = srcImage;
            FExecTypes = type;
            FType = type.formType;

            this.Size = new Size(1024, 768); // ファイルで決められてるサイズをいじっても変わらない？
            this.FormBorderStyle = FormBorderStyle.FixedDialog; // 枠をフィックス
            this.MaximizeBox = false; // 拡大無効

            // The caller supplies this point list. It is used only for the SWARP type in Load to
            // build the vertices.
            mySWarpPointList = point;
        }

        /// <summary>
        /// Sets the zoom first, then the window layout, child forms, title, derived images and
        /// type-specific data. It ends with tool-box initialisation and a switch to tab 1.
        /// </summary>
        private void PictForm_Load(object sender, EventArgs e)
        {
            Form2WindowState state = GetWindowState(FType);
            // Selecting an item changes the combo box text, which StringCheckScale then parses.
            // The same scale or Fit mode goes to all four picture boxes so they stay in step.
            tscbScale.SelectedIndex = 9;
            double scale;
            if (StringCheckScale(out scale) == true)
            {
                ipbInputImage.ImageScale = scale;
                ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                ipbBinaryImage.ImageScale = scale;
                ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                ipbBinaryOriginal.ImageScale = scale;
                ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Normal;
                ipbOutputImage.ImageScale = scale;
                ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
            }
            else if (tscbScale.Text.CompareTo("Fit") == 0)
            {
                ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Fit;
                ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
            }

            // A zero size means GetWindowState found no saved ten-field string, so the layout is
            // computed rather than restored.
            if ((state.FWindowSize.Width == 0) && (state.FWindowSize.Height == 0))
            {
                FBinaryForm = new iPictExecFormBinary(this, FType);
                // The binary form and the tool box take their own width but the main form's
                // height, so they line up beside it.
                FBinaryForm.Size = new Size(FBinaryForm.Width, base.Size.Height);
                FBinaryForm.ShowInTaskbar = false;
                ChildAdd(FBinaryForm);

                // LS1/LS2 get the lens tool box, RC/PL the polar one, SC/CS the circle one,
                // SSO/SSI the square one, ESA/ESM the single fisheye one and EM the multi fisheye
                // one. Other types get the base tool box.
                switch (FType)
                {
                    case iEnum.PictFormType.LS1:
                        FToolForm = new PictFormLensToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.LS2:
                        FToolForm = new PictFormLensToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.RC:
                        FToolForm = new PictFormPolarToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.PL:
                        FToolForm = new PictFormPolarToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.SC:  //追加11/09/28
                        FToolForm = new PictFormCircleToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.CS: //追加11/09/28
                        FToolForm = new PictFormCircleToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.SSO:  //追加11/10/01
                        FToolForm = new PictFormSquareToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.SSI: //追加11/10/01
                        FToolForm = new PictFormSquareToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.ESA:  //追加11/10/02
                        FToolForm = new PictFormFisheyeSingleToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.ESM: //追加11/10/02
                        FToolForm = new PictFormFisheyeSingleToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.EM:  //追加11/10/05
                        FToolForm = new PictFormFisheyeMultiToolBox(this, FType);
                        break;
                    default:
                        FToolForm = new PictFormToolBoxBase(this, FType);
                        break;
                }
                FToolForm.Size = new Size(FToolForm.Width, base.Size.Height);
                FToolForm.ShowInTaskbar = false;
                ChildAdd(FToolForm);

                Rectangle screenWindowsRect = Screen.PrimaryScreen.Bounds;
                // Centres the main form and binary form as one block on the primary screen. For
                // example, screen width 1920, form 1024 and binary 200 give 960 − 612 = 348.
                // Negative results are clamped to 0.
                Point pt = new Point(screenWindowsRect.Width / 2 - (base.Width + FBinaryForm.Width) / 2, screenWindowsRect.Height / 2 - base.Height / 2);
                int x1 = pt.X;
                int y1 = pt.Y;
                if (pt.Y < 0)
                {
                    y1 = 0;
                }
                if (pt.X < 0)
                {
                    x1 = 0;
                }

                int x2 = x1 + base.Width;
                int y2 = y1;
                // The tool windows sit just right of the main form at the same top. If that left
                // edge would reach or pass the screen width, they go to x = 0 instead.
                if ((x1 + base.Width) >= screenWindowsRect.Width)
                {
                    x2 = 0;
                }

                base.Location = new Point(x1, y1);
                FToolForm.Location = new Point(x2, y2);
                FBinaryForm.Location = new Point(x2, y2);

                tsbTool.Checked = state.FToolChecked;
            }
            else
            {
                // Restore path: the binary form and tool box both take the saved tool size and,
                // below, the same saved position, so they overlay each other.
                FBinaryForm = new iPictExecFormBinary(this, FType);
                FBinaryForm.Size = state.FToolSize;
                FBinaryForm.ShowInTaskbar = false;
                ChildAdd(FBinaryForm);

                switch (FType)
                {
                    case iEnum.PictFormType.LS1:
                        FToolForm = new PictFormLensToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.LS2:
                        FToolForm = new PictFormLensToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.RC:
                        FToolForm = new PictFormPolarToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.PL:
                        FToolForm = new PictFormPolarToolBox(this, FType);
                        break;
                     case iEnum.PictFormType.SC:  //追加11/09/28
                        FToolForm = new PictFormCircleToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.CS: //追加11/09/28
                        FToolForm = new PictFormCircleToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.SSO:  //追加11/10/01
                        FToolForm = new PictFormSquareToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.SSI: //追加11/10/01
                        FToolForm = new PictFormSquareToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.ESA: //追加11/10/02
                        FToolForm = new PictFormFisheyeSingleToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.ESM: //追加11/10/02
                        FToolForm = new PictFormFisheyeSingleToolBox(this, FType);
                        break;
                    case iEnum.PictFormType.EM:  //追加11/10/05
                        FToolForm = new PictFormFisheyeMultiToolBox(this, FType);
                        break;
                    default:
                        FToolForm = new PictFormToolBoxBase(this, FType);
                        break;
                }
                FToolForm.Size = state.FToolSize;
                FToolForm.ShowInTaskbar = false;
                ChildAdd(FToolForm);

                Rectangle screenWindowsRect = Screen.PrimaryScreen.Bounds;
                // A saved position is reset to 0 only when the window would lie wholly off the
                // primary screen. For example, with a width of 800, X = -900 resets but X = -700
                // stays.
                if (state.FWindowPosition.X < -state.FWindowSize.Width || state.FWindowPosition.X > screenWindowsRect.Width)
                {
                    state.FWindowPosition.X = 0;
                }
                if (state.FWindowPosition.Y < -state.FWindowSize.Height || state.FWindowPosition.Y > screenWindowsRect.Height)
                {
                    state.FWindowPosition.Y = 0;
                }
                base.Location = state.FWindowPosition;
                base.Size = state.FWindowSize;
                if (state.FToolPosition.X < -state.FToolSize.Width || state.FToolPosition.X > screenWindowsRect.Width)
                {
                    state.FToolPosition.X = 0;
                }
                if (state.FToolPosition.Y < -state.FToolSize.Height || state.FToolPosition.Y > screenWindowsRect.Height)
                {
                    state.FToolPosition.Y = 0;
                }
                FToolForm.Location = state.FToolPosition;
                FBinaryForm.Location = state.FToolPosition;

                // When maximized, the saved bounds are copied into the restore fields, so closing
                // without un-maximizing still writes these bounds rather than the maximized ones.
                if (state.FWindowMode == 1)
                {
                    base.WindowState = FormWindowState.Maximized;
                    FRestoreFormWindowPosition = state.FWindowPosition;
                    FRestoreFormWindowSize = state.FWindowSize;
                }
                else
                {
                    base.WindowState = FormWindowState.Normal;
                }

                tsbTool.Checked = state.FToolChecked;
            }

            switch (FType)
            {
                case iEnum.PictFormType.WARP:
                    this.Text = "PictForm [Warp]";
                    break;
                case iEnum.PictFormType.PS:
                    this.Text = "PictForm [Parspective]";
                    break;
                case iEnum.PictFormType.TEX:
                    this.Text = "PictForm [Texture]";
                    break;
                case iEnum.PictFormType.LS1:
                    this.Text = "PictForm [Lens凸]";
                    break;
                case iEnum.PictFormType.LS2:
                    this.Text = "PictForm [Lens凹]";
                    break;
                case iEnum.PictFormType.RC:
                    this.Text = "PictForm [Polar]";
                    break;
                case iEnum.PictFormType.PL:
                    this.Text = "PictForm [Rectangle]";
                    break;
                case iEnum.PictFormType.SC:
                    this.Text = "PictForm [Circle]";
                    break;
                case iEnum.PictFormType.CS:
                    this.Text = "PictForm [Square]";
                    break;
                case iEnum.PictFormType.SSO:
                    this.Text = "PictForm [Square凸]";
                    break;
                case iEnum.PictFormType.SSI:
                    this.Text = "PictForm [Square凹]";
                    break;
                case iEnum.PictFormType.ESA:
                    this.Text = "PictForm [Cube(AUTO)]";
                    break;
                case iEnum.PictFormType.ESM:
                    this.Text = "PictForm [Cube(MANUAL)]";
                    break;
                case iEnum.PictFormType.EM:
                    this.Text = "PictForm [魚眼複合]";
                    break;
                default:
                    this.Text = "PictForm";
                    break;
            }

            // The grey image is derived from the source, and the automatic binary image from the
            // grey one. The destination starts as an iImage built from the source.
            FGrayImage = iImageUtils.Rgb2Gray(FSrcImage);
            FBinaryImage = iImageUtils.AutoBinary(FGrayImage);
            FDestImage = new iImage(FSrcImage);

            ipbInputImage.Image = FSrcImage.GetBitmap();
            // Both views share one Bitmap object, so the Shift peek in ProcessKeyPreview shows
            // exactly the input image.
            ipbBinaryOriginal.Image = ipbInputImage.Image;
            ipbOutputImage.Image = FSrcImage.GetBitmap();

            if ((FType == iEnum.PictFormType.LS1) || (FType == iEnum.PictFormType.LS2))
            {
                CreateDefalutLine();
            }
            else if ((FType == iEnum.PictFormType.WARP) || (FType == iEnum.PictFormType.PS))
            {
                // The map has two planes, each sized to the output picture box rather than the
                // image, with every entry starting at -1.
                int w = ipbOutputImage.Width;
                int h = ipbOutputImage.Height;
                FMapAdr = new double[2][][];
                for (int n = 0; n < 2; n++)
                {
                    FMapAdr[n] = new double[w][];
                    for (int i = 0; i < w; i++)
                    {
                        FMapAdr[n][i] = new double[h];
                        for (int j = 0; j < h; j++)
                        {
                            FMapAdr[n][i][j] = -1;
                        }
                    }
                }

                // Offset that centres the image in the output box. For example, a box 800 wide and
                // an image 600 wide give X = 100. EndFixed later crops at this offset.
                FPointDraw = new Point(ipbOutputImage.Width / 2 - FDestImage.Width / 2, ipbOutputImage.Height / 2 - FDestImage.Height / 2);
                WarpDataCreate();
            }
            else if (FType == iEnum.PictFormType.SWARP)
            {
                int w = ipbOutputImage.Width;
                int h = ipbOutputImage.Height;
                FMapAdr = new double[2][][];
                for (int n = 0; n < 2; n++)
                {
                    FMapAdr[n] = new double[w][];
                    for (int i = 0; i < w; i++)
                    {
                        FMapAdr[n][i] = new double[h];
                        for (int j = 0; j < h; j++)
                        {
                            FMapAdr[n][i][j] = -1;
                        }
                    }
                }

                // Same as the WARP/PS branch but centred on the source size. SWARP vertices are
                // then built from the caller's point list with the value 100.
                FPointDraw = new Point(ipbOutputImage.Width / 2 - FSrcImage.Width / 2, ipbOutputImage.Height / 2 - FSrcImage.Height / 2);
                WarpDataCreate();
                SWarpCreateVertex(mySWarpPointList, 100);
            }

            // The tool box is initialised only after the images and type data above exist.
            // Selecting tab 1 fires tbcMain_SelectedIndexChanged, which decides whether it is
            // shown.
            FToolForm.Initialize();
            tbcMain.SelectedIndex = 1;
            // Mono disables every other window once the modal loop starts, the tool box too: enable it again then
            BeginInvoke((MethodInvoker)delegate { FToolForm.Enabled = false; FToolForm.Enabled = true; });
        }

        /// <summary>
        /// Builds the ten-field layout string in the order GetWindowState parses: mode, x, y,
        /// width, height, tool x, tool y, tool width, tool height, tool checked.
        /// </summary>
        private void PictForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            string s = "";
            // window
            if (base.WindowState == FormWindowState.Maximized)
            {
                // Mode 1 stores the remembered restore bounds. Mode 0 stores the live bounds.
                s += "1,";
                s += FRestoreFormWindowPosition.X.ToString() + ",";
                s += FRestoreFormWindowPosition.Y.ToString() + ",";
                s += FRestoreFormWindowSize.Width.ToString() + ",";
                s += FRestoreFormWindowSize.Height.ToString() + ",";
            }
            else
            {
                s += "0,";
                s += base.Location.X.ToString() + ",";
                s += base.Location.Y.ToString() + ",";
                s += base.Size.Width.ToString() + ",";
                s += base.Size.Height.ToString() + ",";
            }
            // tool box
            s += FToolForm.Location.X.ToString() + ",";
            s += FToolForm.Location.Y.ToString() + ",";
            s += FToolForm.Size.Width.ToString() + ",";
            s += FToolForm.Size.Height.ToString() + ",";
            // Each field, including this last one, ends in a comma. The reader's
            // RemoveEmptyEntries drops the resulting empty tail, leaving exactly ten items.
            s += tsbTool.Checked ? "1," : "0,";

            if ((FType == iEnum.PictFormType.LS1) ||
                (FType == iEnum.PictFormType.LS2))
            {
                // Only LS1/LS2 store their layout, matching GetWindowState, which reads only for
                // those types. Save runs for every type.
                Settings.Default.WindowState_Form_LS = s;
            }
            Settings.Default.Save();
            e.Cancel = false;
            // FClose is set before the owned child forms are closed.
            FClose = true;
            FBinaryForm.Close();
            FToolForm.Close();
        }

        /// <summary>
        /// Tab 0 hides both child windows. Tab 1 shows the tool box, owned by this form. Any other
        /// tab shows the binary form. WARP, SWARP, PS and TEX never show either.
        /// </summary>
        private void tbcMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tbcMain.SelectedIndex)
            {
                case 0:
                    FToolForm.Hide();
                    FBinaryForm.Hide();
                    break;
                case 1:
                    if ((FType == iEnum.PictFormType.WARP) ||
                        (FType == iEnum.PictFormType.SWARP) ||
                        (FType == iEnum.PictFormType.PS) ||
                        (FType == iEnum.PictFormType.TEX))
                    {
                        FToolForm.Hide();
                        FBinaryForm.Hide();
                    }
                    else
                    {
                        FToolForm.Show(this);
                        FBinaryForm.Hide();
                    }
                    break;
                default:
                    if ((FType == iEnum.PictFormType.WARP) ||
                        (FType == iEnum.PictFormType.SWARP) ||
                        (FType == iEnum.PictFormType.PS) ||
                        (FType == iEnum.PictFormType.TEX))
                    {
                        FToolForm.Hide();
                        FBinaryForm.Hide();
                    }
                    else
                    {
                        FToolForm.Hide();
                        FBinaryForm.Show();
                    }
                    break;
            }
        }

        /// <summary>
        /// Passes the data number and value to the outline filter and keeps the image it returns as
        /// the new outline image.
        /// </summary>
        public void BinaryChange(iEnum.DataNo no, int value, int min, int max)
        {
            FOutlineImage = FOutlineFilter.DataChange((int)no, value);
        }

        /// <summary>
        /// Toggles the Tool button by hand. The tool box is shown or hidden only while tab 1 is
        /// selected, and is never shown for WARP, SWARP, PS or TEX.
        /// </summary>
        private void tsbTool_Click(object sender, EventArgs e)
        {
            tsbTool.Checked = !tsbTool.Checked;

            if (tsbTool.Checked)
            {
                if ((tbcMain.SelectedIndex == 1) &&
                    (FType != iEnum.PictFormType.WARP) &&
                    (FType != iEnum.PictFormType.SWARP) &&
                    (FType != iEnum.PictFormType.PS) &&
                    (FType != iEnum.PictFormType.TEX))
                {
                    FToolForm.Show(this);
                }
            }
            else
            {
                if (tbcMain.SelectedIndex == 1)
                {
                    FToolForm.Hide();
                }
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
        /// True after the parameterless EndFixed, and false after EndFixed(bool).
        /// </summary>
        public bool NewTab
        {
            get { return (FNewTab); }
        }

        /// <summary>
        /// Sets FNewTab to true, copies the result for the form type into the output box, and then
        /// closes the form.
        /// </summary>
        public void EndFixed()
        {
            FNewTab = true;
            switch (FType)
            {
                case iEnum.PictFormType.WARP:
                case iEnum.PictFormType.SWARP:
                case iEnum.PictFormType.PS:
                    {
                        if (FWarpBuffer != null)
                        {
                            // Crops the warp buffer at FPointDraw to the source size. This is the
                            // region where Load centred the image in the output box.
                            ipbOutputImage.Image = iImageUtils.BitmapCut(FWarpBuffer, FPointDraw.X, FPointDraw.Y, FSrcImage.Width, FSrcImage.Height);
                            DialogResult = DialogResult.OK;  // AcceptとほぼOKの違い
                        }
                        else
                        {
                            DialogResult = DialogResult.Cancel;  //--> pictform.DialogResult != DialogResult.OK的な
                        }
                    }
                    break;
                case iEnum.PictFormType.TEX:
                    {
                        if (FDestImage != null)
                        {
                            ipbOutputImage.Image = FDestImage.GetBitmap();
                            DialogResult = DialogResult.OK;  // AcceptとほぼOKの違い
                        }
                        else
                        {
                            DialogResult = DialogResult.Cancel;  //--> pictform.DialogResult != DialogResult.OK的な
                        }
                    }
                    break;
                case iEnum.PictFormType.LS1:
                case iEnum.PictFormType.LS2:
                case iEnum.PictFormType.PL:
                case iEnum.PictFormType.RC:
                case iEnum.PictFormType.SC:
                case iEnum.PictFormType.CS:
                case iEnum.PictFormType.SSO:
                case iEnum.PictFormType.SSI:
                case iEnum.PictFormType.ESA:
                case iEnum.PictFormType.ESM:
                case iEnum.PictFormType.EM:
                    {
                        if (FDestImage != null)
                        {
                            // Takes a centre crop of the destination, capped at 640 in each
                            // dimension. For example, 1000×500 gives 640×500 at (500−320, 250−250)
                            // = (180, 0).
                            Bitmap bmp = FDestImage.GetBitmap();
                            int w = bmp.Width;
                            int h = bmp.Height;
                            if (w > 640)
                            {
                                w = 640;
                            }
                            if (h > 640)
                            {
                                h = 640;
                            }
                            ipbOutputImage.Image = iImageUtils.BitmapCut(bmp, bmp.Width / 2 - w / 2, bmp.Height / 2 - h / 2, w, h);
                            DialogResult = DialogResult.OK;  // AcceptとほぼOKの違い
                        }
                        else
                        {
                            DialogResult = DialogResult.Cancel;  //--> pictform.DialogResult != DialogResult.OK的な
                        }
                    }
                    break;
                default:
                    {
                        if (ipbOutputImage.Image != null)
                        {
                            DialogResult = DialogResult.OK;  // AcceptとほぼOKの違い
                        }
                        else
                        {
                            DialogResult = DialogResult.Cancel;  //--> pictform.DialogResult != DialogResult.OK的な
                        }
                    }
                    break;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Sets FNewTab to false. Only when okcancel is true is the result cropped into the output
        /// box and DialogResult chosen. With false, it goes straight to Close.
        /// </summary>
        public void EndFixed(bool okcancel)
        {
            FNewTab = false;
            if (okcancel)
            {
                switch (FType)
                {
                    case iEnum.PictFormType.WARP:
                    case iEnum.PictFormType.SWARP:
                    case iEnum.PictFormType.PS:
                        {
                            if (FWarpBuffer != null)
                            {
                                ipbOutputImage.Image = iImageUtils.BitmapCut(FWarpBuffer, FPointDraw.X, FPointDraw.Y, FSrcImage.Width, FSrcImage.Height);
                                DialogResult = DialogResult.OK;  // AcceptとほぼOKの違い
                            }
                            else
                            {
                                DialogResult = DialogResult.Cancel;  //--> pictform.DialogResult != DialogResult.OK的な
                            }
                        }
                        break;
                    case iEnum.PictFormType.TEX:
                        {
                            if (FDestImage != null)
                            {
                                ipbOutputImage.Image = FDestImage.GetBitmap();
                                DialogResult = DialogResult.OK;  // AcceptとほぼOKの違い
                            }
                            else
                            {
                                DialogResult = DialogResult.Cancel;  //--> pictform.DialogResult != DialogResult.OK的な
                            }
                        }
                        break;
                    case iEnum.PictFormType.LS1:
                    case iEnum.PictFormType.LS2:
                    case iEnum.PictFormType.PL:
                    case iEnum.PictFormType.RC:
                    case iEnum.PictFormType.SC:
                    case iEnum.PictFormType.CS:
                    case iEnum.PictFormType.SSO:
                    case iEnum.PictFormType.SSI:
                    case iEnum.PictFormType.ESA:
                    case iEnum.PictFormType.ESM:
                    case iEnum.PictFormType.EM:
                        {
                            if (FDestImage != null)
                            {
                                Bitmap bmp = FDestImage.GetBitmap();
                                // Takes a centre crop of the destination at the source's size. For
                                // example, an 800×600 destination and a 640×480 source give a crop
                                // at (80, 60).
                                ipbOutputImage.Image = iImageUtils.BitmapCut(bmp, bmp.Width / 2 - FSrcImage.Width / 2,
                                    bmp.Height / 2 - FSrcImage.Height / 2, FSrcImage.Width, FSrcImage.Height);
                                DialogResult = DialogResult.OK;  // AcceptとほぼOKの違い
                            }
                            else
                            {
                                DialogResult = DialogResult.Cancel;  //--> pictform.DialogResult != DialogResult.OK的な
                            }
                        }
                        break;
                    default:
                        {
                            // Types not listed above succeed only if the output box already holds
                            // an image.
                            if (ipbOutputImage.Image != null)
                            {
                                DialogResult = DialogResult.OK;  // AcceptとほぼOKの違い
                            }
                            else
                            {
                                DialogResult = DialogResult.Cancel;  //--> pictform.DialogResult != DialogResult.OK的な
                            }
                        }
                        break;
                }
            }
            Close();
        }

        /// <summary>
        /// Tab 0 copies the input image and tab 1 a bitmap made from the destination image. Any
        /// other tab copies the binary image. The chosen image is then passed to the
        /// ClipboardCopy(Image) overload.
        /// </summary>
        public void ClipboardCopy()
        {
            iPictureBox ib = null;
            switch (tbcMain.SelectedIndex)
            {
                case 0:
                    ib = ipbInputImage;
                    break;
                case 1:
                    // A new picture box is created only to carry the destination bitmap, so the
                    // same overload call serves all tabs.
                    ib = new iPictureBox();
                    ib.Image = FDestImage.GetBitmap();
                    break;
                default:
                    ib = ipbBinaryImage;
                    break;
            }
            ClipboardCopy(ib.Image);
        }

        private void tsbCopy_Click(object sender, EventArgs e)
        {
            ClipboardCopy();
        }
    }
}
