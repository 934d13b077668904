using System;
using System.Collections;
using System.Windows.Forms;
using BusDeskew.Model;
using BusDeskew.Enums;

namespace BusDeskew
{
	public partial class Utilities
	{
		public Utilities( )
		{
		}

		/// <summary>
		/// Converts "ns", "ps" or "s" text to an integer; "1.5ns" gives 1500 and "800ps" gives 800.
		/// </summary>
		public static int GetTimeValue(string 	p_sTimeString)
		{
			string	s_TimeString = "";
			int		intTime = 0;
			float	fTime = 0f;

			s_TimeString = p_sTimeString;

			// "ns" and "ps" are tested before "s" because both also end in "s".
			if(s_TimeString.EndsWith("ns"))
			{
				s_TimeString = p_sTimeString.Substring(0, p_sTimeString.Length - 2);
				fTime = float.Parse(s_TimeString);
				intTime = (int) (fTime * 1000);
			}
			else if(s_TimeString.EndsWith("ps"))
			{
				s_TimeString = p_sTimeString.Substring(0, p_sTimeString.Length - 2);
				fTime = float.Parse(s_TimeString);
				// Picosecond values are truncated, so "800.9ps" gives 800.
				intTime = (int) fTime;
			}
			else if(s_TimeString.EndsWith("s"))
			{
				s_TimeString = p_sTimeString.Substring(0, p_sTimeString.Length - 1);
				fTime = float.Parse(s_TimeString);
				intTime = (int) (fTime * 1000);
			}
			// Text with none of the three suffixes returns 0; text that is not a number throws
			// from float.Parse.
			return intTime;
		}
	
		/// <summary>
		/// Selects the list entry matching the text that GetTimeString would build for p_nValue;
		/// the selection stays unchanged if no entry matches.
		/// </summary>
		public static void ResetTimeValue(int	p_nValue,
											ComboBox  p_objComboBox,
											ArrayList p_aList)
		{
			int		iCount = 0;
			//If there is no selected item then get out.
			if(p_objComboBox.SelectedItem == null)
			{
				return;
			}

			float	fValue = 0f;
			string	sValue = "";
			float	fActualValue = 0f;

			// Scales by 1000, so 1500 becomes 1.5 and is shown as "1.5ns".
			fActualValue = (float)p_nValue / 1000.0f;

			//Calculate the actual value in ps, ns or s.
			if( fActualValue != 0.0 )
			{
				//GetValue the Absolute value of the fActualValue
				if (fActualValue < 0.0)
					fValue = ( - fActualValue);
				else
					fValue = fActualValue;
				
				// Magnitudes under 1000 are shown in ps, so -500 gives "-500ps".
				if (fValue * 1000 < 1000)
					sValue = (fActualValue * 1000.0f).ToString() + "ps";
				else		  
					sValue = fActualValue.ToString() + "ns";
			}
			else
				sValue = fActualValue.ToString() + "s";

			//Loop through list of setup times and set the index when we
			//find the match.
			iCount = p_aList.Count;
			for(int		i = 0;
						i < iCount;
						i++)
			{
				if(sValue == p_aList[i].ToString())
				{
					p_objComboBox.SelectedIndex = i;			
					return;
				}
			}
		}

		/// <summary>
		/// Same suffix rules as GetTimeValue but keeps the fraction: "1.5ns" gives 1500.0.
		/// </summary>
		public static float GetValue(string 	p_sValue)
		{
			string	s_Value = "";
			int		intIndex = 0;
			float	fValue = 0f;

			
			s_Value = p_sValue;

			if(s_Value.EndsWith("ns"))
			{
				intIndex = s_Value.IndexOf("ns");
				s_Value = s_Value.Substring(0, intIndex);
				fValue = float.Parse(s_Value);
				fValue = fValue * 1000;
			}
			else if(s_Value.EndsWith("ps"))
			{
				intIndex = s_Value.IndexOf("ps");
				s_Value = s_Value.Substring(0, intIndex);
				fValue = float.Parse(s_Value);
			}
			else
			{
				// Without "s" IndexOf returns -1 and Substring throws.
				intIndex = s_Value.IndexOf("s");
				s_Value = s_Value.Substring(0, intIndex);
				fValue = float.Parse(s_Value);
			}

			return fValue;
		}

		/// <summary>
		/// Reads the part before "/": "[1.5ns/800ps]" would still carry "[" and fail to parse, so
		/// callers must pass text without it. A missing "/" throws.
		/// </summary>
		public static decimal GetSetupTime(string	p_sSetupHoldString)
		{
			int		intTime;
			decimal dmTime;
			float	fValue;
			string	sBlah;
			//e.g. The sSetupHoldString will look somthing like this : [1.5ns/800ps]
			//First get the characters uptil the first '/', i.e till 1.5ns & then remove
			//the unit 'ns.'

			int		intIndex = p_sSetupHoldString.IndexOf("/");
			sBlah = p_sSetupHoldString.Substring(0, intIndex);
			
			//Get the value i.e 1.5 from '1.5ns'.
			fValue = GetValue(sBlah);

			//Since I need setupTime value in decimal to insert
			//it into the setup Combo Box, thus casing the float
			//into a decimal.
			intTime = (int)fValue;
			// The fraction is dropped before the decimal conversion, so 1500.7 becomes 1500.
			dmTime = (decimal)intTime;
			return dmTime;
		}

		public static decimal GetSamplePointTime(string p_sSamplePointString)
		{
			int	 intTime;
			decimal dmTime;
			float	fValue = GetValue(p_sSamplePointString);

			// Sign is flipped, so "500ps" gives -500.
			fValue = fValue * (-1);

			intTime = (int)fValue;
			dmTime = (decimal)intTime;
			return dmTime;
		}

		public static int GetIndex(	string		p_sTimeString,
									ArrayList	p_aList)
		{
			int	intIndex = 0;
			if(p_aList == null)
			{
				// A null list is treated like no match.
				return -1;
			}

			intIndex = p_aList.Count;
			for(int		i = 0; i < intIndex; i++)
			{
				if(p_sTimeString == p_aList[i].ToString())
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Zero gives "0s"; 800 gives "800ps"; 2000 gives "2ns".
		/// </summary>
		public static string GetTimeString(int	p_nValue)
		{
			float	fValue = 0f;
			float	fActualValue = 0f;
			string	sValue = "";

			fActualValue = (float)p_nValue / 1000.0f;

			//Calculate the actual value in ps, ns or s.
			if( fActualValue != 0.0 )
			{
				//GetValue the Absolute value of the fActualValue
				if (fActualValue < 0.0)
					fValue = ( - fActualValue);
				else
					fValue = fActualValue;

				if (fValue * 1000 < 1000)
					sValue = (fActualValue * 1000.0f).ToString() + "ps";
				else		  
					sValue = fActualValue.ToString() + "ns";
			}
			else
				sValue = fActualValue.ToString() + "s";
			
			return sValue;
		}

		public static GreyHoundFlavor GetGreyHoundFlavor(string[] p_aSupportedClockModes)
		{
			int		intCount = 0;

			intCount = p_aSupportedClockModes.Length;

			for(int i = 0; i < intCount; i++)
			{
				// The comparison is ordinal, so case and spacing must match exactly.
				if(string.CompareOrdinal(p_aSupportedClockModes[i], "External 450") == 0)
				{
					return GreyHoundFlavor.MHz450;
				}
			}
			
			// Any mode list without that entry, including an empty one, falls back to MHz235.
			return GreyHoundFlavor.MHz235;
		}
	}
}
