namespace UIBaseLib
{
    using System;

    public interface IUITimer
    {
        void SetTimer(Action Clockfun, int days, int perion);
        void Close();
    }


}
