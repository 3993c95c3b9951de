/*
 * Implements a horizontal two-thumb range slider drawn with TrackBarRenderer, where a Min and a
 * Max thumb each sit on an integer tick from 0 to Ticks-1. SetupTrackBar derives the track, the
 * tick area and the pixels-per-tick spacing from the client size, and the setters and mouse
 * dragging turn a tick index into a thumb X through the CurrentTickXCoordinate helpers. Mouse down
 * picks a thumb, mouse move converts the pointer X to a tick, clamps it and, on change, repaints
 * and raises ScrollMin or ScrollMax, and mouse up releases it. With Section true the setters and
 * dragging keep Min strictly below Max; with it false the thumbs may cross and the painted range
 * wraps around.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.ComponentModel;

namespace mibeVio {
	/// <summary>
	/// 値域選択スライダーです。
	/// </summary>
	public class TrackBarEx : Control {
		/// <summary>
		/// スライダーが移動したときに呼ばれるメソッドのテンプレートです。
		/// </summary>
		public delegate void EventScroll(object sender, int value);
		/// <summary>
		/// Minスライダーが移動したときに発生します。
		/// </summary>
		[Category("アクション")]
		[Description("Minスライダーが移動したときに発生します。")]
		public event EventScroll ScrollMin {
			// Subscribers are stored in the private onScrollMin delegate, which OnScrollMin
			// invokes.
			add { this.onScrollMin += value; }
			remove { this.onScrollMin -= value; }
		}
		/// <summary>
		/// Maxスライダーが移動したときに発生します。
		/// </summary>
		[Category("アクション")]
		[Description("Maxスライダーが移動したときに発生します。")]
		public event EventScroll ScrollMax {
			add { this.onScrollMax += value; }
			remove { this.onScrollMax -= value; }
		}
		/// <summary>
		/// Minスライダーが移動したときのイベント
		/// </summary>
		protected virtual void OnScrollMin(int value) {
			// The null check avoids invoking the delegate when nothing has subscribed.
			if(onScrollMin != null) onScrollMin(this, value);
		}
		/// <summary>
		/// Maxスライダーが移動したときのイベント
		/// </summary>
		protected virtual void OnScrollMax(int value) {
			if(onScrollMax != null) onScrollMax(this, value);
		}
		private void Scroll_Min(object sender, int value) {
			// Clamps the reported tick into 0..Ticks-1 before raising ScrollMin, even though
			// OnMouseMove has already clamped it.
			if(value > this.Ticks - 1)
				value = this.Ticks - 1;
			else if(value < 0)
				value = 0;
			OnScrollMin(value);
		}
		private void Scroll_Max(object sender, int value) {
			if(value > this.Ticks - 1)
				value = this.Ticks - 1;
			else if(value < 0)
				value = 0;
			OnScrollMax(value);
		}

		/// <summary>
		/// MinSldeirの現在値を取得します。
		/// </summary>
		public int GetMinValue() {
			return this.currentTickPositionMin;
		}

		/// <summary>
		/// MaxSliderの現在値を取得します。
		/// </summary>
		public int GetMaxValue() {
			return this.currentTickPositionMax;
		}
		
		/// <summary>
		/// Minスライダーの値を指定した値に変更する
		/// </summary>
		/// <returns>実際のMinスライダーの値</returns>
		public int SetMinValue(int value) {
			// Clamps first to 0..Ticks-1, then, with Section on, below Max. Example: Ticks 10, Max
			// 5, value 7 stays 7 after the first clamp, then becomes 4, which is stored and
			// returned.
			if(value >= this.Ticks)
				value = Ticks - 1;
			else if(0 > value)
				value = 0;
			if(m_bSection)
				if(value >= this.currentTickPositionMax)
					value = currentTickPositionMax - 1;
			this.currentTickPositionMin = value;
			// Moves the thumb rectangle without calling Invalidate, so the new position appears on
			// the next repaint.
			this.thumbRectangleMin.X = this.CurrentTickXCoordinateMin();
			return value;
		}

		/// <summary>
		/// Maxスライダーの値を指定した値に変更する
		/// </summary>
		/// <returns>実際のMaxスライダーの値</returns>
		public int SetMaxValue(int value) {
			if(value >= this.Ticks)
				value = Ticks - 1;
			else if(0 > value)
				value = 0;
			// With Section on, Max is pushed to one tick above Min; if Min is already Ticks-1 this
			// can yield Ticks, beyond the range clamped just above.
			if(m_bSection)
				if(value <= this.currentTickPositionMin)
					value = currentTickPositionMin + 1;
			this.currentTickPositionMax = value;
			this.thumbRectangleMax.X = this.CurrentTickXCoordinateMax();
			return value;
		}

		#region 受け取った値
		/// <summary>
		/// Read by SetMinValue, SetMaxValue, OnMouseMove and OnPaint; changing it does not reorder
		/// values that are already set.
		/// </summary>
		bool m_bSection = true;
		/// <summary>
		/// スライダーが移動しあえるかどうか(Minを超えてMaxを移動できない)
		/// </summary>
		[Category("動作")]
		[Description("スライダーが区間しか移動できないかどうか(MinがMaxをMaxがMinを超えない)")]
		public bool Section {
			get { return this.m_bSection; }
			set { this.m_bSection = value; }
		}
		/// <summary>
		/// スライダーの最大値
		/// </summary>
		private int numberTicks = 10;
		[Category("動作")]
		[Description("スライダーの最大値")]
		public int Ticks {
			get { return this.numberTicks; }
			set {
				// The order matters: numberTicks must be updated before the positions are
				// recomputed, and SetupTrackBar runs last so tickSpace and both thumb X values
				// reflect the new count.
				this.numberTicks = value;
				// Changing Ticks resets Max to the last tick and pulls Min back into the new range.
				this.currentTickPositionMax = this.numberTicks - 1;
				this.SetMinValue(this.currentTickPositionMin);
				this.SetupTrackBar();
			}
		}
		/// <summary>
		/// The setter below does not invalidate, so a new colour shows only on the next repaint.
		/// </summary>
		Color m_colTrack = Color.GreenYellow;
		[Category("表示")]
		[Description("トラックバーの色")]
		public Color TrackColor {
			get { return this.m_colTrack; }
			set { this.m_colTrack = value; }
		}
		/// <summary>
		/// Used as the pen width for the highlighted range line in OnPaint.
		/// </summary>
		int m_nTrackWidth = 5;
		[Category("表示")]
		[Description("トラックバーの太さ")]
		public int TrackWidth {
			get { return this.m_nTrackWidth; }
			set { this.m_nTrackWidth = value; }
		}
		#endregion

		//スライダーが現在位置する目盛りを示す変数
		private int currentTickPositionMax = 9;
		/// <summary>
		/// Records which thumb was pressed last (0 for Min, 1 for Max); OnPaint draws that thumb
		/// last so it stays on top.
		/// </summary>
		private int currentThumb = 0;
		private int currentTickPositionMin = 0;
		//1目盛りごとの移動座標
		private float tickSpace;
		//サムの位置を決める長方形
		private Rectangle trackRectangle = new Rectangle();
		/// <summary>
		/// Area the thumbs travel over, inset 4 pixels from each side of the track; its width fixes
		/// tickSpace.
		/// </summary>
		private Rectangle ticksRectangle = new Rectangle();
		private Rectangle thumbRectangleMin = new Rectangle();
		private Rectangle thumbRectangleMax = new Rectangle();
		private bool thumbClickedMin = false;
		private bool thumbClickedMax = false;
		//スライダーの今の状態
		private TrackBarThumbState thumbStateMin = TrackBarThumbState.Normal;
		private TrackBarThumbState thumbStateMax = TrackBarThumbState.Normal;
		//スライダーが移動すると発生するイベントのデリゲート
		private EventScroll onScrollMin;
		private EventScroll onScrollMax;
		/// <summary>
		/// Disposed in Dispose only when it is non-null; it is assigned only in
		/// InitializeComponent.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// TrackBarEx クラスの新しいインスタンスを初期化する
		/// </summary>
		public TrackBarEx() {
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);	//Window作成時にダブルバッファリングを有効にする。
			this.SetStyle(ControlStyles.UserPaint, true);				//OnPaintがフレームワークと関係なく動作し要素を自前で描画する。
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);	//イベント中の背景メッセージを処理し再描画する。
			// Computes the layout immediately so the thumb rectangles have a size and position
			// before the first paint.
			this.SetupTrackBar();
		}

		/// <summary>
		/// TrackBar コントロールのサイズを変更する
		/// </summary>
		protected override void OnSizeChanged(EventArgs e) {
			// Re-runs the layout because tickSpace and both thumb X values depend on the client
			// width.
			this.SetupTrackBar();
			base.OnSizeChanged(e);
		}
		/// <summary>
		/// TrackBar コントロールのサイズを変更する
		/// </summary>
		private void SetupTrackBar() {
			// When visual styles are unavailable the layout is skipped, so tickSpace stays 0 and
			// every thumb X becomes 0.
			if(!TrackBarRenderer.IsSupported)
				return;

			using(Graphics g = this.CreateGraphics()) {
				//トラックバー
				this.trackRectangle.X = this.ClientRectangle.X + 2;
				this.trackRectangle.Y = this.ClientRectangle.Y + 28;
				this.trackRectangle.Width = this.ClientRectangle.Width - 4;
				this.trackRectangle.Height = 4;
				//スライダーが動かせる長方形
				this.ticksRectangle.X = this.trackRectangle.X + 4;
				this.ticksRectangle.Y = this.trackRectangle.Y - 8;
				this.ticksRectangle.Width = this.trackRectangle.Width - 8;
				this.ticksRectangle.Height = 4;
				// Pixels per tick. Example: client width 200 gives a track width of 196 and a tick
				// width of 188, so tickSpace is 187 / 9 = 20.78 for 10 ticks.
				this.tickSpace = (this.ticksRectangle.Width - 1) / (float)(this.numberTicks - 1);

				//スライダー
				this.thumbRectangleMin.Size = TrackBarRenderer.GetTopPointingThumbSize(g, TrackBarThumbState.Normal);
				this.thumbRectangleMax.Size = TrackBarRenderer.GetTopPointingThumbSize(g, TrackBarThumbState.Normal);
				this.thumbRectangleMin.X = this.CurrentTickXCoordinateMin();
				this.thumbRectangleMin.Y = this.trackRectangle.Y - 8;
				this.thumbRectangleMax.X = this.CurrentTickXCoordinateMax();
				this.thumbRectangleMax.Y = this.trackRectangle.Y - 8;
			}
		}

		/// <summary>
		/// スライダーが現在位置する目盛りを計算する。
		/// </summary>
		private int CurrentTickXCoordinateMin() {
			// A zero spacing (no layout yet) puts the thumb at X 0. Otherwise, with tickSpace
			// 20.78 and Min at tick 3, X is round(62.33) = 62.
			if(this.tickSpace == 0)
				return 0;
			else
				return (int)Math.Round(tickSpace * this.currentTickPositionMin);
		}

		/// <summary>
		/// スライダーが現在位置する目盛りを計算する。
		/// </summary>
		private int CurrentTickXCoordinateMax() {
			// Same mapping for Max; with tickSpace 20.78, tick 9 gives X 187.
			if(this.tickSpace == 0)
				return 0;
			else
				return (int)Math.Round(tickSpace * this.currentTickPositionMax);
		}

		/// <summary>
		/// Form コントロールに関連付けられた TrackBar コントロールを描画する
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			if(!TrackBarRenderer.IsSupported)
				return;

			// トラックライン（下のライン）
			TrackBarRenderer.DrawHorizontalTrack(e.Graphics, this.trackRectangle);
			// トラックライン（上のライン）
			using(Pen pen = new Pen(m_colTrack, m_nTrackWidth)) {
				// Draws one segment between the two thumb centres when Section is on or Min is
				// below Max. With Section off and Min equal to Max, neither branch runs and no
				// range is highlighted.
				if(this.Section || this.GetMinValue() < this.GetMaxValue())
					e.Graphics.DrawLine(pen, this.thumbRectangleMin.X + this.thumbRectangleMin.Width / 2,
											 this.thumbRectangleMin.Y,
											 this.thumbRectangleMax.X + this.thumbRectangleMax.Width / 2,
											 this.thumbRectangleMax.Y);
				else if(this.GetMinValue() > this.GetMaxValue()) {
					// Crossed thumbs: the range wraps, so one segment runs from the left edge of
					// the tick area to the Max thumb centre and another from the last tick's
					// position to the Min thumb centre.
					e.Graphics.DrawLine(pen, this.ticksRectangle.X,
											 this.thumbRectangleMax.Y, 
											 this.thumbRectangleMax.X + (int)(this.thumbRectangleMax.Width / 2.0 + 0.5), 
											 this.thumbRectangleMax.Y);
					e.Graphics.DrawLine(pen, (int)(tickSpace * (this.numberTicks - 1) + 0.5) + (int)(this.thumbRectangleMin.Width / 2.0 + 0.5),
											 this.thumbRectangleMin.Y,
											 this.thumbRectangleMin.X + (int)(this.thumbRectangleMin.Width / 2.0 + 0.5),
											 this.thumbRectangleMin.Y);
				}
			}
			// 先に描いたスライダーを後から描いたスライダーが隠してしまわないように
			if(this.currentThumb == 0) {
				// スライダー（右）
				TrackBarRenderer.DrawTopPointingThumb(e.Graphics, this.thumbRectangleMax, this.thumbStateMax);
				// スライダー（左）
				TrackBarRenderer.DrawTopPointingThumb(e.Graphics, this.thumbRectangleMin, this.thumbStateMin);
			} else {
				// スライダー（左）
				TrackBarRenderer.DrawTopPointingThumb(e.Graphics, this.thumbRectangleMin, this.thumbStateMin);
				// スライダー（右）
				TrackBarRenderer.DrawTopPointingThumb(e.Graphics, this.thumbRectangleMax, this.thumbStateMax);
			}
		}

		/// <summary>
		/// Form コントロールに関連付けられた TrackBar コントロールでマウスのボタンが押されたときに発生する
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e) {
			// Checks visual-style support again because SetupTrackBar returns early without it.
			if(!TrackBarRenderer.IsSupported)
				return;

			// When both thumbs lie near the right end of the track, Min is tested first, so it
			// wins where the thumbs overlap; elsewhere Max is tested first.
			if((this.trackRectangle.Width - this.thumbRectangleMax.Width) < thumbRectangleMax.X &&
			   (this.trackRectangle.Width - this.thumbRectangleMin.Width) < thumbRectangleMin.X) {
				if(this.thumbRectangleMin.Contains(e.Location)) {
					this.thumbClickedMin = true;
					this.thumbStateMin = TrackBarThumbState.Pressed;
					this.currentThumb = 0;
				} else if(this.thumbRectangleMax.Contains(e.Location)) {
					this.thumbClickedMax = true;
					this.thumbStateMax = TrackBarThumbState.Pressed;
					this.currentThumb = 1;
				}
			} else if(thumbRectangleMax.Contains(e.Location)) {
				this.thumbClickedMax = true;
				this.thumbStateMax = TrackBarThumbState.Pressed;
				this.currentThumb = 1;
			} else if(thumbRectangleMin.Contains(e.Location)) {
				this.thumbClickedMin = true;
				this.thumbStateMin = TrackBarThumbState.Pressed;
				this.currentThumb = 0;
			}
			// Repaints whether or not a thumb was hit, so a pressed thumb's Pressed state and its
			// draw order take effect.
			this.Invalidate();
		}

		/// <summary>
		/// Form コントロールに関連付けられた TrackBar コントロールでマウスのボタンが離されたときに発生する
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e) {
			if(!TrackBarRenderer.IsSupported)
				return;

			// The drag flag is cleared in both branches; the thumb turns Hot only when released
			// inside the track's horizontal span, otherwise it keeps its Pressed look until a
			// later mouse move resets it.
			if(this.thumbClickedMin) {
				if(e.Location.X > this.trackRectangle.X && 
				   e.Location.X < (this.trackRectangle.X + this.trackRectangle.Width - this.thumbRectangleMin.Width)) {
					this.thumbClickedMin = false;
					this.thumbStateMin = TrackBarThumbState.Hot;
					this.Invalidate();
				} else {
					this.thumbClickedMin = false;
				}
			}
			if(this.thumbClickedMax) {
				if(e.Location.X > this.trackRectangle.X && 
				   e.Location.X < (this.trackRectangle.X + this.trackRectangle.Width - this.thumbRectangleMax.Width)) {
					this.thumbClickedMax = false;
					this.thumbStateMax = TrackBarThumbState.Hot;
					this.Invalidate();
				} else {
					this.thumbClickedMax = false;
				}
			}
		}

		/// <summary>
		/// Form コントロールに関連付けられた TrackBar コントロール内でマウスポインタを移動したときに発生する
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e) {
			if(!TrackBarRenderer.IsSupported)
				return;

			// The old positions let the method raise events and repaint only when a thumb actually
			// lands on a different tick.
			int oldTickPositionMax = this.currentTickPositionMax;
			int oldTickPositionMin = this.currentTickPositionMin;
			if(this.thumbClickedMax) {
				// Truncates the pointer X divided by tickSpace. Example: X 100 with tickSpace
				// 20.78 gives 4.81, which becomes tick 4; the ticksRectangle offset is not
				// subtracted.
				this.currentTickPositionMax = (int)(e.Location.X / tickSpace);
				//移動するスライダーの位置を超えた目盛りをクリックしたときスライダーを右端に位置づける。
				if(this.currentTickPositionMax >= this.numberTicks)
					this.currentTickPositionMax = this.numberTicks - 1;
				else if(this.currentTickPositionMax < 0)
					this.currentTickPositionMax = 0;
				//区間でマウスを動かしたときに逆転して窪んだ状態にならない目盛りを指定
				if(this.m_bSection)
					if(this.currentTickPositionMax <= this.currentTickPositionMin)
						this.currentTickPositionMax = this.currentTickPositionMin + 1;

				this.thumbRectangleMax.X = this.CurrentTickXCoordinateMax();
				//値が変化した際にスライダーを移動させ、イベントを呼ぶ
				if(!oldTickPositionMax.Equals(this.currentTickPositionMax)) {
					// Repaints before raising the event, so handlers see the new value already
					// stored in currentTickPositionMax.
					this.Invalidate(true);
					this.Scroll_Max(this, this.currentTickPositionMax);
				}
			}
			if(this.thumbClickedMin) {
				// Same conversion as for Max; with Section on, Min is then held one tick below
				// Max.
				this.currentTickPositionMin = (int)(e.Location.X / tickSpace);
				//移動するスライダーの位置を超えた目盛りをクリックしたときスライダーを左端に位置づける。
				if(this.currentTickPositionMin >= this.numberTicks)
					this.currentTickPositionMin = this.numberTicks - 1;
				else if(this.currentTickPositionMin < 0)
					this.currentTickPositionMin = 0;
				//区間でマウスを動かしたときに逆転して窪んだ状態にならない目盛りを指定
				if(this.m_bSection)
					if(this.currentTickPositionMin >= this.currentTickPositionMax)
						this.currentTickPositionMin = this.currentTickPositionMax - 1;

				this.thumbRectangleMin.X = this.CurrentTickXCoordinateMin();
				if(!oldTickPositionMin.Equals(this.currentTickPositionMin)) {
					this.Invalidate(true);
					this.Scroll_Min(this, this.currentTickPositionMin);
				}
			} else {
				// Refreshes the hover states only when Min is not being dragged, including while
				// Max is dragged.
				this.thumbStateMin = this.thumbRectangleMin.Contains(e.Location) ? TrackBarThumbState.Hot : TrackBarThumbState.Normal;
				this.thumbStateMax = this.thumbRectangleMax.Contains(e.Location) ? TrackBarThumbState.Hot : TrackBarThumbState.Normal;
			}
		}

		/// <summary>
		/// 資源を解放する。
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Releases components only for an explicit dispose, then lets the base Control free
			// its own resources.
			if(disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
	}
}
