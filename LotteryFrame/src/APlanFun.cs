using System;
using System.Collections.Generic;
using System.Linq;
using LotteryBase;



namespace LotteryFrame
{
	public abstract class APlanFun
	{
		protected internal LoginFun loginFun;
		internal protected LotteryBase.Plan.APlan plan;
		Draw _lastDraw;
		public Draw LastDraw { get { return _lastDraw;} }

		public event Action<string> PlanChangeEvent;

		public void SetPhaseCount( int count )
		{
			plan.SetPhaseCount( count );
			UpPlan();
		}
		public void ChangePlaner( string planer )
		{
			plan.PlanerName=planer;
			UpPlan();
		}

		internal APlanFun( LoginFun loginFun, LotteryBase.Plan.APlan plan )
		{
			this.loginFun = loginFun;
			this.plan = plan;
			this.loginFun.Draw.ReDrawsEvent += data => { UpDraws( data ); };
			this.loginFun.Draw.DrawEvent += data => { if( data.Draw.Ident == _lastDraw.Ident ) return; plan.AddDraw( data.Draw ); _lastDraw = data.Draw; UpPlan(); };
			this.loginFun.User.UserDueEvent += UpPlan;
		}
		protected internal abstract string GetPlan();

		protected internal void UpPlan() { PlanChangeEvent?.Invoke( GetPlan() ); }

		protected internal string GetCalcString( string CalcName ) { return plan[CalcName].ToString(); }

		private void UpDraws( List<Draw> data )
		{
			bool lastPhase = false;
			int upCount = 0;
			if( LastDraw != null )
				foreach( var item in data )
				{
					if( lastPhase ) { plan.AddDraw( item ); upCount++; _lastDraw = item; }
					else if( LastDraw.Ident == item.Ident ) lastPhase = true;
				}
			if( !lastPhase )
			{
				plan.SetDraws( data ); upCount = data.Count; if( loginFun.Draw.Draws.Count != 0 ) _lastDraw = loginFun.Draw.Draws.Last();
			}
			if( upCount != 0 ) UpPlan();
		}

	}
}
