using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using iUtility;

using torvaLio;
using iPictUtil = briveZa.iPictUtil;


namespace briveZa
{
    public partial class PictFormToolBoxBase : iStickChildWindow
    {
private System.ComponentModel.IContainer components;
private System.Windows.Forms.MenuStrip menuMainStrip;
private System.Windows.Forms.ToolStripMenuItem tsmenuEdit;
private System.Windows.Forms.ToolStripMenuItem tsmenuCopy;
protected System.Windows.Forms.Button btnNewTab;
protected System.Windows.Forms.Button btnCancel;
protected System.Windows.Forms.Button btnOK;

protected override void Dispose(bool disposing)
{
    if(disposing && components != null){
        components.Dispose();
    }
    base.Dispose(disposing);
}

private void InitializeComponent()
{
    this.menuMainStrip    = new System.Windows.Forms.MenuStrip();
    this.tsmenuEdit       = new System.Windows.Forms.ToolStripMenuItem();
    this.tsmenuCopy       = new System.Windows.Forms.ToolStripMenuItem();
    this.btnNewTab     = new System.Windows.Forms.Button();
    this.btnCancel     = new System.Windows.Forms.Button();
    this.btnOK         = new System.Windows.Forms.Button();
    this.menuMainStrip.SuspendLayout();
    this.SuspendLayout();

    // menuMainStrip
    this.menuMainStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsmenuEdit});
    this.menuMainStrip.Location = new System.Drawing.Point(0 , 0);
    this.menuMainStrip.Name = "menuMainStrip";
    this.menuMainStrip.Size = new System.Drawing.Size(284 , 26);
    this.menuMainStrip.TabIndex = 77;
    this.menuMainStrip.Visible = false;
    // tsmenuEdit
    this.tsmenuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsmenuCopy});
    this.tsmenuEdit.Name = "tsmenuEdit";
    this.tsmenuEdit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Alt)));
    this.tsmenuEdit.Size = new System.Drawing.Size(61 , 22);
    this.tsmenuEdit.Text = "編集(&E)";
    // tsmenuCopy
    this.tsmenuCopy.Name = "tsmenuCopy";
    this.tsmenuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
    this.tsmenuCopy.Size = new System.Drawing.Size(273 , 22);
    this.tsmenuCopy.Text = "クリップボードにコピー(&C)";
    this.tsmenuCopy.Click += new System.EventHandler(this.tsmenuCopy_Click);
    // btnNewTab
    this.btnNewTab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.btnNewTab.Location = new System.Drawing.Point(155 , 12);
    this.btnNewTab.Name = "btnNewTab";
    this.btnNewTab.Size = new System.Drawing.Size(68 , 33);
    this.btnNewTab.TabIndex   = 105;
    this.btnNewTab.Text = "新規";
    this.btnNewTab.UseVisualStyleBackColor = true;
    this.btnNewTab.Click += new System.EventHandler(this.btnNewTab_Click);
    // btnCancel
    this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.btnCancel.Location = new System.Drawing.Point(6 , 12);
    this.btnCancel.Name = "btnCancel";
    this.btnCancel.Size = new System.Drawing.Size(68 , 33);
    this.btnCancel.TabIndex   = 104;
    this.btnCancel.Text = "Cancel";
    this.btnCancel.UseVisualStyleBackColor = true;
    this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
    // btnOK
    this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.btnOK.Location = new System.Drawing.Point(80 , 12);
    this.btnOK.Name = "btnOK";
    this.btnOK.Size = new System.Drawing.Size(68 , 33);
    this.btnOK.TabIndex   = 103;
    this.btnOK.Text = "OK";
    this.btnOK.UseVisualStyleBackColor = true;
    this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
    // PictFormToolBoxBase
    this.AutoScaleDimensions              = new System.Drawing.SizeF(6.0f , 12.0f);
    this.AutoScaleMode                    = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize                       = new System.Drawing.Size(284 , 344);
    this.Controls.Add(this.btnNewTab);
    this.Controls.Add(this.btnCancel);
    this.Controls.Add(this.btnOK);
    this.Controls.Add(this.menuMainStrip);
    this.Name                             = "PictFormToolBoxBase";
    this.Text                             = "PictFormToolBoxBase";
    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PictFormToolBoxBase_FormClosing);
    this.menuMainStrip.ResumeLayout(false);
    this.menuMainStrip.PerformLayout();
    this.ResumeLayout(false);
    this.PerformLayout();
}//InitializeComponent
    }//PictFormToolBoxBase

    //■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■
    //レンズ変換
    public partial class PictFormLensToolBox : PictFormToolBoxBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox cbMirror;
        private System.Windows.Forms.Button btnAllClear;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnLine;
        private System.Windows.Forms.Button btnCompute;

        #region メソッド
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null){
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Windowsフォーム デザイナ サポートメソッド
        private void InitializeComponent()
        {
            this.cbMirror      = new System.Windows.Forms.CheckBox();
            this.btnAllClear   = new System.Windows.Forms.Button();
            this.btnClear      = new System.Windows.Forms.Button();
            this.btnLine       = new System.Windows.Forms.Button();
            this.btnCompute    = new System.Windows.Forms.Button();
            this.SuspendLayout();

            // cbMirror
            this.cbMirror.AutoSize                 = true;
            this.cbMirror.Checked                  = true;
            this.cbMirror.CheckState               = System.Windows.Forms.CheckState.Checked;
            this.cbMirror.Location                 = new System.Drawing.Point(6 , 9);
            this.cbMirror.Name                     = "cbMirror";
            this.cbMirror.Size                     = new System.Drawing.Size(54 , 16);
            this.cbMirror.TabIndex                 = 101;
            this.cbMirror.Text                     = "Mirror";
            this.cbMirror.UseVisualStyleBackColor  = true;
            // btnAllClear
            this.btnAllClear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAllClear.Location              = new System.Drawing.Point(7 , 159);
            this.btnAllClear.Name                  = "btnAllClear";
            this.btnAllClear.Size                  = new System.Drawing.Size(215 , 33);
            this.btnAllClear.TabIndex   = 100;
            this.btnAllClear.Text = "AllClear";
            this.btnAllClear.UseVisualStyleBackColor = true;
            this.btnAllClear.Click             += new System.EventHandler(this.btnAllClear_Click);
            // btnClear
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.Location = new System.Drawing.Point(6 , 120);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(216 , 33);
            this.btnClear.TabIndex = 99;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click             += new System.EventHandler(this.btnClear_Click);
            // btnLine
            this.btnLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLine.Location                  = new System.Drawing.Point(6 , 81);
            this.btnLine.Name                      = "btnLine";
            this.btnLine.Size                      = new System.Drawing.Size(216 , 33);
            this.btnLine.TabIndex   = 98;
            this.btnLine.Text = "Line";
            this.btnLine.UseVisualStyleBackColor = true;
            this.btnLine.Click             += new System.EventHandler(this.btnLine_Click);
            // btnCompute
            this.btnCompute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCompute.Location    = new System.Drawing.Point(6 , 42);
            this.btnCompute.Name        = "btnCompute";
            this.btnCompute.Size        = new System.Drawing.Size(216 , 33);
            this.btnCompute.TabIndex   = 97;
            this.btnCompute.Text = "Compute";
            this.btnCompute.UseVisualStyleBackColor = true;
            this.btnCompute.Click             += new System.EventHandler(this.btnCompute_Click);

            // PictFormLensToolBox
            this.AutoScaleDimensions      = new System.Drawing.SizeF(6.0f, 12.0f);
            this.AutoScaleMode            = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize               = new System.Drawing.Size(234 , 563);
            this.Controls.Add(this.cbMirror);
            this.Controls.Add(this.btnAllClear);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnLine);
            this.Controls.Add(this.btnCompute);
            this.FormBorderStyle          = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name                     = "PictFormLensToolBox";
            this.StartPosition            = System.Windows.Forms.FormStartPosition.Manual;
            this.Text                     = "ToolBox";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }//PictFormLensToolBox
}//namespace briveZa
