/*
 * Output surface the event layer pushes to: the current draw with its phase, the countdown span,
 * the plan text, the user's remaining time and the draw history text.
 */
using System;

namespace UIBaseLib
{
    public interface IUIDataShow
    {
        void Draw(string[] draw, string phase);
        void Timekeeping(TimeSpan span);
        void SetPlanText(string text);
        /// <summary>
        /// 用户剩余时间
        /// </summary>
        /// <param name="remainTime"></param>
        void SetRemainTime(string remainTime);
        void SetDrawsText(string Text);
    }
}
