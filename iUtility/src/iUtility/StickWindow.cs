/*
 * Keeps child forms stuck to the edges of a parent form. A child built with its parent checks,
 * after each of its own moves or resizes, whether one of its edges lies less than 10 pixels from
 * the opposite parent edge while overlapping the parent along the other axis; if so it records
 * that side and snaps flush against it. The parent calls ParentMove or ParentResize on every child
 * registered with ChildAdd whenever it moves or resizes, so docked children follow it. It suspends
 * that following while maximized or minimized and puts back its earlier bounds on restore. The
 * parent can also place an image on the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

namespace iUtility
{
  /// <summary>
  /// System command values that WndProc compares against the SYSCOMMAND wParam after masking off
  /// its low four bits.
  /// </summary>
  public static class iSC
  {
    public const int RESTORE   = 0xF120; //Restore          from Maximized
    public const int MINIMIZE  = 0xF020; //Minimize program from Maximized or Restored
    public const int MAXIMIZE  = 0xF030; //Maximize program from Restored
  }

  /// <summary>
  /// Window message identifiers matched against Message.Msg; WndProc reacts only to SYSCOMMAND.
  /// </summary>
  public static class iWM
  {
    public const int CLOSE = 0x10;
    public const int SYSCOMMAND = 0x112;
    public const int NCLBUTTONDOWN = 0xA1;
    public const int NCLBUTTONUP = 0xA2;
    public const int NCLBUTTONDBLCLK = 0xA3;
    public const int NCMOUSEMOVE = 0x0A0;
    public const int EXITSIZEMOVE = 0x232;
    public const int KEYDOWN = 0x100;
    public const int KEYUP = 0x101;
  };

  /// <summary>
  /// Form that docks itself to one side of an iStickParentWindow and is hidden rather than closed
  /// until the parent allows closing.
  /// </summary>
  public class iStickChildWindow : Form
  {
    #region フィールド・プロパティ・enum
    /// <summary>
    /// Side the child is stuck to; None means the parent's moves and resizes leave it where it is.
    /// </summary>
    private DockAnchor FDockAnchor;
    protected iStickParentWindow FParent;
    /// <summary>
    /// Parent location minus child location, taken at snap time. Only the coordinate along the
    /// shared edge is reused: Y for Left and Right, X for Top and Bottom, so the child keeps its
    /// sliding offset along that edge.
    /// </summary>
    private Point FDiff = new Point(0, 0);

    /// <summary>
    /// True while this code sets Location itself, so the Move and Resize handlers it triggers skip
    /// snap detection and do not overwrite the anchor or FDiff.
    /// </summary>
    bool FParentMove;
    public enum DockAnchor
    {
      None,
      Top,
      Bottom,
      Left,
      Right
    }

    private System.ComponentModel.IContainer components = null;
    #endregion

    #region コンストラクタ
    //デザイン用コンストラクタ
    public iStickChildWindow()
      : base()
    {
    }

    //親ウィンドウ指定のコンストラクタ
    public iStickChildWindow( iStickParentWindow parent ) : base()
    {
      // InitializeComponent hooks the Move, Resize, FormClosing and MouseEnter handlers; the
      // parameterless constructor skips it, so a form built that way never snaps.
      InitializeComponent();
      FParent = parent;
    }

    public iStickChildWindow( IContainer container ) : base()
    {
      // FParent stays null here, so the snap handlers and the hide-on-close behaviour do nothing.
      container.Add(this);
      InitializeComponent();
    }
    #endregion

    #region メソッド
    public void Dock( DockAnchor dock )
    {
      // Sets only the anchor; FDiff keeps its last value, initially (0,0), so Dock(Left) followed
      // by ParentMove lines the child's top up with the parent's top.
      FDockAnchor = dock;
    }

    //親ウィンドウ移動時
    public void ParentMove()
    {
      FParentMove = true;
      // Example: the parent is at (500,100) with size 400x300, and a Right child has FDiff.Y =
      // -20. The child goes to (900,120): it sits against the parent's right edge, 20 pixels lower
      // than the parent's top.
      switch (this.FDockAnchor)
      {
        case DockAnchor.Left:
          Location = new Point(FParent.Location.X - this.Size.Width, FParent.Location.Y - FDiff.Y);
          break;
        case DockAnchor.Right:
          Location = new Point(FParent.Location.X + FParent.Size.Width, FParent.Location.Y - FDiff.Y);
          break;
        case DockAnchor.Top:
          Location = new Point(FParent.Location.X - FDiff.X, FParent.Location.Y - this.Size.Height);
          break;
        case DockAnchor.Bottom:
          Location = new Point(FParent.Location.X - FDiff.X, FParent.Location.Y + FParent.Size.Height);
          break;
      }
      FParentMove = false;

    }
    //親ウィンドウリサイズ時

    public void ParentResize()
    {
      // Uses the same placement as ParentMove; after a resize, the parent's new width or height
      // moves Right and Bottom children to its new far edge.
      FParentMove = true;
      switch (this.FDockAnchor)
      {
        case DockAnchor.Left:
          Location = new Point(FParent.Location.X - this.Size.Width, FParent.Location.Y - FDiff.Y);
          break;
        case DockAnchor.Right:
          Location = new Point(FParent.Location.X + FParent.Size.Width, FParent.Location.Y - FDiff.Y);
          break;
        case DockAnchor.Top:
          Location = new Point(FParent.Location.X - FDiff.X, FParent.Location.Y - this.Size.Height);
          break;
        case DockAnchor.Bottom:
          Location = new Point(FParent.Location.X - FDiff.X, FParent.Location.Y + FParent.Size.Height);
          break;
      }
      FParentMove = false;
    }
    #endregion

    #region イベントハンドラ
    //移動時
    private void iStickChildWindow_Move(object sender, EventArgs e)
    {
      // Snapping runs only for moves made by the user or other code, and only when a parent is
      // known.
      if ((!FParentMove) && (FParent!=null))
      {
        // Left dock: the child's right edge lies strictly within 10 pixels of the parent's left
        // edge, and the two overlap vertically. Example: the parent is at X=500 and the child is
        // 200 wide at X=305, so its right edge is 505. That is inside 491..509, so the child is
        // moved to X=300.
        if (((FParent.Location.X - 10) < (Location.X + this.Size.Width)) && 
            ((FParent.Location.X + 10) > (Location.X + this.Size.Width)) &&
            (FParent.Location.Y < (Location.Y + this.Size.Height)) &&
            ((FParent.Location.Y + FParent.Size.Height) > Location.Y))
        {
          FDockAnchor = DockAnchor.Left;
          FDiff = new Point(FParent.Location.X - Location.X, FParent.Location.Y - Location.Y);
          FParentMove = true;
          Location = new Point(FParent.Location.X - this.Size.Width, FParent.Location.Y - FDiff.Y);
          FParentMove = false;
        }
        else if (((FParent.Location.X + (FParent.Size.Width - 10)) < Location.X) &&
                 ((FParent.Location.X + (FParent.Size.Width + 10)) > Location.X) &&
                 (FParent.Location.Y < (Location.Y + Size.Height)) &&
                 ((FParent.Location.Y + FParent.Size.Height) > Location.Y))
        {
          // Right dock: the child's left edge lies strictly within 10 pixels of the parent's right
          // edge. Example: the parent is at X=500 with width 400, and the child is at X=895, so
          // the child snaps to X=900.
          FDockAnchor = DockAnchor.Right;
          FDiff = new Point(FParent.Location.X - Location.X, FParent.Location.Y - Location.Y);
          FParentMove = true;
          Location = new Point(FParent.Location.X + FParent.Size.Width, FParent.Location.Y - FDiff.Y);
          FParentMove = false;
        }
        else if (((FParent.Location.Y - 10) < (Location.Y + Size.Height)) &&
                 ((FParent.Location.Y + 10) > (Location.Y + Size.Height)) &&
                 (FParent.Location.X < (Location.X + Size.Width)) &&
                 ((FParent.Location.X + FParent.Size.Width) > Location.X))
        {
          // Top dock: the child's bottom edge lies strictly within 10 pixels of the parent's top
          // edge, and the two overlap horizontally; the child is then placed so its bottom touches
          // the parent's top.
          FDockAnchor = DockAnchor.Top;
          FDiff = new Point(FParent.Location.X - Location.X, FParent.Location.Y - Location.Y);
          FParentMove = true;
          Location = new Point(FParent.Location.X - FDiff.X, FParent.Location.Y - this.Size.Height);
          FParentMove = false;
        }
        else if (((FParent.Location.Y + (FParent.Size.Height - 10)) < Location.Y) &&
                 (FParent.Location.Y + (FParent.Size.Height + 10) > Location.Y) &&
                 (FParent.Location.X < (Location.X + Size.Width)) &&
                 ((FParent.Location.X + FParent.Size.Width) > Location.X))
        {
          // Bottom dock: the child's top edge lies near the parent's bottom edge, and the child is
          // moved to start exactly at parent Y plus parent height.
          FDockAnchor = DockAnchor.Bottom;
          FDiff = new Point(FParent.Location.X - Location.X, FParent.Location.Y - Location.Y);
          FParentMove = true;
          Location = new Point(FParent.Location.X - FDiff.X, FParent.Location.Y + FParent.Size.Height);
          FParentMove = false;
        }
        else
        {
          // No edge is near enough, so the child is released and later parent moves leave it
          // alone.
          FDockAnchor = DockAnchor.None;
        }
      }
    }

    //リサイズ時
    private void iStickChildWindow_Resize(object sender, EventArgs e)
    {
      // Runs the same edge tests after the child itself is resized, so a resize that brings an
      // edge close to the parent also snaps.
      if ((!FParentMove) && (FParent != null))
      {
        if (((FParent.Location.X - 10) < (Location.X + this.Size.Width)) &&
            ((FParent.Location.X + 10) > (Location.X + this.Size.Width)) && 
            (FParent.Location.Y < (Location.Y + this.Size.Height)) &&
            ((FParent.Location.Y + FParent.Size.Height) > Location.Y))
        {
          FDockAnchor = DockAnchor.Left;
          FDiff = new Point(FParent.Location.X - Location.X, FParent.Location.Y - Location.Y);
          FParentMove = true;
          Location = new Point(FParent.Location.X - this.Size.Width, FParent.Location.Y - FDiff.Y);
          FParentMove = false;
        }
        else if (((FParent.Location.X + (FParent.Size.Width - 10)) < Location.X) &&
                 ((FParent.Location.X + (FParent.Size.Width + 10)) > Location.X) &&
                 (FParent.Location.Y < (Location.Y + Size.Height)) &&
                 ((FParent.Location.Y + FParent.Size.Height) > Location.Y))
        {
          FDockAnchor = DockAnchor.Right;
          FDiff = new Point(FParent.Location.X - Location.X, FParent.Location.Y - Location.Y);
          FParentMove = true;
          Location = new Point(FParent.Location.X + FParent.Size.Width, FParent.Location.Y - FDiff.Y);
          FParentMove = false;
        }
        else if (((FParent.Location.Y - 10) < (Location.Y + Size.Height)) &&
                 ((FParent.Location.Y + 10) > (Location.Y + Size.Height)) &&
                 (FParent.Location.X < (Location.X + Size.Width)) &&
                 ((FParent.Location.X + FParent.Size.Width) > Location.X))
        {
          FDockAnchor = DockAnchor.Top;
          FDiff = new Point(FParent.Location.X - Location.X, FParent.Location.Y - Location.Y);
          FParentMove = true;
          Location = new Point(FParent.Location.X - FDiff.X, FParent.Location.Y - this.Size.Height);
          FParentMove = false;
        }
        else if (((FParent.Location.Y + (FParent.Size.Height - 10)) < Location.Y) &&
                 (FParent.Location.Y + (FParent.Size.Height + 10) > Location.Y) &&
                 (FParent.Location.X < (Location.X + Size.Width)) &&
                 ((FParent.Location.X + FParent.Size.Width) > Location.X))
        {
          FDockAnchor = DockAnchor.Bottom;
          FDiff = new Point(FParent.Location.X - Location.X, FParent.Location.Y - Location.Y);
          FParentMove = true;
          Location = new Point(FParent.Location.X - FDiff.X, FParent.Location.Y + FParent.Size.Height);
          FParentMove = false;
        }
        else
        {
          FDockAnchor = DockAnchor.None;
        }
      }
    }

    private void iStickChildWindow_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Until the parent sets FClose, closing only hides the child. It stays in the parent's list
      // and keeps being repositioned, so it can be shown again.
      if (FParent != null && !FParent.FClose)
      {
        e.Cancel = true;
        this.Hide();
      }
    }

    void iStickChildWindow_MouseEnter( object sender, EventArgs e )
    {
			// Gives the child focus as soon as the pointer enters it.
			Activate();
    } 
    #endregion

    #region Component Designer generated code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // iStickChildWindow
      // 
      this.ClientSize = new System.Drawing.Size(284, 262);
      this.Name = "iStickChildWindow";
      this.FormClosing += new FormClosingEventHandler(this.iStickChildWindow_FormClosing);
      this.MouseEnter += new System.EventHandler(this.iStickChildWindow_MouseEnter);
      this.Move += new System.EventHandler(this.iStickChildWindow_Move);
      this.Resize += new System.EventHandler(this.iStickChildWindow_Resize);
      this.ResumeLayout(false);

    }
    #endregion
  } //class iStickChild

  /// <summary>
  /// Form that carries stuck child windows with it as it moves and resizes, and that can copy
  /// images to the clipboard.
  /// </summary>
  public class iStickParentWindow : Form
  {
    #region 定数定義
    /// <summary>
    /// Same values as iWM and iSC; WndProc compares against those classes, not these constants.
    /// </summary>
    public const int CLOSE = 0x10;
    public const int SYSCOMMAND = 0x112;
    public const int NCLBUTTONDOWN = 0xA1;
    public const int NCLBUTTONUP = 0xA2;
    public const int NCLBUTTONDBLCLK = 0xA3;
    public const int NCMOUSEMOVE = 0x0A0;
    public const int EXITSIZEMOVE = 0x232;
    public const int KEYDOWN = 0x100;
    public const int KEYUP = 0x101;
    public const int RESTORE   = 0xF120;
    public const int MINIMIZE  = 0xF020;
    public const int MAXIMIZE  = 0xF030;
    #endregion

    #region 変数定義
    /// <summary>
    /// When false, moves and resizes are not passed on to the children.
    /// </summary>
    protected bool FDocking = true;
    /// <summary>
    /// Read by each child's FormClosing handler; set it to true before closing so the children
    /// really close instead of hiding.
    /// </summary>
    public    bool FClose = false;
    /// <summary>
    /// Children repositioned on every parent move or resize; ChildAdd does not check for
    /// duplicates, and a duplicate is simply repositioned twice.
    /// </summary>
    protected List<iStickChildWindow> FChildList;
    private System.ComponentModel.IContainer components = null;
    #endregion
    
    #region メッセージフック処理

    /// <summary>
    /// Docking state saved before maximize or minimize, and put back on restore.
    /// </summary>
    protected bool FOldDocking = false;
    protected override void WndProc( ref Message m ) 
    {
			switch(m.Msg)
      {
        case iWM.SYSCOMMAND:
				{
					// The low four bits of a system command's wParam are used by Windows itself,
					// so they are cleared before the command is compared.
					int command = m.WParam.ToInt32() & 0xfff0;
					switch( command )
					{
						case iSC.MAXIMIZE:
							// Before maximizing, saves the docking state and the normal bounds,
							// then stops children following the maximized window.
							FOldDocking = FDocking;
							FDocking	= false;
              FRestoreExecWindowPosition = this.Location;
              FRestoreExecWindowSize = this.Size;
							break;
						case iSC.MINIMIZE:
							// Minimizing from the maximized state skips the save, because the
							// state and bounds from before the maximize are already stored and
							// must not be replaced.
							if(this.WindowState != FormWindowState.Maximized) 
							{
                FOldDocking = FDocking;
                FDocking	= false;
                FRestoreExecWindowPosition = this.Location;
                FRestoreExecWindowSize = this.Size;
							}
							break;
						case iSC.RESTORE:
							FDocking = FOldDocking;
							// The restore is processed first and the saved bounds applied
							// afterwards, so they are the final bounds. Because docking is already
							// turned back on, the resulting Move and Resize carry the children
							// along. The return prevents the message from being handled a second
							// time.
							base.WndProc( ref m );
							Location = FRestoreExecWindowPosition;
							Size     = FRestoreExecWindowSize;
							return;
					}
				}
				break;
			}
      base.WndProc(ref m);
    }

    /// <summary>
    /// Location and Size recorded just before a maximize or minimize; (0,0) values would be applied
    /// if a restore came before any such save.
    /// </summary>
    protected Point FRestoreExecWindowPosition = new Point(0,0);
    protected Size  FRestoreExecWindowSize     = new Size(0,0);
    #endregion

    #region コンストラクタ
    public iStickParentWindow() : base()
    {
      InitializeComponent();
      FChildList = new List<iStickChildWindow>();
    }

    public iStickParentWindow( IContainer container ) : base()
    {
      container.Add( this );
      InitializeComponent();
      FChildList = new List<iStickChildWindow>();
    }
    #endregion
    
    #region メソッド
    public void ChildAdd(iStickChildWindow cw)
    {
      // Registers the child for move and resize propagation only; the child must also have been
      // built with this form as its parent for its own snapping to work.
      FChildList.Add(cw);
    }
    #endregion

    #region イベントハンドラ
    //移動
    private void StickParentWindow_Move(object sender, EventArgs e)
    {
      // Each child repositions itself from its own anchor; children whose anchor is None stay
      // where they are.
      if (FDocking)
      {
        foreach (iStickChildWindow child in FChildList)
        {
          child.ParentMove();
        }
      }
    }
    //リサイズ
    private void StickParentWindow_Resize(object sender, EventArgs e)
    {
      // Passed on on every resize, so Right and Bottom children follow the parent's changing far
      // edge.
      if (FDocking)
      {
        foreach (iStickChildWindow child in FChildList)
        {
          child.ParentResize();
        }
      }
    }
    #endregion

    #region メソッド
    /// <summary>
    /// Puts two clipboard formats into one data object: a plain bitmap, and the image as a PNG
    /// stream. A null image is ignored.
    /// </summary>
    public void ClipboardCopy(Image img)
    {
      if (img == null)
      {
        return;
      }
      // The PNG encoding keeps any alpha channel and is registered below under the format name
      // "PNG".
      MemoryStream ms = new MemoryStream();
      img.Save(ms,System.Drawing.Imaging.ImageFormat.Png);
      DataObject docopy = new DataObject();//クリップボードに登録するためのオブジェクト

      Bitmap w_Temp = new Bitmap(img);

      Bitmap w_Temp2 = new Bitmap(w_Temp.Width, w_Temp.Height, PixelFormat.Format32bppArgb);

      using (Graphics g = Graphics.FromImage(w_Temp2))
      {

        // Fills the canvas with black before drawing, so in the bitmap format any transparent area
        // of the image shows as black.
        g.FillRectangle(Brushes.Black, new Rectangle(0, 0, w_Temp2.Width, w_Temp2.Height));

        g.DrawImage(w_Temp, 0, 0);

      }

      // The flattened 32-bit copy is offered as the standard bitmap format, next to the PNG
      // stream.
      docopy.SetData(DataFormats.Bitmap, w_Temp2); //クリップボードに登録

      // PNG 形式で生成されたストリームをデータとして登録

      docopy.SetData("PNG", ms);

      iClipboard.SetDataObject(docopy);//クリップボードに入れる
    }

    void iStickParentWindow_MouseEnter( object sender, EventArgs e )
    {
			// Gives the parent focus as soon as the pointer enters it.
			Activate();
    }
    #endregion

    #region Component Designer generated code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // iStickParentWindow
      // 
      this.ClientSize = new System.Drawing.Size(284, 262);
      this.Name = "iStickParentWindow";
      this.MouseEnter += new System.EventHandler(this.iStickParentWindow_MouseEnter);
      this.Move += new System.EventHandler(this.StickParentWindow_Move);
      this.Resize += new System.EventHandler(this.StickParentWindow_Resize);
      this.ResumeLayout(false);

    }
    #endregion
  } //class iStickParentWindow
} //namespace iUtility
