// Stands in for the support centre's web service, which cannot be had here. It serves over
// in-memory state the endpoints that ChatLibrary calls through WebServiceFunction (DES-encrypted
// parameters, replies as <string>VALUE</string>), and plays the supporter's side, which the real
// centre's agent console plays, with four plain Agent/ endpoints. Services, groups and supporters
// come from data.json beside it. Start: dotnet run --project stubs/ChatServer -- <port>
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using ZenbeNex;
using ZenbeNex.Model;

/// <summary>
/// A customer's entry in a group's queue and, once a supporter accepts it, its session.
/// </summary>
class Entry
{
    public ChatQueue Queue = new ChatQueue();
    public SessionInfo Session = new SessionInfo();
    public ServiceStatus Status = new ServiceStatus();

    /// <summary>
    /// What the supporter said, numbered by CrId from 1, and the commands it sent, numbered by
    /// their place from 1; the customer confirms each up to a number.
    /// </summary>
    public List<ChatRecord> Said = new List<ChatRecord>();
    public List<string> Commands = new List<string>();
    public int MsgConfirmed;
    public int CmdConfirmed;

    /// <summary>
    /// What the customer sent to the supporter: texts, images and commands.
    /// </summary>
    public List<ChatRecord> Inbox = new List<ChatRecord>();
}

/// <summary>
/// data.json: the services with their staff id, the groups with their tip and close texts, and
/// the supporters, each of one group and with ServiceNumber places.
/// </summary>
class CentreData
{
    public List<Service> Services { get; set; }
    public List<Group> Groups { get; set; }
    public List<Supporter> Supporters { get; set; }
}

class Service
{
    public string ServiceID { get; set; }
    public string StaffId { get; set; }
}

class Group
{
    public int GroupId { get; set; }
    public string TipContent { get; set; }
    public string CloseContent { get; set; }
}

class Program
{
    static CentreData data;
    static string serverURL;

    /// <summary>
    /// The end users by "serviceID|userName", and the queue entries, oldest first.
    /// </summary>
    static Dictionary<string, EndUser> users = new Dictionary<string, EndUser>();
    static List<Entry> entries = new List<Entry>();
    static int lastECharacterId;

    static void Main(string[] args)
    {
        serverURL = "http://127.0.0.1:" + args[0] + "/";
        data = JsonConvert.DeserializeObject<CentreData>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(serverURL);
        listener.Start();
        Console.WriteLine("Chat server replacement listening on " + serverURL);

        // One request at a time, so the state needs no lock.
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string path = context.Request.Url.AbsolutePath.Substring(1);
            string reply = null;
            try
            {
                if (path.StartsWith("Agent/"))
                {
                    reply = Agent(path, context.Request.QueryString);
                }
                else
                {
                    reply = Serve(path, Fields(context.Request));
                    if (reply != null)
                    {
                        reply = "<?xml version=\"1.0\" encoding=\"utf-8\"?><string>" + SecurityElement.Escape(reply) + "</string>";
                    }
                }
                context.Response.StatusCode = reply == null ? 404 : 200;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(path + ": " + ex.Message);
                context.Response.StatusCode = 500;
            }
            byte[] body = Encoding.UTF8.GetBytes(reply ?? "");
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    /// <summary>
    /// The '|'-separated fields of a request: the DES-decrypted para of a GET, or EncryptPara of a
    /// POSTed form; none for a call without parameters.
    /// </summary>
    static string[] Fields(HttpListenerRequest request)
    {
        string para = request.QueryString["para"];
        if (request.HttpMethod == "POST")
        {
            using (StreamReader reader = new StreamReader(request.InputStream))
            {
                para = HttpUtility.ParseQueryString(reader.ReadToEnd())["EncryptPara"];
            }
        }
        return para == null ? new string[0] : DESEncrypt.Decrypt(para).Split('|');
    }

    /// <summary>
    /// One web service call: the reply's value, or null for an endpoint not served.
    /// </summary>
    static string Serve(string name, string[] f)
    {
        Entry entry;
        switch (name)
        {
            case "GetStaffIDByServiceId":
                Service service = data.Services.Find(s => "ServiceID=" + s.ServiceID == f[0]);
                return service == null ? "" : service.StaffId;

            case "GetEndUser":
                return GetEndUser(f[0], string.Join("|", f.Skip(1)));

            case "JoinQueue":
                return JoinQueue(f[0], f[1], DESEncrypt.Decrypt(f[4]));

            case "GiveUpQueue":
                entry = ByQueue(f[1]);
                if (entry == null) { return "-2"; }
                if (entry.Queue.State != QueueState.NewAdded && entry.Queue.State != QueueState.Accepted) { return "1"; }
                entry.Queue.State = QueueState.Leave;
                Assign();
                return "0";

            case "RefreshQueueInfo":
                entry = ByQueue(f[1]);
                if (entry == null) { return "-2"; }
                if (entry.Queue.State != QueueState.NewAdded) { return "0"; }
                return entries.TakeWhile(e => e != entry).Count(e => e.Queue.GroupID == entry.Queue.GroupID && e.Queue.State == QueueState.NewAdded).ToString();

            case "GetQueueInfoByQueueID":
                entry = ByQueue(f[1]);
                if (entry == null) { return ""; }
                return string.Join("|", entry.Queue.QueueID, (int)entry.Queue.State, entry.Queue.QuitType, entry.Queue.ECharacterId);

            case "StartOnlineService":
                entry = ByQueue(f[1]);
                if (entry != null && entry.Queue.State == QueueState.NewAdded) { return "1"; }
                if (entry == null || entry.Queue.State != QueueState.Accepted) { return "-2"; }
                entry.Queue.State = QueueState.Talking;
                return "0|" + entry.Queue.SpID;

            case "StartChatOfChatDLL":
                entry = Talking(f[1]);
                return entry != null && entry.Queue.SpID == f[2] ? "0" : "-2";

            case "GetChatSession":
                entry = ByECharacterId(f[1]);
                return entry == null ? "" : JsonConvert.SerializeObject(entry.Session);

            case "SendTXTMsg":
                // spId|DES(msg)|eCharacterId|euId|bSystem|msgNumber|MsgTime
                ChatRecord text = Receive(f[2], ChatFlag.Text, DESEncrypt.Decrypt(f[1]));
                if (text == null) { return "-2"; }
                text.BSystem = f[4] == "1";
                text.CrId = int.Parse(f[5]);
                return "0";

            case "SendImageMsg":
                ChatRecord image = Receive(f[2], ChatFlag.Image, null);
                if (image == null) { return "-2"; }
                image.ImgText = DESEncrypt.Decrypt(f[1]);
                image.CrId = int.Parse(f[5]);
                return "0";

            case "SendCommandFromChatDLL":
                return Receive(f[1], ChatFlag.Command, f[2]) == null ? "-2" : "0";

            case "HeartbeatMechanism":
                entry = ByECharacterId(f[0]);
                if (SessionCode(entry) == "0") { entry.Status.EuTime = DateTime.Now; }
                return SessionCode(entry);

            case "RefreshSessionOfChatDLL":
                return RefreshSession(ByECharacterId(f[1]), int.Parse(f[4]), int.Parse(f[5]));

            case "ConfirmChatDLLRecivedMsg":
                entry = ByECharacterId(f[0]);
                if (entry == null) { return "-2"; }
                entry.MsgConfirmed = Math.Max(entry.MsgConfirmed, int.Parse(f[1]));
                return "0";

            case "ConfirmChatDLLRecivedCommand":
                entry = ByECharacterId(f[0]);
                if (entry == null) { return "-2"; }
                entry.CmdConfirmed = Math.Max(entry.CmdConfirmed, int.Parse(f[1]));
                return "0";

            case "StopChatSession":
                return Finish(Talking(f[0]));

            case "GetRTSDownloadUrl":
                return Talking(f[1]) == null ? "-2" : serverURL + "Rts/";

            case "GetRtsClientPackageOfChatDLL":
                return Talking(f[2]) == null ? "-2" : "RtsClient_" + f[2] + ".exe";

            case "GetOffLineDownloadOfUploadUrl":
                return serverURL + "OffLine/";

            case "GetSupporterInfoOfChatDLL":
                Supporter supporter = data.Supporters.Find(s => s.Id == f[0]);
                return supporter == null ? "" : JsonConvert.SerializeObject(supporter);

            case "GetAuotTipContent":
                Group tipGroup = FindGroup(f[1]);
                return tipGroup == null ? "" : tipGroup.TipContent;

            case "GetAuotCloseContent":
                Group closeGroup = FindGroup(f[1]);
                return closeGroup == null ? "" : closeGroup.CloseContent;
        }
        return null;
    }

    /// <summary>
    /// The supporter's side, plain GET and plain text: Agent/Say?ech=&amp;msg=,
    /// Agent/Command?ech=&amp;cmd= and Agent/Finish?ech= answer "0" or "-2"; Agent/Inbox?ech= the
    /// JSON list of what the customer sent.
    /// </summary>
    static string Agent(string path, NameValueCollection query)
    {
        Entry entry = ByECharacterId(query["ech"]);
        if (path == "Agent/Inbox")
        {
            return entry == null ? "-2" : JsonConvert.SerializeObject(entry.Inbox);
        }
        if (SessionCode(entry) != "0") { return "-2"; }
        switch (path)
        {
            case "Agent/Say":
                ChatRecord record = NewRecord(entry, entry.Queue.SpID, entry.Session.EuId, ChatFlag.Text, query["msg"]);
                record.CrId = entry.Said.Count + 1;
                entry.Said.Add(record);
                return "0";
            case "Agent/Command":
                entry.Commands.Add(query["cmd"]);
                return "0";
            case "Agent/Finish":
                return Finish(entry);
        }
        return null;
    }

    /// <summary>
    /// The user of that name, created with the next free id on first sight; "" for an unknown
    /// service.
    /// </summary>
    static string GetEndUser(string serviceID, string userName)
    {
        Service service = data.Services.Find(s => s.ServiceID == serviceID);
        if (service == null) { return ""; }
        EndUser user;
        if (!users.TryGetValue(serviceID + "|" + userName, out user))
        {
            user = new EndUser();
            user.Id = (users.Count + 1).ToString();
            user.Name = userName;
            user.StaffId = service.StaffId;
            users.Add(serviceID + "|" + userName, user);
        }
        return JsonConvert.SerializeObject(user);
    }

    /// <summary>
    /// A new waiting entry at the end of the group's queue, assigned at once if a place is free.
    /// </summary>
    /// <returns>the QueueID, or "-2" for an unknown user or group</returns>
    static string JoinQueue(string euID, string groupID, string question)
    {
        EndUser user = users.Values.FirstOrDefault(u => u.Id == euID);
        if (user == null || FindGroup(groupID) == null) { return "-2"; }

        Entry entry = new Entry();
        entry.Queue.QueueID = (entries.Count + 1).ToString();
        entry.Queue.GroupID = groupID;
        entry.Queue.State = QueueState.NewAdded;
        entry.Session.QueueId = entry.Queue.QueueID;
        entry.Session.GroupId = int.Parse(groupID);
        entry.Session.EuId = user.Id;
        entry.Session.EuName = user.Name;
        entry.Session.RequestProblemDes = question;
        entry.Status.StaffId = user.StaffId;
        entry.Status.EuId = user.Id;
        entries.Add(entry);
        Assign();
        return entry.Queue.QueueID;
    }

    /// <summary>
    /// code|sessionJson|statusJson|DES(recordsJson)|commands|msgNum|cmdNum: the supporter's
    /// messages not yet confirmed and its commands numbered above commandID, each field empty
    /// when there are none. Only code is set for a session that ended ("1") or is unknown ("-2").
    /// </summary>
    static string RefreshSession(Entry entry, int commandID, int requestCommandNum)
    {
        string code = SessionCode(entry);
        if (code != "0") { return code + "||||||"; }

        entry.Session.RN = requestCommandNum;
        List<ChatRecord> records = entry.Said.Where(r => r.CrId > entry.MsgConfirmed).ToList();
        commandID = Math.Max(commandID, entry.CmdConfirmed);
        List<string> commands = entry.Commands.Skip(commandID).ToList();
        return string.Join("|", code,
            Piped(JsonConvert.SerializeObject(entry.Session)),
            Piped(JsonConvert.SerializeObject(entry.Status)),
            records.Count == 0 ? "" : DESEncrypt.Encrypt(JsonConvert.SerializeObject(records)),
            string.Join(",", commands),
            records.Count == 0 ? "" : records.Last().CrId.ToString(),
            commands.Count == 0 ? "" : (commandID + commands.Count).ToString());
    }

    /// <summary>
    /// JSON that stands as one field of a '|'-joined reply: '|' only occurs inside its strings,
    /// where \u007c stands for it.
    /// </summary>
    static string Piped(string json)
    {
        return json.Replace("|", "\\u007c");
    }

    /// <summary>
    /// Keeps a record from the customer for the supporter of an open session.
    /// </summary>
    /// <returns>the record, or null when the session is not open</returns>
    static ChatRecord Receive(string eCharacterId, ChatFlag flag, string message)
    {
        Entry entry = Talking(eCharacterId);
        if (entry == null) { return null; }
        ChatRecord record = NewRecord(entry, entry.Session.EuId, entry.Queue.SpID, flag, message);
        entry.Inbox.Add(record);
        return record;
    }

    static ChatRecord NewRecord(Entry entry, string senderId, string receiver, ChatFlag flag, string message)
    {
        ChatRecord record = new ChatRecord();
        record.ECharacterId = entry.Queue.ECharacterId;
        record.SenderId = senderId;
        record.Receiver = receiver;
        record.Flag = flag;
        record.Message = message;
        record.CrtTime = DateTime.Now;
        return record;
    }

    /// <summary>
    /// Ends an open session: its supporter's place goes to the next waiting entry.
    /// </summary>
    static string Finish(Entry entry)
    {
        if (entry == null) { return "-2"; }
        entry.Queue.State = QueueState.Leave;
        Assign();
        return "0";
    }

    /// <summary>
    /// Hands each waiting entry, oldest first, to a supporter of its group with a free place; the
    /// accepted entry gets a new ECharacterId.
    /// </summary>
    static void Assign()
    {
        foreach (Entry entry in entries.Where(e => e.Queue.State == QueueState.NewAdded))
        {
            Supporter supporter = data.Supporters.Find(s => s.GroupId.ToString() == entry.Queue.GroupID
                && entries.Count(e => e.Queue.SpID == s.Id && (e.Queue.State == QueueState.Accepted || e.Queue.State == QueueState.Talking)) < s.ServiceNumber);
            if (supporter == null) { continue; }
            entry.Queue.State = QueueState.Accepted;
            entry.Queue.SpID = supporter.Id;
            entry.Queue.ECharacterId = "E" + (++lastECharacterId);
            entry.Session.SpId = supporter.Id;
            entry.Session.ECharacterId = entry.Queue.ECharacterId;
            entry.Status.SpId = supporter.Id;
            entry.Status.ECharacterId = entry.Queue.ECharacterId;
        }
    }

    /// <summary>
    /// "0" for an open session, "1" for one that ended, "-2" for none.
    /// </summary>
    static string SessionCode(Entry entry)
    {
        if (entry != null && entry.Queue.State == QueueState.Talking) { return "0"; }
        return entry != null && entry.Queue.State == QueueState.Leave ? "1" : "-2";
    }

    static Entry ByQueue(string queueID)
    {
        return entries.Find(e => e.Queue.QueueID == queueID);
    }

    static Entry ByECharacterId(string eCharacterId)
    {
        return eCharacterId == null ? null : entries.Find(e => e.Queue.ECharacterId == eCharacterId);
    }

    static Entry Talking(string eCharacterId)
    {
        Entry entry = ByECharacterId(eCharacterId);
        return SessionCode(entry) == "0" ? entry : null;
    }

    static Group FindGroup(string groupID)
    {
        return data.Groups.Find(g => g.GroupId.ToString() == groupID);
    }
}
