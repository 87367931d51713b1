using log4net;
using log4net.Config;
using System;
using System.Diagnostics;

namespace Ralrolio.Evolution.Interoperability
{
    /// <summary>
    /// Static facade over log4net. Info and Error entries are also mailed to Program.ToEmail when
    /// that setting is non-empty; Verbose and Warning entries go only to the log.
    /// </summary>
    public static class Logger
    {
        private static readonly log4net.ILog mLog;
        private const string MessageFormat = "{0} | {1}";
        private const int MaxCategoryNameLength = 25;

        static Logger()
        {
            mLog = LogManager.GetLogger(typeof(Logger));
            XmlConfigurator.Configure();
        }

        public static void PublishException(Exception exception)
        {
            if (mLog != null)
                mLog.Error("Exception", exception);
        }

        public static void WriteVerbose(string category, string message)
        {
            if (mLog != null)
                mLog.Debug(FormatMessage(category, message));
        }

        public static void WriteInfo(string category, string message)
        {
            if (mLog != null)
            {
                mLog.Info(FormatMessage(category, message));
                try
                {
                    // Mail goes out only when ToEmail is set, and any mail failure is swallowed so
                    // it never reaches the caller.
                    if (!string.IsNullOrEmpty(Program.ToEmail))
                    {
                        Core.Presentation.Helpers.MailHelper.SendMailErrorInfo(FormatMessage(category, message), "INFO", Program.User, Program.ToEmail);
                    }
                }
                catch (Exception)
                {
                    //Ignore
                }
            }
                
        }

        public static void WriteWarning(string category, string message)
        {
            if (mLog != null)
                mLog.Warn(FormatMessage(category, message));
        }

        public static void TraceError(string category, string message)
        {
            if (mLog != null)
            {
                mLog.Error(FormatMessage(category, message));
                try
                {
                    // Same rule as WriteInfo: an error raised because ToEmail is missing is
                    // written to the log here but never mailed.
                    if (!string.IsNullOrEmpty(Program.ToEmail))
                    {
                        Core.Presentation.Helpers.MailHelper.SendMailErrorInfo(FormatMessage(category, message), "ERROR", Program.User, Program.ToEmail);
                    }
                }
                catch (Exception)
                {
                    //Ignore
                }
            }
        }

        public static void Write(TraceLevel level, string category, string message)
        {
            switch (level)
            {
                // TraceLevel.Off and any other unlisted value are dropped without a log entry.
                default:
                    break;
                case TraceLevel.Verbose:
                    WriteVerbose(category, message);
                    break;
                case TraceLevel.Info:
                    WriteInfo(category, message);
                    break;
                case TraceLevel.Warning:
                    WriteWarning(category, message);
                    break;
                case TraceLevel.Error:
                    TraceError(category, message);
                    break;
            }
        }

        /// <summary>
        ///     Creates a string with the category name followed by the log message.
        /// </summary>
        /// <param name="category">The category name.</param>
        /// <param name="message">The log message.</param>
        /// <returns>A string with the message formatted to enable filtering by name.</returns>
        private static string FormatMessage(string category, string message)
        {
            return string.Format(MessageFormat, FormatName(category, MaxCategoryNameLength), message);
        }

        /// <summary>
        ///     Returns a string that is not smaller than the min length by padding 
        ///     the end of the passed in string with white spaces.
        /// </summary>
        /// <param name="name">The string to convert.</param>
        /// <param name="minLength">The minimum length of the string returned.</param>
        /// <returns>A string of at least the length specified.</returns>
        private static string FormatName(string name, int minLength)
        {
            // Null becomes empty, so a null category still yields 25 spaces; names longer than
            // minLength are kept whole, never cut. For example "Status" gets 19 trailing spaces,
            // giving a 25-character column before the " | " separator.
            string trimmedName = (name != null) ? name.Trim() : string.Empty;

            if (trimmedName.Length >= minLength)
                return trimmedName;
            else
                return trimmedName.PadRight(minLength);
        }
    }
}
