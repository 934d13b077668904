using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;


namespace ProtocolWindow.Dialogs
{
	/// <summary>
	/// Summary description for AboutDataPage.
	/// </summary>
	public class PwAboutDataPage : TabPage
	{
		#region Class Data Members

		/// <summary>
		/// Instrument label for about data.
		/// </summary>
		private System.Windows.Forms.Label m_cAdLbl = null;
        
		//Instrument textbox for about data
		private System.Windows.Forms.TextBox m_cAboutTxtBx = null;
        
		//Listbox to display about data
        private System.Windows.Forms.ListBox m_cAdLstBx = null;

		/// <summary>
		/// This stays null until SetDataManager is called, and DispInfo reads its main window and
		/// data.
		/// </summary>
		private ProtocolWindow.Model.PwDataManager m_objPwDataManager = null;
        
		#endregion Class Data Members

		#region Constructor
        //-------------------------------------------------------------------- 
        // Class initialization for AboutDataPage
        //--------------------------------------------------------------------
		public PwAboutDataPage()
		{
            // The text box made in Initialize is never put into this array, so only the label and
            // the list box appear on the page.
            System.Windows.Forms.Control[] aryControls = new System.Windows.Forms.Control[2]; 
			// Initialize has to run before the array is filled, because it creates the controls
			// that are stored there.
			Initialize();
            aryControls[0] = m_cAdLbl;
            aryControls[1] = m_cAdLstBx;
            this.Controls.AddRange(aryControls);
		}
		#endregion

		#region Member Functions
        //--------------------------------------------------------------------
        // This method sets the data manager
        //--------------------------------------------------------------------
		public void SetDataManager(ref ProtocolWindow.Model.PwDataManager p_objPwDataManager)
		{
			this.m_objPwDataManager = p_objPwDataManager;
			// Each call adds more rows to the list box without clearing it, so calling this twice
			// shows the data twice.
			DispInfo();
		}

        //--------------------------------------------------------------------
        // This function performs the initialization of form.
        //--------------------------------------------------------------------
		public void Initialize()
		{
			this.Location = new System.Drawing.Point(4, 22);
			this.Name = "m_cAboutDataTabPage";
			this.Size = new System.Drawing.Size(488, 374);
			this.Text = "About Data";

			// AboutDataLabel
			m_cAdLbl = new System.Windows.Forms.Label();
			this.m_cAdLbl.Location = new System.Drawing.Point(16, 24);
			this.m_cAdLbl.Name = "m_cAdLbl";
			this.m_cAdLbl.Size = new System.Drawing.Size(72, 16);
			this.m_cAdLbl.TabIndex = 1;
			this.m_cAdLbl.Text = "Data Source:";

			// This control contains the instrument's information.
			m_cAboutTxtBx = new System.Windows.Forms.TextBox();
			this.m_cAboutTxtBx.Location = new System.Drawing.Point(13, 40);
			this.m_cAboutTxtBx.Name = "m_cAboutTxtBx";
			this.m_cAboutTxtBx.Multiline = true;
			this.m_cAboutTxtBx.Size = new System.Drawing.Size(400, 225);
			this.m_cAboutTxtBx.TabIndex = 0;
			this.m_cAboutTxtBx.ReadOnly = true;

			// This contains list box to display instruments info.
			m_cAdLstBx = new System.Windows.Forms.ListBox();
			this.m_cAdLstBx.Location = new System.Drawing.Point(13, 40);
			this.m_cAdLstBx.Name = "m_cAdLstBx";
			this.m_cAdLstBx.ScrollAlwaysVisible = true;
			this.m_cAdLstBx.HorizontalScrollbar = true;
			this.m_cAdLstBx.Size = new System.Drawing.Size(400, 225);
			this.m_cAdLstBx.TabIndex = 0;		
			this.m_cAdLstBx.SelectionMode = System.Windows.Forms.SelectionMode.None;
		}
        //--------------------------------------------------------------------
        // Function to display instrument information.
        //--------------------------------------------------------------------
		void DispInfo()
		{
			ProtocolWindow.Forms.Protocol objProtoInfo=null;
			ProtocolWindow.Model.PwData objPwData=null;
			//call to obtain main window handle.
			ProtocolWindow.Forms.PwMainWindowForm pwMainForm;
			// When no data manager or plug-in reference is set, objProtoInfo stays null and
			// nothing is listed.
			if(m_objPwDataManager != null)
			{
				pwMainForm = m_objPwDataManager.MainWindow;
				objProtoInfo = pwMainForm.PlugInRef;			
				objPwData = m_objPwDataManager.Data;
			}
			if(objProtoInfo == null)
			{
				return;
			}
			// This graphics object is used to measure text width, so the horizontal scroll range
			// matches the module type line.
			Graphics g = m_cAdLstBx.CreateGraphics();

			// Outside reference mode the details come from the current instrument, and nothing is
			// listed when there is no instrument.
			if(!objProtoInfo.m_bReference)
			{
				// get reference to the instrument manager
				ProtocolWindow.Model.PwInstrumentManager.GetPwInstrumentManager();
				ProtocolWindow.Model.PwInstrument objInstrument = null;
				if(objPwData != null)
				{
					objInstrument = objPwData.GetCurInstrument();
				}
                
				string sTemp="";
				if(objInstrument!=null)
				{
					// get instrument name, module type and slot numbers from
					// instrument.
					string sName = objInstrument.InstrumentName;
					sTemp=sName;					
					// insert instrument name in the listbox.
					m_cAdLstBx.Items.Add(sTemp);

					// display the module type
					string sType = objInstrument.LAModuleType;
					// insert module type in the listbox.
					m_cAdLstBx.Items.Add("\tModule Type:\t"+sType);
					// The scroll extent is measured from the module type line only, so a longer
					// name or slot line can still be cut off.
					int horextent = (int)(g.MeasureString("\tModule Type:\t"+sType,this.m_cAdLstBx.Font).Width);
					m_cAdLstBx.HorizontalExtent = horextent;

					ArrayList arrSlotNumbersList = new ArrayList();
					
					// append the slot numbers only when the instrument has any
					if(String.CompareOrdinal(objInstrument.SlotNumbers, String.Empty) != 0)
					{    
						arrSlotNumbersList.Add(objInstrument.SlotNumbers);
						m_cAdLstBx.Items.Add("\tSlot #:\t\t"+objInstrument.SlotNumbers);
					}
				}
			}
				/* In reference mode the instrument name, module type and slot number
				 * are taken from the protocol object instead of the instrument.
				 */
			else if(objProtoInfo.m_bReference)
			{
				string sName="";

				sName = objProtoInfo.m_sInstrumentName;				
				m_cAdLstBx.Items.Add(sName);

				string sType = objProtoInfo.m_sModuleType;
				m_cAdLstBx.Items.Add("\tModule Type:\t"+sType);
						
				int horextent = (int)(g.MeasureString("\tModule Type:\t"+sType,this.m_cAdLstBx.Font).Width);

				m_cAdLstBx.HorizontalExtent = horextent;
				string sSlotNum = objProtoInfo.m_sSlotNumber;
				m_cAdLstBx.Items.Add("\tSlot #:\t\t"+sSlotNum);
			}
		}

		#endregion

		#region Events
		#endregion
    }
}
