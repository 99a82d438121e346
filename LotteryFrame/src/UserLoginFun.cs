using System;
using System.Collections.Generic;
using LotteryBase;


namespace LotteryFrame
{
	public class UserLoginFun
	{
		internal LotteryBase.ServerFunction.UserFun user;
		AMsgInform msg;
		bool triggerDue;
		DateTime heartTime;

		internal UserLoginFun( LoginFun loginFun, LotteryBase.ServerFunction.UserFun user )
		{ this.user = user; msg = loginFun.MsgInform; triggerDue = true; loginFun.ClockEvent += HeartbeatClock; DueUserPayEvent += () => { triggerDue = true; }; }

		public bool IsDue { get { return user.IsDue; } }

		public event Action UserDueEvent;
		public event Action DueUserPayEvent;

		public DateTime DueTime { get { return user.DueTime; } }
		public string RemainTime { get { if( user.Level > 0 ) return "永久vip"; return ToTime( user.DueTime - DateTime.Now ); } }
		public string LoginUserName { get { return user.LoginUser; } }

		public bool ChangePawd( string oldPawd, string newPawd, string ConPawd )
		{
			try { user.ChangePawd( oldPawd, newPawd, ConPawd ); }
			catch( Exception ex ) { msg.MsgBox( "修改密码失败", ex.Message ); return false; }
			return true;
		}
		public bool Pay( string cardNum, string cardPass )
		{
			bool inPay = IsDue;
			try { user.Pay( cardNum, cardPass ); }
			catch( Exception ex ) { msg.MsgBox( "充值失败", ex.Message ); return false; }
			msg.MsgBox( "充值成功", "充值成功！剩余时间:" + RemainTime );
			if( inPay ) DueUserPayEvent?.Invoke();
			return true;
		}
		public bool PayRegCode( string regCode )
		{
			if( regCode.Length != 20 )
			{ msg.MsgBox( "充值失败", "输入的注册码不是有效的注册码" ); return false; }
			string card = regCode.Remove( 12 );
			string pass = regCode.Substring( 12, 8 );
			bool inPay = IsDue;
			try { user.Pay( card, pass ); }
			catch( Exception ex )
			{
				if( ex is LotteryBase.ExceptionServerFun )
					if( ( (LotteryBase.ExceptionServerFun)ex ).Errcode == 9114 )
					{
						msg.MsgBox( "充值失败", "注册码已被使用" );
						return false;
					}
				msg.MsgBox( "充值失败", "请检查注册码是否正确" );
				return false;
			}
			msg.MsgBox( "充值成功", "充值成功！剩余时间:" + RemainTime );
			if( inPay )
				DueUserPayEvent?.Invoke();
			return true;
		}
		public void LoginReinstate()
		{ user.LoginReinstate(); }

		private void HeartbeatClock( DateTime NowTime )
		{
			if( triggerDue )
				if( user.IsDue )
				{ UserDueEvent?.Invoke(); triggerDue = false; }
			if( ( heartTime - NowTime ).Ticks > 0 ) return;
			heartTime = NowTime.AddSeconds( 10 );
			user.Hearlog();
			heartTime = NowTime.AddSeconds( 60 );
		}
		private static string ToTime( TimeSpan time )
		{
			int i;
			if( time.Ticks < 0 ) return "已到期";
			else if( time.TotalSeconds < 60 ) return "1分钟";
			else if( ( i = time.Days ) > 0 ) return i + "天" + time.Hours + "小时";
			else if( ( i = time.Hours ) > 0 ) return i + "小时" + time.Minutes + "分钟"; else return (int)time.TotalMinutes + "分钟";
		}

	}
}
