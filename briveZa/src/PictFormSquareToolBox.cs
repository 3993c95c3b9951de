// PictFormSquareToolBox.cs
//.............................................................................
using System;
using System.Windows.Forms;
using static iUtility.iEnum;
using mibeVio;
//.............................................................................
namespace briveZa
{
    public partial class PictFormSquareToolBox : PictFormToolBoxBase
    {
        /// <summary>
        /// Each flag is passed by reference to the base-class helpers by both the KeyDown and the
        /// Leave handler of one text box, so the two handlers share it.
        /// </summary>
        private bool mySigmaTextBoxLeave;
        private bool myDestWidthTextBoxLeave;
        private bool myDestHeightTextBoxLeave;

        //.........................................................................
        public PictFormSquareToolBox(PictForm parent, PictFormType type) : base(parent, type)
        {
            // Must run before ControlPositioning, which reads the location and size of
            // gbSquareTool created here.
            InitializeComponent();

            ControlPositioning();

            // 数値のみ入力可
            tbSigma.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            // Only digits are accepted, so neither a minus sign nor a decimal point can be typed.
            tbDestWidth.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            tbDestHeight.PermitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

            // The designer's "0" is replaced so the output size starts equal to the parent image's
            // size.
            tbDestWidth.Text = parent.ImageWidth.ToString();
            tbDestHeight.Text = parent.ImageHeight.ToString();
        }

        public void ControlPositioning()
        {
            // SSO and SSI both place OK, Cancel and NewTab 6 pixels below the group box: with the
            // box at Y 6 and height 279 they move to Y 291, keeping their X. Other form types
            // leave the buttons where they are.
            switch (FType)
            {
                case PictFormType.SSO:
                    btnOK.Location = new System.Drawing.Point(btnOK.Location.X, gbSquareTool.Location.Y + gbSquareTool.Size.Height + 6);
                    btnCancel.Location = new System.Drawing.Point(btnCancel.Location.X, gbSquareTool.Location.Y + gbSquareTool.Size.Height + 6);
                    btnNewTab.Location = new System.Drawing.Point(btnNewTab.Location.X, gbSquareTool.Location.Y + gbSquareTool.Size.Height + 6);
                    break;
                case PictFormType.SSI:
                    btnOK.Location = new System.Drawing.Point(btnOK.Location.X, gbSquareTool.Location.Y + gbSquareTool.Size.Height + 6);
                    btnCancel.Location = new System.Drawing.Point(btnCancel.Location.X, gbSquareTool.Location.Y + gbSquareTool.Size.Height + 6);
                    btnNewTab.Location = new System.Drawing.Point(btnNewTab.Location.X, gbSquareTool.Location.Y + gbSquareTool.Size.Height + 6);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a code whose tens digit comes from the direction (0 for both, 10 for height, 20
        /// for width) and whose units digit is trbType's 0–2. For example, width with trbType at 1
        /// gives 21, so the result ranges over 0–22.
        /// </summary>
        private int GetTypeNo()
        {
            int typeNo = 0;

            if (rbHeight.Checked)
            {
                typeNo += 10;
            }
            else if (rbWidth.Checked)
            {
                typeNo += 20;
            }

            typeNo += trbType.Value;

            return typeNo;
        }
        /// <summary>
        /// Resizes the output first, then runs the mode's operation with the same width and height.
        /// The sigma trackbar's 0–100 becomes 0.0–1.0 (75 gives 0.75). Both size texts must hold
        /// integers here, because int.Parse throws otherwise.
        /// </summary>
        private void Compute()
        {
            // 出力サイズ変更
            ((PictForm)FParent).SizeChangeSizeChange(int.Parse(tbDestWidth.Text), int.Parse(tbDestHeight.Text));

            // For any other form type, only the resize above takes effect.
            switch (FType)
            {
                case PictFormType.SSO:
                    ((PictForm)FParent).SquareToSquareOut(trbSigma.Value * 0.01, int.Parse(tbDestWidth.Text), int.Parse(tbDestHeight.Text), GetTypeNo(), cbEdge.Checked);
                    break;
                case PictFormType.SSI:
                    ((PictForm)FParent).SquareToSquareIn(trbSigma.Value * 0.01, int.Parse(tbDestWidth.Text), int.Parse(tbDestHeight.Text), GetTypeNo(), cbEdge.Checked);
                    break;
                default:
                    break;
            }
        }
        //.........................................................................
        public override void Initialize()
        {
            // Runs one pass with the controls' current settings.
            Compute();      // とりあえず初期設定だけ実行
        }
        //.........................................................................
        public override void Update(Int32[] values)
        {
            // Expects sigma, width and height in that order. An array with fewer than three
            // entries is ignored, with no recompute.
            if (values.Length < 3)
            {
                return;
            }
            int sigma = values[0];
            int width = values[1];
            int height = values[2];

            // A negative sigma leaves the slider and text unchanged, while zero is applied.
            if (sigma >= 0)
            {
                trbSigma.Value = sigma;
                tbSigma.Text = sigma.ToString();
            }

            // A width or height of zero or less keeps the current text.
            if (width > 0)
            {
                tbDestWidth.Text = width.ToString();
            }

            if (height > 0)
            {
                tbDestHeight.Text = height.ToString();
            }

            // Recomputes even if no value was applied.
            Compute();
        }
        //.........................................................................
        private void trbSigma_Scroll(object sender, EventArgs e)
        {
            // Refresh repaints the text box at once, so the new number shows before Compute runs
            // on the UI thread.
            tbSigma.Text = trbSigma.Value.ToString();
            tbSigma.Refresh();
            Compute();
        }
        //.........................................................................
        private void tbSigma_KeyDown(object sender, KeyEventArgs e)
        {
            // The base helper ties the text box to trbSigma; Compute runs only when it returns
            // true.
            if (TBLinkKeyDown(sender, e, trbSigma, ref mySigmaTextBoxLeave)) Compute();
        }
        //.........................................................................
        private void tbSigma_Leave(object sender, EventArgs e)
        {
            if (TBLinkKeyLeave(sender, e, trbSigma, ref mySigmaTextBoxLeave)) Compute();
        }

        private void tbDestWidth_KeyDown(object sender, KeyEventArgs e)
        {
            // Width is held to 1–640 by the base helper; Compute runs only on a true result.
            // Height below uses the same bounds.
            if (TBKeyDown(sender, e, 1, 640, ref myDestWidthTextBoxLeave)) Compute();
        }
        private void tbDestWidth_Leave(object sender, EventArgs e)
        {
            if (TBKeyLeave(sender, e, 1, 640, ref myDestWidthTextBoxLeave)) Compute();
        }

        private void tbDestHeight_KeyDown(object sender, KeyEventArgs e)
        {
            if (TBKeyDown(sender, e, 1, 640, ref myDestHeightTextBoxLeave)) Compute();
        }
        private void tbDestHeight_Leave(object sender, EventArgs e)
        {
            if (TBKeyLeave(sender, e, 1, 640, ref myDestHeightTextBoxLeave)) Compute();
        }
        //.........................................................................

        private void cbEdge_CheckedChanged(object sender, EventArgs e)
        {
            Compute();
        }

        private void DirectionRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button being cleared and for the one being set, so one
            // direction change runs Compute twice.
            Compute();
        }

        private void trbType_Scroll(object sender, EventArgs e)
        {
            // Value 0 shows 大, which matches the designer's initial label, 1 shows 中 and 2 shows
            // 小. Since trbType's maximum is 2, the default branch is not reached from the slider.
            switch (trbType.Value)
            {
                case 0:
                    lblType.Text = "大";
                    break;
                case 1:
                    lblType.Text = "中";
                    break;
                case 2:
                    lblType.Text = "小";
                    break;
                default:
                    break;
            }

            Compute();
        }
    }
    //.............................................................................
}
