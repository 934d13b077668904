/*
 * Holds one named BusScope setup, made of channel, clock, analysis and interprobing child setups
 * plus a module-selection array, and sends it to BsComponentManager.BsService before an analysis.
 * Initialize, LoadSetup or CopyFrom must run first, because they create the children that the
 * other methods dereference. SaveSetup and LoadSetup share keys built from an "instrument-setup"
 * index suffix. The interprobing child is not saved, and loading rebuilds it from Initialize
 * defaults. Duplicate, RollBack and Commit form an edit transaction: Duplicate snapshots the
 * description, the module flags and each child, RollBack restores them, and Commit drops the
 * snapshot. SetBusScopeSettings sends clocking, channel and analysis settings to the service in
 * that order and stops at the first failure.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Zalrotor.LogicAnalyzer;
using Zalrotor.LogicAnalyzer.TpiNet;

using BusScope.Enums;

using CommLib.Enums;
using CommLib.Model;
using Zalrotor.LogicAnalyzer.Common;




namespace BusScope.Model
{
	public partial class BsSetup
	{
		#region Constants

		/// <summary>
		/// Divisor applied to VerticalMin and VerticalMax in SetAnalysisInfo before they go to
		/// SetVertical; for example 250000000000 becomes 0.25.
		/// </summary>
		private const double TENTOTHEPOWEROF12 = 1000000000000.0;		
		/// <summary>
		/// Stop time that SetAnalysisInfo replaces with 0 before assigning it to AnalysisTime.
		/// </summary>
		private const int ONEMINUTE = 60;

		#endregion
		#region Enums

		/// <summary>
		/// Selects whether CheckRisingOrFallingEdge reads the clock edge or the qualifier edge of
		/// the clock setup.
		/// </summary>
		private enum EDGE
		{
			CLOCK = 0,
			QUAL = 1
		}

		#endregion
		#region Properties

		public bool NewSetup 
		{
			get {return(m_bNewSetup);}
			set {m_bNewSetup = true; }
		}

		public bool SetupDefaulted 
		{
			get {return m_bDefaulted;}
			set {m_bDefaulted = value;}
		}	

		public string SetupName 
		{
			get {return(m_sSetupName);}
			set {m_sSetupName = value;}
		}	

		public string SetupDescription 
		{
			get {return(m_sSetupDescription);}
			set {m_sSetupDescription = value;}
		}	

		/// <summary>
		/// Write-only. LoadSetup and CopyFrom hand this instrument to the children they create, so
		/// it must be assigned before either is called.
		/// </summary>
		public BsInstrument Instrument 
		{
			set 
			{
				m_objInstrument = value;
			}
		}

		public BsChannelSetup ChannelSetup 
		{
			get { return (m_objChannelSetup);}
		}

		public BsClockSetup ClockSetup 
		{
			get { return (m_objClockSetup);}
		}

		public BsAnalysisSetup AnalysisSetup 
		{
			get { return (m_objAnalysisSetup);}
		}

		public BsInterprobingSetup ProbingSetup 
		{
			get { return (m_objProbingSetup);}
		}

		/// <summary>
		/// Returns the stored array itself, so element changes made by the caller change this
		/// setup's selection directly.
		/// </summary>
		public bool[] ModulesSelected 
		{
			get {return(m_aModulesSelected);}
			set {m_aModulesSelected = value;}
		}
		
		#endregion
		#region Data Members

		private string m_sSetupName = "";									// The setup name.

		private string m_sSetupDescription = "";							// The setup description.
		private BsChannelSetup m_objChannelSetup = null;					// The setup's channel settings.
		private BsClockSetup m_objClockSetup = null;						// The setup's clock settings.
		private BsAnalysisSetup m_objAnalysisSetup = null;					// The setup's analysis settings.							
		private BsInterprobingSetup m_objProbingSetup = null;				// The setup's inter probing settings.

		/// <summary>
		/// Source of ModuleInterface and InstrumentChannels when settings are sent, and the
		/// instrument given to the channel, clock and probing children.
		/// </summary>
		private BsInstrument m_objInstrument = null;

		// For duplicated setups.
		private string m_sDupSetupDescription = "";							// duplicate setup settings

		private bool m_bNewSetup = false;
		/// <summary>
		/// True between Duplicate and the next RollBack, Commit or ClearData; it stops a second
		/// Duplicate from overwriting the first snapshot.
		/// </summary>
		private bool m_bDuplicated = false;
		private bool m_bDefaulted = false;
		private bool[] m_aModulesSelected = new bool[5];
		/// <summary>
		/// Snapshot copy of the module flags; RollBack and Commit set it to null.
		/// </summary>
		private bool[] m_aDupModulesSelected = new bool[5];

		#endregion

		#region Constructors
		public BsSetup()
		{
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Builds every child from scratch and replaces any earlier ones; the analysis child is the
		/// only one not given the instrument.
		/// </summary>
		public void Initialize(BsInstrument p_objInstrument)
		{
			m_objInstrument = p_objInstrument;

			// Initialize channel settings.
			m_objChannelSetup = new BsChannelSetup();
			m_objChannelSetup.Initialize(m_objInstrument);

			// Initialize clock settings.
			m_objClockSetup = new BsClockSetup();
			m_objClockSetup.Initialize(m_objInstrument);

			// Initialize analysis settings.
			m_objAnalysisSetup = new BsAnalysisSetup();
			m_objAnalysisSetup.Initialize();

			// Initialize Probing settings.
			m_objProbingSetup = new BsInterprobingSetup();
			m_objProbingSetup.Initialize(m_objInstrument);

			// Initialize array that keeps track of which slots are in use.
			m_aModulesSelected = new bool[5];
		}

		/// <summary>
		/// Afterwards the children, strings and arrays are null, so methods that use them fail
		/// until Initialize runs again.
		/// </summary>
		public void Dispose()
		{
			m_sDupSetupDescription = null;
			m_sSetupName = null;
			m_sSetupDescription = null;

			if (m_objChannelSetup != null)
			{
				m_objChannelSetup.Dispose();
				m_objChannelSetup = null;
			}

			if (m_objClockSetup != null)
			{
				m_objClockSetup.Dispose();
				m_objClockSetup = null;
			}

			if (m_objAnalysisSetup != null)
			{
				m_objAnalysisSetup.Dispose();
				m_objAnalysisSetup = null;
			}

			if (m_objProbingSetup != null)
			{
				m_objProbingSetup.Dispose();
				m_objProbingSetup = null;
			}

			m_aModulesSelected = null;
			m_aDupModulesSelected = null;
		}

		/// <summary>
		/// Keeps the setup name and the child objects and resets only their data. A pending
		/// snapshot is dropped by clearing the flag, without rolling back.
		/// </summary>
		public void ClearData()
		{
			m_bDuplicated = false;
			m_aModulesSelected = new bool[5];

			if (m_objAnalysisSetup != null)
			{
				m_objAnalysisSetup.ClearData();
			}
			
			if (m_objChannelSetup != null)
			{
				m_objChannelSetup.ClearData();
			}

			if (m_objClockSetup != null)
			{
				m_objClockSetup.ClearData();
			}

			if (m_objProbingSetup != null)
			{
				m_objProbingSetup.ClearData();
			}						
			
			m_sSetupDescription = "";
		}


		/// <summary>
		/// p_sInstrumentSetupIndex must have the form SaveSetup builds, such as "0-2". With
		/// p_bReplace true the stored name is not read and p_sNewSetupName is used instead.
		/// </summary>
		public void LoadSetup(string p_sInstrumentSetupIndex, SerializationInfo p_objLoadInfo, 
			string p_sNewSetupName, bool p_bReplace)
		{
			// Any failure is traced and rethrown; the setup can be left half loaded, with some
			// children new and some older ones still in place.
			try
			{
				if(p_bReplace)
				{
					m_sSetupName = p_sNewSetupName;
				}
				else
				{
					m_sSetupName = p_objLoadInfo.GetString("BsSetupName" + p_sInstrumentSetupIndex);
				}
				m_sSetupDescription	= p_objLoadInfo.GetString("BsSetupDes" + p_sInstrumentSetupIndex);

				// Each child is rebuilt and reads its own keys with the same index suffix.
				m_objChannelSetup = new BsChannelSetup();
				m_objChannelSetup.Instrument = m_objInstrument;
				m_objChannelSetup.LoadChannelSetup(p_sInstrumentSetupIndex, m_objInstrument, p_objLoadInfo);

				m_objClockSetup = new BsClockSetup();
				m_objClockSetup.Instrument = m_objInstrument;
				m_objClockSetup.LoadClockSetup(p_sInstrumentSetupIndex, m_objInstrument, p_objLoadInfo);

				m_objAnalysisSetup = new BsAnalysisSetup();
				m_objAnalysisSetup.LoadAnalysisSetup(p_sInstrumentSetupIndex, p_objLoadInfo);

				// Initialize Probing Setup
				m_objProbingSetup = new BsInterprobingSetup();
				// SaveSetup writes no interprobing keys, so this child always starts from
				// Initialize defaults.
				m_objProbingSetup.Initialize(m_objInstrument);

				// Replaces the array with the deserialized one, whose length is whatever was
				// saved.
				m_aModulesSelected = (bool[])p_objLoadInfo.GetValue("BsSetupModSel" + p_sInstrumentSetupIndex, typeof(bool[]));
			}
			catch
			{
				Trace.WriteLine("Exception in LoadSetup() BsSetup.cs");
				throw;
			}		
		}

		/// <summary>
		/// For p_nInstIndex 1 and p_nSetupIndex 3 the suffix is "1-3", so the name is stored under
		/// "BsSetupName1-3". The children write their own keys from the same two indexes.
		/// </summary>
		public void SaveSetup(int p_nInstIndex, int p_nSetupIndex, SerializationInfo p_objSaveInfo)
		{
			string sIndex = p_nInstIndex.ToString() + "-" + p_nSetupIndex.ToString();

			p_objSaveInfo.AddValue("BsSetupName" + sIndex, m_sSetupName);
			p_objSaveInfo.AddValue("BsSetupDes" + sIndex, m_sSetupDescription);

			m_objAnalysisSetup.SaveAnalysisSetup(p_nInstIndex, p_nSetupIndex, p_objSaveInfo);
			m_objChannelSetup.SaveChannelSetup(p_nInstIndex, p_nSetupIndex, p_objSaveInfo);
			m_objClockSetup.SaveClockSetup(p_nInstIndex, p_nSetupIndex, p_objSaveInfo);

			p_objSaveInfo.AddValue("BsSetupModSel" + sIndex, m_aModulesSelected);
		}
		
		///////////////////////////////////////////////////
		public void CopyFrom(BsSetup p_objBsSetup)
		///////////////////////////////////////////////////
		{
			// The children are new objects, not shared with the source. Each is given this setup's
			// instrument before copying, so the copy keeps its own instrument.
			m_sSetupName = p_objBsSetup.SetupName;
			m_sSetupDescription	= p_objBsSetup.SetupDescription;

			m_aModulesSelected = new bool[5];
			// The source array must have at most five entries, or CopyTo throws.
			p_objBsSetup.ModulesSelected.CopyTo(m_aModulesSelected, 0);

			m_objChannelSetup = new BsChannelSetup();
			m_objChannelSetup.Instrument = m_objInstrument;
			m_objChannelSetup.CopyFrom(p_objBsSetup.ChannelSetup);

			m_objClockSetup = new BsClockSetup();
			m_objClockSetup.Instrument = m_objInstrument;
			m_objClockSetup.CopyFrom(p_objBsSetup.ClockSetup);

			m_objAnalysisSetup = new BsAnalysisSetup();
			m_objAnalysisSetup.CopyFrom(p_objBsSetup.AnalysisSetup);

			// Initialize Probing Setup
			m_objProbingSetup = new BsInterprobingSetup();
			m_objProbingSetup.Instrument = m_objInstrument;
			m_objProbingSetup.CopyFrom(p_objBsSetup.ProbingSetup);
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Set BusScope properties.
		/// </summary>
		public bool SetBusScopeSettings(bool p_bAnalyze)
		{
			// The service is reset to defaults before this setup's values are applied. A failure
			// to select the module returns false with no message, even when p_bAnalyze is true.
			BsComponentManager.BsService.Default();
			try
			{
				BsComponentManager.BsService.CurrentModule = m_objInstrument.ModuleInterface;
			}
			catch
			{
				return(false);
			}

			// The first step that returns false stops the rest, so later settings are not sent.
			// p_bAnalyze decides whether warnings are shown.
			if(!SetClockQualInfo(p_bAnalyze))
				return(false);

			if(!SetChannelsInfo(p_bAnalyze))
				return(false);
		
			if(!SetAnalysisInfo(p_bAnalyze))
				return(false);

			return(true);
		}

		///////////////////////////////////
		public void Duplicate()
		///////////////////////////////////
		{
			// A second call before RollBack or Commit does nothing, so the first snapshot is kept.
			// The setup name is not part of the snapshot.
			if (!m_bDuplicated)
			{
				m_sDupSetupDescription = string.Copy(m_sSetupDescription);
				m_aDupModulesSelected = new bool[5];
				m_aModulesSelected.CopyTo(m_aDupModulesSelected, 0);

				// duplicate the channel settings
				m_objChannelSetup.Duplicate();

				// duplicate the clock setup
				m_objClockSetup.Duplicate();

				// duplicate all analysis setup options
				m_objAnalysisSetup.Duplicate();

				// duplicate interprobing setups
				m_objProbingSetup.Duplicate();
				m_bDuplicated = true;
			}
		}

		////////////////////////////
		public void RollBack()
		////////////////////////////
		{
			// Does nothing without a prior Duplicate. The module flags are copied into the
			// existing array rather than replacing it, so a reference obtained from
			// ModulesSelected sees the restored values.
			if (m_bDuplicated)
			{
				m_sSetupDescription = m_sDupSetupDescription;
				m_aDupModulesSelected.CopyTo(m_aModulesSelected, 0);
				m_aDupModulesSelected = null;

				// rollback the channel setup
				m_objChannelSetup.RollBack();
				
				// rollback the clock setup
				m_objClockSetup.RollBack();

				// rollback analysis setup options
				m_objAnalysisSetup.RollBack();

				// rollback interprobing setups
				m_objProbingSetup.RollBack();
				m_sDupSetupDescription = "";
							

				// Clear the duplicate.
				m_objChannelSetup.ClearDuplicate();
				m_objClockSetup.ClearDuplicate();
				m_objAnalysisSetup.ClearDuplicate();
				m_objProbingSetup.ClearDuplicate();
				m_bDuplicated = false;
			}
		}

		////////////////////////////
		public void Commit()
		////////////////////////////
		{
			// Runs whether or not Duplicate was called, and also clears the NewSetup and
			// SetupDefaulted flags.
			m_sDupSetupDescription = "";			
			m_bNewSetup = false;
			m_bDefaulted = false;
			
			// commit the channel setup duplicates.
			m_objChannelSetup.ClearDuplicate();

			// commit the clock setup duplicates.
			m_objClockSetup.ClearDuplicate();

			// commit analysis duplicate
			m_objAnalysisSetup.ClearDuplicate();

			// commit interprobing
			m_objProbingSetup.ClearDuplicate();

			m_aDupModulesSelected = null;
			
			// clear the duplicate
			m_bDuplicated = false;
		}

		#region BusScope Interface

		//////////////////////////////////////////
		private bool SetChannelsInfo(bool p_bAnalyze)
		//////////////////////////////////////////
		{
			int nInstrumentChannels = 0;
			int nAnalysisChannels = 0;
			IChannelBit[] aBits = null;

			// Collects, in instrument order, each channel whose SelectionList entry has Analysis
			// set. With four channels flagged true, false, true, false and AnalysisChannelsCount
			// 2, aBits holds channels 0 and 2. The count must equal the number of flagged entries,
			// and SelectionList needs an entry for each instrument channel.
			nInstrumentChannels = m_objInstrument.InstrumentChannels.Count;
			nAnalysisChannels = m_objChannelSetup.AnalysisChannelsCount;
			aBits = new IChannelBit[nAnalysisChannels];
			int j = 0;

			// With no channel selected the service is not called and false is returned; the
			// warning appears only when analyzing.
			if(nAnalysisChannels == 0)
			{
				// Generate message
				if(p_bAnalyze)
				{
					CmErrorManager.Show(CmErrorManager.ErrorType.MSG_NO_CHANNELS_SELECTED3, TlaPlugInType.IVERIFY, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}

				return(false);
			}
			for (int i = 0; i < nInstrumentChannels; i++)
			{
				if(m_objChannelSetup.SelectionList[i].Analysis)
				{
					aBits[j] = (IChannelBit) m_objInstrument.InstrumentChannels[i];
					j++;
				}
			}
			
			BsComponentManager.BsService.SetAnalyzeChannels(aBits);
			return(true);
		}

		/////////////////////////////////////////////
		private bool SetClockQualInfo(bool p_bAnalyze)
		/////////////////////////////////////////////
		{
			string sEdge = "";
			string sQualEdge = "";
			string sQual = "";
			string sTemp = "";
			string sClockString = "";

			// Joins the edge prefix and channel for the clock and, when a qualifier is present,
			// adds a comma and the same for it. A rising clock on X with a falling qualifier on Y
			// gives /X,\Y, and without a qualifier the string is just /X.
			CheckRisingOrFallingEdge(EDGE.CLOCK, ref sEdge);
			sTemp = sEdge + m_objClockSetup.ClockChannelSelected;

			if(m_objClockSetup.QualPresent)
			{
				CheckRisingOrFallingEdge(EDGE.QUAL, ref sQualEdge);
				sQual = "," + sQualEdge + m_objClockSetup.QualChannelSelected;
			}
			else
			{
				sQualEdge = "";
				sQual = "" + sQualEdge + "";
			}
		
			sClockString = sTemp + sQual;
			
			try
			{
				BsComponentManager.BsService.SetClocking(sClockString);
			}
			catch
			{
				// When p_bAnalyze is false, a SetClocking failure is not reported and the method
				// still returns true.
				if(p_bAnalyze)
				{
					CmErrorManager.Show(CmErrorManager.ErrorType.MSG_CLOCK_QUAL_INIT, TlaPlugInType.IVERIFY, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					return(false);
				}
			}
			
			return(true);
		}
		
		//////////////////////////////////////////////////////
		private void CheckRisingOrFallingEdge(EDGE p_eEdge, ref string p_sEdgeString)
		/////////////////////////////////////////////////////
		{
			// A falling edge sends the "\" prefix and a rising edge sends "/".
			if(p_eEdge == EDGE.CLOCK)
			{
				if(m_objClockSetup.ClockEdge == ClockEdgeSelection.FALLING)
				{
					p_sEdgeString = "\\";
				}
				else
				{
					p_sEdgeString = "/";
				}
			}
			else
			{
				if(m_objClockSetup.QualEdge == QualEdgeSelection.FALLING)
				{
					p_sEdgeString = "\\";
				}
				else
				{
					p_sEdgeString = "/";
				}
			}
		}

		////////////////////////////////////////////////////////////////////////////////////
		private void GetScopeAcquisitionMode(BusScopeRunControl p_eBusScopeRunControl,
			ref ScopeAcquisitionMode p_eScopeAcquisitionMode)
		////////////////////////////////////////////////////////////////////////////////////
		{
			// Values other than the three listed leave the ref argument unchanged, so the caller's
			// initial value is kept.
			switch(p_eBusScopeRunControl)
			{
				case BusScopeRunControl.FASTACQ:
					p_eScopeAcquisitionMode = ScopeAcquisitionMode.FASTACQ;
					break;
				case BusScopeRunControl.WFMDB:
					p_eScopeAcquisitionMode = ScopeAcquisitionMode.WFMDB;
					break;
				case BusScopeRunControl.SETUPNDEFAULT:
					p_eScopeAcquisitionMode = m_objAnalysisSetup.ScopeAcqMode;
					break;
			}
		}

		/////////////////////////////////////////
		private bool SetAnalysisInfo(bool p_bAnalyze)
		/////////////////////////////////////////
		{
			// eye diagram settings
			double dVertMin = 0.0;
			double dVertMax = 0.0;
			decimal nHorzMin = 0;
			decimal nHorzMax = 0;
			long lStopTime = 0;
			ScopeAcquisitionMode eScopeAcqMode = ScopeAcquisitionMode.FASTACQ;
			BusScopeRunControl eBusScopeRunControl = BusScopeRunControl.NONE;

			// The decimal limits are converted to double and divided by TENTOTHEPOWEROF12; the
			// horizontal limits pass through unchanged as decimal.
			dVertMin = (double) m_objAnalysisSetup.VerticalMin;
			dVertMax = (double) m_objAnalysisSetup.VerticalMax;
			dVertMin /= TENTOTHEPOWEROF12;
			dVertMax /= TENTOTHEPOWEROF12;

			nHorzMin = m_objAnalysisSetup.HorizontalMin;
			nHorzMax = m_objAnalysisSetup.HorizontalMax;

			lStopTime = m_objAnalysisSetup.StopAfterTime;

			try
			{
				// Supported modes are read only when both a scope module and a current module
				// exist. Otherwise eBusScopeRunControl stays NONE, and GetScopeAcquisitionMode
				// leaves eScopeAcqMode at FASTACQ.
				if (BsComponentManager.BsService.CurrentScopeModule != null &&
					BsComponentManager.BsService.CurrentModule != null)
				{
					eBusScopeRunControl = BsComponentManager.BsService.ScopeAcqModesSupported;
				}
			}
			catch (Exception exc)
			{
				// This failure shows the exception text whatever p_bAnalyze is.
				MessageBox.Show(exc.Message);
				return false; ;
			}

			GetScopeAcquisitionMode(eBusScopeRunControl, ref eScopeAcqMode);

			if (lStopTime == ONEMINUTE)
			{
				lStopTime = 0;
			}
			
			try
			{
				// Each call has its own try so that its own message is shown. Any failure returns
				// false before later steps, so AnalysisTime is set only after the vertical range,
				// horizontal range and acquisition mode all succeed.
				BsComponentManager.BsService.SetVertical(dVertMin, dVertMax);
			}
			catch
			{
				if(p_bAnalyze)
				{
					CmErrorManager.Show(CmErrorManager.ErrorType.MSG_VERTICAL_RANGE, TlaPlugInType.IVERIFY, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				return(false);
			}
			
			try
			{
				BsComponentManager.BsService.SetHorizontal(nHorzMin, nHorzMax);
			}
			catch
			{
				if(p_bAnalyze)
				{
					CmErrorManager.Show(CmErrorManager.ErrorType.MSG_HORIZONTAL_RANGE, TlaPlugInType.IVERIFY, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				return(false);
			}
			try
			{
				// eBusScopeRunControl, still holding the supported-mode value read above, is
				// passed by ref with the chosen acquisition mode, and the result becomes
				// CurrentAcqMode.
				GetBusScopeRunControlObject(eScopeAcqMode, ref eBusScopeRunControl);
				BsComponentManager.BsService.CurrentAcqMode = eBusScopeRunControl;
			}
			catch(Exception exc)
			{
				if(p_bAnalyze)
				{
					MessageBox.Show(exc.Message, BsComponentManager.BsComponentName,
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return(false);
			}
			BsComponentManager.BsService.AnalysisTime = lStopTime;

			return(true);
		}
		
		#endregion
		#endregion
	}
}
