/*
 * Logging contract: exceptions, plain text, and text with string format arguments.
 */
using System;

namespace ATCommandProcessorEngine
{
	public interface ILogger
	{
		void LogException(string message, Exception targetException);

		void WriteLog(string logText);

		void WriteLogDated(string logText, params string[] arguments);
	}
}
