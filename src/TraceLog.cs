/*
 * Static trace helpers that prefix messages with a timestamp and pass them to
 * System.Diagnostics.Trace. The level-aware overload adds a culture-based time with milliseconds,
 * the thread id and the level, and uses the level name as the trace category.
 * ConsoleTraceListenerEx reads that category back to color console output, so the two depend on
 * the category being a TraceEventType name.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace ObtaTia.Base
{
	/// <summary>
	/// Static class encapsulating tracelog functionality
	/// </summary>
	public static class TraceLog
	{
		/// <summary>
		/// Cached by FullTimeFormat on first use and never refreshed afterward.
		/// </summary>
		static string fullTimeFormat;

        /// <summary>
		/// Does the work of writing the output message
		/// </summary>
		/// <param name="message"></param>
		public static void WriteLine( string message)
		{
			// Uses DateTime's default format and no category, so a listener's category overload is
			// not called and no color is applied.
			Trace.WriteLine( String.Format( "{0}   {1}", DateTime.Now, message));
		}

		public static void WriteLine( TraceEventType level, string message)
		{
			// Example: thread 7 at Error writes the time, "07", "Error", then the message, with
			// "Error" as the category.
			Trace.WriteLine( String.Format( "{0} {1:00} {2} {3}", DateTime.Now.ToString( FullTimeFormat), System.Threading.Thread.CurrentThread.ManagedThreadId, level, message), level.ToString());
		}

		/// <summary>
		/// The format overloads expand the arguments with String.Format before writing, so a format
		/// string and arguments that do not match throw here.
		/// </summary>
		public static void WriteLine( string format, params object[] args)
		{
			TraceLog.WriteLine( String.Format( format, args));
		}

		public static void WriteLine( TraceEventType level, string format, params object[] args)
		{
			TraceLog.WriteLine( level, String.Format( format, args));
		}

		/// <summary>
		/// Write an exception to the output
		/// </summary>
		/// <param name="ex"></param>
		public static void TraceException( Exception ex)
		{
			// ToString includes the exception type, message, stack trace and inner exceptions.
			TraceLog.WriteLine( TraceEventType.Error, ex.ToString());
		}

		/// <summary>
		/// Write an error to the trace log from a std string
		/// </summary>
		/// <param name="message"></param>
		public static void TraceError( string message)
		{
			TraceLog.WriteLine( TraceEventType.Error, message);
		}

		public static void TraceError( string format, params object[] args)
		{
			TraceLog.WriteLine( TraceEventType.Error, format, args);
		}

		/// <summary>
		/// Write an informational message to the trace log
		/// </summary>
		/// <param name="message"></param>
		public static void TraceInformation( string message)
		{
			TraceLog.WriteLine( TraceEventType.Information, message);
		}

		public static void TraceInformation( string format, params object[] args)
		{
			TraceLog.WriteLine( TraceEventType.Information, format, args);
		}

		/// <summary>
		/// Write a warning message to the tracelog
		/// </summary>
		/// <param name="message"></param>
		public static void TraceWarning( string message)
		{
			TraceLog.WriteLine( TraceEventType.Warning, message);
		}

		public static void TraceWarning( string format, params object[] args)
		{
			TraceLog.WriteLine( TraceEventType.Warning, format, args);
		}

		/// <summary>
		/// Returns a time format that can be used in conjunction with ToString() providing
		/// the same time format as provided to the tracelog output.
		/// </summary>
		public static string FullTimeFormat
		{
			get
			{
				if( fullTimeFormat == null)
				{	
					// get the first general DateTime pattern of the current culture,
					// then append ".fff" after the seconds portion.
					string pattern= System.Globalization.DateTimeFormatInfo.CurrentInfo.GetAllDateTimePatterns('G')[0];
					// Example: the en-US pattern M/d/yyyy h:mm:ss tt becomes M/d/yyyy h:mm:ss.fff
					// tt. :ss is listed first so a two-digit seconds field is matched whole rather
					// than as :s.
					fullTimeFormat= Regex.Replace( pattern, @"(:ss|:s)", "$1.fff");
				}

				return fullTimeFormat;
			}
		}
	}

	public class ConsoleTraceListenerEx : ConsoleTraceListener
	{
		/// <summary>
		/// Sets the color only for this write and restores the previous color afterward.
		/// </summary>
		public override void WriteLine( string message, string category)
		{
			ConsoleColor oldColor = Console.ForegroundColor;

			Console.ForegroundColor = GetEventColor( category, oldColor);

			base.WriteLine( message, category);

			Console.ForegroundColor= oldColor;
		}

		ConsoleColor GetEventColor( string name, ConsoleColor defaultColor)
		{
			// A category that is not a TraceEventType name, or none, keeps the default color.
			TraceEventType eventType;
			Enum.TryParse( name, out eventType);
			switch( eventType)
			{
				case TraceEventType.Critical:
					return ConsoleColor.Red;

				case TraceEventType.Error:
					return ConsoleColor.Red;

				case TraceEventType.Warning:
					return ConsoleColor.Yellow;

				default:
					return defaultColor;
			}
		}
	}
}
