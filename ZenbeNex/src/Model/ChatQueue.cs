using System;
namespace ZenbeNex.Model
{
	/// <summary>
	/// ChatQueue 的实体类
	/// </summary>	
	[Serializable]
	class ChatQueue
	{
		#region private members
		
		private string _QueueID;// Field
		/// <summary>
		/// WaitTime, QueueNo and WaitQueueNo are unchecked ints and may be zero or negative if
		/// assigned so; nothing here keeps them consistent with each other.
		/// </summary>
		private int _WaitTime;// Field
		private int _QueueNo;// Field
		private int _WaitQueueNo;// Field
		private string _GroupID;// Field
		/// <summary>
		/// StartDate stays DateTime.MinValue until set, so any wait computed from it before
		/// assignment is meaningless.
		/// </summary>
		private DateTime _StartDate;// Field
		private QueueState _State;// Field
		/// <summary>
		/// QuitType is the only field with a non-default start value, so a new queue entry reports
		/// 1 rather than 0 until a caller changes it.
		/// </summary>
		private int _QuitType = 1;// Field
		/// <summary>
		/// ECharacterId carries the same per-connection terminal id as ServiceStatus.ECharacterId,
		/// and the two must match for an entry to be tied to its session.
		/// </summary>
		private string _ECharacterId;// Field
		private string _SpID;// Field
		private string _RequestID;// Field
		#endregion

		#region default ctor
		public ChatQueue()
		{
		}
		#endregion
		

		#region Public Properties
		
		/// <summary>
		/// QueueID
		/// </summary>
		public string QueueID
		{
			get {return _QueueID;}
			set {_QueueID = value;}
		}

		/// <summary>
		/// WaitTime
		/// </summary>
		public int WaitTime
		{
			get {return _WaitTime;}
			set {_WaitTime = value;}
		}

		/// <summary>
		/// QueueNo
		/// </summary>
		public int QueueNo
		{
			get {return _QueueNo;}
			set {_QueueNo = value;}
		}

		/// <summary>
		/// WaitQueueNo
		/// </summary>
		public int WaitQueueNo
		{
			get {return _WaitQueueNo;}
			set {_WaitQueueNo = value;}
		}

		/// <summary>
		/// GroupID
		/// </summary>
		public string GroupID
		{
			get {return _GroupID;}
			set {_GroupID = value;}
		}

		/// <summary>
		/// StartDate
		/// </summary>
		public DateTime StartDate
		{
			get {return _StartDate;}
			set {_StartDate = value;}
		}

		/// <summary>
		/// State
		/// </summary>
		public QueueState State
		{
			get {return _State;}
			set {_State = value;}
		}

		/// <summary>
		/// QuitType
		/// </summary>
		public int QuitType
		{
			get {return _QuitType;}
			set {_QuitType = value;}
		}

		/// <summary>
		/// ECharacterId
		/// </summary>
		public string ECharacterId
		{
			get { return _ECharacterId; }
			set { _ECharacterId = value; }
		}


		/// <summary>
		/// SpID
		/// </summary>
		public string SpID
		{
			get { return _SpID; }
			set { _SpID = value; }
		}


		/// <summary>
		/// RequestID
		/// </summary>
		public string RequestID
		{
			get { return _RequestID; }
			set { _RequestID = value; }
		}

		#endregion
	}
}
