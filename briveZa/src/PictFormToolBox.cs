/*
 * Provides a tool window that belongs to a PictForm parent and forwards its buttons and menu to
 * that parent. OK, Cancel and New call the parent's EndFixed with true, false or no argument, and
 * Ctrl+C calls the parent's ClipboardCopy. Closing the window only hides it unless the parent's
 * FClose is set, so one instance can be shown again. The protected helpers tie a TextBox either to
 * a TrackBar or to a min/max range: Enter commits the value and sets a shared flag, and the next
 * Leave reads that flag to skip committing a second time. The lens subclass lays out its buttons
 * by FType and sends each click to a Lens method on the parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using iUtility;

using torvaLio;
using iPictUtil = briveZa.iPictUtil;

namespace briveZa
{
    public partial class PictFormToolBoxBase: iStickChildWindow
    {
        #region フィールド
        /// <summary>
        /// Set once by the public constructor, before any subclass constructor body runs, so
        /// ControlPositioning and btnCompute_Click already see the final type.
        /// </summary>
        protected iEnum.PictFormType FType;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// This constructor does not call InitializeComponent, so no controls exist when it is
        /// used.
        /// </summary>
        protected PictFormToolBoxBase(): base(){}
        public PictFormToolBoxBase(PictForm parent, iEnum.PictFormType type): base(parent)
        {
            InitializeComponent();
            FType = type;
        }
        #endregion

        #region アプリケーション イベントメソッド
        /// <summary>
        /// Cancelling the close and calling Hide keeps the form object and its control values alive
        /// for the next time it is shown.
        /// </summary>
        private void PictFormToolBoxBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            //親が閉じないときは、閉じないで隠す
            if(!FParent.FClose){
                e.Cancel = true;
                this.Hide();
            }
        }
        #endregion

        #region ヘルパメソッド
        //TBLinkKeyDown
        protected bool TBLinkKeyDown(object sender, KeyEventArgs e, TrackBar trb, ref bool flg)
        {
            // NumberCheck receives every key first. Only Return commits the text, and true tells
            // the caller that Enter was handled.
            TextBox tb = (TextBox)sender;
            //キー入力チェック
            iPictUtil.NumberCheck(e);
            if(e.KeyCode == Keys.Return){
                int p = 0;
                try{
                    double tmp;
                    // If parsing fails, p stays 0 and is then clamped. The cast truncates toward
                    // zero, so "-2.9" becomes -2.
                    if(Double.TryParse(tb.Text, System.Globalization.NumberStyles.Any, null, out tmp)){
                        p = (int)tmp;
                    }
                    // Clamping before p is assigned to trb.Value keeps it within the TrackBar's
                    // range. With a range of 0 to 100, "123.7" becomes 123, then 100, and the box
                    // then shows "100".
                    if(trb.Minimum > p) p = trb.Minimum;
                    if(trb.Maximum < p) p = trb.Maximum;
                }
                catch{}
                finally{
                    tb.Text = p.ToString();
                    trb.Value = p;
                    // Clearing ActiveControl takes focus from the box, which raises Leave. The
                    // flag set just before lets TBLinkKeyLeave skip a second parse.
                    flg = true;
                    this.ActiveControl = null;
                }
                return true;
            }
            return false;
        }
        //TBLinkKeyLeave
        protected bool TBLinkKeyLeave(object sender, EventArgs e, TrackBar trb, ref bool flg)
        {
            TextBox tb = (TextBox)sender;
            // Returns true only when this Leave parsed and wrote the value itself. A Leave that
            // directly follows an Enter commit clears the flag and returns false.
            if(!flg){
                int p = 0;
                try{
                    double tmp;
                    if(Double.TryParse(tb.Text, System.Globalization.NumberStyles.Any, null, out tmp)){
                        p = (int)tmp;
                    }
                    if(trb.Minimum > p) p = trb.Minimum;
                    if(trb.Maximum < p) p = trb.Maximum;
                }
                catch{}
                finally{
                    tb.Text = p.ToString();
                    trb.Value = p;
                }
            }
            else{
                // Resetting here means only the one Leave right after Enter is skipped, and later
                // focus changes commit normally.
                flg = false;
                return false;
            }
            return true;
        }
        //TBKeyDown
        protected bool TBKeyDown(object sender, KeyEventArgs e, int min, int max, ref bool flg)
        {
            // Works like TBLinkKeyDown but clamps to min and max and updates only the text, with
            // no TrackBar.
            TextBox tb = (TextBox)sender;
            //キー入力チェック
            iPictUtil.NumberCheck(e);
            if(e.KeyCode == Keys.Return){
                int p = 0;
                try{
                    double tmp;
                    if(Double.TryParse(tb.Text, System.Globalization.NumberStyles.Any, null, out tmp)){
                        p = (int)tmp;
                    }
                    // With min 1 and max 10, empty or non-numeric text gives p = 0, which becomes
                    // 1. "25" becomes 10.
                    if(min > p) p = min;
                    if(max < p) p = max;
                }
                catch{}
                finally{
                    tb.Text = p.ToString();
                    flg = true;
                    this.ActiveControl = null;
                }
                return true;
            }
            return false;
        }
        //TBKeyLeave
        protected bool TBKeyLeave(object sender, EventArgs e, int min, int max, ref bool flg)
        {
            // Works like TBLinkKeyLeave with a plain range. It shares the same flag pattern with
            // TBKeyDown.
            TextBox tb = (TextBox)sender;
            if(!flg){
                int p = 0;
                try{
                    double tmp;
                    if(Double.TryParse(tb.Text, System.Globalization.NumberStyles.Any, null, out tmp)){
                        p = (int)tmp;
                    }
                    if(min > p) p = min;
                    if(max < p) p = max;
                }
                catch{}
                finally{
                    tb.Text = p.ToString();
                }
            }
            else{
                flg = false;
                return false;
            }
            return true;
        }
        #endregion

        #region 他クラスからのメソッド
        //初期化（再定義用）
        public virtual void Initialize()
        {
        }
        //更新（再定義用）
        public virtual void Update(int[] values)
        {
        }
        #endregion

        #region ウィンドウ　イベントメソッド
        //OK、キャンセルボタン
        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            ((PictForm)FParent).EndFixed(false);
        }

        private void btnOK_Click(System.Object sender, System.EventArgs e)
        {
            ((PictForm)FParent).EndFixed(true);
        }

        private void btnNewTab_Click(System.Object sender, System.EventArgs e)
        {
            ((PictForm)FParent).EndFixed();
        }
        #endregion

        #region ウィンドウ メニューイベントメソッド
        //メニュー[コピー]
        private void tsmenuCopy_Click(System.Object sender, System.EventArgs e)
        {
            ((PictForm)FParent).ClipboardCopy();
        }
        #endregion
    }

    //■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■
    //レンズ変換
    public partial class PictFormLensToolBox: PictFormToolBoxBase
    {
        #region コンストラクタ
        /// <summary>
        /// The base constructor has already built the shared buttons and set FType. This
        /// InitializeComponent adds the lens controls, and ControlPositioning must come after it
        /// because it moves both sets.
        /// </summary>
        public PictFormLensToolBox(PictForm parent, iEnum.PictFormType type): base(parent, type)
        {
            //この呼び出しはデザイナから必要です。
            InitializeComponent();

            //形状設定
            ControlPositioning();
        }
        #endregion

        #region メソッド
        public bool GetMirror()
        {
            return cbMirror.Checked;
        }
        /// <summary>
        /// Each visible button is placed 6 pixels below the one above it. Types other than LS1 and
        /// LS2 keep the layout from InitializeComponent.
        /// </summary>
        public void ControlPositioning()
        {
            switch(FType){
                //レンズ屈折
                case iEnum.PictFormType.LS1:
                    cbMirror.Visible      = true;
                    cbMirror.Text         = "Mirror";
                    btnCompute.Visible    = true;
                    btnCompute.Text       = "Compute";
                    btnLine.Visible       = true;
                    btnLine.Text          = "Line";
                    btnClear.Visible      = true;
                    btnClear.Text         = "Clear";
                    btnAllClear.Visible   = true;
                    btnAllClear.Text      = "AllClear";
                    // Using the designer sizes, btnCompute at Y 42 with height 33 gives btnLine Y
                    // 81, btnClear Y 120 and btnAllClear Y 159.
                    btnLine.Location   = new Point(btnLine.Location.X, btnCompute.Location.Y + btnCompute.Size.Height + 6);
                    btnClear.Location    = new Point(btnClear.Location.X, btnLine.Location.Y + btnLine.Size.Height + 6);
                    btnAllClear.Location = new Point(btnAllClear.Location.X, btnClear.Location.Y + btnClear.Size.Height + 6);
                    // OK, Cancel and New share one row below AllClear, which is Y 198 with the
                    // designer sizes. Their X positions stay as set.
                    btnOK.Location       = new Point(btnOK.Location.X, btnAllClear.Location.Y + btnAllClear.Size.Height + 6);
                    btnCancel.Location   = new Point(btnCancel.Location.X, btnAllClear.Location.Y + btnAllClear.Size.Height + 6);
                    btnNewTab.Location   = new Point(btnNewTab.Location.X, btnAllClear.Location.Y + btnAllClear.Size.Height + 6);
                    break;

                //レンズ屈折ズーム
                case iEnum.PictFormType.LS2:
                // Differs from LS1 only in the compute button's text.
                cbMirror.Visible      = true;
                cbMirror.Text         = "Mirror";
                    btnCompute.Visible    = true;
                    btnCompute.Text       = "ReCompute";
                    btnLine.Visible       = true;
                    btnLine.Text          = "Line";
                    btnClear.Visible      = true;
                    btnClear.Text         = "Clear";
                    btnAllClear.Visible   = true;
                    btnAllClear.Text      = "AllClear";
                    btnLine.Location   = new Point(btnLine.Location.X, btnCompute.Location.Y + btnCompute.Size.Height + 6);
                    btnClear.Location    = new Point(btnClear.Location.X, btnLine.Location.Y + btnLine.Size.Height + 6);
                    btnAllClear.Location = new Point(btnAllClear.Location.X, btnClear.Location.Y + btnClear.Size.Height + 6);
                    btnOK.Location       = new Point(btnOK.Location.X, btnAllClear.Location.Y + btnAllClear.Size.Height + 6);
                    btnCancel.Location   = new Point(btnCancel.Location.X, btnAllClear.Location.Y + btnAllClear.Size.Height + 6);
                    btnNewTab.Location   = new Point(btnNewTab.Location.X, btnAllClear.Location.Y + btnAllClear.Size.Height + 6);
                    break;
            }
        }
        //初期化（再定義用）
        public override void Initialize()
        {
        }
        //更新（再定義用）
        public override void Update(int[] values)
        {
        }
        #endregion

        #region ウィンドウ　イベントメソッド
        // calcボタン
        private void btnCompute_Click(System.Object sender, System.EventArgs e)
        {
            // LS1 passes the Mirror checkbox to LensCompute. LS2 calls LensRecompute without it,
            // and any other type does nothing.
            switch(FType){
                //レンズ屈折
                case iEnum.PictFormType.LS1:
                    ((PictForm)FParent).LensCompute(cbMirror.Checked);
                    break;

                //レンズ屈折ズーム
                case iEnum.PictFormType.LS2:
                    ((PictForm)FParent).LensRecompute();
                    break;
            }
        }
        //lineボタン
        private void btnLine_Click(System.Object sender, System.EventArgs e)
        {
            ((PictForm)FParent).LensLine();
        }
        //clearボタン
        private void btnClear_Click(System.Object sender, System.EventArgs e)
        {
            ((PictForm)FParent).LensClear();
        }
        //allClearボタン
        private void btnAllClear_Click(System.Object sender, System.EventArgs e)
        {
            ((PictForm)FParent).LensAllClear();
        }
        #endregion
    }//PictFormLensToolBox
}
