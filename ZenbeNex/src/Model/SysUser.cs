/*
 * Abstract base for user entities such as EndUser. It holds the shared account fields: identity,
 * credentials, contact details and two machine ids. Its properties pass values straight to their
 * fields with no validation.
 */
using System;
using System.Web;

namespace ZenbeNex.Model
{
    /// <summary>
    /// SysUser 
    /// </summary>
    [Serializable]
    abstract class SysUser : EntityBase
    {
        private string _Id;
        private string _RealName;
        private string _Name;
        private string _Photo;
        /// <summary>
        /// Password is stored as given, with no hashing or masking. Because it is a serializable
        /// field, it is written out with the rest of the object.
        /// </summary>
        private string _Password;
        private string _Email;
        private DateTime _RegTime;
        private string _Telephone;
        private string _Mobile;
        private string _MachineId;
        private string _MachineId2;

        /// <summary>
        /// Id and Name start as empty strings, so a new user never returns null for them. Every
        /// other string field starts as null, and RegTime starts at DateTime.MinValue.
        /// </summary>
        public SysUser()
        {
            _Id = string.Empty;
            _Name = string.Empty;
        }

        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string RealName
        {
            get { return _RealName; }
            set { _RealName = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Photo
        {
            get { return _Photo; }
            set { _Photo = value; }
        }

        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        public DateTime RegTime
        {
            get { return _RegTime; }
            set { _RegTime = value; }
        }

        public string Telephone
        {
            get { return _Telephone; }
            set { _Telephone = value; }
        }

        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; }
        }

        public string MachineId
        {
            get { return _MachineId; }
            set { _MachineId = value; }
        }

        #region 个人登录设备ID

        /// <summary>
        /// A second machine id kept separately from MachineId; this class does not link the two.
        /// </summary>
        public string MachineId2
        {
            get { return _MachineId2; }
            set { _MachineId2 = value; }
        }

        #endregion
    }
}
