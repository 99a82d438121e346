using System;
using LotteryBase;
using System.Threading;
using System.Diagnostics;



namespace LotteryFrame
{
	/// <summary>
	/// 登陆后实例
	/// </summary>
	public class LoginFun
	{
		LotteryBase.ServerFunction.UserFun UserFun;
		public AMsgInform MsgInform { get; }
		public UserLoginFun User { get; }
		public ILotteryFeature LotteryFeature { get; }
		DrawLoginFun _draw;
		public DrawLoginFun Draw { get { return _draw; } }
		/// <summary>
		/// 每秒更新
		/// </summary>
		internal event Action<DateTime> ClockEvent;
		Thread thr;
		bool TheRun;

		internal LoginFun( LotteryBase.ServerFunction.UserFun userFun, AMsgInform msgInform, ILotteryFeature lotteryFeature )
		{
			UserFun = userFun;
			LotteryFeature = lotteryFeature;
			MsgInform = msgInform;
			User = new UserLoginFun( this, userFun );
			_draw = new DrawLoginFun( this );
			TheRun = true;
		}

		public void RepairException()
		{
			if( TheRun ) StartClock();
		}

		private void StartClock()
		{
			if( thr != null )
			{
				if( ( thr.ThreadState & System.Threading.ThreadState.Suspended ) != 0 )
					thr.Resume();
			}
			if( thr == null || ( thr.ThreadState & System.Threading.ThreadState.Aborted ) != 0 )
			{
				if( thr != null )
					Debug.WriteLine( "已重新启动线程------------此时旧线程状态" + thr.ThreadState );
				thr = new Thread( ClockThread );
				thr.IsBackground = true;
				thr.Start();
			}
		}

		private void ClockThread()
		{
			while( TheRun )
			{
				Thread.Sleep( 1000 );
				if( TheRun )
					try { ClockEvent?.Invoke( DateTime.Now ); }
					catch( Exception ex )
					{
						if( ex is ExceptionDropped || ex is ExceptionNotLoginLog )
							try { User.LoginReinstate(); }
							catch( Exception rEx )
							{
								if( rEx is ExceptionOtherIPLogin )
								{
									TheRun = false;
									MsgInform.MsgBoxAndReLogin( "掉线提示", "已掉线！账号已在其他地点登陆!\r\n 为了您的账号安全，\r\n 请重新登录并修改密码！" );
								}
								else if( rEx is ExceptionNetwork ) { }
								else MsgInform.OnlyMsgBox( "线程异常：", "这个错误可以被程序修复！但如果你方便的话请截图给客服,我们将能够修复这个异常 \r\n" + ex.ToString() );
							}
						else if( ex is ExceptionNetwork )
							MsgInform.OnlyMsgBox( "网络错误", "网络访问错误！请检查网络设置" );
						else ErrMsg( ex, false );
					}
			}
		}

		private void ErrMsg( Exception ex, bool isEndThread )
		{
			MsgInform.OnlyMsgBox( "线程错误：", "很遗憾程序发生错误！如果你方便的话请截图给客服,我们将能够修复这个错误 \r\n" + ex.ToString() );
			if( isEndThread ) TheRun = false;
		}

		public void Close()
		{
			if( thr != null )
			{
				TheRun = false;
				while( thr.IsAlive ) Thread.Sleep( 100 );
				thr.Abort();
				thr = null;
			}
		}
	}
}
