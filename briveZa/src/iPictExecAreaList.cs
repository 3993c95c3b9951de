/*
 * A tool window shows a table of measured areas, or, for the QT and SP list types, one row per
 * traced route with its start and end pixel colours. The constructor builds the columns and
 * restores their widths from saved settings, and closing the window saves them again. The parent
 * iPictExecArea fills the table through SetDataArea or SetDataShortRoot and syncs row selection
 * through SetSelection. Clicks on a row are passed back to the parent as DataColors or SetRooting
 * calls, and the copy menu puts the selected rows on the clipboard as tab-separated text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using iUtility;

namespace briveZa
{
    /// <summary>
    /// エリアリストウィンドウクラス
    /// </summary>
    public class iPictExecAreaList : iUtility.iStickChildWindow
    {
        /// <summary>任意エリアプロパティリスト</summary>
        private List<AreaProperty> FList = null;
        /// <summary>ソートタイプ(0昇順1降順)</summary>
        private int FSortType = 0;
        /// <summary>close判定</summary>
        public bool FClosed = false;
        /// <summary>エリアリストタイプ</summary>
        iEnum.PictAreaType FType = iEnum.PictAreaType.NONE;

        /// <summary>必要なデザイナ変数</summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The designer adds the columns in the order chBNo, chColor, chNo, chSVm, chSRt, chPmr,
        /// chWLen, chHLen, chXC, chYC, chXW, chYW, chRnd, not the order declared here, and
        /// SetDataArea fills each row's values in that same order.
        /// </summary>
        private System.Windows.Forms.ListView lvLabel;
        private System.Windows.Forms.ColumnHeader chBNo;
        private System.Windows.Forms.ColumnHeader chNo;
        private System.Windows.Forms.ColumnHeader chSVm;
        private System.Windows.Forms.ColumnHeader chSRt;
        private System.Windows.Forms.ColumnHeader chXC;
        private System.Windows.Forms.ColumnHeader chYC;
        private System.Windows.Forms.ColumnHeader chXW;
        private System.Windows.Forms.ColumnHeader chYW;
        private System.Windows.Forms.ColumnHeader chPmr;
        private System.Windows.Forms.ColumnHeader chRnd;
        private System.Windows.Forms.ColumnHeader chColor;
        private System.Windows.Forms.ColumnHeader chWLen;
        private System.Windows.Forms.ColumnHeader chHLen;
        private System.Windows.Forms.MenuStrip menuMainStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmenuEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmenuCopy;

        /// <summary>エリアリストカラーテーブル</summary>
        private Color[] ItemColor = {
                                        Color.FromArgb(255, 0, 0),
                                        Color.FromArgb(255, 128, 0),
                                        Color.FromArgb(255, 255, 0),
                                        Color.FromArgb(128, 255, 0),
                                        Color.FromArgb(0, 255, 0),
                                        Color.FromArgb(0, 255, 128),
                                        Color.FromArgb(0, 255, 255),
                                        Color.FromArgb(0, 128, 255),
                                        Color.FromArgb(0, 0, 255),
                                        Color.FromArgb(128, 0, 255),
                                        Color.FromArgb(255, 0, 255),
                                        Color.FromArgb(255, 0, 128),
                                    };

        /// <summary>
        /// コンストラクタ
        /// </summary>
		/// <param name="parent">親ウィンドウ</param>
        /// <param name="type">リストタイプ</param>
        public iPictExecAreaList(iPictExecArea parent, iEnum.PictAreaType type)
            : base(parent)
        {
            // Must run first, so that lvLabel and its designer columns exist before the code below
            // changes or replaces them.
            InitializeComponent();

            FType = type;
            // Keeps selected rows highlighted when this window loses focus, because the parent can
            // change the selection through SetSelection while another window is active.
            lvLabel.HideSelection = false;
            // A small image list 1 pixel wide and 25 pixels high sets the row height to 25 pixels
            // without showing any visible icon.
            ImageList imageList = new ImageList();
            imageList.ImageSize = new Size(1, 25);
            lvLabel.SmallImageList = imageList;

            // Route lists replace all designer columns with 22 route columns, and the rest of this
            // class finds route values by these column positions.
            if ((FType == iEnum.PictAreaType.QT) ||
                (FType == iEnum.PictAreaType.SP))
            {
                lvLabel.Columns.Clear();
                // Index 0 is the hidden blank column, 1 and 2 hold the start X and Y, 9 holds the
                // range (thresh), and 13 and 14 hold the end X and Y. lvLabel_MouseClick reads
                // these same positions.
                string[] header = {
                                "",
                                "開始 位置横",
                                "開始 位置縦",
                                "開始 色(R)",
                                "開始 色(G)",
                                "開始 色(B)",
                                "開始 輝度(Y)",
                                "開始 輝度(Cr)",
                                "開始 輝度(Cb)",
                                "開始 範囲",
                                "開始 上限",
                                "開始 下限",
                                "開始 該当",
                                "終了 位置横",
                                "終了 位置縦",
                                "終了 色(R)",
                                "終了 色(G)",
                                "終了 色(B)",
                                "終了 輝度(Y)",
                                "終了 輝度(Cr)",
                                "終了 輝度(Cb)",
                                "抽出色数",
                                 };
                // The saved widths are a comma-separated string. They are used only when their
                // count equals the 22 headers, and otherwise every column gets width 100.
                // int.Parse throws if an entry is not an integer.
                string sizes = Properties.Settings.Default.AreaListSRCulumnSize;
                string[] size = sizes.Split(',');
                if (size.Length == header.Length)
                {
                    int No = 0;
                    foreach (string head in header)
                    {
                        ColumnHeader newHeader = new ColumnHeader();
                        newHeader.Text = head;
                        newHeader.Width = int.Parse(size[No]);
                        newHeader.TextAlign = HorizontalAlignment.Right;
                        lvLabel.Columns.Add(newHeader);
                        No++;
                    }
                }
                else
                {
                    foreach (string head in header)
                    {
                        ColumnHeader newHeader = new ColumnHeader();
                        newHeader.Text = head;
                        newHeader.Width = 100;
                        newHeader.TextAlign = HorizontalAlignment.Right;
                        lvLabel.Columns.Add(newHeader);
                    }
                }
                // Only one route row can be selected at a time, because lvLabel_MouseClick and
                // SetDataShortRoot work with a single selected row.
                lvLabel.MultiSelect = false;
            }
            else
            {
                // Area lists keep the 13 designer columns and only restore their widths from a
                // separate setting, with the same count check as the route list.
                string sizes = Properties.Settings.Default.AreaListCulumnSize;
                string[] size = sizes.Split(',');
                if (size.Length == lvLabel.Columns.Count)
                {
                    int No = 0;
                    foreach (ColumnHeader header in lvLabel.Columns)
                    {
                        header.Width = int.Parse(size[No]);
                        header.TextAlign = HorizontalAlignment.Right;
                        No++;
                    }
                }
                else
                {
                    foreach (ColumnHeader header in lvLabel.Columns)
                    {
                        header.Width = 100;
                        header.TextAlign = HorizontalAlignment.Right;
                    }
                }
            }
            // Column 0 is hidden by giving it zero width. The two width-change handlers below keep
            // it hidden, and the clipboard copy leaves it out.
            lvLabel.Columns[0].Text = "";
            lvLabel.Columns[0].Width = 0;
        }

        /// <summary>
        /// 列幅を変更されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvLabel_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            // If column 0 ends up with a nonzero width by any path that the Changing handler did
            // not cancel, it is put back to zero.
            if ((e.ColumnIndex == 0) &&
                (lvLabel.Columns[0].Width != 0))
            {
                lvLabel.Columns[0].Width = 0;
            }
        }

        /// <summary>
        /// 列幅を変更しようとしたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvLabel_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            // Stops the user from dragging column 0 open.
            if (e.ColumnIndex == 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// エリアリストの同期
        /// </summary>
        /// <param name="no">選択するエリアNo</param>
        /// <param name="clear">他のエリアの選択を解除</param>
        public void SetSelection(int no, bool clear)
        {
            // Searches rows linearly for one whose column 2 parses to no. In area lists,
            // SetDataArea puts the area number FNo in column 2.
            int No = 0;
            for(No = 0; No < lvLabel.Items.Count; No++)
            {
                if (int.Parse(lvLabel.Items[No].SubItems[2].Text) == no)
                {
                    break;
                }
            }
            // When no row matches, No equals Items.Count, so nothing changes and the parent is not
            // notified.
            if (No < lvLabel.Items.Count)
            {
                if (clear)
                {
                    for (int n = 0; n < lvLabel.Items.Count; n++)
                    {
                        // With clear set, the matching row is toggled and all other rows are
                        // deselected. For example, if that row was the only one selected, no row
                        // remains selected afterwards.
                        lvLabel.Items[n].Selected = (n == No) ? (!lvLabel.Items[n].Selected) : false;
                    }
                }
                else
                {
                    lvLabel.Items[No].Selected = !lvLabel.Items[No].Selected;
                }
                // The list is scrolled and focused only while at least one row is still selected,
                // but the parent always receives the current selection afterwards.
                if (lvLabel.SelectedIndices.Count > 0)
                {
                    lvLabel.EnsureVisible(No);
                    Select();
                }
                ((iPictExecArea)FParent).DataColors(lvLabel.SelectedItems);
            }
        }

        /// <summary>
        /// エリアリストクラス内部関数
        /// </summary>
        /// <param name="list"></param>
        public void SetDataArea(List<AreaProperty> list)
        {
            // Keeps the caller's list reference and rebuilds every row from scratch.
            FList = list;
            lvLabel.Items.Clear();
            int cnt = 0;
            int cntColor = 0;
            foreach (AreaProperty area in list)
            {
                // Column 0 holds FLNo, and column 1 is left empty because it shows only a colour
                // swatch. Floating-point values are shown with three decimals.
                string[] item = {   
                                    area.FLNo.ToString(),
                                    "",
                                    area.FNo.ToString(),
                                    string.Format("{0:f3}",area.FSVm),
                                    string.Format("{0:f3}",area.FSRt),
                                    string.Format("{0:f3}",area.FPmr),
                                    area.FWLen.ToString(),
                                    area.FHLen.ToString(),
                                    area.FXC.ToString(),
                                    area.FYC.ToString(),
                                    area.FXW.ToString(),
                                    area.FYW.ToString(),
                                    string.Format("{0:f3}",area.FRnd),
                                };
                ListViewItem item1 = new ListViewItem(item);
		        // Must be false, or the item's own style would override the swatch BackColor set
		        // on SubItems[1].
		        item1.UseItemStyleForSubItems = false;
                // The swatch colour cycles through the 12 ItemColor entries, so the 13th row gets
                // ItemColor[0] again.
                if (cntColor >= ItemColor.Length)
                {
                    cntColor = 0;
                }
                item1.SubItems[1].BackColor = ItemColor[cntColor++];
                lvLabel.Items.Add(item1);
                cnt++;
                // At most 100 rows are shown, and any areas after the first 100 in the list are
                // not displayed.
                if (cnt >= 100)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// リスト表示処理
        /// </summary>
        /// <param name="src"></param>
        /// <param name="mask"></param>
        /// <param name="root"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="thresh"></param>
        public void SetDataShortRoot(iImage src, iImage mask, iImage root, Point start, Point end, int thresh)
        {
            // Reads the start and end pixels as R, G and B from channels 0 to 2 when the image has
            // three or more channels. For a single-channel image, the one value is copied into all
            // three.
            float r, g, b, y, cr, cb;
            float rr, gg, bb, yy, crcr, cbcb;
            if (src.Depth >= 3)
            {
                r = src[start.X, start.Y, 0];
                g = src[start.X, start.Y, 1];
                b = src[start.X, start.Y, 2];
                rr = src[end.X, end.Y, 0];
                gg = src[end.X, end.Y, 1];
                bb = src[end.X, end.Y, 2];
            }
            else
            {
                r = g = b = src[start.X, start.Y];
                bb = gg = rr = src[end.X, end.Y];
            }

            // Converts RGB to Y, Cr and Cb with the chroma centred at 128. For example, r=g=b=100
            // gives y=100 and cr=cb=128, because the chroma coefficients sum to zero.
            y = (float)(+0.299 * r + 0.587 * g + 0.114 * b);
            cr = (float)(+0.5000 * r - 0.41869 * g - 0.08131 * b + 128);
            cb = (float)(-0.16874 * r - 0.33126 * g + 0.5000 * b + 128);
            yy = (float)(+0.299 * rr + 0.587 * gg + 0.114 * bb);
            crcr = (float)(+0.5000 * rr - 0.41869 * gg - 0.08131 * bb + 128);
            cbcb = (float)(-0.16874 * rr - 0.33126 * gg + 0.5000 * bb + 128);
            // The range is the start luminance plus or minus thresh, clamped to 0..255 and
            // truncated to int. For example, y=20 with thresh=30 gives min1=0 and max1=50.
            int dif1 = thresh;
            int min1 = (int)((y - dif1 < 0) ? 0 : y - dif1);
            int max1 = (int)((y + dif1 > 255) ? 255 : y + dif1);

            // Counts pixels equal to 255 in mask (cnt1) and in root (cnt2). Both images are
            // indexed with mask's width and height, so root must be at least that large.
            int width = mask.Width;
            int height = mask.Height;
            int cnt1 = 0;
            int cnt2 = 0;
            for (int yCnt = 0; yCnt < height; yCnt++)
            {
                for (int xCnt = 0; xCnt < width; xCnt++)
                {
                    if (mask[xCnt, yCnt] == 255)
                    {
                        cnt1++;
                    }
                    if (root[xCnt, yCnt] == 255)
                    {
                        cnt2++;
                    }
                }
            }
            // The 22 values follow the route header order set in the constructor. The hidden
            // column 0 stays blank.
            string[] item = {   
                             "",
                             start.X.ToString(),
                             start.Y.ToString(),
                             r.ToString(),
                             g.ToString(),
                             b.ToString(),
                             y.ToString(),
                             cr.ToString(),
                             cb.ToString(),
                             dif1.ToString(),
                             max1.ToString(),
                             min1.ToString(),
                             cnt1.ToString(),
                             end.X.ToString(),
                             end.Y.ToString(),
                             rr.ToString(),
                             gg.ToString(),
                             bb.ToString(),
                             yy.ToString(),
                             crcr.ToString(),
                             cbcb.ToString(),
                             cnt2.ToString(),
                            };
            ListViewItem item1 = new ListViewItem(item);
            item1.UseItemStyleForSubItems = false;
            lvLabel.Items.Add(item1);
            // Selects the new last row, and because MultiSelect is false this also deselects the
            // previous row. The row is then scrolled into view and the window is focused.
            lvLabel.Items[lvLabel.Items.Count - 1].Selected = true;
            if (lvLabel.SelectedIndices.Count > 0)
            {
                lvLabel.EnsureVisible(lvLabel.SelectedIndices[0]);
                Select();
            }
        }

        /// <summary>
        /// 列ソート
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvLabel_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // AreaListComparer receives the column and the current direction (0 ascending, 1
            // descending), and assigning the sorter sorts the list. The direction then flips and
            // is shared by all columns, so clicking column A and then column B sorts B in the
            // opposite direction to A.
            lvLabel.ListViewItemSorter = new AreaListComparer(e.Column, FSortType);
            FSortType = (FSortType == 0) ? 1 : 0;
        }

        /// <summary>
        /// リストコントロールのポイント選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvLabel_MouseClick(object sender, MouseEventArgs e)
        {
            // Area lists pass the whole selection to the parent. Route lists rebuild the start
            // point, end point and range from columns 1, 2, 13, 14 and 9 of the first selected row
            // and ask the parent to redo the route, so a row must be selected.
            if ((FType != iEnum.PictAreaType.QT) &&
                (FType != iEnum.PictAreaType.SP))
            {
                ((iPictExecArea)FParent).DataColors(lvLabel.SelectedItems);
            }
            else
            {
                Point start = new Point(int.Parse(lvLabel.SelectedItems[0].SubItems[1].Text),
                                        int.Parse(lvLabel.SelectedItems[0].SubItems[2].Text));
                Point end = new Point(int.Parse(lvLabel.SelectedItems[0].SubItems[13].Text),
                                        int.Parse(lvLabel.SelectedItems[0].SubItems[14].Text));
                int dif1 = int.Parse(lvLabel.SelectedItems[0].SubItems[9].Text);
                ((iPictExecArea)FParent).SetRooting(start, end, dif1);
            }
        }

        /// <summary>
        /// アイテム選択操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvLabel_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// ウインドウクローズ時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iPictExecAreaList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Joins all column widths, including the hidden column 0, with commas. Column 0 always
            // exists, so removing one trailing comma leaves a valid list.
            string sizes = "";
            foreach (ColumnHeader header in lvLabel.Columns)
            {
                sizes += header.Width.ToString();
                sizes += ",";
            }
            sizes = sizes.Remove(sizes.Length - 1);
            // The widths are saved under the setting that matches the list type, which is the same
            // one the constructor reads, and the settings are saved before the parent is told that
            // the list has closed.
            if ((FType == iEnum.PictAreaType.QT) ||
                (FType == iEnum.PictAreaType.SP))
            {
                Properties.Settings.Default.AreaListSRCulumnSize = sizes;
            }
            else
            {
                Properties.Settings.Default.AreaListCulumnSize = sizes;
            }
            Properties.Settings.Default.Save();
            ((iPictExecArea)FParent).ListClose();
        }
        
        /// <summary>
        /// テーブル上にマウスが入ったとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvLabel_MouseEnter(object sender, EventArgs e)
        {
            // Takes focus as soon as the pointer enters the table, so the table responds without a
            // first click just to activate the window.
            Activate();
        }
        /// <summary>
        /// クリップボードにコピー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmenuCopy_Click(object sender, EventArgs e)
        {
            //ヘッダー作成
            string clip = "";
            // The header row starts at column 1 because column 0 is hidden. The last tab is
            // removed and a CRLF is added.
            for (int k = 1; k < lvLabel.Columns.Count; k++)
            {
                clip += lvLabel.Columns[k].Text;
                clip += "\t";
            }
            clip = clip.Remove(clip.Length - 1);
            clip += "\r\n";

            // Rows are written in SelectedIndices order, and column 0 is always skipped. For T_MA
            // and T_AT lists, column 1 is written as the swatch colour in #RRGGBB form, so
            // ItemColor[1] (255,128,0) becomes "#FF8000". Other types copy the text of column 1.
            foreach (int item in lvLabel.SelectedIndices)
            {
                int j = 0;
                foreach (ListViewItem.ListViewSubItem sub in lvLabel.Items[item].SubItems)
                {
                    if ((FType == iEnum.PictAreaType.T_MA) ||
                        (FType == iEnum.PictAreaType.T_AT))
                    {
                        if (j == 1)
                        {
                            clip += string.Format("#{0:X2}{1:X2}{2:X2}", lvLabel.Items[item].SubItems[j].BackColor.R,
                                                                            lvLabel.Items[item].SubItems[j].BackColor.G,
                                                                            lvLabel.Items[item].SubItems[j].BackColor.B);
                            clip += "\t";
                        }
                        else if (j != 0)
                        {
                            clip += sub.Text;
                            clip += "\t";
                        }
                    }
                    else
                    {
                        if (j != 0)
                        {
                            clip += sub.Text;
                            clip += "\t";
                        }
                    }
                    j++;
                }
                // Replaces the row's final tab with a line break.
                clip = clip.Remove(clip.Length - 1);
                clip += "\r\n";
            }
            // Removes the last CRLF. If no row is selected, this removes the header's CRLF,
            // leaving the header line alone.
            clip = clip.Remove(clip.Length - 2);

            // The text is encoded with Encoding.Default, which is the system ANSI code page on
            // .NET Framework, and placed as a Text-format stream in a DataObject passed to
            // iClipboard.SetDataObject.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(clip);
            using (MemoryStream stream = new MemoryStream(bytes, 0, bytes.Length, true, true))
            {
                DataObject data = new DataObject(System.Windows.Forms.DataFormats.Text, stream);
                iClipboard.SetDataObject(data);
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-owned components only when called from Dispose, not from the
            // finalizer, and then lets the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.lvLabel = new System.Windows.Forms.ListView();
            this.chBNo = new System.Windows.Forms.ColumnHeader();
            this.chColor = new System.Windows.Forms.ColumnHeader();
            this.chNo = new System.Windows.Forms.ColumnHeader();
            this.chSVm = new System.Windows.Forms.ColumnHeader();
            this.chSRt = new System.Windows.Forms.ColumnHeader();
            this.chPmr = new System.Windows.Forms.ColumnHeader();
            this.chWLen = new System.Windows.Forms.ColumnHeader();
            this.chHLen = new System.Windows.Forms.ColumnHeader();
            this.chXC = new System.Windows.Forms.ColumnHeader();
            this.chYC = new System.Windows.Forms.ColumnHeader();
            this.chXW = new System.Windows.Forms.ColumnHeader();
            this.chYW = new System.Windows.Forms.ColumnHeader();
            this.chRnd = new System.Windows.Forms.ColumnHeader();
            this.menuMainStrip = new System.Windows.Forms.MenuStrip();
            this.tsmenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmenuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvLabel
            // 
            this.lvLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvLabel.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chBNo,
            this.chColor,
            this.chNo,
            this.chSVm,
            this.chSRt,
            this.chPmr,
            this.chWLen,
            this.chHLen,
            this.chXC,
            this.chYC,
            this.chXW,
            this.chYW,
            this.chRnd});
            this.lvLabel.FullRowSelect = true;
            this.lvLabel.GridLines = true;
            this.lvLabel.Location = new System.Drawing.Point(12, 12);
            this.lvLabel.Name = "lvLabel";
            this.lvLabel.Size = new System.Drawing.Size(737, 189);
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
            // chColor
            // 
            this.chColor.Text = "色";
            this.chColor.Width = 50;
            // 
            // chNo
            // 
            this.chNo.Text = "番号";
            this.chNo.Width = 36;
            // 
            // chSVm
            // 
            this.chSVm.Text = "面積";
            this.chSVm.Width = 100;
            // 
            // chSRt
            // 
            this.chSRt.Text = "占有率";
            this.chSRt.Width = 70;
            // 
            // chPmr
            // 
            this.chPmr.Text = "周囲長";
            this.chPmr.Width = 70;
            // 
            // chWLen
            // 
            this.chWLen.Text = "横直径";
            this.chWLen.Width = 70;
            // 
            // chHLen
            // 
            this.chHLen.Text = "縦直径";
            this.chHLen.Width = 70;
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
            // iPictExecAreaList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(761, 213);
            this.Controls.Add(this.menuMainStrip);
            this.Controls.Add(this.lvLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "iPictExecAreaList";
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
