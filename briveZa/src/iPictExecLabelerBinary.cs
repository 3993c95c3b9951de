/*
 * Builds by code a tool window with one toggle button; while the button is pressed, the labeler's
 * original image is shown instead of its binary one by switching the parent's picture boxes
 * directly. Closing only hides the window until the parent sets FClose, so the same instance can
 * be shown again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace briveZa
{
  /// <summary>
  /// ラベラーの二値化タブ用ツールウィンドウ
  /// </summary>
  public class iPictExecLabelerBinary : Form
  {
    private iPictExecLabeler FParent;
    private CheckBox cbShiftLock;

    public bool ShiftLock
    {
      get { return cbShiftLock.Checked; }
    }

    public iPictExecLabelerBinary(iPictExecLabeler parent)
    {
      FParent = parent;

      cbShiftLock = new CheckBox();
      cbShiftLock.Appearance = Appearance.Button;
      cbShiftLock.Location = new Point(9, 9);
      cbShiftLock.Size = new Size(213, 35);
      cbShiftLock.Text = "ShiftLock";
      cbShiftLock.UseVisualStyleBackColor = true;
      cbShiftLock.CheckedChanged += new EventHandler(cbShiftLock_CheckedChanged);

      ClientSize = new Size(234, 626);
      Controls.Add(cbShiftLock);
      FormBorderStyle = FormBorderStyle.SizableToolWindow;
      Name = "iPictExecLabelerBinary";
      StartPosition = FormStartPosition.Manual;
      Text = "ParameterToolBox";
      FormClosing += new FormClosingEventHandler(iPictExecLabelerBinary_FormClosing);
    }

    // ラベラーが閉じるまでは隠すだけ
    private void iPictExecLabelerBinary_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Cancelling keeps the form and its toggle state for the next Show; once the parent is
      // closing, the close goes through.
      if (FParent.FClose == false)
      {
        e.Cancel = true;
        Hide();
      }
    }

    // ShiftLock中は元画像を表示したままにする
    private void cbShiftLock_CheckedChanged(object sender, EventArgs e)
    {
      // The two boxes are always set opposite, so exactly one of them is visible.
      FParent.ipbBinaryOriginal.Visible = cbShiftLock.Checked;
      FParent.ipbBinaryImage.Visible = !cbShiftLock.Checked;
    }
  }
}
