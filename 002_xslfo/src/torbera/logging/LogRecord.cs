using System;
using System.Text;
using System.Threading;
using xslfo.collections;

namespace torbera.logging
{

	/// <summary>
	/// A single log entry. Placeholder substitution is done once in the constructor, not when the
	/// record is written.
	/// </summary>
	public class LogRecord
	{
		private static long globalSequence = 0;
		public DateTime date;
		public long millis;
		public long sequence;

		private Level level;
		public int thread; // thread id
		public String threadName; // thread name

		private String message;
		private StringBuilder buffer;

		/** Construct a log record.  The instance variable "sequence" and the thread details are set automatically.<p>
					*
		* @param level The desired log level to be used for this log record.
		* @param message The message to be written if this log record is actually logged by a <code>Logger</code>
		*/
		public LogRecord(Level level, String message)
		{

			sequence = Interlocked.Increment(ref globalSequence) - 1;

			// This is the hash code of the Thread object, not the id of the managed thread.
			thread = Thread.CurrentThread.GetHashCode();
			threadName = Thread.CurrentThread.Name;
			buffer = new StringBuilder();

			this.message = message;
			this.level = level;
		}

		/** Construct a log record.  The instance variable "sequence" and the thread details are set automatically.<p>
		 *
		 * @param level The desired log level to be used for this log record.
		 * @param message The message to be written if this log record is actually logged by a <code>Logger</code>
		 * @param parameters A list of parameters that replace the symbols "%s" in <code>message</code>.  Note that the concatenation takes place
		 * upon the construction of this <code>LogRecord</code>, so if there is no intention to log it (because of levels filtering), then it may very result in
		 * a performance decrease, since the string concatenation still takes place.  Use this for efficiency in the case where you are not sure that
		 * this will be logged and as an alternative to using "+" concatenation in the <code>Logger</code> call, since "+" String concatenation is more expensive.
		 */
		public LogRecord(Level level, String message, Object[] parameters)
		{
			sequence = Interlocked.Increment(ref globalSequence) - 1;

			thread = Thread.CurrentThread.GetHashCode();
			threadName = Thread.CurrentThread.Name;
			buffer = new StringBuilder();


			this.level = level;

			if (parameters == null)
			{
				this.message = message;
				return;
			}


			int start = 0;

			if (buffer == null)
			{
				buffer = new StringBuilder();
			}
			else
			{
				buffer.Length = 0;
			}

			int loc;
			String s;
			// Each parameter replaces the next "%s" in turn, and a null parameter is written as
			// the text "null". With the message "a %s b %s" and the values 1 and null, the result
			// is "a 1 b null".
			for (int i = 0; i < parameters.Length; i++)
			{
				s = "null";

				if (parameters[i] != null)
				{
					s = parameters[i].ToString();
				}

				

				loc = message.IndexOf("%s", start);
				
				// When there are more parameters than placeholders, the extras are dropped and the
				// text already built stays in the buffer.
				if (loc == -1)
				{
				    this.message = message;
				    break;
				}
				
				// A placeholder at position 0 adds no leading text; later placeholders copy the
				// text since the last one.
				if (loc > 0)
				{
				    buffer.Append(message.Substring(start, loc - start));							    
				}
				buffer.Append(s);
				start = loc + 2;
			}

			int L = message.Length;

			if (start < L)
			{
			    buffer.Append(message.Substring(start, L - start));				
			}

			// An empty buffer means no substitution took place, so the raw message is kept.
			if (buffer.Length == 0)
			{
			    this.message = message;
			} else
			{
                this.message = buffer.ToString();
			}
		}
		
		

		public Level getLevel()
		{
			return level;
		}

		public String getMessage()
		{
			return message;
		}
	}
}
