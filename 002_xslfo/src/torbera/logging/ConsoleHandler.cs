using System;

namespace torbera.logging
{
	/// <summary>
	/// Writes records to the standard error stream.
	/// </summary>
	public class ConsoleHandler : StreamHandler
	{
		public ConsoleHandler()
			: base(Console.OpenStandardError())
		{
		}
	}
}
