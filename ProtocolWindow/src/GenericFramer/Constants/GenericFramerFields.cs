/*
 * String constants for Generic Framer field names, comparison operations and radix choices. The
 * class holds only these constants, and its private constructor keeps it from being instantiated.
 */
namespace GenericFramer.Constants
{
	/// <summary>
	/// Various constants for Generic Framer.
	/// </summary>
	public class GenericFramerFields 
	{
		public const string DATA = "Data";
		public const string START_OF_PACKET = "Start of Packet";
		public const string DATA_VALID = "Data Valid";
		public const string END_OF_PACKET = "End of Packet";
		public const string PORT_ADDRESS_CONDITION = "Port Address Condition";
		public const string PORT_ADDRESS = "Port Address";
		public const string PACKET_LENGTH = "Packet Length";
		/// <summary>
		/// The two operation labels differ in form: one is a word and the other is the bare symbol
		/// "=".
		/// </summary>
		public const string OPERATION_TYPE_CHANGES = "Changes";
		public const string OPERATION_TYPE_EQUAL = "=";
		public const string RADIX_HEX = "Hex";
		public const string RADIX_BINARY = "Binary";

		/// <summary>
		/// Private constructor to avoid instantiation.
		/// </summary>
		private GenericFramerFields()
		{
		}

	}
}
