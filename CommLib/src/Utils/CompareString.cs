using System;
using System.Collections;

namespace CommLib.Utils
{
	/// <summary>
	/// this class provides comparison between two strings.
	/// </summary>
	public class CompareString : IComparer
	{
		/// <summary>
		/// default constructor.
		/// </summary>
		public CompareString()
		{
		}

		//IComparer Interface
		/// <summary>
		/// compare method.
		/// </summary>
		public  int Compare(Object p_str1 , Object p_str2)
		{
			// Ordinal, case-sensitive order; null sorts before any string, and a value that is not
			// a string throws InvalidCastException.
			return string.CompareOrdinal((String)p_str1, (String)p_str2);
		}
		
	}
}
