/*
 * Draws a horizontal track bar with two thumbs, min and max, that snap to integer tick positions 0
 * to Ticks-1, using the visual-style TrackBarRenderer. Layout, painting and mouse handling are all
 * skipped when visual styles are unsupported. SetupTrackBar turns the client size and tick count
 * into the track rectangle, the pixel spacing per tick and each thumb's X, and runs again whenever
 * the size or Ticks change. Mouse down grabs a thumb, mouse move turns the pointer X back into a
 * tick, clamps it and raises ScrollMin or ScrollMax when it changes, and mouse up releases the
 * thumb. With Section on, min stays strictly below max; with it off the thumbs may cross, and
 * OnPaint then highlights the two outer segments instead of the inner one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace mibeVio
{
    public class TrackBarEx2 : Control
    {
        /// <summary>
        /// Handlers receive the new tick index, from 0 to Ticks-1, of the thumb that moved.
        /// </summary>
        public delegate void EventScroll(object sender, int value);
        [Description("Minスライダーが移動したときに発生します。")]
        [Category("アクション")]
        public event EventScroll ScrollMin
        {
            // Subscriptions are kept in the private onScrollMin field, which OnScrollMin invokes.
            add
            {
                onScrollMin += value;
            }
            remove
            {
                onScrollMin -= value;
            }
        }
        [Description("Maxスライダーが移動したときに発生します。")]
        [Category("アクション")]
        public event EventScroll ScrollMax
        {
            // Subscriptions are kept in the private onScrollMax field, which OnScrollMax invokes.
            add
            {
                onScrollMax += value;
            }
            remove
            {
                onScrollMax -= value;
            }
        }

        public TrackBarEx2()
        {
            // Double buffering, user painting and painting only in WM_PAINT keep the track, the
            // line and both thumbs from flickering while a thumb is dragged.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Lays out with the default ten ticks, so the thumbs have a size and X before the
            // first paint.
            this.SetupTrackBar();
        }


        #region 公開プロパティ

        /// <summary>
        /// While true, SetMinValue, SetMaxValue and dragging keep min at least one tick below max.
        /// Setting it leaves the current positions as they are; the rule applies from the next set
        /// or drag.
        /// </summary>
        [Description("スライダーが区間しか移動できないかどうか(MinがMaxをMaxがMinを超えない)")]
        [Category("動作")]
        public bool Section
        {
            get
            {
                return m_bSection;
            }
            set
            {
                m_bSection = value;
            }
        }

        /// <summary>
        /// Number of positions, so values run from 0 to Ticks-1.
        /// </summary>
        [Description("スライダーの最大値")]
        [Category("動作")]
        public int Ticks
        {
            get
            {
                return this.numberTicks;
            }
            set
            {
                this.numberTicks = value;
                // Resets the max thumb to the last tick so it stays in range after the count
                // changes; the min position is clamped to the new range.
                currentTickPositionMax = numberTicks - 1;
                this.SetMinValue(this.currentTickPositionMin);
                // Runs last so tickSpace is recomputed for the new count; it then places both
                // thumbs from that spacing, replacing the X that SetMinValue computed with the old
                // spacing.
                this.SetupTrackBar();
            }
        }

        /// <summary>
        /// Colour of the highlight line OnPaint draws between the thumbs; setting it does not
        /// repaint.
        /// </summary>
        [Description("トラックバーの色")]
        [Category("表示")]
        public Color TrackColor
        {
            get
            {
                return this.m_colTrack;
            }
            set
            {
                this.m_colTrack = value;
            }
        }

        /// <summary>
        /// Pen width of that highlight line; setting it does not repaint.
        /// </summary>
        [Description("トラックバーの太さ")]
        [Category("表示")]
        public int TrackWidth
        {
            get
            {
                return this.m_nTrackWidth;
            }
            set
            {
                this.m_nTrackWidth = value;
            }
        }

        #endregion

        #region 公開関数

        public int GetMinValue()
        {
            return this.currentTickPositionMin;
        }

        public int GetMaxValue()
        {
            return this.currentTickPositionMax;
        }

        /// <summary>
        /// Clamps the value into 0..Ticks-1, applies the Section rule, stores it, moves the min
        /// thumb rectangle and returns the value actually used.
        /// </summary>
        public int SetMinValue(int value)
        {
            if (value >= this.numberTicks)
            {
                value = this.numberTicks - 1;
            }
            else if (0 > value)
            {
                value = 0;
            }
            // Example: Ticks 10, max at 5, SetMinValue(7) stays 7 after clamping, then becomes 4
            // here.
            if (this.Section && value >= this.currentTickPositionMax)
            {
                value = this.currentTickPositionMax - 1;
            }
            this.currentTickPositionMin = value;
            // Only the rectangle moves; there is no Invalidate and no ScrollMin, so the change
            // appears at the next paint.
            this.thumbRectangleMin.X = this.CurrentTickXCoordinateMin();
            return value;
        }
        
        /// <summary>
        /// Mirror of SetMinValue for the max thumb, returning the value actually stored.
        /// </summary>
        public int SetMaxValue(int value)
        {
            if (value >= this.numberTicks)
            {
                value = this.numberTicks - 1;
            }
            else if (0 > value)
            {
                value = 0;
            }
            // Example: min at 6, SetMaxValue(3) becomes 7 here.
            if (this.Section && value <= this.currentTickPositionMin)
            {
                value = this.currentTickPositionMin + 1;
            }
            this.currentTickPositionMax = value;
            this.thumbRectangleMax.X = this.CurrentTickXCoordinateMax();
            return value;
        }
        #endregion

        #region 内部で利用

        private bool m_bSection = true;

        private Color m_colTrack = Color.GreenYellow;

        private int m_nTrackWidth = 5;



        /// <summary>
        /// Tick count; positions are indices 0 to numberTicks-1.
        /// </summary>
        private int numberTicks = 10;

        private Rectangle trackRectangle = new Rectangle();

        private Rectangle ticksRectangle = new Rectangle();

        private Rectangle thumbRectangleMin = new Rectangle();

        private Rectangle thumbRectangleMax = new Rectangle();

        /// <summary>
        /// Starts at 9 to match the default numberTicks of 10, so max begins at the last tick.
        /// </summary>
        private int currentTickPositionMax = 9;

        private int currentTickPositionMin = 0;

        /// <summary>
        /// 0 when the min thumb was grabbed last, 1 for max; OnPaint draws that thumb on top.
        /// </summary>
        private int currentThumb = 0;

        /// <summary>
        /// Pixels between neighbouring ticks; stays 0 until SetupTrackBar runs with visual styles,
        /// and CurrentTickXCoordinateMin/Max then return 0.
        /// </summary>
        private float tickSpace;

        private TrackBarThumbState thumbStateMin = TrackBarThumbState.Normal;
        private TrackBarThumbState thumbStateMax = TrackBarThumbState.Normal;

        /// <summary>
        /// Set by mouse down on a thumb and cleared by mouse up; while set, mouse move drags that
        /// thumb.
        /// </summary>
        private bool thumbClickedMin = false;
        private bool thumbClickedMax = false;


        #endregion

        #region イベント関数


        protected override void OnSizeChanged(EventArgs e)
        {
            this.SetupTrackBar();
            base.OnSizeChanged(e);
        }



        /// <summary>
        /// The fixed offsets put the track 28 px down and inset 2 px from the sides, with the tick
        /// row 8 px above it and a further 4 px in. Both thumbs stand on the tick row.
        /// </summary>
        private void SetupTrackBar()
        {
            if (TrackBarRenderer.IsSupported)
            {
                using (Graphics g = this.CreateGraphics())
                {
                    this.trackRectangle.X = this.ClientRectangle.X + 2;
                    this.trackRectangle.Y = this.ClientRectangle.Y + 28;
                    this.trackRectangle.Width = this.ClientRectangle.Width - 4;
                    this.trackRectangle.Height = 4;

                    this.ticksRectangle.X = this.trackRectangle.X + 4;
                    this.ticksRectangle.Y = this.trackRectangle.Y - 8;
                    this.ticksRectangle.Width = this.trackRectangle.Width - 8;
                    this.ticksRectangle.Height = 4;

                    // Example: a client width of 204 gives a track width of 200 and a tick width
                    // of 192, so with 10 ticks the spacing is 191 / 9 ≈ 21.22 px.
                    this.tickSpace = ((this.ticksRectangle.Width - 1f) / (this.numberTicks - 1f));

                    // Thumb size comes from the renderer for the current theme, so it is measured
                    // here rather than fixed.
                    this.thumbRectangleMin.Size = TrackBarRenderer.GetTopPointingThumbSize(g, TrackBarThumbState.Normal);
                    this.thumbRectangleMax.Size = TrackBarRenderer.GetTopPointingThumbSize(g, TrackBarThumbState.Normal);

                    this.thumbRectangleMin.X = this.CurrentTickXCoordinateMin();
                    this.thumbRectangleMin.Y = this.trackRectangle.Y - 8;

                    this.thumbRectangleMax.X = this.CurrentTickXCoordinateMax();
                    this.thumbRectangleMax.Y = this.trackRectangle.Y - 8;
                }
            }
        }

        /// <summary>
        /// Maps the min tick index to a pixel X by multiplying by tickSpace and rounding. With
        /// spacing 21.22, tick 3 gives 63.67, rounded to 64.
        /// </summary>
        private int CurrentTickXCoordinateMin()
        {	
            if (this.tickSpace == 0)
            {
                return 0;
            }
            else
            {
                return ((int)(Math.Round(this.tickSpace * this.currentTickPositionMin, 0)));
            }
        }

        /// <summary>
        /// Same mapping as CurrentTickXCoordinateMin, for the max thumb.
        /// </summary>
        private int CurrentTickXCoordinateMax()
        {	
            if (this.tickSpace == 0)
            {
                return 0;
            }
            else
            {
                return ((int)(Math.Round(this.tickSpace * this.currentTickPositionMax, 0)));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (TrackBarRenderer.IsSupported)
            {
                TrackBarRenderer.DrawHorizontalTrack(e.Graphics, this.trackRectangle);

                //中央線を引く
                using (Pen pen = new Pen(this.m_colTrack, this.m_nTrackWidth))
                {
                    // Normal case: one line between the thumb centres. With Section off and min
                    // equal to max, neither branch runs and no line is drawn.
                    if (this.Section || this.GetMinValue() < this.GetMaxValue())
                    {
                        e.Graphics.DrawLine(pen,
                            this.thumbRectangleMin.X + thumbRectangleMin.Width / 2,
                            this.thumbRectangleMin.Y,
                            this.thumbRectangleMax.X + thumbRectangleMax.Width / 2,
                            this.thumbRectangleMax.Y);
                    }
                    else if(this.GetMinValue() > this.GetMaxValue())
                    {
                        // Min has crossed past max, so the highlight wraps around the ends. This
                        // segment runs from the start of the tick row to the centre of the max
                        // thumb.
                        e.Graphics.DrawLine(pen,
                            this.ticksRectangle.X,
                            this.thumbRectangleMax.Y,
                            this.thumbRectangleMax.X + (int)(thumbRectangleMax.Width / 2.0 + 0.5),
                            this.thumbRectangleMax.Y);
                        // This second segment runs from the X of the last tick plus half a thumb
                        // width back to the centre of the min thumb.
                        e.Graphics.DrawLine(pen,
                            (int)(this.tickSpace * (this.numberTicks-1)+0.5) + (int)(thumbRectangleMin.Width / 2.0 + 0.5),
                            this.thumbRectangleMin.Y,
                            this.thumbRectangleMin.X + (int)(thumbRectangleMin.Width / 2.0 + 0.5),
                            this.thumbRectangleMin.Y);
                    }
                }

                // The thumb drawn second ends up on top, so the thumb grabbed last stays visible
                // when the two overlap.
                if (currentThumb == 0)//minが前に来るか、maxが前に来るかの判定
                {
                    TrackBarRenderer.DrawTopPointingThumb(e.Graphics, this.thumbRectangleMax, thumbStateMax);
                    TrackBarRenderer.DrawTopPointingThumb(e.Graphics, this.thumbRectangleMin, thumbStateMin);
                }
                else
                {
                    TrackBarRenderer.DrawTopPointingThumb(e.Graphics, this.thumbRectangleMin, thumbStateMin);
                    TrackBarRenderer.DrawTopPointingThumb(e.Graphics, this.thumbRectangleMax, thumbStateMax);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {			
            if (TrackBarRenderer.IsSupported)
            {
                // True when both thumbs sit within one thumb width of the right end of the track.
                // Min is then tested first: with Section on, max is already at the last tick and
                // can only move left after min does, so grabbing min lets the overlapping pair
                // separate. Elsewhere max wins, which leaves it free to move right when the pair
                // overlaps at the left end.
                if (this.trackRectangle.Width - this.thumbRectangleMax.Width < this.thumbRectangleMax.X && trackRectangle.Width - thumbRectangleMin.Width < thumbRectangleMin.X)//minとmaxの位置が一致時
                {
                    if (this.thumbRectangleMin.Contains(e.Location))
                    {
                        thumbClickedMin = true;
                        thumbStateMin = TrackBarThumbState.Pressed;

                        this.currentThumb = 0;
                    }
                    else if (this.thumbRectangleMax.Contains(e.Location))
                    {
                        thumbClickedMax = true;
                        thumbStateMax = TrackBarThumbState.Pressed;

                        this.currentThumb = 1;
                    }
                }
                else if (this.thumbRectangleMax.Contains(e.Location))
                {
                    thumbClickedMax = true;
                    thumbStateMax = TrackBarThumbState.Pressed;

                    this.currentThumb = 1;
                }
                else if (this.thumbRectangleMin.Contains(e.Location))
                {
                    thumbClickedMin = true;
                    thumbStateMin = TrackBarThumbState.Pressed;

                    this.currentThumb = 0;
                }
                // Repaints even when no thumb was hit, so that any pressed state shows.
                this.Invalidate();//フォームにPaintイベントを通知し、無効領域になった場合にPaintイベントが発生するようになる
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (TrackBarRenderer.IsSupported)
            {
                if (this.thumbClickedMin)
                {
                    // A thumb released within the track, short of the last thumb width, turns Hot.
                    // A thumb released outside keeps the Pressed state until the hover check in
                    // OnMouseMove resets it.
                    if (e.Location.X > this.trackRectangle.X && e.Location.X < this.trackRectangle.X + this.trackRectangle.Width - this.thumbRectangleMin.Width)
                    {
                        this.thumbClickedMin = false;
                        this.thumbStateMin = TrackBarThumbState.Hot;
                        this.Invalidate();	
                    }
                    // The drag ends wherever the button is released.
                    this.thumbClickedMin = false;
                }
                if (this.thumbClickedMax)
                {
                    if (e.Location.X > this.trackRectangle.X && e.Location.X < this.trackRectangle.X + this.trackRectangle.Width - this.thumbRectangleMax.Width)
                    {
                        this.thumbClickedMax = false;
                        this.thumbStateMax = TrackBarThumbState.Hot;
                        this.Invalidate();
                    }
                    this.thumbClickedMax = false;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (TrackBarRenderer.IsSupported)
            {
                // The previous indices let the code below raise a scroll event only when the tick
                // actually changes, not on every pixel of movement.
                int prevposmax = this.currentTickPositionMax;
                int prevposmin = this.currentTickPositionMin;
                
                if (thumbClickedMax)
                {
                    // Divides the pointer X by the spacing and truncates toward zero. With spacing
                    // 21.22, X = 70 gives 3.3, so tick 3; a small negative X also truncates to 0.
                    this.currentTickPositionMax = (int)((float)e.Location.X / tickSpace);
                    
                    if (currentTickPositionMax >= (this.numberTicks))
                    {

                        this.currentTickPositionMax = this.numberTicks - 1;
                    }
                    else if (currentTickPositionMax < (0))
                    {
                        this.currentTickPositionMax = 0;
                    }

                    // Example: min at 4 and the pointer at tick 2 puts max at 5.
                    if (this.Section && this.currentTickPositionMax <= this.currentTickPositionMin)
                    {
                        this.currentTickPositionMax = this.currentTickPositionMin + 1;
                    }

                    this.thumbRectangleMax.X = CurrentTickXCoordinateMax();

                    // Invalidate(true) also invalidates child controls before ScrollMax is raised
                    // with the new index.
                    if (prevposmax != this.currentTickPositionMax)
                    {
                        this.Invalidate(true);
                        this.Scroll_Max(this, this.currentTickPositionMax);
                    }
                }
                if (thumbClickedMin)
                {
                    this.currentTickPositionMin = (int)((float)e.Location.X / tickSpace);

                    if (currentTickPositionMin >= (this.numberTicks))
                    {
                        this.currentTickPositionMin = this.numberTicks - 1;
                    }
                    else if (currentTickPositionMin < (0))
                    {
                        this.currentTickPositionMin = 0;
                    }

                    // Example: max at 5 and the pointer at tick 8 puts min at 4.
                    if (this.Section && this.currentTickPositionMin >= this.currentTickPositionMax)
                    {
                        this.currentTickPositionMin = this.currentTickPositionMax - 1;
                    }

                    this.thumbRectangleMin.X = CurrentTickXCoordinateMin();

                    if (prevposmin != this.currentTickPositionMin)
                    {
                        this.Invalidate(true);
                        this.Scroll_Min(this, this.currentTickPositionMin);
                    }
                }
                else
                {
                    // This hover branch runs whenever the min thumb is not being dragged,
                    // including while max is dragged. It only updates the states and requests no
                    // repaint; the states show at the next paint.
                    if (thumbRectangleMin.Contains(e.Location))
                    {
                        thumbStateMin = TrackBarThumbState.Hot;
                    }
                    else
                    {
                        thumbStateMin = TrackBarThumbState.Normal;
                    }

                    if (thumbRectangleMax.Contains(e.Location))
                    {
                        thumbStateMax = TrackBarThumbState.Hot;
                    }
                    else
                    {
                        thumbStateMax = TrackBarThumbState.Normal;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Disposes the component container if one was created, then the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Scroll
        /// <summary>
        /// Virtual so that derived controls can react to min changes; it invokes the handlers only
        /// when at least one is subscribed.
        /// </summary>
        protected virtual void OnScrollMin(int value)
        {
            if (this.onScrollMin != null)
            {
                onScrollMin(this, value);//イベント発生
            }
        }
        /// <summary>
        /// Virtual counterpart for max changes; it invokes the handlers only when at least one is
        /// subscribed.
        /// </summary>
        protected virtual void OnScrollMax(int value)
        {
            if (this.onScrollMax != null)
            {
                onScrollMax(this, value);//イベント発生
            }
        }
        /// <summary>
        /// Clamps the value into 0..numberTicks-1 once more before raising, so handlers never see
        /// an out-of-range index.
        /// </summary>
        private void Scroll_Min(object sender, int value)
        {
            if (value > this.numberTicks - 1)
            {
                value = this.numberTicks - 1;
            }
            else if (value < 0)
            {
                value = 0;
            }
            this.OnScrollMin(value);
        }
        /// <summary>
        /// Same clamp as Scroll_Min, applied before raising ScrollMax.
        /// </summary>
        private void Scroll_Max(object sender, int value)
        {
            if (value > this.numberTicks - 1)
            {
                value = this.numberTicks - 1;
            }
            else if (value < 0)
            {
                value = 0;
            }
            this.OnScrollMax(value);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private EventScroll onScrollMin;
        private EventScroll onScrollMax;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
