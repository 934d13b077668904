namespace BusScope.Enums
{
	/// <summary>
	/// Scope acquisition modes; NO_SCOPE means none attached.
	/// </summary>
	public enum ScopeAcquisitionMode
	{
		FASTACQ,
		WFMDB,
		FASTACQ_WFMDB,
		NO_SCOPE			// No Scope at all
	}
}
