/*
 * Holds an end user's profile and service details as a plain serializable set of values. The
 * account basics come from SysUser, and this class adds location, company, product, login and
 * support-count fields. Every property reads and writes its backing field directly with no checks,
 * so null strings, zero counts and default dates pass through as they were set. The setters can be
 * called in any order. Fields that are never assigned keep their defaults, except Id and Name,
 * which the SysUser constructor sets to an empty string.
 */
using System;

namespace ZenbeNex.Model
{
    /// <summary>
    /// EndUser 的实体类
    /// </summary>
    [Serializable]
    class EndUser : SysUser
    {
        /// <summary>
        /// These are the backing fields for the properties below. EndUser declares no constructor,
        /// so reference fields start as null and value fields start at their type defaults until a
        /// setter runs.
        /// </summary>
        private string _StaffId;
        private string _ProductIds;
        private string _Province;
        private string _City;
        private string _Address;
        private string _Co_Name;
        private string _Co_Website;
        private string _CustomerNote;
        private string _Co_Fax;
        private string _Linkman;
        private string _CustomerTypeName;
        private string _Memo;
        /// <summary>
        /// An unset DateTime field reads as DateTime.MinValue rather than null, so callers must
        /// compare against that value to detect a missing time.
        /// </summary>
        private DateTime _AuditTime;
        private DateTime _VipTime;
        /// <summary>
        /// Holds the zero value of EnduserState until it is assigned.
        /// </summary>
        private EnduserState _State;
        private int _CustomerType;
        private string _remoteId;
        private string _supportHistory;
        private string _Ip;
        /// <summary>
        /// Stored as an int rather than a bool, and this class puts no limit on the values it
        /// accepts.
        /// </summary>
        private int _LogInBySSO;
        private DateTime _LoginTime;
        private int _RecordCount;
        /// <summary>
        /// Starts at 0, which is neither the 1 nor the 2 named in the note, until something assigns
        /// it.
        /// </summary>
        private int _ExistsCustomerGroupID; //返回存在客户群中的报修数1:存在,2:不存在
        private int _ServiceNum; //第三方报修数
        private string _Co_No;
        private string _Co_Memo;
        private string _CompanyId;
        private string _Model;
        /// <summary>
        /// Left unset, this is null rather than the empty value the note describes, so a check for
        /// an unknown serial should cover both.
        /// </summary>
        private string _SerialNo; //序列号（产品ＳＮ码，当知道时填写，否则为空）
        private string _ProductName;
        private string _ServiceFormID;
        private string _GlobalID;
        private int _RemainderSC;
        private string _UserLocation;
        /// <summary>
        /// StaffId
        /// </summary>
        public string StaffId
        {
            get { return _StaffId; }
            set { _StaffId = value; }
        }

        /// <summary>
        /// ProductIds
        /// </summary>
        public string ProductIds
        {
            get { return _ProductIds; }
            // The whole set of product ids is kept in one string, and this class does not split or
            // validate it.
            set { _ProductIds = value; }
        }
        /// <summary>
        /// Province
        /// </summary>
        public string Province
        {
            get { return _Province; }
            set { _Province = value; }
        }
        /// <summary>
        /// City
        /// </summary>
        public string City
        {
            get { return _City; }
            set { _City = value; }
        }

        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string Co_Name
        {
            // Co_Name, like the other company fields Co_Website, Co_Fax, Co_No and Co_Memo, is
            // kept as free text with no format check.
            get { return _Co_Name; }
            set { _Co_Name = value; }
        }
        /// <summary>
        /// Co_Website
        /// </summary>
        public string Co_Website
        {
            get { return _Co_Website; }
            set { _Co_Website = value; }
        }

        public string CustomerNote
        {
            get { return _CustomerNote; }
            set { _CustomerNote = value; }
        }
        /// <summary>
        /// Co_Fax
        /// </summary>
        public string Co_Fax
        {
            get { return _Co_Fax; }
            set { _Co_Fax = value; }
        }
        /// <summary>
        /// Linkman
        /// </summary>
        public string Linkman
        {
            get { return _Linkman; }
            set { _Linkman = value; }
        }
        
        public string CustomerTypeName
        {
            get { return _CustomerTypeName; }
            set { _CustomerTypeName = value; }
        }
        public string Memo
        {
            get { return _Memo; }
            set { _Memo = value; }
        }

        public DateTime AuditTime
        {
            get { return _AuditTime; }
            set { _AuditTime = value; }
        }

        /// <summary>
        /// VipTime
        /// </summary>
        public DateTime VipTime
        {
            get { return _VipTime; }
            set { _VipTime = value; }
        }

        /// <summary>
        /// State
        /// </summary>
        public EnduserState State
        {
            get { return _State; }
            // Any EnduserState value is accepted here, including an integer cast that matches no
            // declared member.
            set { _State = value; }
        }

        /// <summary>
        /// Customer Type
        /// </summary>
        public int CustomerType
        {
            get { return _CustomerType; }
            set { _CustomerType = value; }
        }

        /// <summary>
        /// 远程编号
        /// </summary>
        public string RemoteId
        {
            get { return _remoteId; }
            set { _remoteId = value; }
        }

        /// <summary>
        /// 最后一次历史保修记录
        /// </summary>
        public string SupportHistory
        {
            get { return _supportHistory; }
            set { _supportHistory = value; }
        }

        public string Ip
        {
            get { return _Ip; }
            set { _Ip = value; }
        }

        /// <summary>
        /// SSO方式登陆
        /// </summary>
        public int LogInBySSO
        {
            get { return _LogInBySSO; }
            set { _LogInBySSO = value; }
        }
        /// <summary>
        /// 登陆时间
        /// </summary>
        public DateTime LoginTime
        {
            get { return _LoginTime; }
            set { _LoginTime = value; }
        }
        /// <summary>
        /// 记录数
        /// </summary>
        public int RecordCount
        {
            get { return _RecordCount; }
            // A plain count stored on the entity; nothing in this class computes or updates it.
            set { _RecordCount = value; }
        }
        /// <summary>
        /// 返回存在客户群中的报修数1:存在,2:不存在
        /// </summary>
        public int ExistsCustomerGroupID
        {
            get { return _ExistsCustomerGroupID; }
            // Returns whatever was last set, and no mapping to the 1/2 codes is done here.
            set { _ExistsCustomerGroupID = value; }
        }
        /// <summary>
        /// 第三方报修数
        /// </summary>
        public int ServiceNum
        {
            get { return _ServiceNum; }
            set { _ServiceNum = value; }
        }

        /// <summary>
        /// 公司电话
        /// </summary>
        public string Co_No
        {
            get { return _Co_No; }
            set { _Co_No = value; }
        }
        /// <summary>
        /// 公司备注
        /// </summary>
        public string Co_Memo
        {
            get { return _Co_Memo; }
            set { _Co_Memo = value; }
        }
        /// <summary>
        /// CompanyId
        /// </summary>
        public string CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }
        /// <summary>
        /// 终端机型
        /// </summary>
        public string Model
        {
            get { return _Model; }
            set { _Model = value; }
        }

        /// <summary>
        /// 序列号（产品ＳＮ码，当知道时填写，否则为空）
        /// </summary>
        public string SerialNo
        {
            // The setter accepts null, an empty string or any text, and does not check the SN
            // format.
            get { return _SerialNo; }
            set { _SerialNo = value; }
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName
        {
            get { return _ProductName; }
            set { _ProductName = value; }
        }
       
        /// <summary>
        /// ServiceFormID, GlobalID and RemainderSC have no doc comments but work like the rest:
        /// they are plain stored values, and RemainderSC starts at 0.
        /// </summary>
        public string ServiceFormID
        {
            get { return _ServiceFormID; }
            set { _ServiceFormID = value; }
        }

        public string GlobalID
        {
            get { return _GlobalID; }
            set { _GlobalID = value; }
        }

        public int RemainderSC
        {
            get { return _RemainderSC; }
            set { _RemainderSC = value; }
        }
        /// <summary>
        /// 终端位置
        /// </summary>
        public string UserLocation
        {
            get { return _UserLocation; }
            // The last of the pass-through properties; like every other setter here, it stores the
            // value unchanged.
            set { _UserLocation = value; }
        }
    }
}
