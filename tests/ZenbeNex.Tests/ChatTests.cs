/*
 * Integration tests start one chat server process for the "chat server" collection on a loopback
 * port. They point ZenbeNex at it through Module1's static URL and ID, call its methods with ANSI
 * strings in unmanaged memory, and read each reply back as a string. The supporter's side runs
 * over HTTP GETs to Agent/ endpoints, whose JSON answers show what the customer side sent.
 * ChatJobTests checks each method's reply codes. ChatRuleTests checks queue order, one-time
 * handout of messages and commands, and "-1" for unknown ids or an absent server.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using Newtonsoft.Json.Linq;
using Xunit;

/// <summary>
/// Starts the chat server replacement on a free loopback port for the tests of its collection.
/// Its group 1 has a supporter with many places, group 2 one with a single place.
/// </summary>
public class ChatServerFixture : IDisposable
{
    /// <summary>
    /// Ends with "/", so endpoint paths such as "Agent/" or "OffLine/" are appended directly.
    /// </summary>
    public readonly string URL;
    private readonly Process server;

    public ChatServerFixture()
    {
        URL = "http://127.0.0.1:" + FreePort() + "/";
        // The port is the server's only argument, and the working directory is the test output
        // folder, so ChatServer.dll is looked up beside the test assembly.
        ProcessStartInfo start = new ProcessStartInfo("dotnet", "ChatServer.dll " + new Uri(URL).Port);
        start.WorkingDirectory = AppContext.BaseDirectory;
        start.RedirectStandardOutput = true;
        server = Process.Start(start);
        // Reading the first output line blocks until the server prints it, so no test sends a
        // request before the server is listening; this needs the redirect set above.
        server.StandardOutput.ReadLine(); // "... listening on ..."
    }

    public static int FreePort()
    {
        // Port 0 lets the operating system choose a free port, which is read back and released so
        // another process can bind it.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose()
    {
        // Killing the server when the collection ends frees the port, since the server is never
        // told to stop in any other way.
        server.Kill();
        server.Dispose();
    }
}

/// <summary>
/// The name must match the [Collection("chat server")] attributes, so both test classes share one
/// fixture and one server.
/// </summary>
[CollectionDefinition("chat server")]
public class ChatServerCollection : ICollectionFixture<ChatServerFixture>
{
}

/// <summary>
/// Calls ZenbeNex as a native host does, with ANSI strings, against the chat server
/// replacement; the supporter's side is played through its Agent/ endpoints.
/// </summary>
public abstract unsafe class ChatTestBase
{
    /// <summary>
    /// Static, so user names stay unique across every test instance in the process, and entries of
    /// different tests never share a user.
    /// </summary>
    private static int lastUser;
    private static readonly HttpClient http = new HttpClient();
    protected readonly string URL;
    protected ZenbeNex zenbeNex;

    protected ChatTestBase(ChatServerFixture server)
    {
        URL = server.URL;
        zenbeNex = Connect(URL);
    }

    protected static ZenbeNex Connect(string url)
    {
        // Sets Module1's fields before each ZenbeNex is built; ServerNotThere_GivesMinusOne relies
        // on this to aim a second instance at a port with no server.
        Module1.c_800URL = url.ToCharArray();
        Module1.c_800ID = "800".ToCharArray();
        return new ZenbeNex();
    }

    protected static sbyte* Ansi(string text)
    {
        return (sbyte*)Marshal.StringToHGlobalAnsi(text);
    }

    /// <summary>
    /// The reply as a string; the host frees it.
    /// </summary>
    protected static string Reply(sbyte* reply)
    {
        // Copies the bytes up to the terminating zero before freeing, so the reply must have been
        // allocated with the HGlobal allocator.
        string text = new string(reply);
        Marshal.FreeHGlobal((IntPtr)reply);
        return text;
    }

    protected static string NewUser()
    {
        // The increment comes first, so the first call gives "customer1".
        return "customer" + (++lastUser);
    }

    protected string StartService(string user, string groupID)
    {
        // On success the reply is the queue ID in digits, otherwise a code such as "-2".
        return Reply(zenbeNex.StartService(Ansi(user), Ansi(groupID), Ansi("My printer does not print")));
    }

    protected string QueueInfo(string user, string queueID)
    {
        return Reply(zenbeNex.GetUpQueueInfo(Ansi(user), Ansi(queueID)));
    }

    protected string StartOnline(string user, string queueID)
    {
        return Reply(zenbeNex.StartOnlineService(Ansi(user), Ansi(queueID)));
    }

    /// <summary>
    /// A new customer of group 1 in an open session: its user name and ECharacterId.
    /// </summary>
    protected (string, string) OpenChat()
    {
        string user = NewUser();
        // In group 1 the supporter has many places, so the new entry is accepted at once and
        // StartOnline returns its ECharacterId rather than a status code.
        return (user, StartOnline(user, StartService(user, "1")));
    }

    protected string Agent(string call)
    {
        // Blocks on the task; callers escape any query values themselves.
        return http.GetStringAsync(URL + "Agent/" + call).Result;
    }
}

/// <summary>
/// One test for each method of ZenbeNex.
/// </summary>
[Collection("chat server")]
public unsafe class ChatJobTests : ChatTestBase
{
    public ChatJobTests(ChatServerFixture server) : base(server)
    {
    }

    [Fact]
    public void StartService_JoinsTheGroupsQueue()
    {
        Assert.Matches("^[0-9]+$", StartService(NewUser(), "1"));
        // Group 99 does not exist and gives "-2".
        Assert.Equal("-2", StartService(NewUser(), "99"));
    }

    [Fact]
    public void GetUpQueueInfo_ShowsAnAcceptedEntry()
    {
        string user = NewUser();
        // As these tests read it, a reply is status|position|ECharacterId: 2 means accepted, and
        // the third field is "E" with digits.
        Assert.Matches("^2\\|0\\|E[0-9]+$", QueueInfo(user, StartService(user, "1")));
    }

    [Fact]
    public void GiveUpQueue_LeavesOnce()
    {
        string user = NewUser();
        string queueID = StartService(user, "1");
        Assert.Equal("0", Reply(zenbeNex.GiveUpQueue(Ansi(user), Ansi(queueID))));
        // Status 8 marks the entry as given up, and a second GiveUpQueue on it returns "1".
        Assert.StartsWith("8|0|", QueueInfo(user, queueID));
        Assert.Equal("1", Reply(zenbeNex.GiveUpQueue(Ansi(user), Ansi(queueID))));
    }

    [Fact]
    public void StartOnlineService_OpensTheSessionOfTheEntry()
    {
        string user = NewUser();
        string queueID = StartService(user, "1");
        string eCharacterId = QueueInfo(user, queueID).Split('|')[2];
        Assert.Equal(eCharacterId, StartOnline(user, queueID));
        // Once the session is open, the status becomes 16 and the ECharacterId is unchanged.
        Assert.Equal("16|0|" + eCharacterId, QueueInfo(user, queueID));
    }

    [Fact]
    public void SendTXTMsg_ReachesTheSupportersInbox()
    {
        var (user, ech) = OpenChat();
        // The "|" in the text must reach the inbox unchanged, even though replies elsewhere use
        // "|" as a separator.
        Assert.Equal("0", Reply(zenbeNex.SendTXTMsg(Ansi(user), Ansi(ech), Ansi("Hello | anyone?"), Ansi("2026-12-14 10:00:00"), false)));
        JToken record = JArray.Parse(Agent("Inbox?ech=" + ech)).Single();
        Assert.Equal("Hello | anyone?", (string)record["Message"]);
        // Text messages carry Flag 0; commands sent by SendCommand carry Flag 2.
        Assert.Equal(0, (int)record["Flag"]);
    }

    [Fact]
    public void ReceivedSupporterMsg_HandsOutWhatTheSupporterSaid()
    {
        var (user, ech) = OpenChat();
        // EscapeDataString keeps the spaces and "|" intact in the query string.
        Assert.Equal("0", Agent("Say?ech=" + ech + "&msg=" + Uri.EscapeDataString("Hi | how can I help?")));
        JToken record = JArray.Parse(Reply(zenbeNex.ReceivedSupporterMsg(Ansi(user), Ansi(ech)))).Single();
        Assert.Equal("Hi | how can I help?", (string)record["Message"]);
    }

    [Fact]
    public void GetCommandInfo_HandsOutTheSupportersCommands()
    {
        var (user, ech) = OpenChat();
        Agent("Command?ech=" + ech + "&cmd=R");
        Agent("Command?ech=" + ech + "&cmd=S");
        // Commands come back joined by commas, in the order the supporter issued them.
        Assert.Equal("R,S", Reply(zenbeNex.GetCommandInfo(Ansi(user), Ansi(ech))));
    }

    [Fact]
    public void SendCommand_ReachesTheSupportersInbox()
    {
        var (user, ech) = OpenChat();
        Assert.Equal("0", Reply(zenbeNex.SendCommand(Ansi(user), Ansi(ech), Ansi("X"))));
        JToken record = JArray.Parse(Agent("Inbox?ech=" + ech)).Single();
        Assert.Equal("X", (string)record["Message"]);
        Assert.Equal(2, (int)record["Flag"]);
    }

    [Fact]
    public void RefreshSession_TellsWhenTheSupporterFinished()
    {
        var (user, ech) = OpenChat();
        Assert.Equal("0", Reply(zenbeNex.RefreshSession(Ansi(user), Ansi(ech))));
        Assert.Equal("0", Agent("Finish?ech=" + ech));
        // Only after the supporter finishes does RefreshSession turn from "0" to "1".
        Assert.Equal("1", Reply(zenbeNex.RefreshSession(Ansi(user), Ansi(ech))));
    }

    [Fact]
    public void FinishedService_EndsTheSession()
    {
        var (user, ech) = OpenChat();
        Assert.Equal("0", Reply(zenbeNex.FinishedService(Ansi(user), Ansi(ech))));
        // The customer's own finish also makes RefreshSession report "1", and finishing again
        // gives "-2".
        Assert.Equal("1", Reply(zenbeNex.RefreshSession(Ansi(user), Ansi(ech))));
        Assert.Equal("-2", Reply(zenbeNex.FinishedService(Ansi(user), Ansi(ech))));
    }

    [Fact]
    public void GetSupporterInfo_IsTheSessionsSupporter()
    {
        var (user, ech) = OpenChat();
        JObject supporter = JObject.Parse(Reply(zenbeNex.GetSupporterInfo(Ansi(user), Ansi(ech))));
        // The server's group 1 supporter has the nickname "Alice".
        Assert.Equal("Alice", (string)supporter["Nickname"]);
    }

    [Fact]
    public void GetAutoTipContent_IsTheGroupsTip()
    {
        var (user, ech) = OpenChat();
        Assert.Equal("A supporter will be with you shortly.", Reply(zenbeNex.GetAutoTipContent(Ansi(user), Ansi(ech))));
    }

    [Fact]
    public void GetAutoCloseContent_IsTheGroupsCloseText()
    {
        var (user, ech) = OpenChat();
        Assert.Equal("Thank you for contacting support.", Reply(zenbeNex.GetAutoCloseContent(Ansi(user), Ansi(ech))));
    }

    [Fact]
    public void ScreenCapture_IsRefusedByTheCaptureLibrary()
    {
        var (user, ech) = OpenChat();
        Assert.Equal("2", Reply(zenbeNex.ScreenCapture(Ansi(user), Ansi(ech))));
        // A refused capture puts nothing in the supporter's inbox, so it stays "[]".
        Assert.Equal("[]", Agent("Inbox?ech=" + ech));
    }

    [Fact]
    public void RemoteControl_OpensTheSessionsPackage()
    {
        var (user, ech) = OpenChat();
        // The package address is built from the server URL and the session's ECharacterId.
        Assert.Equal(URL + "Rts/RtsClient_" + ech + ".exe", Reply(zenbeNex.RemoteControl(Ansi(user), Ansi(ech))));
    }

    [Fact]
    public void FileTransfer_OpensTheOffLinePage()
    {
        var (user, ech) = OpenChat();
        Assert.Equal(URL + "OffLine/", Reply(zenbeNex.FileTransfer(Ansi(user), Ansi(ech))));
    }
}

/// <summary>
/// The rules that those methods rest on.
/// </summary>
[Collection("chat server")]
public unsafe class ChatRuleTests : ChatTestBase
{
    public ChatRuleTests(ChatServerFixture server) : base(server)
    {
    }

    [Fact]
    public void OnePlaceSupporter_TakesTheWaitingInTurn()
    {
        string first = NewUser(), second = NewUser(), third = NewUser();
        // Group 2's supporter has one place, so only the first entry is accepted and the others
        // wait.
        string firstQueue = StartService(first, "2"), secondQueue = StartService(second, "2"), thirdQueue = StartService(third, "2");
        Assert.StartsWith("2|0|E", QueueInfo(first, firstQueue));
        Assert.Equal("1|0|", QueueInfo(second, secondQueue));
        // The second field is the place in the waiting line: 0 for the second customer, 1 for the
        // third.
        Assert.Equal("1|1|", QueueInfo(third, thirdQueue));
        // StartOnlineService on a waiting entry returns "1" instead of an ECharacterId.
        Assert.Equal("1", StartOnline(second, secondQueue));

        // The first gives up its place: the second is assigned, the third moves up.
        Assert.Equal("0", Reply(zenbeNex.GiveUpQueue(Ansi(first), Ansi(firstQueue))));
        Assert.StartsWith("2|0|E", QueueInfo(second, secondQueue));
        Assert.Equal("1|0|", QueueInfo(third, thirdQueue));

        // The second finishes its chat: the third is assigned.
        string ech = StartOnline(second, secondQueue);
        // Finishing the session frees the single place, which then goes to the next waiting entry.
        Assert.Equal("0", Reply(zenbeNex.FinishedService(Ansi(second), Ansi(ech))));
        Assert.StartsWith("2|0|E", QueueInfo(third, thirdQueue));
        // Giving up leaves group 2's place free again, since every test in the collection shares
        // the server.
        Assert.Equal("0", Reply(zenbeNex.GiveUpQueue(Ansi(third), Ansi(thirdQueue))));
    }

    [Fact]
    public void MessagesAndCommands_AreHandedOutOnce()
    {
        var (user, ech) = OpenChat();
        Agent("Say?ech=" + ech + "&msg=first");
        Agent("Command?ech=" + ech + "&cmd=R");
        Assert.Equal("R", Reply(zenbeNex.GetCommandInfo(Ansi(user), Ansi(ech))));
        Agent("Say?ech=" + ech + "&msg=second");

        // "first" came with GetCommandInfo's refresh, "second" with this one.
        JArray msgs = JArray.Parse(Reply(zenbeNex.ReceivedSupporterMsg(Ansi(user), Ansi(ech))));
        Assert.Equal(new[] { "first", "second" }, msgs.Select(m => (string)m["Message"]));
        // A second call gets "[]", so each supporter message is handed out only once.
        Assert.Equal("[]", Reply(zenbeNex.ReceivedSupporterMsg(Ansi(user), Ansi(ech))));
        // The "R" command was already taken, so nothing is left and the reply is empty.
        Assert.Equal("", Reply(zenbeNex.GetCommandInfo(Ansi(user), Ansi(ech))));
    }

    [Fact]
    public void UnknownUserQueueOrECharacterId_GivesMinusOne()
    {
        var (user, ech) = OpenChat();
        // No user named "nobody" exists, so the lookup fails with "-1".
        Assert.Equal("-1", Reply(zenbeNex.GetUpQueueInfo(Ansi("nobody"), Ansi("1"))));
        Assert.Equal("-1", Reply(zenbeNex.GiveUpQueue(Ansi(user), Ansi("999999"))));
        Assert.Equal("-1", Reply(zenbeNex.SendTXTMsg(Ansi("nobody"), Ansi(ech), Ansi("hello"), Ansi("2026-12-14 10:00:00"), false)));
        // An ECharacterId no session has also gives "-1", not the "1" of a finished session.
        Assert.Equal("-1", Reply(zenbeNex.RefreshSession(Ansi(user), Ansi("E999999"))));
    }

    [Fact]
    public void ServerNotThere_GivesMinusOne()
    {
        // The port was just released by FreePort, so nothing listens on it and the connection
        // fails.
        ZenbeNex offline = Connect("http://127.0.0.1:" + ChatServerFixture.FreePort() + "/");
        Assert.Equal("-1", Reply(offline.StartService(Ansi(NewUser()), Ansi("1"), Ansi("question"))));
    }
}
