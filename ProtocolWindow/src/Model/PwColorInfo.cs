/*
 * Pairs a protocol name with the display color used for it. Copy takes both values from another
 * instance.
 */
namespace ProtocolWindow.Model
{
	/// <summary>
	/// Summary description for PwColorInfo.
	/// </summary>
	public class PwColorInfo
	{
		private System.Drawing.Color m_ProtocolColor;
		private string m_sProtocolName;

		public PwColorInfo()
		{
		}

		public void Initialize()
		{
		}

		#region public members

		public System.Drawing.Color ProtocolColor
		{
		   get{
			   return m_ProtocolColor;
		   }
		   set{
			   m_ProtocolColor = value;
			}	
		}

		public string ProtocolName
		{
			get{
				return m_sProtocolName;
				}
			set{
					m_sProtocolName = value;
				}
		}
		#endregion

		/// <summary>
		/// Reads both values from the argument without reassigning the ref, so a null argument
		/// throws.
		/// </summary>
		public void Copy(ref PwColorInfo p_objColorInfo )
		{
			ProtocolName = p_objColorInfo.ProtocolName;
			ProtocolColor = p_objColorInfo.ProtocolColor;
		}

	}
}
