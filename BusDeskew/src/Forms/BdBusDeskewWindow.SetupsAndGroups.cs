/*
 * Runs the deskew window's analysis, scrolls its channel and sample views from the keyboard, loads
 * saved and custom setups, and keeps channel labels in step with the instrument's channel groups.
 * DoAnalysis checks ReadyForAnalysis, the selected setup and channels, and an optional save
 * confirmation before it runs anything. Custom mode then hands off to StartCustomAnalysis;
 * otherwise the configuration steps run in order and stop as soon as one sets m_bExceptionOccured.
 * GetDVWData and UpdateIndividualSHVARange walk m_aChannelsForAnalysis and map each hardware name
 * through GetBdChannel to an index into the saved or custom setup. InitInstrumentGroups subscribes
 * to group events and records each group's name and bit count in lists that share one index, which
 * the group handlers later read to relabel channels.
 */
using System;
using System.Timers ;
using System.Collections ;
using System.ComponentModel ;
using System.Windows.Forms ;
using Zalrotor.LogicAnalyzer.TpiNet ;



namespace BusDeskew.Forms
{
	public partial class BdBusDeskewWindow : TlaForm
	{
		/// <summary>
		/// Gates and starts an analysis run. Each early return leaves the analysis state untouched,
		/// and m_bIsAnalysisDoneOnce is set only when every configuration step has passed.
		/// </summary>
		private void DoAnalysis()
		{
			if( !ReadyForAnalysis() )
				return ;

			// Cleared first so that a failure left over from an earlier run cannot stop this run's
			// step chain.
			m_bExceptionOccured = false ;

			// In non-custom mode a saved setup must be selected; custom mode reads its data
			// elsewhere, so it may continue without one.
			if( m_objBdSetup == null && IsCustomMode == false )
			{
				// Custom setup not saved now.
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_SELECT_SETUP_FOR_ANALYSIS );
				return ;
			}
        
			// This flag is set only when at least one channel is displayed 
			// in the channel selection window
			if( m_bChannelSelectedForAnalysis == false || m_aChannelsForAnalysis == null )
			{
				CmErrorManager.Show( CmErrorManager.ErrorType.MSG_NO_CHANNELS_SELECTED2 );
				return ;
			}

  
			// The save warning can appear at most once, because the flag is cleared before the
			// dialog opens, even if the user then cancels.
			if( m_bShowSaveWarningMessage == true )
			{
				ISystemOptionAccess objSysOpAcess ;
				object objoptVal ;

				// Defaults to 1, so the confirmation is still shown when no component manager is
				// available to read the preference.
				UInt32 nOptVal = 1 ;

				if( m_objComponentManager != null )
				{
					objSysOpAcess = m_objComponentManager.PlugInSupport.System.CreateSystemOptionAccess();
					objoptVal = objSysOpAcess.GetOption("Preferences", "DisplayConfirmations");
					// Unboxing requires the stored option to be a boxed UInt32; any other boxed
					// type throws InvalidCastException here.
					nOptVal = (System.UInt32)objoptVal ;
				}
				m_bShowSaveWarningMessage = false ;
				if( (1==nOptVal)  && CmErrorManager.Show(CmErrorManager.ErrorType.MSG_SAVE_SETUP_BEFORE_ANALYSIS, 
					CommLib.Enums.TlaPlugInType.AUTO_DESKEW, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1 ) == System.Windows.Forms.DialogResult.Cancel )
					return ;
			}

			// Refreshes the current SHW values and copies them over the suggested values, so the
			// display shows them before analysis replaces anything.
			if( m_aCurrentSHW != null )
			{
				GetCurrentSHW();
				if( m_aSuggestedSHW!= null )
					m_aCurrentSHW.CopyTo(m_aSuggestedSHW,0) ;
				UpdateDisplay();
			}
        
			m_objBdS = BusDeskewPlugIn.BdService ;	

			// Custom mode skips the five configuration steps below and starts its own analysis
			// path.
			if( this.IsCustomMode == true )
			{
				StartCustomAnalysis();
				return ;
			}

			// Each step reports failure only through m_bExceptionOccured, so the flag is checked
			// after every call to keep later steps from running on a half-built configuration.
			InitAnalysis();
			if( m_bExceptionOccured )
				return;

			SetAnalysisType();
			if( m_bExceptionOccured )
				return;

			SetClockDefinition();
			if( m_bExceptionOccured )
				return;

			SetChannels();
			if( m_bExceptionOccured )
				return;

			SetAnalysisParameters();
			if( m_bExceptionOccured )
				return;

			if( m_bExceptionOccured == false )
			{
				StartAnalysis();
				m_bIsAnalysisDoneOnce = true;
			}

		}

		/// <summary>
		/// Hands focus from a scroll bar back to its form. The handler also unsubscribes itself
		/// from that bar, so later focus events on the bar do not reach it unless it is subscribed
		/// again.
		/// </summary>
		public void ScrollBarFocussed(object sender, System.EventArgs e)
		{
			if( sender == this.vScrollBar )
			{   
				this.vScrollBar.GotFocus -= new System.EventHandler(this.ScrollBarFocussed);
				this.vScrollBar.FindForm().Focus();
      
			}
			else if( sender == this.hScrollBar )
			{
				this.hScrollBar.GotFocus -= new System.EventHandler(this.ScrollBarFocussed);
				this.hScrollBar.FindForm().Focus();

			}

		}
      
		/// <summary>
		/// Advances a four-frame text spinner by one frame per call: " |" to "/" to "---" to "\\"
		/// and back to " |". Any other value, including null (CompareOrdinal accepts null),
		/// restarts the cycle at " |".
		/// </summary>
		public void DisplayClockDetection()
		{
			if( String.CompareOrdinal(m_sClockDetString, " |" ) == 0 )
			{
				m_sClockDetString = "/";
			}
			else if( String.CompareOrdinal(m_sClockDetString, "/" ) == 0 )
			{
				m_sClockDetString = "---";			
			}
			else if( String.CompareOrdinal(m_sClockDetString, "---" ) == 0 )
			{
				m_sClockDetString = "\\";
			}
			else if( String.CompareOrdinal(m_sClockDetString, "\\" ) == 0 )
			{
				m_sClockDetString = " |";
			}
			else
			{
				m_sClockDetString = " |";
			}

			// The progress dialog must already exist, because the label is written through it
			// directly.
			m_objProgressDlg.ChannelName.Text = "Looking for Clock  " + m_sClockDetString;
		}

		/// <summary>
		/// The checks run in order: an instrument must exist, must not be read-only, and its module
		/// must be enabled. The first failing check shows its message and returns false.
		/// </summary>
		public bool ReadyForAnalysis ()
		{
			bool bResult; // prepare this method for a "failed" return
			try
			{
				if ( m_objInstrument == null )
				{
					CmErrorManager.Show( CmErrorManager.ErrorType.MSG_NO_ACTIVE_MODULES );
					bResult = false; // display a message and then return false
					return bResult;
				}
				else
				{
					if ( m_objInstrument.ReadOnly == true )
					{
						CmErrorManager.Show( CmErrorManager.ErrorType.MSG_READONLY_AUTODESKEW_SETUP );
						bResult = false; // display a message and then return false
						return bResult;
					}
					else if ( m_objInstrument.ModuleInterface.IsEnabled != true)
					{
						CmErrorManager.Show( CmErrorManager.ErrorType.MSG_LA_MODULE_DISABLED );
						bResult = false; // display a message and then return false
						return bResult;
					}
				}

				return true;    // Ready for further processing
			}
			catch
			{
				// An exception from any check returns false without showing a message.
				bResult = false; // display a message and then return false
				return bResult;
			}
		}

		private void hScrollBar_ValueChanged(object sender, System.EventArgs e)
		{
		}

		private void vScrollBar_ValueChanged(object sender, System.EventArgs e)
		{
		}


		/// <summary>
		/// Moves the channel view for PageDown, PageUp, Down and Up. A WinForms scroll bar can
		/// reach at most Maximum-LargeChange+1, so every step is clamped to that value. Example:
		/// Maximum 40 and LargeChange 10 give a top of 31, so PageDown from 25 lands on 31 rather
		/// than 35.
		/// </summary>
		public void SetVScrollBarValue( KeyEventArgs e)
		{
			// Keys meant for a highlighted combo box must not also scroll the view.
			if (this.IsAnyComboHighLighted())	
			{
				return ;
			}

		    switch( e.KeyCode)
		    {
				case Keys.Next:
				    if( this.vScrollBar.Value+this.vScrollBar.LargeChange > this.vScrollBar.Maximum-this.vScrollBar.LargeChange+1 )
						this.vScrollBar.Value = this.vScrollBar.Maximum-this.vScrollBar.LargeChange+1;
					else
						this.vScrollBar.Value = this.vScrollBar.Value+this.vScrollBar.LargeChange;
					break;

				case Keys.Prior:
				    // Uses <= so that a step that would reach or pass Minimum snaps to Minimum
				    // exactly.
				    if( this.vScrollBar.Value - this.vScrollBar.LargeChange <=  this.vScrollBar.Minimum )
						this.vScrollBar.Value =  this.vScrollBar.Minimum;
					else
						this.vScrollBar.Value = this.vScrollBar.Value-this.vScrollBar.LargeChange;
					break;

				case Keys.Down:
				    if( this.vScrollBar.Value+this.vScrollBar.SmallChange > this.vScrollBar.Maximum-this.vScrollBar.LargeChange+1)
						this.vScrollBar.Value = this.vScrollBar.Maximum-this.vScrollBar.LargeChange+1  ;
					else
						this.vScrollBar.Value = this.vScrollBar.Value+this.vScrollBar.SmallChange;
					break;

				case Keys.Up:
				    if( this.vScrollBar.Value - this.vScrollBar.SmallChange <=  this.vScrollBar.Minimum )
						this.vScrollBar.Value =  this.vScrollBar.Minimum ;
					else
						this.vScrollBar.Value = this.vScrollBar.Value-this.vScrollBar.SmallChange;
					break;

				case Keys.Left:
				case Keys.Right:
					break;

				default:
					break;
    	
		    }

			// Applied after the switch as well, so a value already above the reachable top, set
			// elsewhere, is pulled back even when the key did nothing.
			if( this.vScrollBar.Value > this.vScrollBar.Maximum-this.vScrollBar.LargeChange+1)
				this.vScrollBar.Value = this.vScrollBar.Maximum-this.vScrollBar.LargeChange+1 ;

			// The bar value is the index of the first visible channel, so the analysis data and
			// display are rebuilt from it.
			m_nStartChanIndex = this.vScrollBar.Value;

			UpdateAnalysisData();
			UpdateDisplay();
		}

		/// <summary>
		/// Same clamping rules as the vertical handler, applied to the sample axis. Here the Up and
		/// Down keys step the horizontal bar by SmallChange, and Left and Right do nothing.
		/// </summary>
		public void SetHScrollBarValue( KeyEventArgs e)
		{
			if (this.IsAnyComboHighLighted())	
			{
				return ;
			}
		    switch( e.KeyCode)
		    {
				case Keys.Next:
				    if( this.hScrollBar.Value+this.hScrollBar.LargeChange > this.hScrollBar.Maximum-this.hScrollBar.LargeChange+1 )
						this.hScrollBar.Value = this.hScrollBar.Maximum-this.hScrollBar.LargeChange+1;
					else
						this.hScrollBar.Value = this.hScrollBar.Value+this.hScrollBar.LargeChange;
					break;

				case Keys.Prior:
				    if( this.hScrollBar.Value - this.hScrollBar.LargeChange <=  this.hScrollBar.Minimum )
						this.hScrollBar.Value =  this.hScrollBar.Minimum;
					else
						this.hScrollBar.Value = this.hScrollBar.Value-this.hScrollBar.LargeChange;
					break;

				case Keys.Down:
				    if( this.hScrollBar.Value+this.hScrollBar.SmallChange > this.hScrollBar.Maximum-this.hScrollBar.LargeChange+1)
						this.hScrollBar.Value = this.hScrollBar.Maximum-this.hScrollBar.LargeChange+1  ;
					else
						this.hScrollBar.Value = this.hScrollBar.Value+this.hScrollBar.SmallChange;
					break;

				case Keys.Up:
				    if( this.hScrollBar.Value - this.hScrollBar.SmallChange <=  this.hScrollBar.Minimum )
						this.hScrollBar.Value =  this.hScrollBar.Minimum ;
					else
						this.hScrollBar.Value = this.hScrollBar.Value-this.hScrollBar.SmallChange;
					break;

				case Keys.Left:
				case Keys.Right:
					break;

				default:
					break;
    	
		    }
			if( this.hScrollBar.Value > this.hScrollBar.Maximum-this.hScrollBar.LargeChange+1)
				this.hScrollBar.Value = this.hScrollBar.Maximum-this.hScrollBar.LargeChange+1 ;

				// The bar value is the first visible sample; the scale panel is repainted and the
				// results area refreshed to match.
				m_nStartSampleVisible = this.hScrollBar.Value ;

			ScalePanel.Invalidate();
			UpdateResultsArea();
		}

		private void BdToolFrame_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.contextSample.Enabled = false ;
		}

		private void vScrollBar_MouseEnter(object sender, System.EventArgs e)
		{
			this.contextSample.Enabled = false ;
		}

		private void hScrollBar_MouseEnter(object sender, System.EventArgs e)
		{
			this.contextSample.Enabled = false ;
		}

		/// <summary>
		/// Loads stored data-valid windows and SHW/SHVW values for every analysis channel from the
		/// saved setup, or in custom mode from the custom setup. Setup entries are found by
		/// GetBdChannel, while the SHW and SHVW arrays are indexed by the channel's position i in
		/// m_aChannelsForAnalysis. Entries are appended to m_aDVWList without clearing it first.
		/// </summary>
		public void GetDVWData()
		{
			if( m_aChannelsForAnalysis == null )
				return ;

			Zalrotor.LogicAnalyzer.TpiNet.TimeRange[] objDVW = null ;
			int nTotalNumberOfChannels =0 ;
			string sProbeName = "";
			int nBdChannel =0 ;
			string sCurrentSetupname = "";
			int nDVWCounter = 0;

			BusDeskew.Model.BdBusDeskewSetup objSetup ;

			if( this.IsCustomMode == false )
			{
				nTotalNumberOfChannels = m_aChannelsForAnalysis.Length ;
				sCurrentSetupname = m_objBdSetup.SetupName ;
				// The setup is fetched from the instrument by the name of the selected setup, so
				// m_objBdSetup must be set in this mode.
				m_objInstrument.GetSetup(out objSetup, sCurrentSetupname ) ;

				for(int i = 0; i < nTotalNumberOfChannels; i++)
				{
					sProbeName = m_aChannelsForAnalysis[i].HardwareName ;
					nBdChannel = GetBdChannel(sProbeName);
					// Channels that GetBdChannel cannot map return -1 and are skipped, with
					// nothing added for them.
					if( nBdChannel != -1 )
					{
						objDVW = null;

						if( ((BusDeskew.Model.BdChannel)objSetup.ChannelSetup.SelectionList[nBdChannel]).DVW!=null 
							&& ((BusDeskew.Model.BdChannel)objSetup.ChannelSetup.SelectionList[nBdChannel]).DVW.DVWList != null )
						{

							nDVWCounter = ((BusDeskew.Model.BdChannel)objSetup.ChannelSetup.SelectionList[nBdChannel]).DVW.DVWList.Length ;
							objDVW = new Zalrotor.LogicAnalyzer.TpiNet.TimeRange[nDVWCounter] ;
							objDVW = ((BusDeskew.Model.BdChannel)objSetup.ChannelSetup.SelectionList[nBdChannel]).DVW.DVWList ;

							// A stored SHW is used only when either time is non-zero, so an
							// all-zero range keeps the suggested value already in place.
							if( ((BusDeskew.Model.BdChannel)objSetup.ChannelSetup.SelectionList[nBdChannel]).SHW.Time1 != 0 
								|| ((BusDeskew.Model.BdChannel)objSetup.ChannelSetup.SelectionList[nBdChannel]).SHW.Time2 != 0 )
								m_aSuggestedSHW[i] = ((BusDeskew.Model.BdChannel)objSetup.ChannelSetup.SelectionList[nBdChannel]).SHW ;

						}
						// Runs even when objDVW is null, so in this mode m_aDVWList gets one entry
						// for each mapped channel.
						m_aDVWList.Add( objDVW ) ;
						if (((BusDeskew.Model.BdChannel)objSetup.ChannelSetup.SelectionList[nBdChannel]).SHVW.Time1 != 0 
							|| ((BusDeskew.Model.BdChannel)objSetup.ChannelSetup.SelectionList[nBdChannel]).SHVW.Time2 != 0 )
						m_aSHVW[i] = ((BusDeskew.Model.BdChannel)objSetup.ChannelSetup.SelectionList[nBdChannel]).SHVW ;

					}
				}
			}
			else	//CUSTOM MODE
			{
				m_objInstrument.GetCustomSetup(m_sCurrentCustomConfig,m_sCurrentCustomSetting, out m_objCustomSetup);
				nTotalNumberOfChannels = m_aChannelsForAnalysis.Length ;

				int nDVWcount = 0 ;
				for(int i = 0; i < nTotalNumberOfChannels; i++)
				{
					sProbeName = m_aChannelsForAnalysis[i].HardwareName ;
					nBdChannel = GetBdChannel(sProbeName);
					if( nBdChannel != -1 )
					{

						objDVW = null;

						if( ((BusDeskew.Model.BdChannel)m_objCustomSetup.CustomSetupChannels[nBdChannel]).DVW != null 
							&& ((BusDeskew.Model.BdChannel)m_objCustomSetup.CustomSetupChannels[nBdChannel]).DVW.DVWList != null )
						{
							nDVWcount = ((BusDeskew.Model.BdChannel)m_objCustomSetup.CustomSetupChannels[nBdChannel]).DVW.DVWList.Length ;
							objDVW = new Zalrotor.LogicAnalyzer.TpiNet.TimeRange[nDVWcount] ;
							objDVW = ((BusDeskew.Model.BdChannel)m_objCustomSetup.CustomSetupChannels[nBdChannel]).DVW.DVWList ;

							// Here only channels that have a DVW list add an entry, so m_aDVWList
							// positions need not match channel positions in custom mode.
							m_aDVWList.Add( objDVW ) ;
							if( ((BusDeskew.Model.BdChannel)m_objCustomSetup.CustomSetupChannels[nBdChannel]).SHW.Time1 != 0 
								|| ((BusDeskew.Model.BdChannel)m_objCustomSetup.CustomSetupChannels[nBdChannel]).SHW.Time2 != 0 )
								m_aSuggestedSHW[i] = ((BusDeskew.Model.BdChannel)m_objCustomSetup.CustomSetupChannels[nBdChannel]).SHW ;
						}
						if( ((BusDeskew.Model.BdChannel)m_objCustomSetup.CustomSetupChannels[nBdChannel]).SHVW.Time1 != 0 
							|| ((BusDeskew.Model.BdChannel)m_objCustomSetup.CustomSetupChannels[nBdChannel]).SHVW.Time2 != 0 )
							m_aSHVW[i] = ((BusDeskew.Model.BdChannel)m_objCustomSetup.CustomSetupChannels[nBdChannel]).SHVW ;
					}
				}
			}
		}


		/// <summary>
		/// Switches the window to the saved-setup mode. With a setup selected it copies the quality
		/// settings, enables the tools, takes the skew from the instrument and rebuilds graphics
		/// and arrays; without one it disables the tools and hides SHVW.
		/// </summary>
		public void InitDefaultSetup()
		{
			// Stays true while graphics and arrays are rebuilt and is cleared once they are
			// initialised.
			m_bIsDefaultSetupLoaded = true ;
			IsCustomMode = false ;

			if( m_objBdSetup != null )
			{
				m_nQualMode = m_objBdSetup.AnalysisSetup.DVWSetup.QualMode ;
				m_nCustomSamples = m_objBdSetup.AnalysisSetup.DVWSetup.CustomSamples ;

				EnableProperties( true );
				EnableClear( false );
				EnableZoom(true);

				EnableDefault(true);
				EnableContextItems( true );
				EnableZoomPrev( false );

				m_nBinsFromSHWEdgeToSamplePoint = m_objInstrument.Skew ;
				m_bShowSHVW = m_objBdSetup.ShowSHVW ;

				InitMainWindowGraphics() ;

				m_bUpdateSHVARange = false ;

				InitArrays() ;

				m_bIsDefaultSetupLoaded = false ;
				ScalePanel.Invalidate() ;
			}
			else
			{
				EnableProperties( false );
				EnableClear( false );
				EnableZoom(false);

				EnableDefault(false);
				EnableContextItems( false );
				EnableZoomPrev( false );

				this.m_bShowSHVW = false ;
			}
			this.Cursor = Cursors.Default ;
		}

		/// <summary>
		/// Switches to custom mode, enables the tools, then loads the instrument's latest custom
		/// config and setting. If either name is null or empty, or no custom setup comes back, it
		/// returns early with the tools already enabled but no custom data loaded.
		/// </summary>
		public void InitDefaultCustomSetup()
		{
			m_bIsDefaultSetupLoaded = true ;
			IsCustomMode = true ;

			EnableProperties( true );
			EnableClear( false );
			EnableZoom(true);
			
			EnableDefault(true); ;
			EnableContextItems( true );

			IsCustomMode = true ;
			EnableProperties( true );
			EnableZoomPrev( false );
			m_sCurrentCustomConfig = m_objInstrument.LatestConfig;
			m_sCurrentCustomSetting = m_objInstrument.LatestSetting;
			if ((m_sCurrentCustomConfig == null) ||  (m_sCurrentCustomSetting == null))
				return;
			if ((m_sCurrentCustomConfig.Length == 0) ||  
				(m_sCurrentCustomSetting.Length == 0))
				return;
			m_objInstrument.GetCustomSetup(m_sCurrentCustomConfig,m_sCurrentCustomSetting, out m_objCustomSetup);
			if ( m_objCustomSetup == null)
				return;
			// Records custom as the previous mode in a static field of the setup dialog, which is
			// shared by every instance.
			BusDeskew.Dialogs.BdSetupDlg.m_nPrevMode = BusDeskew.Enums.ManualOrCustom.CUSTOM ;

			m_nQualMode = m_objCustomSetup.CustomQualityMode ;
			m_nCustomSamples = m_objCustomSetup.CustomSamples ;
			CustomChannels  = m_objCustomSetup.CustomSetupChannels ;
			DVWAQuality = m_objCustomSetup.DVWAQuality ;
			SHVAStop = m_objCustomSetup.SHVAStop ;

			m_objCustomSHVARange = m_objCustomSetup.CustomSHVARange ;

			this.m_bShowSHVW = m_objCustomSetup.ShowSHVW ;
			m_nBinsFromSHWEdgeToSamplePoint = m_objInstrument.Skew ;

			InitMainWindowGraphics() ;

			InitArrays();

			m_bIsDefaultSetupLoaded = false ;

			ScalePanel.Invalidate() ;
            Cursor = Cursors.Default ;
            // Only BusServiceException is handled here; any other exception from the service
            // propagates to the caller.
            try
            {
                m_objBdS.LoadCustomSettings(m_sCurrentCustomConfig, m_sCurrentCustomSetting);
            }
            catch (BusServiceException e)
            {
                HandleBusServiceException(e);
            }
		}


		/// <summary>
		/// Subscribes to group-list changes, then rebuilds three lists that share one index: the
		/// live groups, their names and their bit counts. The name and count lists are snapshots
		/// that GroupBitsChanged later reads to learn a group's state before a change.
		/// </summary>
		public void InitInstrumentGroups()
		{
			if (m_objInstrument == null)
				return;

			m_objChannelGrouping = m_objInstrument.GetChannelGroupingInterface();
			if( m_objChannelGrouping == null )
				return ;
			// The GroupsChanged subscription is added before the empty check, so it stays attached
			// even when there are no groups, and each call adds another subscription.
			m_objChannelGrouping.GroupsChanged += new Zalrotor.LogicAnalyzer.Common.ObjectEventHandler(GroupsChange);

			int nCount = m_objChannelGrouping.Groups.Count ;
			if (nCount == 0 )
				return ;

			if( GroupList != null )
			{
				GroupList.Clear();
				GroupList = null ;
			}
			if( GroupListCopy != null )
			{
				GroupListCopy.Clear();
				GroupListCopy = null ;
			}
			if( GroupChanCount != null )
			{
				GroupChanCount.Clear();
				GroupChanCount = null ;
			}

			GroupList = new ArrayList();
			GroupListCopy = new ArrayList();
			GroupChanCount = new ArrayList();

			for( int i=0; i<nCount ; i++ )
			{
				// Each group gets name and bit-assignment handlers, so every group the window
				// knows about reports its own changes.
				GroupList.Add( m_objChannelGrouping.Groups[i] );

				((Zalrotor.LogicAnalyzer.Common.IChannelGroup)(GroupList[i])).NameChanged += new Zalrotor.LogicAnalyzer.Common.ObjectEventHandler(GroupNameChanged);
				((Zalrotor.LogicAnalyzer.Common.IChannelGroup)(GroupList[i])).BitsAssignedChanged += new Zalrotor.LogicAnalyzer.Common.ObjectEventHandler(GroupBitsChanged);

				GroupListCopy.Add( ((Zalrotor.LogicAnalyzer.Common.IChannelGroup)(GroupList[i])).Name );
				// Stored boxed; GroupBitsChanged unboxes these entries as short.
				GroupChanCount.Add( ((Zalrotor.LogicAnalyzer.Common.IChannelGroup)(GroupList[i])).NumberOfBits );
			}

		}

		/// <summary>
		/// Handles a change to the set of groups. If the count did not drop, all subscriptions and
		/// snapshots are rebuilt. If it dropped, each channel shown by a group that no longer
		/// exists falls back to its probe name.
		/// </summary>
		public void GroupsChange( object source, Zalrotor.LogicAnalyzer.Common.ObjectEventArgs e )
		{
			ArrayList arGroupList = new ArrayList();
			int nCount = 0 ;
			BusDeskew.Model.BdChannel objChannel = new BusDeskew.Model.BdChannel() ;

			int nBdChannel = 0 ;
			string sProbeName = "" ;
			int nIndex =0 ;
			int nNewCount = 0 ;
			string sGroupName = "" ;

			arGroupList = m_objChannelGrouping.Groups ;

			if( GroupList == null )
				return ;

			nCount = GroupList.Count ;
			nNewCount = arGroupList.Count ;

			// A same-size or larger list is handled by a full rebuild; the old handlers are
			// removed first so they are not attached twice.
			if ( nNewCount >= nCount )
			{
				UnRegisterGroupNameChangeEvent();
				InitInstrumentGroups();
				return ;
			}

			if (m_aChannelsForAnalysis == null )
				return ;

			nCount = m_aChannelsForAnalysis.Length ;

			for( short i=0; i<nCount; i++ )
			{
				sProbeName = m_aChannelsForAnalysis[i].HardwareName ;
				nBdChannel = GetBdChannel(sProbeName);
				if( nBdChannel == -1 )
					continue ;
				objChannel = (BusDeskew.Model.BdChannel)m_aChannels[nBdChannel] ;

				sGroupName = ExtractGroupName( objChannel.ChannelBit.GroupName ) ;

				if( !IsThisGroupPresent( sGroupName ) )
				{
					if( objChannel.DisplayAttr == BusDeskew.Enums.ShowChannelBy.GROUP  )
					{
						objChannel.DisplayAttr = BusDeskew.Enums.ShowChannelBy.PROBE ;

						nIndex = GetChannelIndex(sProbeName);

						if( nIndex != -1 )
						{
							m_aChannelNames[nIndex] = sProbeName ;
							objChannel.DisplayName = sProbeName ;

						if( TrancateName(m_aChannelNames[nIndex]))
						{
							m_aChannelNamesDup[nIndex] = m_aChannelNames[nIndex] ;

							m_aChannelNames[nIndex] = GetTruncatedString(m_aChannelNames[nIndex]);
						}

							// Only channels inside the visible window own a label. Example: with
							// m_nStartChanIndex 8 and m_nMaxChannelsToShow 10, channel 12 updates
							// label 4.
							if( nIndex >= m_nStartChanIndex &&  nIndex < m_nStartChanIndex+m_nMaxChannelsToShow)
						{
							((Control)m_aChannelLabels[nIndex-m_nStartChanIndex]).Text = m_aChannelNames[nIndex];
						}
						}

					}					
				}
			}
		 }

		/// <summary>
		/// Relabels every bit of the renamed group that is shown by group: the new group name plus
		/// whatever RemoveGroupName leaves of the stored name.
		/// </summary>
		public void GroupNameChanged( object source, Zalrotor.LogicAnalyzer.Common.ObjectEventArgs e )
		{
			int nCount = 0 ;
			BusDeskew.Model.BdChannel objChannel = new BusDeskew.Model.BdChannel() ;

			Zalrotor.LogicAnalyzer.Common.IChannelGroup grp ;
			int nBdChannel = 0 ;
			string sProbeName = "" ;
			int nIndex =0 ;
			string sRemainString = "" ;

			if (m_aChannelsForAnalysis == null )
				return ;

			m_bGroupNameChanged = true ;

			// The event source is the renamed group itself, so its bits list exactly the channels
			// to update.
			grp = (Zalrotor.LogicAnalyzer.Common.IChannelGroup)source;
			nCount = grp.NumberOfBits;

			for( short i=0; i<nCount; i++ )
			{
				sProbeName = grp.BitOfGroup(i).HardwareName;
				nBdChannel = GetBdChannel( sProbeName);
				if( nBdChannel == -1 )
					continue ;
				objChannel = (BusDeskew.Model.BdChannel)m_aChannels[nBdChannel] ;

				sRemainString = RemoveGroupName(objChannel.ChannelBit.GroupName);

				if( objChannel.DisplayAttr == BusDeskew.Enums.ShowChannelBy.GROUP )
				{
					nIndex = GetChannelIndex(sProbeName);

					if( nIndex != -1 )
					{
						m_aChannelNames[nIndex] = grp.Name + sRemainString ;
						objChannel.DisplayName = grp.Name + sRemainString;
						// Storing the new display name as the bit's group name keeps later
						// ExtractGroupName lookups matching the renamed group.
						objChannel.ChannelBit.GroupName = objChannel.DisplayName ;

						if( TrancateName(m_aChannelNames[nIndex]))
						{
							m_aChannelNamesDup[nIndex] = m_aChannelNames[nIndex] ;

							m_aChannelNames[nIndex] = GetTruncatedString(m_aChannelNames[nIndex]);
						}

						if( nIndex >= m_nStartChanIndex &&  nIndex < m_nStartChanIndex+m_nMaxChannelsToShow)
						{
							((Control)m_aChannelLabels[nIndex-m_nStartChanIndex]).Text = m_aChannelNames[nIndex];
						}

					}
				}
			}

            CreateGroupNamesCopy() ;
		}


		/// <summary>
		/// When a group's bit assignment changes, the channels shown under that group's previous
		/// name fall back to their probe names. The previous name is read from the snapshot lists.
		/// </summary>
		public void GroupBitsChanged( object source, Zalrotor.LogicAnalyzer.Common.ObjectEventArgs e )
		{
			int nCount = 0 ;
			BusDeskew.Model.BdChannel objChannel = new BusDeskew.Model.BdChannel() ;
			int nBdChannel = 0 ;
			string sProbeName = "" ;

			Zalrotor.LogicAnalyzer.Common.IChannelGroup grp ;
			int nIndex =0 ;
			int nGroupIndex =-1 ;
			short nPrevCount ;
			string sPrevName ;
			string sGroupName = "" ;

			if (m_aChannelsForAnalysis == null )
				return ;
            grp = ((Zalrotor.LogicAnalyzer.Common.IChannelGroup)source) ;
		    nGroupIndex = GetGroupIndex( grp.Name ) ;

			// The group's current name must be found in the snapshot; if it is not, nothing is
			// changed.
			if( nGroupIndex >= GroupListCopy.Count || nGroupIndex < 0 )
				return ;

			nPrevCount = (short)GroupChanCount[nGroupIndex] ;
			sPrevName = (string)GroupListCopy[nGroupIndex];

			nCount = m_aChannelsForAnalysis.Length ;

				for( short i=0; i<nCount; i++ )
				{
					sProbeName = m_aChannelsForAnalysis[i].HardwareName ;
					nBdChannel = GetBdChannel( sProbeName);
					if( nBdChannel == -1 )
						continue ;
					objChannel = (BusDeskew.Model.BdChannel)m_aChannels[nBdChannel] ;

					sGroupName = ExtractGroupName(objChannel.ChannelBit.GroupName);

					// Matches on the snapshot name rather than the live name, so only channels
					// labelled from the group's earlier state are reverted.
					if( objChannel.DisplayAttr == BusDeskew.Enums.ShowChannelBy.GROUP && sGroupName == sPrevName     )
					{
						objChannel.DisplayAttr = BusDeskew.Enums.ShowChannelBy.PROBE ;

						nIndex = GetChannelIndex(sProbeName);

						if( nIndex != -1 )
						{
							m_aChannelNames[nIndex] = sProbeName ;
							objChannel.DisplayName = sProbeName ;

							if( TrancateName(m_aChannelNames[nIndex]))
							{
								m_aChannelNamesDup[nIndex] = m_aChannelNames[nIndex] ;

								m_aChannelNames[nIndex] = GetTruncatedString(m_aChannelNames[nIndex]);
							}


							if( nIndex >= m_nStartChanIndex &&  nIndex < m_nStartChanIndex+m_nMaxChannelsToShow)
							{
								((Control)m_aChannelLabels[nIndex-m_nStartChanIndex]).Text = m_aChannelNames[nIndex];
							}

						}
					}
				}
		}


		/// <summary>
		/// Returns the position of the first analysis channel whose hardware name matches exactly
		/// (ordinal, case-sensitive), or -1 when there is no match or no channel list.
		/// </summary>
		public int GetChannelIndex(string p_sProbeName)
		{
			if (m_aChannelsForAnalysis == null )
				return -1 ;

			int nCount = m_aChannelsForAnalysis.Length ;
			string sName ;

			for(int i = 0; i < nCount; i++)
			{
				sName = m_aChannelsForAnalysis[i].HardwareName ;
   
    			if (String.CompareOrdinal(p_sProbeName,sName) == 0)
				{
    				return i;
				}
			}

			return -1;
		}


		/// <summary>
		/// Detaches the group-list handler and each group's name and bit handlers. Removing with
		/// new delegate instances works because delegates compare equal when target and method
		/// match.
		/// </summary>
		public  void UnRegisterGroupNameChangeEvent()
		{
			if (m_objInstrument == null)
				return;

			if(m_objChannelGrouping!=null)
				m_objChannelGrouping.GroupsChanged -= new Zalrotor.LogicAnalyzer.Common.ObjectEventHandler(GroupsChange);

			if ( m_aGroupList == null )
				return ;
			int nCount = GroupList.Count ;
			if ( nCount == 0 )
				return ;

			for( int i=0; i<nCount ; i++ )
			{
				((Zalrotor.LogicAnalyzer.Common.IChannelGroup)(GroupList[i])).NameChanged -= new Zalrotor.LogicAnalyzer.Common.ObjectEventHandler(GroupNameChanged);
				((Zalrotor.LogicAnalyzer.Common.IChannelGroup)(GroupList[i])).BitsAssignedChanged -= new Zalrotor.LogicAnalyzer.Common.ObjectEventHandler(GroupBitsChanged);
			}

			m_bGroupNameChanged = false ;
		}

		/// <summary>
		/// Always returns null.
		/// </summary>
		public Zalrotor.LogicAnalyzer.Common.IChannelBit[] GetChannelList()
		{
			return null ;
		}


		// SHVW range is updated..
		public void UpdateIndividualSHVARange()
		{
			// Overwrites the SHVW of every mapped analysis channel with the setup-wide SHVW
			// analysis range: the saved setup's range in normal mode, or the custom setup's
			// CustomSHVARange in custom mode.
			int nTotalNumberOfChannels =0 ;
			string sProbeName = "";
			int nBdChannel =0 ;
			string sCurrentSetupname = "";
			if( m_aChannelsForAnalysis == null )
				return ;

			BusDeskew.Model.BdBusDeskewSetup objSetup ;

		if( this.IsCustomMode == false )
		{
			nTotalNumberOfChannels = m_aChannelsForAnalysis.Length ;
			sCurrentSetupname = m_objBdSetup.SetupName ;
			// The saved setup is fetched again by name, so m_objBdSetup must be set when not in
			// custom mode.
			m_objInstrument.GetSetup(out objSetup, sCurrentSetupname ) ;

			for(int i = 0; i < nTotalNumberOfChannels; i++)
			{
				sProbeName = m_aChannelsForAnalysis[i].HardwareName ;
				nBdChannel = GetBdChannel(sProbeName);
				if( nBdChannel != -1 )
				{
					((BusDeskew.Model.BdChannel)objSetup.ChannelSetup.SelectionList[nBdChannel]).SHVW = objSetup.AnalysisSetup.SHVWSetup.AnalysisRange ; ;
				}
			}

		}
		else	//CUSTOM MODE
		{

			nTotalNumberOfChannels = m_aChannelsForAnalysis.Length ;

			for(int i = 0; i < nTotalNumberOfChannels; i++)
			{
				sProbeName = m_aChannelsForAnalysis[i].HardwareName ;
				nBdChannel = GetBdChannel(sProbeName);
				if( nBdChannel != -1 )
				{
					((BusDeskew.Model.BdChannel)m_objCustomSetup.CustomSetupChannels[nBdChannel]).SHVW = m_objCustomSetup.CustomSHVARange ;
				}
			}
		}


		}

	}
}
