/*
 * Carries the state of one customer chat session as a serializable record: the identities of
 * customer and agent, their session states, queue and group routing, contact and company details,
 * VIP data, and transfer and keep-alive codes. Every property reads and writes its backing field
 * directly, with no validation or derived values. XmlElement attributes give each property a short
 * element name, running from a to z, then the doubled letters aa to uu, then ka, kaf, qr, qs, qt
 * and qw. Clone returns a shallow copy so a caller can change a session without altering the
 * instance it came from.
 */
using System;
using System.Xml.Serialization;

namespace ZenbeNex.Model
{
    /// <summary>
    /// 顾客会话
    /// </summary>
    [Serializable]
    class SessionInfo : ICloneable
    {

        /// <summary>
        /// 错误类型
        /// </summary>
        private int _ErrorType;

        /// <summary>
        /// 客服客人Id
        /// </summary>
        private string _spId;

        /// <summary>
        /// 组ID
        /// </summary>
        private int _GroupId;

        /// <summary>
        /// 客服客人官方Id
        /// </summary>
        private string _ECharacterId;

        /// <summary>
        /// 顾客ID（非自动分配时必须要赋值）
        /// </summary>
        private string _EuId;

        /// <summary>
        /// EuWanIp
        /// </summary>
        private string _EuWanIp;

        /// <summary>
        /// 顾客状态
        /// </summary>
        private ChatSessionState _endUserState;

        /// <summary>
        /// 客服状态
        /// </summary>
        private ChatSessionState _supporterState;

        /// <summary>
        /// 顾客姓名
        /// </summary>
        private string _EuName;

        /// <summary>
        /// Email
        /// </summary>
        private string _EMail;

        /// <summary>
        /// 参与排队的组（在发送upToWaiting消息时可用来指定参与排队的组ID）；
        /// </summary>
        private int _QueueGroupId;

        /// <summary>
        /// 电话号码
        /// </summary>
        private string _telephone;

        /// <summary>
        /// 产品ID
        /// </summary>
        private string _ProductId;

        /// <summary>
        /// 产品IDs(多个产品)   1,3,4
        /// </summary>
        private string _ProductIds;

        /// <summary>
        /// 省
        /// </summary>
        private string _Province;

        /// <summary>
        /// 市
        /// </summary>
        private string _City;

        /// <summary>
        /// 详细地址
        /// </summary>
        private string _Address;

        /// <summary>
        /// 公司名称
        /// </summary>
        private string _Co_Name;

        /// <summary>
        /// 公司网站
        /// </summary>
        private string _Co_Website;

        /// <summary>
        /// 公司传真
        /// </summary>
        private string _Co_Fax;

        /// <summary>
        /// 客人姓名
        /// </summary>
        private string _Linkman;

        /// <summary>
        /// 备注
        /// </summary>
        private string _Memo;

        /// <summary>
        /// 顾客是会员的话，会员标记的时间
        /// </summary>
        private DateTime _VipTime;

        /// <summary>
        /// VIP用户的当前状态 0为正常状态 1为临时VIP状态 2为招唤状态 3同意开启临时VIP状态 
        /// </summary>
        private EnduserState _State;

        /// <summary>
        /// VIP用户的级别 详细类型参照CustomerType类
        /// </summary>
        private int _CustomerType;

        /// <summary>
        /// Stored as an int rather than a bool, so any integer value is kept; nothing here
        /// restricts it to 0 and 1.
        /// </summary>
        private int _LogInBySSO;

        /// <summary>
        /// An int state with no enum attached; its values are not checked here.
        /// </summary>
        private int _RtsClientState;

        /// <summary>
        /// _Type is kept as text, and this class defines no set of allowed values for it.
        /// </summary>
        private string _Type;

        /// <summary>
        /// 过期时间
        /// </summary>
        private string _ExpTime;

        /// <summary>
        /// WebChatId is a string while AudioId and InviteId are ints; none of them is checked or
        /// derived here.
        /// </summary>
        private string _WebChatId;

        private int _AudioId;

        /// <summary>
        /// This is the only field with an initializer, so every instance starts with "2052". That
        /// includes instances XmlSerializer creates before filling in elements, so XML that lacks
        /// element ff keeps "2052" instead of null.
        /// </summary>
        private string _LanguageId = "2052";

        private bool _FromRescueCD;

        /// <summary>
        /// 访客的客户端Id
        /// </summary>
        private string _TunnelID;

        /// <summary>
        /// Separate from _EuWanIp; the two address strings are stored independently and nothing
        /// keeps them in step.
        /// </summary>
        private string _IpAddress;

        /// <summary>
        /// 组Id
        /// </summary>
        private string _QueueId;

        private int _AutoVisitor;

        /// <summary>
        /// 转接类型： 手动转接 = 0 自动转接 = 1 优先转接 = 2 主动转接 = 3 排队待呼出的顾客发起转接 = 4
        /// </summary>
        private int _TransferType;

        /// <summary>
        /// 强接标志： 是/否强接 
        /// </summary>
        private int _AutoConnect;

        /// <summary>
        /// 邀请Id
        /// </summary>
        private int _InviteId;

        private string _ComSvr;

        private int _ClientType;

        /// <summary>
        /// The bool fields here default to false and the ints to 0, which is what a session
        /// deserialized from XML missing those elements carries.
        /// </summary>
        private bool _IsTransfer;

        /// <summary>
        /// 请求次数
        /// </summary>
        private int _RequestNum;

        /// <summary>
        /// 原来的官方Id
        /// </summary>
        private string _OldECharacterId;

        /// <summary>
        /// 故障类型
        /// </summary>
        private string _RequestFaultType;

        /// <summary>
        /// 故障描述
        /// </summary>
        private string _RequestProblemDes;

        /// <summary>
        /// 0：话务心跳；2：后台心跳；3用户切换会话
        /// </summary>
        private int _KeepAlive;

        /// <summary>
        /// 心跳标志
        /// </summary>
        private string _KeepAliveFlag;

        #region 属性

        /// <summary>
        /// 错误类型
        /// </summary>
        [XmlElement("a")]
        public int ErrorType
        {
            get { return _ErrorType; }
            set { _ErrorType = value; }
        }

        /// <summary>
        /// 客服客人Id
        /// </summary>
        [XmlElement("b")]
        public string SpId
        {
            get { return _spId; }
            set { _spId = value; }
        }

        /// <summary>
        /// 组ID
        /// </summary>
        [XmlElement("c")]
        public int GroupId
        {
            // GroupId is an int while QueueId below is a string, so the two are not
            // interchangeable even though both are described as group ids.
            get { return _GroupId; }
            set { _GroupId = value; }
        }

        /// <summary>
        /// 客服客人官方Id
        /// </summary>
        [XmlElement("d")]
        public string ECharacterId
        {
            get { return _ECharacterId; }
            set { _ECharacterId = value; }
        }

        /// <summary>
        /// 顾客ID（非自动分配时必须要赋值）
        /// </summary>
        [XmlElement("e")]
        public string EuId
        {
            get { return _EuId; }
            set { _EuId = value; }
        }

        /// <summary>
        /// EuWanIp
        /// </summary>
        [XmlElement("f")]
        public string EuWanIp
        {
            // EuWanIp is stored exactly as given; no address parsing happens here.
            get { return _EuWanIp; }
            set { _EuWanIp = value; }
        }

        /// <summary>
        /// 顾客状态
        /// </summary>
        [XmlElement("g")]
        public ChatSessionState EndUserState
        {
            // EndUserState and SupporterState are independent fields, and nothing here keeps them
            // consistent with each other.
            get { return _endUserState; }
            set { _endUserState = value; }
        }

        /// <summary>
        /// 客服状态
        /// </summary>
        [XmlElement("h")]
        public ChatSessionState SupporterState
        {
            get { return _supporterState; }
            set { _supporterState = value; }
        }

        /// <summary>
        /// 顾客姓名
        /// </summary>
        [XmlElement("i")]
        public string EuName
        {
            get { return _EuName; }
            set { _EuName = value; }
        }

        /// <summary>
        /// Email
        /// </summary>
        [XmlElement("j")]
        public string EMail
        {
            get { return _EMail; }
            set { _EMail = value; }
        }

        /// <summary>
        /// 参与排队的组（在发送upToWaiting消息时可用来指定参与排队的组ID）；
        /// </summary>
        [XmlElement("k")]
        public int QueueGroupId
        {
            // QueueGroupId is a third, separate group field; 0 is its unassigned default.
            get { return _QueueGroupId; }
            set { _QueueGroupId = value; }
        }

        /// <summary>
        /// 电话号码
        /// </summary>
        [XmlElement("l")]
        public string Telephone
        {
            // Telephone is a separate field from Mobile further down, and the two are not linked.
            get { return _telephone; }
            set { _telephone = value; }
        }

        /// <summary>
        /// 产品ID
        /// </summary>
        [XmlElement("m")]
        public string ProductId
        {
            get { return _ProductId; }
            set { _ProductId = value; }
        }

        /// <summary>
        /// 产品IDs(多个产品)   1,3,4
        /// </summary>
        [XmlElement("n")]
        public string ProductIds
        {
            // ProductIds is kept as one delimited string; nothing here splits it or checks that it
            // agrees with ProductId.
            get { return _ProductIds; }
            set { _ProductIds = value; }
        }

        /// <summary>
        /// 省
        /// </summary>
        [XmlElement("o")]
        public string Province
        {
            get { return _Province; }
            set { _Province = value; }
        }

        /// <summary>
        /// 市
        /// </summary>
        [XmlElement("p")]
        public string City
        {
            get { return _City; }
            set { _City = value; }
        }

        /// <summary>
        /// 详细地址
        /// </summary>
        [XmlElement("q")]
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        /// <summary>
        /// 公司名称
        /// </summary>
        [XmlElement("r")]
        public string Co_Name
        {
            get { return _Co_Name; }
            set { _Co_Name = value; }
        }

        /// <summary>
        /// 公司网站
        /// </summary>
        [XmlElement("s")]
        public string Co_Website
        {
            get { return _Co_Website; }
            set { _Co_Website = value; }
        }

        /// <summary>
        /// 公司传真
        /// </summary>
        [XmlElement("t")]
        public string Co_Fax
        {
            get { return _Co_Fax; }
            set { _Co_Fax = value; }
        }

        /// <summary>
        /// 客人姓名
        /// </summary>
        [XmlElement("u")]
        public string Linkman
        {
            get { return _Linkman; }
            set { _Linkman = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [XmlElement("v")]
        public string Memo
        {
            get { return _Memo; }
            set { _Memo = value; }
        }

        /// <summary>
        /// 顾客是会员的话，会员标记的时间
        /// </summary>
        [XmlElement("w")]
        public DateTime VipTime
        {
            // VipTime is DateTime.MinValue for a customer who was never marked, and as a value
            // type it is always written to XML.
            get { return _VipTime; }
            set { _VipTime = value; }
        }

        /// <summary>
        /// VIP用户的当前状态 0为正常状态 1为临时VIP状态 2为招唤状态 3同意开启临时VIP状态 
        /// </summary>
        [XmlElement("x")]
        public EnduserState State
        {
            // State holds an EnduserState value for the VIP status and is distinct from
            // EndUserState above, which holds a ChatSessionState.
            get { return _State; }
            set { _State = value; }
        }

        /// <summary>
        /// VIP用户的级别 详细类型参照CustomerType类
        /// </summary>
        [XmlElement("y")]
        public int CustomerType
        {
            // CustomerType is a plain int, so no range is enforced here.
            get { return _CustomerType; }
            set { _CustomerType = value; }
        }

        /// <summary>
        /// After z the names continue with doubled letters. Every name must stay unique within the
        /// class, because XmlSerializer refuses to build a serializer for a type in which two
        /// members map to the same element name.
        /// </summary>
        [XmlElement("z")]
        public int LogInBySSO
        {
            get { return _LogInBySSO; }
            set { _LogInBySSO = value; }
        }

        [XmlElement("aa")]
        public int RtsClientState
        {
            get { return _RtsClientState; }
            set { _RtsClientState = value; }
        }

        [XmlElement("bb")]
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// 过期时间
        /// </summary>
        [XmlElement("cc")]
        public string ExpTime
        {
            // ExpTime is kept as a string, not a DateTime, so it is serialized exactly as given
            // and is never parsed or compared here.
            get { return _ExpTime; }
            set { _ExpTime = value; }
        }

        [XmlElement("dd")]
        public string WebChatId
        {
            get { return _WebChatId; }
            set { _WebChatId = value; }
        }

        [XmlElement("ee")]
        public int AudioId
        {
            get { return _AudioId; }
            set { _AudioId = value; }
        }

        [XmlElement("ff")]
        public string LanguageId
        {
            get { return _LanguageId; }
            set { _LanguageId = value; }
        }

        [XmlElement("gg")]
        public bool FromRescueCD
        {
            get { return _FromRescueCD; }
            set { _FromRescueCD = value; }
        }

        /// <summary>
        /// 访客的客户端Id
        /// </summary>
        [XmlElement("hh")]
        public string TunnelID
        {
            // TunnelID is a string id copied in and out unchanged.
            get { return _TunnelID; }
            set { _TunnelID = value; }
        }

        [XmlElement("ii")]
        public string IpAddress
        {
            get { return _IpAddress; }
            set { _IpAddress = value; }
        }

        /// <summary>
        /// 组Id
        /// </summary>
        [XmlElement("jj")]
        public string QueueId
        {
            get { return _QueueId; }
            set { _QueueId = value; }
        }

        [XmlElement("kk")]
        public int AutoVisitor
        {
            get { return _AutoVisitor; }
            set { _AutoVisitor = value; }
        }

        /// <summary>
        /// 转接类型： 手动转接 = 0 自动转接 = 1 优先转接 = 2 主动转接 = 3 排队待呼出的顾客发起转接 = 4
        /// </summary>
        [XmlElement("ll")]
        public int TransferType
        {
            // TransferType accepts any int. The documented codes 0 to 4 are not enforced, so an
            // out-of-range value is stored and serialized unchanged.
            get { return _TransferType; }
            set { _TransferType = value; }
        }

        /// <summary>
        /// 强接标志： 是/否强接 
        /// </summary>
        [XmlElement("mm")]
        public int AutoConnect
        {
            // AutoConnect is an int used as a yes/no flag by its description; any integer is
            // stored as given.
            get { return _AutoConnect; }
            set { _AutoConnect = value; }
        }

        /// <summary>
        /// 邀请Id
        /// </summary>
        [XmlElement("nn")]
        public int InviteId
        {
            get { return _InviteId; }
            set { _InviteId = value; }
        }

        [XmlElement("oo")]
        public string ComSvr
        {
            get { return _ComSvr; }
            set { _ComSvr = value; }
        }

        [XmlElement("pp")]
        public int ClientType
        {
            get { return _ClientType; }
            set { _ClientType = value; }
        }

        [XmlElement("qq")]
        public bool IsTransfer
        {
            // IsTransfer is a bool separate from TransferType; setting one does not change the
            // other.
            get { return _IsTransfer; }
            set { _IsTransfer = value; }
        }

        /// <summary>
        /// 请求次数
        /// </summary>
        [XmlElement("rr")]
        public int RN
        {
            // RN maps to _RequestNum under element rr, while ChatRecord's RN uses t; the two
            // classes do not share element names.
            get { return _RequestNum; }
            set { _RequestNum = value; }
        }

        /// <summary>
        /// 原来的官方Id
        /// </summary>
        [XmlElement("ss")]
        public string OldECharacterId
        {
            // OldECharacterId is set on its own; changing ECharacterId does not move the previous
            // value into it.
            get { return _OldECharacterId; }
            set { _OldECharacterId = value; }
        }

        /// <summary>
        /// 故障类型
        /// </summary>
        [XmlElement("tt")]
        public string RequestFaultType
        {
            get { return _RequestFaultType; }
            set { _RequestFaultType = value; }
        }

        /// <summary>
        /// 故障描述
        /// </summary>
        [XmlElement("uu")]
        public string RequestProblemDes
        {
            get { return _RequestProblemDes; }
            set { _RequestProblemDes = value; }
        }

        /// <summary>
        /// 0：话务心跳；2：后台心跳；3用户切换会话
        /// </summary>
        [XmlElement("ka")]
        public int KeepAlive
        {
            // KeepAlive is an int, so codes other than the documented 0, 2 and 3 are kept
            // unchanged.
            get { return _KeepAlive; }
            set { _KeepAlive = value; }
        }

        /// <summary>
        /// 心跳标志
        /// </summary>
        [XmlElement("kaf")]
        public string KeepAliveFlag
        {
            get { return _KeepAliveFlag; }
            set { _KeepAliveFlag = value; }
        }
        #endregion

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone copies every field. The string, int, bool and DateTime fields end up
            // independent in the copy, because strings are immutable and the rest are values, so
            // editing those properties on the clone leaves the original untouched.
            return this.MemberwiseClone();
        }

        #region 【2016-04-14】 记录顾客移动电话
        /// <summary>
        /// 顾客登录的手机号码
        /// </summary>
        private string _Mobile;

        /// <summary>
        /// 顾客登录的手机号码
        /// </summary>
        [XmlElement("qr")]
        public string Mobile
        {
            // The names from here on (qr, qs, qt, qw) sit beside qq, rr and ss; a new property
            // needs a name not yet used anywhere in the class.
            get { return _Mobile; }
            set { _Mobile = value; }
        }
        #endregion

        #region 【2016-04-14】 记录顾客的故障编号，在满意度问卷时入库
        /// <summary>
        /// 顾客的故障编号，在满意度问卷时入库
        /// </summary>
        private int _requestId;

        /// <summary>
        /// 顾客的故障编号，在满意度问卷时入库
        /// </summary>
        [XmlElement("qs")]
        public int RequestId
        {
            // RequestId is an int separate from the int RN and from the string RequestFaultType; 0
            // is its unassigned default.
            get { return _requestId; }
            set { _requestId = value; }
        }
        #endregion

        #region 【2016-04-14】 记录顾客登录的产品编号
        /// <summary>
        /// 顾客登录的产品编号
        /// </summary>
        private string _servicecode;

        /// <summary>
        /// 顾客登录的产品编号
        /// </summary>
        [XmlElement("qt")]
        public string ServiceCode
        {
            // ServiceCode is a string distinct from ProductId and ProductIds, and none of the
            // three is derived from another.
            get { return _servicecode; }
            set { _servicecode = value; }
        }
        #endregion

        #region 记录客服与客人双方的全局唯一ID

        /// <summary>
        /// 全局唯一ID
        /// </summary>
        private string _GlobalID;

        /// <summary>
        /// 全局唯一ID
        /// </summary>
        [XmlElement("qw")]
        public string GlobalID
        {
            // GlobalID is plain text; nothing here generates it or checks that it is unique.
            get { return _GlobalID; }
            set { _GlobalID = value; }
        }
        #endregion 


    }
}
