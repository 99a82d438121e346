using System;
using System.Collections.Generic;
using LotteryBase;
using LotteryBase.ServerFunction;



namespace LotteryFrame
{
	/// <summary>
	/// 自动开奖处理
	/// </summary>
	public class DrawLoginFun
	{
		UserLoginFun user;
		DrawFun draw;
		AMsgInform msg;

		List<Draw> draws;
		NewDraw newDraw;
		public List<Draw> Draws { get { return draws; } }
		public NewDraw NewDraw { get { return newDraw; } }

		bool IsRun;
		bool init;

		DateTime _drawTime;
		string NowPhase;
		public TimeSpan RemainTime { get { if( user.IsDue ) return new TimeSpan( 0 ); else return DrawTime - DateTime.Now; } }

		string RemainTimeSt
		{
			get
			{
				TimeSpan ts = RemainTime;
				string st = "";
				if( ts.Ticks < 0 ) st = "正在开奖……";
				else st = "下期:" + ( (int)ts.TotalHours ).ToString().PadLeft( 2, '0' ) + ":" + ts.Minutes.ToString().PadLeft( 2, '0' ) + ":" + ts.Seconds.ToString().PadLeft( 2, '0' );
				return st;
			}
		}

		public event Action<string> CountdownEvent;
		public event Action<NewDraw> DrawEvent;
		public event Action<List<Draw>> ReDrawsEvent;


		internal DrawLoginFun( LoginFun loginFun )
		{
			user = loginFun.User;
			draw = new DrawFun( user.user );
			msg = loginFun.MsgInform;
			user.UserDueEvent += EndClock;
			user.DueUserPayEvent += StartClock;
			loginFun.ClockEvent += DrawClock;
			StartClock();
		}

		public void AddForgeDraw()
		{
			NewDraw nd = new NewDraw( new Draw( newDraw.Draw.DateSt, draw.LotteryFeature.CalcPhase( newDraw.Draw.PhaseSeve, 1 ), newDraw.Draw.DrawTimeSt, draw.LotteryFeature.GetRandDraw( new Random().Next() ), new Random().Next(), draw.LotteryFeature ), newDraw.Next );
			draws.Add( nd.Draw );
			UpDataNewDraw( nd );

		}

		void StartClock() { init = false; IsRun = true; }
		void EndClock() { IsRun = false; init = true; }

		private DateTime DrawTime
		{
			get { return _drawTime; }
			set { _drawTime = ProofreadTime.Proofread( value ); }
		}


		void DrawClock( DateTime NowTime )
		{
			if( !IsRun ) return;
			if( !init )
			{
				if( DetectionDue() ) return;
				draws = draw.SelectDraw( 50 );
				NewDraw nd = draw.GetNewDraw();
				ReDrawsEvent?.Invoke( draws );
				UpDataNewDraw( nd );
				init = true;
				return;
			}
			CountdownEvent?.Invoke( RemainTimeSt );

			if( DrawTime > NowTime ) return;
			if( DetectionDue() ) return;
			if( NowPhase == draw.NewPhase ) return;
			NewDraw newDraw2 = draw.GetNewDraw();
			if( newDraw2.Next.DrawTime == newDraw.Next.DrawTime ) return;
			draws.Add( newDraw2.Draw );
			UpDataNewDraw( newDraw2 );
		}

		private void UpDataNewDraw( NewDraw draw )
		{
			newDraw = draw;
			DrawTime = newDraw.Next.DrawTime;
			NowPhase = newDraw.Draw.PhasePlan;
			DrawEvent?.Invoke( newDraw );
		}

		/// <summary>
		/// 侦测是否已到期，如有到期已停止开奖
		/// </summary>
		private bool DetectionDue()
		{
			if( !user.IsDue )
				return false;
			EndClock();
			return true;
		}
	}
}
