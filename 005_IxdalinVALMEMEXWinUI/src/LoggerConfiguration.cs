using System.Collections.Generic;
using System.IO;

using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Repository;
using log4net.Repository.Hierarchy;

namespace Ixdalin.VALMEMEX.Win.UI
{
	/// <summary>
	/// Log4net Configuration. For Details see:
	/// http://logging.apache.org/log4net/release/faq.html#repo2appender
    /// http://logging.apache.org/log4net/release/faq.html#repo2
	/// </summary>
	public static class LoggerConfiguration
	{
		/// <summary>
		/// Set once per Initialize call; while true, every programmatic override below does
		/// nothing, so the config file has the final say.
		/// </summary>
		private static bool m_ConfigReadFromFile;
		/// <summary>
		/// Each entry is a logger name prefix: setting a level on "Ixdalin.VALMEMEX" also applies to
		/// child loggers below it that have no level of their own.
		/// </summary>
		private static List<string> m_ConfigurableApplicationLoggers;
		private static List<string> m_ConfigurableDatabaseLoggers;

		static LoggerConfiguration()
		{
			//Names of all loggers which will be activated/deactivated
			//All loggers with a namespace beginning with one of the following names
			m_ConfigurableApplicationLoggers = new List<string>();
			m_ConfigurableDatabaseLoggers = new List<string>();
			m_ConfigurableApplicationLoggers.Add("Ixdalin.VALMEMEX");
			m_ConfigurableApplicationLoggers.Add("Ixdalin.MAP");
			// Database loggers get their own level so SQL tracing can be switched on without
			// application debug, and the other way round.
			m_ConfigurableDatabaseLoggers.Add("NHibernate");
		}
				
		/// <summary>
		/// Returns true, if a configuration file with the predefined name is found
		/// </summary>
		public static bool ConfigReadFromFile
		{
			get { return m_ConfigReadFromFile; }
		}

		/// <summary>
		/// Preset file name for the log4net config file
		/// </summary>
		public static string LoggingConfigurationFileName
		{
			get { return "log4net.cfg.xml"; }
		}

		/// <summary>
        /// Configures Log4net. Must only be called once.
		/// </summary>
		/// <param name="loggingFolder"></param>
		/// <param name="enableApplicationDebug">Set to true, if application debug is enabled.</param>
		/// <param name="enableDatabaseDebug">Set to true, if database debug is enabled.</param>
		public static void Initialize(string loggingFolder, bool enableApplicationDebug, bool enableDatabaseDebug)
		{
			//Make sure repository is empty
			Shutdown();

			//Look for the log4net config file with the preset name in the logging folder
			string fileToLoad = Path.Combine(loggingFolder, LoggingConfigurationFileName);
			FileInfo config = new FileInfo(fileToLoad);

			// Must be set before ChangePathForFileAppenders and EnableDebugging run, because both
			// check this flag to decide whether to override anything.
			m_ConfigReadFromFile = config.Exists;

			//If present, use the specification from it
			if (ConfigReadFromFile)
			{
				//Configures Log4net according to specification in the config file
				XmlConfigurator.ConfigureAndWatch(config);
			}
			else
			{
				//Programmatic configuration
				XmlConfigurator.Configure();
			}

			//Change paths for file appenders
			ChangePathForFileAppenders(loggingFolder);

			//Enable/disable logging according to settings
			EnableDebugging(enableApplicationDebug, enableDatabaseDebug);
		}
		
		/// <summary>
		/// Stops Log4net and empties the repository.
		/// </summary>
		public static void Shutdown()
		{
			//Makes sure that all events are written to file,
			//Deletes all Logger instances created since the application started up to this moment.
			ILoggerRepository repository = LogManager.GetRepository();
			// Guarded so that calling Initialize, which shuts down first, is harmless when no
			// repository is available.
			if (repository != null)
			{
				repository.Shutdown();
			}
		}
        
		/// <summary>
		/// Change paths for file appenders
		/// </summary>
		/// <param name="loggingFolder"></param>
		public static void ChangePathForFileAppenders(string loggingFolder)
        {
			//Only make the change, if the config file was not found
            if (!ConfigReadFromFile && !string.IsNullOrEmpty(loggingFolder))
            {
                // set programatically the appender file path
                ILoggerRepository repository = LogManager.GetRepository();
                foreach (IAppender appender in repository.GetAppenders())
                {
                    FileAppender fileAppender = appender as FileAppender;
                    if (fileAppender != null)
                    {
                        // Only the file name is kept, so "logs\\app.log" with folder "D:\\L"
                        // becomes "D:\\L\\app.log"; any directory from the configuration is
                        // dropped.
                        string file = Path.GetFileName(fileAppender.File);
                        fileAppender.File = Path.Combine(loggingFolder, file);
                        // A changed File has no effect on an open appender until ActivateOptions
                        // reopens it at the new path.
                        fileAppender.ActivateOptions();
                    }
                }
            }
        }

		/// <summary>
		/// Overrides the maximum file size of a rolling file appender with the given name
		/// </summary>
		/// <param name="appenderName"></param>
		/// <param name="maxFileSize"></param>
		public static void ChangeSizeForRollingFileAppender(string appenderName, string maxFileSize)
        {
			//Only make the change, if the config file was not found
            if (!ConfigReadFromFile)
            {
                // set programatically max file size
                ILoggerRepository repository = LogManager.GetRepository();
                // Only the first rolling appender with a matching name is changed; if none
                // matches, nothing happens.
                foreach (IAppender appender in repository.GetAppenders())
                {
                    RollingFileAppender rollingFileAppender = appender as RollingFileAppender;
                    if (rollingFileAppender != null && rollingFileAppender.Name == appenderName)
                    {
                        rollingFileAppender.MaximumFileSize = maxFileSize;
                        // MaximumFileSize is parsed only when options are activated.
                        rollingFileAppender.ActivateOptions();
                        return;
                    }
                }
            }
        }

		/// <summary>
		/// Enables or disables logging on application and database in the specified loggers.
		/// </summary>
		/// <param name="onApplication"></param>
		/// <param name="onDatabase"></param>
		public static void EnableDebugging(bool onApplication, bool onDatabase)
		{
			//Only make the changes, if the config file was not found
			if (!ConfigReadFromFile)
			{
				//Enabled or disabled level in loggers
				string loggerLevel = (onApplication ? "ALL" : "ERROR");
				// ERROR instead of OFF keeps errors logged even while debugging is disabled.
				string dbloggerLevel = (onDatabase ? "ALL" : "ERROR");

				#region Application

				//Modify the logger hierarchy
				foreach (string loggerName in m_ConfigurableApplicationLoggers)
				{
					//Enable/Disable levels
					SetLevel(loggerName, loggerLevel);
				}

				//Database logging only used to help debugging or analysis
				foreach (string loggerName in m_ConfigurableDatabaseLoggers)
				{
					//Enable/Disable levels
					SetLevel(loggerName, dbloggerLevel);
				}

				//Change max size of log file, larger if any debugging is enabled
				string rollSize = (onApplication || onDatabase) ? 
					"500MB" : "100MB";
				// This only takes effect if a rolling file appender named "ApplicationLog" is
				// configured.
				ChangeSizeForRollingFileAppender("ApplicationLog", rollSize);

				#endregion

			}
		}

		/// <summary>
		/// Sets logger level
		/// </summary>
		/// <param name="loggerName"></param>
		/// <param name="levelName"></param>
		public static void SetLevel(string loggerName, string levelName)
		{
			ILog log = LogManager.GetLogger(loggerName);
			Logger l = (Logger)log.Logger;
			// LevelMap lookup by name; levelName must be a level registered in the hierarchy, such
			// as "ALL" or "ERROR".
			l.Level = l.Hierarchy.LevelMap[levelName];
		}
	}
}
