using System;
using System.IO;

using Formatter = torbera.logging.Formatter;

using OutputStream = System.IO.Stream;
using TORBERAException = torbera.exceptions.TORBERAException;

namespace torbera.logging
{
	public class StreamHandler:Handler
	{
		private OutputStream os;
		
		// default to default formatter
		private Formatter formatter = new DefaultFormatter();
		
		public StreamHandler(System.IO.Stream s)
			: base()
		{
			os = s;
		}

		public override void  publish(LogRecord lr)
		{
			// A missing record, formatter or stream makes this a silent no-op.
			if (lr == null || formatter == null || os == null)
				return ;
			
			// Writes to a disposed stream are dropped silently. Any other failure is rethrown
			// wrapped in TORBERAException.
			try
			{
				System.String s = formatter.format(lr);
				Formats.WriteToStream(os, s);
				// Every record is followed by CR.
				Formats.WriteToStream(os, CR);
			}
			
			catch (System.ObjectDisposedException)
			{
			}
			catch (System.Exception e)
			{
				throw new TORBERAException(e);
			}
		}

		/// <summary>
		/// The stream is not closed here, so the caller keeps ownership of it.
		/// </summary>
		public override void  close()
		{
		}
	}
}
