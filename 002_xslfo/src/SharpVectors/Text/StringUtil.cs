/*
 * Linear search of a string array using ordinal string equality.
 */
using Encoding = System.Text.Encoding;
using ArrayList = System.Collections.ArrayList;
using TextReader = System.IO.TextReader;
using XmlTextReader = System.Xml.XmlTextReader;

namespace SharpVectors.Text
{
	public class StringUtil
	{
		/// <summary>
		/// Returns true at the first match; an empty array gives false, and a null target matches a
		/// null element.
		/// </summary>
		public static bool IsInArray(string[] arrayToLookIn, string strToFind)
		{
			foreach (string value in arrayToLookIn)
			{
				if (value == strToFind)
					return true;
			}
			return false;
		}
	}
}
