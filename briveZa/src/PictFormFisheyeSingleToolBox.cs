/*
 * Provides the tool window that sets up a single fisheye image effect on the parent PictForm, in
 * one of two modes chosen by FType: ESA, which hides the corner panel, and ESM, which shows it.
 * Sliders and digit-only text boxes for type, view/zoom, sigma and the X/Y weights push their
 * values into the parent. Type or view changes call AllCompute, which reinitialises the fisheye
 * before recomputing the image. Sigma and the clamp box call Compute, which only recomputes.
 * Weight changes are sent with SetFisheyeWets only for the checked corner buttons, where axis 1 is
 * X, axis 0 is Y, and corners 0–3 are TL, TR, BL and BR.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using static iUtility.iEnum;
using Color = System.Drawing.Color;

namespace briveZa
{
    public class PictFormFisheyeSingleToolBox : PictFormToolBoxBase
    {
        /// <summary>
        /// One flag per linked text box, passed by ref to the base TBLinkKeyDown/TBLinkKeyLeave
        /// helpers so each box keeps its own state between the KeyDown and Leave events.
        /// </summary>
        private bool myViewTextBoxLeave = false;
        private bool mySigmaTextBoxLeave = false;
        private bool myXTextBoxLeave = false;
        private bool myYTextBoxLeave = false;
        private System.ComponentModel.IContainer components = null;
        private GroupBox gbFisheyeTool;
        private mibeVio.iTextBox tbView;
        private Label lblView;
        private TrackBar trbView;
        private GroupBox gbCompRange;
        private CheckBox cbBR;
        private CheckBox cbBL;
        private CheckBox cbTR;
        private mibeVio.iTextBox tbY;
        private CheckBox cbXY;
        private TrackBar trbY;
        private Label label10;
        private CheckBox cbTL;
        private TrackBar trbX;
        private mibeVio.iTextBox tbX;
        private Label label8;
        private CheckBox cbEdge;
        private mibeVio.iTextBox tbSigma;
        private Label lblSigma;
        private TrackBar trbSigma;
        private GroupBox gbType;
        private Label lblType;
        private TrackBar trbType;

        public PictFormFisheyeSingleToolBox(PictForm parent, PictFormType type)
            : base(parent, type)
        {
            // InitializeComponent must run first, because ControlPositioning and the lines below
            // use the controls it creates.
            this.InitializeComponent();
            this.ControlPositioning();
            // The corner buttons use blue to mean "included"; the designer marks all four as
            // checked, so they all start blue.
            this.cbTL.BackColor = this.cbTL.Checked ? Color.Blue : SystemColors.Control;
            this.cbTR.BackColor = this.cbTR.Checked ? Color.Blue : SystemColors.Control;
            this.cbBL.BackColor = this.cbBL.Checked ? Color.Blue : SystemColors.Control;
            this.cbBR.BackColor = this.cbBR.Checked ? Color.Blue : SystemColors.Control;
            // The designer sets PermitChars to null, so the digit-only filter has to be set after
            // InitializeComponent.
            this.tbView.PermitChars = new char[]{'0', '1', '2', '3', '4', '5', '6', '7', '8', '9'};
            this.tbSigma.PermitChars = new char[]{'0', '1', '2', '3', '4', '5', '6', '7', '8', '9'};
            this.tbX.PermitChars = new char[]{'0', '1', '2', '3', '4', '5', '6', '7', '8', '9'};
            this.tbY.PermitChars = new char[]{'0', '1', '2', '3', '4', '5', '6', '7', '8', '9'};
        }
        public void ControlPositioning()
        {
            // Only ESA and ESM are handled; for any other FType the designer layout stays
            // unchanged.
            switch (this.FType)
            {
                case PictFormType.ESA:
                    // ESA hides the corner/weight panel and the clamp box, then stacks View and
                    // Sigma straight under gbType. For example, gbType at y 18 with height 64 puts
                    // lblView at 88, trbView at 103, lblSigma at 154 and trbSigma at 169. That
                    // makes the group 6+169+45+6 = 226 high and puts the buttons at y 238.
                    this.gbCompRange.Visible = false;
                    this.cbEdge.Visible = false;
                    this.lblView.Location = new Point(6, this.gbType.Location.Y + this.gbType.Size.Height + 6);
                    this.trbView.Location = new Point(6, this.lblView.Location.Y + 15);
                    this.tbView.Location = new Point(this.trbView.Location.X + 146, this.trbView.Location.Y + 9);
                    this.lblSigma.Location = new Point(6, this.trbView.Location.Y + this.trbView.Size.Height + 6);
                    this.trbSigma.Location = new Point(6, this.lblSigma.Location.Y + 15);
                    this.tbSigma.Location = new Point(this.trbSigma.Location.X + 146, this.trbSigma.Location.Y + 9);
                    this.gbFisheyeTool.Size = new Size(this.gbFisheyeTool.Size.Width, 6 + this.trbSigma.Location.Y + this.trbSigma.Size.Height + 6);
                    // Raises the designer maximum of 2 to 3, so all four type labels A–D in
                    // trbType_Scroll can be reached.
                    this.trbType.Maximum = 3;
                    this.lblType.Text = "A型";
                    this.lblView.Text = "View";
                    this.trbView.Value = 50;
                    this.tbView.Text = "50";
                    this.btnOK.Location = new Point(btnOK.Location.X, this.gbFisheyeTool.Location.Y + this.gbFisheyeTool.Size.Height + 6);
                    this.btnCancel.Location = new Point(btnCancel.Location.X, this.gbFisheyeTool.Location.Y + this.gbFisheyeTool.Size.Height + 6);
                    this.btnNewTab.Location = new Point(btnNewTab.Location.X, this.gbFisheyeTool.Location.Y + this.gbFisheyeTool.Size.Height + 6);
                    break;
                case PictFormType.ESM:
                    this.gbCompRange.Visible = true;
                    this.cbEdge.Visible = false;
                    // ESM keeps the designer positions, so with trbSigma at y 317 the group
                    // becomes 374 high and the buttons go to y 386.
                    this.gbFisheyeTool.Size = new Size(this.gbFisheyeTool.Size.Width, 6 + this.trbSigma.Location.Y + this.trbSigma.Size.Height + 6);
                    this.trbType.Maximum = 3;
                    this.lblType.Text = "A型";
                    this.lblView.Text = "Zoom";
                    this.trbView.Value = 50;
                    this.tbView.Text = "50";
                    this.btnOK.Location = new Point(btnOK.Location.X, this.gbFisheyeTool.Location.Y + this.gbFisheyeTool.Size.Height + 6);
                    this.btnCancel.Location = new Point(btnCancel.Location.X, this.gbFisheyeTool.Location.Y + this.gbFisheyeTool.Size.Height + 6);
                    this.btnNewTab.Location = new Point(btnNewTab.Location.X, this.gbFisheyeTool.Location.Y + this.gbFisheyeTool.Size.Height + 6);
                    break;
            }
        }
        /// <summary>
        /// Full recompute. It reinitialises the parent's fisheye from the view and type sliders,
        /// then runs the same image pass as Compute. The view value goes through unscaled (0–100),
        /// while sigma is scaled to 0–1.
        /// </summary>
        private void AllCompute()
        {
            switch (this.FType)
            {
                case PictFormType.ESA:
                    ((PictForm)this.FParent).FisheyeSingleAutoInit((double)this.trbView.Value, this.trbType.Value);
                    break;
                case PictFormType.ESM:
                    ((PictForm)this.FParent).FisheyeSingleManualInit((double)this.trbView.Value, this.trbType.Value);
                    break;
            }
            ((PictForm)this.FParent).FormImageCompute((double)trbSigma.Value * 0.01, this.cbEdge.Checked);
            ((PictForm)this.FParent).ImageRefresh();
        }
        /// <summary>
        /// Recomputes and redraws with the current sigma and clamp state without reinitialising,
        /// which is enough when only those two inputs changed. Sigma 100 becomes 1.0, and 37
        /// becomes 0.37.
        /// </summary>
        private void Compute()
        {
            ((PictForm)this.FParent).FormImageCompute((double)trbSigma.Value * 0.01, this.cbEdge.Checked);
            ((PictForm)this.FParent).ImageRefresh();
        }
        public override void Initialize()
        {
            // Initialisation is a full recompute, so the parent image reflects every control's
            // starting value.
            this.AllCompute();
        }
        /// <summary>
        /// Applies externally supplied values in the order sigma, view, X weight, Y weight. Any
        /// negative entry leaves its control as it is, so {-1, 70, -1, -1} changes only the view.
        /// Arrays shorter than 4 are ignored entirely. Values above a slider's Maximum of 100 make
        /// TrackBar.Value throw. Setting Value in code does not raise Scroll, so the handlers below
        /// do not run again.
        /// </summary>
        public override void Update(int[] values)
        {
            if (values.Length < 4) return;
            int gl1  = values[0];//sigma
            int gl2  = values[1];//view
            int wet1 = values[2];//wetX
            int wet2 = values[3];//wetY

            if (gl1 >= 0)
            {
                trbSigma.Value = gl1;
                this.tbSigma.Text = gl1.ToString();
            }
            if (gl2 >= 0)
            {
                trbView.Value = gl2;
                this.tbView.Text = gl2.ToString();
            }
            if (wet1 >= 0)
            {
                trbX.Value = wet1;
                tbX.Text = wet1.ToString();
                // X and Y are sent on their own here, without applying the XY link, and only to
                // checked corners; one full recompute follows at the end.
                this.SendCornerWets(1, wet1);
            }
            if (wet2 >= 0)
            {
                trbY.Value = wet2;
                tbY.Text = wet2.ToString();
                this.SendCornerWets(0, wet2);
            }
            this.AllCompute();
        }
        /// <summary>
        /// axis 1 carries the X weight and axis 0 the Y weight; the corner index follows the button
        /// order TL=0, TR=1, BL=2, BR=3.
        /// </summary>
        private void SendCornerWets(int axis, int value)
        {
            if (this.cbTL.Checked) ((PictForm)this.FParent).SetFisheyeWets(axis, 0, value);
            if (this.cbTR.Checked) ((PictForm)this.FParent).SetFisheyeWets(axis, 1, value);
            if (this.cbBL.Checked) ((PictForm)this.FParent).SetFisheyeWets(axis, 2, value);
            if (this.cbBR.Checked) ((PictForm)this.FParent).SetFisheyeWets(axis, 3, value);
        }
        #region Control-Event
        /// <summary>
        /// Sends the X weight to every checked corner and, when XY is linked, the Y weight too,
        /// which the callers have already made equal to X. It then does a full recompute.
        /// </summary>
        private void FisheyeXCheckUpdate()
        {
            if (this.cbTL.Checked)
            {
                ((PictForm)this.FParent).SetFisheyeWets(1, 0, this.trbX.Value);
                if (this.cbXY.Checked) ((PictForm)this.FParent).SetFisheyeWets(0, 0, this.trbY.Value);
            }
            if (this.cbTR.Checked)
            {
                ((PictForm)this.FParent).SetFisheyeWets(1, 1, this.trbX.Value);
                if (this.cbXY.Checked) ((PictForm)this.FParent).SetFisheyeWets(0, 1, this.trbY.Value);
            }
            if (this.cbBL.Checked)
            {
                ((PictForm)this.FParent).SetFisheyeWets(1, 2, this.trbX.Value);
                if (this.cbXY.Checked) ((PictForm)this.FParent).SetFisheyeWets(0, 2, this.trbY.Value);
            }
            if (this.cbBR.Checked)
            {
                ((PictForm)this.FParent).SetFisheyeWets(1, 3, trbX.Value);
                if (this.cbXY.Checked) ((PictForm)this.FParent).SetFisheyeWets(0, 3, this.trbY.Value);
            }
            this.AllCompute();
        }
        /// <summary>
        /// Mirror of FisheyeXCheckUpdate with Y as the primary axis; cbXY_CheckedChanged also uses
        /// it after copying X into Y.
        /// </summary>
        private void FisheyeYCheckUpdate()
        {
            if (this.cbTL.Checked)
            {
                ((PictForm)this.FParent).SetFisheyeWets(0, 0, this.trbY.Value);
                if (this.cbXY.Checked) ((PictForm)this.FParent).SetFisheyeWets(1, 0, this.trbX.Value);
            }
            if (this.cbTR.Checked)
            {
                ((PictForm)this.FParent).SetFisheyeWets(0, 1, this.trbY.Value);
                if (this.cbXY.Checked) ((PictForm)this.FParent).SetFisheyeWets(1, 1, this.trbX.Value);
            }
            if (this.cbBL.Checked)
            {
                ((PictForm)this.FParent).SetFisheyeWets(0, 2, this.trbY.Value);
                if (this.cbXY.Checked) ((PictForm)this.FParent).SetFisheyeWets(1, 2, this.trbX.Value);
            }
            if (this.cbBR.Checked)
            {
                ((PictForm)this.FParent).SetFisheyeWets(0, 3, this.trbY.Value);
                if (this.cbXY.Checked) ((PictForm)this.FParent).SetFisheyeWets(1, 3, this.trbX.Value);
            }
            this.AllCompute();
        }
        /// <summary>
        /// Keeps the text box in step with the slider. Refresh repaints it right away, before the
        /// possibly slow recompute.
        /// </summary>
        private void trbX_Scroll(object sender, EventArgs e)
        {
            this.tbX.Text = this.trbX.Value.ToString();
            tbX.Refresh();
            // When XY is linked, Y follows X on the slider and in the text box before the weights
            // are sent.
            if (this.cbXY.Checked)
            {
                this.trbY.Value = this.trbX.Value;
                this.tbY.Text = this.trbX.Value.ToString();
                this.tbY.Refresh();
            }
            this.FisheyeXCheckUpdate();
        }
        private void tbX_KeyDown(object sender, KeyEventArgs e)
        {
            // The shared base helper decides whether the key press committed a value to trbX; only
            // then are the link and the weights applied.
            if (this.TBLinkKeyDown(sender, e, this.trbX, ref myXTextBoxLeave))
            {
                if (this.cbXY.Checked)
                {
                    this.trbY.Value = trbX.Value;
                    this.tbY.Text = this.trbX.Value.ToString();
                    tbY.Refresh();
                }
                this.FisheyeXCheckUpdate();
            }
        }
        private void tbX_Leave(object sender, EventArgs e)
        {
            // Same as tbX_KeyDown but triggered by leaving the box. The shared flag lets the
            // helper coordinate with the KeyDown path.
            if (this.TBLinkKeyLeave(sender, e, this.trbX, ref myXTextBoxLeave))
            {
                if (this.cbXY.Checked)
                {
                    this.trbY.Value = trbX.Value;
                    this.tbY.Text = this.trbX.Value.ToString();
                    this.tbY.Refresh();
                }
                this.FisheyeXCheckUpdate();
            }
        }
        /// <summary>
        /// Y-side mirror of trbX_Scroll: with the link on, X follows Y.
        /// </summary>
        private void trbY_Scroll(object sender, EventArgs e)
        {
            this.tbY.Text = this.trbY.Value.ToString();
            this.tbY.Refresh();
            if (this.cbXY.Checked)
            {
                this.trbX.Value = trbY.Value;
                this.tbX.Text = trbY.Value.ToString();
                this.tbX.Refresh();
            }
            this.FisheyeYCheckUpdate();
        }
        private void tbY_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.TBLinkKeyDown(sender, e, this.trbY, ref myYTextBoxLeave))
            {
                if (this.cbXY.Checked)
                {
                    this.trbX.Value = this.trbY.Value;
                    this.tbX.Text = this.trbY.Value.ToString();
                    tbX.Refresh();
                }
                this.FisheyeYCheckUpdate();
            }
        }
        private void tbY_Leave(object sender, EventArgs e)
        {
            if (this.TBLinkKeyLeave(sender, e, this.trbY, ref myYTextBoxLeave))

            {
                if (this.cbXY.Checked)
                {
                    this.trbX.Value = this.trbY.Value;
                    this.tbX.Text = this.trbY.Value.ToString();
                    this.tbX.Refresh();
                }
                this.FisheyeYCheckUpdate();
            }
        }
        /// <summary>
        /// View is an input to the fisheye initialisation, so view changes need the full AllCompute
        /// rather than Compute.
        /// </summary>
        private void trbView_Scroll(object sender, EventArgs e)
        {
            this.tbView.Text = this.trbView.Value.ToString();
            this.tbView.Refresh();
            this.AllCompute();
        }
        private void tbView_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.TBLinkKeyDown(sender, e, this.trbView, ref myViewTextBoxLeave))
            {
                this.AllCompute();
            }
        }
        private void tbView_Leave(object sender, EventArgs e)
        {
            if (this.TBLinkKeyLeave(sender, e, this.trbView, ref myViewTextBoxLeave))
            {
                this.AllCompute();
            }
        }
        /// <summary>
        /// Sigma only affects the image pass, so the lighter Compute is enough.
        /// </summary>
        private void trbSigma_Scroll(object sender, EventArgs e)
        {
            this.tbSigma.Text = this.trbSigma.Value.ToString();
            this.tbSigma.Refresh();
            this.Compute();
        }
        private void tbSigma_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.TBLinkKeyDown(sender, e, this.trbSigma, ref mySigmaTextBoxLeave))
            {
                this.Compute();
            }
        }
        private void tbSigma_Leave(object sender, EventArgs e)
        {
            if (this.TBLinkKeyLeave(sender, e, this.trbSigma, ref mySigmaTextBoxLeave))
            {
                this.Compute();
            }
        }
        /// <summary>
        /// The clamp flag is passed straight to FormImageCompute on every recompute.
        /// </summary>
        private void cbEdge_CheckedChanged(object sender, EventArgs e)
        {
            this.Compute();
        }
        /// <summary>
        /// Turning the link on copies X into Y and sends both to the checked corners. Turning it
        /// off does nothing, so both axes keep their current values.
        /// </summary>
        private void cbXY_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbXY.Checked)
            {
                this.trbY.Value = this.trbX.Value;
                this.tbY.Text = this.tbX.Text;
                this.FisheyeYCheckUpdate();
            }
        }
        /// <summary>
        /// Shared handler for the four corner buttons. At least one corner must stay selected: if
        /// the one just cleared was the last, it is checked again. That re-check raises this event
        /// again, and the nested call takes the else branch, colouring it and re-sending its
        /// weights.
        /// </summary>
        private void FisheyeRangeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox target = (CheckBox)sender;
            if (target.Checked == false && !cbTL.Checked && !cbTR.Checked && !cbBL.Checked && !cbBR.Checked)
            {
                target.Checked = true;
                target.BackColor = Color.Blue;
            }
            else
            {
                // Newly checked corners pick up the current X and Y slider values. Cleared corners
                // send nothing, so the parent keeps their last weights.
                target.BackColor = target.Checked ? Color.Blue : SystemColors.Control;
                if (target.Checked == true)
                {
                    if (target == cbTL)
                    {
                        ((PictForm)this.FParent).SetFisheyeWets(0, 0, trbY.Value);
                        ((PictForm)this.FParent).SetFisheyeWets(1, 0, trbX.Value);
                    }
                    else if (target == cbTR)
                    {
                        ((PictForm)this.FParent).SetFisheyeWets(0, 1, trbY.Value);
                        ((PictForm)this.FParent).SetFisheyeWets(1, 1, trbX.Value);
                    }
                    else if (target == cbBL)
                    {
                        ((PictForm)this.FParent).SetFisheyeWets(0, 2, trbY.Value);
                        ((PictForm)this.FParent).SetFisheyeWets(1, 2, trbX.Value);
                    }
                    else if (target == cbBR)
                    {
                        ((PictForm)this.FParent).SetFisheyeWets(0, 3, trbY.Value);
                        ((PictForm)this.FParent).SetFisheyeWets(1, 3, trbX.Value);
                    }
                }
            }
        }
        private void trbType_Scroll(object sender, EventArgs e)
        {
            // The label tracks the slider position 0–3 as A–D; ESA and ESM both allow up to 3.
            // Type feeds the initialisation, so a full recompute follows.
            switch (this.trbType.Value)
            {
                case 0:
                    this.lblType.Text = "A型";
                    break;
                case 1:
                    this.lblType.Text = "B型";
                    break;
                case 2:
                    this.lblType.Text = "C型";
                    break;
                case 3:
                    this.lblType.Text = "D型";
                    break;
            }
            this.AllCompute();
        }

        #endregion
        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which also owns the iTextBox instances created with
            // it, before the base form cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbFisheyeTool = new System.Windows.Forms.GroupBox();
            this.gbType = new System.Windows.Forms.GroupBox();
            this.lblType = new System.Windows.Forms.Label();
            this.trbType = new System.Windows.Forms.TrackBar();
            this.tbView = new mibeVio.iTextBox(this.components);
            this.cbEdge = new System.Windows.Forms.CheckBox();
            this.lblView = new System.Windows.Forms.Label();
            this.trbView = new System.Windows.Forms.TrackBar();
            this.gbCompRange = new System.Windows.Forms.GroupBox();
            this.cbBR = new System.Windows.Forms.CheckBox();
            this.cbBL = new System.Windows.Forms.CheckBox();
            this.cbTR = new System.Windows.Forms.CheckBox();
            this.tbY = new mibeVio.iTextBox(this.components);
            this.cbXY = new System.Windows.Forms.CheckBox();
            this.trbY = new System.Windows.Forms.TrackBar();
            this.label10 = new System.Windows.Forms.Label();
            this.cbTL = new System.Windows.Forms.CheckBox();
            this.trbX = new System.Windows.Forms.TrackBar();
            this.tbX = new mibeVio.iTextBox(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.tbSigma = new mibeVio.iTextBox(this.components);
            this.lblSigma = new System.Windows.Forms.Label();
            this.trbSigma = new System.Windows.Forms.TrackBar();
            this.gbFisheyeTool.SuspendLayout();
            this.gbType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbView)).BeginInit();
            this.gbCompRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbSigma)).BeginInit();
            this.SuspendLayout();
            // 
            // gbFisheyeTool
            // 
            this.gbFisheyeTool.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbFisheyeTool.Controls.Add(this.gbType);
            this.gbFisheyeTool.Controls.Add(this.tbView);
            this.gbFisheyeTool.Controls.Add(this.cbEdge);
            this.gbFisheyeTool.Controls.Add(this.lblView);
            this.gbFisheyeTool.Controls.Add(this.trbView);
            this.gbFisheyeTool.Controls.Add(this.gbCompRange);
            this.gbFisheyeTool.Controls.Add(this.tbSigma);
            this.gbFisheyeTool.Controls.Add(this.lblSigma);
            this.gbFisheyeTool.Controls.Add(this.trbSigma);
            this.gbFisheyeTool.Location = new System.Drawing.Point(6, 6);
            this.gbFisheyeTool.Name = "gbFisheyeTool";
            this.gbFisheyeTool.Size = new System.Drawing.Size(217, 396);
            this.gbFisheyeTool.TabIndex = 87;
            this.gbFisheyeTool.TabStop = false;
            // 
            // gbType
            // 
            this.gbType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbType.Controls.Add(this.lblType);
            this.gbType.Controls.Add(this.trbType);
            this.gbType.Location = new System.Drawing.Point(6, 18);
            this.gbType.Name = "gbType";
            this.gbType.Size = new System.Drawing.Size(204, 64);
            this.gbType.TabIndex = 99;
            this.gbType.TabStop = false;
            this.gbType.Text = "Type";
            // 
            // lblType
            // 
            this.lblType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(143, 28);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(25, 12);
            this.lblType.TabIndex = 81;
            this.lblType.Text = "A型";
            // 
            // trbType
            // 
            this.trbType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trbType.LargeChange = 1;
            this.trbType.Location = new System.Drawing.Point(1, 17);
            this.trbType.Maximum = 2;
            this.trbType.Name = "trbType";
            this.trbType.Size = new System.Drawing.Size(144, 45);
            this.trbType.TabIndex = 7;
            this.trbType.Scroll += new System.EventHandler(this.trbType_Scroll);
            // 
            // tbView
            // 
            this.tbView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbView.Location = new System.Drawing.Point(152, 265);
            this.tbView.Name = "tbView";
            this.tbView.PermitChars = null;
            this.tbView.Size = new System.Drawing.Size(58, 19);
            this.tbView.TabIndex = 98;
            this.tbView.Text = "50";
            this.tbView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbView_KeyDown);
            this.tbView.Leave += new System.EventHandler(this.tbView_Leave);
            // 
            // cbEdge
            // 
            this.cbEdge.AutoSize = true;
            this.cbEdge.Location = new System.Drawing.Point(8, 368);
            this.cbEdge.Name = "cbEdge";
            this.cbEdge.Size = new System.Drawing.Size(86, 16);
            this.cbEdge.TabIndex = 86;
            this.cbEdge.Text = "CLAMP処理";
            this.cbEdge.UseVisualStyleBackColor = true;
            this.cbEdge.CheckedChanged += new System.EventHandler(this.cbEdge_CheckedChanged);
            // 
            // lblView
            // 
            this.lblView.AutoSize = true;
            this.lblView.Location = new System.Drawing.Point(6, 241);
            this.lblView.Name = "lblView";
            this.lblView.Size = new System.Drawing.Size(30, 12);
            this.lblView.TabIndex = 97;
            this.lblView.Text = "View";
            // 
            // trbView
            // 
            this.trbView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trbView.Location = new System.Drawing.Point(6, 256);
            this.trbView.Maximum = 100;
            this.trbView.Name = "trbView";
            this.trbView.Size = new System.Drawing.Size(149, 45);
            this.trbView.TabIndex = 96;
            this.trbView.Value = 50;
            this.trbView.Scroll += new System.EventHandler(this.trbView_Scroll);
            // 
            // gbCompRange
            // 
            this.gbCompRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbCompRange.Controls.Add(this.cbBR);
            this.gbCompRange.Controls.Add(this.cbBL);
            this.gbCompRange.Controls.Add(this.cbTR);
            this.gbCompRange.Controls.Add(this.tbY);
            this.gbCompRange.Controls.Add(this.cbXY);
            this.gbCompRange.Controls.Add(this.trbY);
            this.gbCompRange.Controls.Add(this.label10);
            this.gbCompRange.Controls.Add(this.cbTL);
            this.gbCompRange.Controls.Add(this.trbX);
            this.gbCompRange.Controls.Add(this.tbX);
            this.gbCompRange.Controls.Add(this.label8);
            this.gbCompRange.Location = new System.Drawing.Point(7, 93);
            this.gbCompRange.Name = "gbCompRange";
            this.gbCompRange.Size = new System.Drawing.Size(204, 141);
            this.gbCompRange.TabIndex = 88;
            this.gbCompRange.TabStop = false;
            this.gbCompRange.Text = "View";
            // 
            // cbBR
            // 
            this.cbBR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbBR.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbBR.Checked = true;
            this.cbBR.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbBR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbBR.Location = new System.Drawing.Point(179, 32);
            this.cbBR.Name = "cbBR";
            this.cbBR.Size = new System.Drawing.Size(17, 17);
            this.cbBR.TabIndex = 92;
            this.cbBR.UseVisualStyleBackColor = true;
            this.cbBR.CheckedChanged += new System.EventHandler(this.FisheyeRangeCheckBox_CheckedChanged);
            // 
            // cbBL
            // 
            this.cbBL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbBL.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbBL.Checked = true;
            this.cbBL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbBL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbBL.Location = new System.Drawing.Point(156, 32);
            this.cbBL.Name = "cbBL";
            this.cbBL.Size = new System.Drawing.Size(17, 17);
            this.cbBL.TabIndex = 91;
            this.cbBL.UseVisualStyleBackColor = true;
            this.cbBL.CheckedChanged += new System.EventHandler(this.FisheyeRangeCheckBox_CheckedChanged);
            // 
            // cbTR
            // 
            this.cbTR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTR.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbTR.Checked = true;
            this.cbTR.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbTR.Location = new System.Drawing.Point(179, 12);
            this.cbTR.Name = "cbTR";
            this.cbTR.Size = new System.Drawing.Size(17, 17);
            this.cbTR.TabIndex = 90;
            this.cbTR.UseVisualStyleBackColor = true;
            this.cbTR.CheckedChanged += new System.EventHandler(this.FisheyeRangeCheckBox_CheckedChanged);
            // 
            // tbY
            // 
            this.tbY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbY.Location = new System.Drawing.Point(142, 98);
            this.tbY.Name = "tbY";
            this.tbY.PermitChars = null;
            this.tbY.Size = new System.Drawing.Size(54, 19);
            this.tbY.TabIndex = 94;
            this.tbY.Text = "50";
            this.tbY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbY_KeyDown);
            this.tbY.Leave += new System.EventHandler(this.tbY_Leave);
            // 
            // cbXY
            // 
            this.cbXY.AutoSize = true;
            this.cbXY.Location = new System.Drawing.Point(10, 36);
            this.cbXY.Name = "cbXY";
            this.cbXY.Size = new System.Drawing.Size(62, 16);
            this.cbXY.TabIndex = 95;
            this.cbXY.Text = "XY連動";
            this.cbXY.UseVisualStyleBackColor = true;
            this.cbXY.CheckedChanged += new System.EventHandler(this.cbXY_CheckedChanged);
            // 
            // trbY
            // 
            this.trbY.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trbY.Location = new System.Drawing.Point(19, 93);
            this.trbY.Maximum = 100;
            this.trbY.Name = "trbY";
            this.trbY.Size = new System.Drawing.Size(117, 45);
            this.trbY.TabIndex = 92;
            this.trbY.Value = 50;
            this.trbY.Scroll += new System.EventHandler(this.trbY_Scroll);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 101);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(14, 12);
            this.label10.TabIndex = 93;
            this.label10.Text = "Y:";
            // 
            // cbTL
            // 
            this.cbTL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTL.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbTL.BackColor = System.Drawing.SystemColors.Control;
            this.cbTL.Checked = true;
            this.cbTL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbTL.Location = new System.Drawing.Point(156, 12);
            this.cbTL.Name = "cbTL";
            this.cbTL.Size = new System.Drawing.Size(17, 17);
            this.cbTL.TabIndex = 87;
            this.cbTL.UseVisualStyleBackColor = false;
            this.cbTL.CheckedChanged += new System.EventHandler(this.FisheyeRangeCheckBox_CheckedChanged);
            // 
            // trbX
            // 
            this.trbX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trbX.Location = new System.Drawing.Point(19, 55);
            this.trbX.Maximum = 100;
            this.trbX.Name = "trbX";
            this.trbX.Size = new System.Drawing.Size(117, 45);
            this.trbX.TabIndex = 89;
            this.trbX.Value = 50;
            this.trbX.Scroll += new System.EventHandler(this.trbX_Scroll);
            // 
            // tbX
            // 
            this.tbX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbX.Location = new System.Drawing.Point(142, 61);
            this.tbX.Name = "tbX";
            this.tbX.PermitChars = null;
            this.tbX.Size = new System.Drawing.Size(54, 19);
            this.tbX.TabIndex = 91;
            this.tbX.Text = "50";
            this.tbX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbX_KeyDown);
            this.tbX.Leave += new System.EventHandler(this.tbX_Leave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 64);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(14, 12);
            this.label8.TabIndex = 90;
            this.label8.Text = "X:";
            // 
            // tbSigma
            // 
            this.tbSigma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSigma.Location = new System.Drawing.Point(152, 326);
            this.tbSigma.Name = "tbSigma";
            this.tbSigma.PermitChars = null;
            this.tbSigma.Size = new System.Drawing.Size(58, 19);
            this.tbSigma.TabIndex = 83;
            this.tbSigma.Text = "100";
            this.tbSigma.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSigma_KeyDown);
            this.tbSigma.Leave += new System.EventHandler(this.tbSigma_Leave);
            // 
            // lblSigma
            // 
            this.lblSigma.AutoSize = true;
            this.lblSigma.Location = new System.Drawing.Point(6, 302);
            this.lblSigma.Name = "lblSigma";
            this.lblSigma.Size = new System.Drawing.Size(36, 12);
            this.lblSigma.TabIndex = 82;
            this.lblSigma.Text = "Sigma";
            // 
            // trbSigma
            // 
            this.trbSigma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trbSigma.Location = new System.Drawing.Point(6, 317);
            this.trbSigma.Maximum = 100;
            this.trbSigma.Name = "trbSigma";
            this.trbSigma.Size = new System.Drawing.Size(149, 45);
            this.trbSigma.TabIndex = 81;
            this.trbSigma.Value = 100;
            this.trbSigma.Scroll += new System.EventHandler(this.trbSigma_Scroll);
            // 
            // PictFormFisheyeSingleToolBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 563);
            this.Controls.Add(this.gbFisheyeTool);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "PictFormFisheyeSingleToolBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ToolBox";
            this.gbFisheyeTool.ResumeLayout(false);
            this.gbFisheyeTool.PerformLayout();
            this.gbType.ResumeLayout(false);
            this.gbType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbView)).EndInit();
            this.gbCompRange.ResumeLayout(false);
            this.gbCompRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbSigma)).EndInit();
            this.ResumeLayout(false);

        }
                        #endregion
    }
}
