/*
 * Timer surface taking a callback, a start delay and a repeat period.
 */
namespace UIBaseLib
{
    using System;

    public interface IUITimer
    {
        void SetTimer(Action Clockfun, int delay, int period);
        void Close();
    }


}
