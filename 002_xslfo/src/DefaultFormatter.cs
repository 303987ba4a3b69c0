/*
 * Formats a log record as the level name, a colon only when that name is non-empty, then the
 * message, reusing one StringBuilder between calls.
 */
using System;
using System.Text;
using torbera.logging;

   class DefaultFormatter : Formatter
   {
		System.Text.StringBuilder buffer;
		
		override
		public String format(LogRecord lr)
		{
			if (buffer == null)
			{
				buffer = new System.Text.StringBuilder();
			}
			else
			{
				buffer.Length = 0;
			}
			buffer.Append(LogLevelFormatter.GetLevelName(lr.getLevel()));
			if (buffer.Length > 0)
			{
				buffer.Append(":");
			}
			buffer.Append(lr.getMessage());
			return buffer.ToString();
		}

   }
