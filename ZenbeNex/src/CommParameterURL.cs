/*
 * Builds the web service's endpoint URLs from one shared base. The properties recompute on each
 * read, so the value that ChatLibrary's constructor puts in ServerURL reaches every later call.
 * Read before that, they give a bare endpoint name with no host.
 */
namespace ZenbeNex
{
    /// <summary>
    /// 网络接口地址: each XxxURL is ServerURL followed by the endpoint Xxx. Those that
    /// WebServiceFunction formats with {0} are GET and carry the encrypted parameters as para; the
    /// others are POSTed with the form EncryptPara=..., or, for GetOffLineDownloadOfUploadUrl, are
    /// a plain GET.
    /// </summary>
    class CommParameterURL
    {
        /// <summary>
        /// The web service's URL, ending with "/"; ChatLibrary's constructor sets it.
        /// </summary>
        public static string ServerURL = "";

        /// <summary>
        /// The base is joined with no separator, so its trailing "/" matters: a base ending "svc/"
        /// gives "svc/GetStaffIDByServiceId?para={0}", but "svc" would give
        /// "svcGetStaffIDByServiceId". The {0} value goes into the query unescaped, and the
        /// upper-case hex from DESEncrypt needs no escaping.
        /// </summary>
        public static string GetStaffIDByServiceIdURL { get { return ServerURL + "GetStaffIDByServiceId?para={0}"; } }
        public static string GetEndUserURL { get { return ServerURL + "GetEndUser?para={0}"; } }
        public static string RefreshQueueInfoURL { get { return ServerURL + "RefreshQueueInfo?para={0}"; } }
        public static string GetQueueInfoByQueueIDURL { get { return ServerURL + "GetQueueInfoByQueueID?para={0}"; } }
        public static string GetChatSessionURL { get { return ServerURL + "GetChatSession?para={0}"; } }
        public static string RefreshSessionOfChatDLLURL { get { return ServerURL + "RefreshSessionOfChatDLL?para={0}"; } }
        public static string HeartbeatMechanismURL { get { return ServerURL + "HeartbeatMechanism?para={0}"; } }
        public static string GetRTSDownloadUrlURL { get { return ServerURL + "GetRTSDownloadUrl?para={0}"; } }
        public static string GetRtsClientPackageOfChatDLLURL { get { return ServerURL + "GetRtsClientPackageOfChatDLL?para={0}"; } }
        public static string GetSupporterInfoOfChatDLLURL { get { return ServerURL + "GetSupporterInfoOfChatDLL?para={0}"; } }
        /// <summary>
        /// The endpoint text must match the server's path letter for letter. The chat server in
        /// stubs answers an unknown path with 404, which ClassHttpPost turns into -1.
        /// </summary>
        public static string GetAuotTipContentURL { get { return ServerURL + "GetAuotTipContent?para={0}"; } }
        public static string GetAuotCloseContentURL { get { return ServerURL + "GetAuotCloseContent?para={0}"; } }

        /// <summary>
        /// These carry no query; their parameters travel in the POSTed body, so the path alone
        /// names the endpoint.
        /// </summary>
        public static string JoinQueueURL { get { return ServerURL + "JoinQueue"; } }
        public static string GiveUpQueueURL { get { return ServerURL + "GiveUpQueue"; } }
        public static string QueueTimeOutURL { get { return ServerURL + "QueueTimeOut"; } }
        public static string StartOnlineServiceURL { get { return ServerURL + "StartOnlineService"; } }
        public static string StartChatOfChatDLLURL { get { return ServerURL + "StartChatOfChatDLL"; } }
        public static string SendTXTMsgURL { get { return ServerURL + "SendTXTMsg"; } }
        public static string SendImageMsgURL { get { return ServerURL + "SendImageMsg"; } }
        public static string ConfirmChatDLLRecivedMsgURL { get { return ServerURL + "ConfirmChatDLLRecivedMsg"; } }
        public static string ConfirmChatDLLRecivedCommandURL { get { return ServerURL + "ConfirmChatDLLRecivedCommand"; } }
        public static string StopChatSessionURL { get { return ServerURL + "StopChatSession"; } }
        public static string SendCommandFromChatDLLURL { get { return ServerURL + "SendCommandFromChatDLL"; } }
        public static string OnTransferFromChatDLLURL { get { return ServerURL + "OnTransferFromChatDLL"; } }
        public static string OnTransferOfGroupFromChatDLLURL { get { return ServerURL + "OnTransferOfGroupFromChatDLL"; } }
        public static string ClearTransferOfGroupCacheFromChatDLLURL { get { return ServerURL + "ClearTransferOfGroupCacheFromChatDLL"; } }
        /// <summary>
        /// Takes no parameters, so the request carries neither para nor a form, and the server sees
        /// no fields.
        /// </summary>
        public static string GetOffLineDownloadOfUploadUrlURL { get { return ServerURL + "GetOffLineDownloadOfUploadUrl"; } }
    }
}
