/*
 * Holds one chat message as a serializable data record: who sent it and to whom, the text or image
 * payload, timestamps, group ids and the session states of both sides. Every property passes
 * straight through to its private field, with no checks or derived values. XmlElement attributes
 * map the properties to the single-letter element names a through t, which keeps the XML short.
 * Clone yields a shallow copy for callers that need to alter a record without touching the
 * original.
 */
using System;
using System.Xml.Serialization;

namespace ZenbeNex.Model
{
    /// <summary>
    /// 聊天记录
    /// </summary>
    [Serializable]
    class ChatRecord : EntityBase, ICloneable
    {
        /// <summary>
        /// 客服、顾客ID
        /// </summary>
        private string _SenderId;

        /// <summary>
        /// 所属的组GroupID或顾客的姓名
        /// </summary>
        private string _SenderName;

        /// <summary>
        /// 访客的客服、顾客ID 传客人向客服发送回话的ID
        /// </summary>
        private string _Receiver;

        /// <summary>
        /// Kept as a raw string; nothing here parses or validates it as an address.
        /// </summary>
        private string _SenderWanIp;

        /// <summary>
        /// Integer id of the record; like the other int fields it is 0 until assigned.
        /// </summary>
        private int _CrId;

        /// <summary>
        /// 客服，顾客官方Id
        /// </summary>
        private string _ECharacterId;

        /// <summary>
        /// 聊天内容
        /// </summary>
        private string _Message;

        /// <summary>
        /// 会话的创建时间
        /// </summary>
        private DateTime _CrtTime;

        /// <summary>
        /// 顾客阅读的时间
        /// </summary>
        private DateTime _ReadTime;

        /// <summary>
        /// 对话的类型
        /// </summary>
        private ChatFlag _Flag;

        /// <summary>
        /// 消息的方向类型
        /// </summary>
        private ChatDirection _Direction;

        /// <summary>
        /// 图片
        /// </summary>
        private string imgText;

        /// <summary>
        /// 小图片，用于聊天记录里的缩略图
        /// </summary>
        private string OrigimgText;

        /// <summary>
        /// 原图
        /// </summary>
        private byte[] byteImage;

        /// <summary>
        /// 系统标记
        /// </summary>
        private bool bSystem;

        /// <summary>
        /// 发送方组ID
        /// </summary>
        private int _SenderGroupId;

        /// <summary>
        /// 接收方组ID
        /// </summary>
        private int _ReceiverGroupId;

        /// <summary>
        /// 对话发送者的会话状态，包括：发送者对客状态，发送者组间会话状态
        /// </summary>
        private int _EndUserState;

        /// <summary>
        /// 对话接受者的会话状态，包括：接受者对客状态，接受组组间会话状态
        /// </summary>
        private int _SupporterState;

        /// <summary>
        /// 顾客请求次数
        /// </summary>
        private int _RequestNum;


        #region 属性

        /// <summary>
        /// 客服、顾客ID
        /// </summary>
        [XmlElement("a")]
        public string SenderId
        {
            get { return _SenderId; }
            set { _SenderId = value; }
        }

        /// <summary>
        /// 所属的组GroupID或顾客的姓名
        /// </summary>
        [XmlElement("b")]
        public string SenderName
        {
            get { return _SenderName; }
            set { _SenderName = value; }
        }

        /// <summary>
        /// 访客的客服、顾客ID 传客人向客服发送回话的ID
        /// </summary>
        [XmlElement("c")]
        public string Receiver
        {
            get { return _Receiver; }
            set { _Receiver = value; }
        }

        /// <summary>
        /// Element names are matched by their text when XML is read back, so changing d or any
        /// other letter here means XML written earlier loses this value on deserialization.
        /// </summary>
        [XmlElement("d")]
        public string SenderWanIp
        {
            get { return _SenderWanIp; }
            set { _SenderWanIp = value; }
        }

        /// <summary>
        /// CrId is an int, so XmlSerializer always writes it, as 0 when it was never set.
        /// </summary>
        [XmlElement("e")]
        public int CrId
        {
            get { return _CrId; }
            set { _CrId = value; }
        }

        /// <summary>
        /// 客服，顾客官方Id
        /// </summary>
        [XmlElement("f")]
        public string ECharacterId
        {
            get { return _ECharacterId; }
            set { _ECharacterId = value; }
        }

        /// <summary>
        /// 聊天内容
        /// </summary>
        [XmlElement("g")]
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        /// <summary>
        /// 会话的创建时间
        /// </summary>
        [XmlElement("h")]
        public DateTime CrtTime
        {
            // An unassigned _CrtTime stays DateTime.MinValue, and because DateTime is a value type
            // the serializer still emits that value rather than omitting the element.
            get { return _CrtTime; }
            set { _CrtTime = value; }
        }

        /// <summary>
        /// 顾客阅读的时间
        /// </summary>
        [XmlElement("i")]
        public DateTime ReadTime
        {
            // ReadTime follows the same rule: a record not yet read carries DateTime.MinValue
            // unless a caller assigns something else.
            get { return _ReadTime; }
            set { _ReadTime = value; }
        }

        /// <summary>
        /// 对话的类型
        /// </summary>
        [XmlElement("j")]
        public ChatFlag Flag
        {
            get { return _Flag; }
            set { _Flag = value; }
        }

        /// <summary>
        /// 消息的方向类型
        /// </summary>
        [XmlElement("k")]
        public ChatDirection Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }


        /// <summary>
        /// 图片
        /// </summary>
        [XmlElement("l")]
        public string ImgText
        {
            get { return imgText; }
            set { imgText = value; }
        }

        /// <summary>
        /// 小图片，用于聊天记录里的缩略图
        /// </summary>
        [XmlElement("m")]
        public string OrigImgText
        {
            get { return OrigimgText; }
            set { OrigimgText = value; }
        }

        /// <summary>
        /// 原图
        /// </summary>
        [XmlElement("n")]
        public byte[] ByteImage
        {
            // Returns and stores the array reference itself, so bytes changed through one holder
            // show up in every other holder, including any clone.
            get { return byteImage; }
            set { byteImage = value; }
        }

        /// <summary>
        /// 系统标记
        /// </summary>
        [XmlElement("o")]
        public bool BSystem
        {
            // BSystem is false by default, and that is the value a record keeps when element o is
            // absent from incoming XML.
            get { return bSystem; }
            set { bSystem = value; }
        }

        /// <summary>
        /// 发送方组ID
        /// </summary>
        [XmlElement("p")]
        public int SenderGroupId
        {
            get { return _SenderGroupId; }
            set { _SenderGroupId = value; }
        }

        /// <summary>
        /// 接收方组ID
        /// </summary>
        [XmlElement("q")]
        public int ReceiverGroupId
        {
            get { return _ReceiverGroupId; }
            set { _ReceiverGroupId = value; }
        }

        /// <summary>
        /// 对话发送者的会话状态，包括：发送者对客状态，发送者组间会话状态
        /// </summary>
        [XmlElement("r")]
        public int EndUserState
        {
            get { return _EndUserState; }
            set { _EndUserState = value; }
        }

        /// <summary>
        /// 对话接受者的会话状态，包括：接受者对客状态，接受组组间会话状态
        /// </summary>
        [XmlElement("s")]
        public int SupporterState
        {
            get { return _SupporterState; }
            set { _SupporterState = value; }
        }

        /// <summary>
        /// 顾客请求次数
        /// </summary>
        [XmlElement("t")]
        public int RN
        {
            // RN is the public name for _RequestNum and is written under element t; SessionInfo
            // has its own RN under a different element name.
            get { return _RequestNum; }
            set { _RequestNum = value; }
        }
        #endregion

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone makes a shallow copy of all fields, those declared in EntityBase
            // included; value-type fields are copied, while ByteImage's array and any other
            // reference stay shared between the clone and the original.
            return this.MemberwiseClone();
        }

    }
}
