using System;

namespace torbera.logging
{
	/// <summary>
	/// Receives the records a Logger publishes.
	/// </summary>
	public abstract class Handler : IDisposable
	{
		/// <summary>Written after every record.</summary>
		protected static readonly string CR = Environment.NewLine;

		protected Handler()
		{
		}

		public abstract void publish(LogRecord lr);

		public virtual void close()
		{
		}

		public void Dispose()
		{
			close();
		}
	}
}
