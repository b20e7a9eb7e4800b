/*
 * Logs a message on entering and on leaving a traced section, and maps level names or numbers to
 * the LogLevel enum.
 */
namespace WinTailMulti.Utils
{
    public class Trace
    {
        #region internal fields
        string m_whatWeTrace;
        #endregion

        #region Constructor
        /// <summary>
        /// The constructor is private, so a Trace can only be made from code inside this class. The
        /// entry message is logged at once, and the exit message when Dispose is called.
        /// </summary>
        private Trace(string whatWeTrace)
        {
            m_whatWeTrace = whatWeTrace;
            Logger.Instance.Trace("Entering '" + m_whatWeTrace);
        }
        #endregion

        #region methods
        /// <summary>
        /// as per destructor, but without conflict withgarbage collectors' finalizers
        /// </summary>
        public void Dispose()
        {
            Logger.Instance.Trace("Exitting '" + m_whatWeTrace);
        }
        #endregion
    }

    public struct LogType
    {
        public enum LogLevel { Trace = 0, Debug, Info, Warning, Error }
        public static LogLevel getLogLevel(string logLevel)
        {
            // Names must match exactly, including case; "info" or any unknown name falls back to
            // Error.
            switch (logLevel)
            {
                case "Trace": return LogLevel.Trace;
                case "Debug": return LogLevel.Debug;
                case "Info": return LogLevel.Info;
                case "Warning": return LogLevel.Warning;
                case "Error": return LogLevel.Error;
                default: return LogLevel.Error;
            }
        }
        public static LogLevel getLogLevel(int logLevel)
        {
            // The numbers equal the enum values, Trace = 0 through Error = 4; anything else, such
            // as 7 or -1, gives Error.
            switch (logLevel)
            {
                case 0: return LogLevel.Trace;
                case 1: return LogLevel.Debug;
                case 2: return LogLevel.Info;
                case 3: return LogLevel.Warning;
                case 4: return LogLevel.Error;
                default: return LogLevel.Error;
            }
        }
    }
}
