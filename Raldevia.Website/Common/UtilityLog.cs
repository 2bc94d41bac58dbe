/*
 * Writes timestamped log entries to daily text files in a Logs folder beneath Global.publishPath.
 * LogErrorInfo and LogCustomInfo format an entry with the project name and the current time.
 * WriteFile appends that entry to <ProjectName>_yyyyMMdd.txt, creating the folder and file as
 * needed. If that write fails, the failure itself goes through WriteLogFile into a separate
 * <ProjectName>_LogFile_yyyyMMdd.txt, and WriteLogFile swallows its own errors. CurrentLogFile is
 * instance state that each write overwrites.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Raldevia.Website.Common
{
    internal class UtilityLog
    {
        internal static Int32 SMTP_Port;
        internal static Boolean SMTP_EnableSSL;
        internal static Boolean SMTP_Enabled;
        internal static String SMTP_Host;
        private String CurrentLogFile { get; set; }
        private String ErrorString { get; set; }
        internal String LogFilePath { get; set; }
        internal Boolean IsExecutionStart { get; set; }
        internal String ProjectName { get; set; }
        internal String LogMailFrom { get; set; }
        internal String LogMailTo { get; set; }
        internal String LogMailPassword { get; set; }
        internal String LogCCMailId { get; set; }

        /// <summary>
        /// ProjectName, which names the log files, is the given name or, when that is null or
        /// empty, the simple name of the calling assembly.
        /// </summary>
        internal UtilityLog(String LogFileName = null)
        {
            try
            {
                this.IsExecutionStart = true;
                this.ProjectName = (String.IsNullOrEmpty(LogFileName)) ? Assembly.GetCallingAssembly().GetName().Name : LogFileName;
            }
            catch (Exception ex)
            {
                this.WriteFile("RaldeviaUtilityLog Error:\n Message:- " + ex.Message + "\n StackTrace:-" + ex.StackTrace.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Unlike LogErrorInfo, a failure here is recorded in the fallback file and then rethrown
        /// to the caller.
        /// </summary>
        internal string LogCustomInfo(String CustomMessage)
        {
            try
            {
                string strCustomMessage = "\nLog: " + ProjectName + "-" + DateTime.Now.ToString("G") + "\n" + CustomMessage;
                return WriteFile(strCustomMessage);
            }
            catch (Exception ex)
            {
                WriteLogFile("RaldeviaUtilityLog Error:\nMessage: " + ex.Message + "\nStackTrace: " + ex.StackTrace.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Returns WriteFile's result, which pages put straight into an error label: the fixed text
        /// "Something went wrong!" after a successful write, or an empty string if formatting or
        /// writing failed. A null Ex throws inside the try and is recorded in the fallback file.
        /// </summary>
        internal string LogErrorInfo(Exception Ex, String CustomMessage)
        {
            try
            {
                var ErrorString = "\nLog: " + ProjectName + "-" + DateTime.Now.ToString("G") + "\nCustomMessage: " + CustomMessage +
                        "\nErrorMessage: " + Ex.Message + "\nStackTrace: " + Ex.StackTrace + "\nInnerException: " + Ex.InnerException;
                return WriteFile(ErrorString);
            }
            catch (Exception ex)
            {
                WriteLogFile("RaldeviaUtilityLog Error:\nMessage: " + ex.Message + "\nStackTrace: " + ex.StackTrace.ToString());
                return "";
            }
        }

        /// <summary>
        /// Opens the file in Append mode on each call, so all entries for one day accumulate in the
        /// same file. The date comes from DateTime.Today, so a new file starts at local midnight.
        /// </summary>
        private string WriteFile(String Message)
        {
            try
            {
                var LogDirectory = @Global.publishPath + "\\Logs";
                if (!Directory.Exists(LogDirectory))
                {
                    Directory.CreateDirectory(LogDirectory);
                }
                CurrentLogFile = LogDirectory + @"\" + ProjectName + "_" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                if (!File.Exists(CurrentLogFile))
                {
                    File.Create(CurrentLogFile).Close();
                }
                using (var fs = new FileStream(CurrentLogFile, FileMode.Append, FileAccess.Write))
                using (var sw = new StreamWriter(fs))
                {
                    sw.WriteLine(Message);
                    sw.Flush();
                    sw.Close();
                    fs.Close();
                }
                return "Something went wrong!";
            }
            catch (Exception ex)
            {
                WriteLogFile("RaldeviaUtilityLog Error:\nMessage: " + ex.Message + "\nStackTrace: " + ex.StackTrace.ToString());
                return "";
            }
        }

        private void SendLogMail(Boolean ExecutionStatus)
        {
        }

        /// <summary>
        /// Uses the same layout as WriteFile but a distinct file name. Any exception is dropped and
        /// an empty string is returned.
        /// </summary>
        private string WriteLogFile(String Message)
        {
            try
            {
                var LogDirectory = @Global.publishPath + "\\Logs";
                if (!Directory.Exists(LogDirectory))
                {
                    Directory.CreateDirectory(LogDirectory);
                }
                CurrentLogFile = LogDirectory + @"\" + ProjectName + "_LogFile_" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                if (!File.Exists(CurrentLogFile))
                {
                    File.Create(CurrentLogFile).Close();
                }
                using (var fs = new FileStream(CurrentLogFile, FileMode.Append, FileAccess.Write))
                using (var sw = new StreamWriter(fs))
                {
                    sw.WriteLine(Message);
                    sw.Flush();
                    sw.Close();
                    fs.Close();
                }
                return "Something went wrong!";
            }
            catch
            {
                return "";
            }
        }
    }
}
