using System;
using System.Collections.Generic;
using System.Linq;
using LotteryBase;


namespace LotteryFrame
{
	#region 全能计划
	public class Plan_Allround : APlanFun
	{
		HashSet<TableLocation> SelectPlan { get; }
		PlanInfo_Allround planInfo;

		public Plan_Allround( LoginFun loginFun, PlanInfo_Allround planInfo ) : this( loginFun, planInfo, new LotteryBase.Plan.Plan( planInfo ) ) { }

		private Plan_Allround( LoginFun loginFun, PlanInfo_Allround planInfo, LotteryBase.Plan.Plan plan ) : base( loginFun, plan )
		{
			this.planInfo = planInfo;
			SelectPlan = new HashSet<TableLocation>();
		}

		public void SelectStateChange( TableLocation selectLocation )
		{
			if( !SelectPlan.Contains( selectLocation ) )
				SelectPlan.Add( selectLocation );
			else SelectPlan.Remove( selectLocation );
			UpPlan();
		}


		public void Select( TableLocation selectLocation )
		{
			if( SelectPlan.Contains( selectLocation ) ) return;
			SelectPlan.Add( selectLocation );
			UpPlan();
		}

		public void SelectCancel( TableLocation selectLocation )
		{
			if( !SelectPlan.Contains( selectLocation ) ) return;
			SelectPlan.Remove( selectLocation );
			UpPlan();
		}

		public void SelectAll()
		{
			foreach( var item in planInfo.CalcShowNameTable )
			{
				if( !SelectPlan.Contains( item.Key ) )
					SelectPlan.Add( item.Key );
			}
			UpPlan();
		}

		public void CancelAllSelect()
		{
			SelectPlan.Clear();
			UpPlan();
		}

		protected internal override string GetPlan()
		{
			string st = "";
			if( loginFun.User.IsDue )
			{
				return "获取计划失败！用户时间已到期";
			}
			else
				foreach( var item in SelectPlan )
				{
					st += GetCalcString( planInfo.CalcShowNameTable.Peek( item ) ) + "\r\n\r\n";
				}
			return st;
		}

	}
	#endregion

	#region 一字平行通用计划
	public class Plan_FlatBrush : APlanFun
	{
		LotteryBase.Plan.Plan_FlatBrush flatBrushPlan;
		readonly string planName;

		public Plan_FlatBrush( LoginFun loginFun, PlanInfo_FlatBrush planInfo, AConfig config ) : this( loginFun, new LotteryBase.Plan.Plan_FlatBrush( planInfo, config ) ) { }

		private Plan_FlatBrush( LoginFun loginFun, LotteryBase.Plan.Plan_FlatBrush plan ) : base( loginFun, plan )
		{
			flatBrushPlan = plan;
			planName = plan.planInfo.CalcShowName;
		}

		public void ChangeFormula( int formulaNum )
		{
			flatBrushPlan.ChangeFormula( formulaNum );
			UpPlan();
		}

		protected internal override string GetPlan()
		{
			return GetCalcString( planName ) + "\r\n\r\n";
		}
	}
	#endregion
}
