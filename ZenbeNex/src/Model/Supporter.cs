/*
 * Describes a customer service agent as a serializable object built on SysUser: identity and
 * display names, group membership, role flags, login history, service capacity and session state.
 * Properties are pass-through accessors over private fields, except Mobile, which reads and writes
 * the inherited SysUser member. The constructor puts every new instance in the Expired state.
 * Clone gives a shallow copy that skips the constructor, so the copy keeps whatever state the
 * source had. Unlike the other model types, no XmlElement names are set here.
 */
using System;

namespace ZenbeNex.Model
{
    /// <summary>
    /// 客服
    /// </summary>
    [Serializable]
    class Supporter : SysUser, ICloneable
    {
        /// <summary>
        /// 客服的级别
        /// </summary>
        private string _Title;

        /// <summary>
        /// 客服的工号
        /// </summary>
        private string _StaffId;

        /// <summary>
        /// 擅长的咨询类型中文内容
        /// </summary>
        private string _Adept;

        /// <summary>
        /// 客服的个性签名(公告)
        /// </summary>
        private string _Dictum;

        /// <summary>
        /// 客服的职责/头衔
        /// </summary>
        private string _Responsibility;

        /// <summary>
        /// 客服所属的组id
        /// </summary>
        private int _GroupId;

        /// <summary>
        /// 客服的联系电话
        /// </summary>
        private string _Mobile;

        /// <summary>
        /// 客服所属的组
        /// </summary>
        private string _GroupName;

        /// <summary>
        /// 服务人数
        /// </summary>
        private int _ServiceNumber;

        /// <summary>
        /// 客服会话状态（自动回复,人工回复）
        /// </summary>
        private SupporterState _State;

        /// <summary>
        /// 代表客服的访问资源
        /// </summary>
        private string _AccessCode;

        /// <summary>
        /// 代表客服在主页的权限
        /// </summary>
        private bool _IsITAdministrator;

        /// <summary>
        /// 客服管理员
        /// </summary>
        private bool _isAdmin;

        /// <summary>
        /// 助理管理员
        /// </summary>
        private bool _isAssistAdmin;

        /// <summary>
        /// 是否组长
        /// </summary>
        private bool _isManager;

        /// <summary>
        /// 是否普通客服
        /// </summary>
        private bool _isSupporter;

        /// <summary>
        /// 上次登录时的IP
        /// </summary>
        private string _LastLoginIP;

        /// <summary>
        /// 上次登录时间
        /// </summary>
        private DateTime _LastLoginTime;

        /// <summary>
        /// 拥有子组
        /// </summary>
        private bool _HasSubGroup;

        /// <summary>
        /// 是否临时客服
        /// </summary>
        private bool _IsPartTime;

        /// <summary>
        /// 兼职客服只能看到自己所属的组，不能查看其他的组；
        /// </summary>
        private bool _IsHide;

        /// <summary>
        /// ServiceId is a string, distinct from the ints ServiceNumber and SpServiceNumber, and
        /// none of them is derived from another.
        /// </summary>
        private string _ServiceId;

        /// <summary>
        /// 指定的客服的拥有管理的其他组的权限列表
        /// </summary>
        private bool _IsAttachMenager;

        /// <summary>
        /// DisplayName and DisplayNameEN start as empty strings rather than null, so reading them
        /// on a fresh instance gives "", while Nickname and the other strings give null.
        /// </summary>
        private string _DisplayName = "";

        private string _DisplayNameEN = "";

        /// <summary>
        /// 返回客服的昵称，区别与用户名
        /// </summary>
        private string _Nickname;

        /// <summary>
        /// 返回客服的昵称，区别与用户名——增加英文显示
        /// </summary>
        private string _NicknameEN;

        /// <summary>
        /// 返回客服的退出会话后间隔多久自动退到离开状
        /// </summary>
        private int _AutoLeavingTime;

        /// <summary>
        /// 返回客服的职称能级英文翻译
        /// </summary>
        private string _TitleEN;

        /// <summary>
        /// 如果长时间没有站起来，【60】秒后会强制拉起
        /// </summary>
        private int _AssignNum;

        /// <summary>
        /// 客服的服务名额
        /// </summary>
        private int _SpServiceNumber;

        /// <summary>
        /// 该客户的客户组ID ！=0  则认为是客户账号 【索引使用】
        /// </summary>
        private int _ExistsCustomerGroupID;

        /// <summary>
        /// 客服关联的主工作组 
        /// </summary>
        private string _AttachGroupList;

        /// <summary>
        /// 可访问的客户组
        /// </summary>
        private string _CustomerGroupList;

        /// <summary>
        /// 如果是客户的管理员，可以让客服重新登录，重新设置密码等
        /// </summary>
        private bool _IsChangePassword;
        #region [2016-05-04] 客服重新登录设置服务名额用
        /// <summary>
        /// IsSetServiceNumber and SingleServiceNumber are declared with their own properties,
        /// outside the 属性 region; they start as false and 0.
        /// </summary>
        private bool _IsSetServiceNumber;
        public bool IsSetServiceNumber
        {
            get { return _IsSetServiceNumber; }
            set { _IsSetServiceNumber = value; }
        }
        private int _SingleServiceNumber;
        public int SingleServiceNumber
        {
            get { return _SingleServiceNumber; }
            set { _SingleServiceNumber = value; }
        }
        #endregion


        #region 属性

        /// <summary>
        /// 客服的级别
        /// </summary>
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        /// <summary>
        /// 客服的工号
        /// </summary>
        public string StaffId
        {
            get { return _StaffId; }
            set { _StaffId = value; }
        }

        /// <summary>
        /// 擅长的咨询类型中文内容
        /// </summary>
        public string Adept
        {
            get { return _Adept; }
            set { _Adept = value; }
        }
        /// <summary>
        /// 客服的个性签名(公告)
        /// </summary>
        public string Dictum
        {
            get { return _Dictum; }
            set { _Dictum = value; }
        }
        /// <summary>
        /// 客服的职责/头衔
        /// </summary>
        public string Responsibility
        {
            get { return _Responsibility; }
            set { _Responsibility = value; }
        }

        /// <summary>
        /// 客服所属的组id
        /// </summary>
        public int GroupId
        {
            // GroupId holds the id and GroupName the name; they are set separately, so nothing
            // keeps them matching.
            get { return _GroupId; }
            set { _GroupId = value; }
        }

        /// <summary>
        /// 客服的联系电话
        /// </summary>
        public string Mobile
        {
            // Mobile hides the base member and forwards both get and set to SysUser's Mobile, so
            // the value is stored in the base object and code holding a SysUser reference sees the
            // same number.
            get { return base.Mobile; }
            set { base.Mobile = value; }
        }

        /// <summary>
        /// 客服所属的组
        /// </summary>
        public string GroupName
        {
            get { return _GroupName; }
            set { _GroupName = value; }
        }

        /// <summary>
        /// 服务人数
        /// </summary>
        public int ServiceNumber
        {
            // ServiceNumber, SpServiceNumber and SingleServiceNumber are three independent ints;
            // nothing here holds them in relation, such as one not exceeding another.
            get { return _ServiceNumber; }
            set { _ServiceNumber = value; }
        }

        /// <summary>
        /// 客服会话状态（自动回复,人工回复）
        /// </summary>
        public SupporterState State
        {
            // State reads SupporterState.Expired until it is assigned, because the constructor
            // sets it rather than leaving the enum's default.
            get { return _State; }
            set { _State = value; }
        }

        /// <summary>
        /// 代表客服的访问资源
        /// </summary>
        public string AccessCode
        {
            get { return _AccessCode; }
            set { _AccessCode = value; }
        }

        /// <summary>
        /// 代表客服在主页的权限
        /// </summary>
        public bool IsITAdministrator
        {
            // IsITAdministrator is separate from IsAdmin, and the two flags are not linked.
            get { return _IsITAdministrator; }
            set { _IsITAdministrator = value; }
        }

        /// <summary>
        /// 客服管理员
        /// </summary>
        public bool IsAdmin
        {
            // IsAdmin, IsAssistAdmin, IsManager and IsSupporter are separate bools. Nothing here
            // makes them exclusive, so more than one of them, or none, can be true at once.
            get { return _isAdmin; }
            set { _isAdmin = value; }
        }
        /// <summary>
        /// 助理管理员
        /// </summary>
        public bool IsAssistAdmin
        {
            get { return _isAssistAdmin; }
            set { _isAssistAdmin = value; }
        }
        /// <summary>
        /// 是否组长
        /// </summary>
        public bool IsManager
        {
            get { return _isManager; }
            set { _isManager = value; }
        }
        /// <summary>
        /// 是否普通客服
        /// </summary>
        public bool IsSupporter
        {
            get { return _isSupporter; }
            set { _isSupporter = value; }
        }

        /// <summary>
        /// 上次登录时的IP
        /// </summary>
        public string LastLoginIP
        {
            get { return _LastLoginIP; }
            set { _LastLoginIP = value; }
        }

        /// <summary>
        /// 上次登录时间
        /// </summary>
        public DateTime LastLoginTime
        {
            // LastLoginTime is DateTime.MinValue until assigned.
            get { return _LastLoginTime; }
            set { _LastLoginTime = value; }
        }

        /// <summary>
        /// 拥有子组
        /// </summary>
        public bool HasSubGroup
        {
            get { return _HasSubGroup; }
            set { _HasSubGroup = value; }
        }

        /// <summary>
        /// 是否临时客服
        /// </summary>
        public bool IsPartTime
        {
            // IsPartTime and IsHide are set independently; setting one does not change the other.
            get { return _IsPartTime; }
            set { _IsPartTime = value; }
        }

        /// <summary>
        /// 兼职客服只能看到自己所属的组，不能查看其他的组；
        /// </summary>
        public bool IsHide
        {
            get { return _IsHide; }
            set { _IsHide = value; }
        }

        public string ServiceId
        {
            get { return _ServiceId; }
            set { _ServiceId = value; }
        }
        /// <summary>
        /// 指定的客服的拥有管理的其他组的权限列表
        /// </summary>
        public bool IsAttachMenager
        {
            get { return _IsAttachMenager; }
            set { _IsAttachMenager = value; }
        }
        public string DisplayName
        {

            // Assigning null here replaces the empty-string initial value, so the property is
            // never null only until a caller assigns null.
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }
        public string DisplayNameEN
        {

            get { return _DisplayNameEN; }
            set { _DisplayNameEN = value; }
        }
        /// <summary>
        /// 返回客服的昵称，区别与用户名
        /// </summary>
        public string Nickname
        {
            // Nickname starts as null, unlike DisplayName, and is a separate value from it.
            get { return _Nickname; }
            set { _Nickname = value; }
        }

        /// <summary>
        /// 返回客服的昵称，区别与用户名——增加英文显示
        /// </summary>
        public string NicknameEN
        {
            // NicknameEN and TitleEN are stored separately from Nickname and Title; no fallback
            // between the English value and the other value happens here.
            get { return _NicknameEN; }
            set { _NicknameEN = value; }
        }

        /// <summary>
        /// 返回客服的退出会话后间隔多久自动退到离开状
        /// </summary>
        public int AutoLeavingTime
        {
            // AutoLeavingTime is an int, and no unit or range is enforced here.
            get { return _AutoLeavingTime; }
            set { _AutoLeavingTime = value; }
        }

        /// <summary>
        /// 返回客服的职称能级英文翻译
        /// </summary>
        public string TitleEN
        {
            get { return _TitleEN; }
            set { _TitleEN = value; }
        }

        /// <summary>
        /// 如果长时间没有站起来，【60】秒后会强制拉起
        /// </summary>
        public int AssignNum
        {
            // AssignNum is a plain int; this class has no timer or limit behind it.
            get { return _AssignNum; }
            set { _AssignNum = value; }
        }

        /// <summary>
        /// 客服的服务名额
        /// </summary>
        public int SpServiceNumber
        {
            get { return _SpServiceNumber; }
            set { _SpServiceNumber = value; }
        }

        /// <summary>
        /// 该客户的客户组ID ！=0  则认为是客户账号 【索引使用】
        /// </summary>
        public int ExistsCustomerGroupID
        {
            // ExistsCustomerGroupID is 0 on a new instance, the value its description treats as
            // not a customer account.
            get { return _ExistsCustomerGroupID; }
            set { _ExistsCustomerGroupID = value; }
        }

        /// <summary>
        /// 客服关联的主工作组 
        /// </summary>
        public string AttachGroupList
        {
            // AttachGroupList and CustomerGroupList each hold a list as a single string; nothing
            // here splits, parses or validates them.
            get { return _AttachGroupList; }
            set { _AttachGroupList = value; }
        }

        /// <summary>
        /// 可访问的客户组
        /// </summary>
        public string CustomerGroupList
        {
            get { return _CustomerGroupList; }
            set { _CustomerGroupList = value; }
        }

        /// <summary>
        /// 如果是客户的管理员，可以让客服重新登录，重新设置密码等
        /// </summary>
        public bool IsChangePassword
        {
            // IsChangePassword is only a stored flag; this class performs no password change.
            get { return _IsChangePassword; }
            set { _IsChangePassword = value; }
        }
        #endregion
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone shallowly copies this object's fields along with those of SysUser.
            // It runs no constructor, so the clone's State equals the source's rather than
            // Expired.
            return this.MemberwiseClone();
        }
        public Supporter()
        {
            // Without this line State would start at the default value of SupporterState; setting
            // Expired here makes a newly created supporter read as expired until a caller assigns
            // another state.
            _State = SupporterState.Expired;
        }
    }
}
