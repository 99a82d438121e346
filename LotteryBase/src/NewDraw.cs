/*
 * Pairs a just-completed Draw with the basic data of the next draw, and recomputes the next
 * opening time each time Next is set.
 */
using System;

namespace LotteryBase
{
    public class NewDraw
    {
        private DrawBase next;

        public Draw Draw { get; set; }

        public DrawBase Next
        {
            get
            {
                return next;
            }
            set
            {
                next = value;
                // Assigning null to Next throws here, and so does a DrawTimeSt that DateTime.Parse
                // cannot read.
                OpenTime = DateTime.Parse(next.DrawTimeSt);
            }
        }

        /// <summary>
        /// With the parameterless constructor this field stays at default(DateTime) until Next is
        /// assigned.
        /// </summary>
        public DateTime OpenTime;
        public NewDraw(Draw draw, DrawBase next)
        {
            this.Draw = draw;
            this.Next = next;
        }

        public NewDraw()
        {
        }
    }
}
