/*
 * Fills an About Data tab with one entry per distinct data source of the series in a
 * GwSeriesManager. Initialize stores the manager and calls DisplayInstlist. That method gathers
 * the X and Y axis sources of every series and drops repeats by instrument name and file path. It
 * lists each source's file and instrument name, module type, slot number and acquisition date,
 * then the series count. InitializeComponent must run before Initialize, as the constructor does,
 * since the list box is created there.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using CommLib.Utils;
using CommLib.Model;
using GraphWindow.Model;
using Zalrotor.LogicAnalyzer.Common;

namespace GraphWindow.Dialogs
{
	/// <summary>
	/// Tab page listing the data sources of the displayed series.
	/// </summary>
	public class GwAboutDataPage : System.Windows.Forms.TabPage
	{
		private System.Windows.Forms.Label	m_cAdLbl = null;
		private System.Windows.Forms.ListBox m_cAdLstBx = null;	
		private System.Windows.Forms.TextBox m_cAdTextBx = null;	
		ArrayList	m_SlotNumber = new ArrayList();
        ArrayList m_aInstName = new ArrayList();

        private GwSeriesManager m_objGwSeriesManager = null;
		

		public GwAboutDataPage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Controls.AddRange(new System.Windows.Forms.Control[] 
				{
					this.m_cAdLbl,
					this.m_cAdLstBx
				});
		}
		
		
		public void Initialize(ref GwSeriesManager p_objGwSeriesManager)
		{
			try
			{
				// A null manager is kept but leaves the list untouched; any exception while
				// filling the list is traced and swallowed.
				m_objGwSeriesManager = p_objGwSeriesManager;
				
				if(null != m_objGwSeriesManager)
				{	
					DisplayInstlist();
				}
			}
			catch
			{
				System.Diagnostics.Trace.WriteLine("GwAboutDatapage:Initialize");
			}
		}


		public void InitializeComponent()
		{	
			this.Location = new System.Drawing.Point(4, 22);
			this.Name = "m_cAboutDataTabPage";
			this.Size = new System.Drawing.Size(488, 374);
			this.Text = "About Data";

			// m_cAdLbl
			this.m_cAdLbl = new System.Windows.Forms.Label();
			this.m_cAdLbl.Location = new System.Drawing.Point(26, 12);
			this.m_cAdLbl.Name = "m_cAdLbl";
			this.m_cAdLbl.Size = new System.Drawing.Size(72, 16);
			this.m_cAdLbl.TabIndex = 1;
			this.m_cAdLbl.Text = "Data Source:";

			// m_cAdLstBx
			this.m_cAdLstBx = new System.Windows.Forms.ListBox();
			this.m_cAdLstBx.Location = new System.Drawing.Point(26, 30);
			this.m_cAdLstBx.Name = "m_cAdLstBx";
			this.m_cAdLstBx.ScrollAlwaysVisible = true;
			this.m_cAdLstBx.Size = new System.Drawing.Size(438, 330);
			this.m_cAdLstBx.TabIndex = 0;
			this.m_cAdLstBx.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.m_cAdLstBx.HorizontalScrollbar = true;
			
			// m_cAdTextBx
			this.m_cAdTextBx = new System.Windows.Forms.TextBox();
			this.m_cAdTextBx.Location = new System.Drawing.Point(26, 30);
			this.m_cAdTextBx.Name = "m_cAdTextBx";
			this.m_cAdTextBx.Multiline = true;
			this.m_cAdTextBx.Size = new System.Drawing.Size(438, 330);
			this.m_cAdTextBx.TabIndex = 0;
	}

		public void DisplayInstlist()
		{
			try
			{
				// These three parallel lists hold the instrument name, file path and file name of
				// one source at the same index.
				ArrayList aInstList = new ArrayList();
				ArrayList aFilePath = new ArrayList();
				ArrayList aFileName = new ArrayList();
				string sInstName = "";
				string sFName = "";
				string sFPath = "";
				string sPhyMod = "";	
				string sSlotNo = "";
				bool bFound1 = false;
				bool bFound2 = false;

				if (m_objGwSeriesManager.GetSeriesCount() > 0)
				{
					for (int i=0; i<m_objGwSeriesManager.GetSeriesCount(); i++)
					{
						GwSeries objSeries = m_objGwSeriesManager.GetSeries(i);
					
						if (objSeries != null)
						{
							bFound1 = false; 
							bFound2 = false;

							// A source is a repeat when name and path both match ordinally; the
							// file name is not compared. Series 1 with X (A, p1) and Y (B, p1) and
							// series 2 with X (A, p1) and Y (A, p2) yield A/p1, B/p1, A/p2 in
							// first-seen order.
							for (int j=0; j<aInstList.Count; j++) 
							{
								sInstName = aInstList[j].ToString();
								sFPath = aFilePath[j].ToString();
								sFName = aFileName[j].ToString();
							
								if ((0 == String.CompareOrdinal(sInstName, objSeries.XAxisInstrumentName))
									&& 0 == String.CompareOrdinal(sFPath, objSeries.XAxisFilePathName))
									bFound1 = true;
							}

							if (!bFound1)
							{
								aInstList.Add(objSeries.XAxisInstrumentName);
								aFilePath.Add(objSeries.XAxisFilePathName);
								aFileName.Add(objSeries.XAxisFileName);
							}

							// The Y source is checked after the X source was added, so a series
							// whose axes share one source adds it once.
							for (int j=0; j<aInstList.Count; j++) 
							{
								sInstName = aInstList[j].ToString();
								sFPath = aFilePath[j].ToString();
								sFName = aFileName[j].ToString();
							
								if ((0 == String.CompareOrdinal(sInstName, objSeries.YAxisInstrumentName))
									&& 0 == String.CompareOrdinal(sFPath, objSeries.YAxisFilePathName))
									bFound2 = true;
							}
							if (!bFound2)
							{
								aInstList.Add(objSeries.YAxisInstrumentName);
								aFilePath.Add(objSeries.YAxisFilePathName);
								aFileName.Add(objSeries.YAxisFileName);
							}
						}
					}
					
					// Entries are appended to whatever the list box already holds.
					for (int i=0; i<aInstList.Count; i++)
					{
						// A blank line separates sources; none comes before the first.
						if (i>0)
						{
							this.m_cAdLstBx.Items.Add("");
						}

						sInstName = aInstList[i].ToString();
						sFPath = aFilePath[i].ToString();
						sFName = aFileName[i].ToString();

						if (0 != String.CompareOrdinal(sFName, String.Empty))
							this.m_cAdLstBx.Items.Add("   " + sFName + ".tla:" + sInstName);
						else
							this.m_cAdLstBx.Items.Add("   " + sInstName);
							
						// for module type an slot number

                        sSlotNo = GwInstrumentManager.GetGwInstrumentManager().GetSlotNumberString(sInstName, sFPath);
						sPhyMod = GwInstrumentManager.GetGwInstrumentManager().GetPhysicalModuleNames(sInstName);
						this.m_cAdLstBx.Items.Add("\tModule Type:\t" + sPhyMod + " LA");
						
						// An empty slot string shows as n/a; a null one adds no slot line.
						if (0 == String.CompareOrdinal(sSlotNo, string.Empty))
							sSlotNo = "n/a";

						if (sSlotNo != null)
							this.m_cAdLstBx.Items.Add("\tSlot #:\t\t" + sSlotNo);

                        // This will display the acquired / imported
                        // date of the Instruments.
                        CmInstrument objInst = GwInstrumentManager.GetGwInstrumentManager().GetInstrument(sInstName,sFPath);
                        // The acquisition line is added only when both the instrument and its
                        // acquisition interface are found; an invalid acquisition shows Not
                        // available.
                        if (null != objInst)
                        {
                            IAcquisitionData objAcq;
                            objAcq = objInst.GetAcquisitionDataInterface();
                            if (null != objAcq)
                            {
                                if(objAcq.IsValid)
                                {
                                    string sData =  objAcq.AcquisitionDate.ToString();
                                    this.m_cAdLstBx.Items.Add("\tAcquired:\t\t" + 
                                        sData + "\t");
                                }
                                else	 
                                {
                                    this.m_cAdLstBx.Items.Add("\tAcquired:\t\t" + 
                                        "Not available" 
                                        + "\t");
                                }
                            }
                        }
					}
					// The count covers every series index in the manager, including repeats of one
					// source.
					this.m_cAdLstBx.Items.Add("\t# Series:\t\t" + 
						m_objGwSeriesManager.GetSeriesCount().ToString());
				}
				else
				{
					// With no series, the list gets one blank item.
					this.m_cAdLstBx.Items.Add("");
				}
			}
			catch
			{
				// Items added before a failure stay in the list box.
				System.Diagnostics.Trace.WriteLine("GwAboutDataPage:DisplayInstlist");
			}
		}
	}
}
