/*
 * The program's log: every message goes through log4net to the appenders that App.config names
 * (a rolling file in Logs beside the program). Program.Main reads that configuration at start.
 */
using System;
using log4net;

namespace Lornenix
{
    public static class AppLog
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(AppLog));

        public static void Error(Exception ex)
        {
            log.Error(ex.Message, ex);
        }

        public static void Error(string msg)
        {
            log.Error(msg);
        }

        public static void Debug(string msg)
        {
            log.Debug(msg);
        }

        public static void Info(string msg)
        {
            log.Info(msg);
        }
    }
}
