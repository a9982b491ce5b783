using System;
using System.IO;
using sw_fa_prod_selector_online.Model.Enumable;

namespace sw_fa_prod_selector_online.Common.Extend
{
    /// <summary>
    /// Appends log lines to Log/yyyy-MM-dd.log under the program path.
    /// </summary>
    public static class LogHelper
    {
        private static readonly object locker = new object();

        public static void WriteLog(string name, string msg, Exception ex = null, LogType type = LogType.Error)
        {
            try
            {
                string dir = Path.Combine(new ProgramPathHelper().GetProgramPath(), "Log");
                Directory.CreateDirectory(dir);
                string line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{type}] {name}: {msg}{(ex == null ? "" : Environment.NewLine + ex)}{Environment.NewLine}";
                lock (locker)
                {
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), line);
                }
            }
            catch (Exception)
            {
                // A log that cannot be written must not break the caller.
            }
        }
    }
}
