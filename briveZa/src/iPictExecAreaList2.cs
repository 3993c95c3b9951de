/*
 * Tool window that shows one row per measured area in lvLabel (area, perimeter, horizontal and
 * vertical centre and centroid, roundness) and, in lvLabel2, the polygon edges of the selected
 * area with their start point, end point and length. AddProperty and InsertProperty store a copy
 * of each area's point list in FHistorys at the same index as its row, and RemoveSelectionList
 * removes both together, so row index and history index must stay in step. Clicking a row sends
 * that polygon to the parent iPictExecArea and rebuilds the edge list, and selecting an edge row
 * passes its index to the parent. lvLabel column widths are read from application settings in the
 * constructor and written back on closing, which also calls the parent's ListClose.
 * AreaList2Comparer compares list rows by a numeric cell and offers descending comparisons for
 * AreaProperty fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace briveZa
{
    public partial class iPictExecAreaList2 : iUtility.iStickChildWindow
    {
        /// <summary>
        /// Handlers below cast the inherited FParent to iPictExecArea and call back into it, so the
        /// window expects that kind of parent.
        /// </summary>
        public iPictExecAreaList2(iPictExecArea parent, iUtility.iEnum.PictAreaType type) : base(parent)
        {
            // Must run first, because every later step reads or changes lvLabel and lvLabel2
            // columns that InitializeComponent creates.
            InitializeComponent();

            this.FType = type;

            // Keeps the selected row highlighted while focus is in another window.
            lvLabel.HideSelection = false;

            // A ListView sizes its rows to the small image height, so this 1x25 image list makes
            // rows about 25 pixels tall without any visible icon.
            ImageList imglist = new ImageList();
            imglist.ImageSize = new Size(1, 25);
            lvLabel.SmallImageList = imglist;

            // 前回保存されている列幅を取得.
            string csize = briveZa.Properties.Settings.Default.AreaList2CulumnSize;
            
            // 列幅を設定.
            string[] slist = csize.Split(',');
            // The stored string is used only when it has exactly one comma-separated entry per
            // lvLabel column (eight, e.g. "0,100,70,70,70,70,70,70"), and each entry must parse as
            // an int.
            if (slist.Length == lvLabel.Columns.Count)
            {
                int i = 0;
                foreach (ColumnHeader ch in lvLabel.Columns)
                {
                    ch.Width = int.Parse(slist[i]);
                    ch.TextAlign = HorizontalAlignment.Right;
                    
                    ++i;
                }
            }
            else
            {
                // 列幅がおかしい場合は、ここで設定する.
                foreach (ColumnHeader ch in this.lvLabel.Columns)
                {
                    // Fallback when the stored count does not match, such as an empty setting:
                    // every column gets width 100.
                    ch.Width = 100;
                    ch.TextAlign = HorizontalAlignment.Right;
                }
            }

            // 最初の列だけ閉じる.
            this.lvLabel.Columns[0].Text = "";
            // Column 0 holds the empty first cell of every row, so it is hidden; real data starts
            // at cell index 1 and the two width handlers below keep this column at zero.
            this.lvLabel.Columns[0].Width = 0;

            // lvLabel2 widths are not restored from settings; only alignment is set here.
            foreach (ColumnHeader ch in this.lvLabel2.Columns)
            {
                ch.TextAlign = HorizontalAlignment.Right;
            }

            // With single selection, the loops that scan for "the" selected row find at most one.
            lvLabel.MultiSelect = false;
        }

        /// <summary>
        /// If column 0 ends up with any nonzero width, it is forced back to 0 so the hidden column
        /// stays hidden.
        /// </summary>
        private void lvLabel_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if ((e.ColumnIndex == 0) && (this.lvLabel.Columns[0].Width != 0))
            {
                this.lvLabel.Columns[0].Width = 0;
            }
        }

        /// <summary>
        /// Cancels the user's drag on column 0, so only the Changed handler above has to catch
        /// other width changes.
        /// </summary>
        private void lvLabel_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Column 0 of lvLabel2 starts at the designer width of 40 and is not zeroed in the
        /// constructor; it is forced to 0 only after some width change on that column.
        /// </summary>
        private void lvLabel2_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if ((e.ColumnIndex == 0) && (this.lvLabel2.Columns[0].Width != 0))
            {
                this.lvLabel2.Columns[0].Width = 0;
            }
        }

        /// <summary>
        /// Blocks dragging lvLabel2 column 0.
        /// </summary>
        private void lvLabel2_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                e.Cancel = true;
            }
        }

        
        /// <summary>
        /// Finds the first row whose cell at index 2 parses as an int equal to no, toggles that
        /// row's selection and reports the selected rows to the parent's DataColors; when no row
        /// matches, nothing changes.
        /// </summary>
        public void SetSelection(int no, bool clear)
        {
            int i; 
            for (i = 0; i < lvLabel.Items.Count; ++i)
            {
                if (int.Parse(lvLabel.Items[i].SubItems[2].Text) == no)
                {
                    break;
                }
            }

            // i equals Items.Count only when the search found no match.
            if (i < lvLabel.Items.Count)
            {
                // With clear, all other rows are deselected and the match is toggled; e.g. if the
                // match was already selected, nothing stays selected. Without clear, only the
                // match is toggled.
                if (clear == true)
                {
                    for (int j = 0; j < lvLabel.Items.Count; ++j)
                    {
                        lvLabel.Items[j].Selected = ((j == i) ? (!lvLabel.Items[j].Selected): (false));
                    }
                }
                else
                {
                    lvLabel.Items[i].Selected = (!lvLabel.Items[i].Selected);
                }
                
                // Scrolling to the row and focusing the window happen only if a selection remains
                // after the toggle.
                if (lvLabel.SelectedIndices.Count > 0)
                {
                    lvLabel.EnsureVisible(i);
                    this.Select();
                }
                
                ((iPictExecArea)this.FParent).DataColors(this.lvLabel.SelectedItems);
            }
        }

        private void lvLabel_ColumnClick(object sender, ColumnClickEventArgs e)
        {
        }

        /// <summary>
        /// Uses the first selected row's index into FHistorys, so that list must stay parallel to
        /// lvLabel rows. The parent redraws that polygon, then lvLabel2 is rebuilt with one row per
        /// edge.
        /// </summary>
        private void lvLabel_MouseClick(object sender, MouseEventArgs e)
        {
            for (int i = 0; i < this.lvLabel.Items.Count; ++i)
            {
                if (this.lvLabel.Items[i].Selected == true)
                {
                    ((iPictExecArea)this.FParent).HistoryCreatePolygon(this.FHistorys[i]);

                    this.lvLabel2.Items.Clear();

                    double len;
                    // Adds the Count-1 edges between consecutive points; for (0,0),(3,0),(3,4)
                    // this gives lengths 3.000 and 4.000.
                    for(int j = 0; j < this.FHistorys[i].Count - 1; ++j)
                    {
                        // Euclidean distance between the two points, shown with three decimals.
                        len = Math.Sqrt(Math.Pow(this.FHistorys[i][j + 1].X - this.FHistorys[i][j].X, 2) + Math.Pow(this.FHistorys[i][j + 1].Y - this.FHistorys[i][j].Y, 2));

                        string[] param = new string[] { 
                            "",
                            this.FHistorys[i][j].X.ToString(),
                            this.FHistorys[i][j].Y.ToString(),
                            this.FHistorys[i][j + 1].X.ToString(),
                            this.FHistorys[i][j + 1].Y.ToString(),
                            String.Format("{0:f3}", len)
                        };

                        // 一覧に表示するデータの設定.
                        ListViewItem item = new ListViewItem(param);
                        item.UseItemStyleForSubItems = false;
                        this.lvLabel2.Items.Add(item);
                    }

                    // 終端.
                    len = Math.Sqrt(Math.Pow(this.FHistorys[i][0].X - this.FHistorys[i][this.FHistorys[i].Count - 1].X, 2) + Math.Pow(this.FHistorys[i][0].Y - this.FHistorys[i][this.FHistorys[i].Count - 1].Y, 2));
                    
                    // Closing edge from the last point back to the first; in the example above
                    // (3,4) to (0,0) gives 5.000. A single-point polygon yields only this row, of
                    // length 0.000, and an empty list cannot be indexed.
                    string[] param2 = new string[] { 
                            "",
                            this.FHistorys[i][this.FHistorys[i].Count - 1].X.ToString(),
                            this.FHistorys[i][this.FHistorys[i].Count - 1].Y.ToString(),
                            this.FHistorys[i][0].X.ToString(),
                            this.FHistorys[i][0].Y.ToString(),
                            String.Format("{0:f3}", len)
                        };

                    // 一覧に表示するデータの設定.
                    ListViewItem item2 = new ListViewItem(param2);
                    item2.UseItemStyleForSubItems = false;
                    this.lvLabel2.Items.Add(item2);

                    // Only the first selected row is shown.
                    break;
                }
            }

            
            
        }

        private void lvLabel_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
        }


        /// <summary>
        /// Saves every lvLabel column width, including the hidden column 0 (which is 0), so the
        /// count matches the constructor's length check on the next open.
        /// </summary>
        private void iPictExecAreaList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 列幅を保存する.
            string csize = "";
            foreach (ColumnHeader ch in this.lvLabel.Columns)
            {
                csize += ch.Width.ToString();
                csize += ",";
            }
            // Drops the trailing comma; lvLabel has eight columns, so the string is never empty
            // here.
            csize = csize.Remove(csize.Length - 1);

            briveZa.Properties.Settings.Default.AreaList2CulumnSize = csize;
            briveZa.Properties.Settings.Default.Save();
            
            // インスタンスをクリアする.
            ((iPictExecArea)this.FParent).ListClose();
        }

        /// <summary>
        /// Brings this tool window forward as soon as the pointer enters the list, without a click.
        /// </summary>
        private void lvLabel_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        /// <summary>
        /// Builds tab-separated text: a header line from lvLabel columns 1 to 7 followed by
        /// lvLabel2 columns 1 to 5, skipping both column 0s.
        /// </summary>
        private void tsmenuCopy_Click(object sender, EventArgs e)
        {
            string buf = "";

            for (int i = 1;
                 i < this.lvLabel.Columns.Count; ++i)
            {
                buf += this.lvLabel.Columns[i].Text;
                buf += "\t";
            }

            for (int i = 1;
                 i < this.lvLabel2.Columns.Count; ++i)
            {
                buf += this.lvLabel2.Columns[i].Text;
                buf += "\t";
            }

            // Removes the last header tab before the line break.
            buf = buf.Remove(buf.Length - 1);
            buf += "\r\n";


            // Appends the selected area's seven cells, each followed by a tab, skipping the empty
            // first cell; at most one row because of single selection.
            foreach (int i in this.lvLabel.SelectedIndices)
            {
                int j = 0;
                foreach (ListViewItem.ListViewSubItem sb in this.lvLabel.Items[i].SubItems)
                {
                    if (j != 0)
                    {
                        buf += sb.Text;
                        buf += "\t";
                    }
                    ++j;
                }
            }
            // The first edge row continues the area line, and each later edge row starts with
            // Columns.Count-1 (seven) tabs so its cells sit under the edge headers.
            for (int i = 0;
                 i < this.lvLabel2.Items.Count; ++i)
            {
                int j = 0;
                if (i != 0) 
                {
                    for (int k = 1;
                        k < this.lvLabel.Columns.Count; ++k)
                    {
                        buf += "\t";
                    }
                }
                foreach (ListViewItem.ListViewSubItem sb in this.lvLabel2.Items[i].SubItems)
                {
                    if (j != 0)
                    {
                        buf += sb.Text;
                        buf += "\t";
                    }
                    ++j;
                }
                buf += "\r\n";
            }

            // Removes the final "\r\n" added after the last edge row.
            buf = buf.Remove(buf.Length - 2);

            // The text is encoded with Encoding.Default and placed on the clipboard as a
            // Text-format stream through iUtility.iClipboard.
            byte[] blist = System.Text.Encoding.Default.GetBytes(buf);
            System.IO.MemoryStream ms = new System.IO.MemoryStream(blist, 0, blist.Length, true, true);
            DataObject dataObj = new DataObject(DataFormats.Text, ms);
            iUtility.iClipboard.SetDataObject(dataObj);
        }

        /**
         * @brief エリア情報を追加表示する.
         */
        public void AddProperty(int svm, double pmr, int xc, int yc, int xw, int yw, double rnd, List<Point> points)
        {

            // Copies the points into a new list, so later changes to the caller's list do not
            // alter the stored polygon.
            List<Point> list = new List<Point>();
            for (int i = 0; i < points.Count; ++i)
            {
                list.Add(points[i]);
            }

            // Appended at the end together with the row added below, keeping FHistorys and lvLabel
            // indices parallel.
            this.FHistorys.Add(list);

            // 一覧に表示するデータの設定.
            string[] param = new string[] { 
                "",
                svm.ToString(),
                String.Format("{0:f3}", pmr),
                xc.ToString(),
                yc.ToString(),
                xw.ToString(),
                yw.ToString(),
                String.Format("{0:f3}", rnd)
            };

            // 一覧に表示するデータの設定.
            ListViewItem item = new ListViewItem(param);
            // Lets each cell have its own colours and font instead of taking the row's style.
            item.UseItemStyleForSubItems = false;
            lvLabel.Items.Add(item);

            // The new row becomes focused and selected; with single selection this clears any
            // earlier selection.
            lvLabel.Items[lvLabel.Items.Count - 1].Focused = true;
            lvLabel.Items[lvLabel.Items.Count - 1].Selected = true;

            double len;
            // The edge list is rebuilt for the new area in the same way as in lvLabel_MouseClick;
            // points must contain at least one point, because points[0] is read for the closing
            // edge.
            this.lvLabel2.Items.Clear();

            for (int i = 0; i < points.Count - 1; ++i)
            {
                len = Math.Sqrt(Math.Pow(points[i + 1].X - points[i].X, 2) + Math.Pow(points[i + 1].Y - points[i].Y, 2));

                string[] param2 = new string[] { 
                            "",
                            points[i].X.ToString(),
                            points[i].Y.ToString(),
                            points[i + 1].X.ToString(),
                            points[i + 1].Y.ToString(),
                            String.Format("{0:f3}", len)
                        };

                // 一覧に表示するデータの設定.
                ListViewItem item2 = new ListViewItem(param2);
                item2.UseItemStyleForSubItems = false;
                this.lvLabel2.Items.Add(item2);
            }

            // 終端.
            len = Math.Sqrt(Math.Pow(points[0].X - points[points.Count - 1].X, 2) + Math.Pow(points[0].Y - points[points.Count - 1].Y, 2));
            
            string[] param3 = new string[] { 
                    "",
                    points[points.Count - 1].X.ToString(),
                    points[points.Count - 1].Y.ToString(),
                    points[0].X.ToString(),
                    points[0].Y.ToString(),
                    String.Format("{0:f3}", len)
            };

            
            // 一覧に表示するデータの設定.
            ListViewItem item3 = new ListViewItem(param3);
            item3.UseItemStyleForSubItems = false;
            this.lvLabel2.Items.Add(item3);
        }


        /**
         * @brief エリア情報を挿入する.
         */
        public void InsertProperty(int no, int svm, double pmr, int xc, int yc, int xw, int yw, double rnd, List<Point> points)
        {
            // Same as AddProperty, except the copy and the row are placed at position no, which
            // must lie between 0 and the current row count.
            List<Point> list = new List<Point>();
            for (int i = 0; i < points.Count; ++i)
            {
                list.Add(points[i]);
            }

            // Inserting into FHistorys and lvLabel at the same index keeps both lists parallel.
            this.FHistorys.Insert(no, list);

            // 一覧に表示するデータの設定.
            string[] param = new string[] { 
                "",
                svm.ToString(),
                String.Format("{0:f3}", pmr),
                xc.ToString(),
                yc.ToString(),
                xw.ToString(),
                yw.ToString(),
                String.Format("{0:f3}", rnd)
            };

            // 一覧に表示するデータの設定.
            ListViewItem item = new ListViewItem(param);
            item.UseItemStyleForSubItems = false;
            lvLabel.Items.Insert(no, item);

            // The inserted row is focused and selected in place of any earlier selection.
            lvLabel.Items[no].Focused = true;
            lvLabel.Items[no].Selected = true;

            double len;
            this.lvLabel2.Items.Clear();

            for (int i = 0; i < points.Count - 1; ++i)
            {
                len = Math.Sqrt(Math.Pow(points[i + 1].X - points[i].X, 2) + Math.Pow(points[i + 1].Y - points[i].Y, 2));

                string[] param2 = new string[] { 
                            "",
                            points[i].X.ToString(),
                            points[i].Y.ToString(),
                            points[i + 1].X.ToString(),
                            points[i + 1].Y.ToString(),
                            String.Format("{0:f3}", len)
                        };

                // 一覧に表示するデータの設定.
                ListViewItem item2 = new ListViewItem(param2);
                item2.UseItemStyleForSubItems = false;
                this.lvLabel2.Items.Add(item2);
            }

            // 終端.
            len = Math.Sqrt(Math.Pow(points[0].X - points[points.Count - 1].X, 2) + Math.Pow(points[0].Y - points[points.Count - 1].Y, 2));

            string[] param3 = new string[] { 
                    "",
                    points[points.Count - 1].X.ToString(),
                    points[points.Count - 1].Y.ToString(),
                    points[0].X.ToString(),
                    points[0].Y.ToString(),
                    String.Format("{0:f3}", len)
            };


            // 一覧に表示するデータの設定.
            ListViewItem item3 = new ListViewItem(param3);
            item3.UseItemStyleForSubItems = false;
            this.lvLabel2.Items.Add(item3);
        }

        /// <summary>
        /// Passes the index of the first selected edge row to the parent, or -1 if none is
        /// selected. The event also fires on deselection, and nothing is passed while lvLabel is
        /// empty.
        /// </summary>
        private void lvLabel2_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (this.lvLabel.Items.Count > 0)
            {
                int index = this.GetListSelection2();
                ((iPictExecArea)this.FParent).SetLineSelectIndex(index);
            }
        }
    }
}

namespace iUtility
{
    /// <summary>
    /// Compare orders ListViewItems by the numeric text of one cell. The static helpers are
    /// AreaProperty comparisons that all sort in descending order.
    /// </summary>
    public class AreaList2Comparer : System.Collections.IComparer
    {
    
        private int FColumn;
        private int FSortType;

        public AreaList2Comparer(int column, int sortType)
        {
            this.FColumn = column;
            this.FSortType = sortType;
        }

        /// <summary>
        /// Column 0 always compares equal. Other columns parse both cells as double; FSortType 0
        /// sorts ascending and any other value descending. Example: A=2, B=5 with type 0 gives
        /// itemB-itemA=3, not negative, so -1 and A comes first.
        /// </summary>
        public int Compare(Object a, Object b)
        {
            System.Windows.Forms.ListViewItem TextA  = (System.Windows.Forms.ListViewItem) a;
            System.Windows.Forms.ListViewItem TextB  = (System.Windows.Forms.ListViewItem) b;

            double itemA, itemB;

            switch(this.FColumn)
            {
                case 0:
                    break;

                default:

                    itemA = double.Parse(TextA.SubItems[this.FColumn].Text);
                    itemB = double.Parse(TextB.SubItems[this.FColumn].Text);

                    if (this.FSortType == 0)
                    {
                        return ((itemB - itemA == 0) ? 0:((itemB - itemA) < 0 ? 1:-1));
                    }
                    else
                    {
                        return ((itemA - itemB == 0) ? 0:((itemA - itemB) < 0 ? 1:-1));
                    }
            }
    
            return 0;
        }

        /// <summary>
        /// Returns b minus a, so larger values come first; e.g. FLNo 3 and 7 give 4, which places a
        /// after b.
        /// </summary>
        public static int ByLNo(AreaProperty a, AreaProperty b)
        {
            return b.FLNo - a.FLNo;
        }

        public static int ByNo(AreaProperty a, AreaProperty b)
        {
            return b.FNo - a.FNo;
        }

        public static int BySVm(AreaProperty a, AreaProperty b)
        {
            // Values are scaled by 10000 and truncated to int before subtracting, so values that
            // differ by less than 0.0001 can compare equal; e.g. 1.23451 and 1.23459 both become
            // 12345.
            return (int)(b.FSVm * 10000.0) - (int)(a.FSVm * 10000.0);
        }

        public static int BySRt(AreaProperty a, AreaProperty b)
        {
            return (int)(b.FSRt * 10000.0) - (int)(a.FSRt * 10000.0);
        }

        public static int ByXC(AreaProperty a, AreaProperty b)
        {
            return b.FXC - a.FXC;
        }

        public static int ByYC(AreaProperty a, AreaProperty b)
        {
            return b.FYC - a.FYC;
        }

        public static int ByXW(AreaProperty a, AreaProperty b)
        {
            return b.FXW - a.FXW;
        }

        public static int ByYW(AreaProperty a, AreaProperty b)
        {
            return b.FYW - a.FYW;
        }

        public static int ByPmr(AreaProperty a, AreaProperty b)
        {
            return (int)(b.FPmr * 10000.0) - (int)(a.FPmr * 10000.0);
        }

        public static int ByRnd(AreaProperty a, AreaProperty b)
        {
            return (int)(b.FRnd * 10000.0) - (int)(a.FRnd * 10000.0);
        }
    }
}
