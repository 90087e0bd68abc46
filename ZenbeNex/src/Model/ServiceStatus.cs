using System;

namespace ZenbeNex.Model
{
	/// <summary>
	/// ServiceStatus 的实体类
	/// </summary>	
	[Serializable]
	class ServiceStatus : EntityBase
	{
		#region private members
		
		/// <summary>
		/// Every field starts at the type default, so an unset string is null, an unset DateTime is
		/// DateTime.MinValue, and the enum fields hold whichever member has value zero.
		/// </summary>
		private int _StatusId;// Field
		private string _StaffId;// Field
		private string _SpId;// Field
		private string _EuId;// Field
		private string _ServerIp;// Field
		/// <summary>
		/// The Eu fields hold the terminal side of the session and the Sp fields the agent side;
		/// each side keeps a WAN and a LAN address separately.
		/// </summary>
		private string _EuWanIp;// 终端登录客户端的IP(WAN)
		private string _EuLanIp;// 终端登录客户端的IP(LAN)
		private string _SpWanIp;// 座席登录客户端的IP(WAN)
		private string _SpLanIp;// 座席登录客户端的IP(LAN)
		private SpStatusType _SpStatus;// 座席的服务状态
		private DateTime _SpTime;// Field
		private DateTime _EuTime;// Field
		/// <summary>
		/// No setter logic enforces the server-only rule; the restriction holds only as long as
		/// callers honour it.
		/// </summary>
		private WebStatusType _WebStatus;// 这一类消息只能在服务器端进行改变
		/// <summary>
		/// SCharacterId and ECharacterId identify each party within this one connection, so they
		/// are not stable user ids and a new connection gets new values.
		/// </summary>
		private string _SCharacterId;// 座席在此次连接中所标识的ID
		private string _ECharacterId;// 终端在此次连接中所标识的ID
		private string _SSessionId;// 座席在此次连接中所标识的SessionID
		private string _ESessionId;// Field
		private EuStatusType _EuStatus;// 终端的服务状态
		/// <summary>
		/// ServiceMode, RtsClientState and Version are plain ints with no range checks here, so any
		/// value a caller assigns is kept as is.
		/// </summary>
		private int _ServiceMode;// Field
		private int _RtsClientState;// Field
		private int _Version;// Field
		/// <summary>
		/// Both flags default to false, so a freshly built status reads as neither leaving nor
		/// continuing until set.
		/// </summary>
		private bool _Leaving;// Field
		private bool _ContinueService;// Field
		private bool _IsAdvRemote;// Field
		#endregion

		#region default ctor
		public ServiceStatus()
		{
		}
		#endregion
		

		#region Public Properties
		
		/// <summary>
		/// StatusId
		/// </summary>
		public int StatusId
		{
			get {return _StatusId;}
			set {_StatusId = value;}
		}

		/// <summary>
		/// StaffId
		/// </summary>
		public string StaffId
		{
			get {return _StaffId;}
			set {_StaffId = value;}
		}

		/// <summary>
		/// SpId
		/// </summary>
		public string SpId
		{
			get {return _SpId;}
			set {_SpId = value;}
		}

		/// <summary>
		/// EuId
		/// </summary>
		public string EuId
		{
			get {return _EuId;}
			set {_EuId = value;}
		}

		/// <summary>
		/// ServerIp
		/// </summary>
		public string ServerIp
		{
			get {return _ServerIp;}
			set {_ServerIp = value;}
		}

		/// <summary>
		/// 终端登录客户端的IP(WAN)
		/// </summary>
		public string EuWanIp
		{
			get {return _EuWanIp;}
			set {_EuWanIp = value;}
		}

		/// <summary>
		/// 终端登录客户端的IP(LAN)
		/// </summary>
		public string EuLanIp
		{
			get {return _EuLanIp;}
			set {_EuLanIp = value;}
		}

		/// <summary>
		/// 座席登录客户端的IP(WAN)
		/// </summary>
		public string SpWanIp
		{
			get {return _SpWanIp;}
			set {_SpWanIp = value;}
		}

		/// <summary>
		/// 座席登录客户端的IP(LAN)
		/// </summary>
		public string SpLanIp
		{
			get {return _SpLanIp;}
			set {_SpLanIp = value;}
		}

		/// <summary>
		/// 座席的服务状态
		/// </summary>
		public SpStatusType SpStatus
		{
			get {return _SpStatus;}
			set {_SpStatus = value;}
		}

		/// <summary>
		/// SpTime
		/// </summary>
		public DateTime SpTime
		{
			get {return _SpTime;}
			set {_SpTime = value;}
		}

		/// <summary>
		/// EuTime
		/// </summary>
		public DateTime EuTime
		{
			get {return _EuTime;}
			set {_EuTime = value;}
		}

		/// <summary>
		/// 这一类消息只能在服务器端进行改变
		/// </summary>
		public WebStatusType WebStatus
		{
			get {return _WebStatus;}
			set {_WebStatus = value;}
		}

		/// <summary>
		/// 座席在此次连接中所标识的ID
		/// </summary>
		public string SCharacterId
		{
			get { return _SCharacterId; }
			set { _SCharacterId = value; }
		}


		/// <summary>
		/// 终端在此次连接中所标识的ID
		/// </summary>
		public string ECharacterId
		{
			get { return _ECharacterId; }
			set { _ECharacterId = value; }
		}


		/// <summary>
		/// 座席在此次连接中所标识的SessionID
		/// </summary>
		public string SSessionId
		{
			get { return _SSessionId; }
			set { _SSessionId = value; }
		}

		/// <summary>
		/// ESessionId
		/// </summary>
		public string ESessionId
		{
			get {return _ESessionId;}
			set {_ESessionId = value;}
		}

		/// <summary>
		/// 终端的服务状态
		/// </summary>
		public EuStatusType EuStatus
		{
			get {return _EuStatus;}
			set {_EuStatus = value;}
		}

		/// <summary>
		/// ServiceMode
		/// </summary>
		public int ServiceMode
		{
			get {return _ServiceMode;}
			set {_ServiceMode = value;}
		}

		/// <summary>
		/// RtsClientState
		/// </summary>
		public int RtsClientState
		{
			get {return _RtsClientState;}
			set {_RtsClientState = value;}
		}

		/// <summary>
		/// Version
		/// </summary>
		public int Version
		{
			get {return _Version;}
			set {_Version = value;}
		}

		/// <summary>
		/// Leaving
		/// </summary>
		public bool Leaving
		{
			get {return _Leaving;}
			set {_Leaving = value;}
		}

		/// <summary>
		/// ContinueService
		/// </summary>
		public bool ContinueService
		{
			get {return _ContinueService;}
			set {_ContinueService = value;}
		}

		/// <summary>
		/// IsAdvRemote
		/// </summary>
		public bool IsAdvRemote
		{
			get {return _IsAdvRemote;}
			set {_IsAdvRemote = value;}
		}

		#endregion
	}
}
