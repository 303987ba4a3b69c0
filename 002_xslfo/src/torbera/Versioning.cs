/*
 * Holds one public static version number that any code may read or reassign; the class cannot be
 * instantiated.
 */
using System;

namespace torbera
{

	public class Versioning
	{
		public static long Version = 4910;

		private Versioning()
		{ }
	}
}
