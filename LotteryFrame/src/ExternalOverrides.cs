namespace LotteryFrame
{
	public class ExternalOverrides
	{
		public LotteryBase.AWebVisit WebVisit { get; }
		public AMsgInform MsgInform { get; }
		public LotteryBase.AConfig Config { get; }


		public ExternalOverrides( LotteryBase.AWebVisit WebVisit, AMsgInform MsgInform, LotteryBase.AConfig Config )
		{
			this.WebVisit = WebVisit;
			this.MsgInform = MsgInform;
			this.Config = Config;
		}
	}

	public abstract class AMsgInform
	{
		public abstract void MsgBox( string title, string msg );
		public abstract void MsgBoxAndExit( string title, string msg );
		public abstract void MsgBoxAndReLogin( string title, string msg );
		public abstract void MsgBoxAndUpApp( string title, string msg, string upUrl, string downTitle, string downMsg, string downFileName );
		public abstract bool OnlyMsgBox( string title, string msg );
		public abstract void MsgBoxMini( string msg );

		public abstract void Exit();
	}
}
