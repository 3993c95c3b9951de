/*
 * Runs a dialog in which a region of an image is picked in one of the PictAreaType modes, and
 * OutputImage returns a copy of what is finally shown. Load restores a 26-field comma string of
 * window bounds, toggles and slider values from Settings, creates the tool, list and binary side
 * windows, and derives gray and automatic binary images from the source. FormClosing writes the
 * same fields back in the same order. Tab switches rebuild the labelled area data and redraw the
 * output. In the SP and QT modes two clicks run a flood-fill mask and then a shortest route inside
 * it.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using iFilter;
using briveZa.Properties;
using mibeVio;
using iUtility;
using static iUtility.iEnum;
using Color = System.Drawing.Color;
using Control = System.Windows.Forms.Control;

#endregion

namespace briveZa
{
    public class iPictExecArea : iUtility.iStickParentWindow
    {
        /// <summary>
        /// Holds one mode's saved layout and settings as parsed by GetWindowState. The initial
        /// values are what Load uses when no valid string is saved. A window size of 0 by 0 is read
        /// by Load as "nothing saved", which sends it to the centred first-run placement.
        /// </summary>
        private class AreaWindowState 
        {
            /// <summary>
            /// A value of 1 means the window was maximized when saved; any other value opens a
            /// normal window.
            /// </summary>
            public int FWindowMode = 0;
            public Point FWindowPosition = new Point(0, 0);
            public Size FWindowSize = new Size(0, 0);
            public Point FToolPosition = new Point(0, 0);
            public Size FToolSize = new Size(0, 0);
            public Point FListPosition = new Point(0, 0);
            public Size FListSize = new Size(0, 0);
            public bool FToolChecked = true;
            public bool FListChecked = true;
            public bool FGridChecked = true;
            public bool FCentChecked = true;
            /// <summary>
            /// The default binary range of 0 to 128 and the frequency defaults of 50 match the
            /// fixed values BinaryCompute uses for G_AT.
            /// </summary>
            public int FEraseRangeMin = 0;
            public int FEraseRangeMax = 255;
            public int FThresh = 0;
            public int FColor = 255;
            public int FFrequencyHigh = 50;
            public int FFrequencyMiddle = 50;
            public int FFrequencyLow = 50;
            public int FBinaryMin = 0;
            public int FBinaryMax = 128;
        }

        #region "ﾒﾝﾊﾞｰ"
        private const int WM_CLOSE = (0x10);
        /// <summary>
        /// The length of one diagonal step in trace, √2 to eight decimals; horizontal and vertical
        /// steps count 1.
        /// </summary>
        public const double ROOT2 = 1.41421356;
        #endregion

        #region "ﾒﾝﾊﾞｰ"
        public bool FBlack = true;
        #endregion

        #region "ｺﾝｽﾄﾗｸﾀ"

        /// <summary>
        /// Stores the images and mode only. The child windows and the gray and binary images are
        /// created later in Load, so nothing that runs before Load may use them.
        /// </summary>
        public iPictExecArea(iImage workImage, iImage maskImage, int[] radius, iPictExecTypes type)
        {
            InitializeComponent();
            // FRadius gets running sums of radius. The loop stops before the last slot, so that
            // slot keeps its zero: {2, 3, 4} gives {2, 5, 0}.
            this.FRadius = new int[radius.Length];
            for (int i = 0; i < this.FRadius.Length - 1; i++)
            {
                this.FRadius[i] = 0;
                for (int j = 0; j < i + 1; j++)
                {
                    this.FRadius[i] += radius[j];
                }
            }
            this.FWorkImage = workImage;
            this.FMaskImage = maskImage;
            // FSrcImage is chosen by iImageBase.SelectImage from the work and mask images. Every
            // later gray, binary, outline and area image is derived from it.
            this.FSrcImage = iImageBase.SelectImage(this.FWorkImage, this.FMaskImage);
            this.FExecTypes = type;
            this.FType = type.areaType;
            // Both binary-tab boxes fill the same tab and overlap. Only one is visible at a time,
            // and ProcessKeyPreview swaps them while Shift is held.
            this.ipbBinaryImage.Dock = DockStyle.Fill;
            this.ipbBinaryOriginal.Dock = DockStyle.Fill;
            this.ipbBinaryImage.Visible = true;
            this.ipbBinaryOriginal.Visible = false;
        }
        #endregion

        #region "ﾌﾟﾛﾊﾟﾃｨ"
        public iPictExecTypes ExecTypes
        {
            get
            {
                return this.FExecTypes;
            }
        }

        /// <summary>
        /// Builds a new Bitmap from the output box's current image. Later redraws of the box
        /// therefore do not change the image handed back.
        /// </summary>
        public iImage OutputImage
        {
            get
            {
                return new iImage(new Bitmap(this.ipbOutputImage.Image));
            }
        }

        #endregion

        #region "Win32"
        protected override void WndProc(ref Message m)
        {
            // The low four bits of wParam are used by the system and are masked off before the
            // command is compared.
            if (m.Msg == SYSCOMMAND)
            {
                int wParam = (m.WParam.ToInt32() & 0xFFF0);
                switch (wParam)
                {
                    // Minimize and maximize record the normal bounds first.
                    // Restore can then put them back and FormClosing can save them while
                    // maximized.
                    case MINIMIZE:
                        // A minimize from the maximized state keeps the bounds recorded at
                        // maximize time. Recording here would store the maximized bounds instead.
                        if (this.WindowState != FormWindowState.Maximized)
                        {
                            this.FRestoreAreaWindowPosition = this.Location;
                            this.FRestoreAreaWindowSize = this.Size;
                        }
                        break;
                    case MAXIMIZE:
                        this.FRestoreAreaWindowPosition = this.Location;
                        this.FRestoreAreaWindowSize = this.Size;
                        break;
                    // On restore, the default handling runs first. The recorded bounds
                    // are applied afterwards so that they win.
                    case RESTORE:
                        base.WndProc(ref m);  // WndProcメソッドを呼ぶ
                        this.Location = this.FRestoreAreaWindowPosition;
                        this.Size = this.FRestoreAreaWindowSize;
                        return;
                }
            }

            base.WndProc(ref m);
        }
        #endregion

        #region "使用しないキーメッセージ処理(二値化タブ上のShiftキー)"
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Index 2 is the binary tab when it exists. The message is passed to the base in every
            // case, so Shift is still handled normally.
            if (this.tbcMain.SelectedIndex == 2)
            {
                // On the binary tab, holding Shift shows the original image in place of the binary
                // one unless the binary form has Shift lock on.
                if ((int)m.WParam == (int)Keys.ShiftKey)
                {
                    if (!this.FBinaryForm.ShiftLock)
                    {
                        if (m.Msg == iWM.KEYDOWN)
                        {
                            this.ipbBinaryOriginal.Visible = true;
                            this.ipbBinaryImage.Visible = false;
                        }
                        else if (m.Msg == iWM.KEYUP)
                        {
                            this.ipbBinaryOriginal.Visible = false;
                            this.ipbBinaryImage.Visible = true;
                        }
                    }
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        #endregion

        #region "メンバー"
        /// <summary>
        /// Gates ListAdd, ListInsert and ListEdit: they do nothing unless the polygon tool or
        /// CreatePolygon set this flag. The arrow and fuzzy tools clear it.
        /// </summary>
        private bool FIsPolygon = true;
        private List<Point> FListPoints = new List<Point>();
        /// <summary>
        /// The route's start and end in image coordinates. Original, Gray and Binary draw the red
        /// dots from them, and Reset sets both to (-1, -1).
        /// </summary>
        private Point FStartPoint;
        private Point FEndPoint;

        /// <summary>
        /// The normal-state bounds, recorded by WndProc before minimize or maximize and by Load for
        /// a window saved as maximized. FormClosing saves these rather than the maximized bounds.
        /// </summary>
        private Point FRestoreAreaWindowPosition = new Point(0, 0);
        private Size FRestoreAreaWindowSize = new Size(0, 0);

        /// <summary>
        /// The flood-fill mask (255 inside the region) and the route image (255 on the route) for
        /// SP and QT. Original, Gray and Binary read both again when they redraw.
        /// </summary>
        private iImage FMaskRootingImage;
        private iImage FLineRootingImage;
        /// <summary>
        /// True after a first click has set the start and built the mask, until a second click
        /// yields a route. ThreshChange acts only while it is true.
        /// </summary>
        private bool FRootingClick = false;

        /// <summary>
        /// Set to 0 by a mouse press on the output in the FR modes. Set to 1 after a polygon is
        /// added, inserted, edited or loaded from history. While it is 0, SetLineSelectIndex passes
        /// through only -1.
        /// </summary>
        private int FPhase = 0;

        /// <summary>
        /// The side windows are created in Load and closed in FormClosing. Every method that uses
        /// them assumes Load has already run.
        /// </summary>
        private iPictExecAreaList FListForm = null;
        private iPictExecAreaList2 FListForm2 = null;
        private iPictExecAreaTool FToolForm = null;
        private iPictExecFormBinary FBinaryForm = null;
        private iEnum.PictAreaType FType = iEnum.PictAreaType.G_AT;
        /// <summary>
        /// Created only for G_AT and G_MA. BinaryChange and the G-mode branches of BinaryCompute
        /// call it, so those paths must stay limited to these modes.
        /// </summary>
        private iFilter.iFilterBase FOutlineFilter = null;
        private int[] FRadius = null;
        /// <summary>
        /// Labelled regions built from FSrcImage and FBinaryImage when the output tab is selected,
        /// except in the FR modes. DataChange, DataColors, AreaPull and the T-mode mouse press all
        /// read it.
        /// </summary>
        private iImageArea FArea = null;
        private iImage FSrcImage = null;
        private iImage FWorkImage = null;
        private iImage FMaskImage = null;
        /// <summary>
        /// FGrayImage is made once in Load. FBinaryImage starts as the automatic binary image and
        /// is replaced by BinaryCompute in T_MA, FR and the G modes. FBGImage is the background
        /// that redraws paint over.
        /// </summary>
        private iImage FGrayImage = null;
        private iImage FBinaryImage = null;
        private iImage FBinaryOutImage = null;
        private iImage FBGImage = null;
        private iImage FOutlineImage = null;
        private iPictExecTypes FExecTypes = null;
        /// <summary>
        /// Set when a scale choice clears the active control. The Leave event that follows then
        /// skips a second apply, and that Leave clears the flag again.
        /// </summary>
        private bool FScaleLeave = false;



        #endregion
        #region "Designerで設定されたｺﾝﾎﾟｰﾈﾝﾄ"
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton tsbOK;
        private System.Windows.Forms.ToolStripButton tsbCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbList;
        private System.Windows.Forms.ToolStripButton tsbGrid;
        private System.Windows.Forms.ToolStripButton tsbTool;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbCopy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbCentroid;
        private System.Windows.Forms.StatusStrip ssMain;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripComboBox tscbScale;
        private System.Windows.Forms.ToolStripProgressBar pbExec;
        private System.Windows.Forms.ToolStripStatusLabel lblParcent;
        public System.Windows.Forms.TabControl tbcMain;
        private System.Windows.Forms.TabPage tbpInput;
        private System.Windows.Forms.TabPage tbpOutput;
        private iPictureBox ipbOutputImage;
        private System.Windows.Forms.TabPage tbpBinary;
        public iPictureBox ipbBinaryImage;
        public iPictureBox ipbBinaryOriginal;
        private mibeVio.iPictureBox ipbInputImage;
        #endregion

        #region "リストビューデータ(lvListViewで選択されたデータ)"
        /// <summary>
        /// The last selection passed to DataColors. Grid, centroid and background changes redraw
        /// with it, and AreaPull copies its regions. It stays null until DataColors gets a
        /// collection.
        /// </summary>
        private System.Windows.Forms.ListView.SelectedListViewItemCollection FItemCollection;
        #endregion

        #region "外部から照会されるメソッド"
        /// <summary>
        /// Only clears the list button's check. It neither hides nor closes any list window.
        /// </summary>
        public void ListClose()
        {
            this.tsbList.Checked = false;
        }
        #endregion
        private System.Windows.Forms.MenuStrip menuMainStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmenuEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmenuCopy;

        #region "ウインドウ状態の取得"
        /// <summary>
        /// Reads the saved string for this mode and splits it on commas. Only a string of exactly
        /// 26 fields is parsed. The order matches FormClosing: mode, window x, y, width and height,
        /// four tool values, four list values, four toggles as 0 or 1, four tool settings and five
        /// binary settings. A mode outside the switch, or a string with another field count, leaves
        /// every default in place. A non-numeric field makes int.Parse throw.
        /// </summary>
        private AreaWindowState GetWindowState(iEnum.PictAreaType type)
        {
            string str = "";
            AreaWindowState state = new AreaWindowState();

            switch (type)
            {
                case iEnum.PictAreaType.G_AT:
                    str = Settings.Default.WindowState_Area_G_AT;
                    break;
                case iEnum.PictAreaType.G_MA:
                    str = Settings.Default.WindowState_Area_G_MA;
                    break;
                case iEnum.PictAreaType.T_AT:
                    str = Settings.Default.WindowState_Area_T_AT;
                    break;
                case iEnum.PictAreaType.T_MA:
                    str = Settings.Default.WindowState_Area_T_MA;
                    break;
                case iEnum.PictAreaType.SP:
                    str = Settings.Default.WindowState_Area_SP;
                    break;
                case iEnum.PictAreaType.QT:
                    str = Settings.Default.WindowState_Area_QT;
                    break;
                case iEnum.PictAreaType.FR:
                    str = Settings.Default.WindowState_Area_FR;
                    break;
                case iEnum.PictAreaType.FR_G:
                    str = Settings.Default.WindowState_Area_FR_G;
                    break;
            }

            // Splitting an empty string yields one empty field, so the count test fails and the
            // defaults stay.
            string[] values = str.Split(new char[] { ',' });
            if (values.Length == 26)
            {
                state.FWindowMode = int.Parse(values[0]);
                state.FWindowPosition = new Point(int.Parse(values[1]), int.Parse(values[2]));
                state.FWindowSize = new Size(int.Parse(values[3]), int.Parse(values[4]));
                state.FToolPosition = new Point(int.Parse(values[5]), int.Parse(values[6]));
                state.FToolSize = new Size(int.Parse(values[7]), int.Parse(values[8]));
                state.FListPosition = new Point(int.Parse(values[9]), int.Parse(values[10]));
                state.FListSize = new Size(int.Parse(values[11]), int.Parse(values[12]));
                state.FToolChecked = int.Parse(values[13]) != 0;
                state.FListChecked = int.Parse(values[14]) != 0;
                state.FGridChecked = int.Parse(values[15]) != 0;
                state.FCentChecked = int.Parse(values[16]) != 0;
                state.FEraseRangeMin = int.Parse(values[17]);
                state.FEraseRangeMax = int.Parse(values[18]);
                state.FThresh = int.Parse(values[19]);
                state.FColor = int.Parse(values[20]);
                state.FFrequencyHigh = int.Parse(values[21]);
                state.FFrequencyMiddle = int.Parse(values[22]);
                state.FFrequencyLow = int.Parse(values[23]);
                state.FBinaryMin = int.Parse(values[24]);
                state.FBinaryMax = int.Parse(values[25]);
            }

            return state;
        }
        #endregion

        #region "拡縮率の文字列チェック"
        /// <summary>
        /// Reads the scale box as a percentage and returns it as a factor clamped to 1%–2400%. For
        /// example, "150%" gives 1.5, "3000" becomes "2400%" and 24, and "0.5" becomes "1%" and
        /// 0.01. It returns false for text without a digit, so callers then test for "Fit".
        /// </summary>
        private bool StringCheckScale(out double scale)
        {
            string text = this.tscbScale.Text;
            text = text.Replace("%", "");

            // The text needs at least one digit anywhere. "Fit" and an empty box fail here without
            // the box being cleared.
            Match match = Regex.Match(text, "[0-9]");
            if (!match.Success)
            {
                scale = 0;
                return false;
            }

            double value;
            // NumberStyles.Any with a null provider parses with the current culture, so signs,
            // separators and the like are accepted by its rules.
            if (double.TryParse(text, NumberStyles.Any, null, out value))
            {
                scale = value;
                // The sign is dropped and the value clamped, so "-150" is shown as "150%" and
                // returns 1.5.
                scale = Math.Abs(scale);
                if (scale > 2400)
                {
                    scale = 2400;
                }
                else if (scale < 1)
                {
                    scale = 1;
                }
                this.tscbScale.Text = scale.ToString() + "%";
                scale = scale / 100;
                return true;
            }

            scale = 0;
            // Text that has a digit but does not parse, such as "1a", clears the box and returns
            // false.
            this.tscbScale.Text = "";
            return false;
        }
        #endregion

        #region "Loadイベント時に呼び出される処理"
        /// <summary>
        /// フォーム起動時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iPictExecArea_Load(object sender, EventArgs e)
        {
            // The saved state is read first but applied only after the side windows exist, since
            // most of its values land on them.
            AreaWindowState state = this.GetWindowState(this.FType);

            // Index 9 is "100%" in the designer's list, so each window opens at full size unless
            // another scale is chosen.
            this.tscbScale.SelectedIndex = 9;

            double real;
            if (StringCheckScale(out real))
            {
                this.ipbInputImage.ImageScale = real;
                this.ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                this.ipbBinaryImage.ImageScale = real;
                this.ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                this.ipbBinaryOriginal.ImageScale = real;
                this.ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Normal;
                this.ipbOutputImage.ImageScale = real;
                this.ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
            }
            else
            {
                if (this.tscbScale.Text.CompareTo("Fit") == 0)
                {
                    this.ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    this.ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    this.ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    this.ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                }
            }

            // First-run layout. The main window plus the binary window's width, and the main
            // window plus the list's height, are centred on the primary screen. Tool and binary
            // windows go to the right of the main window and the list windows below it.
            if (state.FWindowSize.Width == 0 && state.FWindowSize.Height == 0)
            {
                this.FListForm = new iPictExecAreaList(this, this.FType);
                this.FListForm.Size = new Size(this.Size.Width, this.FListForm.Height);
                this.FListForm.ShowInTaskbar = false;
                this.ChildAdd(this.FListForm);

                this.FListForm2 = new iPictExecAreaList2(this, this.FType);
                this.FListForm2.Size = new Size(this.Size.Width, this.FListForm2.Height);
                this.FListForm2.ShowInTaskbar = false;
                this.ChildAdd(this.FListForm2);

                this.FBinaryForm = new iPictExecFormBinary(this, this.FType);
                this.FBinaryForm.Size = new Size(this.FBinaryForm.Width, this.Size.Height);
                this.FBinaryForm.ShowInTaskbar = false;
                this.ChildAdd(this.FBinaryForm);

                this.FToolForm = new iPictExecAreaTool(this, this.FType);
                this.FToolForm.Size = new Size(this.FToolForm.Width, this.Size.Height);
                this.FToolForm.ShowInTaskbar = false;
                this.ChildAdd(this.FToolForm);

                //ﾒｲﾝｳｨﾝﾄﾞｳとの位置関係の確定
                Rectangle winRect = Screen.PrimaryScreen.Bounds;
                // Example: a 1920 by 1080 screen, a main window of 800 by 700, a binary window 300
                // wide and a list 200 high give an anchor of (410, 90). The side windows then go
                // to x 1210 and the list to y 790.
                Point anchorPos = new Point(winRect.Width / 2 - (this.Width + FBinaryForm.Width) / 2, winRect.Height / 2 - (this.Height + FListForm.Height) / 2);

                int posX = anchorPos.X;
                int posY = anchorPos.Y;
                if (anchorPos.Y < 0)
                {
                    posY = 0;
                }
                if (anchorPos.X < 0)
                {
                    posX = 0;
                }
                int x1 = posX + this.Width;
                int y1 = posY;
                int x2 = posX;
                int y2 = posY + this.Height;
                // A side window that would start past the screen edge falls back to coordinate 0
                // on that axis instead.
                if (posX + this.Width >= winRect.Width)
                {
                    x1 = 0;
                }
                if (posY + this.Height >= winRect.Height)
                {
                    y2 = 0;
                }

                this.Location = new Point(posX, posY);
                this.FListForm.Location = new Point(x2, y2);
                this.FListForm2.Location = new Point(x2, y2);
                this.FToolForm.Location = new Point(x1, y1);
                this.FBinaryForm.Location = new Point(x1, y1);

                this.tsbTool.Checked = state.FToolChecked;
                this.tsbList.Checked = state.FListChecked;
                this.tsbGrid.Checked = state.FGridChecked;
                this.tsbCentroid.Checked = state.FCentChecked;
                // The G modes hide the list button later in Load, so their list starts unchecked
                // whatever was saved.
                if (FType == iEnum.PictAreaType.G_AT || FType == iEnum.PictAreaType.G_MA)
                {
                    this.tsbList.Checked = false;
                }
            }
            else
            {
                // Saved layout. The binary window shares the tool window's size and place, and
                // both list windows share the list's, because only one of each pair is shown at a
                // time.
                this.FListForm = new iPictExecAreaList(this, this.FType);
                this.FListForm.Size = state.FListSize;
                this.FListForm.ShowInTaskbar = false;
                this.ChildAdd(this.FListForm);

                this.FListForm2 = new iPictExecAreaList2(this, this.FType);
                this.FListForm2.Size = state.FListSize;
                this.FListForm2.ShowInTaskbar = false;
                this.ChildAdd(this.FListForm2);

                this.FBinaryForm = new iPictExecFormBinary(this, this.FType);
                this.FBinaryForm.Size = state.FToolSize;
                this.FBinaryForm.ShowInTaskbar = false;
                this.ChildAdd(this.FBinaryForm);

                this.FToolForm = new iPictExecAreaTool(this, this.FType);
                this.FToolForm.Size = state.FToolSize;
                this.FToolForm.ShowInTaskbar = false;
                this.ChildAdd(this.FToolForm);

                // A saved position more than one window width off the left or past the right
                // screen edge is reset to 0. For example, with width 800, x −900 becomes 0 and x
                // −700 is kept. The same test applies to y and to each side window.
                if (state.FWindowPosition.X < -(state.FWindowSize.Width) || state.FWindowPosition.X > Screen.PrimaryScreen.Bounds.Width)
                {
                    state.FWindowPosition.X = 0;
                }
                if (state.FWindowPosition.Y < -(state.FWindowSize.Height) || state.FWindowPosition.Y > Screen.PrimaryScreen.Bounds.Height)
                {
                    state.FWindowPosition.Y = 0;
                }
                Location = state.FWindowPosition;
                Size = state.FWindowSize;

                if (state.FListPosition.X < -(state.FListSize.Width) || state.FListPosition.X > Screen.PrimaryScreen.Bounds.Width)
                {
                    state.FListPosition.X = 0;
                }
                if (state.FListPosition.Y < -(state.FListSize.Height) || state.FListPosition.Y > Screen.PrimaryScreen.Bounds.Height)
                {
                    state.FListPosition.Y = 0;
                }
                this.FListForm.Location = state.FListPosition;
                this.FListForm2.Location = state.FListPosition;

                if (state.FToolPosition.X < -(state.FToolSize.Width) || state.FToolPosition.X > Screen.PrimaryScreen.Bounds.Width)
                {
                    state.FToolPosition.X = 0;
                }
                if (state.FToolPosition.Y < -(state.FToolSize.Height) || state.FToolPosition.Y > Screen.PrimaryScreen.Bounds.Height)
                {
                    state.FToolPosition.Y = 0;
                }
                this.FToolForm.Location = state.FToolPosition;
                this.FBinaryForm.Location = state.FToolPosition;

                // A window saved as maximized gets its saved bounds as restore bounds, so
                // un-maximizing returns to them.
                if (state.FWindowMode == 1)
                {
                    WindowState = FormWindowState.Maximized;
                    FRestoreAreaWindowPosition = state.FWindowPosition;
                    FRestoreAreaWindowSize = state.FWindowSize;
                }
                else
                {
                    WindowState = FormWindowState.Normal;
                }

                this.tsbTool.Checked = state.FToolChecked;
                this.tsbList.Checked = state.FListChecked;
                this.tsbGrid.Checked = state.FGridChecked;
                this.tsbCentroid.Checked = state.FCentChecked;
            }
            // The saved slider values must reach the tool and binary windows before DataChange and
            // BinaryCompute read them back below.
            this.FToolForm.SetStates(state.FEraseRangeMin, state.FEraseRangeMax, state.FThresh, state.FColor);
            this.FBinaryForm.SetStates(state.FFrequencyHigh, state.FFrequencyMiddle, state.FFrequencyLow, state.FBinaryMin, state.FBinaryMax);

            switch (this.FType)
            {
                case iEnum.PictAreaType.G_AT:
                    this.Text = "PictArea [RGB - G_Auto]";
                    break;
                case iEnum.PictAreaType.G_MA:
                    this.Text = "PictArea [RGB - G_Manual]";
                    break;
                case iEnum.PictAreaType.T_AT:
                    this.Text = "PictArea [RGB - T_Auto]";
                    break;
                case iEnum.PictAreaType.T_MA:
                    this.Text = "PictArea [RGB - T_Manual]";
                    break;
                case iEnum.PictAreaType.SP:
                    this.Text = "PictArea [RGB - Speedy]";
                    break;
                case iEnum.PictAreaType.QT:
                    this.Text = "PictArea [RGB - Quality]";
                    break;
                case iEnum.PictAreaType.FR:
                    this.Text = "PictArea [RGB - Free]";
                    break;
                case iEnum.PictAreaType.FR_G:
                    this.Text = "PictArea [RGB - FreeGray]";
                    break;
                default:
                    this.Text = "PictArea";
                    break;
            }

            // The automatic binary image is taken from the gray image, so the gray image must be
            // made first.
            this.FGrayImage = iImageUtils.Rgb2Gray(this.FSrcImage);
            this.FBinaryImage = iImageUtils.AutoBinary(this.FGrayImage);

            // T modes show list, centre and centroid buttons; SP, QT and FR modes show only the
            // list; the G modes show none of them.
            if (FType == PictAreaType.T_MA || FType == PictAreaType.T_AT)
            {
                this.tsbList.Visible = true;
                this.tsbGrid.Visible = true;
                this.tsbCentroid.Visible = true;
                this.toolStripSeparator1.Visible = true;
            }
            else if (FType == PictAreaType.SP || FType == PictAreaType.QT || FType == PictAreaType.FR || FType == PictAreaType.FR_G)
            {
                this.tsbList.Visible = true;
                this.tsbGrid.Visible = false;
                this.tsbCentroid.Visible = false;
                this.toolStripSeparator1.Visible = true;
            }
            else
            {
                this.tsbList.Visible = false;
                this.tsbGrid.Visible = false;
                this.tsbCentroid.Visible = false;
                this.toolStripSeparator1.Visible = false;
            }

            // The G modes build an averaging outline filter from the source with the running
            // radius sums. The ratios are 0.12, 0.08, 0.04 and 0.04. Bands 0 to 2 are set from the
            // saved frequencies, and channel 0 of the filtered image becomes FOutlineImage, which
            // BinaryCompute thresholds.
            if (FType == PictAreaType.G_MA || FType == PictAreaType.G_AT)
            {
                this.FOutlineFilter = new iFilterAverage(ImageType.Rgb, InterfaceType.Type1);
                int[] method = { 0, 0, 0, 50, 50, 50, 50, 100, 100, 100 };
                float v = 0.04f;
                float[] ratio = { 3f * v, 2f * v, 1f * v, 1f * v };
                float offset = 4;
                this.FOutlineFilter.Create(this.FSrcImage, method, this.FRadius, ratio, offset);
                this.FOutlineImage = this.FOutlineFilter.DataChange(0, state.FFrequencyHigh);
                this.FOutlineImage = this.FOutlineFilter.DataChange(1, state.FFrequencyMiddle);
                this.FOutlineImage = this.FOutlineFilter.DataChange(2, state.FFrequencyLow);
                this.FOutlineImage = this.FOutlineFilter.GetImage().GetOneColorImage(0);
            }
            else if (FType == PictAreaType.SP || FType == PictAreaType.QT)
            {
                // SP and QT have no binary tab. Index 2 never exists for them, so the index 2
                // branches elsewhere do not run.
                tbcMain.Controls.Remove(tbpBinary);
            }
            else if (FType == PictAreaType.FR || FType == PictAreaType.FR_G)
            {
                this.ipbOutputImage.SelectType = SelectType.Fuzzy;
            }

            // The background starts as a clone of the source. Reset and Original later assign the
            // source itself.
            this.FBGImage = this.FSrcImage.Clone();
            this.ipbInputImage.Image = this.FSrcImage.GetBitmap();
            // The binary tab's original view shows the same Bitmap object as the input box.
            this.ipbBinaryOriginal.Image = this.ipbInputImage.Image;
            this.ipbOutputImage.Image = this.FBGImage.GetBitmap();

            // Runs before the tab switch below, so that FBinaryImage already reflects the saved
            // binary range when FArea is built from it.
            this.BinaryCompute(this.FBinaryForm.GetBinaryMin(), this.FBinaryForm.GetBinaryMax());

            // Switching from the designer's tab 0 raises tbcMain_SelectedIndexChanged, which
            // builds FArea and draws the first output.
            tbcMain.SelectedIndex = 1;
            if (this.tsbList.Checked)
            {
                if (FType == PictAreaType.FR || FType == PictAreaType.FR_G)
                {
                    this.FListForm2.Show(this);
                }
                else
                {
                    this.FListForm.Show(this);
                }
            }
            // Mono disables every other window once the modal loop starts, the tool and list windows too: enable them again then
            BeginInvoke((MethodInvoker)delegate { foreach (Form f in OwnedForms) { f.Enabled = false; f.Enabled = true; } });
        }
        #endregion

        #region "Closingイベント時に呼び出される処理"
        /// <summary>
        /// ウインドウを閉じる前に起動する
        /// 保存先は全て初期値取得のﾌﾟﾛﾊﾟﾃｨに設定される
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Closingのcancelがﾌﾟﾛﾊﾟﾃｨとして格納されいる</param>
        private void iPictExecArea_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Builds the 26-field string in GetWindowState's order. A change to either method must
            // keep the field count and order matching, or the saved string is ignored on the next
            // load.
            string str = "";

            // A maximized window saves its restore bounds with mode 1, so the next Load can both
            // maximize and keep the normal bounds.
            if (WindowState == FormWindowState.Maximized)
            {
                str += "1,";
                str += FRestoreAreaWindowPosition.X.ToString() + ",";
                str += FRestoreAreaWindowPosition.Y.ToString() + ",";
                str += FRestoreAreaWindowSize.Width.ToString() + ",";
                str += FRestoreAreaWindowSize.Height.ToString() + ",";
            }
            else
            {
                str += "0,";
                str += Location.X.ToString() + ",";
                str += Location.Y.ToString() + ",";
                str += Size.Width.ToString() + ",";
                str += Size.Height.ToString() + ",";
            }
            str += FToolForm.Location.X.ToString() + ",";
            str += FToolForm.Location.Y.ToString() + ",";
            str += FToolForm.Size.Width.ToString() + ",";
            str += FToolForm.Size.Height.ToString() + ",";
            // The FR modes save the bounds of the second list window, the one they show. Other
            // modes save the first.
            if (FType == iEnum.PictAreaType.FR || FType == iEnum.PictAreaType.FR_G)
            {
                str += FListForm2.Location.X.ToString() + ",";
                str += FListForm2.Location.Y.ToString() + ",";
                str += FListForm2.Size.Width.ToString() + ",";
                str += FListForm2.Size.Height.ToString() + ",";
            }
            else
            {
                str += FListForm.Location.X.ToString() + ",";
                str += FListForm.Location.Y.ToString() + ",";
                str += FListForm.Size.Width.ToString() + ",";
                str += FListForm.Size.Height.ToString() + ",";
            }
            str += (this.tsbTool.Checked ? "1," : "0,");
            str += (this.tsbList.Checked ? "1," : "0,");
            str += (this.tsbGrid.Checked ? "1," : "0,");
            str += (this.tsbCentroid.Checked ? "1," : "0,");
            str += FToolForm.EraseMin.ToString() + ",";
            str += FToolForm.EraseMax.ToString() + ",";
            str += FToolForm.Thresh.ToString() + ",";
            str += FToolForm.AreaColor.ToString() + ",";
            str += FBinaryForm.FrequencyHigh.ToString() + ",";
            str += FBinaryForm.FrequencyMiddle.ToString() + ",";
            str += FBinaryForm.FrequencyLow.ToString() + ",";
            str += FBinaryForm.BinaryMin.ToString() + ",";
            str += FBinaryForm.BinaryMax.ToString();

            // Only the listed modes have a settings slot; other modes build the string but store
            // nothing.
            switch (FType)
            {
                case iEnum.PictAreaType.G_AT:
                    Settings.Default.WindowState_Area_G_AT = str;
                    break;
                case iEnum.PictAreaType.G_MA:
                    Settings.Default.WindowState_Area_G_MA = str;
                    break;
                case iEnum.PictAreaType.T_AT:
                    Settings.Default.WindowState_Area_T_AT = str;
                    break;
                case iEnum.PictAreaType.T_MA:
                    Settings.Default.WindowState_Area_T_MA = str;
                    break;
                case iEnum.PictAreaType.SP:
                    Settings.Default.WindowState_Area_SP = str;
                    break;
                case iEnum.PictAreaType.QT:
                    Settings.Default.WindowState_Area_QT = str;
                    break;
                case iEnum.PictAreaType.FR:
                    Settings.Default.WindowState_Area_FR = str;
                    break;
                case iEnum.PictAreaType.FR_G:
                    Settings.Default.WindowState_Area_FR_G = str;
                    break;
            }

            //変更した設定値を保存
            Settings.Default.Save();

            e.Cancel = false;
            //closingのｷｬﾝｾﾙが効いてる時のﾙｰﾌﾟ防止
            FClose = true;

            // The side windows are closed only after their bounds and values have been read into
            // the string above.
            FListForm.Close();
            FListForm2.Close();
            FBinaryForm.Close();
            FToolForm.Close();
        }

        #endregion

        #region "タブページ切り替えイベント時に呼び出される処理"
        /// <summary>
        /// Tab 0 shows the input only, so both side windows are hidden. Tab 1 rebuilds the region
        /// data for the mode and redraws. Any other index is the binary tab.
        /// </summary>
        private void tbcMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tbcMain.SelectedIndex == 0)
            {
                this.FToolForm.Hide();
                this.FBinaryForm.Hide();
            }
            else if (this.tbcMain.SelectedIndex == 1)
            {
                if (FType == PictAreaType.G_MA || FType == PictAreaType.G_AT)
                {
                    // The G modes rebuild the regions from the current binary image and repaint
                    // through DataChange with the tool window's erase range, threshold and colour.
                    this.FArea = new iImageArea(this.FSrcImage, this.FBinaryImage);
                    DataChange(FToolForm.EraseMin, FToolForm.EraseMax, FToolForm.Thresh, FToolForm.AreaColor);
                }
                else if (FType == PictAreaType.T_AT || FType == PictAreaType.T_MA)
                {
                    this.FArea = new iImageArea(this.FSrcImage, this.FBinaryImage);
                    // The T modes also build the property list and hand it to the list window, so
                    // list numbers and FArea agree.
                    this.FArea.CreateList();
                    this.FListForm.SetDataArea(this.FArea.FPropertyList);
                    DataChange(FToolForm.EraseMin, FToolForm.EraseMax, FToolForm.Thresh, FToolForm.AreaColor);
                }
                else if (FType == PictAreaType.FR)
                {
                    // The FR modes pass no FArea. The picture box gets the binary image for FR and
                    // the gray image for FR_G.
                    this.ipbOutputImage.SetBinaryImage(FBinaryImage);
                }
                else if (FType == PictAreaType.FR_G)
                {
                    this.ipbOutputImage.SetBinaryImage(FGrayImage);
                }
                else
                {
                    this.FArea = new iImageArea(this.FSrcImage, this.FBinaryImage);
                }

                // The tool window takes the binary window's place and size before showing, so the
                // two windows alternate in one spot on screen.
                if (this.tsbTool.Checked)
                {
                    this.FBinaryForm.Hide();
                    this.FToolForm.Location = new Point(this.FBinaryForm.Location.X, this.FBinaryForm.Location.Y);
                    this.FToolForm.Size = new Size(this.FBinaryForm.Size.Width, this.FBinaryForm.Size.Height);
                    this.FToolForm.Show(this);
                }
            }
            else
            {
                // Entering the binary tab recomputes the binary image from the binary window's
                // current range.
                this.BinaryCompute(this.FBinaryForm.GetBinaryMin(), this.FBinaryForm.GetBinaryMax());

                this.FToolForm.Hide();
                // Only the manual modes and FR show the binary window; the automatic modes keep it
                // hidden.
                if (FType == iEnum.PictAreaType.G_MA || FType == iEnum.PictAreaType.T_MA || FType == iEnum.PictAreaType.FR)
                {
                    if (this.tsbTool.Checked)
                    {
                        this.FBinaryForm.Location = new Point(this.FToolForm.Location.X, this.FToolForm.Location.Y);
                        this.FBinaryForm.Size = new Size(this.FToolForm.Size.Width, this.FToolForm.Size.Height);
                        this.FBinaryForm.Show(this);
                    }
                }
                else
                {
                    this.FBinaryForm.Hide();
                }
            }
        }

        /// <summary>
        /// Called when one outline frequency band changes. It updates that band in the G-mode
        /// filter and re-thresholds with the given range.
        /// </summary>
        public void BinaryChange(iEnum.DataNo no, int value, int min, int max)
        {
            this.FOutlineImage = this.FOutlineFilter.DataChange((int)no, value);
            BinaryCompute(min, max);
        }

        #endregion


        #region "ツールボタン押下イベント時に呼び出される処理"
        /// <summary>
        /// Toggles the button, then shows or hides whichever side window belongs to the current
        /// tab. For the binary tab that window is shown only in G_MA, T_MA and FR.
        /// </summary>
        private void tsbTool_Click(object sender, EventArgs e)
        {
            this.tsbTool.Checked = !this.tsbTool.Checked;
            if (this.tsbTool.Checked)
            {
                if (this.tbcMain.SelectedIndex == 1)
                {
                    this.FToolForm.Show(this);
                }
                else if (this.tbcMain.SelectedIndex == 2)
                {
                    if (FType == PictAreaType.G_MA || FType == PictAreaType.T_MA || FType == iEnum.PictAreaType.FR)
                    {
                        this.FBinaryForm.Show(this);
                    }
                }
            }
            else
            {
                if (this.tbcMain.SelectedIndex == 1)
                {
                    this.FToolForm.Hide();
                }
                else if (this.tbcMain.SelectedIndex == 2)
                {
                    this.FBinaryForm.Hide();
                }
            }
        }
        #endregion

        #region "リストボタン押下イベント時に呼び出される処理"
        /// <summary>
        /// FR and FR_G use the second list window, and all other modes use the first.
        /// </summary>
        private void tsbList_Click(object sender, EventArgs e)
        {
            this.tsbList.Checked = !this.tsbList.Checked;
            if (this.tsbList.Checked)
            {
                if (FType == iEnum.PictAreaType.FR || FType == iEnum.PictAreaType.FR_G)
                {
                    this.FListForm2.Show(this);
                }
                else
                {
                    this.FListForm.Show(this);
                }
            }
            else
            {
                if (FType == iEnum.PictAreaType.FR || FType == iEnum.PictAreaType.FR_G)
                {
                    this.FListForm2.Hide();
                }
                else
                {
                    this.FListForm.Hide();
                }
            }
        }
        #endregion

        #region "グリッドボタン押下イベント時に呼び出される処理"
        /// <summary>
        /// Redraws with the stored selection so the centre crosses appear or disappear. Nothing is
        /// drawn while no selection has been stored.
        /// </summary>
        private void tsbGrid_Click(object sender, EventArgs e)
        {
            this.tsbGrid.Checked = !this.tsbGrid.Checked;
            this.DataColors(FItemCollection);
        }
        #endregion

        #region "重心ボタン押下イベント時に呼び出される処理"
        private void tsbCentroid_Click(object sender, EventArgs e)
        {
            this.tsbCentroid.Checked = !this.tsbCentroid.Checked;
            this.DataColors(FItemCollection);
        }
        #endregion

        #region "OKボタン押下イベント時に呼び出される処理"
        private void tsbOK_Click(object sender, EventArgs e)
        {
            this.EndFixed(true);
        }
        #endregion

        #region "キャンセルボタン押下イベント時に呼び出される処理"
        private void tsbCancel_Click(object sender, EventArgs e)
        {
            this.EndFixed(false);
        }
        #endregion

        #region "outputImageのマウスイベント"
        /// <summary>
        /// 色指定で選択
        /// 多角形で選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ipbOutputImage_MouseDown(object sender, MouseEventArgs e)
        {
            // T modes: map the click to image pixels and read its label. The label's FLNo is
            // matched to a list entry, and the entry's FNo is selected in the list window.
            if (FType == iEnum.PictAreaType.T_MA || FType == iEnum.PictAreaType.T_AT)
            {
                Point imgPt = ipbOutputImage.Screen2ImagePos(e.X, e.Y);
                if (imgPt.X >= 0 && imgPt.X < ipbOutputImage.Image.Width &&
                    imgPt.Y >= 0 && imgPt.Y < ipbOutputImage.Image.Height)
                {
                    // FLabel is indexed row first, as [y][x].
                    int val = this.FArea.FLabel[imgPt.Y][imgPt.X];
                    for (int i = 0; i < this.FArea.FPropertyList.Count; i++)
                    {
                        if (val == this.FArea.FPropertyList[i].FLNo)
                        {
                            // Shift or Ctrl adds to the selection; a plain click replaces it.
                            bool replace = (ModifierKeys & Keys.Shift) != Keys.Shift && (ModifierKeys & Keys.Control) != Keys.Control;
                            this.FListForm.SetSelection(this.FArea.FPropertyList[i].FNo, replace);
                            break;
                        }
                    }
                }
            }
            else if (FType == iEnum.PictAreaType.SP)
            {
                // SP uses two clicks. The first sets the start and builds the flood mask. The
                // second sets the end and builds the route inside that mask.
                Point imgPt = ipbOutputImage.Screen2ImagePos(e.X, e.Y);
                if (!FRootingClick)
                {
                    // The first click must land inside the image on a pixel whose alpha is not 0.
                    if (ImageRectangleCheck(FBinaryImage, imgPt.Y, imgPt.X))
                    {
                        if (!ImageAlphaCheck(FBinaryImage, imgPt.Y, imgPt.X))
                        {
                            FStartPoint = imgPt;
                            // With threshold 0 on the binary image, only pixels with exactly the
                            // clicked value join the region.
                            FMaskRootingImage = CreateRootingMask(FBinaryImage, FStartPoint, 0);
                            if (FMaskRootingImage != null)
                            {
                                iImage MaskImage = new iImage(FMaskRootingImage);
                                Bitmap mask = MaskImage.GetBitmap();
                                using (Graphics g = Graphics.FromImage(mask))
                                {
                                    // Marks the start with a red 8-by-8 dot centred on the click.
                                    g.FillEllipse(Brushes.Red, new Rectangle(imgPt.X - 4, imgPt.Y - 4, 8, 8));
                                }
                                this.ipbOutputImage.Image = mask;
                            }
                            // While the end is pending, only Reset stays enabled, so Original,
                            // Gray and Binary cannot redraw with a route that does not yet exist.
                            FRootingClick = true;
                            FToolForm.ResetButtonEnable(true);
                            FToolForm.OriginalButtonEnable(false);
                            FToolForm.GrayButtonEnable(false);
                            FToolForm.BinaryButtonEnable(false);
                        }
                    }
                }
                else
                {
                    if (ImageRectangleCheck(this.FMaskRootingImage, imgPt.Y, imgPt.X))
                    {
                        if (!ImageAlphaCheck(FMaskRootingImage, imgPt.Y, imgPt.X))
                        {
                            FEndPoint = imgPt;
                            // A click outside the mask region makes CreateRootingLine show a
                            // message and return null. FRootingClick then stays true, so the user
                            // can click again.
                            FLineRootingImage = CreateRootingLine(FMaskRootingImage, FStartPoint, FEndPoint);
                            if (FLineRootingImage != null)
                            {
                                iImage OutImage = CreateRootingImage(FMaskRootingImage, FLineRootingImage, imgPt);
                                Bitmap drawn = OutImage.GetBitmap();
                                using (Graphics g = Graphics.FromImage(drawn))
                                {
                                    g.FillEllipse(Brushes.Red, new Rectangle(FStartPoint.X - 4, FStartPoint.Y - 4, 8, 8));
                                    g.FillEllipse(Brushes.Red, new Rectangle(FEndPoint.X - 4, FEndPoint.Y - 4, 8, 8));
                                }
                                this.ipbOutputImage.Image = drawn;
                                // The route is stored with threshold 0, the value SP used for its
                                // mask.
                                FListForm.SetDataShortRoot(FSrcImage, FMaskRootingImage, FLineRootingImage, FStartPoint, FEndPoint, 0);
                                FRootingClick = false;
                                FToolForm.ResetButtonEnable(true);
                                FToolForm.OriginalButtonEnable(true);
                                FToolForm.GrayButtonEnable(true);
                                FToolForm.BinaryButtonEnable(true);
                            }
                        }
                    }
                }
            }
            else if (FType == iEnum.PictAreaType.QT)
            {
                Point imgPt = ipbOutputImage.Screen2ImagePos(e.X, e.Y);
                if (!FRootingClick)
                {
                    if (ImageRectangleCheck(this.FBinaryImage, imgPt.Y, imgPt.X))
                    {
                        if (!ImageAlphaCheck(FBinaryImage, imgPt.Y, imgPt.X))
                        {
                            FStartPoint = imgPt;
                            // QT floods the gray image with the tool window's threshold, so a
                            // neighbour joins if it is within that many levels of the clicked
                            // value.
                            FMaskRootingImage = CreateRootingMask(FGrayImage, FStartPoint, FToolForm.Thresh);
                            if (FMaskRootingImage != null)
                            {
                                iImage MaskImage = new iImage(FMaskRootingImage);
                                Bitmap mask = MaskImage.GetBitmap();
                                using (Graphics g = Graphics.FromImage(mask))
                                {
                                    g.FillEllipse(Brushes.Red, new Rectangle(imgPt.X - 4, imgPt.Y - 4, 8, 8));
                                }
                                this.ipbOutputImage.Image = mask;
                            }
                            FRootingClick = true;
                            FToolForm.ResetButtonEnable(true);
                            FToolForm.OriginalButtonEnable(false);
                            FToolForm.GrayButtonEnable(false);
                            FToolForm.BinaryButtonEnable(false);
                        }
                    }
                }
                else
                {
                    if (ImageRectangleCheck(this.FMaskRootingImage, imgPt.Y, imgPt.X))
                    {
                        if (!ImageAlphaCheck(FMaskRootingImage, imgPt.Y, imgPt.X))
                        {
                            FEndPoint = imgPt;
                            FLineRootingImage = CreateRootingLine(FMaskRootingImage, FStartPoint, FEndPoint);
                            if (FLineRootingImage != null)
                            {
                                iImage OutImage = CreateRootingImage(FMaskRootingImage, FLineRootingImage, imgPt);
                                Bitmap drawn = OutImage.GetBitmap();
                                using (Graphics g = Graphics.FromImage(drawn))
                                {
                                    g.FillEllipse(Brushes.Red, new Rectangle(FStartPoint.X - 4, FStartPoint.Y - 4, 8, 8));
                                    g.FillEllipse(Brushes.Red, new Rectangle(FEndPoint.X - 4, FEndPoint.Y - 4, 8, 8));
                                }
                                this.ipbOutputImage.Image = drawn;
                                // QT stores its route with the threshold that built the mask, so
                                // SetRooting can rebuild the same mask later.
                                FListForm.SetDataShortRoot(FSrcImage, FMaskRootingImage, FLineRootingImage, FStartPoint, FEndPoint, FToolForm.Thresh);
                                FRootingClick = false;
                                FToolForm.ResetButtonEnable(true);
                                FToolForm.OriginalButtonEnable(true);
                                FToolForm.GrayButtonEnable(true);
                                FToolForm.BinaryButtonEnable(true);
                            }
                        }
                    }
                }
            }
            else if (FType == PictAreaType.FR)
            {
                // In the FR modes a press only resets the phase and clears the highlighted line;
                // the picture box handles the selection itself.
                this.FPhase = 0;
                this.SetLineSelectIndex(-1);
            }
            else if (FType == PictAreaType.FR_G)
            {
                this.FPhase = 0;
                this.SetLineSelectIndex(-1);
            }
        }

        /// <summary>
        /// Returns a 3-channel picture. Pixels whose route value equals the route value at pt are
        /// red, and the rest copy the background image. Callers pass the end point, which is 255 on
        /// a route, so the route shows red.
        /// </summary>
        private iImage CreateRootingImage(iImage image, iImage root, Point pt)
        {
            iImage output = new iImage(root.Width, root.Height, 3);
            float pt_value = root[pt.X, pt.Y];

            for (int y = 0; y < output.Height; y++)
            {
                for (int x = 0; x < output.Width; x++)
                {
                    if (root[x, y] == pt_value)
                    {
                        output[x, y, 0] = 255;
                        output[x, y, 1] = 0;
                        output[x, y, 2] = 0;
                    }
                    else
                    {
                        // A one-channel background, such as the mask or gray image, is copied into
                        // all three channels.
                        if (image.Depth >= 3)
                        {
                            output[x, y, 0] = image[x, y, 0];
                            output[x, y, 1] = image[x, y, 1];
                            output[x, y, 2] = image[x, y, 2];
                        }
                        else
                        {
                            output[x, y, 0] = image[x, y];
                            output[x, y, 1] = image[x, y];
                            output[x, y, 2] = image[x, y];
                        }
                    }
                }
            }

            return output;
        }

        /// <summary>
        /// Takes (y, x), the reverse of RectangleCheck's (x, y).
        /// </summary>
        private bool ImageRectangleCheck(iImage image, int y, int x)
        {
            if (x >= 0 && x < image.Width)
            {
                if (y >= 0 && y < image.Height)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when the pixel's alpha is 0, so callers negate it to require a visible
        /// pixel.
        /// </summary>
        private bool ImageAlphaCheck(iImage image, int y, int x)
        {
            if (image.GetAlpha(x, y) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when the pixel is within bin of col. For example, with col 100 and bin 10, values
        /// 90 to 110 pass.
        /// </summary>
        private bool ColorCheck(iImage image, int y, int x, float col, int bin)
        {
            float val = image[x, y];
            return (Math.Abs(val - col) <= bin);
        }

        /// <summary>
        /// ｸﾘｯｸした位置の輝度値を領域と考え、その周辺の閾値範囲の領域をﾏｽｸ化する
        /// 四近傍探索
        /// </summary>
        /// <param name="image">画像</param>
        /// <param name="point">ｸﾘｯｸした位置</param>
        /// <param name="threshold">閾値範囲指定</param>
        /// <returns></returns>
        public iImage CreateRootingMask(iImage image, Point point, int threshold)
        {
            int x = point.X;
            int y = point.Y;
            //srcは画像の範囲内でのChk
            if (x < 0 || x >= image.Width || y < 0 || y >= image.Height)
            {
                return null;
            }

            iImage mask = new iImage(image.Width, image.Height, 1);
            // The source's alpha is copied, so transparent pixels stay transparent in the mask and
            // are skipped again when the route is searched.
            mask.Alpha = (float[])image.Alpha.Clone();
            float iniValue = image[x, y];
            
            Queue Q = new Queue();
            // The point is packed as x << 16 | y and unpacked by shifting and masking 16 bits. For
            // example, (3, 5) becomes 196613. Coordinates must fit in 16 bits.
            Q.Enqueue(x << 16 | y);
            // The seed is marked before the loop, and each neighbour is marked when queued, so no
            // pixel is queued twice.
            mask[x, y] = 255;

            while (Q.Count != 0)
            {
                int curr = (int)Q.Dequeue();
                x = (curr >> 16) & 0xFFFF;
                y = curr & 0xFFFF;

                if (ImageRectangleCheck(image, y - 1, x))
                {
                    if (!ImageAlphaCheck(image, y - 1, x))
                    {
                        // A mask value of 0 means the pixel has not been visited.
                        if (mask[x, y - 1] == 0)
                        {
                            // Each pixel is compared with the seed value, not with its neighbour,
                            // so the region cannot drift step by step beyond the threshold.
                            if (ColorCheck(image, y - 1, x, iniValue, threshold))
                            {
                                mask[x, y - 1] = 255;
                                Q.Enqueue(x << 16 | y - 1);
                            }
                        }
                    }
                }

                if (ImageRectangleCheck(image, y, x + 1))
                {
                    if (!ImageAlphaCheck(image, y, x + 1))
                    {
                        if (mask[x + 1, y] == 0)
                        {
                            if (ColorCheck(image, y, x + 1, iniValue, threshold))
                            {
                                mask[x + 1, y] = 255;
                                Q.Enqueue(((x + 1) << 16) | y);
                            }
                        }
                    }
                }

                if (ImageRectangleCheck(image, y + 1, x))
                {
                    if (!ImageAlphaCheck(image, y + 1, x))
                    {
                        if (mask[x, y + 1] == 0)
                        {
                            if (ColorCheck(image, y + 1, x, iniValue, threshold))
                            {
                                mask[x, y + 1] = 255;
                                Q.Enqueue(x << 16 | y + 1);
                            }
                        }
                    }
                }

                if (ImageRectangleCheck(image, y, x - 1))
                {
                    if (!ImageAlphaCheck(image, y, x - 1))
                    {
                        if (mask[x - 1, y] == 0)
                        {
                            if (ColorCheck(image, y, x - 1, iniValue, threshold))
                            {
                                mask[x - 1, y] = 255;
                                Q.Enqueue((x - 1) << 16 | y);
                            }
                        }
                    }
                }
            }

            return mask;
        }

        /// <summary>
        /// A variant of the search below in which bounds and alpha are checked on image while the
        /// mask decides where steps may go. The start cell is also set to 255 in the mask, which
        /// changes the caller's mask.
        /// </summary>
        public iImage CreateRootingLine(iImage image, iImage mask, Point start, Point end)
        {
            int sx = start.X;
            int sy = start.Y;

            int ex = end.X;
            int ey = end.Y;

            if (sx < 0 || sx >= image.Width || sy < 0 || sy >= image.Height)
            {
                return null;
            }

            if (ex < 0 || ex >= image.Width || ey < 0 || ey >= image.Height)
            {
                return null;
            }

            if (mask == null)
            {
                return null;
            }

            // The end must lie inside the region (255), or a message is shown and null returned.
            float end_value = mask[ex, ey];

            if (end_value != 255)
            {
                MessageBox.Show("End位置の設定が正しくありません。");
                return null;
            }

            Queue Q = new Queue();
            Q.Enqueue(ex << 16 | ey);

            // prevQ runs in step with Q, so each dequeued point is paired with its route node.
            Queue prevQ = new Queue();
            prevQ.Enqueue(new RouteLine(null, ey, ex));

            // output first serves as the visited map, then is cleared and reused for the route
            // itself.
            iImage output = new iImage(image.Width, image.Height, 1);
            mask[sx, sy] = 255;
            mask[ex, ey] = 255;

            RouteLine backtrace = null;
            while (Q.Count != 0)
            {
                int c = (int)Q.Dequeue();
                backtrace = (RouteLine)prevQ.Dequeue();
                ex = (c >> 16) & 0xFFFF;
                ey = c & 0xFFFF;

                if (sy == ey && sx == ex)
                    break;

                if (ImageRectangleCheck(image, ey - 1, ex))
                {
                    if (!ImageAlphaCheck(image, ey - 1, ex))
                    {
                        if (mask[ex, ey - 1] == 255)
                        {
                            if (output[ex, ey - 1] == 0)
                            {
                                backtrace.FUp = new RouteLine(backtrace, ey - 1, ex);
                                Q.Enqueue(ex << 16 | ey - 1);
                                prevQ.Enqueue(backtrace.FUp);
                                output[ex, ey - 1] = 255;
                            }
                        }
                    }
                }

                if (ImageRectangleCheck(image, ey, ex + 1))
                {
                    if (!ImageAlphaCheck(image, ey, ex + 1))
                    {
                        if (mask[ex + 1, ey] == 255)
                        {
                            if (output[ex + 1, ey] == 0)
                            {
                                backtrace.FRight = new RouteLine(backtrace, ey, ex + 1);
                                Q.Enqueue((ex + 1) << 16 | ey);
                                prevQ.Enqueue(backtrace.FRight);
                                output[ex + 1, ey] = 255;
                            }
                        }
                    }
                }

                if (ImageRectangleCheck(image, ey + 1, ex))
                {
                    if (!ImageAlphaCheck(image, ey + 1, ex))
                    {
                        if (mask[ex, ey + 1] == 255)
                        {
                            if (output[ex, ey + 1] == 0)
                            {
                                backtrace.FDown = new RouteLine(backtrace, ey + 1, ex);
                                Q.Enqueue(ex << 16 | ey + 1);
                                prevQ.Enqueue(backtrace.FDown);
                                output[ex, ey + 1] = 255;
                            }
                        }
                    }
                }

                if (ImageRectangleCheck(image, ey, ex - 1))
                {
                    if (!ImageAlphaCheck(image, ey, ex - 1))
                    {
                        if (mask[ex - 1, ey] == 255)
                        {
                            if (output[ex - 1, ey] == 0)
                            {
                                backtrace.FLeft = new RouteLine(backtrace, ey, ex - 1);
                                Q.Enqueue((ex - 1) << 16 | ey);
                                prevQ.Enqueue(backtrace.FLeft);
                                output[ex - 1, ey] = 255;
                            }
                        }
                    }
                }
            }

            // Walks the parent links back from the last dequeued node and marks each node 255,
            // giving the route between that node and the end.
            output.Fill(0);
            output[backtrace.FX, backtrace.FY] = 255;
            for (RouteLine r = backtrace.FParent; r != null; r = r.FParent)
            {
                output[r.FX, r.FY] = 255;
            }

            return output;
        }

        /// <summary>
        /// ﾏｽｸ上で終点から始点までの最短経路を求める
        /// </summary>
        /// <param name="mask">経路探索に使うﾏｽｸ</param>
        /// <param name="start">始点</param>
        /// <param name="end">終点</param>
        /// <returns>経路の画像</returns>
        public iImage CreateRootingLine(iImage mask, Point start, Point end)
        {
            int sx = start.X;
            int sy = start.Y;

            int ex = end.X;
            int ey = end.Y;

            if (sx < 0 || sx >= mask.Width || sy < 0 || sy >= mask.Height)
            {
                return null;
            }

            if (ex < 0 || ex >= mask.Width || ey < 0 || ey >= mask.Height)
            {
                return null;
            }

            if (mask == null)
            {
                return null;
            }

            if (mask[ex, ey] != 255)
            {
                MessageBox.Show("End位置の設定が正しくありません。");
                return null;
            }

            Queue Q = new Queue();
            Q.Enqueue(ex << 16 | ey);

            Queue prevQ = new Queue();
            prevQ.Enqueue(new RouteLine(null, ey, ex));

            iImage output = new iImage(mask.Width, mask.Height, 1);
            mask[ex, ey] = 255;

            RouteLine backtrace = null;
            while (Q.Count != 0)
            {
                int c = (int)Q.Dequeue();
                // Each point taken from Q is paired with the node taken from prevQ; the node's
                // parents lead back to the end.
                backtrace = (RouteLine)prevQ.Dequeue();
                ex = (c >> 16) & 0xFFFF;
                ey = c & 0xFFFF;

                // The search stops as soon as the start is reached, so backtrace is the start's
                // node.
                if (sy == ey && sx == ex)
                    break;

                // A neighbour is queued only if it is inside the image, visible, inside the region
                // and not yet visited. It is marked visited when queued.
                if (ImageRectangleCheck(mask, ey - 1, ex) && !ImageAlphaCheck(mask, ey - 1, ex))
                {
                    if (mask[ex, ey - 1] == 255 && output[ex, ey - 1] == 0)
                    {
                        backtrace.FUp = new RouteLine(backtrace, ey - 1, ex);
                        Q.Enqueue(ex << 16 | ey - 1);
                        prevQ.Enqueue(backtrace.FUp);
                        output[ex, ey - 1] = 255;
                    }
                }

                if (ImageRectangleCheck(mask, ey, ex + 1) && !ImageAlphaCheck(mask, ey, ex + 1))
                {
                    if (mask[ex + 1, ey] == 255 && output[ex + 1, ey] == 0)
                    {
                        backtrace.FRight = new RouteLine(backtrace, ey, ex + 1);
                        Q.Enqueue((ex + 1) << 16 | ey);
                        prevQ.Enqueue(backtrace.FRight);
                        output[ex + 1, ey] = 255;
                    }
                }

                if (ImageRectangleCheck(mask, ey + 1, ex) && !ImageAlphaCheck(mask, ey + 1, ex))
                {
                    if (mask[ex, ey + 1] == 255 && output[ex, ey + 1] == 0)
                    {
                        backtrace.FDown = new RouteLine(backtrace, ey + 1, ex);
                        Q.Enqueue(ex << 16 | ey + 1);
                        prevQ.Enqueue(backtrace.FDown);
                        output[ex, ey + 1] = 255;
                    }
                }

                if (ImageRectangleCheck(mask, ey, ex - 1) && !ImageAlphaCheck(mask, ey, ex - 1))
                {
                    if (mask[ex - 1, ey] == 255 && output[ex - 1, ey] == 0)
                    {
                        backtrace.FLeft = new RouteLine(backtrace, ey, ex - 1);
                        Q.Enqueue((ex - 1) << 16 | ey);
                        prevQ.Enqueue(backtrace.FLeft);
                        output[ex - 1, ey] = 255;
                    }
                }
            }

            // After the search the visited marks are cleared and only the route pixels set. If the
            // start is never reached, the loop ends on the last dequeued node, and that node's
            // chain is drawn.
            output.Fill(0);
            output[backtrace.FX, backtrace.FY] = 255;
            for (RouteLine r = backtrace.FParent; r != null; r = r.FParent)
            {
                output[r.FX, r.FY] = 255;
            }

            return output;
        }

        /// <summary>
        /// One search node holding its pixel and the node it was reached from. The constructor
        /// takes (parent, y, x), with y before x. The child links are recorded, but only FParent is
        /// followed to build the route.
        /// </summary>
        private class RouteLine
        {
            public int FY;
            public int FX;
            public RouteLine FParent;
            public RouteLine FLeft;
            public RouteLine FUp;
            public RouteLine FRight;
            public RouteLine FDown;

            public RouteLine(RouteLine parent, int y, int x)
            {
                FParent = parent;
                FY = y;
                FX = x;
            }

            /// <summary>
            /// Counts this node and all its ancestors. For example, the end, then a, then b gives
            /// b.GetCount() of 3.
            /// </summary>
            public int GetCount()
            {
                int count = 1;
                for (RouteLine r = FParent; r != null; r = r.FParent)
                {
                    count++;
                }

                return count;
            }
        }

        #endregion

        #region "外部から呼び出されるメソッド"
        /// <summary>
        /// Measures the polygon drawn in the output box and appends it to the second list. It
        /// records the pixel count, perimeter, bounding-box centre, centroid, circularity and
        /// points.
        /// </summary>
        public void ListAdd()
        {
            if (!FIsPolygon)
            {
                return;
            }

            // The picture box's mask marks the polygon with 0, so every count below looks for 0.
            iImage mask = this.ipbOutputImage.GetMaskImage();
            if (mask == null)
            {
                return;
            }

            this.FPhase = 1;
            this.SetLineSelectIndex(-1);

            int p = 0;
            for (int y = 0; y < mask.Height; y++)
            {
                for (int x = 0; x < mask.Width; x++)
                {
                    if (mask[x, y] == 0)
                    {
                        p++;
                    }
                }
            }

            int centerX, centerY;
            // calcSize gives the same pixel count together with the centroid, truncated to whole
            // pixels.
            double sumS = calcSize(mask, 0, out centerX, out centerY);
            double sumL = calcLength(mask, 0);

            //円形度
            double sumC = (4 * Math.PI * p) / (sumL * sumL);
            // Circularity is 4πA/L². For example, A 100 and L 40 give about 0.785. Values above 1
            // are inverted, so A 4 and L 4 give 3.14 and then about 0.318.
            sumC = (1 < sumC) ? 1 / sumC : sumC;

            int l, t, r, b;
            calcRectangle(mask, 0, out l, out t, out r, out b);
            int width = r - l;
            int height = b - t;

            // The centre of the inclusive bounding box. For example, left 10 and right 21 give
            // width 11 and x 15.
            int cx = l + width / 2;
            int cy = t + height / 2;

            this.FListForm2.AddProperty(p, sumL, cx, cy, centerX, centerY, sumC, this.ipbOutputImage.GetPoints());
        }

        /// <summary>
        /// Measures like ListAdd, but inserts the entry at position no instead of appending it.
        /// </summary>
        public void ListInsert(int no)
        {
            if (!FIsPolygon)
            {
                return;
            }

            iImage mask = this.ipbOutputImage.GetMaskImage();
            if (mask == null)
            {
                return;
            }

            this.FPhase = 1;
            this.SetLineSelectIndex(-1);

            int p = 0;
            for (int y = 0; y < mask.Height; y++)
            {
                for (int x = 0; x < mask.Width; x++)
                {
                    if (mask[x, y] == 0)
                    {
                        p++;
                    }
                }
            }

            int centerX, centerY;
            double sumS = calcSize(mask, 0, out centerX, out centerY);
            double sumL = calcLength(mask, 0);

            //円形度
            double sumC = (4 * Math.PI * p) / (sumL * sumL);
            sumC = (1 < sumC) ? 1 / sumC : sumC;

            int l, t, r, b;
            calcRectangle(mask, 0, out l, out t, out r, out b);
            int width = r - l;
            int height = b - t;

            int cx = l + width / 2;
            int cy = t + height / 2;

            this.FListForm2.InsertProperty(no, p, sumL, cx, cy, centerX, centerY, sumC, this.ipbOutputImage.GetPoints());
        }

        /// <summary>
        /// Removes the selected list entry and inserts the current polygon at the index it returns,
        /// so an edit replaces the entry in place.
        /// </summary>
        public void ListEdit()
        {
            if (!FIsPolygon)
            {
                return;
            }
            this.FPhase = 1;
            this.SetLineSelectIndex(-1);

            int no = FListForm2.RemoveSelectionList();
            ListInsert(no);
        }

        /// <summary>
        /// 橙の判定線塗り替え
        /// </summary>
        /// <param name="index"></param>
        public void SetLineSelectIndex(int index)
        {
            if (index != -1 && FPhase == 0)
            {
                return;
            }

            this.ipbOutputImage.SetLineSelectIndex(index);
        }
        #endregion

        #region "Ras"
        /// <summary>
        /// Sums the coordinates of pixels equal to no. It returns their count and sets the
        /// centroid. With no such pixel it returns 0 and sets the centroid to (-1, -1).
        /// </summary>
        private double calcSize(iImage label, int no, out int centerX, out int centerY)
        {
            int width = label.Width;
            int height = label.Height;

            float sumX = 0, sumY = 0;
            float s = 0;

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    if (label[x, y] == no)
                    {
                        sumX += x;
                        sumY += y;
                        s++;
                    }
                }
            }

            if (s == 0)
            {
                centerX = -1;
                centerY = -1;
                return 0;
            }

            // The centroid is truncated: pixels at x 3 and 4 give 7 / 2 = 3.5, which becomes 3.
            centerX = (int)(sumX / s);
            centerY = (int)(sumY / s);

            return s;
        }

        /// <summary>
        /// Starts the contour trace at the first matching pixel in row order, the top row's
        /// leftmost pixel. It returns 0 when no pixel matches.
        /// </summary>
        private double calcLength(iImage label, int no)
        {
            int width = label.Width;
            int height = label.Height;

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    if (label[x, y] == no)
                    {
                        return trace(label, x, y);
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Follows the region's outer border over eight neighbours until it returns to the start,
        /// adding 1 per straight step and ROOT2 per diagonal one. dir records the last heading: 0
        /// left, 2 down, 4 right and 6 up. Each case tries neighbours in a fixed order. For
        /// example, two pixels in a row give a length of 2.
        /// </summary>
        private double trace(iImage label, int xs, int ys)
        {
            int x = xs;
            int y = ys;
            int no = (int)label[x, y];

            double length = 0;

            // The start is the top row's leftmost pixel, with nothing above or before it, so
            // tracing begins heading down.
            int dir = 2;

            while (true)
            {
                // The length test stops the loop from ending on the first visit to the start.
                if (x == xs && y == ys && length != 0)
                {
                    return length;
                }

                switch (dir)
                {
                    case 0:
                        if (RectangleCheck(label, x - 1, y - 1) && label[x - 1, y - 1] == no)
                        {
                            x = x - 1;
                            y = y - 1;
                            length += ROOT2;
                            dir = 6;
                        }
                        else if (RectangleCheck(label, x - 1, y) && label[x - 1, y] == no)
                        {
                            x = x - 1;
                            length += 1;
                            dir = 0;
                        }
                        else if (RectangleCheck(label, x - 1, y + 1) && label[x - 1, y + 1] == no)
                        {
                            x = x - 1;
                            y = y + 1;
                            length += ROOT2;
                            dir = 0;
                        }
                        else if (RectangleCheck(label, x, y + 1) && label[x, y + 1] == no)
                        {
                            y = y + 1;
                            length += 1;
                            dir = 2;
                        }
                        else if (RectangleCheck(label, x + 1, y + 1) && label[x + 1, y + 1] == no)
                        {
                            x = x + 1;
                            y = y + 1;
                            length += ROOT2;
                            dir = 2;
                        }
                        else if (RectangleCheck(label, x + 1, y) && label[x + 1, y] == no)
                        {
                            x = x + 1;
                            length += 1;
                            dir = 4;
                        }
                        else if (length == 0)
                        {
                            // An isolated pixel has no neighbour, so it is given length 1 and the
                            // next pass ends the loop with a perimeter of 1.
                            length += 1;
                        }
                        else if (RectangleCheck(label, x + 1, y - 1) && label[x + 1, y - 1] == no)
                        {
                            x = x + 1;
                            y = y - 1;
                            length += ROOT2;
                            dir = 4;
                        }
                        else if (RectangleCheck(label, x, y - 1) && label[x, y - 1] == no)
                        {
                            y = y - 1;
                            length += 1;
                            dir = 6;
                        }
                        else
                        {
                            // When no neighbour fits for this heading, the heading resets to 0 and
                            // the next pass tries the full left-heading order.
                            dir = 0;
                        }
                        break;
                    case 2:
                        if (RectangleCheck(label, x - 1, y + 1) && label[x - 1, y + 1] == no)
                        {
                            x = x - 1;
                            y = y + 1;
                            length += ROOT2;
                            dir = 0;
                        }
                        else if (RectangleCheck(label, x, y + 1) && label[x, y + 1] == no)
                        {
                            y = y + 1;
                            length += 1;
                            dir = 2;
                        }
                        else if (RectangleCheck(label, x + 1, y + 1) && label[x + 1, y + 1] == no)
                        {
                            x = x + 1;
                            y = y + 1;
                            length += ROOT2;
                            dir = 2;
                        }
                        else if (RectangleCheck(label, x + 1, y) && label[x + 1, y] == no)
                        {
                            x = x + 1;
                            length += 1;
                            dir = 4;
                        }
                        else if (length == 0)
                        {
                            length += 1;
                        }
                        else if (RectangleCheck(label, x + 1, y - 1) && label[x + 1, y - 1] == no)
                        {
                            x = x + 1;
                            y = y - 1;
                            length += ROOT2;
                            dir = 4;
                        }
                        else if (RectangleCheck(label, x, y - 1) && label[x, y - 1] == no)
                        {
                            y = y - 1;
                            length += 1;
                            dir = 6;
                        }
                        else
                        {
                            dir = 0;
                        }
                        break;
                    case 4:
                        if (RectangleCheck(label, x + 1, y + 1) && label[x + 1, y + 1] == no)
                        {
                            x = x + 1;
                            y = y + 1;
                            length += ROOT2;
                            dir = 2;
                        }
                        else if (RectangleCheck(label, x + 1, y) && label[x + 1, y] == no)
                        {
                            x = x + 1;
                            length += 1;
                            dir = 4;
                        }
                        else if (length == 0)
                        {
                            length += 1;
                        }
                        else if (RectangleCheck(label, x + 1, y - 1) && label[x + 1, y - 1] == no)
                        {
                            x = x + 1;
                            y = y - 1;
                            length += ROOT2;
                            dir = 4;
                        }
                        else if (RectangleCheck(label, x, y - 1) && label[x, y - 1] == no)
                        {
                            y = y - 1;
                            length += 1;
                            dir = 6;
                        }
                        else
                        {
                            dir = 0;
                        }
                        break;
                    case 6:
                        if (RectangleCheck(label, x + 1, y - 1) && label[x + 1, y - 1] == no)
                        {
                            x = x + 1;
                            y = y - 1;
                            length += ROOT2;
                            dir = 4;
                        }
                        else if (RectangleCheck(label, x, y - 1) && label[x, y - 1] == no)
                        {
                            y = y - 1;
                            length += 1;
                            dir = 6;
                        }
                        else
                        {
                            dir = 0;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Finds the inclusive bounding box of pixels equal to no. When none match, left and top
        /// stay int.MaxValue and right and bottom stay int.MinValue.
        /// </summary>
        private void calcRectangle(iImage label, int no, out int left, out int top, out int right, out int bottom)
        {
            int width = label.Width;
            int height = label.Height;

            left = int.MaxValue;
            top = int.MaxValue;
            right = int.MinValue;
            bottom = int.MinValue;

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    if (label[x, y] == no)
                    {
                        if (left > x)
                        {
                            left = x;
                        }

                        if (top > y)
                        {
                            top = y;
                        }

                        if (right < x)
                        {
                            right = x;
                        }

                        if (bottom < y)
                        {
                            bottom = y;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes (x, y), the reverse of ImageRectangleCheck.
        /// </summary>
        private bool RectangleCheck(iImage label, int x, int y)
        {
            int width = label.Width;
            int height = label.Height;

            if (0 <= x && 0 <= y && width > x && height > y)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region "Reset"
        //ｻﾌﾞ工程の画像生成
        public void Reset()
        {
            // Forgets the route points and any pending first click, and shows the plain source.
            this.FStartPoint = new Point(-1, -1);
            this.FEndPoint = new Point(-1, -1);

            this.FRootingClick = false;

            // The background becomes the source object itself, not a copy as in Load.
            this.FBGImage = this.FSrcImage;
            this.ipbOutputImage.Image = this.FBGImage.GetBitmap();
        }
        #endregion   

        #region "Original"
        //ｻﾌﾞ工程の画像生成
        public void Original()
        {
            // Uses the source as the background. SP and QT redraw the route and dots over it, the
            // G modes repaint through DataChange and the T modes repaint the selection.
            this.FBGImage = this.FSrcImage;
            if (FType == iEnum.PictAreaType.SP || FType == iEnum.PictAreaType.QT)
            {
                iImage BinImage = CreateRootingImage(FBGImage, FLineRootingImage, FEndPoint);
                Bitmap drawn = BinImage.GetBitmap();
                using (Graphics g = Graphics.FromImage(drawn))
                {
                    g.FillEllipse(Brushes.Red, new Rectangle(FStartPoint.X - 4, FStartPoint.Y - 4, 8, 8));
                    g.FillEllipse(Brushes.Red, new Rectangle(FEndPoint.X - 4, FEndPoint.Y - 4, 8, 8));
                }
                this.ipbOutputImage.Image = drawn;
            }
            else if (FType == iEnum.PictAreaType.G_MA || FType == iEnum.PictAreaType.G_AT)
            {
                this.DataChange(FToolForm.EraseMin, FToolForm.EraseMax, FToolForm.Thresh, FToolForm.AreaColor);
            }
            else if (FType == iEnum.PictAreaType.T_MA || FType == iEnum.PictAreaType.T_AT)
            {
                DataColors(FItemCollection);
            }
        }
        #endregion

        #region "Gray"
        //ｻﾌﾞ工程の画像生成
        public void Gray()
        {
            // Uses the gray image as the background and redraws it the same way Original does for
            // each mode.
            this.FBGImage = this.FGrayImage;
            if (FType == iEnum.PictAreaType.SP || FType == iEnum.PictAreaType.QT)
            {
                iImage BinImage = CreateRootingImage(FBGImage, FLineRootingImage, FEndPoint);
                Bitmap drawn = BinImage.GetBitmap();
                using (Graphics g = Graphics.FromImage(drawn))
                {
                    g.FillEllipse(Brushes.Red, new Rectangle(FStartPoint.X - 4, FStartPoint.Y - 4, 8, 8));
                    g.FillEllipse(Brushes.Red, new Rectangle(FEndPoint.X - 4, FEndPoint.Y - 4, 8, 8));
                }
                this.ipbOutputImage.Image = drawn;
            }
            else if (FType == iEnum.PictAreaType.G_MA || FType == iEnum.PictAreaType.G_AT)
            {
                this.DataChange(FToolForm.EraseMin, FToolForm.EraseMax, FToolForm.Thresh, FToolForm.AreaColor);
            }
            else if (FType == iEnum.PictAreaType.T_MA || FType == iEnum.PictAreaType.T_AT)
            {
                DataColors(FItemCollection);
            }
        }
        #endregion

        #region "Binary"
        //ｻﾌﾞ工程の画像生成
        public void Binary()
        {
            // SP and QT use the flood mask as the background. The G and T modes use the current
            // binary image.
            if (FType == iEnum.PictAreaType.SP || FType == iEnum.PictAreaType.QT)
            {
                this.FBGImage = FMaskRootingImage;
                iImage BinImage = CreateRootingImage(FBGImage, FLineRootingImage, FEndPoint);
                Bitmap drawn = BinImage.GetBitmap();
                using (Graphics g = Graphics.FromImage(drawn))
                {
                    g.FillEllipse(Brushes.Red, new Rectangle(FStartPoint.X - 4, FStartPoint.Y - 4, 8, 8));
                    g.FillEllipse(Brushes.Red, new Rectangle(FEndPoint.X - 4, FEndPoint.Y - 4, 8, 8));
                }
                this.ipbOutputImage.Image = drawn;
            }
            else if (FType == iEnum.PictAreaType.G_MA || FType == iEnum.PictAreaType.G_AT)
            {
                this.FBGImage = this.FBinaryImage;
                this.DataChange(FToolForm.EraseMin, FToolForm.EraseMax, FToolForm.Thresh, FToolForm.AreaColor);
            }
            else if (FType == iEnum.PictAreaType.T_MA || FType == iEnum.PictAreaType.T_AT)
            {
                this.FBGImage = this.FBinaryImage;
                this.DataColors(FItemCollection);
            }
        }
        #endregion

        #region "AreaPull"
        //ｻﾌﾞ工程の画像生成
        public void AreaPull()
        {
            // Shows only the selected regions in their source colours on a white four-channel
            // image. It does nothing when the selection is empty.
            if (this.FItemCollection.Count == 0)
            {
                return;
            }

            iImage newSrc = new iImage(FSrcImage.Width, FSrcImage.Height, 4);
            // Filling with 255 also sets the fourth channel to 255, so pixels outside the regions
            // are opaque white.
            newSrc.Fill(255);

            int[] list = new int[this.FItemCollection.Count];
            for (int i = 0; i < this.FItemCollection.Count; i++)
            {
                // The list's first column holds the region's label number.
                list[i] = Int32.Parse(this.FItemCollection[i].SubItems[0].Text);
            }

            for (int i = 0; i < list.Length; i++)
            {
                for (int j = 0; j < FArea.FPropertyList.Count; j++)
                {
                    if (FArea.FPropertyList[j].FLNo == list[i])
                    {
                        foreach (Point p in FArea.FPropertyList[j].FPointList)
                        {
                            // Colour sources copy each channel. Gray sources fill three channels
                            // with the gray value and set the fourth to 255.
                            if (FSrcImage.Depth >= 3)
                            {
                                for (int l = 0; l < FSrcImage.Depth; l++)
                                {
                                    newSrc[p.X, p.Y, l] = FSrcImage[p.X, p.Y, l];
                                }
                            }
                            else
                            {
                                for (int l = 0; l < 3; l++)
                                {
                                    newSrc[p.X, p.Y, l] = FSrcImage[p.X, p.Y];
                                }

                                newSrc[p.X, p.Y, 3] = 255;
                            }
                        }
                    }
                }
            }

            this.ipbOutputImage.Image = newSrc.GetBitmap();
        }
        #endregion

        #region "SetRooting"
        /// <summary>
        /// Rebuilds a stored route from its start, end and threshold without clicks. SP floods the
        /// binary image and the other modes the gray image. The buttons are enabled only if both
        /// the mask and the route succeed.
        /// </summary>
        public void SetRooting(Point start, Point end, int thresh)
        {
            this.FRootingClick = false;

            this.FStartPoint = start;
            this.FEndPoint = end;

            if (FType == PictAreaType.SP)
            {
                FMaskRootingImage = CreateRootingMask(FBinaryImage, start, thresh);
            }
            else
            {
                FMaskRootingImage = CreateRootingMask(FGrayImage, start, thresh);
            }
            if (FMaskRootingImage != null)
            {
                FLineRootingImage = CreateRootingLine(FMaskRootingImage, start, end);
                if (FLineRootingImage != null)
                {
                    iImage BinImage = CreateRootingImage(FMaskRootingImage, FLineRootingImage, end);
                    Bitmap drawn = BinImage.GetBitmap();
                    using (Graphics g = Graphics.FromImage(drawn))
                    {
                        g.FillEllipse(Brushes.Red, new Rectangle(start.X - 4, start.Y - 4, 8, 8));
                        g.FillEllipse(Brushes.Red, new Rectangle(end.X - 4, end.Y - 4, 8, 8));
                    }
                    this.ipbOutputImage.Image = drawn;
                    FToolForm.ResetButtonEnable(true);
                    FToolForm.OriginalButtonEnable(true);
                    FToolForm.GrayButtonEnable(true);
                    FToolForm.BinaryButtonEnable(true);
                }
            }
        }
        #endregion

        #region "DataChange"
        /// <summary>
        /// Repaints pixels with color over a three-channel copy of the background. A pixel is
        /// painted when its region's FSVm100, cast to int, is at most thresh and its gray value
        /// lies in [min, max]. For example, min 50, max 200, thresh 30 paints a pixel of gray 120
        /// whose region has FSVm100 25.
        /// </summary>
        public void DataChange(int min, int max, int thresh, int color)
        {
            int w = this.FArea.Width;
            int h = this.FArea.Height;

            iImage outImage = new iImage(this.FBGImage);
            outImage.ReDepth(3);

            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    // FPropertyListNo maps each pixel, row first, to its region's index in
                    // FPropertyList.
                    int idx = this.FArea.FPropertyListNo[y][x];
                    if ((int)this.FArea.FPropertyList[idx].FSVm100 <= thresh &&
                        this.FGrayImage[x, y, 0] >= min &&
                        this.FGrayImage[x, y, 0] <= max)
                    {
                        outImage[x, y, 0] = color;
                        outImage[x, y, 1] = color;
                        outImage[x, y, 2] = color;
                    }
                }
            }

            this.ipbOutputImage.Image = outImage.GetBitmap();
        }
        #endregion

        #region "DataColors"
        /// <summary>
        /// ﾘｽﾄﾋﾞｭｰで選択された項目に対する色変更
        /// 任意のﾘｽﾄﾋﾞｭｰのﾃﾞｰﾀまたはﾘｽﾄﾋﾞｭｰの色を呼び出し、
        /// 領域のﾗﾍﾞﾙ番号（FArea.FPropertyList.FLNo）と
        /// 選択された色のﾗﾍﾞﾙ番号が同じ場合色を変更する
        /// 領域数のﾌﾟﾛﾊﾟﾃｨは画像と画像の指し示す画素値インデックス（FArea.FPropertyListNo）を格納
        /// </summary>
        /// <param name="collection"></param>
        public void DataColors(System.Windows.Forms.ListView.SelectedListViewItemCollection collection)
        {
            // Stores the selection, then paints each selected region's pixels in the colour of its
            // second column over a three-channel copy of the background. A null collection leaves
            // everything unchanged.
            if (collection == null)
            {
                return;
            }

            iImage outImage = new iImage(this.FBGImage);
            outImage.ReDepth(3);

            this.FItemCollection = collection;
            int[] selectList = new int[collection.Count];
            Color[] selectColor2 = new Color[collection.Count];
            for (Int32 i = 0; i < collection.Count; ++i)
            {
                selectList[i] = Int32.Parse(collection[i].SubItems[0].Text);
                selectColor2[i] = collection[i].SubItems[1].BackColor;
            }

            for (int i = 0; i < selectList.Length; i++)
            {
                for (int j = 0; j < FArea.FPropertyList.Count; j++)
                {
                    if (FArea.FPropertyList[j].FLNo == selectList[i])
                    {
                        foreach (Point p in FArea.FPropertyList[j].FPointList)
                        {
                            outImage[p.X, p.Y, 0] = selectColor2[i].R;
                            outImage[p.X, p.Y, 1] = selectColor2[i].G;
                            outImage[p.X, p.Y, 2] = selectColor2[i].B;
                        }
                    }
                }
            }

            // Pull is enabled only while at least one region is selected.
            this.FToolForm.PullButtonEnable(collection.Count > 0);

            Bitmap newBmp = outImage.GetBitmap();

            if (this.tsbGrid.Checked || this.tsbCentroid.Checked)
            {
                // Centre marks are a plus of ±4 pixels at FXC, FYC, and centroid marks are an X of
                // ±3 pixels at FXW, FYW.
                int gridHalfLength = 4;
                int cenHalfLength = 3;

                using (Graphics g = Graphics.FromImage(newBmp))
                {
                    for (int i = 0; i < selectList.Length; i++)
                    {
                        for (int j = 0; j < FArea.FPropertyList.Count; j++)
                        {
                            if (FArea.FPropertyList[j].FLNo == selectList[i])
                            {
                                // Marks use the inverse of the region's colour so they stand out.
                                // For example, red (255, 0, 0) gives cyan (0, 255, 255).
                                Pen pen = new Pen(Color.FromArgb(255 - selectColor2[i].R, 255 - selectColor2[i].G, 255 - selectColor2[i].B));
                                if (this.tsbGrid.Checked)
                                {
                                    //centre point
                                    g.DrawLine(pen, new Point(FArea.FPropertyList[j].FXC - gridHalfLength, FArea.FPropertyList[j].FYC), new Point(FArea.FPropertyList[j].FXC + gridHalfLength, FArea.FPropertyList[j].FYC));
                                    g.DrawLine(pen, new Point(FArea.FPropertyList[j].FXC, FArea.FPropertyList[j].FYC - gridHalfLength), new Point(FArea.FPropertyList[j].FXC, FArea.FPropertyList[j].FYC + gridHalfLength));
                                }

                                if (this.tsbCentroid.Checked)
                                {
                                    //weight point
                                    g.DrawLine(pen, new Point(FArea.FPropertyList[j].FXW - cenHalfLength, FArea.FPropertyList[j].FYW - cenHalfLength), new Point(FArea.FPropertyList[j].FXW + cenHalfLength, FArea.FPropertyList[j].FYW + cenHalfLength));
                                    g.DrawLine(pen, new Point(FArea.FPropertyList[j].FXW + cenHalfLength, FArea.FPropertyList[j].FYW - cenHalfLength), new Point(FArea.FPropertyList[j].FXW - cenHalfLength, FArea.FPropertyList[j].FYW + cenHalfLength));
                                }
                            }
                        }
                    }
                }
            }

            this.ipbOutputImage.Image = newBmp;
        }
        #endregion
        #region "ThreshChange"
        /// <summary>
        /// While the end is still pending, re-floods the gray image from the start with the new
        /// threshold and shows the mask with the start dot.
        /// </summary>
        public void ThreshChange(int thresh)
        {
            if (FRootingClick)
            {
                FMaskRootingImage = CreateRootingMask(this.FGrayImage, FStartPoint, thresh);
                if (FMaskRootingImage != null)
                {
                    iImage MaskImage = new iImage(FMaskRootingImage);
                    Bitmap mask = MaskImage.GetBitmap();
                    using (Graphics g = Graphics.FromImage(mask))
                    {
                        g.FillEllipse(Brushes.Red, new Rectangle(FStartPoint.X - 4, FStartPoint.Y - 4, 8, 8));
                    }
                    this.ipbOutputImage.Image = mask;
                }
            }
        }
        #endregion
        #region "BinaryCompute"
        /// <summary>
        /// Sets the binary tab's image for the current mode. It does nothing until the input box
        /// has an image, which Load sets before its first call.
        /// </summary>
        public void BinaryCompute(int min, int max)
        {
            if (this.ipbInputImage.Image != null)
            {
                // T_AT shows the automatic binary image unchanged.
                if (this.FExecTypes.areaType == iEnum.PictAreaType.T_AT)
                {
                    this.ipbBinaryImage.Image = this.FBinaryImage.GetBitmap();
                }
                else if (this.FExecTypes.areaType == iEnum.PictAreaType.T_MA || this.FExecTypes.areaType == PictAreaType.FR)
                {
                    // The gray image is thresholded to [min, max], and the result replaces
                    // FBinaryImage for later region building. It is expanded to RGB only for
                    // display.
                    this.FBinaryImage = iImageUtils.CreateThresholdRange(this.FGrayImage, min, max, 0);
                    this.FBinaryOutImage = iImageUtils.Gray2Rgb(this.FBinaryImage);
                    this.ipbBinaryImage.Image = this.FBinaryOutImage.GetBitmap();
                }
                else if (this.FExecTypes.areaType == iEnum.PictAreaType.FR_G)
                {
                    this.ipbBinaryImage.Image = this.FGrayImage.GetBitmap();
                }
                else if (this.FExecTypes.areaType == iEnum.PictAreaType.G_MA)
                {
                    // G_MA thresholds channel 0 of the outline image produced by the filter's
                    // current bands.
                    iImage gray = this.FOutlineImage.GetOneColorImage(0);
                    this.FBinaryImage = iImageUtils.CreateThresholdRange(gray, min, max, 0);
                    this.FBinaryOutImage = iImageUtils.Gray2Rgb(this.FBinaryImage);
                    this.ipbBinaryImage.Image = this.FBinaryOutImage.GetBitmap();
                }
                else if (this.FExecTypes.areaType == iEnum.PictAreaType.G_AT)
                {
                    // G_AT ignores the arguments. It resets every band to 50 and thresholds at 0
                    // to 128.
                    min = 0; max = 128;
                    this.FOutlineImage = this.FOutlineFilter.DataChange(0, 50);
                    this.FOutlineImage = this.FOutlineFilter.DataChange(1, 50);
                    this.FOutlineImage = this.FOutlineFilter.DataChange(2, 50);
                    iImage gray = this.FOutlineImage.GetOneColorImage(0);
                    this.FBinaryImage = iImageUtils.CreateThresholdRange(gray, min, max, 0);
                    this.FBinaryOutImage = iImageUtils.Gray2Rgb(this.FBinaryImage);
                    this.ipbBinaryImage.Image = this.FBinaryOutImage.GetBitmap();
                }
            }
        }
        #endregion

        #region "EndFixed"
        /// <summary>
        /// OK sets the result to OK when an output image exists and to Cancel when none does.
        /// Cancel sets no result before closing.
        /// </summary>
        public void EndFixed(bool okcancel)
        {
            if (okcancel)
            {
                if (this.ipbOutputImage.Image != null)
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
        #endregion

        #region "画像のｺﾋﾟｰ処理"
        /// <summary>
        /// どのﾀﾌﾞであってもﾊﾟﾚｯﾄ上のﾌｫｰｶｽｺﾝﾄﾛｰﾙのｲﾒｰｼﾞをｺﾋﾟｰするようにする
        /// </summary>
        public void ClipboardCopy()
        {
            // Copies the image of the current tab's box: input, output, or the binary box for any
            // other index.
            iPictureBox ipb = null;
            switch (this.tbcMain.SelectedIndex)
            {
                case 0:
                    ipb = this.ipbInputImage;
                    break;
                case 1:
                    ipb = this.ipbOutputImage;
                    break;
                default:
                    ipb = this.ipbBinaryImage;
                    break;
            }
            base.ClipboardCopy(ipb.Image);
        }

        /// <summary>
        /// ﾂｰﾙﾊﾞｰのｺﾋﾟｰﾎﾞﾀﾝ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbCopy_Click(object sender, EventArgs e)
        {
            ClipboardCopy();
        }

        /// <summary>
        /// ﾒﾆｭｰのｺﾋﾟｰﾎﾞﾀﾝ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmenuCopy_Click(object sender, EventArgs e)
        {
            ClipboardCopy();
        }
        #endregion

        #region "拡縮率(ｺﾝﾎﾞﾎﾞｯｸｽ)"
        /// <summary>
        /// A numeric choice sets all four boxes to that factor, and "Fit" switches them to fit
        /// mode. Either way focus leaves the box, so the flag stops the following Leave from
        /// applying it again.
        /// </summary>
        private void tscbScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            double real = 0;
            if (StringCheckScale(out real))
            {
                this.ipbInputImage.ImageScale = real;
                this.ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                this.ipbBinaryImage.ImageScale = real;
                this.ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                this.ipbBinaryOriginal.ImageScale = real;
                this.ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Normal;
                this.ipbOutputImage.ImageScale = real;
                this.ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                this.FScaleLeave = true;
                // Clearing the active control moves focus off the combo box, which raises its
                // Leave event.
                base.ActiveControl = null;
            }
            else
            {
                if (this.tscbScale.Text.CompareTo("Fit") == 0)
                {
                    this.ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    this.ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    this.ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    this.ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    this.FScaleLeave = true;
                    base.ActiveControl = null;
                }
            }
        }

        /// <summary>
        /// Enter applies the typed scale in the same way as a list choice.
        /// </summary>
        private void tscbScale_KeyDown(object sender, KeyEventArgs e)
        {
            iPictUtil.NumberCheck(e);
            if (e.KeyCode == Keys.Enter)
            {
                double real = 0;
                if (StringCheckScale(out real))
                {
                    this.ipbInputImage.ImageScale = real;
                    this.ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    this.ipbBinaryImage.ImageScale = real;
                    this.ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    this.ipbBinaryOriginal.ImageScale = real;
                    this.ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    this.ipbOutputImage.ImageScale = real;
                    this.ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                }
                else
                {
                    if (this.tscbScale.Text.CompareTo("Fit") == 0)
                    {
                        this.ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                        this.ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                        this.ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Fit;
                        this.ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    }
                }
            }
        }

        /// <summary>
        /// Applies typed text when focus leaves, unless a list choice has just applied it. In that
        /// case it only clears the flag.
        /// </summary>
        private void tscbScale_Leave(object sender, EventArgs e)
        {
            if (!this.FScaleLeave)
            {
                double real = 0;
                if (StringCheckScale(out real))
                {
                    this.ipbInputImage.ImageScale = real;
                    this.ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    this.ipbBinaryImage.ImageScale = real;
                    this.ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    this.ipbBinaryOriginal.ImageScale = real;
                    this.ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Normal;
                    this.ipbOutputImage.ImageScale = real;
                    this.ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Normal;
                }
                else
                {
                    if (this.tscbScale.Text.CompareTo("Fit") == 0)
                    {
                        this.ipbInputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                        this.ipbBinaryImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                        this.ipbBinaryOriginal.ZoomMode = iPictureBox.EmZoomMode.Fit;
                        this.ipbOutputImage.ZoomMode = iPictureBox.EmZoomMode.Fit;
                    }
                }
            }
            else
            {
                this.FScaleLeave = false;
            }
        }
        #endregion

        #region "選択ﾀｲﾌﾟ設定"
        /// <summary>
        /// 矢印ﾎﾞﾀﾝ
        /// </summary>
        public void Selected_Arrow()
        {
            // The arrow tool clears the polygon flag, so list add, insert and edit are ignored.
            this.FIsPolygon = false;
            this.ipbOutputImage.Cursor = Cursors.Arrow;
            this.ipbOutputImage.SelectType = iEnum.SelectType.Arrow;
        }

        /// <summary>
        /// 多角形ﾎﾞﾀﾝﾎﾞﾀﾝ
        /// </summary>
        public void Selected_Polygon()
        {
            this.FIsPolygon = true;
            this.ipbOutputImage.Cursor = Cursors.Cross;
            this.ipbOutputImage.SelectType = iEnum.SelectType.Polygon;
        }

        /// <summary>
        /// The fuzzy tool also clears the polygon flag.
        /// </summary>
        public void Selected_Fuzzy()
        {
            this.FIsPolygon = false;
            this.ipbOutputImage.Cursor = Cursors.Cross;
            this.ipbOutputImage.SelectType = iEnum.SelectType.Fuzzy;
        }

        public void SetFuzzyThresh(int thresh)
        {
            this.ipbOutputImage.SetFuzzyThresh(thresh);
        }
        #endregion

        #region "ヒストリ設定ﾎﾞﾀﾝ"
        /// <summary>
        /// 多角形の生成
        /// </summary>
        /// <param name="points"></param>
        public void HistoryCreatePolygon(List<Point> points)
        {
            // Setting the phase to 1 first lets line highlighting work on the polygon loaded from
            // history.
            this.FPhase = 1;
            this.ipbOutputImage.SetPolygonData(points);
        }
        #endregion

        #region "自動ﾎﾞﾀﾝ"
        /// <summary>
        /// 多角形の生成
        /// </summary>
        /// <param name="divide"></param>
        public void CreatePolygon(int divide)
        {
            // Ignores a zero or negative division count; otherwise it switches to polygon mode and
            // asks the box for that many points.
            if (divide <= 0)
            {
                return;
            }

            FIsPolygon = true;
            this.ipbOutputImage.SetDividePoint(divide);
        }
        #endregion

        #region "InitializeComponent by Designer"
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The scale list order places "100%" at index 9 for Load. The two binary
        /// boxes are not docked here, since the constructor docks them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(iPictExecArea));
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbOK = new System.Windows.Forms.ToolStripButton();
            this.tsbCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTool = new System.Windows.Forms.ToolStripButton();
            this.tsbList = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCentroid = new System.Windows.Forms.ToolStripButton();
            this.tsbGrid = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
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
            this.toolStripSeparator2,
            this.tsbTool,
            this.tsbList,
            this.toolStripSeparator1,
            this.tsbCentroid,
            this.tsbGrid,
            this.toolStripSeparator3,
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
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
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
            // tsbList
            // 
            this.tsbList.Checked = true;
            this.tsbList.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbList.Image = ((System.Drawing.Image)(resources.GetObject("tsbList.Image")));
            this.tsbList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbList.Name = "tsbList";
            this.tsbList.Size = new System.Drawing.Size(30, 22);
            this.tsbList.Text = "ﾘｽﾄ";
            this.tsbList.Click += new System.EventHandler(this.tsbList_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCentroid
            // 
            this.tsbCentroid.Checked = true;
            this.tsbCentroid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbCentroid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCentroid.Image = ((System.Drawing.Image)(resources.GetObject("tsbCentroid.Image")));
            this.tsbCentroid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCentroid.Name = "tsbCentroid";
            this.tsbCentroid.Size = new System.Drawing.Size(36, 22);
            this.tsbCentroid.Text = "重心";
            this.tsbCentroid.Click += new System.EventHandler(this.tsbCentroid_Click);
            // 
            // tsbGrid
            // 
            this.tsbGrid.Checked = true;
            this.tsbGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbGrid.Image = ((System.Drawing.Image)(resources.GetObject("tsbGrid.Image")));
            this.tsbGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGrid.Name = "tsbGrid";
            this.tsbGrid.Size = new System.Drawing.Size(36, 22);
            this.tsbGrid.Text = "中心";
            this.tsbGrid.Click += new System.EventHandler(this.tsbGrid_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCopy
            // 
            this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsbCopy.Image")));
            this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopy.Name = "tsbCopy";
            this.tsbCopy.Size = new System.Drawing.Size(36, 22);
            this.tsbCopy.Text = "ｺﾋﾟｰ";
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
            this.ipbInputImage.SelectType = iUtility.iEnum.SelectType.Arrow;
            this.ipbInputImage.Size = new System.Drawing.Size(770, 579);
            this.ipbInputImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            this.ipbInputImage.TabIndex = 0;
            this.ipbInputImage.ZoomMode = mibeVio.iPictureBox.EmZoomMode.Normal;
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
            this.ipbOutputImage.SelectType = iUtility.iEnum.SelectType.Arrow;
            this.ipbOutputImage.Size = new System.Drawing.Size(770, 579);
            this.ipbOutputImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            this.ipbOutputImage.TabIndex = 1;
            this.ipbOutputImage.ZoomMode = mibeVio.iPictureBox.EmZoomMode.Normal;
            this.ipbOutputImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ipbOutputImage_MouseDown);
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
            this.ipbBinaryImage.SelectType = iUtility.iEnum.SelectType.Arrow;
            this.ipbBinaryImage.Size = new System.Drawing.Size(599, 359);
            this.ipbBinaryImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            this.ipbBinaryImage.TabIndex = 1;
            this.ipbBinaryImage.ZoomMode = mibeVio.iPictureBox.EmZoomMode.Normal;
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
            this.ipbBinaryOriginal.SelectType = iUtility.iEnum.SelectType.Arrow;
            this.ipbBinaryOriginal.Size = new System.Drawing.Size(599, 359);
            this.ipbBinaryOriginal.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            this.ipbBinaryOriginal.TabIndex = 2;
            this.ipbBinaryOriginal.ZoomMode = mibeVio.iPictureBox.EmZoomMode.Normal;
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
            // iPictExecArea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 662);
            this.Controls.Add(this.tbcMain);
            this.Controls.Add(this.ssMain);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.menuMainStrip);
            this.Name = "iPictExecArea";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ラベリング";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.iPictExecArea_FormClosing);
            this.Load += new System.EventHandler(this.iPictExecArea_Load);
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
        #endregion
    }
}
