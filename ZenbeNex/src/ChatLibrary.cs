using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace ZenbeNex
{
    /// <summary>
    /// 聊天库: the customer's side of a support chat. Each Web1800_ method makes its round trip
    /// through WebServiceFunction and answers with a value or a string code; "-1" is a network or
    /// parse failure, and also the answer for a userName, queueID or ECharacterId that this
    /// instance does not know.
    /// </summary>
    public class ChatLibrary
    {
        private string serviceID;

        /// <summary>
        /// The users that started a service, by userName, each with its StaffId.
        /// </summary>
        private Dictionary<string, Model.EndUser> endUsers = new Dictionary<string, Model.EndUser>();

        /// <summary>
        /// The queue entries, by QueueID.
        /// </summary>
        private Dictionary<string, Model.ChatQueue> queues = new Dictionary<string, Model.ChatQueue>();

        /// <summary>
        /// The sessions, by ECharacterId; each one's RN counts the refreshes it made.
        /// </summary>
        private Dictionary<string, Model.SessionInfo> sessions = new Dictionary<string, Model.SessionInfo>();

        /// <summary>
        /// The supporter's messages and commands received and not yet handed out, and the number of
        /// the last command received, by ECharacterId.
        /// </summary>
        private Dictionary<string, List<Model.ChatRecord>> receivedMsgs = new Dictionary<string, List<Model.ChatRecord>>();
        private Dictionary<string, List<string>> receivedCommands = new Dictionary<string, List<string>>();
        private Dictionary<string, int> lastCommandIDs = new Dictionary<string, int>();

        /// <summary>
        /// The number of the last message sent.
        /// </summary>
        private int msgNumber;

        /// <summary>
        /// c800ID is the service ID and c800URL the web service's URL, ending with "/".
        /// </summary>
        public ChatLibrary(string c800ID, string c800URL)
        {
            serviceID = c800ID;
            CommParameterURL.ServerURL = c800URL;
        }

        /// <summary>
        /// 开始服务: joins the group's queue.
        /// </summary>
        /// <returns>the QueueID, or the failure code</returns>
        public string Web1800_StartService(string userName, string groupID, string questionTitle)
        {
            string staffID = WebServiceFunction.GetStaffIDByServiceID(serviceID);
            Model.EndUser user = WebServiceFunction.GetEndUser(serviceID, userName);
            if (string.IsNullOrEmpty(staffID) || user == null || string.IsNullOrEmpty(user.Id))
            {
                LoggerBase.Logger.WarnFormat("Web1800_StartService. No staff or user. serviceID:{0},userName:{1}", serviceID, userName);
                return "-1";
            }
            user.StaffId = staffID;
            endUsers[userName] = user;

            string queueID = WebServiceFunction.JoinQueue(serviceID, user.Id, groupID, staffID, questionTitle, "1", "0", "0", "");
            if (!queueID.StartsWith("-"))
            {
                Model.ChatQueue queue = new Model.ChatQueue();
                queue.QueueID = queueID;
                queue.GroupID = groupID;
                queues[queueID] = queue;
            }
            return queueID;
        }

        /// <summary>
        /// 放弃排队
        /// </summary>
        /// <returns>the server's code</returns>
        public string Web1800_GiveUpQueue(string userName, string queueID)
        {
            Model.EndUser user = FindUser(userName);
            Model.ChatQueue queue = FindQueue(queueID);
            if (user == null || queue == null) { return "-1"; }

            string code = WebServiceFunction.GiveUpQueue(serviceID, queueID, user.Id, queue.GroupID, user.StaffId);
            if (code == "0") { queue.State = Model.QueueState.Leave; }
            return code;
        }

        /// <summary>
        /// 获取排队信息
        /// </summary>
        /// <returns>State|Ahead|ECharacterId, State as its number, or the failure code</returns>
        public string Web1800_GetUpQueueInfo(string userName, string queueID)
        {
            Model.EndUser user = FindUser(userName);
            Model.ChatQueue queue = FindQueue(queueID);
            if (user == null || queue == null) { return "-1"; }

            Model.ChatQueue info = WebServiceFunction.GetQueueInfoByQueueID(user.StaffId, queueID);
            if (info == null) { return "-2"; }
            if (info.QueueID == "-1") { return "-1"; }
            queue.State = info.State;
            queue.QuitType = info.QuitType;
            queue.ECharacterId = info.ECharacterId;

            string ahead = WebServiceFunction.RefreshQueueInfo(user.StaffId, queueID, queue.GroupID, queue.QueueNo);
            return string.Format("{0}|{1}|{2}", (int)queue.State, ahead, queue.ECharacterId);
        }

        /// <summary>
        /// 开始在线服务: once the entry is accepted, opens its session with the supporter.
        /// </summary>
        /// <returns>the ECharacterId, or the failure code ("1" while still waiting)</returns>
        public string Web1800_StartOnlineService(string userName, string queueID)
        {
            Model.EndUser user = FindUser(userName);
            Model.ChatQueue queue = FindQueue(queueID);
            if (user == null || queue == null) { return "-1"; }

            string[] result = WebServiceFunction.StartOnlineService(user.StaffId, queueID).Split('|');
            if (result[0] != "0") { return result[0]; }
            string spID = result[1];

            Model.ChatQueue info = WebServiceFunction.GetQueueInfoByQueueID(user.StaffId, queueID);
            if (info == null) { return "-2"; }
            string code = WebServiceFunction.StartChatOfChatDLL(user.StaffId, info.ECharacterId, spID);
            if (code != "0") { return code; }
            Model.SessionInfo session = WebServiceFunction.GetChatSession(user.StaffId, info.ECharacterId, spID);
            if (session == null) { return "-1"; }

            queue.State = info.State;
            queue.ECharacterId = info.ECharacterId;
            queue.SpID = spID;
            sessions[info.ECharacterId] = session;
            receivedMsgs[info.ECharacterId] = new List<Model.ChatRecord>();
            receivedCommands[info.ECharacterId] = new List<string>();
            lastCommandIDs[info.ECharacterId] = 0;
            return info.ECharacterId;
        }

        /// <summary>
        /// 发送文字信息, numbered with the next message number
        /// </summary>
        /// <returns>the server's code</returns>
        public string Web1800_SendTXTMsg(string userName, string eCharacterId, string txtMsg, string msgTime, bool isSystemMsg)
        {
            Model.SessionInfo session = FindSession(userName, eCharacterId);
            if (session == null) { return "-1"; }
            return WebServiceFunction.SendTXTMsg(session.SpId, txtMsg, eCharacterId, session.EuId, isSystemMsg, msgTime, ++msgNumber);
        }

        /// <summary>
        /// 刷新会话
        /// </summary>
        /// <returns>"0" open, "1" ended, or the failure code</returns>
        public string Web1800_RefreshSession(string userName, string eCharacterId)
        {
            Model.SessionInfo session = FindSession(userName, eCharacterId);
            if (session == null) { return "-1"; }
            return Refresh(session);
        }

        /// <summary>
        /// 接收客服的消息: refreshes, then hands out the messages received.
        /// </summary>
        /// <returns>a JSON list of ChatRecord, "[]" when none</returns>
        public string Web1800_ReceivedSupporterMsg(string userName, string eCharacterId)
        {
            Model.SessionInfo session = FindSession(userName, eCharacterId);
            if (session == null) { return "-1"; }
            Refresh(session);
            string msgs = JsonConvert.SerializeObject(receivedMsgs[eCharacterId]);
            receivedMsgs[eCharacterId].Clear();
            return msgs;
        }

        /// <summary>
        /// 获取客服的交互命令: refreshes, then hands out the commands received.
        /// </summary>
        /// <returns>the commands comma-joined, "" when none</returns>
        public string Web1800_GetCommandInfo(string userName, string eCharacterId)
        {
            Model.SessionInfo session = FindSession(userName, eCharacterId);
            if (session == null) { return "-1"; }
            Refresh(session);
            string commands = string.Join(",", receivedCommands[eCharacterId]);
            receivedCommands[eCharacterId].Clear();
            return commands;
        }

        /// <summary>
        /// 发送交互指令 to the session's supporter
        /// </summary>
        /// <returns>the server's code</returns>
        public string Web1800_SendCommand(string userName, string eCharacterId, char command)
        {
            Model.SessionInfo session = FindSession(userName, eCharacterId);
            if (session == null) { return "-1"; }
            return WebServiceFunction.SendCommandFromChatDLL(session.SpId, eCharacterId, command, session.SpId, "");
        }

        /// <summary>
        /// 结束服务
        /// </summary>
        /// <returns>the server's code</returns>
        public string Web1800_FinishedService(string userName, string eCharacterId)
        {
            Model.SessionInfo session = FindSession(userName, eCharacterId);
            if (session == null) { return "-1"; }
            return WebServiceFunction.StopChatSession(eCharacterId, session.SpId);
        }

        /// <summary>
        /// 截图: captures to a file in the temp folder and sends it to the supporter as an image.
        /// </summary>
        /// <returns>the capture's code, or the send's code once a capture gave 0 and its file;
        /// "-1" if the capture library cannot load</returns>
        public string Web1800_ScreenCapture(string userName, string eCharacterId)
        {
            Model.SessionInfo session = FindSession(userName, eCharacterId);
            if (session == null) { return "-1"; }

            string path = Path.Combine(Path.GetTempPath(), "Capture_" + eCharacterId + ".png");
            int code;
            try
            {
                code = new ScreenCapture().Capture(path);
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error("Web1800_ScreenCapture. The capture library did not load. ECharacterId:" + eCharacterId, ex);
                return "-1";
            }
            if (code != 0 || !File.Exists(path)) { return code.ToString(); }

            string image = Convert.ToBase64String(File.ReadAllBytes(path));
            return WebServiceFunction.SendImageMsg(session.SpId, image, eCharacterId, session.EuId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ++msgNumber);
        }

        /// <summary>
        /// 远程控制: opens the remote-control client package made for this session.
        /// </summary>
        /// <returns>the URL opened, or the failure code</returns>
        public string Web1800_RemoteControl(string userName, string eCharacterId)
        {
            Model.SessionInfo session = FindSession(userName, eCharacterId);
            if (session == null) { return "-1"; }

            string url = WebServiceFunction.GetRTSDownloadUrl(session.SpId, eCharacterId);
            if (url.StartsWith("-")) { return url; }
            string package = WebServiceFunction.GetRtsClientPackageOfChatDLL(session.SpId, session.EuId, eCharacterId);
            if (package.StartsWith("-")) { return package; }
            return Open(url + package);
        }

        /// <summary>
        /// 文件传输: opens the offline download and upload page.
        /// </summary>
        /// <returns>the URL opened, or the failure code</returns>
        public string Web1800_FileTransfer(string userName, string eCharacterId)
        {
            Model.SessionInfo session = FindSession(userName, eCharacterId);
            if (session == null) { return "-1"; }

            string url = WebServiceFunction.GetOffLineDownloadOfUploadUrl();
            if (url.StartsWith("-")) { return url; }
            return Open(url);
        }

        /// <summary>
        /// 获取客服信息 of the session's supporter
        /// </summary>
        /// <returns>the server's reply, Supporter JSON</returns>
        public string Web1800_GetSupporterInfo(string userName, string eCharacterId)
        {
            Model.SessionInfo session = FindSession(userName, eCharacterId);
            if (session == null) { return "-1"; }
            return WebServiceFunction.GetSupporterInfo(session.SpId);
        }

        /// <summary>
        /// 获取自动提示内容 of the session's group
        /// </summary>
        public string Web1800_GetAutoTipContent(string userName, string eCharacterId)
        {
            Model.SessionInfo session = FindSession(userName, eCharacterId);
            if (session == null) { return "-1"; }
            return WebServiceFunction.GetAuotTipContent(endUsers[userName].StaffId, session.GroupId.ToString());
        }

        /// <summary>
        /// 获取自动关闭提示内容 of the session's group
        /// </summary>
        public string Web1800_GetAutoCloseContent(string userName, string eCharacterId)
        {
            Model.SessionInfo session = FindSession(userName, eCharacterId);
            if (session == null) { return "-1"; }
            return WebServiceFunction.GetAuotCloseContent(endUsers[userName].StaffId, session.GroupId.ToString());
        }

        /// <summary>
        /// Heartbeat and refresh of a session: keeps the new SessionInfo and adds the supporter's
        /// messages and commands that arrived to those not yet handed out.
        /// </summary>
        /// <returns>the refresh's code</returns>
        private string Refresh(Model.SessionInfo session)
        {
            string eCharacterId = session.ECharacterId;
            WebServiceFunction.HeartbeatMechanism(eCharacterId);

            Model.SessionInfo si = null;
            Model.ServiceStatus ss = null;
            List<Model.ChatRecord> crList = null;
            List<string> commandList = null;
            session.RN++;
            string code = WebServiceFunction.RefreshSession(session.SpId, eCharacterId, session.EuId, serviceID, lastCommandIDs[eCharacterId], session.RN, ref si, ref ss, ref crList, ref commandList);
            if (si != null) { sessions[eCharacterId] = si; }
            if (crList != null) { receivedMsgs[eCharacterId].AddRange(crList); }
            if (commandList != null)
            {
                receivedCommands[eCharacterId].AddRange(commandList);
                lastCommandIDs[eCharacterId] += commandList.Count;
            }
            return code;
        }

        /// <summary>
        /// Opens url through the shell.
        /// </summary>
        /// <returns>url, or "-1" when the shell reports a failure (32 or less)</returns>
        private static string Open(string url)
        {
            IntPtr result = shell.ShellExecute(IntPtr.Zero, "open", url, "", "", shell.ShowWindowCommands.SW_SHOWNORMAL);
            if (result <= 32)
            {
                LoggerBase.Logger.WarnFormat("ShellExecute failed. url:{0},result:{1}", url, result);
                return "-1";
            }
            return url;
        }

        private Model.EndUser FindUser(string userName)
        {
            Model.EndUser user;
            if (!endUsers.TryGetValue(userName, out user))
            {
                LoggerBase.Logger.WarnFormat("Unknown userName:{0}", userName);
            }
            return user;
        }

        private Model.ChatQueue FindQueue(string queueID)
        {
            Model.ChatQueue queue;
            if (!queues.TryGetValue(queueID, out queue))
            {
                LoggerBase.Logger.WarnFormat("Unknown queueID:{0}", queueID);
            }
            return queue;
        }

        private Model.SessionInfo FindSession(string userName, string eCharacterId)
        {
            Model.SessionInfo session;
            if (!sessions.TryGetValue(eCharacterId, out session))
            {
                LoggerBase.Logger.WarnFormat("Unknown ECharacterId:{0}", eCharacterId);
            }
            return FindUser(userName) == null ? null : session;
        }
    }
}
