namespace TerminalLink
{
    internal partial class TerminalClient
    {
        /// <summary>
        /// راه ارتباط با دستگاه آذرخش: شبکه یا پورت سریال
        /// </summary>
        public enum ConnectionMode { Tcp, Serial }
    }
}
