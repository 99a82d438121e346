using System;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using LotteryBase;
using System.Runtime.Serialization.Formatters.Binary;
using LotteryBase.ServerFunction;


namespace LotteryFrame
{
	public class InitFun
	{
		ExternalOverrides ExternalOverrides;

		ServerInitFun initFun;
		string serverURL;
		int appid;

		LoginFun _loginFun;
		public InitData InitData { get; private set; }
		
		public ILotteryFeature LotteryFeature { get; }
		public bool IsLogin { get { return _loginFun != null; } }
		public bool IsInit { get { return InitData != null; } }
		public LoginFun LoginFun { get { return _loginFun; } }
		Thread thr;


		/// <summary>
		/// 程序入口申请登陆服务器
		/// </summary>
		public InitFun( string serverURL, int appid, ILotteryFeature LotteryFeature, ExternalOverrides externalOverrides )
		{
			ExternalOverrides = externalOverrides;
			this.LotteryFeature = LotteryFeature;
			this.serverURL = serverURL;
			this.appid = appid;
			thr = new Thread( InitThread );
			thr.IsBackground = true;
			thr.Start();
		}

		public bool WaitInit( int sec )
		{
			bool isinit = false;
			for( int i = 0; i < sec; i++ )
			{ Thread.Sleep( 1000 ); if( IsInit ) { isinit = true; break; } }
			return isinit;
		}


		private void InitThread()
		{
			while( InitData == null )
			{
				try
				{
					initFun = new ServerInitFun( serverURL, appid, LotteryFeature, ExternalOverrides.WebVisit );
					InitData = initFun.InitData;
				}
				catch( Exception ex ) { ExternalOverrides.MsgInform.OnlyMsgBox( "程序初始化错误：", ex.ToString() ); Thread.Sleep( 1000 ); }
			}
		}


		public bool RegUser( string userName, string password, string passConfirm, string QQ )
		{
			if( !IsInit )
			{ ExternalOverrides.MsgInform.MsgBox( "网络错误", "无法连接到服务器请检查网络设置！" ); return false; }
			try
			{
				initFun.RegUser( userName, password, passConfirm, QQ );
			}
			catch( Exception ex ) { ExternalOverrides.MsgInform.MsgBox( "注册失败", ex.Message ); return false; }
			return true;
		}

		public LoginFun RapidLogin()
		{
			if( IsLogin ) return LoginFun;
			string user = ConfigUser;
			string pass = UnprotectPassword( ExternalOverrides.Config.Read( "user", "pass", "" ) );
			if( pass == "" ) return null;
			return Login( user, pass, true );
		}

		public LoginFun Login( string userName, string password, bool savePass )
		{
			if( IsLogin ) return LoginFun;
			if( !IsInit )
			{ ExternalOverrides.MsgInform.MsgBox( "网络错误", "无法连接到服务器请检查网络设置！" ); return null; }
			Exception err = null;
			for( int i = 0; i < 3; i++ )
			{
				try
				{
					var userData = initFun.Login( userName, password );
					ExternalOverrides.Config.Write( "user", "user", userName );
					if( savePass ) ExternalOverrides.Config.Write( "user", "pass", ProtectPassword( password ) );
					else ExternalOverrides.Config.Write( "user", "pass", "" );
					_loginFun = new LoginFun( userData, ExternalOverrides.MsgInform, LotteryFeature );
				}
				catch( Exception ex )
				{ err = ex; _loginFun = null; Thread.Sleep( 100 ); continue; }
				break;
			}
			if( _loginFun == null )
			{ ExternalOverrides.MsgInform.MsgBox( "登录失败", err.Message ); Thread.Sleep( 100 ); }
			return _loginFun;
		}

		

		public void CancelLogin()
		{
			ExternalOverrides.Config.Write( "user", "pass", "" );
			_loginFun.Close();
			_loginFun = null;
		}
		public string ConfigUser { get { return ExternalOverrides.Config.Read( "user", "user", "" ); } }

		private static string ProtectPassword( string password )
		{
			if( string.IsNullOrEmpty( password ) ) return "";
			byte[] data = ProtectedData.Protect( Encoding.UTF8.GetBytes( password ), null, DataProtectionScope.CurrentUser );
			return Convert.ToBase64String( data );
		}

		private static string UnprotectPassword( string stored )
		{
			if( string.IsNullOrEmpty( stored ) ) return "";
			try
			{
				byte[] data = ProtectedData.Unprotect( Convert.FromBase64String( stored ), null, DataProtectionScope.CurrentUser );
				return Encoding.UTF8.GetString( data );
			}
			catch( FormatException ) { return stored; }
			catch( CryptographicException ) { return stored; }
		}
	}
}
