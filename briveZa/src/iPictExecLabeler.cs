/*
 * Hosts an image-labeling window: a source image is shown on input, output and binary tabs, a
 * labeling is computed over it, and a black-and-white copy can be edited by hand on the binary
 * tab. Two companion windows are created on load, placed either from saved settings or around the
 * screen centre, and their layout is saved again on close. The companion windows call back into
 * BinaryCompute and DataChange. Switching to tab 1 rebuilds the labeling from the edited binary
 * image and sends its property list to the list window. Shape selections and a freehand pen on
 * either binary picture box write pen-coloured pixels into FBinaryOutImage and redisplay it, after
 * pushing a bitmap snapshot so Undo and Redo can swap it back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using briveZa.Properties;

using mibeVio;
using iUtility;
using static iUtility.iEnum;
using Color = System.Drawing.Color;

namespace briveZa
{
  public class iPictExecLabeler : Form
  {
    /// <summary>
    /// Set once closing begins, before the companion windows are closed.
    /// </summary>
    public bool       FClose = false;
    public bool       FBlack = true;
    iUtility.iImageLabeling FLabeling;
    /// <summary>
    /// Companion windows created in Load: the list window receives the labeling's property list,
    /// and the binary tool is shown only while tab 2 is selected.
    /// </summary>
    iPictExecLabelerList FListForm;
    iPictExecLabelerBinary FBinaryForm;
    iUtility.iEnum.iPictLabelerType FType;
    iPictExecTypes FExecTypes;
    /// <summary>
    /// FSrcImage is the image passed to the constructor. FBinaryImage holds the thresholded
    /// single-channel result, and FBinaryOutImage is its three-channel copy that every edit writes
    /// into and that undo and redo replace.
    /// </summary>
    iUtility.iImage FSrcImage  ;
    iUtility.iImage FWorkImage    ;
    iUtility.iImage FMaskImage    ;
    iUtility.iImage FBinaryImage    ;
    iUtility.iImage FBinaryOutImage    ;
    iUtility.iImage FOutlineImage ;
    iUtility.iImage FOutputVisibleImage;
    iUtility.iImage FOutputImage;

    Point FLabelerWindowPosition = new Point(0, 0);
    Size FLabelerWindowSize = new Size(0, 0);
    int FLabelerWindowMode;
    Point FLabelerListPosition = new Point(0, 0);
    Size FLabelerListSize = new Size(0, 0);
    Point FLabelerToolPosition = new Point(0, 0);
    Size FLabelerToolSize = new Size(0, 0);
    /// <summary>
    /// Normal-state bounds captured before a maximize or minimize. They are reapplied on restore
    /// and saved to settings when the window closes while maximized.
    /// </summary>
    Point FRestoreLabelerWindowPosition = new Point(0, 0);
    Size FRestoreLabelerWindowSize = new Size(0, 0);
    int   FLabelerWindowScaleIndex = -1;
    string FLabelerWindowScaleText = "";
    private const int WM_CLOSE = 0x0010;
    
    /// <summary>
    /// Current tool and fill value. m_PenColor is written to all three channels: 255 for white, 0
    /// for black.
    /// </summary>
    private PenType m_PenType;
    private byte m_PenColor = 255;
    
    /// <summary>
    /// Image-space points. ptStart and ptEnd bound a shape drag, and ptPenPosOld is the last pen
    /// point a stroke continues from.
    /// </summary>
    private Point ptStart = new Point(0, 0);
    private Point ptEnd = new Point(0, 0);
    private Point ptTemp = new Point(0, 0);
    private Point ptFHPosOld = new Point(0, 0);
    private Point ptPenPosOld = new Point(0, 0);
    List<Point> ptList = new List<Point>();
    
    /// <summary>
    /// Snapshots of the displayed binary bitmap. A new edit pushes onto m_undo and empties m_redo,
    /// while Undo and Redo move the current bitmap onto the opposite stack before popping.
    /// </summary>
    System.Collections.Generic.Stack<System.Drawing.Bitmap> m_undo = new System.Collections.Generic.Stack<System.Drawing.Bitmap>();
    System.Collections.Generic.Stack<System.Drawing.Bitmap> m_redo = new System.Collections.Generic.Stack<System.Drawing.Bitmap>();

    #region Win32起動
    protected override void WndProc(ref Message m)
    {
      if (m.Msg == iWM.SYSCOMMAND)
      {
        // The low four bits of a system command are used by the system, so they are masked off
        // before comparing with the command codes.
        int wParam = (m.WParam.ToInt32() & 0xFFF0);
        switch (wParam)
        {
          case iSC.MAXIMIZE:
            // Maximize records the normal bounds so they can be restored and saved later.
            FRestoreLabelerWindowPosition = Location;
            FRestoreLabelerWindowSize =     Size;
            break;
          case iSC.MINIMIZE:
            // Minimizing from the maximized state keeps the bounds recorded before maximizing
            // instead of overwriting them with maximized ones.
            if (WindowState != FormWindowState.Maximized)
            {
              FRestoreLabelerWindowPosition = Location;
              FRestoreLabelerWindowSize =     Size;
            }
            break;
          case iSC.RESTORE:
            // The base handler restores first, then the recorded bounds are applied over its
            // result. Returning avoids running the base handler a second time.
            base.WndProc(ref m);
            Location = FRestoreLabelerWindowPosition;
            Size =     FRestoreLabelerWindowSize;
            return; // セットしているのでreturn
        }
      }
      if (m.Msg == WM_CLOSE)
      {
        // Tells the list window that this window is closing.
        FListForm.FClosed = true;
      }
      
      base.WndProc(ref m);
    }
    #endregion

    #region Key
    protected override bool ProcessKeyPreview(ref Message m)
    {
      if(tbcMain.SelectedIndex == 2)
      {
        // Tab 2 is the binary tab. Holding Shift shows the original image in place of the
        // binary one, unless the binary tool has shift lock on.
        if ((int)m.WParam == (int)Keys.ShiftKey && FBinaryForm.ShiftLock == false)
        {
          if (m.Msg == iWM.KEYDOWN)
          {
            ipbBinaryOriginal.Visible = true;
            ipbBinaryImage.Visible    = false;
          }
          else if (m.Msg == iWM.KEYUP)
          {
            ipbBinaryOriginal.Visible = false;
            ipbBinaryImage.Visible    = true;
          }
        }
      }
      
      return base.ProcessKeyPreview (ref m);
    }
    #endregion
    
    #region Property
    /// <summary>
    /// Returns a new image built from a copy of the output tab's displayed bitmap.
    /// </summary>
    public iUtility.iImage OutputImage { get { return new iUtility.iImage(new Bitmap(ipbOutputImage.Image)); } }
    public iPictExecTypes ExecTypes { get { return FExecTypes; } }
    #endregion
    
    public iPictExecLabeler(iUtility.iImage image, iPictExecTypes type) : base()
    {
      InitializeComponent();
      
      FSrcImage = image;
      FExecTypes = type;
      FType   = type.labelerType;
      
      // Both binary picture boxes fill the same tab and overlap. Only one is visible at a time,
      // toggled by Shift in ProcessKeyPreview.
      ipbBinaryImage.Dock    = DockStyle.Fill;
      ipbBinaryOriginal.Dock = DockStyle.Fill;
      
      ipbBinaryImage.Visible    = true;
      ipbBinaryOriginal.Visible = false;
    }
    
    #region FormEvent
    /// <summary>
    /// iPictExecLabeler.Loadイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void iPictExecLabeler_Load(object sender, EventArgs e)
    {
      // Restores the saved layout of this window and both companion windows.
      FLabelerWindowMode     = Settings.Default.LabelerWindowMode;
      FLabelerWindowPosition = Settings.Default.LabelerWindowPosition;
      FLabelerWindowSize     = Settings.Default.LabelerWindowSize;
      FLabelerListPosition   = Settings.Default.LabelerListPosition;
      FLabelerListSize       = Settings.Default.LabelerListSize;
      FLabelerToolPosition   = Settings.Default.LabelerToolPosition;
      FLabelerToolSize       = Settings.Default.LabelerToolSize;
      
      // tool
      tsbPenSize.SelectedIndex = 0;
      
      // Form
      if(FLabelerWindowSize.Width == 0 && FLabelerWindowSize.Height == 0)
      {
        // A saved window size of zero by zero means no layout was stored, so the three windows are
        // arranged together: the list window to the right of this one and the binary tool below
        // it.
        FListForm = new iPictExecLabelerList(this);
        FListForm.Size = new Size(Size.Width, FListForm.Height);
        FListForm.ShowInTaskbar = false;
        
        FBinaryForm = new iPictExecLabelerBinary(this);
        FBinaryForm.Size = new Size(FBinaryForm.Width, Size.Height);
        FBinaryForm.ShowInTaskbar = false;
        
        Rectangle area = Screen.PrimaryScreen.Bounds;

        // The group is centred on the primary screen, counting the tool's width and the list's
        // height. For a 1920 by 1080 screen, an 800 by 600 window, a 300-wide tool and a 200-high
        // list, this gives (960 - 1100/2, 540 - 800/2) = (410, 140).
        Point formPoint = new Point(area.Width / 2 - (Width + FBinaryForm.Width) / 2, area.Height / 2 - (Height + FListForm.Height) / 2);
        
        int targetX = formPoint.X;
        int targetY = formPoint.Y;
        
        // A group larger than the screen gives a negative origin, which is clamped to zero.
        if(formPoint.Y < 0)
          targetY = 0;
        if(formPoint.X < 0)
          targetX = 0;
        
        int mainX =       targetX + Width;
        int mainY =       targetY;
        
        int propertyX =   targetX;
        int propertyY =   targetY + Height;
        
        // If this window already reaches the right screen edge the tool goes to x 0, and if it
        // reaches the bottom edge the list goes to y 0.
        if(targetX + Width >= area.Width)
          propertyX =   0;
        if(targetY + Height >= area.Height)
          mainY =       0;
        
        Location = new Point(targetX, targetY);
        FListForm.Location = new Point(mainX, mainY);
        FBinaryForm.Location = new Point(propertyX, propertyY);
      }
      else
      {
        // With a stored layout, each window gets its saved size and a position checked against the
        // primary screen.
        FListForm = new iPictExecLabelerList(this);
        FListForm.Size = FLabelerListSize;
        FListForm.ShowInTaskbar = false;
        
        FBinaryForm = new iPictExecLabelerBinary(this);
        FBinaryForm.Size = FLabelerToolSize;
        FBinaryForm.ShowInTaskbar = false;
        
        Rectangle area = Screen.PrimaryScreen.Bounds;

        // A coordinate is reset to 0 when the window lies wholly left of or above the screen, or
        // starts past its right or bottom edge. With width 800, X -900 becomes 0 while X -500 is
        // kept.
        if(FLabelerWindowPosition.X < -FLabelerWindowSize.Width || FLabelerWindowPosition.X > area.Width)
          FLabelerWindowPosition.X = 0;
        if(FLabelerWindowPosition.Y < -FLabelerWindowSize.Height || FLabelerWindowPosition.Y > area.Height)
          FLabelerWindowPosition.Y = 0;
        
        Location = FLabelerWindowPosition;
        
        if(FLabelerListPosition.X < -FLabelerListSize.Width || FLabelerListPosition.X > area.Width)
          FLabelerListPosition.X = 0;
        if(FLabelerListPosition.Y < -FLabelerListSize.Height || FLabelerListPosition.Y > area.Height)
          FLabelerListPosition.Y = 0;
        
        FListForm.Location = FLabelerListPosition;
        
        if(FLabelerToolPosition.X < -FLabelerToolSize.Width || FLabelerToolPosition.X > area.Width)
          FLabelerToolPosition.X = 0;
        if(FLabelerToolPosition.Y < -FLabelerToolSize.Height || FLabelerToolPosition.Y > area.Height)
          FLabelerToolPosition.Y = 0;
        
        FBinaryForm.Location = FLabelerToolPosition;

        Size = FLabelerWindowSize;
        // Mode 1 is stored for a window closed while maximized. Its saved bounds become the
        // restore bounds, so un-maximizing returns there.
        if(FLabelerWindowMode == 1)
        {
          WindowState = FormWindowState.Maximized;
          FRestoreLabelerWindowPosition = FLabelerWindowPosition;
          FRestoreLabelerWindowSize     = FLabelerWindowSize;
        }
        else
          WindowState = FormWindowState.Normal;
      }

      // Title
      if(FType == iUtility.iEnum.iPictLabelerType.Auto)
        Text = "PictLabeler [RGB - Auto]";
      else if (FType == iUtility.iEnum.iPictLabelerType.Speedy)
        Text = "PictLabeler [RGB - Speedy]";
      else if (FType == iUtility.iEnum.iPictLabelerType.Quality)
        Text = "PictLabeler [RGB - Quality]";
      else
        Text = "PictLabeler";
      
      // Init
      FLabeling = new iUtility.iImageLabeling(FSrcImage);
      // The labeling built from the source alone fills the list window before any binary edit
      // exists.
      FListForm.SetData(FLabeling.FPropertyList);
      
      ipbInputImage.Image = FSrcImage.GetBitmap();
      // The original view shares the input tab's bitmap, while the output tab gets a bitmap of its
      // own.
      ipbBinaryOriginal.Image = ipbInputImage.Image;
      ipbOutputImage.Image = FSrcImage.GetBitmap();
      
      // tool初期化
      SetPenColor(PenColor.Black);
      SetPenType(PenType.Squere);
      // Both undo stacks start empty, so undo and redo start disabled.
      UndoRedoEnable();
      
      // Form
      tbcMain.SelectedIndex = 1;
      // Selecting tab 1 just before this runs the tab handler, which rebuilds the labeling and
      // refreshes the list before the list window appears.
      FListForm.Show();
    }
    
    /// <summary>
    /// iPictExecLabeler.FormClosingイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void iPictExecLabeler_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      // A maximized window saves mode 1 with its normal bounds rather than the maximized ones, so
      // the next load can restore both.
      if(WindowState == FormWindowState.Maximized)
      {
        Settings.Default.LabelerWindowMode =     1;
        Settings.Default.LabelerWindowPosition = FRestoreLabelerWindowPosition;
        Settings.Default.LabelerWindowSize =     FRestoreLabelerWindowSize;
      }
      else
      {
        Settings.Default.LabelerWindowMode =     0;
        Settings.Default.LabelerWindowPosition = Location;
        Settings.Default.LabelerWindowSize =     Size;
      }
      
      Settings.Default.LabelerListPosition = FListForm.Location;
      Settings.Default.LabelerListSize =     FListForm.Size;
      Settings.Default.LabelerToolPosition = FBinaryForm.Location;
      Settings.Default.LabelerToolSize =     FBinaryForm.Size;
      
      Settings.Default.Save();
      
      // Form
      e.Cancel = false;
      FClose = true;
      // Closing this window also closes both companion windows.
      FListForm.Close();
      FBinaryForm.Close();
    }
    #endregion
    
    #region tbcMainイベント
    /// <summary>
    /// tbcMain.SelectedIndexChangedイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tbcMain_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Tab 2 is the binary tab, and only there are the edit buttons and the binary tool window
      // shown.
      if(tbcMain.SelectedIndex == 2)
      {
        BinaryToolVisible(true);
        FBinaryForm.Show();
      }
      else
      {
        BinaryToolVisible(false);
        FBinaryForm.Hide();
      }
      
      if(tbcMain.SelectedIndex == 1)
      {
        // Entering tab 1 rebuilds the labeling from the hand-edited binary image when one exists,
        // converting a multi-channel image to gray first. Otherwise it uses the source alone.
        FBinaryForm.Hide();
        
        // This labeling is a local; the field FLabeling, which DataChange reads, keeps the one
        // built on load.
        iUtility.iImageLabeling FLabeling;
        if(FBinaryOutImage != null)
        {
          if(FBinaryOutImage.Depth > 1)
            FLabeling = new iUtility.iImageLabeling(FSrcImage, iUtility.iImageUtils.Rgb2Gray(FBinaryOutImage));
          else
            FLabeling = new iUtility.iImageLabeling(FSrcImage, FBinaryOutImage);
        }
        else
          FLabeling = new iUtility.iImageLabeling(FSrcImage);
        
        // The labeling's binary image replaces both FBinaryImage and the edit buffer, so later
        // edits start from it. The undo stacks are not cleared here.
        FBinaryImage = FLabeling.BinaryImage;
        FBinaryOutImage = iUtility.iImageUtils.Gray2Rgb(FBinaryImage);
        FListForm.SetData(FLabeling.FPropertyList);
        ipbBinaryImage.Image = FBinaryOutImage.GetBitmap();
      }
    }
    
    /// <summary>
    /// 二値化の実行
    /// </summary>
    /// <param name="min"></param>
    /// <param name="max"></param>
    public void BinaryCompute(int min, int max)
    {
      // Nothing is computed until the input tab has an image.
      if(ipbInputImage.Image != null)
      {
        // Only the Binary and Outline binary types recompute. Outline reads channel 0 of
        // FOutlineImage, so that image must be set before this type is used. The thresholded
        // result is shown, and an RGB copy of it is kept as the editing target.
        if(FExecTypes.bType == iUtility.iEnum.PictBinaryType.Binary)
        {
          // Thresholds a copy of the input bitmap. The gray result is displayed, while pen edits
          // go to its RGB copy in FBinaryOutImage.
          iUtility.iImage srcImage = new iUtility.iImage(new Bitmap(ipbInputImage.Image));
          FBinaryImage = iUtility.iImageUtils.CreateThresholdRange(srcImage, min, max, 0);
          FBinaryOutImage = iUtility.iImageUtils.Gray2Rgb(FBinaryImage);
          ipbBinaryImage.Image = FBinaryImage.GetBitmap();
        }
        else if(FExecTypes.bType == iUtility.iEnum.PictBinaryType.Outline)
        {
          iUtility.iImage srcImage = FOutlineImage.GetOneColorImage(0);
          FBinaryImage = iUtility.iImageUtils.CreateThresholdRange(srcImage, min, max, 0);
          FBinaryOutImage = iUtility.iImageUtils.Gray2Rgb(FBinaryImage);
          ipbBinaryImage.Image = FBinaryImage.GetBitmap();
        }
      }
    }
    #endregion
    
    #region toolイベント
    /// <summary>
    /// tsbUndo.Clickイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tsbUndo_Click(object sender, EventArgs e)
    {
      // The button is enabled only while m_undo holds a snapshot, which keeps the pop inside Undo
      // from running on an empty stack.
      Undo();
      UndoRedoEnable();
    }
    
    /// <summary>
    /// tsbRedo.Clickイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void tsbRedo_Click(object sender, EventArgs e)
    {
      // Likewise guarded by UndoRedoEnable, which enables redo only while m_redo is not empty.
      Redo();
      UndoRedoEnable();
    }
    
    /// <summary>
    /// tsbWhite.Clickイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void tsbWhite_Click(object sender, EventArgs e)
    {
      SetPenColor(PenColor.White);
    }

    /// <summary>
    /// tsbBlack.Clickイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void tsbBlack_Click(object sender, EventArgs e)
    {
      SetPenColor(PenColor.Black);
    }
    
    /// <summary>
    /// tsbSquere.Clickイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void tsbSquere_Click(object sender, EventArgs e)
    {
      SetPenType(PenType.Squere);
    }

    /// <summary>
    /// tsbCircle.Clickイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void tsbCircle_Click(object sender, EventArgs e)
    {
      SetPenType(PenType.Circle);
    }
    
    /// <summary>
    /// tsbLariat.Clickイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void tsbLariat_Click(object sender, EventArgs e)
    {
      SetPenType(PenType.Lariat);
    }

    /// <summary>
    /// tsbPolygon.Clickイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void tsbPolygon_Click(object sender, EventArgs e)
    {
      SetPenType(PenType.Polygon);
    }
    
    /// <summary>
    /// tsbPen.Clickイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void tsbPen_Click(object sender, EventArgs e)
    {
      SetPenType(PenType.Pen);
    }
    #endregion
    
    #region binaryImageイベント
    /// <summary>
    /// ipbBinaryImage.MouseDownイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void ipbBinaryImage_MouseDown(object sender, MouseEventArgs e)
    {
      // Both binary picture boxes share one set of handlers, so a drag behaves the same whether
      // the binary view or the original view is showing.
      BinaryMouseDown(sender, e);
    }

    /// <summary>
    /// ipbBinaryImage.MouseUpイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void ipbBinaryImage_MouseUp(object sender, MouseEventArgs e)
    {
      BinaryMouseUp(sender, e);
    }
    
    /// <summary>
    /// ipbBinaryImage.MouseMoveイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void ipbBinaryImage_MouseMove(object sender, MouseEventArgs e)
    {
      BinaryMouseMove(sender, e);
    }
    
    /// <summary>
    /// ipbBinaryOriginal.MouseDownイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void ipbBinaryOriginal_MouseDown(object sender, MouseEventArgs e)
    {
      BinaryMouseDown(sender, e);
    }

    /// <summary>
    /// ipbBinaryOriginal.MouseUpイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void ipbBinaryOriginal_MouseUp(object sender, MouseEventArgs e)
    {
      BinaryMouseUp(sender, e);
    }
    
    /// <summary>
    /// ipbBinaryOriginal.MouseMoveイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void ipbBinaryOriginal_MouseMove(object sender, MouseEventArgs e)
    {
      BinaryMouseMove(sender, e);
    }
    #endregion
    
    #region Windows Form Designer generated code
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.ToolStrip toolStrip2;
    private System.Windows.Forms.ToolStripButton tsbOK;
    private System.Windows.Forms.ToolStripButton tsbCancel;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton tsbCopy;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripButton tsbUndo;
    private System.Windows.Forms.ToolStripButton tsbRedo;
    private System.Windows.Forms.ToolStripButton tsbWhite;
    private System.Windows.Forms.ToolStripButton tsbBlack;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripButton tsbSquere;
    private System.Windows.Forms.ToolStripButton tsbCircle;
    private System.Windows.Forms.ToolStripButton tsbLariat;
    private System.Windows.Forms.ToolStripButton tsbPolygon;
    private System.Windows.Forms.ToolStripButton tsbPen;
    private System.Windows.Forms.ToolStripLabel toolStripLabel1;
    private System.Windows.Forms.ToolStripComboBox tsbPenSize;
    private System.Windows.Forms.StatusStrip ssMain;
    private System.Windows.Forms.ToolStripLabel toolStripLabel4;
    private System.Windows.Forms.ToolStripComboBox tscbScale;
    private System.Windows.Forms.ToolStripProgressBar pbExec;
    private System.Windows.Forms.ToolStripStatusLabel lblParcent;
    public System.Windows.Forms.TabControl tbcMain;
    private System.Windows.Forms.TabPage tbpInput;
    private mibeVio.iPictureBox ipbInputImage;
    private System.Windows.Forms.TabPage tbpOutput;
    private mibeVio.iPictureBox ipbOutputImage;
    private System.Windows.Forms.TabPage tbpBinary;
    public mibeVio.iPictureBox ipbBinaryImage;
    public mibeVio.iPictureBox ipbBinaryOriginal;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(iPictExecLabeler));
      this.toolStrip2 = new System.Windows.Forms.ToolStrip();
      this.tsbOK = new System.Windows.Forms.ToolStripButton();
      this.tsbCancel = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbCopy = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbUndo = new System.Windows.Forms.ToolStripButton();
      this.tsbRedo = new System.Windows.Forms.ToolStripButton();
      this.tsbWhite = new System.Windows.Forms.ToolStripButton();
      this.tsbBlack = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbSquere = new System.Windows.Forms.ToolStripButton();
      this.tsbCircle = new System.Windows.Forms.ToolStripButton();
      this.tsbLariat = new System.Windows.Forms.ToolStripButton();
      this.tsbPolygon = new System.Windows.Forms.ToolStripButton();
      this.tsbPen = new System.Windows.Forms.ToolStripButton();
      this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
      this.tsbPenSize = new System.Windows.Forms.ToolStripComboBox();
      this.ssMain = new System.Windows.Forms.StatusStrip();
      this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
      this.tscbScale = new System.Windows.Forms.ToolStripComboBox();
      this.pbExec = new System.Windows.Forms.ToolStripProgressBar();
      this.lblParcent = new System.Windows.Forms.ToolStripStatusLabel();
      this.tbcMain = new System.Windows.Forms.TabControl();
      this.tbpInput = new System.Windows.Forms.TabPage();
      this.tbpOutput = new System.Windows.Forms.TabPage();
      this.tbpBinary = new System.Windows.Forms.TabPage();
      this.ipbInputImage = new mibeVio.iPictureBox();
      this.ipbOutputImage = new mibeVio.iPictureBox();
      this.ipbBinaryImage = new mibeVio.iPictureBox();
      this.ipbBinaryOriginal = new mibeVio.iPictureBox();
      this.toolStrip2.SuspendLayout();
      this.ssMain.SuspendLayout();
      this.tbcMain.SuspendLayout();
      this.tbpInput.SuspendLayout();
      this.tbpOutput.SuspendLayout();
      this.tbpBinary.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip2
      // 
      this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOK,
            this.tsbCancel,
            this.toolStripSeparator1,
            this.tsbCopy,
            this.toolStripSeparator2,
            this.tsbUndo,
            this.tsbRedo,
            this.tsbWhite,
            this.tsbBlack,
            this.toolStripSeparator3,
            this.tsbSquere,
            this.tsbCircle,
            this.tsbLariat,
            this.tsbPolygon,
            this.tsbPen,
            this.toolStripLabel1,
            this.tsbPenSize});
      this.toolStrip2.Location = new System.Drawing.Point(0, 0);
      this.toolStrip2.Name = "toolStrip2";
      this.toolStrip2.Size = new System.Drawing.Size(784, 26);
      this.toolStrip2.TabIndex = 9;
      this.toolStrip2.Text = "toolStrip2";
      // 
      // tsbOK
      // 
      this.tsbOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbOK.Image = ((System.Drawing.Image)(resources.GetObject("tsbOK.Image")));
      this.tsbOK.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbOK.Name = "tsbOK";
      this.tsbOK.Size = new System.Drawing.Size(29, 23);
      this.tsbOK.Text = "OK";
      // 
      // tsbCancel
      // 
      this.tsbCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbCancel.Image = ((System.Drawing.Image)(resources.GetObject("tsbCancel.Image")));
      this.tsbCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbCancel.Name = "tsbCancel";
      this.tsbCancel.Size = new System.Drawing.Size(50, 23);
      this.tsbCancel.Text = "Cancel";
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 26);
      // 
      // tsbCopy
      // 
      this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsbCopy.Image")));
      this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbCopy.Name = "tsbCopy";
      this.tsbCopy.Size = new System.Drawing.Size(41, 23);
      this.tsbCopy.Text = "Copy";
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(6, 26);
      // 
      // tsbUndo
      // 
      this.tsbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbUndo.Image = ((System.Drawing.Image)(resources.GetObject("tsbUndo.Image")));
      this.tsbUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbUndo.Name = "tsbUndo";
      this.tsbUndo.Size = new System.Drawing.Size(23, 23);
      this.tsbUndo.Text = "toolStripButton1";
      this.tsbUndo.ToolTipText = "戻る";
      this.tsbUndo.Click += new System.EventHandler(this.tsbUndo_Click);
      // 
      // tsbRedo
      // 
      this.tsbRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbRedo.Image = ((System.Drawing.Image)(resources.GetObject("tsbRedo.Image")));
      this.tsbRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbRedo.Name = "tsbRedo";
      this.tsbRedo.Size = new System.Drawing.Size(23, 23);
      this.tsbRedo.Text = "toolStripButton2";
      this.tsbRedo.ToolTipText = "進む";
      this.tsbRedo.Click += new System.EventHandler(this.tsbRedo_Click);
      // 
      // tsbWhite
      // 
      this.tsbWhite.CheckOnClick = true;
      this.tsbWhite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbWhite.Image = ((System.Drawing.Image)(resources.GetObject("tsbWhite.Image")));
      this.tsbWhite.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbWhite.Name = "tsbWhite";
      this.tsbWhite.Size = new System.Drawing.Size(24, 23);
      this.tsbWhite.Text = "白";
      this.tsbWhite.Click += new System.EventHandler(this.tsbWhite_Click);
      // 
      // tsbBlack
      // 
      this.tsbBlack.CheckOnClick = true;
      this.tsbBlack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbBlack.Image = ((System.Drawing.Image)(resources.GetObject("tsbBlack.Image")));
      this.tsbBlack.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbBlack.Name = "tsbBlack";
      this.tsbBlack.Size = new System.Drawing.Size(24, 23);
      this.tsbBlack.Text = "黒";
      this.tsbBlack.Click += new System.EventHandler(this.tsbBlack_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(6, 26);
      // 
      // tsbSquere
      // 
      this.tsbSquere.CheckOnClick = true;
      this.tsbSquere.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbSquere.Image = ((System.Drawing.Image)(resources.GetObject("tsbSquere.Image")));
      this.tsbSquere.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbSquere.Name = "tsbSquere";
      this.tsbSquere.Size = new System.Drawing.Size(24, 23);
      this.tsbSquere.Text = "□";
      this.tsbSquere.Click += new System.EventHandler(this.tsbSquere_Click);
      // 
      // tsbCircle
      // 
      this.tsbCircle.CheckOnClick = true;
      this.tsbCircle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbCircle.Image = ((System.Drawing.Image)(resources.GetObject("tsbCircle.Image")));
      this.tsbCircle.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbCircle.Name = "tsbCircle";
      this.tsbCircle.Size = new System.Drawing.Size(24, 23);
      this.tsbCircle.Text = "○";
      this.tsbCircle.Click += new System.EventHandler(this.tsbCircle_Click);
      // 
      // tsbLariat
      // 
      this.tsbLariat.CheckOnClick = true;
      this.tsbLariat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbLariat.Image = ((System.Drawing.Image)(resources.GetObject("tsbLariat.Image")));
      this.tsbLariat.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbLariat.Name = "tsbLariat";
      this.tsbLariat.Size = new System.Drawing.Size(24, 23);
      this.tsbLariat.Text = "～";
      this.tsbLariat.Click += new System.EventHandler(this.tsbLariat_Click);
      // 
      // tsbPolygon
      // 
      this.tsbPolygon.CheckOnClick = true;
      this.tsbPolygon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbPolygon.Image = ((System.Drawing.Image)(resources.GetObject("tsbPolygon.Image")));
      this.tsbPolygon.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbPolygon.Name = "tsbPolygon";
      this.tsbPolygon.Size = new System.Drawing.Size(23, 23);
      this.tsbPolygon.Text = "∑";
      this.tsbPolygon.Click += new System.EventHandler(this.tsbPolygon_Click);
      // 
      // tsbPen
      // 
      this.tsbPen.CheckOnClick = true;
      this.tsbPen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbPen.Image = ((System.Drawing.Image)(resources.GetObject("tsbPen.Image")));
      this.tsbPen.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbPen.Name = "tsbPen";
      this.tsbPen.Size = new System.Drawing.Size(23, 23);
      this.tsbPen.Text = "P";
      this.tsbPen.Click += new System.EventHandler(this.tsbPen_Click);
      // 
      // toolStripLabel1
      // 
      this.toolStripLabel1.Name = "toolStripLabel1";
      this.toolStripLabel1.Size = new System.Drawing.Size(0, 23);
      // 
      // tsbPenSize
      // 
      this.tsbPenSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.tsbPenSize.DropDownWidth = 75;
      this.tsbPenSize.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
      this.tsbPenSize.Name = "tsbPenSize";
      this.tsbPenSize.Size = new System.Drawing.Size(75, 26);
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
      this.tbcMain.Location = new System.Drawing.Point(0, 26);
      this.tbcMain.Multiline = true;
      this.tbcMain.Name = "tbcMain";
      this.tbcMain.SelectedIndex = 0;
      this.tbcMain.Size = new System.Drawing.Size(784, 610);
      this.tbcMain.TabIndex = 12;
      this.tbcMain.SelectedIndexChanged += new System.EventHandler(this.tbcMain_SelectedIndexChanged);
      // 
      // tbpInput
      // 
      this.tbpInput.Controls.Add(this.ipbInputImage);
      this.tbpInput.Location = new System.Drawing.Point(4, 4);
      this.tbpInput.Name = "tbpInput";
      this.tbpInput.Padding = new System.Windows.Forms.Padding(3);
      this.tbpInput.Size = new System.Drawing.Size(776, 584);
      this.tbpInput.TabIndex = 0;
      this.tbpInput.Text = "InputImage";
      this.tbpInput.UseVisualStyleBackColor = true;
      // 
      // tbpOutput
      // 
      this.tbpOutput.Controls.Add(this.ipbOutputImage);
      this.tbpOutput.Location = new System.Drawing.Point(4, 4);
      this.tbpOutput.Name = "tbpOutput";
      this.tbpOutput.Padding = new System.Windows.Forms.Padding(3);
      this.tbpOutput.Size = new System.Drawing.Size(776, 584);
      this.tbpOutput.TabIndex = 2;
      this.tbpOutput.Text = "OutputImage";
      this.tbpOutput.UseVisualStyleBackColor = true;
      // 
      // tbpBinary
      // 
      this.tbpBinary.Controls.Add(this.ipbBinaryImage);
      this.tbpBinary.Controls.Add(this.ipbBinaryOriginal);
      this.tbpBinary.Location = new System.Drawing.Point(4, 4);
      this.tbpBinary.Name = "tbpBinary";
      this.tbpBinary.Padding = new System.Windows.Forms.Padding(3);
      this.tbpBinary.Size = new System.Drawing.Size(776, 584);
      this.tbpBinary.TabIndex = 1;
      this.tbpBinary.Text = "BinaryImage";
      this.tbpBinary.UseVisualStyleBackColor = true;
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
      this.ipbInputImage.Size = new System.Drawing.Size(770, 578);
      this.ipbInputImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
      this.ipbInputImage.TabIndex = 0;
      this.ipbInputImage.ZoomMode = mibeVio.iPictureBox.EmZoomMode.Normal;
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
      this.ipbOutputImage.Size = new System.Drawing.Size(770, 578);
      this.ipbOutputImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
      this.ipbOutputImage.TabIndex = 1;
      this.ipbOutputImage.ZoomMode = mibeVio.iPictureBox.EmZoomMode.Normal;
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
      this.ipbBinaryImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ipbBinaryImage_MouseDown);
      this.ipbBinaryImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ipbBinaryImage_MouseMove);
      this.ipbBinaryImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ipbBinaryImage_MouseUp);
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
      this.ipbBinaryOriginal.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ipbBinaryOriginal_MouseDown);
      this.ipbBinaryOriginal.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ipbBinaryOriginal_MouseMove);
      this.ipbBinaryOriginal.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ipbBinaryOriginal_MouseUp);
      // 
      // iPictExecLabeler
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(784, 662);
      this.Controls.Add(this.tbcMain);
      this.Controls.Add(this.ssMain);
      this.Controls.Add(this.toolStrip2);
      this.Name = "iPictExecLabeler";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "ラベリング";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.iPictExecLabeler_FormClosing);
      this.Load += new System.EventHandler(this.iPictExecLabeler_Load);
      this.toolStrip2.ResumeLayout(false);
      this.toolStrip2.PerformLayout();
      this.ssMain.ResumeLayout(false);
      this.ssMain.PerformLayout();
      this.tbcMain.ResumeLayout(false);
      this.tbpInput.ResumeLayout(false);
      this.tbpOutput.ResumeLayout(false);
      this.tbpBinary.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
    
    #region BinaryToolVisible
    /// <summary>
    /// Shows or hides the edit controls together. The tab handler passes true only while the binary
    /// tab is selected.
    /// </summary>
    private void BinaryToolVisible(bool visible)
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
    #endregion
    
    #region toolによって
    /// <summary>
    /// Pushes a clone, so later changes to the caller's bitmap do not alter the snapshot. It clears
    /// redo because a new edit ends the redo history.
    /// </summary>
    void SetUndo(Bitmap bmp)
    {
      m_undo.Push((Bitmap)bmp.Clone());
      m_redo.Clear();
      UndoRedoEnable();
    }

    /// <summary>
    /// Precondition: m_undo is not empty, or Pop throws InvalidOperationException. The displayed
    /// bitmap is copied onto m_redo, and the popped snapshot becomes both the displayed image and
    /// the edit buffer.
    /// </summary>
    public void Undo()
    {
      Bitmap bmp = new Bitmap(ipbBinaryImage.Image);
      m_redo.Push(bmp);
      Bitmap tmp = m_undo.Pop();
      FBinaryOutImage = new iUtility.iImage(tmp);
      ipbBinaryImage.Image = tmp;
    }

    /// <summary>
    /// Mirror of Undo, with the precondition that m_redo is not empty. The current bitmap goes to
    /// m_undo, and the popped one is shown and edited.
    /// </summary>
    public void Redo()
    {
      Bitmap bmp = new Bitmap(ipbBinaryImage.Image);
      m_undo.Push(bmp);
      Bitmap tmp = m_redo.Pop();
      FBinaryOutImage = new iUtility.iImage(tmp);
      ipbBinaryImage.Image = tmp;
    }

    /// <summary>
    /// Called after each stack change so the buttons match the stack contents.
    /// </summary>
    public void UndoRedoEnable()
    {
      tsbUndo.Enabled = (m_undo.Count>0);
      tsbRedo.Enabled = (m_redo.Count>0);
    }

    /// <summary>
    /// Any value other than White selects black, 0.
    /// </summary>
    void SetPenColor(PenColor penColor)
    {
      if(penColor == PenColor.White)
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
    /// Clears all five tool checks, then sets one. The select type is set on both binary picture
    /// boxes, since either may receive the mouse. Pen, and any other value, falls to the last
    /// branch with the Arrow select type.
    /// </summary>
    void SetPenType(PenType penType)
    {
      m_PenType = penType;
      tsbSquere.Checked = false;
      tsbCircle.Checked = false;
      tsbLariat.Checked = false;
      tsbPen.Checked = false;
      tsbPolygon.Checked = false;

      if(penType==PenType.Squere)
      {
        tsbSquere.Checked = true;
        ipbBinaryImage.SelectType = iUtility.iEnum.SelectType.Squere;
        ipbBinaryOriginal.SelectType = iUtility.iEnum.SelectType.Squere;
      }
      else if(penType==PenType.Circle)
      {
        tsbCircle.Checked = true;
        ipbBinaryImage.SelectType = iUtility.iEnum.SelectType.Circle;
        ipbBinaryOriginal.SelectType = iUtility.iEnum.SelectType.Circle;
      }
      else if(penType==PenType.Lariat)
      {
        tsbLariat.Checked = true;
        ipbBinaryImage.SelectType = iUtility.iEnum.SelectType.Lariat;
        ipbBinaryOriginal.SelectType = iUtility.iEnum.SelectType.Lariat;
      }
      else if(penType==PenType.Polygon)
      {
        tsbPolygon.Checked = true;
        ipbBinaryImage.SelectType = iUtility.iEnum.SelectType.Polygon;
        ipbBinaryOriginal.SelectType = iUtility.iEnum.SelectType.Polygon;
      }
      else
      {
        tsbPen.Checked = true;
        ipbBinaryImage.SelectType = iUtility.iEnum.SelectType.Arrow;
        ipbBinaryOriginal.SelectType = iUtility.iEnum.SelectType.Arrow;
      }
    }

    void BinaryMouseDown(object sender, MouseEventArgs e)
    {
      // The sender is either binary picture box; Screen2ImagePos converts the click from control
      // to image coordinates.
      iPictureBox ip = (iPictureBox)sender;
      Point p = ip.Screen2ImagePos(e.X, e.Y);
      
      // The pen snapshots at press so a whole stroke undoes as one step; shapes snapshot on
      // release instead.
      if(m_PenType == PenType.Pen)
      {
        SetUndo(new Bitmap(ipbBinaryImage.Image));
      }
      
      ptStart.X = p.X;
      ptStart.Y = p.Y;
      ptPenPosOld.X = p.X;
      ptPenPosOld.Y = p.Y;
      // bMouse lets BinaryMouseMove paint only while the button is held.
      bMouse = true;
    }
    
    /// <summary>
    /// Applies the given picture box's current selection mask, painting pen colour where the mask
    /// is zero in all three channels across FBinaryImage's extent. When GetMaskImage returns null,
    /// the snapshot is still pushed but no pixel changes.
    /// </summary>
    void KeyDownEnter(object sender)
    {
      iPictureBox ip = (iPictureBox)sender;
      
      SetUndo(new Bitmap(ipbBinaryImage.Image));
      
      iUtility.iImage maskImage = ip.GetMaskImage();
      
      if(maskImage!=null)
      {
        for(int y=0; y<FBinaryImage.Height; y++)
        {
          for(int x=0; x<FBinaryImage.Width; x++)
          {
            if(maskImage[x, y, 0] == 0 && maskImage[x, y, 1] == 0 && maskImage[x, y, 2] == 0)
            {
              FBinaryOutImage[x, y, 0] = m_PenColor;
              FBinaryOutImage[x, y, 1] = m_PenColor;
              FBinaryOutImage[x, y, 2] = m_PenColor;
            }
          }
        }
        // The selection is cleared and the display rebuilt from the edited buffer.
        ip.SelectClear();
        ipbBinaryImage.Image = FBinaryOutImage.GetBitmap();
      }
    }

    /// <summary>
    /// m_alpha is set while the pen is over a transparent pixel; bMouse is true between press and
    /// release.
    /// </summary>
    bool m_alpha;
    bool bMouse;
    void BinaryMouseUp(object sender, MouseEventArgs e)
    {
      iPictureBox ip = (iPictureBox)sender;
      Point p = ip.Screen2ImagePos(e.X, e.Y);
      ptEnd.X = p.X;
      ptEnd.Y = p.Y;
      
      iUtility.iImage maskImage = null;
      
      bMouse = false;
      
      // Square, circle and lariat drags are applied on release, using the picture box's mask.
      if(m_PenType == PenType.Squere || m_PenType == PenType.Circle || m_PenType == PenType.Lariat)
      {
        // A press and release at the same image point is not a drag, so this returns before an
        // undo snapshot is taken.
        if(ptStart.X==ptEnd.X && ptStart.Y==ptEnd.Y)
          return;
        
        SetUndo(new Bitmap(ipbBinaryImage.Image));
        
        maskImage = ip.GetMaskImage();
      }
      else if (m_PenType == PenType.Polygon)
      {
        // Polygon leaves maskImage null, so release changes nothing. The pen and other tools
        // return here, since they paint during moves.
        ;
      }
      else
        return;
      
      if(maskImage!=null)
      {
        // Scans FBinaryImage's extent, so the mask and the edit buffer must be at least that size.
        // A pixel is painted when its mask value is zero in all three channels.
        for(int y=0; y<FBinaryImage.Height; y++)
        {
          for(int x=0; x<FBinaryImage.Width; x++)
          {
            if(maskImage[x, y, 0] == 0 && maskImage[x, y, 1] == 0 && maskImage[x, y, 2] == 0)
            {
              FBinaryOutImage[x, y, 0] = m_PenColor;
              FBinaryOutImage[x, y, 1] = m_PenColor;
              FBinaryOutImage[x, y, 2] = m_PenColor;
            }
          }
        }
        ip.SelectClear();
        ipbBinaryImage.Image = FBinaryOutImage.GetBitmap();
      }
    }
    
    void BinaryMouseMove(object sender, MouseEventArgs e)
    {
      iPictureBox ip = (iPictureBox)sender;
      
      if(bMouse == true)
      {
        // Only the pen paints during a move, and only while the button is held.
        if(m_PenType == PenType.Pen)
        {
          Point p = ip.Screen2ImagePos(e.X, e.Y);
          
          // Points off the image are ignored without moving the stroke origin.
          if (p.X < 0 || p.X >= ipbBinaryImage.Image.Width || p.Y < 0 || p.Y >= ipbBinaryImage.Image.Height)
            return;
          
          Bitmap image = new Bitmap(ipbBinaryImage.Image);
          Color color = image.GetPixel(p.X, p.Y);

          // Alpha is read from the displayed bitmap. A transparent pixel paints nothing and sets
          // m_alpha.
          if(color.A == 0)
          {
            m_alpha = true;
          }
          else if(m_alpha == true)
          {
            // The first opaque point after a transparent stretch only restarts the stroke there,
            // so no line is drawn across the gap.
            ptPenPosOld.X = p.X;
            ptPenPosOld.Y = p.Y;
            m_alpha = false;
          }
          else
          {
            int x, y;
            // Pen size comes from the combo text, whose items run from 1 to 10.
            int s = int.Parse(tsbPenSize.Text);
            
            // A jump larger than the pen size in x or y is bridged with a GDI+ line of width s;
            // this branch does not check source alpha. For s 3, moving from (10,10) to (15,10) is
            // a jump of 5 and draws a line.
            if(Math.Abs(ptPenPosOld.X - p.X) > s || Math.Abs(ptPenPosOld.Y - p.Y) > s)
            {
              Bitmap bitmap = FBinaryOutImage.GetBitmap();
              using (Graphics graphics = Graphics.FromImage(bitmap))
              {
                Pen pen = new Pen(Color.FromArgb(255, m_PenColor, m_PenColor, m_PenColor), s);
                graphics.DrawLine(pen, ptPenPosOld, new Point(p.X, p.Y));
                pen.Dispose();
              }
              // The drawn bitmap is wrapped back into FBinaryOutImage.
              FBinaryOutImage = new iUtility.iImage(bitmap);
            }
            else
            {
              // Small steps paint a square of side 2*(s/2)+1 centred on the point: s 4 gives a 5
              // by 5 block, and s 1 a single pixel. Pixels off the image, or transparent in the
              // source (channel 3 zero), are skipped.
              int a = s / 2;
              for (y=p.Y-a; y<(p.Y+a+1); y++)
              {
                for(x=p.X-a; x<(p.X+a+1);x++)
                {
                  if (x < FBinaryImage.Width && y < FBinaryImage.Height && x >= 0 && y >= 0 && FSrcImage[x, y, 3] != 0)
                  {
                    FBinaryOutImage[x, y, 0] = m_PenColor;
                    FBinaryOutImage[x, y, 1] = m_PenColor;
                    FBinaryOutImage[x, y, 2] = m_PenColor;
                  }
                }
              }
            }
            // The origin advances in both branches, so the next move continues from here.
            ptPenPosOld.X = p.X;
            ptPenPosOld.Y = p.Y;

            ipbBinaryImage.Image = FBinaryOutImage.GetBitmap();
          }
        }
      }
    }
    #endregion
    
    #region PictList
    /// <summary>
    /// Builds a preview from a copy of the source, blacking out each pixel whose gray value from
    /// the labeling lies within min to max and is above thresh. With min 50, max 200 and thresh
    /// 100, a value of 150 turns black while 80 stays. The preview goes only to the binary view;
    /// FBinaryOutImage and the undo stacks are left as they were.
    /// </summary>
    public void DataChange(int min, int max, int thresh)
    {
      int WIDTH   = FLabeling.Width;
      int HEIGHT  = FLabeling.Height;
      int BLOCKCOUNT = FLabeling.FPropertyList.Count;
        
      iUtility.iImage data = FLabeling.GrayImage;
      iUtility.iImage outputImage = new iUtility.iImage(FSrcImage);
      
      for (int y=0; y < HEIGHT; y++) 
      {
        for (int x=0; x < WIDTH; x++)
        {
          int value = (int)data[x,y];
          
          if(value>=min && value<=max && thresh<value)
          {
            outputImage[x, y, 0] = 0;
            outputImage[x, y, 1] = 0;
            outputImage[x, y, 2] = 0;
          }
        }
      }
      ipbBinaryImage.Image = outputImage.GetBitmap();  
    }
    #endregion
  }
}
