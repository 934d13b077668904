namespace CommLib.Enums
{
    /// <summary>
    /// TLA module type
    /// </summary>
    public enum ModuleType
    {
        BANJO,
        STAGECOACH,
        JUPITER,
        DSO,
        SITH,
        JEDI,
        GREYHOUND,
        /// <summary>
        /// Values are implicit, so inserting a member above shifts every later value.
        /// </summary>
        INVALID,
        /// <summary>
        /// Module capabilities rather than families; 001 BdInstrument.InitModuleClocking keeps a
        /// fixed table of clocking modes for each of them.
        /// </summary>
        STATEONLY,
        MIXED,
        LOGICWITHSOFTWARE,
        LOGIC,
        MIXEDWITHSOFTWARE,
        RS232WITHSOFTWARE,
        
    }

    /// <summary>
    /// TLA plug-in type
    /// </summary>
    public enum TlaPlugInType
    {
	    AUTO_DESKEW,	// 0
	    IVERIFY,		// 1
	    PDE,			// 2
	    GRAPH_WINDOW,	// 3
	    PROTOCOL_WINDOW,// 4
	    /// <summary>
	    /// Equals the number of plug-in types above it, so new plug-ins go before it to keep the
	    /// count right.
	    /// </summary>
	    NUM_PLUGINS		// 5
    };

    /// <summary>
    /// Selection window type
    /// </summary>
    public enum SelectionType
    {
        CopyBitMap,
        Mark,
        Series,
        None
    };
}
