namespace GenericFramer.Constants
{
	/// <summary>
	/// Captures the constant values, properties and other metadata associated with 
	/// Generic Framer.  This includes naming conventions for the fields, 
	/// property names and property values, user profile properites, etc.
	/// </summary>
	public class GenericFramerFields
	{
		/// <summary>
		/// DATA
		/// </summary>
		public const string DATA = "Data";
		/// <summary>
		/// START OF PACKET
		/// </summary>
		public const string START_OF_PACKET = "Start of Packet";
		/// <summary>
		/// DATA VALID
		/// </summary>
		public const string DATA_VALID = "Data Valid";
		/// <summary>
		/// END OF PACKET
		/// </summary>
		public const string END_OF_PACKET = "End of Packet";
		/// <summary>
		/// ABORT CONDITION
		/// </summary>
		public const string PACKET_ABORT = "Abort Condition";

		/// <summary>
		/// PORT ADDRESS CONDITION
		/// </summary>
		public const string PORT_ADDRESS_CONDITION = "Port Address Condition";

		/// <summary>
		/// PORT ADDRESS
		/// </summary>
		public const string PORT_ADDRESS = "Port Address";

		/// <summary>
		/// PACKET LENGTH
		/// </summary>
		public const string PACKET_LENGTH = "Packet Length";

		/// <summary>
		/// OPERATION_TYPE_CHANGES
		/// </summary>
		public const string OPERATION_TYPE_CHANGES = "Changes";

		/// <summary>
		/// OPERATION_TYPE_EQUAL
		/// </summary>
		public const string OPERATION_TYPE_EQUAL = "=";

		/// <summary>
		/// Radix Hex
		/// </summary>
		public const string RADIX_HEX = "Hex";

		/// <summary>
		/// Radix Binary
		/// </summary>
		public const string RADIX_BINARY = "Binary";

		#region constructors and destructors

		/// <summary>
		/// Constructors should always be private as this class will be 
		/// accessed statically.
		/// 
		/// Constructor
		/// </summary>
		private GenericFramerFields()
		{
		}

		#endregion

	}

}
