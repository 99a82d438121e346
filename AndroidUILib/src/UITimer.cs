/*
 * Runs a callback periodically on a looper thread. A java.util.Timer fires MyTask on its own
 * background thread. MyTask sends a message with What = 1 to a PeriodHandler, and that handler
 * runs the callback on the thread it was created on. That thread is the one that called SetTimer,
 * so it must have a Looper. SetTimer replaces any running timer, and Close stops it.
 */
using Android.OS;
using Java.Util;
using System;

namespace AndroidUILib
{
    public class UITimer : UIBaseLib.IUITimer
    {
        Timer timer;
        public void SetTimer(Action Clockfun, int delay, int period)
        {
            // Stops any previous timer so two never run at once.
            Close();

            TimerTask ts = new MyTask(new PeriodHandler(Clockfun));
            timer = new Timer();
            timer.Schedule(ts, delay, period);

            return;
        }

        public void Close()
        {
            if (timer != null)
            {
                timer.Cancel();
                timer.Dispose();
                timer = null;
            }
        }
    }

    internal class PeriodHandler : Handler
    {
        Action Clockfun;
        public PeriodHandler(Action Clockfun)
        {
            this.Clockfun = Clockfun;
        }

        public override void HandleMessage(Message msg)
        {
            // Only messages sent by MyTask run the callback.
            if (msg.What == 1) Clockfun();
            base.HandleMessage(msg);
        }
    }

    internal class MyTask : TimerTask
    {
        Handler hand;
        public MyTask(Handler hand)
        {
            this.hand = hand;
        }

        public override void Run()
        {
            Message msg = new Message();
            msg.What = 1;
            hand.SendMessage(msg);
        }
    }
}
