using log4net;

namespace ZenbeNex
{
    /// <summary>
    /// The library's log4net logger; it writes nothing until the host configures log4net.
    /// </summary>
    class LoggerBase
    {
        public static readonly ILog Logger = LogManager.GetLogger(typeof(LoggerBase));
    }
}
