/*
 * Holds one bus definition as a plain mutable record: a name, a group, a value string, the radix
 * that value is written in, and the comparison operation applied to it. Each property reads or
 * writes its backing field directly, with no validation.
 */
using GenericFramer.Constants;

namespace ProtocolWindow.Model
{
	/// <summary>
	/// Summary description for PwBusDefinition.
	/// </summary>
	public class PwBusDefinition
	{
		public PwBusDefinition()
		{
		}

		#region Public Members
		public string Name 
		{
			get 
			{
				return m_sName;
			}
			set 
			{
				m_sName = value;
			}
		}

		public string Group 
		{
			get 
			{
				return m_sGroup;
			}
			set 
			{
				m_sGroup = value;
			}
		}

		public string Value 
		{
			get 
			{
				return m_sValue;
			}
			set 
			{
				m_sValue = value;
			}
		}

		public Radix ValueRadix 
		{
			get 
			{
				return m_eRadix;
			}
			set 
			{
				m_eRadix = value;
			}
		}

		public OperationType Operation 
		{
			get 
			{
				return m_eOperationType;
			}
			set 
			{
				m_eOperationType = value;
			}
		}
		#endregion

		#region Private Members
		/// <summary>
		/// The strings start empty rather than null, so readers need no null check. A new
		/// definition defaults to Hex radix and the Equal operation.
		/// </summary>
		private string m_sName = "";
		private string m_sGroup = "";
		private string m_sValue = "";
		private Radix m_eRadix = Radix.Hex;
		private OperationType m_eOperationType = OperationType.Equal;
		#endregion
	}
}
