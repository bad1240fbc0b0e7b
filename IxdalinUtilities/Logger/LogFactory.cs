using System;
using log4net;

namespace Ixdalin.Utilities.Logger
{
    /// <summary>
    /// Hands out the log4net loggers the program writes to (configured by the program at start).
    /// </summary>
    public class LogFactory
    {
        private static readonly LogFactory s_Instance = new LogFactory();

        /// <summary>
        /// Gets the single factory.
        /// </summary>
        public static LogFactory Instance
        {
            get { return s_Instance; }
        }

        /// <summary>
        /// Gets the logger named after a type.
        /// </summary>
        public ILog GetLogger(Type type)
        {
            return LogManager.GetLogger(type);
        }
    }
}
