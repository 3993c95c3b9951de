using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace briveZa
{
    partial class iPictExecAreaList2
    {
        private System.ComponentModel.IContainer components = null;

        public bool FClosed = false;
        private iUtility.iEnum.PictAreaType FType;

        private System.Windows.Forms.ListView lvLabel;
        private System.Windows.Forms.ColumnHeader chBNo;
        private System.Windows.Forms.ColumnHeader chSVm;
        private System.Windows.Forms.ColumnHeader chXC;
        private System.Windows.Forms.ColumnHeader chYC;
        private System.Windows.Forms.ColumnHeader chXW;
        private System.Windows.Forms.ColumnHeader chYW;
        private System.Windows.Forms.ColumnHeader chPmr;
        private System.Windows.Forms.ColumnHeader chRnd;
        private System.Windows.Forms.MenuStrip menuMainStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmenuEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmenuCopy;
        private System.Windows.Forms.ListView lvLabel2;
        private System.Windows.Forms.ColumnHeader chFx;
        private System.Windows.Forms.ColumnHeader chFy;
        private System.Windows.Forms.ColumnHeader chEx;
        private System.Windows.Forms.ColumnHeader chEy;
        private System.Windows.Forms.ColumnHeader chLen;
        private System.Windows.Forms.ColumnHeader chNo;

        public int GetListSelection()
        {
            for (int i = 0; i < lvLabel.Items.Count; ++i)
            {
                if (lvLabel.Items[i].Selected == true)
                {
                    return i;
                }
            }
        
            return -1;
        }

        public int GetListSelection2()
        {
            for (int i = 0; i < lvLabel2.Items.Count; ++i)
            {
                if (lvLabel2.Items[i].Selected == true)
                {
                    return i;
                }
            }

            return -1;
        }

        public int RemoveSelectionList()
        {
            int sel = GetListSelection();
            if (sel == -1)
            { 
                return sel; 
            }

            lvLabel.Items.RemoveAt(sel);

            this.FHistorys.RemoveAt(sel);

            return sel;
        }


        private List<List<Point>> FHistorys = new List<List<Point>>();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lvLabel = new System.Windows.Forms.ListView();
            this.chBNo = new System.Windows.Forms.ColumnHeader();
            this.chSVm = new System.Windows.Forms.ColumnHeader();
            this.chPmr = new System.Windows.Forms.ColumnHeader();
            this.chXC = new System.Windows.Forms.ColumnHeader();
            this.chYC = new System.Windows.Forms.ColumnHeader();
            this.chXW = new System.Windows.Forms.ColumnHeader();
            this.chYW = new System.Windows.Forms.ColumnHeader();
            this.chRnd = new System.Windows.Forms.ColumnHeader();
            this.menuMainStrip = new System.Windows.Forms.MenuStrip();
            this.tsmenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.lvLabel2 = new System.Windows.Forms.ListView();
            this.chFx = new System.Windows.Forms.ColumnHeader();
            this.chFy = new System.Windows.Forms.ColumnHeader();
            this.chEx = new System.Windows.Forms.ColumnHeader();
            this.chEy = new System.Windows.Forms.ColumnHeader();
            this.chLen = new System.Windows.Forms.ColumnHeader();
            this.chNo = new System.Windows.Forms.ColumnHeader();
            this.menuMainStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvLabel
            // 
            this.lvLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lvLabel.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.chBNo,
                this.chSVm,
                this.chPmr,
                this.chXC,
                this.chYC,
                this.chXW,
                this.chYW,
                this.chRnd});
            this.lvLabel.FullRowSelect = true;
            this.lvLabel.GridLines = true;
            this.lvLabel.Location = new System.Drawing.Point(12, 12);
            this.lvLabel.Name = "lvLabel";
            this.lvLabel.Size = new System.Drawing.Size(500, 189);
            this.lvLabel.TabIndex = 141;
            this.lvLabel.UseCompatibleStateImageBehavior = false;
            this.lvLabel.View = System.Windows.Forms.View.Details;
            this.lvLabel.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvLabel_ColumnClick);
            this.lvLabel.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lvLabel_ColumnWidthChanged);
            this.lvLabel.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lvLabel_ColumnWidthChanging);
            this.lvLabel.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvLabel_ItemSelectionChanged);
            this.lvLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvLabel_MouseClick);
            this.lvLabel.MouseEnter += new System.EventHandler(this.lvLabel_MouseEnter);
            // 
            // chBNo
            // 
            this.chBNo.Text = "裏No";
            this.chBNo.Width = 40;
            // 
            // chSVm
            // 
            this.chSVm.Text = "面積";
            this.chSVm.Width = 100;
            // 
            // chPmr
            // 
            this.chPmr.Text = "周囲長";
            this.chPmr.Width = 70;
            // 
            // chXC
            // 
            this.chXC.Text = "横中央";
            this.chXC.Width = 70;
            // 
            // chYC
            // 
            this.chYC.Text = "縦中央";
            this.chYC.Width = 70;
            // 
            // chXW
            // 
            this.chXW.Text = "横重心";
            this.chXW.Width = 70;
            // 
            // chYW
            // 
            this.chYW.Text = "縦重心";
            this.chYW.Width = 70;
            // 
            // chRnd
            // 
            this.chRnd.Text = "円形度";
            this.chRnd.Width = 70;
            // 
            // menuMainStrip
            // 
            this.menuMainStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tsmenuEdit});
            this.menuMainStrip.Location = new System.Drawing.Point(0, 0);
            this.menuMainStrip.Name = "menuMainStrip";
            this.menuMainStrip.Size = new System.Drawing.Size(761, 26);
            this.menuMainStrip.TabIndex = 142;
            this.menuMainStrip.Visible = false;
            // 
            // tsmenuEdit
            // 
            this.tsmenuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tsmenuCopy});
            this.tsmenuEdit.Name = "tsmenuEdit";
            this.tsmenuEdit.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.E;
            this.tsmenuEdit.Size = new System.Drawing.Size(61, 22);
            this.tsmenuEdit.Text = "編集(&E)";
            // 
            // tsmenuCopy
            // 
            this.tsmenuCopy.Name = "tsmenuCopy";
            this.tsmenuCopy.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.tsmenuCopy.Size = new System.Drawing.Size(273, 22);
            this.tsmenuCopy.Text = "クリップボードにコピー(&C)";
            this.tsmenuCopy.Click += new System.EventHandler(this.tsmenuCopy_Click);
            // 
            // lvLabel2
            // 
            this.lvLabel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Right;
            this.lvLabel2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.chNo,
                this.chFx,
                this.chFy,
                this.chEx,
                this.chEy,
                this.chLen});
            this.lvLabel2.FullRowSelect = true;
            this.lvLabel2.GridLines = true;
            this.lvLabel2.Location = new System.Drawing.Point(518, 12);
            this.lvLabel2.Name = "lvLabel2";
            this.lvLabel2.Size = new System.Drawing.Size(240, 189);
            this.lvLabel2.TabIndex = 143;
            this.lvLabel2.UseCompatibleStateImageBehavior = false;
            this.lvLabel2.View = System.Windows.Forms.View.Details;
            this.lvLabel2.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lvLabel2_ColumnWidthChanged);
            this.lvLabel2.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lvLabel2_ColumnWidthChanging);
            this.lvLabel2.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvLabel2_ItemSelectionChanged);
            // 
            // chFx
            // 
            this.chFx.Text = "始点X";
            this.chFx.Width = 45;
            // 
            // chFy
            // 
            this.chFy.Text = "始点Y";
            this.chFy.Width = 45;
            // 
            // chEx
            // 
            this.chEx.Text = "終点X";
            this.chEx.Width = 45;
            // 
            // chEy
            // 
            this.chEy.Text = "終点Y";
            this.chEy.Width = 45;
            // 
            // chLen
            // 
            this.chLen.Text = "長さ";
            this.chLen.Width = 45;
            // 
            // chNo
            // 
            this.chNo.Text = "裏No";
            this.chNo.Width = 40;
            // 
            // iPictExecAreaList2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(770, 213);
            this.Controls.Add(this.lvLabel2);
            this.Controls.Add(this.menuMainStrip);
            this.Controls.Add(this.lvLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "iPictExecAreaList2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "エリアリスト";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.iPictExecAreaList_FormClosing);
            this.menuMainStrip.ResumeLayout(false);
            this.menuMainStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
