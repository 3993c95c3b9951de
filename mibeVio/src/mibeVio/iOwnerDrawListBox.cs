/*
 * A bare Control that hosts a vertical scrollbar and tracks a list of items, a selected row and a
 * bitmap sized to the area beside the scrollbar. The scrollbar's Value is the first visible row
 * and its LargeChange is the number of rows that fit. CalcSize sets both from the client height
 * and the item count whenever an item is added through ItemAdd or the control resizes. Clicks and
 * the arrow, page, Home and End keys change SelectIndex, which raises SelectedIndexChanged, and
 * EnsureVisible scrolls to keep that row in view. This class overrides no painting; OffScreen,
 * ItemHeight and DrawCount are exposed to derived classes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace mibeVio
{
	public class iOwnerDrawListBox : System.Windows.Forms.Control
	{
		public iOwnerDrawListBox()
		{
			FVS = new VScrollBar();
			FVS.Parent = this;
			FVS.Visible = false;
			FVS.SmallChange = 1;
			FVS.ValueChanged += new EventHandler(ScrollValueChanged);
			FVS.Value = 0;
            FItems = new ArrayList();
		}
		

		protected virtual int ItemHeight
		{
			get { return FItemHeight; }
			set { FItemHeight = value; }
		}
		
		/// <summary>
		/// The list itself is returned; adding to it directly skips CalcSize, which ItemAdd runs to
		/// keep the scrollbar in step.
		/// </summary>
		public ArrayList Items
		{
            get { return FItems; }
		}

        public void ItemAdd(object obj)
        {
            FItems.Add(obj);
            CalcSize();
        }
		
		protected Bitmap OffScreen
		{
			get { return FOffScreen; }
		}
		
		protected VScrollBar VScrollBar
		{
			get { return FVS; }
		}
		
		/// <summary>
		/// The setter does no range check and raises the event even when the value is unchanged.
		/// </summary>
		public int SelectIndex
		{
			get { return FSelectedIndex; }
			set {
				FSelectedIndex = value;
                if (SelectedIndexChanged != null)
                {
                    SelectedIndexChanged(this, EventArgs.Empty);
                }
				
			}
		}


        private const int SCROLL_WIDTH = 18;
        private int FItemHeight = 12;
        private int FSelectedIndex = -1;
        private ArrayList FItems;
        private Bitmap FOffScreen;
        private VScrollBar FVS;

		/// <summary>
		/// Rows from Value to the end of the list, capped at LargeChange. Example: with Maximum 9,
		/// LargeChange 4 and Value 8, 8 + 4 &gt; 9, so 2 rows are returned.
		/// </summary>
		protected int DrawCount
		{
			get
			{
				if (FVS.Value + FVS.LargeChange > FVS.Maximum)
					return FVS.Maximum - FVS.Value + 1;
					
				return FVS.LargeChange; 
			}
		}
		
		public event EventHandler SelectedIndexChanged;
		protected virtual void OnSelectedIndexChanged(EventArgs e)
		{
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, e);
            }
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// The row index is the top row plus y divided by ItemHeight. With Value 3, y 30 and
			// height 12, this is 5. Set through SelectIndex, so SelectedIndexChanged is raised.
			SelectIndex = FVS.Value + (e.Y / FItemHeight);
			Refresh();
		}
		
		protected override void OnClick(EventArgs e)
		{
			Focus();
			base.OnClick(e);
		}
		
		/// <summary>
		/// Scrolls up so index becomes the first visible row, or down so it becomes the last.
		/// Example: with Value 0 and DrawCount 5, index 7 sets Value to 3, showing rows 3 to 7.
		/// </summary>
		public void EnsureVisible(int index)
		{
			if (index < FVS.Value)
			{
				FVS.Value = index;
				Refresh();
			}
			else
				if (index >= FVS.Value + DrawCount)
			{
				FVS.Value = index - DrawCount + 1;
				Refresh();
			}
		}
		
		/// <summary>
		/// Arrow keys pressed without Alt are treated as input keys, so the control receives them
		/// instead of having them move focus.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			if ((keyData & Keys.Alt) != Keys.Alt)
			{
				switch (keyData & Keys.KeyCode)
				{
					case Keys.Up:
					case Keys.Down:
					case Keys.Left:
					case Keys.Right:
						return true;
				}
			}
			return base.IsInputKey(keyData);

		}
		
		protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Down:
					// FVS.Maximum is the last item index once CalcSize has run, so Down stops at
					// the last row.
					if (SelectIndex < FVS.Maximum)
					{
						EnsureVisible(++SelectIndex);
						Refresh();
					}
					break;
				case Keys.Up:
					if (SelectIndex > FVS.Minimum)
					{
						EnsureVisible(--SelectIndex);
						Refresh();
					}
					break;
				case Keys.PageDown:
					// Page moves are clamped to the scrollbar range so the selection cannot pass
					// either end.
					SelectIndex = Math.Min(FVS.Maximum, SelectIndex + DrawCount);
					EnsureVisible(SelectIndex);
					Refresh();
					break;
				case Keys.PageUp:
					SelectIndex = Math.Max(FVS.Minimum, SelectIndex - DrawCount);
					EnsureVisible(SelectIndex);
					Refresh();
					break;
				case Keys.Home:
					SelectIndex = 0;
					EnsureVisible(SelectIndex);
					Refresh();
					break;
				case Keys.End:
					// An empty list has no last row to select or scroll to.
					if (Items.Count == 0) break;
					SelectIndex = Items.Count - 1;
					EnsureVisible(SelectIndex);
					Refresh();
					break;

			}
            base.OnPreviewKeyDown(e);
		}
		
		protected override void OnResize(EventArgs e)
		{
			CalcSize();
			Refresh();
		}
		
		/// <summary>
		/// The local DrawCount hides the property and is the number of whole rows that fit.
		/// Example: height 60 and ItemHeight 12 give 5 rows, so 8 items show the scrollbar with
		/// LargeChange 5 and Maximum 7.
		/// </summary>
		private void CalcSize()
		{
			int DrawCount = ClientSize.Height / ItemHeight;
			FVS.Bounds = new Rectangle(ClientSize.Width - SCROLL_WIDTH - 1, 1, 
				SCROLL_WIDTH, ClientSize.Height - 2);

			if (DrawCount < Items.Count)
			{
				FVS.Visible = true;
				FVS.LargeChange = DrawCount;
				// The offscreen width leaves out the scrollbar and a one-pixel border on each
				// side. A box shrunk past them still gets the one pixel a bitmap needs.
				FOffScreen = new Bitmap(Math.Max(1, ClientSize.Width - SCROLL_WIDTH - 2), Math.Max(1, ClientSize.Height - 2));

			}
			else
			{
				FVS.Visible = false;
				FVS.LargeChange = Items.Count;
				FOffScreen = new Bitmap(Math.Max(1, ClientSize.Width - 2), Math.Max(1, ClientSize.Height - 2));
			}
			
			if (Items.Count > 0)
				FVS.Maximum = Items.Count - 1;
		}
		
		/// <summary>
		/// Scrolling changes which rows are visible, so the control repaints.
		/// </summary>
		protected void ScrollValueChanged(object sender, EventArgs e)
		{
			Refresh();
		}
	}
}
