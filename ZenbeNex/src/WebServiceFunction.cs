/*
 * Wraps each remote call the chat client makes in a static method, and every method follows the
 * same pipeline. The arguments are joined with '|' in a fixed field order and passed through
 * DESEncrypt.Encrypt. The result is then either formatted into a CommParameterURL template for
 * ClassHttpPost.GetHttpPageOfGet or sent as the form body EncryptPara=... through
 * ClassHttpPost.GetHttpPageOfPost. A return flag of -1 from the HTTP helper is logged as a warning
 * and mapped to a fallback result, usually "-1" or null. Otherwise
 * CommonFunction.AnalyzeXMLOfReturnOneValue extracts one value from the page, which is returned as
 * is, split on '|', or deserialized through JsonHepler into a Model type. The class holds no
 * state, and RefreshSession is the only method that calls others here, sending the two
 * confirmation requests after it has read chat records or commands.
 */
using System;
using System.Collections.Generic;

namespace ZenbeNex
{
    /// <summary>
    /// 网络功能统一接口类
    /// </summary>
    class WebServiceFunction
    {        /// <summary>
        /// 重ServiceID获取staffID
        /// </summary>
        /// <param name="serviceID">ServiceID</param>
        /// <returns>staffID</returns>
        public static string GetStaffIDByServiceID(string serviceID)
        {
            // Stays an empty string when the request fails, so this method reports failure as ""
            // rather than the "-1" most methods here use.
            string strRet = "";
            string strPageContent = "";
            // Unlike the other payloads, which are bare values joined with '|', this one is a
            // key=value pair: serviceID "S1" gives "ServiceID=S1" before encryption.
            string strPostData = String.Format("ServiceID={0}", serviceID);
            strPostData = DESEncrypt.Encrypt(strPostData);
            // The encrypted payload fills the {0} slot of the URL template, so the request is a
            // GET that carries its data in the address.
            string strPostURL = string.Format(CommParameterURL.GetStaffIDByServiceIdURL, strPostData);
            // Passed as an empty string to GetHttpPageOfGet, as in every GET call in this class.
            string strFilePath = "";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfGet(strPostURL, strFilePath, ref strPageContent);

            // Only -1 is checked; any other flag value falls through to reading strPageContent.
            if (retFlag == -1)
            {
                // The warning is the only trace of the failure; the caller just receives the empty
                // string.
                LoggerBase.Logger.WarnFormat("GetStaffIDByServiceID Exception. ServiceID:{0}", serviceID);
                return strRet;
            }

            // There is no try/catch around this extraction, so anything it throws reaches the
            // caller, unlike the other methods in this class.
            strRet = CommonFunction.AnalyzeXMLOfReturnOneValue(strPageContent);
            return strRet;
        }

        /// <summary>
        /// Callers can tell three outcomes apart. A request failure returns the freshly
        /// constructed, empty EndUser. A failure while extracting or deserializing returns null.
        /// Success returns the object deserialized from the JSON in the response value.
        /// </summary>
        public static Model.EndUser GetEndUser(string serviceID, string username)
        {
            Model.EndUser user = new Model.EndUser();
            // The payload is serviceID and username joined by '|', e.g. "S1|u1" before encryption.
            string postPara = string.Format("{0}|{1}", serviceID, username);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = string.Format(CommParameterURL.GetEndUserURL, postPara);

            string strPage = "";
            string strFilePath = "";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfGet(url, strFilePath, ref strPage);
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("GetEndUser Exception. serviceID:{0},username:{1}", serviceID, username);
                // The placeholder object created above is returned here, not null.
                return user;
            }
            try
            {
                string strRet = CommonFunction.AnalyzeXMLOfReturnOneValue(strPage);
                // The extracted value is read as one JSON object; a parse error lands in the catch
                // below.
                user = JsonHepler.JsonDeserializeBySingleData<Model.EndUser>(strRet);
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error("GetEndUser. serviceID:" + serviceID + ",username:" + username + "", ex);
                // Null marks a bad response body, distinct from the empty object returned after a
                // transport failure.
                user = null;
            }
            return user;
        }

        /// <summary>
        /// Returns the single extracted value on success, and "-1" on a transport failure or an
        /// exception while reading the response.
        /// </summary>
        public static string JoinQueue(string serviceID, string EuID, string GroupID, string staffID, string questionTitle, string isGroupID, string strRequestId, string IsTransfer, string ECharaceterID)
        {
            // The question title is encoded on its own first, so it travels as an already-encoded
            // field inside the payload, which is then encoded again as a whole.
            string strQuestion = DESEncrypt.Encrypt(questionTitle);
            string postPara = "{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}";
            // The field order differs from the parameter order: EuID, GroupID, serviceID, staffID,
            // encoded title, isGroupID, strRequestId, IsTransfer, ECharaceterID. The joined string
            // carries only positions, so reordering the arguments here changes which value lands
            // in which field.
            postPara = string.Format(postPara, EuID, GroupID, serviceID, staffID, strQuestion, isGroupID, strRequestId, IsTransfer, ECharaceterID);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = CommParameterURL.JoinQueueURL;
            string strPage = "";
            // Sent as a form body with a single EncryptPara field, the pattern every POST call in
            // this class uses.
            string postData = string.Format("EncryptPara={0}", postPara);
            string result = "";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfPost(url, postData, ref strPage);
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("JoinQueue Exception. serviceID:{0},EuID:{1},GroupID:{2}", serviceID, EuID, GroupID);
                // A server reply of "-1" looks the same to the caller as this local failure value.
                result = "-1";
                return result;
            }

            try
            {
                result = CommonFunction.AnalyzeXMLOfReturnOneValue(strPage);

                return result;
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error("JoinQueue. serviceID:" + serviceID + ",EuID:" + EuID + ",GroupID:" + GroupID + " ", ex);
                result = "-1";
                return result;
            }

        }

        /// <summary>
        /// The payload order matches the parameters: serviceID|queueID|euID|groupID|staffID.
        /// Returns the extracted value, or "-1" after a logged transport failure or extraction
        /// exception.
        /// </summary>
        public static string GiveUpQueue(string serviceID, string queueID, string euID, string groupID, string staffID)
        {
            string postPara = "{0}|{1}|{2}|{3}|{4}";
            postPara = string.Format(postPara, serviceID, queueID, euID, groupID, staffID);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = CommParameterURL.GiveUpQueueURL;
            string strPage = "";
            string postData = string.Format("EncryptPara={0}", postPara);
            string strRet = "";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfPost(url, postData, ref strPage);
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("GiveUpQueue Exception. serviceID:{0},queueID:{1},euID:{2}", serviceID, queueID, euID);
                strRet = "-1";
                return strRet;
            }
            try
            {
                // Any exception from extraction becomes "-1" below, so the caller receives a
                // string in every case.
                strRet = CommonFunction.AnalyzeXMLOfReturnOneValue(strPage);
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("GiveUpQueue Exception. serviceID:{0},queueID:{1},euID:{2}", serviceID, queueID, euID), ex);
                strRet = "-1";
            }
            return strRet;
        }

        /// <summary>
        /// 对方长时间没有应答或没有选择就超时，客服不再等待
        /// </summary>
        /// <param name="serviceID">serviceID</param>
        /// <param name="queueID"></param>
        /// <param name="euID"></param>
        /// <param name="groupID"></param>
        /// <param name="staffID"></param>
        /// <returns></returns>
        public static string QueueTimeOut(string serviceID, string queueID, string euID, string groupID, string staffID)
        {
            // Builds the same five-field payload, in the same order, as GiveUpQueue but posts it
            // to QueueTimeOutURL; the two calls differ only in endpoint and log text.
            string postPara = "{0}|{1}|{2}|{3}|{4}";
            postPara = string.Format(postPara, serviceID, queueID, euID, groupID, staffID);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = CommParameterURL.QueueTimeOutURL;
            string strPage = "";
            string postData = string.Format("EncryptPara={0}", postPara);
            string strRet = "";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfPost(url, postData, ref strPage);
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("QueueTimeOut Exception. serviceID:{0},queueID:{1},euID:{2}", serviceID, queueID, euID);
                strRet = "-1";
                return strRet;
            }
            try
            {
                // On success the extracted value is returned without inspection, leaving its
                // meaning to the caller.
                strRet = CommonFunction.AnalyzeXMLOfReturnOneValue(strPage);
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("QueueTimeOut Exception. serviceID:{0},queueID:{1},euID:{2}", serviceID, queueID, euID), ex);
                strRet = "-1";
            }
            return strRet;
        }

        /// <summary>
        /// Sends staffID|queueID|groupID|queueNo over GET, with queueNo written as decimal text:
        /// queueNo 3 gives "st1|q9|g2|3" before encryption.
        /// </summary>
        public static string RefreshQueueInfo(string staffID, string queueID, string groupID, int queueNo)
        {
            string _postPara = "{0}|{1}|{2}|{3}";
            _postPara = string.Format(_postPara, staffID, queueID, groupID, queueNo);
            _postPara = DESEncrypt.Encrypt(_postPara);
            string _url = string.Format(CommParameterURL.RefreshQueueInfoURL, _postPara);
            string strPage = "";
            string filePath = "";
            string strRet = "";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfGet(_url, filePath, ref strPage);
            // Returns "-1" on a failed request, the same value used when extraction throws.
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("RefreshQueueInfo Exception. staffID:{0},queueID:{1},groupID:{2}", staffID, queueID, groupID);
                strRet = "-1";
                return strRet;
            }

            try
            {
                strRet = CommonFunction.AnalyzeXMLOfReturnOneValue(strPage);
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("RefreshQueueInfo Exception. staffID:{0},queueID:{1},groupID:{2}", staffID, queueID, groupID), ex);
                strRet = "-1";
            }
            return strRet;
        }

        /// <summary>
        /// 根据队列id获取队列
        /// </summary>
        /// <param name="staffid"></param>
        /// <param name="queueid">队列id</param>
        /// <returns>null或ChatQueue</returns>
        public static Model.ChatQueue GetQueueInfoByQueueID(string staffid, string queueid)
        {
            // Starts as an empty ChatQueue that the parsing below fills in place.
            Model.ChatQueue queue = new Model.ChatQueue();
            string postPara = string.Format("{0}|{1}", staffid, queueid);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = string.Format(CommParameterURL.GetQueueInfoByQueueIDURL, postPara);
            string page = "";
            string filePath = "";
            string strResult = "";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfGet(url, filePath, ref page);
            // A failed request yields a ChatQueue whose QueueID is "-1" rather than null, so
            // callers must check QueueID to spot this case; null is reserved for an empty response
            // value.
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("GetQueueInfoByQueueID Exception. staffID:{0},queueID:{1}", staffid, queueid);
                strResult = "-1";
                queue = new Model.ChatQueue();
                queue.QueueID = "-1";
                return queue;
            }
            try
            {
                strResult = CommonFunction.AnalyzeXMLOfReturnOneValue(page);
                // An empty or null extracted value means no queue data and produces a null return.
                if (!string.IsNullOrEmpty(strResult))
                {
                    // The value is read as QueueID|state|quitType|ECharacterId. For example,
                    // "Q7|2|0|E5" gives QueueID "Q7", State Accepted, QuitType 0 and ECharacterId
                    // "E5". Fewer than four fields throws an index error, which the catch below
                    // logs.
                    string[] infos = strResult.Split('|');
                    queue.QueueID = infos[0];
                    string strState = infos[1];
                    // Convert.ToInt32 needs integer text here: "0" gives 0, while "x" throws a
                    // FormatException that the catch below handles.
                    queue.QuitType = Convert.ToInt32(infos[2]);
                    queue.ECharacterId = infos[3];
                    // Stays Unknown for any state text the switch does not list, such as "3" or
                    // "32", as well as for "-1".
                    Model.QueueState qs = Model.QueueState.Unknown;
                    // Matching is on the exact text, so "02" or " 2" match no case and leave the
                    // state Unknown.
                    switch (strState)
                    {
                        case "0":
                            qs = Model.QueueState.Assigning;
                            break;
                        case "1":
                            qs = Model.QueueState.NewAdded;
                            break;
                        case "2":
                            qs = Model.QueueState.Accepted;
                            break;
                        case "4":
                            qs = Model.QueueState.KickedOff;
                            break;
                        case "8":
                            qs = Model.QueueState.Leave;
                            break;
                        case "16":
                            qs = Model.QueueState.Talking;
                            break;
                        case "-1":
                            qs = Model.QueueState.Unknown;
                            break;

                    }
                    queue.State = qs;
                }
                else
                {
                    queue = null;
                }

                return queue;
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("GetQueueInfoByQueueID Exception. staffID:{0},queueID:{1}", staffid, queueid), ex);
                strResult = "-1";
            }
            // After an exception the same queue object is returned, holding whichever fields were
            // set before the failure.
            return queue;
        }


        /// <summary>
        /// 开始知云端聊天
        /// </summary>
        /// <param name="staffid"></param>
        /// <param name="queueid"></param>
        /// <returns>err</returns>
        public static string StartOnlineService(string staffid, string queueid)
        {
            // Posts staffid|queueid and returns the extracted value, or "-1" on a transport
            // failure or exception.
            string postPara = String.Format("{0}|{1}", staffid, queueid);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = CommParameterURL.StartOnlineServiceURL;
            string strPage = "";
            string postData = string.Format("EncryptPara={0}", postPara);
            string strRet = "";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfPost(url, postData, ref strPage);
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("StartOnlineService Exception. staffID:{0},queueID:{1}", staffid, queueid);
                strRet = "-1";
                return strRet;
            }
            try
            {
                strRet = CommonFunction.AnalyzeXMLOfReturnOneValue(strPage);
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("StartOnlineService Exception. staffID:{0},queueID:{1}", staffid, queueid), ex);
                strRet = "-1";
            }
            return strRet;
        }

        /// <summary>
        /// 知云端开始聊天
        /// </summary>
        /// <param name="staffid"></param>
        /// <param name="ECharacterId">电子身份</param>
        /// <param name="spID">服务产品</param>
        /// <returns>err</returns>
        public static string StartChatOfChatDLL(string staffid, string ECharacterId, string spID)
        {
            // The payload is staffid|ECharacterId|spID in that order, and the result is passed
            // back as the raw extracted string.
            string postPara = String.Format("{0}|{1}|{2}", staffid, ECharacterId, spID);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = CommParameterURL.StartChatOfChatDLLURL;
            string strPage = "";
            string postData = string.Format("EncryptPara={0}", postPara);
            string strRet = "";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfPost(url, postData, ref strPage);
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("StartChatOfChatDLL Exception. staffID:{0},ECharacterId:{1}:spID:{2}", staffid, ECharacterId, spID);
                strRet = "-1";
                return strRet;
            }
            try
            {
                strRet = CommonFunction.AnalyzeXMLOfReturnOneValue(strPage);
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("StartChatOfChatDLL Exception. staffID:{0},ECharacterId:{1}:spID:{2}", staffid, ECharacterId, spID), ex);
                strRet = "-1";
            }
            return strRet;

        }

        /// <summary>
        /// 获取聊天会话数据
        /// </summary>
        /// <param name="staffid"></param>
        /// <param name="ECharacterId"></param>
        /// <param name="spID">聊天会话</param>
        /// <returns></returns>
        public static Model.SessionInfo GetChatSession(string staffid, string ECharacterId, string spID)
        {
            // Returns null after a transport failure, an empty extracted value, or an exception
            // while extracting or deserializing, so callers cannot tell these cases apart from the
            // return value alone.
            string postPara = String.Format("{0}|{1}|{2}", staffid, ECharacterId, spID);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = string.Format(CommParameterURL.GetChatSessionURL, postPara);
            string page = "";
            string filePath = "";
            string strResult = "";
            // Null is the default that every failure path keeps.
            Model.SessionInfo session = null;

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfGet(url, filePath, ref page);
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("GetChatSession Exception. staffID:{0},ECharacterId:{1}:spID:{2}", staffid, ECharacterId, spID);
                strResult = "-1";
                session = null;
                return session;
            }
            try
            {
                strResult = CommonFunction.AnalyzeXMLOfReturnOneValue(page);
                if (!string.IsNullOrEmpty(strResult))
                {
                    // Deserialized only when the value is non-empty; otherwise session stays null.
                    session = JsonHepler.JsonDeserializeBySingleData<Model.SessionInfo>(strResult);
                }
                return session;
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("GetChatSession Exception. staffID:{0},ECharacterId:{1}:spID:{2}", staffid, ECharacterId, spID), ex);
                strResult = "-1";
            }
            return session;
        }

        /// <summary>
        /// 发送文字信息
        /// </summary>
        /// <param name="spId"></param>
        /// <param name="msg"></param>
        /// <param name="eCharacterId"></param>
        /// <param name="euId"></param>
        /// <returns></returns>
        public static string SendTXTMsg(string spId, string msg, string eCharacterId, string euId, bool BSystem, string MsgTime, int msgNumber)
        {
            // The system flag travels as the text "1" or "0" rather than as a bool: true gives
            // "1".
            string strBSystem = BSystem ? "1" : "0";
            // The message body is encoded separately before joining, as the title is in JoinQueue,
            // so that field ends up encoded twice.
            string strEncryptMsg = DESEncrypt.Encrypt(msg);

            string postPara = "{0}|{1}|{2}|{3}|{4}|{5}|{6}";
            // msgNumber comes before MsgTime here, the reverse of the parameter list, while
            // SendImageMsg sends MsgTime first. For example, spId "p1", encoded body X, "e1",
            // "u1", BSystem false, msgNumber 5 and MsgTime "t" join to "p1|X|e1|u1|0|5|t".
            postPara = string.Format(postPara, spId, strEncryptMsg, eCharacterId, euId, strBSystem, msgNumber, MsgTime);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = CommParameterURL.SendTXTMsgURL;
            string strPage = "";
            string postData = string.Format("EncryptPara={0}", postPara);
            string result = "";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfPost(url, postData, ref strPage);
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("SendTXTMsg Exception. spId:{0},ECharacterId:{1}:euId:{2},msg:{3}", spId, eCharacterId, euId, msg);
                result = "-1";
                return result;
            }
            try
            {
                result = CommonFunction.AnalyzeXMLOfReturnOneValue(strPage);
                return result;
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("SendTXTMsg Exception. spId:{0},ECharacterId:{1}:euId:{2},msg:{3}", spId, eCharacterId, euId, msg), ex);
                result = "-1";
                return result;
            }


        }
        /// <summary>
        /// 发送图片
        /// </summary>
        /// <param name="spId"></param>
        /// <param name="strImgMsg"></param>
        /// <param name="ECharacterID"></param>
        /// <param name="euID"></param>
        /// <returns></returns>
        public static string SendImageMsg(string spId, string strImgMsg, string ECharacterID, string euID, string MsgTime, int msgNumber)
        {
            // The image message string is encoded on its own before joining, as the text body is
            // in SendTXTMsg.
            string strEncryptImgMsg = DESEncrypt.Encrypt(strImgMsg);
            string postPara = "{0}|{1}|{2}|{3}|{4}|{5}";
            // Joins six fields, with MsgTime before msgNumber and no system flag, e.g.
            // "p1|X|e1|u1|t|5" before the outer encoding.
            postPara = string.Format(postPara, spId, strEncryptImgMsg, ECharacterID, euID, MsgTime, msgNumber);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = CommParameterURL.SendImageMsgURL;
            string strPage = "";
            string postData = string.Format("EncryptPara={0}", postPara);
            string result = "";
            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfPost(url, postData, ref strPage);
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("SendImageMsg Exception. spId:{0},ECharacterId:{1}:euId:{2},strImgMsg:{3}", spId, ECharacterID, euID, strImgMsg);
                result = "-1";
                return result;
            }
            try
            {
                result = CommonFunction.AnalyzeXMLOfReturnOneValue(strPage);
                return result;
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("SendImageMsg Exception. spId:{0},ECharacterId:{1}:euId:{2},strImgMsg:{3}", spId, ECharacterID, euID, strImgMsg), ex);
                result = "-1";
                return result;
            }

        }

        /// <summary>
        /// 刷新聊天会话
        /// </summary>
        /// <param name="spId"></param>
        /// <param name="ECharacterId"></param>
        /// <param name="euID"></param>
        /// <param name="serviceID"></param>
        /// <param name="commandID"></param>
        /// <param name="requestCommandNum"></param>
        /// <param name="si"></param>
        /// <param name="ss"></param>
        /// <param name="crList"></param>
        /// <param name="commandList"></param>
        /// <returns></returns>
        public static string RefreshSession(string spId, string ECharacterId, string euID, string serviceID, int commandID, int requestCommandNum, ref Model.SessionInfo si, ref Model.ServiceStatus ss, ref List<Model.ChatRecord> crList, ref List<string> commandList)
        {
            // Returns a status code and fills the ref arguments. "-1" means a transport failure,
            // which sets all four refs to null, or an exception. "-4" means the reply did not
            // split into exactly seven fields. Otherwise the result is the reply's first field,
            // and only "0" leads to refs being filled. An empty extracted value returns "0" and
            // leaves the refs untouched.
            string postPara = "{0}|{1}|{2}|{3}|{4}|{5}";
            // The field order is spId|ECharacterId|euID|serviceID|commandID|requestCommandNum,
            // with both ints written as decimal text.
            postPara = string.Format(postPara, spId, ECharacterId, euID, serviceID, commandID, requestCommandNum);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = string.Format(CommParameterURL.RefreshSessionOfChatDLLURL, postPara);
            string page = "";
            string filePath = "";
            string strResult = "";
            string strCode = "0";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfGet(url, filePath, ref page);
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("RefreshSession Exception. spId:{0},ECharacterId:{1}:euId:{2}", spId, ECharacterId, euID);
                strCode = "-1";
                // All ref outputs are cleared on transport failure, so callers see null rather
                // than values left over from an earlier call.
                si = null;
                ss = null;
                crList = null;
                commandList = null;
                return strCode;
            }
            try
            {
                // The extracted value is the whole pipe-separated status string that is split
                // below.
                strResult = CommonFunction.AnalyzeXMLOfReturnOneValue(page);
                if (!string.IsNullOrEmpty(strResult))
                {
                    // The layout read here is code|session JSON|service status JSON|encoded chat
                    // records|comma-separated commands|message number|command request number. The
                    // split is on every '|', so a '|' inside any field raises the count above
                    // seven and the result becomes "-4".
                    string[] info = strResult.Split('|');
                    if (info.Length == 7)
                    {
                        strCode = info[0];
                        // With a non-zero code, that code is returned and no ref argument changes.
                        if (strCode == "0")
                        {
                            string strSession = info[1];
                            string strServiceStatus = info[2];
                            string strLocalCharRecord = info[3];
                            string strCommandList = info[4];
                            string localMsgNum = info[5];
                            string localCommandRequestNum = info[6];
                            // Each part is optional: an empty field leaves the matching ref
                            // argument as the caller passed it.
                            if (!string.IsNullOrEmpty(strSession))
                            {
                                si = JsonHepler.JsonDeserializeBySingleData<Model.SessionInfo>(strSession);
                            }
                            if (!string.IsNullOrEmpty(strServiceStatus))
                            {
                                ss = JsonHepler.JsonDeserializeBySingleData<Model.ServiceStatus>(strServiceStatus);
                            }
                            if (!string.IsNullOrEmpty(strLocalCharRecord))
                            {
                                // Only the chat record field carries its own encoding, so it is
                                // decrypted before being read as a JSON list.
                                strLocalCharRecord = DESEncrypt.Decrypt(strLocalCharRecord);
                                // The receipt confirmation is sent only after this list has been
                                // deserialized, so a parse failure skips it. localMsgNum must be
                                // integer text; otherwise Convert.ToInt32 throws and the method
                                // returns "-1" with crList already replaced. The confirmation's
                                // own result is ignored and never changes strCode.
                                crList = JsonHepler.JsonDeserializeByListData<Model.ChatRecord>(strLocalCharRecord);

                                //确认收到对话消息列表
                                ConfirmChatDLLRecivedMsg(ECharacterId, Convert.ToInt32(localMsgNum));
                            }

                            if (!string.IsNullOrEmpty(strCommandList))
                            {
                                // Commands are split on commas with no trimming or removal of
                                // empty entries: "a,b," gives "a", "b" and "".
                                string[] commands = strCommandList.Split(',');
                                // A new list replaces the caller's list rather than being appended
                                // to. The command confirmation after it uses the seventh field,
                                // under the same integer-text rule as the message number.
                                commandList = new List<string>();
                                if (commands != null && commands.Length > 0)
                                {
                                    foreach (string c in commands)
                                    {
                                        commandList.Add(c);
                                    }
                                }
                                ///确认收到客户端交互命令
                                ConfirmChatDLLRecivedCommand(ECharacterId, Convert.ToInt32(localCommandRequestNum));
                            }
                        }
                    }
                    else
                    {
                        // Any other field count is reported as "-4" without touching the ref
                        // arguments.
                        strCode = "-4";
                    }
                }
                return strCode;
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("RefreshSession Exception. spId:{0},ECharacterId:{1}:euId:{2}", spId, ECharacterId, euID), ex);
                // Refs assigned before the exception keep their new values while the method
                // returns "-1".
                strCode = "-1";
            }
            return strCode;

        }

        /// <summary>
        /// 心跳机制：登陆后定时请求：http://IP:端口/HeartbeatMechanism?para=ECharacterID
        /// </summary>
        /// <param name="ECharacterID"></param>
        public static string HeartbeatMechanism(string ECharacterID)
        {
            // The payload is the ECharacterID alone, with no separator, encrypted and placed into
            // the URL template.
            string postPara = ECharacterID;
            postPara = DESEncrypt.Encrypt(postPara);
            string url = string.Format(CommParameterURL.HeartbeatMechanismURL, postPara);
            string page = "";
            string filePath = "";
            string strCode = "0";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfGet(url, filePath, ref page);
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("HeartbeatMechanism Exception. ECharacterId:{0}", ECharacterID);
                strCode = "-1";
                return strCode;
            }
            try
            {
                // The extracted value becomes the status code, replacing the initial "0" with
                // whatever the reply holds.
                strCode = CommonFunction.AnalyzeXMLOfReturnOneValue(page);
                return strCode;
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("HeartbeatMechanism Exception. ECharacterId:{0}", ECharacterID), ex);
                strCode = "-1";
            }
            return strCode;


        }

        /// <summary>
        /// 当前接收到并成功处理的聊天消息列表的最后一条消息标识
        /// </summary>
        /// <param name="ECharacterID"></param>
        /// <param name="MsgRequestNumber"></param>
        /// <returns></returns>
        public static string ConfirmChatDLLRecivedMsg(string ECharacterID, int MsgRequestNumber)
        {
            // Posts ECharacterID|MsgRequestNumber, e.g. "e1|12" before encryption. RefreshSession
            // calls this with the sixth field of its reply after reading chat records.
            string postPara = string.Format("{0}|{1}", ECharacterID, MsgRequestNumber);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = CommParameterURL.ConfirmChatDLLRecivedMsgURL;
            string strPage = "";
            string postData = string.Format("EncryptPara={0}", postPara);
            string strCode = "0";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfPost(url, postData, ref strPage);
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("ConfirmChatDLLRecivedMsg Exception. ECharacterId:{0},MsgRequestNumber:{1}", ECharacterID, MsgRequestNumber);
                strCode = "-1";
                return strCode;
            }
            try
            {
                strCode = CommonFunction.AnalyzeXMLOfReturnOneValue(strPage);
                return strCode;
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("ConfirmChatDLLRecivedMsg Exception. ECharacterId:{0},MsgRequestNumber:{1}", ECharacterID, MsgRequestNumber), ex);
                strCode = "-1";
            }
            return strCode;
        }

        /// <summary>
        /// 当前接收到并成功处理的聊天交互命令列表的最后一条命令标识
        /// </summary>
        /// <param name="ECharacterID"></param>
        /// <param name="CommandRequestNumber"></param>
        /// <returns></returns>
        public static string ConfirmChatDLLRecivedCommand(string ECharacterID, int CommandRequestNumber)
        {
            // Same shape as ConfirmChatDLLRecivedMsg but with the command request number.
            // RefreshSession calls this with the seventh field of its reply after reading
            // commands.
            string postPara = string.Format("{0}|{1}", ECharacterID, CommandRequestNumber);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = CommParameterURL.ConfirmChatDLLRecivedCommandURL;
            string strPage = "";
            string postData = string.Format("EncryptPara={0}", postPara);
            string strCode = "0";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfPost(url, postData, ref strPage);
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("ConfirmChatDLLRecivedCommand Exception. ECharacterId:{0},MsgRequestNumber:{1}", ECharacterID, CommandRequestNumber);
                strCode = "-1";
                return strCode;
            }
            try
            {
                strCode = CommonFunction.AnalyzeXMLOfReturnOneValue(strPage);
                return strCode;
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("ConfirmChatDLLRecivedCommand Exception. ECharacterId:{0},MsgRequestNumber:{1}", ECharacterID, CommandRequestNumber), ex);
                strCode = "-1";
            }
            return strCode;
        }

        /// <summary>
        /// 客服结束聊天会话
        /// </summary>
        /// <param name="ECharacterID"></param>
        /// <param name="spid"></param>
        public static string StopChatSession(string ECharacterID, string spid)
        {
            // Posts ECharacterID|spid with the ECharacterID first, the reverse of the spId-first
            // order used by the command and transfer calls.
            string postPara = string.Format("{0}|{1}", ECharacterID, spid);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = CommParameterURL.StopChatSessionURL;
            string strPage = "";
            string postData = string.Format("EncryptPara={0}", postPara);
            string strCode = "0";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfPost(url, postData, ref strPage);

            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("StopChatSession Exception. ECharacterId:{0},spid:{1}", ECharacterID, spid);
                strCode = "-1";
                return strCode;
            }
            try
            {
                // The extracted value replaces the initial "0" and is returned without inspection.
                strCode = CommonFunction.AnalyzeXMLOfReturnOneValue(strPage);
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("StopChatSession Exception. ECharacterId:{0},spid:{1}", ECharacterID, spid), ex);
                strCode = "-1";
            }


            return strCode;
        }

        /// <summary>
        /// 发送交互指令
        /// </summary>
        /// <param name="spId"></param>
        /// <param name="ECharacterId"></param>
        /// <param name="Command"></param>
        /// <param name="strReceiver"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string SendCommandFromChatDLL(string spId, string ECharacterId, char Command, string strReceiver, string data)
        {
            string postPara = "{0}|{1}|{2}|{3}|{4}";
            // Command is a char, so it takes exactly one character in the payload. For example,
            // 'T' with spId "p1", ECharacterId "e1", receiver "r1" and data "d" gives
            // "p1|e1|T|r1|d". A '|' inside data adds extra fields at the end.
            postPara = string.Format(postPara, spId, ECharacterId, Command, strReceiver, data);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = CommParameterURL.SendCommandFromChatDLLURL;
            string strPage = "";
            string postData = string.Format("EncryptPara={0}", postPara);
            string strCode = "0";


            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfPost(url, postData, ref strPage);

            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("SendCommandFromChatDLL Exception. ECharacterId:{0},spid:{1},Command:{2},Receiver:{3}", ECharacterId, spId, Command, strReceiver);
                strCode = "-1";
                return strCode;
            }
            try
            {
                strCode = CommonFunction.AnalyzeXMLOfReturnOneValue(strPage);
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("SendCommandFromChatDLL Exception. ECharacterId:{0},spid:{1},Command:{2},Receiver:{3}", ECharacterId, spId, Command, strReceiver), ex);
                strCode = "-1";
            }
            return strCode;
        }

        /// <summary>
        /// 呼叫转移 
        /// </summary>
        /// <param name="spId"></param>
        /// <param name="ECharacterId"></param>
        /// <param name="data"></param>
        /// <param name="si"></param>
        /// <returns></returns>
        public static string OnTransferFromChatDLL(string spId, string ECharacterId, string data, ref Model.SessionInfo si)
        {
            string postPara = String.Format("{0}|{1}|{2}", spId, ECharacterId, data);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = CommParameterURL.OnTransferFromChatDLLURL;
            string strPage = "";
            string postData = string.Format("EncryptPara={0}", postPara);
            string strCode = "0";
            // si is cleared before the request, so every path that does not deserialize a session,
            // failures included, leaves it null.
            si = null;

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfPost(url, postData, ref strPage);
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("OnTransferFromChatDLL Exception. ECharacterId:{0},spid:{1},data:{2}", ECharacterId, spId, data);
                strCode = "-1";
                return strCode;
            }
            try
            {
                string result = CommonFunction.AnalyzeXMLOfReturnOneValue(strPage);
                // The raw reply is logged at info level before parsing, including any session JSON
                // it carries.
                LoggerBase.Logger.InfoFormat("OnTransferFromChatDLL. ECharacterId:{0},Result:{1}", ECharacterId, result);
                // An empty extracted value keeps the initial "0" with si still null.
                if (!string.IsNullOrEmpty(result))
                {
                    // A successful reply is "0|" followed by session JSON, and exactly two parts
                    // are deserialized into si. A bare "0", or JSON that itself contains '|',
                    // gives a different part count and is changed to code "2". Any other first
                    // part, such as "3", is returned unchanged with si null.
                    string[] r = result.Split('|');
                    strCode = r[0];
                    if (strCode == "0" && r.Length == 2)
                    {
                        si = JsonHepler.JsonDeserializeBySingleData<Model.SessionInfo>(r[1]);
                    }
                    else if (strCode == "0")
                    {
                        LoggerBase.Logger.WarnFormat("OnTransferFromChatDLL. return info is error.spID:{0}, ECharacterID:{1}, result:{2}", spId, ECharacterId, result);
                        strCode = "2";
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error("OnTransferFromChatDLL. ECharacterID:" + ECharacterId, ex);
                strCode = "-1";
            }
            return strCode;
        }

        /// <summary>
        /// 转组
        /// </summary>
        /// <param name="spId"></param>
        /// <param name="ECharacterId"></param>
        /// <param name="targetGroup"></param>
        /// <returns></returns>
        public static string OnTransferOfGroupFromChatDLL(string spId, string ECharacterId, ref string targetGroup)
        {
            // Posts spId|ECharacterId. A reply of the form "0|group" writes the group into
            // targetGroup: "0|G12" sets it to "G12" and returns "0".
            string postPara = String.Format("{0}|{1}", spId, ECharacterId);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = CommParameterURL.OnTransferOfGroupFromChatDLLURL;
            string strPage = "";
            string postData = string.Format("EncryptPara={0}", postPara);
            string strCode = "0";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfPost(url, postData, ref strPage);
            // Unlike OnTransferFromChatDLL, targetGroup is not cleared first, so on every path
            // other than a two-part "0" reply it keeps the caller's value.
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("OnTransferOfGroupFromChatDLL Exception. ECharacterId:{0},spid:{1}", ECharacterId, spId);
                strCode = "-1";
                return strCode;
            }
            try
            {
                string result = CommonFunction.AnalyzeXMLOfReturnOneValue(strPage);
                LoggerBase.Logger.InfoFormat("OnTransferOfGroupFromChatDLL. ECharacterId:{0},Result:{1}", ECharacterId, result);
                if (!string.IsNullOrEmpty(result))
                {
                    string[] r = result.Split('|');
                    strCode = r[0];
                    if (strCode == "0" && r.Length == 2)
                    {
                        targetGroup = r[1];
                    }
                    else if (strCode == "0")
                    {
                        // A "0" reply without exactly one group part is reported as "2", the same
                        // downgrade OnTransferFromChatDLL uses.
                        LoggerBase.Logger.WarnFormat("OnTransferOfGroupFromChatDLL. return info is error.spID:{0}, ECharacterID:{1}, result:{2}", spId, ECharacterId, result);
                        strCode = "2";
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error("OnTransferOfGroupFromChatDLL. ECharacterID:" + ECharacterId, ex);
                strCode = "-1";
            }
            return strCode;
        }

        /// <summary>
        /// 清除转组缓存
        /// </summary>
        /// <param name="ECharacterId"></param>
        public static string ClearTransferOfGroupCacheFromChatDLL(string ECharacterId)
        {
            // The payload is the ECharacterId alone; the "{0}" format only converts it to text.
            string postPara = String.Format("{0}", ECharacterId);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = CommParameterURL.ClearTransferOfGroupCacheFromChatDLLURL;
            string strPage = "";
            string postData = string.Format("EncryptPara={0}", postPara);
            string strCode = "0";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfPost(url, postData, ref strPage);
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("ClearTransferOfGroupCacheFromChatDLL Exception. ECharacterId:{0}", ECharacterId);
                strCode = "-1";
                return strCode;
            }
            try
            {
                // The extracted value is discarded, so the method returns "0" whenever the request
                // succeeds and extraction does not throw.
                CommonFunction.AnalyzeXMLOfReturnOneValue(strPage);

            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error("ClearTransferOfGroupCacheFromChatDLL. ECharacterID:" + ECharacterId, ex);
                strCode = "-1";
            }
            return strCode;


        }




        /// <summary>
        /// 获取清洗插件下载路径
        /// </summary>
        /// <param name="spId"></param>
        /// <param name="ECharacterId"></param>
        /// <returns></returns>
        public static string GetRTSDownloadUrl(string spId, string ECharacterId)
        {
            // Sends spId|ECharacterId in the URL and returns the extracted value as is; "-1" marks
            // a failed request or an exception.
            string postPara = String.Format("{0}|{1}", spId, ECharacterId);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = string.Format(CommParameterURL.GetRTSDownloadUrlURL, postPara);
            string page = "";
            string filePath = "";
            // The initial "0" is always replaced, either by "-1" on failure or by the extracted
            // value.
            string strResult = "0";


            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfGet(url, filePath, ref page);
            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("GetRTSDownloadUrl Exception. ECharacterId:{0},spid:{1}", ECharacterId, spId);
                strResult = "-1";
                return strResult;
            }
            try
            {
                strResult = CommonFunction.AnalyzeXMLOfReturnOneValue(page);
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("GetRTSDownloadUrl Exception. ECharacterId:{0},spid:{1}", ECharacterId, spId), ex);
                strResult = "-1";
            }


            return strResult;
        }


        /// <summary>
        ///  下载清洗后的文件
        /// </summary>
        /// <param name="spId"></param>
        /// <param name="euId"></param>
        /// <param name="eCharacterId"></param>
        /// <returns></returns>
        public static string GetRtsClientPackageOfChatDLL(string spId, string euId, string eCharacterId)
        {
            // Uses the three-field payload spId|euId|eCharacterId, and the reply value is returned
            // unparsed.
            string postPara = String.Format("{0}|{1}|{2}", spId, euId, eCharacterId);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = string.Format(CommParameterURL.GetRtsClientPackageOfChatDLLURL, postPara);
            string page = "";
            string filePath = "";
            string strResult = "0";


            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfGet(url, filePath, ref page);

            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("GetRtsClientPackageOfChatDLL Exception. ECharacterId:{0},spid:{1},euId:{2}", eCharacterId, spId, euId);
                strResult = "-1";
                return strResult;
            }

            try
            {
                strResult = CommonFunction.AnalyzeXMLOfReturnOneValue(page);
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("GetRtsClientPackageOfChatDLL Exception. ECharacterId:{0},spid:{1},euId:{2}", eCharacterId, spId, euId), ex);
                strResult = "-1";
            }

            return strResult;

        }


        /// <summary>
        ///  获取离线下载和上传的地址
        /// </summary>
        /// <returns></returns>
        public static string GetOffLineDownloadOfUploadUrl()
        {
            // The only call here with no payload: the URL template is used as it stands, with
            // nothing formatted into it.
            string url = CommParameterURL.GetOffLineDownloadOfUploadUrlURL;
            string page = "";
            string filePath = "";
            string strResult = "0";


            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfGet(url, filePath, ref page);

            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("GetRtsClientPackageOfChatDLL Exception.");
                strResult = "-1";
                return strResult;
            }

            try
            {
                strResult = CommonFunction.AnalyzeXMLOfReturnOneValue(page);
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("GetRtsClientPackageOfChatDLL Exception."), ex);
                strResult = "-1";
            }

            return strResult;
        }

        /// <summary>
        /// 获取客服员工信息
        /// </summary>
        /// <param name="spID"></param>
        /// <returns></returns>
        public static string GetSupporterInfo(string spID)
        {
            // spID is the whole payload, encrypted and formatted into the URL.
            string postPara = String.Format("{0}", spID);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = string.Format(CommParameterURL.GetSupporterInfoOfChatDLLURL, postPara);
            string page = "";
            string filePath = "";
            string strResult = "0";


            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfGet(url, filePath, ref page);

            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("GetSupporterInfo Exception. spid:{0}", spID);
                strResult = "-1";
                return strResult;
            }

            try
            {
                // Returned as one opaque string; no splitting or JSON parsing happens here.
                strResult = CommonFunction.AnalyzeXMLOfReturnOneValue(page);
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("GetSupporterInfo Exception. spid:{0}", spID), ex);
                strResult = "-1";
            }
            return strResult;
        }

        /// <summary>
        /// Sends staffid|groupid over GET and returns the extracted value, or "-1" on a failed
        /// request or an exception. GetAuotCloseContent builds the identical payload for a
        /// different URL template.
        /// </summary>
        public static string GetAuotTipContent(string staffid, string groupid)
        {
            string postPara = String.Format("{0}|{1}", staffid, groupid);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = string.Format(CommParameterURL.GetAuotTipContentURL, postPara);
            string page = "";
            string filePath = "";
            string strResult = "0";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfGet(url, filePath, ref page);

            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("GetAuotTipContent Exception. staffId:{0},groupID:{1}", staffid, groupid);
                strResult = "-1";
                return strResult;
            }

            try
            {
                strResult = CommonFunction.AnalyzeXMLOfReturnOneValue(page);


            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("GetAuotTipContent Exception. staffId:{0},groupID:{1}", staffid, groupid), ex);
                strResult = "-1";
            }


            return strResult;
        }


        /// <summary>
        /// 获取自动关闭客户端提示内容
        /// </summary>
        /// <param name="staffid"></param>
        /// <param name="groupid"></param>
        /// <returns></returns>
        public static string GetAuotCloseContent(string staffid, string groupid)
        {
            // Uses the same payload as GetAuotTipContent, sent to GetAuotCloseContentURL, and
            // follows the same "-1" convention for failures.
            string postPara = String.Format("{0}|{1}", staffid, groupid);
            postPara = DESEncrypt.Encrypt(postPara);
            string url = string.Format(CommParameterURL.GetAuotCloseContentURL, postPara);
            string page = "";
            string filePath = "";
            string strResult = "0";

            //获取数据
            int retFlag = ClassHttpPost.GetHttpPageOfGet(url, filePath, ref page);

            if (retFlag == -1)
            {
                LoggerBase.Logger.WarnFormat("GetAuotCloseContent Exception. staffId:{0},groupID:{1}", staffid, groupid);
                strResult = "-1";
                return strResult;
            }

            try
            {
                strResult = CommonFunction.AnalyzeXMLOfReturnOneValue(page);
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("GetAuotCloseContent Exception. staffId:{0},groupID:{1}", staffid, groupid), ex);
                strResult = "-1";
            }
            return strResult;
        }
    }
}
