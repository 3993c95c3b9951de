/*
 * Tool window that lets the user pick a source and a target color type and passes them to the
 * iCLBox control. Each combo box's selected index is cast directly to ImageType. When the source
 * type changes, and once on the first paint, the control's output bitmap is wrapped in an iImage
 * and given to the owner form. The owner must be an iPictExecChangeLayerForm for that cast to
 * succeed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace briveZa
{
    public class iPictExecCLTool : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbSourceImage;
        private System.Windows.Forms.Label label1;
        private mibeVio.iCLBox clbMain;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbTargetImage;
        private MenuStrip menuMainStrip;
        private ToolStripMenuItem tsmenuEdit;
        private ToolStripMenuItem tsmenuCopy;

        public iPictExecCLTool()
        {
            InitializeComponent();
            // Defaults are RGB for the source and YCC for the target; the handlers are already
            // wired at this point, so these assignments raise SelectedIndexChanged.
            cbSourceImage.SelectedIndex = 0;
            cbTargetImage.SelectedIndex = 1;
        }

        public void SetImage(iUtility.iImage img)
        {
            // The index is used as the enum value, so the item order in both combo boxes must
            // match the ImageType values.
            clbMain.SetSourceImage(img, (torvaLio.Utility.Drawing.iImageB.ImageType)cbSourceImage.SelectedIndex);
            clbMain.SetTargetImage(img, (torvaLio.Utility.Drawing.iImageB.ImageType)cbTargetImage.SelectedIndex);
        }

        private void cbSourceImage_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            clbMain.ChangeSourceType((torvaLio.Utility.Drawing.iImageB.ImageType)cbSourceImage.SelectedIndex);
            Bitmap img = clbMain.OutputImage();
            if (img != null)
            {
                ((iPictExecChangeLayerForm)this.Owner).ImageChange(new iUtility.iImage(img));
            }
        }

        private void cbTargetImage_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Unlike a source change, a target change does not send a new image to the owner.
            clbMain.ChangeTargetType((torvaLio.Utility.Drawing.iImageB.ImageType)cbTargetImage.SelectedIndex);
        }

        private void iPictExecCLTool_Paint(object sender, PaintEventArgs e)
        {
            if (clbMain.FPaintCheck) // 初回ｵｰﾌﾟﾝ時
            {
                Bitmap img = clbMain.OutputImage();
                if (img != null)
                {
                    ((iPictExecChangeLayerForm)this.Owner).ImageChange(new iUtility.iImage(img));
                }
                // Clearing the flag limits this send to the first paint; later repaints send
                // nothing.
                clbMain.FPaintCheck = false;
            }
        }

        /// <summary>
        /// ｸﾘｯﾌﾟﾎﾞｰﾄﾞにコピーするメニューボタン
        /// </summary>
        private void tsmenuCopy_Click(object sender, System.EventArgs e)
        {
            Bitmap img = clbMain.OutputImage();
            // A null output means there is nothing to copy, so the owner is not asked.
            if (img != null)
            {
                ((iPictExecChangeLayerForm)this.Owner).ClipboardCopy();
            }
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cbSourceImage = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbTargetImage = new System.Windows.Forms.ComboBox();
            this.clbMain = new mibeVio.iCLBox();
            this.menuMainStrip = new System.Windows.Forms.MenuStrip();
            this.tsmenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbSourceImage
            // 
            this.cbSourceImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSourceImage.FormattingEnabled = true;
            this.cbSourceImage.Items.AddRange(new object[] {
            "RGB",
            "YCC",
            "HSL",
            "XYZ",
            "LAB",
            "CMYK"});
            this.cbSourceImage.Location = new System.Drawing.Point(14, 30);
            this.cbSourceImage.Name = "cbSourceImage";
            this.cbSourceImage.Size = new System.Drawing.Size(90, 20);
            this.cbSourceImage.TabIndex = 0;
            this.cbSourceImage.SelectedIndexChanged += new System.EventHandler(this.cbSourceImage_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "SourceColorType";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(139, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "TargetColorType";
            // 
            // cbTargetImage
            // 
            this.cbTargetImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTargetImage.FormattingEnabled = true;
            this.cbTargetImage.Items.AddRange(new object[] {
            "RGB",
            "YCC",
            "HSL",
            "XYZ",
            "LAB",
            "CMYK"});
            this.cbTargetImage.Location = new System.Drawing.Point(141, 30);
            this.cbTargetImage.Name = "cbTargetImage";
            this.cbTargetImage.Size = new System.Drawing.Size(90, 20);
            this.cbTargetImage.TabIndex = 3;
            this.cbTargetImage.SelectedIndexChanged += new System.EventHandler(this.cbTargetImage_SelectedIndexChanged);
            // 
            // clbMain
            // 
            this.clbMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.clbMain.Location = new System.Drawing.Point(14, 56);
            this.clbMain.Name = "clbMain";
            this.clbMain.Size = new System.Drawing.Size(265, 444);
            this.clbMain.TabIndex = 2;
            // 
            // menuMainStrip
            // 
            this.menuMainStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmenuEdit});
            this.menuMainStrip.Location = new System.Drawing.Point(0, 0);
            this.menuMainStrip.Name = "menuMainStrip";
            this.menuMainStrip.Size = new System.Drawing.Size(291, 26);
            this.menuMainStrip.TabIndex = 8;
            this.menuMainStrip.Visible = false;
            // 
            // tsmenuEdit
            // 
            this.tsmenuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmenuCopy});
            this.tsmenuEdit.Name = "tsmenuEdit";
            this.tsmenuEdit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.E)));
            this.tsmenuEdit.Size = new System.Drawing.Size(61, 22);
            this.tsmenuEdit.Text = "編集(&E)";
            // 
            // tsmenuCopy
            // 
            this.tsmenuCopy.Name = "tsmenuCopy";
            this.tsmenuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.tsmenuCopy.Size = new System.Drawing.Size(273, 22);
            this.tsmenuCopy.Text = "クリップボードにコピー(&C)";
            this.tsmenuCopy.Click += new System.EventHandler(this.tsmenuCopy_Click);
            // 
            // iPictExecCLTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(291, 512);
            this.Controls.Add(this.menuMainStrip);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbTargetImage);
            this.Controls.Add(this.clbMain);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbSourceImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "iPictExecCLTool";
            this.Text = "iPictExecCLTool";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.iPictExecCLTool_Paint);
            this.menuMainStrip.ResumeLayout(false);
            this.menuMainStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
