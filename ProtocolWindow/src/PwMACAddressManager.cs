/*
 * Maps three-byte hex prefixes, written as strings such as "00 00 0C", to vendor names, using one
 * static Hashtable shared by every instance. Constructing an instance, directly or through the
 * lazily created shared one from GetPwMACAddressManager, runs Initialize, which fills the table
 * once and records that in a static flag. GetVendorName is static and reads the table as it
 * stands, so it finds nothing until some instance has been constructed. Dispose clears the table,
 * the flag and the shared reference, so the next construction loads the table again.
 */
using System;

/// <summary>
/// Summary description for PwMACAddressManager.
/// </summary>
public class PwMACAddressManager
{
    public PwMACAddressManager()
    {
        // Initialize's result is dropped here, so a failed load is not reported to whoever
        // constructs the object. A construction after the first is cheap because the flag makes
        // Initialize return at once.
        Initialize();
    }

    /// <summary>
    /// The first call creates the shared instance and thereby loads the table. Later calls return
    /// the same object until Dispose sets the static reference back to null.
    /// </summary>
    static public PwMACAddressManager GetPwMACAddressManager()
    {
        if (m_objMACAddrManager == null)
        {
            m_objMACAddrManager = new PwMACAddressManager();
        }

        return m_objMACAddrManager;
    }

    /// <summary>
    /// Returns 0 when the table is loaded or was already marked loaded, and -1 if any Add throws.
    /// Being static, it works on the shared table no matter which instance triggered it.
    /// </summary>
    protected static Int64 Initialize()
    {
        Int64 nResult = 0;

        if (m_bInitialized)
        {
            return nResult;
        }

        try
        {
            //
            // Simply construct the table with all available entries.
            //
            m_aMACVendorTable.Add("00 00 00", "XEROX CORPORATION");
            // Keys must be two uppercase hex digits per byte separated by single spaces, because
            // lookup is an exact, case-sensitive string match. "00 00 0C" finds an entry while
            // "00:00:0C" or "00 00 0c" does not. Each Add throws on a key already present, which
            // would end the load at that line.
            m_aMACVendorTable.Add("00 00 01", "XEROX CORPORATION");
            m_aMACVendorTable.Add("00 00 02", "XEROX CORPORATION");
            m_aMACVendorTable.Add("00 00 03", "XEROX CORPORATION");
            m_aMACVendorTable.Add("00 00 04", "XEROX CORPORATION");
            m_aMACVendorTable.Add("00 00 05", "XEROX CORPORATION");
            m_aMACVendorTable.Add("00 00 06", "XEROX CORPORATION");
            m_aMACVendorTable.Add("00 00 07", "XEROX CORPORATION");
            m_aMACVendorTable.Add("00 00 08", "XEROX CORPORATION");
            m_aMACVendorTable.Add("00 00 09", "XEROX CORPORATION");
            // Vendor text is stored exactly as written and is not normalised. The same vendor
            // appears as "CISCO SYSTEMS, INC.", "Cisco Systems, Inc.", "Cisco Systems Inc.",
            // "Cisco Systems" and "Cisco". Code comparing returned names must allow for those
            // differences, and likewise for the IBM, Intel and Compaq spellings.
            m_aMACVendorTable.Add("00 00 0C", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 00 1C", "BELL TECHNOLOGIES");
            m_aMACVendorTable.Add("00 00 75", "Nortel Networks");
            m_aMACVendorTable.Add("00 00 F8", "DIGITAL EQUIPMENT CORPORATION");
            m_aMACVendorTable.Add("00 01 42", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 01 43", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 01 63", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 01 64", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 01 81", "Nortel Networks");
            m_aMACVendorTable.Add("00 01 96", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 01 97", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 01 AF", "Motorola Computer Group");
            m_aMACVendorTable.Add("00 01 C7", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 02 4A", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 02 4B", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 02 55", "IBM Corporation");
            m_aMACVendorTable.Add("00 02 7D", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 02 7E", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 02 A5", "Compaq Computer Corporation");
            m_aMACVendorTable.Add("00 02 EE", "Nokia Danmark A/S");
            m_aMACVendorTable.Add("00 02 FC", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 02 FD", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 03 31", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 03 32", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 03 47", "Intel Corporation");
            m_aMACVendorTable.Add("00 03 4B", "Nortel Networks");
            m_aMACVendorTable.Add("00 03 6B", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 03 9F", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 03 A0", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 03 E3", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 03 E4", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 03 FD", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 03 FE", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 04 38", "Nortel Networks");
            m_aMACVendorTable.Add("00 04 4D", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 04 4E", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 04 6D", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 04 6E", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 04 DC", "Nortel Networks");
            m_aMACVendorTable.Add("00 04 DD", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 04 DE", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 05 31", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 05 32", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 05 5E", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 05 5F", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 05 73", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 05 74", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 05 DC", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 05 DD", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 06 28", "Cisco Systems, Inc.");
            // Adjacent keys can belong to different vendors, so a vendor cannot be inferred from
            // neighbouring entries. Only the exact key gives its name.
            m_aMACVendorTable.Add("00 06 29", "IBM CORPORATION");
            m_aMACVendorTable.Add("00 06 2A", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 06 52", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 06 53", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 06 7C", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 06 C1", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 06 D6", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 06 D7", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 08 7C", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 08 7D", "Cisco Systems Inc.");
            m_aMACVendorTable.Add("00 08 C2", "Cisco Systems");
            m_aMACVendorTable.Add("00 09 11", "Cisco Systems");
            m_aMACVendorTable.Add("00 09 12", "Cisco Systems");
            m_aMACVendorTable.Add("00 09 43", "Cisco Systems");
            m_aMACVendorTable.Add("00 09 44", "Cisco Systems");
            m_aMACVendorTable.Add("00 09 6B", "IBM Corporation");
            m_aMACVendorTable.Add("00 09 E8", "Cisco Systems");
            m_aMACVendorTable.Add("00 09 E9", "Cisco Systems");
            m_aMACVendorTable.Add("00 0A 41", "Cisco Systems");
            m_aMACVendorTable.Add("00 0A 42", "Cisco Systems");
            m_aMACVendorTable.Add("00 0A B7", "Cisco Systems");
            m_aMACVendorTable.Add("00 0A B8", "Cisco Systems");
            m_aMACVendorTable.Add("00 0B BE", "Cisco Systems");
            m_aMACVendorTable.Add("00 0B BF", "Cisco Systems");
            m_aMACVendorTable.Add("00 0B FC", "Cisco Systems");
            m_aMACVendorTable.Add("00 0B FD", "Cisco Systems");
            m_aMACVendorTable.Add("00 0C 30", "Cisco");
            m_aMACVendorTable.Add("00 0C 31", "Cisco");
            m_aMACVendorTable.Add("00 0C 85", "Cisco Systems");
            m_aMACVendorTable.Add("00 0C 86", "Cisco Systems");
            m_aMACVendorTable.Add("00 0C CE", "Cisco Systems");
            m_aMACVendorTable.Add("00 0C CF", "Cisco Systems");
            m_aMACVendorTable.Add("00 0C F1", "Intel Corporation");
            m_aMACVendorTable.Add("00 0C F8", "Nortel Networks");
            // Hashtable keeps no insertion order, so the ascending order of these lines affects
            // nothing at run time. Enumerating the table yields entries in no defined order.
            m_aMACVendorTable.Add("00 10 07", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 10 0B", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 10 0D", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 10 11", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 10 14", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 10 1F", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 10 2F", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 10 45", "Nortel Networks");
            m_aMACVendorTable.Add("00 10 54", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 10 79", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 10 7B", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 10 A6", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 10 BC", "Nortel Networks");
            m_aMACVendorTable.Add("00 10 F6", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 20 35", "IBM CORPORATION");
            m_aMACVendorTable.Add("00 20 75", "MOTOROLA COMMUNICATION ISRAEL");
            m_aMACVendorTable.Add("00 20 7B", "Intel Corporation");
            m_aMACVendorTable.Add("00 20 D8", "Nortel Networks");
            m_aMACVendorTable.Add("00 30 19", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 30 65", "APPLE COMPUTER, INC.");
            m_aMACVendorTable.Add("00 30 6D", "LUCENT TECHNOLOGIES");
            m_aMACVendorTable.Add("00 30 71", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 30 78", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 30 7B", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 30 80", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 30 85", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 30 94", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 30 96", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 30 A3", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 30 B6", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 30 C5", "CADENCE DESIGN SYSTEMS");
            m_aMACVendorTable.Add("00 30 CD", "CONEXANT SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 30 F2", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 40 43", "NOKIA TELECOMMUNICATIONS");
            m_aMACVendorTable.Add("00 50 0B", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 50 0F", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 50 50", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 50 53", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 50 54", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 50 73", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 50 80", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 50 8B", "COMPAQ COMPUTER CORPORATION");
            m_aMACVendorTable.Add("00 50 A2", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 50 A7", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 50 BD", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 50 E2", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 50 F0", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 60 1D", "LUCENT TECHNOLOGIES");
            m_aMACVendorTable.Add("00 60 2F", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 60 37", "PHILIPS SEMICONDUCTORS");
            m_aMACVendorTable.Add("00 60 38", "Nortel Networks");
            m_aMACVendorTable.Add("00 60 3E", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 60 47", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 60 5C", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 60 83", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 80 AE", "HUGHES NETWORK SYSTEMS");
            m_aMACVendorTable.Add("00 90 21", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 90 2B", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 90 5F", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 90 6D", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 90 6F", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 90 92", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 90 A6", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 90 AB", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 90 B1", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 90 D9", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 A0 FF", "TELLABS OPERATIONS, INC.");
            m_aMACVendorTable.Add("00 AA 00", "INTEL CORPORATION");
            m_aMACVendorTable.Add("00 AA 01", "INTEL CORPORATION");
            m_aMACVendorTable.Add("00 AA 02", "INTEL CORPORATION");
            m_aMACVendorTable.Add("00 B0 09", "Grass Valley Group");
            m_aMACVendorTable.Add("00 B0 4A", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 B0 64", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 B0 8E", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 B0 C2", "Cisco Systems, Inc.");
            m_aMACVendorTable.Add("00 D0 06", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 D0 58", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 D0 63", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 D0 77", "LUCENT TECHNOLOGIES");
            m_aMACVendorTable.Add("00 D0 90", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 D0 97", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 D0 B7", "INTEL CORPORATION");
            m_aMACVendorTable.Add("00 D0 B9", "MICROTEK INTERNATIONAL, INC.");
            m_aMACVendorTable.Add("00 D0 BA", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 D0 BB", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 D0 BC", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 D0 C0", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 D0 D3", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 D0 E4", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 D0 F6", "Alcatel Canada");
            m_aMACVendorTable.Add("00 D0 FF", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 E0 03", "NOKIA WIRELESS BUSINESS COMMUN");
            m_aMACVendorTable.Add("00 E0 14", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 E0 1E", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 E0 34", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 E0 4F", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 E0 8F", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 E0 A3", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 E0 B0", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 E0 E7", "RAYTHEON E-SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 E0 F7", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 E0 F9", "CISCO SYSTEMS, INC.");
            m_aMACVendorTable.Add("00 E0 FC", "HUAWEI TECHNOLOGIES CO., LTD.");
            m_aMACVendorTable.Add("00 E0 FE", "CISCO SYSTEMS, INC.");
            // Keys whose first group is not 00 are handled exactly like the others. Only the full
            // three-group string is compared, never a part of it.
            m_aMACVendorTable.Add("08 00 06", "SIEMENS AG");
            m_aMACVendorTable.Add("08 00 11", "TEKTRONIX INC.");
            m_aMACVendorTable.Add("08 00 28", "Texas Instruments");
            m_aMACVendorTable.Add("08 00 2B", "DIGITAL EQUIPMENT CORPORATION");
            m_aMACVendorTable.Add("08 00 30", "NETWORK RESEARCH CORPORATION");
            m_aMACVendorTable.Add("08 00 46", "SONY CORPORATION LTD.");
            m_aMACVendorTable.Add("08 00 47", "SEQUENT COMPUTER SYSTEMS INC.");
            m_aMACVendorTable.Add("08 00 5A", "IBM CORPORATION");
            m_aMACVendorTable.Add("08 00 69", "SILICON GRAPHICS INC.");
            m_aMACVendorTable.Add("08 00 6A", "ATT BELL LABORATORIES");
            m_aMACVendorTable.Add("10 00 5A", "IBM CORPORATION");
            m_aMACVendorTable.Add("80 00 10", "ATT BELL LABORATORIES");
            m_aMACVendorTable.Add("AA 00 00", "DIGITAL EQUIPMENT CORPORATION");
            m_aMACVendorTable.Add("AA 00 01", "DIGITAL EQUIPMENT CORPORATION");
            m_aMACVendorTable.Add("AA 00 02", "DIGITAL EQUIPMENT CORPORATION");
            m_aMACVendorTable.Add("AA 00 03", "DIGITAL EQUIPMENT CORPORATION");
            // When the last entry is added without an exception, nResult stays 0 and the load
            // counts as successful.
            m_aMACVendorTable.Add("AA 00 04", "DIGITAL EQUIPMENT CORPORATION");
        }
        catch (Exception)
        {
            // An exception from any Add stops the block there, so entries after the failing line
            // are absent while earlier ones stay in the table.
            nResult = -1;
        }

        // The flag is set even after a failure, so later calls return 0 without retrying and the
        // partial table stays as it is until Dispose resets the flag.
        m_bInitialized = true;

        return nResult;
    }

    /// <summary>
    /// A repeated or null key throws inside Add and is swallowed, so the value already stored is
    /// kept. If this runs before Initialize with a key that Initialize also adds, that Add throws
    /// and the load stops at that key with -1.
    /// </summary>
    protected static void AddVendor(string p_sMACAddress, string p_sVendor)
    {
        try
        {
            m_aMACVendorTable.Add(p_sMACAddress, p_sVendor);
        }
        catch (Exception)
        {
            // ignore duplicate problem.
        }
    }

    /// <summary>
    /// An unknown key makes the indexer return null and ToString throw, and a null key makes the
    /// indexer throw. Either way the catch leads to a null result. For example, "00 00 0C" gives
    /// "CISCO SYSTEMS, INC." while "00 00 0D" gives null. No load is triggered here, so a call
    /// before any instance exists also returns null.
    /// </summary>
    public static string GetVendorName(string p_sMACAddress)
    {
        try
        {
            return (m_aMACVendorTable[p_sMACAddress].ToString());
        }
        catch (Exception)
        {
        }
        return (null);
    }

    /// <summary>
    /// Although an instance method, this resets static state shared by every instance, so other
    /// holders of a manager also lose the table.
    /// </summary>
    public void Dispose()
    {
        if (m_objMACAddrManager != null)
        {
            m_objMACAddrManager = null;
        }
        // Clearing the flag is what lets the next construction reload the table. If it stayed
        // true, Initialize would return early and leave the cleared table empty.
        m_bInitialized = false;
        if ((m_aMACVendorTable != null) && (m_aMACVendorTable.Count > 0))
        {
            m_aMACVendorTable.Clear();
        }
    }

    /// <summary>
    /// Static field initializers run before the first use of the class, so the table already exists
    /// when the constructor calls Initialize.
    /// </summary>
    protected static PwMACAddressManager m_objMACAddrManager = null;
    protected static bool m_bInitialized = false;
    protected static System.Collections.Hashtable m_aMACVendorTable = new System.Collections.Hashtable();
}
