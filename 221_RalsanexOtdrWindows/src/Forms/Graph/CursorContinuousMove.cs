using System;
using System.Windows.Forms;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>
    /// Moves markers on and on while a step button is held: once enabled, a timer raises
    /// IncreaseMarker or DecreaseMarker (per its direction) every tick, with a step that grows the
    /// longer the button is held.
    /// </summary>
    public class CursorContinuousMove : IDisposable
    {
        /// <summary>The way the markers move.</summary>
        public enum MovingDirection
        {
            Increase,
            Decrease,
        }

        private readonly MovingDirection direction;
        private readonly Timer timer;
        private int ticks;

        public CursorContinuousMove(MovingDirection direction)
        {
            this.direction = direction;
            this.timer = new Timer();
            this.timer.Interval = 100;
            this.timer.Tick += this.Timer_Tick;
        }

        public event EventHandler<CursorTimerEventArgs> IncreaseMarker;

        public event EventHandler<CursorTimerEventArgs> DecreaseMarker;

        public MovingDirection Direction
        {
            get { return this.direction; }
        }

        /// <summary>Starts (true) or stops (false) the moves; each start begins again with one step.</summary>
        public bool Enabled
        {
            get
            {
                return this.timer.Enabled;
            }
            set
            {
                if (value != this.timer.Enabled)
                {
                    this.ticks = 0;
                    this.timer.Enabled = value;
                }
            }
        }

        /// <summary>The step of the next tick: 1 for the first 10 ticks, then 5, then 20 after 30 ticks.</summary>
        public int CurrentStep
        {
            get { return this.ticks < 10 ? 1 : (this.ticks < 30 ? 5 : 20); }
        }

        public void Dispose()
        {
            this.timer.Dispose();
            GC.SuppressFinalize(this);
        }

        /// <summary>Raises the move of one tick.</summary>
        public void PerformTick()
        {
            CursorTimerEventArgs e = new CursorTimerEventArgs(this.CurrentStep);
            this.ticks++;
            EventHandler<CursorTimerEventArgs> handler = this.direction == MovingDirection.Increase ? this.IncreaseMarker : this.DecreaseMarker;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            this.PerformTick();
        }
    }
}
