using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.Common;

using BusScope.Model;
using CommLib.Utils;

namespace BusScope.Dialogs
{
	/// <summary>
	/// Summary description for BsAboutDataPage.
	/// </summary>
	public class BsAboutDataPage : TabPage
	{
		#region Private Variables

		private Label	m_CDataSourceLabel		= null;
		private ListBox	m_cAboutList			= null;

		#endregion

		#region Constructors

		public BsAboutDataPage()
		{
			// The list is filled once, here in the constructor. Data loaded after the page is
			// created is not shown unless the items are rebuilt.
			InitializeComponent();
		}

		#endregion

		#region Public Methods

		public void		Initialize()
		{
		}

		#endregion

		#region Private Methods

		//---------------------------------------------------------
		// InitializeComponent
		// Add all the necessary components to this page
		//---------------------------------------------------------
		private void InitializeComponent()
		{
			Text	= "About Data";
			Size	= new Size(333, 351);

			CreateDataSourceLabel();
			CreateAboutDataList();

			BuildupDataList();
		}


		//---------------------------------------------------------
		// CreateDataSourceLabel
		// Create what will be the title
		//---------------------------------------------------------
		private void CreateDataSourceLabel()
		{
			m_CDataSourceLabel					= new Label();
			m_CDataSourceLabel.Location			= new Point(10, 21);
			m_CDataSourceLabel.Name				= "m_CDataSourceLabel";
			m_CDataSourceLabel.TabIndex			= 0;
			m_CDataSourceLabel.Text				= "Data Source";
			m_CDataSourceLabel.AutoSize			= true;

			Controls.Add(m_CDataSourceLabel);
		}


		//----------------------------------------------------------
		// CreateAboutDataList
		// Create a list box to put all the information from 
		// About Data into
		//----------------------------------------------------------
		private void CreateAboutDataList()
		{
			m_cAboutList								= new ListBox();
			m_cAboutList.Location						= new Point(10, 40);
			m_cAboutList.Name							= "m_cAdLstBx";
			m_cAboutList.ScrollAlwaysVisible			= true;
			m_cAboutList.Size							= new Size(400, 300);
			m_cAboutList.TabIndex						= 0;
			// With no selection allowed, the list acts as a read-only report.
			m_cAboutList.SelectionMode					= SelectionMode.None;
			// This is required for the HorizontalExtent set in BuildupDataList to produce a
			// scrollbar.
			m_cAboutList.HorizontalScrollbar			= true;
			m_cAboutList.Font							= HelperFunctions.DefaultRegularFont;
			Controls.Add(m_cAboutList);
		}


		//----------------------------------------------------------
		// BuildupDataList
		// Add all the information about the data sent from
		// BusLogic, Scope, etc. to be shown in the dialog
		//----------------------------------------------------------
		private void BuildupDataList()
		{
			BsInstrument	cInstrument = BsComponentManager.CurrentInstrument;
			BsData			cData		= BsComponentManager.CurrentData;
			// CurrentData must be non-null when this page is constructed, because its EyeData and
			// Setup are read here without a check.
			BsEyeData		cEyeData	= cData.EyeData;
			BsSetup			cSetup		= cData.Setup;

			// We use this to get the string length of a string, so we can adjust
			// the horizontal bar size of the list box.
			Graphics cGraphics;
					string	sText;
					int		nXTab;

			// Make sure there is some eye data to be put in the dialog
			if (cEyeData.HasData)
			{
				AddAboutDataLine("Logical Module:\t\t", cInstrument.InstrumentName);
				AddAboutDataLine("Module Type:\t\t", cInstrument.LAModuleType);

				cGraphics = m_cAboutList.CreateGraphics();
				sText = "Module Type:\t\t" + cInstrument.LAModuleType + "\t";
				// The width comes from the Module Type line plus one trailing tab, measured in
				// pixels with the list's own font. That line serves as the reference width for
				// horizontal scrolling.
				nXTab = (int) cGraphics.MeasureString(sText, m_cAboutList.Font).Width;
				// HorizontalExtent only has an effect because HorizontalScrollbar is enabled on
				// the list. Lines wider than this width are clipped rather than scrollable.
				m_cAboutList.HorizontalExtent = nXTab;

				AddAboutDataLine("Slot #:\t\t\t", cInstrument.SlotNumbers);

				// Add the information about driving Scope
				AddAboutDataLine("Scope Used:\t\t", cEyeData.ExternalScopeName);
				AddAboutDataLine("Scope Type:\t\t", cEyeData.ExternalScopeType);
		
				// There is a trick with the Acquisition Time
				// We want to show the date and the time of the acquisition
				string	sTimeDateStr		= cEyeData.AcquisitionTime.ToShortDateString() +
											  " " +
											  cEyeData.AcquisitionTime.ToLongTimeString();
				// The short date plus the long time gives the time to the second. Both parts
				// follow the current culture's format.
				AddAboutDataLine("Acquired:\t\t\t", sTimeDateStr);

				AddAboutDataLine("Setup Name:\t\t", cData.Setup.SetupName);
				AddAboutDataLine("Time Range:\t\t", HelperFunctions.ConvertToDisplayString(cEyeData.MinTime) +
					"s to " + HelperFunctions.ConvertToDisplayString(cEyeData.MaxTime) + "s");
				AddAboutDataLine("Voltage Range:\t\t", HelperFunctions.ConvertToDisplayString(cEyeData.MinVolt) +
					"V to " + HelperFunctions.ConvertToDisplayString(cEyeData.MaxVolt) + "V");
				AddAboutDataLine("Time Resolution:\t\t",
					HelperFunctions.ConvertToDisplayString(cEyeData.HorzResolution) + "s");
				AddAboutDataLine("Voltage Resolution:\t\t",
					HelperFunctions.ConvertToDisplayString(cEyeData.VertResolution) + "V");
				
				// The channel and the edge are joined with " - ", so an empty channel still
				// produces a non-empty value and never shows "Not Available".
				AddAboutDataLine("Clock Channel:\t\t", cSetup.ClockSetup.ClockChannelSelected + " - " + cSetup.ClockSetup.ClockEdge);

				// Don't put this one in unless we use a Qualifier
				if (cSetup.ClockSetup.QualPresent == true)
				{
					AddAboutDataLine("Qualifier Channel:\t\t", cSetup.ClockSetup.QualChannelSelected + " - " + cSetup.ClockSetup.QualEdge);
				}
				else
				{
					// The empty value is turned into "Not Available" by AddAboutDataLine, so every
					// section keeps the same number of lines.
					AddAboutDataLine("Qualifier Channel:\t\t", "");
				}

				//
				// Put all the analyzed channels and how many waveforms were gathered in the list
				//
				IChannelBit[]	cChannelBits	= cEyeData.AnalyzedChannels;

				// Check for Null or no channels
				if ( (cChannelBits == null) || (cChannelBits.Length <= 0) )
				{
					// This covers both a null array and an empty one.
					AddAboutDataLine("Channels Analyzed:\t\t", "None");
				}
				else
				{
					AddAboutDataLine("Channels Analyzed:\t\t", "Number of waveforms");

					// Go through the list of analyzed channels
					for (int i = 0; i < cChannelBits.Length; i += 1)
					{
						// A negative waveform count is shown as "Unknown" instead of the raw
						// number.
						if (cEyeData.ChannelWaveformCount(cChannelBits[i]) < 0)
						{
							AddAboutDataLine("\t" + cChannelBits[i].HardwareName + "\t\t",
								"Unknown");
						}
						else
						{
							// ChannelWaveformCount is called a second time here, so both calls
							// must return the same value for the check above to hold.
							AddAboutDataLine("\t" + cChannelBits[i].HardwareName + "\t\t",
								cEyeData.ChannelWaveformCount(cChannelBits[i]).ToString());
						}
					}
				}
			}
			else	// No data was loaded so we just want to show a few things about the setup
			{
				AddAboutDataLine("Logical Module:\t\t", cInstrument.InstrumentName);
				AddAboutDataLine("Module Type:\t\t", cInstrument.LAModuleType);

				cGraphics = m_cAboutList.CreateGraphics();
				sText = "Module Type:\t\t" + cInstrument.LAModuleType + "\t";
				nXTab = (int) cGraphics.MeasureString(sText, m_cAboutList.Font).Width;
				m_cAboutList.HorizontalExtent = nXTab;

				AddAboutDataLine("Slot #:\t\t\t", cInstrument.SlotNumbers);

				// Add the information about driving Scope
				AddAboutDataLine("Scope Used:\t\t", cEyeData.ExternalScopeName);
				AddAboutDataLine("Scope Type:\t\t", cEyeData.ExternalScopeType);
				// These fields come from an acquisition, so without eye data they are left empty
				// and appear as "Not Available".
				AddAboutDataLine("Acquired:\t\t\t", "");

				AddAboutDataLine("Setup Name:\t\t", cData.Setup.SetupName);
				AddAboutDataLine("Time Range:\t\t", "");
				AddAboutDataLine("Voltage Range:\t\t", "");
				AddAboutDataLine("Time Resolution:\t\t", "");
				AddAboutDataLine("Voltage Resolution:\t\t","");
				
				AddAboutDataLine("Clock Channel:\t\t", cSetup.ClockSetup.ClockChannelSelected + " - " + 
					cSetup.ClockSetup.ClockEdge);

				// Don't put this one in unless we use a Qualifier
				if (cSetup.ClockSetup.QualPresent == true)
				{
					AddAboutDataLine("Qualifier Channel:\t\t", cSetup.ClockSetup.QualChannelSelected + " - " +
						cSetup.ClockSetup.QualEdge);
				}
				else
				{
					AddAboutDataLine("Qualifier Channel:\t\t", "");
				}

				//
				// Put all the analyzed channels and how many waveforms were gathered in the list
				//
				IChannelBit[]	cChannelBits	= cEyeData.AnalyzedChannels;

				// Check for Null or no channels
				if ( (cChannelBits == null) || (cChannelBits.Length <= 0) )
				{
					AddAboutDataLine("Channels Analyzed:\t\t", "None");
				}
				else
				{
					AddAboutDataLine("Channels Analyzed:\t\t", "Number of waveforms");

					// Go through the list of analyzed channels
					for (int i = 0; i < cChannelBits.Length; i += 1)
					{
						// In this branch the count is printed as returned, including any negative
						// value.
						AddAboutDataLine("\t" + cChannelBits[i].HardwareName + "\t\t",
							cEyeData.ChannelWaveformCount(cChannelBits[i]).ToString());
					}
				}
			}
		}

		//------------------------------------------------------------
		// AddAboutDataLine
		// Put the information about the Setup or Acquisition into the
		// list box
		//------------------------------------------------------------
		private void AddAboutDataLine(string p_sType, string p_sValue)
		{
			string	sOutput	= "";

			// So we don't have an empty value, which is confusing in the list,
			// show a placeholder text instead.
			if (p_sValue == "")
			{
				// Only an exact empty string is replaced. A null value fails this comparison and
				// is appended as nothing, so the line shows just its label.
				p_sValue = "Not Available";
			}

			// Each label ends in tabs so that values line up in one column. Longer labels such as
			// "Voltage Resolution:" use fewer tab stops' worth of padding than "Slot #:" does.
			sOutput = p_sType + p_sValue;
			m_cAboutList.Items.Add(sOutput);
		}

		#endregion

	}
}
