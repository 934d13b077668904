using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using ProtocolWindow.Forms;

using CommLib;
using CommLib.Model;
using CommLib.Enums;

using CWMultStackDecod;
using PSEMANAGERLib;
namespace ProtocolWindow.Model
{
	/// <summary>
	/// Summary description for PwDecodeManager.
	/// Performs decoding of fields, sets stack
	/// </summary>
	public class PwDecodeManager
	{
		#region data members
		private	CWMultStackDecod.CWMultStackDecod	    m_refDecoder = null;

		private long								m_nLayerCount		= 0;
		public	int									m_nParentCount		= 0;
		public	int									m_nChildCount		= 0;       
		private string								m_sStackName		= null;
		private string								m_sStackNameWithoutPath = null;
        private CWDecodeOutput                      m_objDecodedFields = null;
		public	ArrayList							m_aChild;
		public	ArrayList							m_aParentText;
		public	ArrayList							m_aChildText;
        public ArrayList                            m_aProtocolList = null;
	
		//Object of protocol stack engine
		private IPSEMgr								m_ipsemgr           = null;
		//StackInfo Interface object of protocol egine
		private IStackInfo							m_istackinfo        = null;
		//ProtocolInfo Interface object of protocol egine
		private IProtocolInfo						m_iprotocolinfo     = null;
		private CmFolderManager                     m_objFolderManager  = null;
		#endregion
		#region methods
		public PwDecodeManager()
		{
		}
		
        /// <summary>
        /// Initializes Decoder and PSEManger  instances
        /// </summary>
        /// <param name="p_objPwMainWindowForm"></param>
		public void Initialize(PwMainWindowForm p_objPwMainWindowForm)
		{
			//Creation of PSEManger instance
			m_ipsemgr				= new PSEMgrClass();
			//Creation of StackInfo instance
			m_istackinfo			= (IStackInfo)m_ipsemgr.GetStackInfo();
			//Creation of ProtocolInfo instance
			m_iprotocolinfo			= (IProtocolInfo)m_ipsemgr.GetProtocolInfo();
			//Creation of Decoder instance
			m_refDecoder = new CWMultStackDecod.CWMultStackDecod();
		}
		//Clear all data members
		public void Dispose()
		{
			if(m_aProtocolList != null)
			{
				m_aProtocolList.Clear();
				m_aProtocolList = null;
			}
			if(m_aChild != null)
			{
				m_aChild.Clear();
				m_aChild = null;
			}
			if(m_aParentText != null)
			{
				m_aParentText.Clear();
				m_aParentText = null;
			}
			if(m_aChildText != null)
			{
				m_aChildText.Clear();
				m_aChildText = null;
			}
		}
		
        /// <summary>
        /// Converts byte possition as string to numeric value
        /// </summary>
        /// <param name="p_nIndex">field index in decoded field buffer</param>
        /// <returns>Byte possition of the field</returns>
		public long GetBytePosition(ref int p_nIndex)
		{
			if(p_nIndex >= 0)
			{
				// A null or empty position string returns -1, as does a negative index. The field
				// buffer must already come from DecodeFields.
				if((m_objDecodedFields.m_asBytePos[p_nIndex] != null) &&
					(String.CompareOrdinal(m_objDecodedFields.m_asBytePos[p_nIndex],String.Empty) != 0))
				{
					return Convert.ToInt64(m_objDecodedFields.m_asBytePos[p_nIndex]);
				}
				return -1; 
			}
			else
				return -1;
		}
		
        /// <summary>
        /// Converts byte length as string to numeric value
        /// </summary>
        /// <param name="p_nIndex">field index in decoded field buffer</param>
        /// <returns>byte length of the field</returns>
		public long GetByteLength(ref int p_nIndex)
		{
			if(p_nIndex >= 0)
			{
				// A null or empty length string returns -1, as does a negative index.
				if((m_objDecodedFields.m_asByteLen[p_nIndex] != null) &&
					(String.CompareOrdinal(m_objDecodedFields.m_asByteLen[p_nIndex],String.Empty) != 0))
					return Convert.ToInt64(m_objDecodedFields.m_asByteLen[p_nIndex]);
				return -1; 
			}
			else
				return -1;
		}
		
        /// <summary>
        /// Decodes protocols from given packet
        /// </summary>
        /// <param name="p_abPacket">Packet</param>
        /// <param name="p_astrProtocols">ArrayList of protocol in packet</param>
        unsafe public void DecodeProtocols(ref byte[] p_abPacket,ref ArrayList p_astrProtocols)
		{
			//Parent Protocol in packet
			CWParamsList objParentProtocol = null;
			//Child Protocol in packet
			CWParamsList objChildProtocol = null;
			
			// The result list is cleared first, so callers get only this packet's protocols.
			if(p_astrProtocols != null)
			{
				p_astrProtocols.Clear();
			}

			//Check if packet is not empty
			if(p_abPacket != null)
			{
				// Pinning the first element requires a non-empty array; a zero-length packet
				// throws here.
				fixed(byte *pByte = &p_abPacket[0])
				{
					m_refDecoder.GetProtocolsInPacket(pByte,p_abPacket.Length,ref objParentProtocol,ref objChildProtocol);	
				}
				if((objParentProtocol != null) && (objParentProtocol.m_asParams != null))
				{
					for(int nCount=0;nCount<objParentProtocol.m_asParams.Length;nCount++)
					{
						p_astrProtocols.Add(objParentProtocol.m_asParams[nCount]);
					}
				}
				// Both parameter lists come from the decoder and are released through it after the
				// names are copied out.
				m_refDecoder.ClearParamsList(ref objParentProtocol);
				objParentProtocol = null;
				m_refDecoder.ClearParamsList(ref objChildProtocol);
				objChildProtocol = null;
			}
		}
        /// <summary>
        /// Decodes single protocol having specified index in packet
        /// </summary>
        /// <param name="p_abPacket"> packet</param>
        /// <param name="p_nColumnTypeIndx">protocol index in available list of protocols</param>
        /// <param name="p_astrProtocols">protocol list</param>
        /// <returns>protocol name</returns>
		unsafe public string DecodeProtocolsByCell(ref byte[] p_abPacket,ref Int32 p_nColumnTypeIndx,ref ArrayList p_astrProtocols)
		{
			//CWParamsList objParentProtocol is no more used in following code, however the 
			//following function returns 2 variables.
			//so in order to avoid warning, calling function with both parameter variables
			//CWParamsList objParentProtocol and CWParamsList objChildProtocol
			CWParamsList objParentProtocol = null;
			//Child Protocol in packet
			CWParamsList objChildProtocol = null;
			
			//Check if packet is not null
			if(p_abPacket != null)
			{
				// Pinning the first element requires a non-empty array.
				fixed(byte *pByte = &p_abPacket[0])
				{
					m_refDecoder.GetProtocolsInPacket(pByte,p_abPacket.Length,ref objParentProtocol,ref objChildProtocol);	
				}
				p_astrProtocols.Clear();		
				if((objParentProtocol != null) && (objParentProtocol.m_asParams != null))
				{
					for(int nIndx=0;nIndx<objParentProtocol.m_asParams.Length;nIndx++)
					{
						p_astrProtocols.Add(objParentProtocol.m_asParams[nIndx]);
					}
				}
			}
			m_refDecoder.ClearParamsList(ref objParentProtocol);
			objParentProtocol = null;
			m_refDecoder.ClearParamsList(ref objChildProtocol);
			objChildProtocol = null;
			//Check for index of column clicked
			if(p_nColumnTypeIndx != 0)
			{
				//Substracting 2,as the index earlier contais static column index values
				//for example  no,string,field protocols but all we require is index of protocol
				//and hence substracting 2 we get index of 
				if((p_nColumnTypeIndx - 2)>=p_astrProtocols.Count)
				{
					return "";
				}
                return p_astrProtocols[p_nColumnTypeIndx -2].ToString();
			}
			else
			{
				return p_astrProtocols[0].ToString();
			}
		
		}
		//In this API protocols are derived from stack 
		//passed by user The GetProtocolsFromStack() can only be applied if
		//m_refDecoder->setStack() has already been called
		//
		//NOTE:- so before calling GetProtocolsFromStack() you have to call 
		//SetStack()
		//

		unsafe public void DecodeFields(ref byte[] p_abPacket)
		{
			try
			{
				int nTemp = 0;
				int nParentCount = 0;
				int nProtocolIndex = 0;
				ArrayList aProtocol = new ArrayList();

                // The previous decode output is released through the decoder before it is
                // replaced.
                m_refDecoder.ClearDecodeOutput(ref m_objDecodedFields);
                m_objDecodedFields = null;

				//Check if packet is not empty
				if(p_abPacket != null)
				{

					fixed(byte *pByte = &p_abPacket[0])
					{
                        m_refDecoder.Decode(pByte, p_abPacket.Length, ref m_objDecodedFields);
					}
					// Decode all protocols inside this packet.
					DecodeProtocols(ref p_abPacket,ref aProtocol);
				
						// The result lists are rebuilt only for a non-null packet; a null packet
						// keeps the lists from the last decode.
						m_aChild				= new ArrayList();
						m_aChildText			= new ArrayList();
						m_aParentText			= new ArrayList();
						m_aProtocolList	= new ArrayList();
				
						if(m_objDecodedFields != null)
						{
							for(int nCount1=0;nCount1<m_objDecodedFields.m_asIdName.Length;nCount1++)
							{
								//Identifier is parent copy it to parent text
								if(m_objDecodedFields.m_asIDType[nCount1] == "Parent")
								{	
									
									m_aParentText.Add(m_objDecodedFields.m_asIdName[nCount1]);
									if(nProtocolIndex < aProtocol.Count)
									{
										// Parent entries are matched to protocol names by order.
										// When there are more parent entries than protocols, the
										// extra ones get no list entry.
										m_aProtocolList.Add(aProtocol[nProtocolIndex]);
									}
									nProtocolIndex++;
								}
							
									//identifier is chiuld move its identifier and value to child text
								else
								{
									m_aChildText.Add(m_objDecodedFields.m_asIdName[nCount1]);
									m_aChildText.Add(m_objDecodedFields.m_asValue[nCount1]);
                                    // Child text is stored as triples: name, value, bit mask.
                                    // Entry i sits at indices 3i, 3i+1 and 3i+2.
                                    m_aChildText.Add(m_objDecodedFields.m_asBitMask[nCount1]);
								}
							}
						}


					// m_nParentCount counts parent entries in the field buffer, while the loop
					// below uses the decoder's own parent count.
					m_nParentCount			= m_aParentText.Count;
					if(m_objDecodedFields != null)
					{
                        nParentCount = m_objDecodedFields.GetParentCount();
					}
					for(nTemp = 0;nTemp<nParentCount;nTemp++)
					{
						m_aChild.Add(m_objDecodedFields.GetChildForParent(nTemp));
					}				
				}
			}
			catch
			{
				m_aChild				= new ArrayList();
				m_aChildText			= new ArrayList();
				m_aParentText			= new ArrayList();
				m_aProtocolList	= new ArrayList();
				m_nParentCount			= 0;
			}
		}
		/// <summary>
		/// This function is used to set stack.
		/// </summary>
		/// <param name="p_sStackFileName"></param>
		public void InitializeStack(string p_sStackFileName)
		{
			int nResult = 0;
			string p_sUnitFileName = null;

			p_sUnitFileName = p_sStackFileName;
			m_sStackNameWithoutPath = p_sStackFileName;
            string p_sStackPath = null;
			if(m_objFolderManager == null)
			{
				m_objFolderManager = new CmFolderManager();
			}
            
            p_sStackPath = m_objFolderManager.GetStacksPath();

            // The bare stack name is expanded to the stacks folder plus a ".stk" extension. The
            // folder path must therefore end with a separator.
            p_sStackFileName = p_sStackPath + p_sStackFileName + ".stk";
			if(m_refDecoder != null) 
			{
				m_refDecoder.Initialize();
				nResult = m_refDecoder.SetStack(p_sStackFileName);
			}
			// When the stack fails to load, m_sStackName keeps its earlier value and the user is
			// told; only success records the full path.
			if(nResult != 0)
			{
				string p_sMessage = null;
				p_sMessage = p_sUnitFileName + CmErrorManager.GetErrorMessage
					(CmErrorManager.ErrorType.MSG_STACK_OPEN_ERROR);
				CmErrorManager.Show(p_sMessage,TlaPlugInType.PROTOCOL_WINDOW,System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Information,System.Windows.Forms.MessageBoxDefaultButton.Button1);
				return ;
			}
			else
			{
				m_sStackName = p_sStackFileName;
			}
		}

        /// <summary>
        /// returns list of protocols from stack
        /// </summary>
        /// <param name="p_astrProtocolsinStack"></param>
		public void GetProtocolsFromStack(ref ArrayList p_astrProtocolsinStack)
		{
			//Protocol List having all protocols
			CWParamsList objProtocol = null;

			if(p_astrProtocolsinStack != null)
			{
				//Get the protocols in stack
				if(m_refDecoder != null)
				{
					m_refDecoder.GetProtocols(ref objProtocol);
				}
				if((objProtocol != null) && (objProtocol.m_asParams != null))
				{
					for(int nCount=0;nCount<objProtocol.m_asParams.Length;nCount++)
					{
						p_astrProtocolsinStack.Add(objProtocol.m_asParams[nCount]);
					}
				}
			}
		}
        /// <summary>
        /// returns predefined values for given identifier
        /// </summary>
        /// <param name="p_sProtocol">Protocol Name</param>
        /// <param name="p_strIdentifier">Identifier Name</param>
        /// <param name="p_astrPredefinedValues">List of predefined values for given identifier</param>
        /// <param name="p_nRadix">Base of the given field values</param>
		public void GetPredefinedValuesForIdentifier(string p_sProtocol,
			string p_strIdentifier,ref ArrayList p_astrPredefinedValues,int p_nRadix)
		{
			//CurrentProtocol list
			CWParamsList objCurrentProtocol = null;
			m_refDecoder.GetPredefinedValuesForIdentifier(p_sProtocol,
								p_strIdentifier,
			
								ref objCurrentProtocol,p_nRadix);
			if((objCurrentProtocol != null) && (objCurrentProtocol.m_asParams != null))
			{
				for(int nCount=0;nCount<objCurrentProtocol.m_asParams.Length;nCount++)
				{
					p_astrPredefinedValues.Add(objCurrentProtocol.m_asParams[nCount]);
				}
			}
		}

        /// <summary>
        /// returns protocl color
        /// </summary>
        /// <param name="p_sProtocolName">protocol name</param>
        /// <param name="p_nProtocolColor">color value of given protocol</param>
		public void  GetProtocolColor(string p_sProtocolName,
									ref Color p_nProtocolColor)
		{
			//Protocol file path where protocol has been loaded
			string sTmpPath			="";
			//color structure which contains color of this protocol
			int nColor				= 0;
            m_refDecoder.GetProtocolFilePathName(p_sProtocolName,ref sTmpPath);
			m_iprotocolinfo.GetProtocolColor(sTmpPath,out nColor);
			// The stored integer holds red in the low byte, then green, then blue. For example,
			// 0x00FF8040 gives R=0x40, G=0x80, B=0xFF.
			p_nProtocolColor = Color.FromArgb((Byte)((nColor & 0x000000ff)),
												(Byte)((nColor & 0x0000ff00) >> 8),
												(Byte)((nColor & 0x00ff0000) >> 16));
		}

        /// <summary>
        /// Sets color of the given protocol
        /// </summary>
        /// <param name="p_sProtocolName">protocol name</param>
        /// <param name="p_nProtocolColor">protocol color</param>
		public void SetProtocolColor(string p_sProtocolName,Color p_nProtocolColor)
		{
			//path of protocol file
			string sTmpPath="";
            //color structure write buffer
            int nColor = 0;
            m_refDecoder.GetProtocolFilePathName(p_sProtocolName, ref sTmpPath);

            nColor = 0;
            Byte R = p_nProtocolColor.R;
            Byte G = p_nProtocolColor.G;
            Byte B = p_nProtocolColor.B;
            
            // This packs the colour in the same order GetProtocolColor reads it, and alpha is
            // dropped. For example, R=0x40, G=0x80, B=0xFF gives 0x00FF8040.
            nColor = R | ((G) << 8) | ((B) << 16);

			m_iprotocolinfo.SetProtocolColor(sTmpPath,nColor);
		}

        /// <summary>
        /// returns protocol fields list for given protocol
        /// </summary>
        /// <param name="p_sProtocolName">Protocol Name</param>
        /// <param name="p_astrProtocolFields">list of protocol fields for given protocol</param>
        /// <returns></returns>
		public long GetProtocolFields(string p_sProtocolName,ref ArrayList p_astrProtocolFields)
		{
            CWParamsList objProtocol = null;

			if(p_astrProtocolFields != null)
			{
                m_refDecoder.GetProtocolParams(p_sProtocolName, ref objProtocol);

                // The decoder must return a parameter list for the name, or this loop throws.
                for (int nCount = 0; nCount < objProtocol.m_asParams.Length; nCount++)
                {
                    p_astrProtocolFields.Add(objProtocol.m_asParams[nCount]);
                }
				return 0;
			}
			// Both paths return 0, so the return value gives no success information.
			return 0;

		}
        /// <summary>
        /// Sets filter configuration string to Decoder object
        /// </summary>
        /// <param name="p_sConfigString">filter configration string</param>
        /// <returns></returns>
		public long ConfigureFilter(string p_sConfigString)
		{
			if(m_refDecoder != null) 
			{
				 return m_refDecoder.ConfigureFilter(p_sConfigString);
			}
			return -1;
		}

        /// <summary>
        /// Tests a packet against the filter set by ConfigureFilter
        /// </summary>
        /// <param name="p_abPacket">packet</param>
        /// <param name="p_bMatching">true when the packet passes the filter</param>
		unsafe public void CheckPacketMatching(ref byte[] p_abPacket, ref bool p_bMatching)
		{
			p_bMatching = false;
			if ((p_abPacket != null) && (p_abPacket.Length != 0) && (m_refDecoder != null))
			{
				fixed (byte* pByte = &p_abPacket[0])
				{
					p_bMatching = (m_refDecoder.IsPacketMatching(pByte, p_abPacket.Length) != 0);
				}
			}
		}

        /// <summary>
        /// returns whether an error packet or not
        /// </summary>
        /// <param name="p_abPacket"></param>
        /// <param name="p_nPacLength"></param>
        /// <returns></returns>
		unsafe public Int32 IsErrorPacket(Byte []p_abPacket, ulong p_nPacLength)
        {
            Int32 lPacLength = 0;
            lPacLength = Convert.ToInt32(p_nPacLength);
            
            // Pinning needs a non-empty array. Any nonzero decoder result is reported as 1.
            fixed (Byte* pByte = &p_abPacket[0])
            {
                return (m_refDecoder.IsErrorPacket(pByte, lPacLength)==0)?0:1;
            }
        }
		public long GetLayerCount()
		{
			return m_nLayerCount;	
		}
		public string GetStackName()
		{
			return m_sStackName;
		}
		public string GetStackNameWithoutPath()
		{
			return m_sStackNameWithoutPath;
		}
		#endregion
	}
}
