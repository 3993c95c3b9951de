/*
 * A tool window that edits a two-threshold binarization range and sends it to the owning
 * iPictExecSharp form. Min and max each have a track bar and a text box kept in step. Each edit
 * clamps min below max, stores the result in FMin/FMax and calls the parent's BinaryCompute. The
 * window snaps against the parent's right edge when dragged near it, hides rather than closes
 * unless the parent's m_close is set, and swaps the parent's original and binary image boxes while
 * Shift is held or ShiftLock is on.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using mibeVio;

namespace briveZa
{
  public partial class iPictExecBinaryForm : Form
  {

    /// <summary>
    /// While checked, ProcessKeyPreview ignores Shift, so the image chosen by the ShiftLock toggle
    /// stays shown.
    /// </summary>
    public bool ShiftLock
    {
      get { return cbShiftLock.Checked; }
    }

    const int WM_SYSCOMMAND = 0x112;
    const int WM_NCLBUTTONDOWN = 0xA1;
    const int WM_NCLBUTTONUP = 0xA2;
    const int WM_NCLBUTTONDBLCLK = 0xA3;
    const int WM_NCMOUSEMOVE = 0xA0;
    const int WM_EXITSIZEMOVE = 0x232;
    const int SC_RESTORE = 0xF120;
    const int SC_MINIMIZE = 0xF020;
    const int SC_MAXIMIZE = 0xF030;

    const int WM_KEYDOWN = 0x100;		// キー押す
    const int WM_KEYUP = 0x101;		// キー上げる

    /// <summary>
    /// Set on a non-client button press, such as a title-bar drag, and cleared on WM_EXITSIZEMOVE;
    /// the docking check in WndProc only runs while it is set.
    /// </summary>
    private bool FMouse = false;
    private iPictExecSharp FParent;
    /// <summary>
    /// The constructor pushes these starting values into the bars and boxes, replacing the
    /// designer's 0 and 255.
    /// </summary>
    int FMin = 10;
    int FMax = 128;

    /// <summary>
    /// Last point applied by FormMoving; a repeat of the same point is skipped.
    /// </summary>
    private Point m_oldMovePoint = new Point(0, 0);

    /// <summary>
    /// Only acts while the parent's tab at index 2 is selected and ShiftLock is off: Shift down
    /// shows the original image, Shift up brings back the binary one. The base call still runs, so
    /// the key also reaches the focused control.
    /// </summary>
    protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
    {
      if (FParent.tbcMain.SelectedIndex == 2 && (int)m.WParam == (int)Keys.ShiftKey && !ShiftLock)
      {
        if (m.Msg == WM_KEYDOWN)
        {
          FParent.ipbBinaryOriginal.Visible = true;
          FParent.ipbBinaryImage.Visible = false;

        }
        else if (m.Msg == WM_KEYUP)
        {
          FParent.ipbBinaryOriginal.Visible = false;
          FParent.ipbBinaryImage.Visible = true;
        }

      }

      return base.ProcessKeyPreview(ref m);
    }

    protected override void WndProc(ref Message m)
    {
      if (m.Msg == WM_NCLBUTTONDOWN)
      {
        FMouse = true;
      }

      int nSubMsg;
      if (m.Msg == WM_NCMOUSEMOVE || m.Msg == WM_EXITSIZEMOVE)   //ドッキング位置でのフォーム移動
      {
        if (FMouse)
        {
          // Snaps when the top edge lies between the parent's top minus this form's height and the
          // parent's bottom, and X is within 20 px of the parent's right edge. Example: parent at
          // X=100 with width 800 has its edge at 900, so any X from 881 to 919 snaps to 900.
          if (FParent.Location.Y - this.Size.Height < Location.Y &&
              FParent.Location.Y + FParent.Size.Height > Location.Y &&
              FParent.Location.X + FParent.Size.Width + 20 > Location.X &&
              FParent.Location.X + FParent.Size.Width - 20 < Location.X)
          {
            Location = new Point(FParent.Location.X + FParent.Size.Width, Location.Y);

            FParent.m_docking = true;
            // Vertical offset from the parent's top, kept while docked.
            FParent.m_dockDef = Location.Y - FParent.Location.Y;
          }
          else
          {
            FParent.m_docking = false;
          }
        }
        if (m.Msg == WM_EXITSIZEMOVE)
        {
          FMouse = false;
        }
      }

      if (m.Msg == WM_SYSCOMMAND)
      {
        // Windows uses the low four bits of a system command's wParam, so they are masked off
        // before the SC_ values are compared.
        nSubMsg = m.WParam.ToInt32() & 0xFFF0;

        switch (nSubMsg)
        {
          case SC_MAXIMIZE:
            FParent.m_docking = false;
            break;
        }
      }
      base.WndProc(ref m);
    }

    public iPictExecBinaryForm(iPictExecSharp parent)
    {
      InitializeComponent();

      FParent = parent;
      trbMin.Value = FMin;
      trbMax.Value = FMax;
      this.tbEdgeMin.Text = FMin.ToString();
      this.tbEdgeMax.Text = FMax.ToString();
    }

    #region イベント

    /// <summary>
    /// Hiding keeps this instance reusable; it only really closes once the parent has set m_close.
    /// </summary>
    private void iPictExecBinaryForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (this.FParent.m_close == false)
      {
        e.Cancel = true;
        this.Hide();
      }
    }

    private void tsmenuCopy_Click(object sender, EventArgs e)
    {
      FParent.ClipboardCopy();
    }

    private void iPictExecBinaryForm_Move(object sender, EventArgs e)
    {
      FParent.FormMoving(this.Location);
    }

    /// <summary>
    /// Moves this form to a given point, skipping the assignment when the point equals the last one
    /// applied.
    /// </summary>
    public void FormMoving(Point pt)
    {
      if (pt.X != m_oldMovePoint.X || pt.Y != m_oldMovePoint.Y)
      {
        m_oldMovePoint = new Point(pt.X, pt.Y);
        this.Location = new Point(pt.X, pt.Y);
      }
    }
    #endregion

    private void rbBlack_CheckedChanged(object sender, EventArgs e)
    {
      if (rbBlack.Checked)
      {
        FParent.m_bBlack = true;
      }
      else
      {
        FParent.m_bBlack = false;
      }
      FParent.BinaryImageUpdate();
    }

    /// <summary>
    /// Reads rbBlack rather than rbWhite, so either handler sets m_bBlack to true only when the
    /// black area is chosen.
    /// </summary>
    private void rbWhite_CheckedChanged(object sender, EventArgs e)
    {
      if (rbBlack.Checked)
      {
        FParent.m_bBlack = true;
      }
      else
      {
        FParent.m_bBlack = false;
      }
      FParent.BinaryImageUpdate();
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      FParent.EndFixed(true);
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      FParent.EndFixed(false);
    }

    private void cbShiftLock_CheckedChanged(object sender, EventArgs e)
    {
      if (cbShiftLock.Checked)
      {
        FParent.ipbBinaryOriginal.Visible = true;
        FParent.ipbBinaryImage.Visible = false;
      }
      else
      {
        FParent.ipbBinaryOriginal.Visible = false;
        FParent.ipbBinaryImage.Visible = true;
      }
    }


    /// <summary>
    /// NumberCheck runs on every key. Only Enter commits the text, and BinaryCompute is called
    /// after any key, Enter or not. The cast to int truncates, so 12.7 becomes 12.
    /// </summary>
    private void tbEdgeMin_KeyDown(object sender, KeyEventArgs e)
    {
      iPictUtil.NumberCheck(e);

      if(e.KeyCode == Keys.Enter)
      {
        int ret = 0;
        try
        {
          double dret;
          if (double.TryParse(this.tbEdgeMin.Text, NumberStyles.Any, null, out dret))
          {
            ret = (int)dret;
          }
    
          // Text that fails to parse leaves ret at 0, which is then raised to the minimum. A value
          // at or above the current max becomes max-1. Example: with max 128, typing 200 gives 127.
          if (this.trbMin.Minimum > ret)
          {
            ret = this.trbMin.Minimum;
          }
          if (this.trbMax.Value <= ret)
          {
            ret = this.trbMax.Value - 1;
          }

        }
        catch
        {
        }
        finally
        {
          this.tbEdgeMin.Text = ret.ToString();
          this.trbMin.Value = ret;
          FMin = ret;

          // Clearing ActiveControl raises Leave, and this flag makes that Leave skip a second
          // parse of the same text.
          FTBMinLeave = true;

          this.ActiveControl = null;
        }
      }

      FParent.BinaryCompute(this.trbMin.Value, this.trbMax.Value);

      
    }
    /// <summary>
    /// Set by the Enter path in tbEdgeMin_KeyDown and cleared by the next tbEdgeMin_Leave.
    /// </summary>
    private bool FTBMinLeave = false;

    /// <summary>
    /// Applies the same parse and clamps as the Enter path when focus leaves without Enter. If the
    /// Enter path has just committed, it only resets the flag.
    /// </summary>
    private void tbEdgeMin_Leave(object sender, EventArgs e)
    {
      if (!FTBMinLeave)
      {
        int ret = 0;
        try
        {
          double dret;
          if (double.TryParse(this.tbEdgeMin.Text, NumberStyles.Any, null, out dret))
          {
            ret = (int)dret;
          }
        
          if (this.trbMin.Minimum > ret)
          {
            ret = this.trbMin.Minimum;
          }
          if (this.trbMax.Value <= ret)
          {
            ret = this.trbMax.Value - 1;
          }
        }
        catch
        {

        }
        finally
        {
          this.tbEdgeMin.Text = ret.ToString();
          this.trbMin.Value = ret;
          FMin = ret;
        }
      }
      else
      {
        FTBMinLeave = false;
      }

      FParent.BinaryCompute(this.trbMin.Value, this.trbMax.Value);
    }

    /// <summary>
    /// Mirrors tbEdgeMin_KeyDown for the upper bound, then sets FTBMaxLeave before dropping focus.
    /// </summary>
    private void tbEdgeMax_KeyDown(object sender, KeyEventArgs e)
    {
      iPictUtil.NumberCheck(e);

      if (e.KeyCode == Keys.Enter)
      {
        int ret = 0;
        try
        {
        double dret;
        if(double.TryParse(this.tbEdgeMax.Text, NumberStyles.Any, null, out dret))
        {
          ret = (int)dret;
        }
        // A value at or below min becomes min+1, and one above the bar's maximum becomes 255.
        // Unparsable text gives 0, so it ends up as min+1.
        if (this.trbMin.Value >= ret)
        {
          ret = this.trbMin.Value + 1;
        }
        if (this.trbMax.Maximum < ret)
        {
          ret = this.trbMax.Maximum;
        }
        }
        catch
        {
        }
        finally
        {
          this.tbEdgeMax.Text = ret.ToString();
          this.trbMax.Value = ret;
          FMax = ret;

          FTBMaxLeave = true;

          this.ActiveControl = null;
        }
      }

      FParent.BinaryCompute(this.trbMin.Value, this.trbMax.Value);

    }
    /// <summary>
    /// Set by the Enter path in tbEdgeMax_KeyDown and cleared by the next tbEdgeMax_Leave.
    /// </summary>
    private bool FTBMaxLeave = false;

    /// <summary>
    /// Same parse and clamps as the Enter path, unless that path has just committed, in which case
    /// it only resets the flag.
    /// </summary>
    private void tbEdgeMax_Leave(object sender, EventArgs e)
    {
      if (!FTBMaxLeave)
      {
        int ret = 0;
        try
        {
          double dret;
          if (double.TryParse(this.tbEdgeMax.Text, NumberStyles.Any, null, out dret))
          {
            ret = (int)dret;
          }
          if (this.trbMin.Value >= ret)
          {
            ret = this.trbMin.Value + 1;
          }
          if (this.trbMax.Maximum < ret)
          {
            ret = this.trbMax.Maximum;
          }
        }
        catch
        {
        }
        finally
        {
          this.tbEdgeMax.Text = ret.ToString();
          this.trbMax.Value = ret;
          FMax = ret;
        }
      }
      else
      {
        FTBMaxLeave = false;
      }

      FParent.BinaryCompute(this.trbMin.Value, this.trbMax.Value);
    }

    /// <summary>
    /// A drag to or past max is pulled back to max-1. Refresh repaints the box at once while the
    /// bar is still being dragged.
    /// </summary>
    private void trbMin_Scroll(object sender, EventArgs e)
    {
      if (this.trbMin.Value >= this.trbMax.Value)
      {
        this.trbMin.Value = trbMax.Value - 1;
      }

      this.tbEdgeMin.Text = trbMin.Value.ToString();
      this.tbEdgeMin.Refresh();
      FMin = trbMin.Value;

      FParent.BinaryCompute(this.FMin, this.FMax);
    }

    /// <summary>
    /// A drag to or below min is pushed up to min+1. Example: with min 100, dragging max to 90
    /// leaves it at 101.
    /// </summary>
    private void trbMax_Scroll(object sender, EventArgs e)
    {
      if (this.trbMax.Value <= trbMin.Value)
      {
        this.trbMax.Value = trbMin.Value + 1;
      }

      this.tbEdgeMax.Text = trbMax.Value.ToString();
      this.tbEdgeMax.Refresh();
      FMax = trbMax.Value;

      FParent.BinaryCompute(this.FMin, this.FMax);
    }
  }
}
