/*
 * Keeps the list of protocol-to-color pairs. Initialize rebuilds it from the decode manager's
 * protocol stack, and the save/load pair writes it to SerializationInfo and rebuilds it from
 * there, as a count followed by indexed color and name entries. SetDecodeManager must be called
 * before Initialize, because Initialize uses the decode manager without a null check. After
 * Dispose the list is null, so any other member would throw.
 */
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;

namespace ProtocolWindow.Model
{
	/// <summary>
	/// Summary description for PwColorSetup.
	/// </summary>
	public class PwColorSetup
	{
		public ArrayList m_aColorInfoList = new ArrayList();

		private PwDecodeManager m_objPwDecodeManager = null;
		public PwColorSetup()
		{
		}

		public void Initialize()
		{
			ArrayList astrProtocolList = null;
			int nProtoListCount = 0;
			int nIndex = 0;
			Color color = Color.Transparent;

			PwColorInfo objColorInfo = null;

			astrProtocolList = new ArrayList();
			if(m_aColorInfoList.Count > 0)
			{
				m_aColorInfoList.Clear();
			}
			m_objPwDecodeManager.GetProtocolsFromStack(ref astrProtocolList);

			nProtoListCount = astrProtocolList.Count;

			for(nIndex=0;nIndex < nProtoListCount; nIndex++)
			{
				objColorInfo = new PwColorInfo();
				// Null protocol entries are skipped, so the color list can be shorter than the
				// protocol list and the two lists' indexes need not line up.
				if (astrProtocolList[nIndex] != null)
				{
					objColorInfo.ProtocolName = astrProtocolList[nIndex].ToString();
					// Get each Protocol Source color used in Chart
					m_objPwDecodeManager.GetProtocolColor(objColorInfo.ProtocolName, ref color);
					
				
					objColorInfo.ProtocolColor = color;  
					m_aColorInfoList.Add(objColorInfo);
				}
			}

			if(astrProtocolList != null)
			{
				astrProtocolList.Clear();
				astrProtocolList = null;
			}
		}

		public void Dispose() 
		{
			if(m_aColorInfoList != null)
			{
				m_aColorInfoList.Clear();
				m_aColorInfoList = null;
			}
		}

		public void SetDecodeManager(ref PwDecodeManager p_objPwDecodeManager)
		{
			m_objPwDecodeManager = p_objPwDecodeManager;
		}
       public PwColorInfo GetColorInfoByIndex(int p_nIndex)
	   {
		   return (PwColorInfo)m_aColorInfoList[p_nIndex];
	   }

		/// <summary>
		/// Linear search on an exact name. On a match the ref holds that entry. With no match it
		/// holds the last entry, and with an empty list the caller's value is left unchanged.
		/// </summary>
		public void GetColorInfoByProtocol(string p_sProtocolName, ref PwColorInfo l_objPwColorInfo)
		{
			int nIndex = 0;
			int nCount = 0;
			
			nCount = m_aColorInfoList.Count;
			for(nIndex=0; nIndex < nCount; nIndex++)
			{
				
				l_objPwColorInfo = (PwColorInfo)m_aColorInfoList[nIndex];
				if (p_sProtocolName == l_objPwColorInfo.ProtocolName)
				{
					return;
				}
			} 
	   }


		/// <summary>
		/// For two entries this writes five values: "ColorForProtocolsCount", "ProtocolColor0",
		/// "ProtocolName0", "ProtocolColor1" and "ProtocolName1". LoadColorPageOnSystemSave reads
		/// the same keys.
		/// </summary>
		public void SaveColorPageOnSystemSave(SerializationInfo p_info)
		{
			int nIndex = 0;
			int nColorInfoCount = 0;
			int nColorValue = 0;
			nColorInfoCount = m_aColorInfoList.Count;

			p_info.AddValue("ColorForProtocolsCount",nColorInfoCount);
			 
			for(nIndex=0; nIndex < nColorInfoCount;nIndex++)
			{
				PwColorInfo l_objPwColorInfo = null;
				l_objPwColorInfo =  (PwColorInfo)m_aColorInfoList[nIndex];
				Color nBdBkColor = l_objPwColorInfo.ProtocolColor;
				nColorValue = ConverColorToInt(nBdBkColor);

				p_info.AddValue("ProtocolColor"+nIndex,nColorValue);
				p_info.AddValue("ProtocolName"+nIndex,l_objPwColorInfo.ProtocolName);
			}
		}

		/// <summary>
		/// The list is cleared first, so loading replaces the entries instead of appending. A
		/// missing key makes the SerializationInfo getter throw.
		/// </summary>
		public void LoadColorPageOnSystemSave(SerializationInfo p_info)
		{
			int nCount = 0; 
			nCount = p_info.GetInt32("ColorForProtocolsCount");
			int nIndex = 0;
			int nColor = 0;
			
			
			if(m_aColorInfoList.Count != 0)
					m_aColorInfoList.Clear();
			PwColorInfo l_objPwColor = null;

			for(nIndex=0; nIndex < nCount;nIndex++)
			{
				
				l_objPwColor = new PwColorInfo();
				nColor = p_info.GetInt32("ProtocolColor"+nIndex);
				l_objPwColor.ProtocolColor = Color.FromArgb(nColor);
			    l_objPwColor.ProtocolName = p_info.GetString("ProtocolName"+nIndex);
				m_aColorInfoList.Add(l_objPwColor);
			}
		}
		/// <summary>
		/// Returns the ARGB integer. Color.FromArgb on load gives back the same components, but not
		/// a named color's name.
		/// </summary>
		private int ConverColorToInt(Color p_objBkColor)
		{
			int nColorValue=0; 
			nColorValue = Color.FromArgb(p_objBkColor.ToArgb()).ToArgb();
			return nColorValue;
		}


	}
}
