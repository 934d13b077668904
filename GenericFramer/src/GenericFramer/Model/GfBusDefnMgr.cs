/*
 * Loads a bus definition XML file into seven GfBusDefinition objects, one per known field name,
 * plus an optional packet length. Initialize must run first: it creates fresh field objects and
 * the group list, then calls ReadFromFile. ReadFromFile finds the folder through a registry value,
 * walks the XML, maps each Field element to its object by name, and turns the value text into
 * value and mask bytes by radix. Callers then call GetGroupNames to collect the distinct non-empty
 * group names in a fixed order. They then pass sizes in that same order to SetGroupSizes, so each
 * field gets its offset and byte count.
 */
using System;
using System.Collections;
using System.Xml;
using GenericFramer.Constants;
using Microsoft.Win32;

namespace GenericFramer.Model
{
	/// <summary>
	/// This class manages the BusDefinition details. It reads the file and sets the 
	/// variables to appropriate values.
	/// this class is responsible to read the file information at the start and provide
	/// the information to the GfManager class to make decisions.
	/// </summary>
	public class GfBusDefnMgr
	{
		/// <summary>
		/// Each field object is replaced on every Initialize; ReadFromFile then writes into these
		/// same instances.
		/// </summary>
		private GfBusDefinition m_objDataGroup = null;
		private GfBusDefinition m_objSOPCondn = null;
		private GfBusDefinition m_objDataValidCondn = null;
		private GfBusDefinition m_objEOPCondn = null;
		private GfBusDefinition m_objAbortCondn = null;
		private GfBusDefinition m_objPortAddr = null;
		private GfBusDefinition m_objPortAddrCondn = null;

		/// <summary>
		/// Created by Initialize and filled by GetGroupNames; SetGroupSizes searches it by index,
		/// so the size list it gets must follow this order.
		/// </summary>
		private ArrayList m_astrGroupNames = null;
		private RegistryKey hKey;
        /// <summary>
        /// Registry subkey under the local machine hive that GetBusDefinitionsPath opens.
        /// </summary>
        private string m_sPath="SOFTWARE\\Zalrotor\\TLA700";
        private string m_sFolderPath=null;
		private string[] m_sValuesNames;
        private ArrayList m_aFolderNamesList = null;
		private string m_strFilePath = null;
		private bool m_bPacketLengthUsed = false;
		/// <summary>
		/// Stays -1 until a PacketLength element is read, which also sets m_bPacketLengthUsed.
		/// </summary>
		private int m_nPacketLength = -1;



		public static readonly RegistryKey LocalMachine;
		
		public GfBusDefnMgr()
		{
			
		}

		public GfBusDefinition DataGroup
		{
			get { return m_objDataGroup; }
			set { m_objDataGroup = value; }
		}

		public GfBusDefinition SOPCondn
		{
			get { return m_objSOPCondn; }
			set { m_objSOPCondn = value; }
		}

		public GfBusDefinition DataValidCondn
		{
			get { return m_objDataValidCondn; }
			set { m_objDataValidCondn = value; }
		}

		public GfBusDefinition EOPCondn
		{
			get { return m_objEOPCondn; }
			set { m_objEOPCondn = value; }
		}

		public GfBusDefinition AbortCondn
		{
			get { return m_objAbortCondn; }
			set { m_objAbortCondn = value; }
		}

		public GfBusDefinition PortAddr
		{
			get { return m_objPortAddr; }
			set { m_objPortAddr = value; }
		}

		public GfBusDefinition PortAddrCondn
		{
			get { return m_objPortAddrCondn; }
			set { m_objPortAddrCondn = value; }
		}

		public int PacketLength
		{
			get { return m_nPacketLength; }
			set { m_nPacketLength = value; }
		}

		public bool PacketLengthUsed
		{
			get { return m_bPacketLengthUsed; }
			set { m_bPacketLengthUsed = value; }
		}

		/// <summary>
		/// This method gets the folder path where the manager files are installed.
		/// sets the private variable sFolderPath.
		/// </summary>
		
		private string GetBusDefinitionsPath()
		{			
			
			// OpenSubKey returns null when the subkey is absent, so the next line throws;
			// ReadFromFile calls this outside its try, so that exception reaches the caller.
			hKey = Registry.LocalMachine.OpenSubKey(m_sPath);
			m_sValuesNames= hKey.GetValueNames();
			m_aFolderNamesList = new ArrayList();
			// Builds a list of value data parallel to m_sValuesNames, so index i names and holds
			// the same registry value in both.
			foreach(string key in m_sValuesNames) 
            {
                m_aFolderNamesList.Add(hKey.GetValue(key,""));
			}
			for (int i=0;i<m_aFolderNamesList.Count;i++)
			{
				// Picks the data of the value named BusDefinitionsPath; if none exists,
				// m_sFolderPath keeps its earlier value, which is null on the first call.
				if (m_sValuesNames[i].ToString().Equals("BusDefinitionsPath"))
				{
					m_sFolderPath = m_aFolderNamesList[i].ToString(); 
				}
			}
			return m_sFolderPath;
		}

		/// <summary>
		/// This method initializes GfBusDefinition objects with default values and 
		/// reads the information in file. Information relevant to GF is stored 
		/// in local GfBusDefinition objects.
		/// </summary>
		public long Initialize(string p_sBusName)
		{
			// The group list must be non-null before GetGroupNames clears it or SetGroupSizes
			// reads it.
			m_astrGroupNames = new ArrayList();
			
			// The field objects must exist before reading, since GetBusFieldDefinition hands them
			// back for ReadFromFile to fill. A field missing from the file keeps these defaults,
			// including an empty group name.
			this.InitializeBusFields();
			// Passes through ReadFromFile's result: 0 after a full read, -1 when reading or
			// parsing failed.
			return this.ReadFromFile(p_sBusName);
			
		}

		private long InitializeBusFields()
		{
			m_objDataGroup = new GfBusDefinition();
			m_objDataGroup.FieldName = "Data";
			m_objDataGroup.GroupName = "";
			m_objDataGroup.Operation = OperationType.Equal;
			m_objDataGroup.Value = null;
			m_objDataGroup.Mask = null;

			m_objSOPCondn = new GfBusDefinition();
			m_objSOPCondn.FieldName = "Start of Packet";	
			m_objSOPCondn.GroupName = "";
			m_objSOPCondn.Operation = OperationType.Equal;
			m_objSOPCondn.Value = null;
			m_objSOPCondn.Mask = null;

			m_objDataValidCondn = new GfBusDefinition();
			m_objDataValidCondn.FieldName = "Data Valid";	
			m_objDataValidCondn.GroupName = "";
			m_objDataValidCondn.Operation = OperationType.Equal;
			m_objDataValidCondn.Value = null;
			m_objDataValidCondn.Mask = null;

			m_objEOPCondn = new GfBusDefinition();
			m_objEOPCondn.FieldName = "End of Packet";	
			m_objEOPCondn.GroupName = "";
			m_objEOPCondn.Operation = OperationType.Equal;
			m_objEOPCondn.Value = null;
			m_objEOPCondn.Mask = null;

			m_objAbortCondn = new GfBusDefinition();
			m_objAbortCondn.FieldName = "Abort Condition";	
			m_objAbortCondn.GroupName = "";
			m_objAbortCondn.Operation = OperationType.Equal;
			m_objAbortCondn.Value = null;
			m_objAbortCondn.Mask = null;

			m_objPortAddrCondn = new GfBusDefinition();
			m_objPortAddrCondn.FieldName = "Port Address Condition";	
			m_objPortAddrCondn.GroupName = "";
			m_objPortAddrCondn.Operation = OperationType.Equal;
			m_objPortAddrCondn.Value = null;
			m_objPortAddrCondn.Mask = null;

			m_objPortAddr = new GfBusDefinition();
			m_objPortAddr.FieldName = "Port Address";	
			m_objPortAddr.GroupName = "";
			m_objPortAddr.Operation = OperationType.Equal;
			m_objPortAddr.Value = null;
			m_objPortAddr.Mask = null;

			return 0;
		}

		public long ReadFromFile(string p_strBusName)
		{			
			GfBusDefinition objBusDefinition = null;
			string strName = "";
			string strGroup = "";
			string strValue = "";
			string strOperation = "";
			string strRadix = "";
			string strLength = "";
			m_strFilePath=GetBusDefinitionsPath();

			// The folder path is joined directly to the bus name, so the registry value must end
			// with a path separator for the file to be found.
			XmlTextReader txtReader = new XmlTextReader(m_strFilePath + p_strBusName + ".xml");
			// With no resolver, the reader does not fetch external DTDs or entities named in the
			// file.
			txtReader.XmlResolver = null;
			try
			{
				while (txtReader.Read())
				{
					if (String.CompareOrdinal(txtReader.Name, "BusName") == 0)
					{
						// Bus name and description are read past and discarded; ReadElementString
						// leaves the reader on the node after the end tag.
						txtReader.ReadElementString();
					}

					if (String.CompareOrdinal(txtReader.Name, "BusDescription") == 0)
					{
						txtReader.ReadElementString();
					}
				
					if (txtReader.NodeType == XmlNodeType.Element && String.CompareOrdinal(txtReader.Name, "Field") == 0)
					{
						// The two reads step over the Field start tag and one whitespace node. The
						// steps below expect the children in the order Name, Group, Operation,
						// Value, Radix, with exactly one whitespace node between each.
						txtReader.Read();
						txtReader.Read();

						//Current element should be Name (Field Name)
						if (String.CompareOrdinal(txtReader.Name, "Name") == 0)
						{
							strName = txtReader.ReadElementString();							
							// An unknown name gives a null object, so the rest of this Field is
							// read but nothing is stored.
							this.GetBusFieldDefinition(strName, ref objBusDefinition);
						}

						txtReader.Read(); 

						//Current element should be Group (Group Name)
						if (String.CompareOrdinal(txtReader.Name, "Group") == 0)
						{
							strGroup = txtReader.ReadElementString();
							if (objBusDefinition != null)
							{
								objBusDefinition.GroupName = strGroup;
							}
						}
																	
						txtReader.Read();

						//Current element should be Operation (Operation type).
						if (String.CompareOrdinal(txtReader.Name, "Operation") == 0)
						{
							strOperation = txtReader.ReadElementString();	
							if (objBusDefinition != null)
							{
								// Only the exact, case-sensitive text Changes selects Changes and
								// marks the field used; any other text gives Equal.
								if ("Changes" == strOperation)
								{
									objBusDefinition.Operation = OperationType.Changes;
                                    objBusDefinition.Used = true;
								}
								else
								{
									objBusDefinition.Operation = OperationType.Equal;
								}
							}	
						}
						
						txtReader.Read();

						//Current element should be Value (Value in specified radix).
						if (String.CompareOrdinal(txtReader.Name, "Value") == 0)
						{
							strValue = txtReader.ReadElementString();
							if (objBusDefinition != null)
							{
								// The value is kept as text because its radix is only known once
								// the next element is read.
								objBusDefinition.ValueTemp = strValue;
								if ("" != strValue)
								{
									objBusDefinition.Used = true;
								}
							}	
						}
						
						txtReader.Read();

						//Current element should be Radix (Radix of Value).
						if (String.CompareOrdinal(txtReader.Name, "Radix") == 0)
						{
							strRadix = txtReader.ReadElementString();	
							if (objBusDefinition != null)
							{
								// If no Radix element follows, Value and Mask stay null for this
								// field.
								GetValueMaskArray(objBusDefinition.ValueTemp, strRadix, ref objBusDefinition);
							}							
						}
						
						txtReader.Read();					
					}					

					// Checked on every node, not only inside Field. Non-numeric text makes
					// Convert.ToInt32 throw, and the catch turns that into -1.
					if (String.CompareOrdinal(txtReader.Name, "PacketLength") == 0)
					{
						strLength = txtReader.ReadElementString();
						m_nPacketLength = System.Convert.ToInt32(strLength, 10);
						m_bPacketLengthUsed = true;
					}
				}
				txtReader.Close();
			}
			catch
			{
				// The reader is closed on both paths; fields read before the failure keep what
				// they were given.
				txtReader.Close();
				return -1;
			}
			

			return 0;
		}

		private long GetBusFieldDefinition(string p_sFieldName, ref GfBusDefinition p_objGfBusDefinition)
		{
			// Reset first, so a name that matches none of the branches yields null.
			p_objGfBusDefinition = null;
			try
			{
				// Matches are exact and case-sensitive, so a field name in the file must be
				// spelled exactly as in InitializeBusFields.
				if (String.CompareOrdinal("Data", p_sFieldName) == 0)
				{
					p_objGfBusDefinition = this.m_objDataGroup;
				}
				else if (String.CompareOrdinal("Start of Packet", p_sFieldName) == 0)
				{
					p_objGfBusDefinition = m_objSOPCondn;
				}
				else if (String.CompareOrdinal("Data Valid", p_sFieldName) == 0)
				{
					p_objGfBusDefinition = m_objDataValidCondn;
				}
				else if (String.CompareOrdinal("End of Packet", p_sFieldName) == 0)
				{
					p_objGfBusDefinition = m_objEOPCondn;
				}
				else if (String.CompareOrdinal("Abort Condition", p_sFieldName) == 0)
				{
					p_objGfBusDefinition = m_objAbortCondn;
				}
				else if (String.CompareOrdinal("Port Address Condition", p_sFieldName) == 0)
				{
					p_objGfBusDefinition = m_objPortAddrCondn;
				}
				else if (String.CompareOrdinal("Port Address", p_sFieldName) == 0)
				{
					p_objGfBusDefinition = m_objPortAddr;
				}
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("Exception - GfBusDefnMgr:GetBusFieldDefinition()");
			}
			return 0;
		}

		private long GetValueMaskArray(string p_sValue, string p_sRadix, ref GfBusDefinition p_objBusDefinition)
		{
			p_sValue.ToUpper();
			
			try
			{
				// Radix text is compared exactly. Any other radix leaves Value and Mask untouched,
				// which means null after Initialize.
				if (String.CompareOrdinal("Hex", p_sRadix) == 0)
				{
					GetHexValueMaskArray(p_sValue, ref p_objBusDefinition);	
				}
				else if (String.CompareOrdinal("Binary", p_sRadix) == 0)
				{
					GetBinValueMaskArray(p_sValue, ref p_objBusDefinition);	
				}
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("Exception - GfBusDefnMgr:GetValueMaskArray()");
			}

			return 0;
		}

		private long GetHexValueMaskArray(string p_sValue, ref GfBusDefinition p_objBusDefinition)
		{
			string strTemp = "";
			string strMask = "";
			string strValue = "";
			int nCount = 0;
			
			// One byte per two hex digits, rounded up. For example, 1X3 has length 3, so nSteps is
			// 2 and the text is padded to 01X3. The pair 01 gives value 0x01 and mask 0xFF; the
			// pair X3 gives value 0x03 and mask 0x0F. An empty text gives zero-length arrays.
			int nSteps = (p_sValue.Length + 1)/2;
		
			try
			{
				if ((nSteps * 2) != p_sValue.Length)
				{
					// The padding 0 is not an X, so its mask nibble is F and it is matched as a
					// fixed zero.
					p_sValue = "0" + p_sValue;
				}

				p_objBusDefinition.Value = new byte[nSteps];
				p_objBusDefinition.Mask = new byte[nSteps];


				for(nCount = 0; nCount < nSteps; nCount++)
				{
					//Take the string of 2 chars
					strTemp = p_sValue.Substring((nCount*2), 2);
					
					//For mask, replace X with 0 and rest with F
					//For value, replace X with 0 and keep the rest
					strMask = strTemp;

					// Both cases of X are accepted here and below, since the text is used in the
					// case it was written.
					if(('X' == strMask[0]) || ('x' == strMask[0]))
					{
						strMask = '0' + strMask.Substring(1, 1);
					}
					else
					{
						strMask = 'F' + strMask.Substring(1, 1);
					}

					if(('X' == strMask[1]) || ('x' == strMask[1]))
					{
						strMask = strMask.Substring(0, 1) + '0';
					}
					else
					{
						strMask = strMask.Substring(0, 1) + 'F';
					}

					strValue = strTemp;
					if(('X' == strValue[0]) || ('x' == strValue[0]))
					{
						strValue = '0' + strValue.Substring(1, 1);
					}
						
					if(('X' == strValue[1]) || ('x' == strValue[1]))
					{
						strValue = strValue.Substring(0, 1) + '0';
					}

					// A character that is not hex or X makes ToByte throw; the catch traces it and
					// leaves the bytes from that point on as 0.
					p_objBusDefinition.Value[nCount] = System.Convert.ToByte(strValue, 16);
					p_objBusDefinition.Mask[nCount] = System.Convert.ToByte(strMask, 16);
				}
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("Exception - GfBusDefnMgr:GetHexValueMaskArray()");
			}
			return 0;
		}

		private long GetBinValueMaskArray(string p_sValue, ref GfBusDefinition p_objBusDefinition)
		{
			string strTemp = "";
			string strMask = "";
			string strValue = "";
			int nCount = 0;
			int nTemp = 0;
			int nSteps = 0;
			

			// One byte per eight bits, rounded up, with a minimum of one. A length of 10 gives 2
			// steps, padded to 16 with leading zeros; an empty text gives 1 step and becomes
			// 00000000, value 0 and mask 0xFF.
			if((p_sValue.Length / 8 == 0) || (p_sValue.Length % 8 != 0))
			{
				nSteps = (p_sValue.Length / 8) + 1;
			}

			else
			{
				nSteps = p_sValue.Length / 8;
			}
			
			try
			{
				if ((nSteps * 8) != p_sValue.Length)
				{
					// Padding bits are not X, so they get mask 1 and are matched as fixed zeros.
					p_sValue = p_sValue.PadLeft(nSteps * 8, '0');
				}

				p_objBusDefinition.Value = new byte[nSteps];
				p_objBusDefinition.Mask = new byte[nSteps];

				for(nTemp = 0; nTemp < nSteps; nTemp++)
				{
					strTemp = p_sValue.Substring((nTemp*8), 8);
					
					strMask = strTemp;

					// Each X becomes 0 in the mask and every other character becomes 1. For
					// example, 1X0X1100 gives mask 10101111 (0xAF) and value 10001100 (0x8C).
					for(int i=0; i<8; i++)
					{
						if(('X' == strMask[i]) || ('x' == strMask[i]))
						{
							if(i < 7)
							{
								strMask = strMask.Substring(0, i) + '0' + strMask.Substring(i+1, 8-(i+1));
							}
							else
							{
								strMask = strMask.Substring(0, i) + '0';
							}
						}
								
						else
						{
							if(i < 7)
							{
								strMask = strMask.Substring(0, i) + '1' + strMask.Substring(i+1, 8-(i+1));
							}
							else
							{
								strMask = strMask.Substring(0, i) + '1';
							}
						}
					}

					strValue = strTemp;

					for(int j=0; j<8; j++)
					{
						if(('X' == strValue[j]) || ('x' == strValue[j]))
						{
							if (j<7)
							{
								strValue = strValue.Substring(0, j) + '0' + strValue.Substring(j+1, 8-(j+1));
							}
							else
							{
								strValue = strValue.Substring(0, j) + '0';
							}
						}
					}
					// Characters other than 0, 1 and X make ToByte throw; the catch traces it and
					// leaves the remaining bytes as 0.
					p_objBusDefinition.Value[nTemp] = System.Convert.ToByte(strValue, 2);
					p_objBusDefinition.Mask[nTemp] = System.Convert.ToByte(strMask, 2);
				}
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("Exception - GfBusDefnMgr:GetBinValueMaskArray()");
			}
			return 0;
		}

		/// <summary>
		/// Collects group names in the order data, start of packet, data valid, end of packet,
		/// abort, port address, port address condition. Empty names are skipped and repeats are
		/// kept once. For example, data A, start B and end A give [A, B]. The output stays null
		/// when no field has a group.
		/// </summary>
		public long GetGroupNames(ref string[] p_sGroupNames)
		{
			int nCounter = 0;
			int nCount = 0;
			p_sGroupNames = null;
			// This runs outside the try, so calling it before Initialize throws because the list
			// is still null.
			m_astrGroupNames.Clear();

			try
			{
				CheckAndAddGroup(ref m_astrGroupNames, m_objDataGroup.GroupName);
				CheckAndAddGroup(ref m_astrGroupNames, m_objSOPCondn.GroupName);
				CheckAndAddGroup(ref m_astrGroupNames, m_objDataValidCondn.GroupName);
				CheckAndAddGroup(ref m_astrGroupNames, m_objEOPCondn.GroupName);
				CheckAndAddGroup(ref m_astrGroupNames, m_objAbortCondn.GroupName);
				CheckAndAddGroup(ref m_astrGroupNames, m_objPortAddr.GroupName);
				CheckAndAddGroup(ref m_astrGroupNames, m_objPortAddrCondn.GroupName);
			
				if (m_astrGroupNames.Count > 0)
				{
					nCount = m_astrGroupNames.Count;
					p_sGroupNames = new string[nCount];

					for (nCounter = 0; nCounter < nCount; nCounter++)
					{
						p_sGroupNames[nCounter] = (string)m_astrGroupNames[nCounter];
					}
				}
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("Exception - GfBusDefnMgr:GetGroupNames()");
			}

			return 0;
		}

		private long CheckAndAddGroup(ref ArrayList p_astrGroupNames, string p_strGroupName)
		{
			int nCounter = 0;
			int nCount = p_astrGroupNames.Count;
			bool bFinished = false;

			try
			{
				// Linear search with an exact, case-sensitive match; a name already present is not
				// added again.
				for (nCounter = 0; nCounter < nCount; nCounter++)
				{
					if (String.CompareOrdinal(p_strGroupName, (string)p_astrGroupNames[nCounter]) == 0)
					{
						bFinished = true;
						break;
					}
				}

				if (false == bFinished)
				{
					// An empty group name is never added, so fields without a group get no slot in
					// the layout.
					if (String.CompareOrdinal(String.Empty, p_strGroupName) != 0)
					{
						p_astrGroupNames.Add(p_strGroupName);
					}
				}
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("Exception - GfBusDefnMgr:CheckAndAddGroup()");
			}

			return 0;
		}

		/// <summary>
		/// The size list must give one boxed int per group, in the order GetGroupNames returned.
		/// Fields that share a group get the same offset. Fields with an empty group keep NoOfBytes
		/// 0, Offset 0 and a null PrevGroupValue.
		/// </summary>
		public long SetGroupSizes(ref ArrayList p_aGroupSizes)
		{
			int nOffset = 0;
			try
			{
				m_objDataGroup.SetGroupSize(ref m_astrGroupNames, ref p_aGroupSizes, ref nOffset);
				m_objSOPCondn.SetGroupSize(ref m_astrGroupNames, ref p_aGroupSizes, ref nOffset);
				m_objDataValidCondn.SetGroupSize(ref m_astrGroupNames, ref p_aGroupSizes, ref nOffset);
				m_objEOPCondn.SetGroupSize(ref m_astrGroupNames, ref p_aGroupSizes, ref nOffset);
				m_objAbortCondn.SetGroupSize(ref m_astrGroupNames, ref p_aGroupSizes, ref nOffset);
				m_objPortAddr.SetGroupSize(ref m_astrGroupNames, ref p_aGroupSizes, ref nOffset);

				//Adding this to reset the portaddr number of bytes to expected one
				//This is anamoly in card..Count is returning 8 even for data8..
				//We need to force the card to give correct result.
				
				if (String.CompareOrdinal(m_objPortAddr.GroupName, "Data8") == 0)
				{
					// Runs after SetGroupSize, so PrevGroupValue keeps the group's full size while
					// NoOfBytes becomes 1.
					m_objPortAddr.NoOfBytes = 1; 
				}

				m_objPortAddrCondn.SetGroupSize(ref m_astrGroupNames, ref p_aGroupSizes, ref nOffset);
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("Exception - GfBusDefnMgr:SetGroupSizes()");
			}

			return 0;
		}	
	}
}
