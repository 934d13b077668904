using System;
using System.Collections;
using ProtocolWindow.Utils;

namespace FramerInterface
{
	/// <summary>
	/// FramerInstantiationAttribute Class [AttributeUsage(AttributeTargets.All)]
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class FramerInstantiationAttribute : Attribute
    {
		private bool m_bInstantiate                    = false;
		
		/// <summary>
		/// Public field for handing a packet along with the attribute instance.
		/// </summary>
		public PwPacket m_objPwPacket                  = null;              // Used to pass packets

		#region Constructor For FramerInstantiationAttribute Class (SHORT PUBLIC INTERFACE METHOD)
		public FramerInstantiationAttribute(bool p_bInstantiate)
		{
			m_bInstantiate = p_bInstantiate;
		}
		#endregion
	}

    
    ///	<summary>This interface provides a common set of variables and commands for implementing Framer DLLs.</summary>
	[FramerInstantiation(false)]
    public interface IFramerInterface
    {
        /// <summary>
        /// Most members return long as a status code and hand results back through ref parameters.
        /// </summary>
        long PacketCount(ref int p_nPacketCount);
        long GetGroupNames(ref string[] p_sGroupNames);
        long GetGroupSize(ref ArrayList p_aGroupSizes);
        /// <summary>
        /// Data comes back as a two-dimensional byte array in one call rather than per packet.
        /// </summary>
        long GetData(ref byte[,] p_Data);

        /// <summary>
        /// StartFraming() is the primary entrance into the portion of a Framer that defines the physical bus to the logical sample channels. 
        /// The logical sample channel can be anything: speed, RPM, pedal position, etc.
        /// This is the controlling function for Framers. 
        /// </summary>
        /// <param name="p_aPacketList">the packet list</param>
        /// <param name="p_aSampleList">the sample list</param>
        long StartFraming(ref ArrayList p_aPacketList, ref ArrayList p_aSampleList);

        long GetCurrentPacketList(ref ArrayList p_aPacketList);
        long GetCurrentSampleList(ref ArrayList p_aSampleList);
        long GetFramerOptions(ref string p_sFramerOptionsSet);
        /// <summary>
        /// Command/Interface for framer developers/programmers to be able to set options needed to be set in order to view a specific hardware specification/channel
        /// </summary>
        /// <param name="p_sFramerOptions"></param>
        /// <param name="p_sFramerErrorMessage"></param>
        long SetFramerOptions(ref string p_sFramerOptions, ref string p_sFramerErrorMessage);
        
        /// <summary>
        /// Reports whether the current framer supports the interface-specific "across gaps" option
        /// </summary>
        long GetFramerAcrossGaps(ref bool p_bEnableAcrossGaps);
        
        void Dispose();
        long SetBusName(ref string p_sBusName);
        long SetGroupSizes(ref ArrayList p_aGroupSizes);
        /// <summary>
        /// Passing true asks a running StartFraming call to stop.
        /// </summary>
        void AbortFraming(bool p_bAbort);
    }
}
