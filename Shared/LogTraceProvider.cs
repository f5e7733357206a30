using System;
using System.IO;

namespace LogTrace
{
	/// <summary>
	/// LogTraceProvider: appends errors to ErrorLog.txt beside the program.
	/// </summary>
	public class LogTraceProvider
	{
		public void WriteErrorToLogFile(string message)
		{
			File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorLog.txt"),
				DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
		}
	}
}
