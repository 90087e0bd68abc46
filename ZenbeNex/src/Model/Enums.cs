namespace ZenbeNex.Model
{
    /// <summary>
    /// 队列状态; the numbers are the codes the server sends, as WebServiceFunction.GetQueueInfoByQueueID reads them
    /// </summary>
    enum QueueState
    {
        Unknown = -1,
        Assigning = 0,
        NewAdded = 1,
        Accepted = 2,
        KickedOff = 4,
        Leave = 8,
        Talking = 16
    }

    /// <summary>
    /// 会话状态 of either side of a session; the server names no member that the library reads
    /// </summary>
    enum ChatSessionState
    {
    }

    /// <summary>
    /// VIP用户的当前状态 0为正常状态 1为临时VIP状态 2为招唤状态 3同意开启临时VIP状态
    /// </summary>
    enum EnduserState
    {
        Normal = 0,
        TemporaryVip = 1,
        Summoned = 2,
        TemporaryVipAgreed = 3
    }

    /// <summary>
    /// 对话的类型: what a customer's record to the supporter carries
    /// </summary>
    enum ChatFlag
    {
        Text = 0,
        Image = 1,
        Command = 2
    }

    /// <summary>
    /// 消息的方向类型; the library reads no member
    /// </summary>
    enum ChatDirection
    {
    }

    /// <summary>
    /// 座席的服务状态; the library reads no member
    /// </summary>
    enum SpStatusType
    {
    }

    /// <summary>
    /// 服务器端的状态; the library reads no member
    /// </summary>
    enum WebStatusType
    {
    }

    /// <summary>
    /// 终端的服务状态; the library reads no member
    /// </summary>
    enum EuStatusType
    {
    }

    /// <summary>
    /// 客服会话状态（自动回复,人工回复）; a new Supporter starts as Expired, which is not the zero value
    /// </summary>
    enum SupporterState
    {
        AutoReply = 0,
        ManualReply = 1,
        Expired = 2
    }
}
