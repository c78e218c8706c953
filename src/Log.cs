/*
 * Formats log messages, stamps them with the local time and an optional connection prefix, and
 * writes them to the debugger output. All lines except debug lines are also passed as a LogItem to
 * LogWriteFunction, which the program sets to show them to the user. For exceptions, only the
 * message reaches the user and the full exception text goes to the debugger.
 */
using System;
using System.Diagnostics;

namespace Talvavio
{
    public enum LogType
    {
        Info,
        Error,
    }

    /// <summary>
    /// One line of the log as the user sees it.
    /// </summary>
    public class LogItem
    {
        public string Text;

        public LogItem(string text)
        {
            Text = text;
        }
    }

    /// <summary>
    /// Writes the log; every line but debug lines goes to LogWriteFunction.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// When nothing is assigned, lines go only to the debugger output.
        /// </summary>
        public static Action<LogItem> LogWriteFunction;

        private static string Format(string format, object[] args)
        {
            // Without arguments the format is returned unchanged, so braces in a plain message are
            // kept as written.
            return args == null || args.Length == 0 ? format : string.Format(format, args);
        }

        private static void Write(LogType type, string connectionText, string message)
        {
            // The "G" format uses the current culture; an empty connection text adds no prefix,
            // otherwise it is written as "text: ".
            string text = DateTime.Now.ToString("G") + " " + (string.IsNullOrEmpty(connectionText) ? "" : connectionText + ": ") + message;
            // The log type appears only in the debugger output, not in the LogItem.
            Debug.WriteLine(type + " " + text);
            LogWriteFunction?.Invoke(new LogItem(text));
        }

        public static void WriteDebugLine(string format, params object[] args)
        {
            // Debug lines never reach LogWriteFunction.
            Debug.WriteLine(Format(format, args));
        }

        public static void WriteInfoLine(string format, params object[] args)
        {
            Write(LogType.Info, "", Format(format, args));
        }

        public static void WriteErrorLine(string format, params object[] args)
        {
            Write(LogType.Error, "", Format(format, args));
        }

        public static void WriteExceptionLine(Exception e)
        {
            Write(LogType.Error, "", e.Message);
            // The user sees only e.Message; the stack trace goes only to the debugger.
            Debug.WriteLine(e.ToString());
        }

        public static void WriteConnectionLine(LogType type, string connectionText, string format, params object[] args)
        {
            Write(type, connectionText, Format(format, args));
        }

        public static void WriteConnectionExceptionLine(string connectionText, string text, Exception e)
        {
            // The caller's text comes first, then a space and the exception message.
            Write(LogType.Error, connectionText, text + " " + e.Message);
            Debug.WriteLine(e.ToString());
        }
    }
}
