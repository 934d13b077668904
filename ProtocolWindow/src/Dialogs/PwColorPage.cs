using System;
using System.Collections;

using System.Windows.Forms;
using System.Drawing;
using ProtocolWindow.Forms;
using ProtocolWindow.Model;
using ColorControl;

namespace ProtocolWindow.Dialogs
{
	/// <summary>
	/// This class displays the colors for the protocols on the chart.
	/// A color can be chosen for each protocol, and a preview area
	/// shows the user how the colors look.
	/// </summary>
	public class PwColorPage : TabPage
	{
		#region Class Data Members

		/// <summary>
		/// Protocol selection Label
		/// </summary>
		private System.Windows.Forms.Label m_cPwProtocolLbl;

		/// <summary>
		/// Protocol Color GroupBox
		/// </summary>
		private System.Windows.Forms.GroupBox m_cPwColorforProtocolGrpBx;
        								
		/// <summary>
		/// Protocol Selection ComboBox
		/// </summary>
		public System.Windows.Forms.ComboBox m_cPwProtocolCmbBx;

		/// <summary>
		///  Preview Box Label
		/// </summary>
		private System.Windows.Forms.Label m_cPwPreviewTextLbl;

		/// <summary>
		/// Reset to default color button
		/// </summary>
		private System.Windows.Forms.Button m_cPwSettoDefaultBtn;
		/// <summary>
		///  Preview Forecolor groupbox.
		/// </summary>
		private System.Windows.Forms.GroupBox m_cPwExampleGrpBox;
        
		//This panel contains the Preview label
		private System.Windows.Forms.Panel m_cPwPreviewPanel;

		/// <summary>
		/// Its InnerRectColor is taken as the colour of the protocol picked in the combo box.
		/// </summary>
		private ColorPickCtrl 	m_ccolorPickCtrl_ColorForProtocol;	//Color Button object

		//Decode Manager object
		private ProtocolWindow.Model.PwDecodeManager m_objPwDecodeManager = null;
        
		//Class Object
		private ProtocolWindow.Forms.PwMainWindowForm m_objPwMainWindowForm = null;
        
		//This object contains the list of protocols and its associated color
		private ProtocolWindow.Model.PwColorSetup m_objPwColorSetup = null;
		
		//this object will contain a copy of the list
		private ArrayList m_aTempColorInfoList = null;
        
		#endregion Class Data Members

		#region Constructor
        //-------------------------------------------------------------------- 
        // Class initialization for PwColorPage
        //--------------------------------------------------------------------
		public PwColorPage()
		{
			// The colour picker and preview panel are not listed here because they are placed
			// inside their group boxes.
			System.Windows.Forms.Control[] aryControls = new System.Windows.Forms.Control[5];
			Initialize();
            
            aryControls[0] = m_cPwProtocolLbl;
            aryControls[1] = m_cPwProtocolCmbBx;
            aryControls[2] = m_cPwColorforProtocolGrpBx;
            aryControls[3] = m_cPwExampleGrpBox;
			aryControls[4] = m_cPwSettoDefaultBtn;
            this.Controls.AddRange(aryControls);
		}

		#endregion Constructor
        
		#region Member functions
		// Function to initialize the color page.
		public  void Initialize()
		{
			this.Location = new System.Drawing.Point(4, 22);
			this.Name = "m_objMarksPage";
			this.Size = new System.Drawing.Size(488, 374);
			this.TabIndex = 0;
			this.Text = "Color";

			//Protocol color Label
			m_cPwProtocolLbl = new System.Windows.Forms.Label();
			this.m_cPwProtocolLbl.Location = new System.Drawing.Point(24, 34);
			this.m_cPwProtocolLbl.Size = new System.Drawing.Size(56, 16);
			this.m_cPwProtocolLbl.Name = "m_cPwProtocolLbl";
			this.m_cPwProtocolLbl.TabIndex = 1;
			this.m_cPwProtocolLbl.Text = "Protocol:";

			//Protocol combo box

			m_cPwProtocolCmbBx = new System.Windows.Forms.ComboBox();
			this.m_cPwProtocolCmbBx.Location = new System.Drawing.Point(84, 32);
			this.m_cPwProtocolCmbBx.Name = "m_cPwProtocolCmbBx";
			this.m_cPwProtocolCmbBx.TabIndex = 2;
			this.m_cPwProtocolCmbBx.DropDownStyle = 
				System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cPwProtocolCmbBx.Size = new System.Drawing.Size(300, 21);
			this.m_cPwProtocolCmbBx.SelectedIndexChanged += 
				new System.EventHandler(this.m_cPwProtocolCmbBx_SelectedIndexChanged);

			// Color Pick Control

			this.m_ccolorPickCtrl_ColorForProtocol = 
				new ColorControl.ColorPickCtrl();
			this.m_ccolorPickCtrl_ColorForProtocol.Location = 
				new System.Drawing.Point(13, 20);
			this.m_ccolorPickCtrl_ColorForProtocol.Name = 
				"colorPickCtrl_ColorForProtocol";
			this.m_ccolorPickCtrl_ColorForProtocol.Size = 
				new System.Drawing.Size(125, 21);
			this.m_ccolorPickCtrl_ColorForProtocol.TabIndex = 0;
			this.m_ccolorPickCtrl_ColorForProtocol.ColorChange +=
                new ColorControl.ColorPickCtrl.ColorButtonEventHandler(this.m_ccolorPickCtrl_ColorForProtocol_ColorChange);

			// Protocol Color GroupBox
			m_cPwColorforProtocolGrpBx = new System.Windows.Forms.GroupBox();
			this.m_cPwColorforProtocolGrpBx.Controls.AddRange(new System.Windows.Forms.Control[]
																  {
																	  this.m_ccolorPickCtrl_ColorForProtocol
																  });
			this.m_cPwColorforProtocolGrpBx.Location = new System.Drawing.Point(24, 130);
			this.m_cPwColorforProtocolGrpBx.Name = "m_cPwColorforProtocolGrpBx";
			this.m_cPwColorforProtocolGrpBx.Size = new System.Drawing.Size(156, 60);
			this.m_cPwColorforProtocolGrpBx.TabIndex = 3;
			this.m_cPwColorforProtocolGrpBx.TabStop = false;
			this.m_cPwColorforProtocolGrpBx.Text = "&Color for Protocol";

			// Preview Control
			m_cPwPreviewTextLbl = new System.Windows.Forms.Label();
			this.m_cPwPreviewTextLbl.Location = new System.Drawing.Point(15, 25);
			this.m_cPwPreviewTextLbl.Name = "m_cPwPreviewTextLbl"; 
			this.m_cPwPreviewTextLbl.Size = new System.Drawing.Size(90, 50);
			this.m_cPwPreviewTextLbl.TabIndex = 1;
			this.m_cPwPreviewTextLbl.Text = "Protocol Window";
			this.m_cPwPreviewTextLbl.BackColor = System.Drawing.Color.White;
			
			//This panel contains the preview control

			m_cPwPreviewPanel = new System.Windows.Forms.Panel();
			this.m_cPwPreviewPanel.Controls.AddRange(new System.Windows.Forms.Control[]
														 {
															 this.m_cPwPreviewTextLbl
														 });
			this.m_cPwPreviewPanel.Location = new System.Drawing.Point(10, 18);
			this.m_cPwPreviewPanel.Size = new System.Drawing.Size(120, 74);
			this.m_cPwPreviewPanel.BackColor = System.Drawing.Color.White;

			//  Preview Forecolor groupbox.
			m_cPwExampleGrpBox = new System.Windows.Forms.GroupBox();
			this.m_cPwExampleGrpBox.Controls.AddRange(new System.Windows.Forms.Control[]
														  {
															  this.m_cPwPreviewPanel
														  });
			this.m_cPwExampleGrpBox.Location = new System.Drawing.Point(224, 130);
			this.m_cPwExampleGrpBox.Name = "m_cPwExampleGrpBox";
			this.m_cPwExampleGrpBox.Size = new System.Drawing.Size(140, 104);
			this.m_cPwExampleGrpBox.TabIndex = 5;
			this.m_cPwExampleGrpBox.TabStop = false;
			this.m_cPwExampleGrpBox.Text = "Preview";

			//Reset button

			this.m_cPwSettoDefaultBtn = new System.Windows.Forms.Button();
			this.m_cPwSettoDefaultBtn.Location = new System.Drawing.Point(42, 220);
			this.m_cPwSettoDefaultBtn.Name = "m_cPwSettoDefaultBtn";
			this.m_cPwSettoDefaultBtn.Size = new System.Drawing.Size(116, 23);
			this.m_cPwSettoDefaultBtn.TabIndex = 4;
			this.m_cPwSettoDefaultBtn.Text = "&Set all to default";
			this.m_cPwSettoDefaultBtn.Click += new System.EventHandler(this.m_cPwSettoDefaultBtn_Click);
		}
        
        
		//Color changed function
		private void m_ccolorPickCtrl_ColorForProtocol_ColorChange(object sender, ColorPickCtrl.ColorButtonEventHandlerArgs e)
		{
			PwPropertiesDlg objPropDlg = null;
			objPropDlg = GetParentDlg();
			if(objPropDlg!=null)
			{
				// set the apply button enabled to true
				objPropDlg.SetApplyButton(true);
			}
			// The new colour goes into the working copy straight away, so moving to another
			// protocol does not lose it.
			ControlToSettings();
			m_cPwPreviewTextLbl.ForeColor = m_ccolorPickCtrl_ColorForProtocol.InnerRectColor;
			
		}
		//--------------------------------------------------------------------------
		/// <summary> Function of Set to default
		///		this function is used to set color of all protocols to default black
		/// </summary>
		/// <param Name="param1">parametr sender</param>
		/// <param Name="param2">parametr e</param>
		/// <returns>reuturn value returns void</returns>
		private void m_cPwSettoDefaultBtn_Click(object sender, System.EventArgs e)
		{
			int iInstrumentCount=0;

			// This count is not used later; the loop below goes over the working copy, so the
			// shared setup keeps its colours until a save copies them across.
			iInstrumentCount = m_objPwColorSetup.m_aColorInfoList.Count;
			int iCount = 0;
			
			this.m_cPwPreviewTextLbl.ForeColor = System.Drawing.Color.Black;

			this.m_ccolorPickCtrl_ColorForProtocol.SetButtonColor(System.Drawing.Color.Black);
			// Only the working copies are set to black here, and the change reaches the shared
			// setup through SaveSettings or SaveColorPage.
			for(iCount=0;iCount<m_aTempColorInfoList.Count;iCount++)
			{
				// The new object made here is overwritten by the list item at once, so the list
				// item itself is the one changed.
				PwColorInfo objPwColorInfo = null;
				objPwColorInfo = new PwColorInfo();
				objPwColorInfo = (PwColorInfo)m_aTempColorInfoList[(iCount)];
				objPwColorInfo.ProtocolColor = System.Drawing.Color.Black;
			}
			PwPropertiesDlg objPropDlg = null;
			objPropDlg = GetParentDlg();
			if(objPropDlg!=null)
			{
				// set the apply button enabled to true
				objPropDlg.SetApplyButton(true);
			}
		}
		private void m_cPwProtocolCmbBx_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			PwPropertiesDlg objPropDlg = null;
			objPropDlg = GetParentDlg();
			if (objPropDlg != null)
			{
				// set the apply button enabled to true
				objPropDlg.SetApplyButton(true);
			}
			// The controls are reloaded from the working copy, which the colour handler keeps up
			// to date, so no edit is lost on switching.
			UserSettingsToControl();
			this.m_cPwPreviewTextLbl.ForeColor = m_ccolorPickCtrl_ColorForProtocol.InnerRectColor;
		}
		
		/// <summary>
		///  This function will save the settings that the user chose.
		///  parameter: 
		///  return value: none
		/// </summary>
		public void SaveSettings()
		{
			int iCount = 0;
			// Save the color selection in the Colors tab to the object constructed from PwColors 
			// This will then be used to store the information in the xml file when the user exits 
			// PW.
			// save the colors to the color setup object
			//get a count of the number of protocols
			iCount = m_objPwColorSetup.m_aColorInfoList.Count;
			//loop through the list updating the saved list for each value

			for(int iLoop=0;iLoop<iCount;iLoop++)
			{
                PwColorInfo colorinfo = (PwColorInfo)m_objPwColorSetup.m_aColorInfoList[(iLoop)];
				// This indexes the working copy by the same position, so both lists must have the
				// same count, which SetColorSetup sets up.
				PwColorInfo objCurrentPwColorInfo = (PwColorInfo)m_aTempColorInfoList[(iLoop)];
				// only the selected protocol takes the values shown in the controls
				if(iLoop == m_cPwProtocolCmbBx.SelectedIndex)
				{
					objCurrentPwColorInfo.ProtocolName = m_cPwProtocolCmbBx.Text;
					objCurrentPwColorInfo.ProtocolColor = m_ccolorPickCtrl_ColorForProtocol.InnerRectColor;
				}
				// The working copy is copied into the shared setup entry, which updates that
				// object in place.
				colorinfo.Copy(ref objCurrentPwColorInfo);
			}
		}

		/// <summary>
		///  This function saves the Control settings into the object 
		///  parameter: 
		///  return value: none
		/// </summary>
		public void ControlToSettings()
		{
			// get the currently selected index
			if((m_cPwProtocolCmbBx.SelectedIndex > -1)&&(m_cPwProtocolCmbBx.SelectedIndex < m_aTempColorInfoList.Count))
			{
				int iIndex = m_cPwProtocolCmbBx.SelectedIndex;
				// obtain the information from the temp list
            
                PwColorInfo objPwColorInfo = null;

				//using object of PwColorInfo class.
				objPwColorInfo = (PwColorInfo)m_aTempColorInfoList[(iIndex)];
				objPwColorInfo.ProtocolColor = m_ccolorPickCtrl_ColorForProtocol.InnerRectColor;
				objPwColorInfo.ProtocolName = m_cPwProtocolCmbBx.Text;
			}
		}

        
		/// <summary>
		///  This function updates the Control settings
		///  parameter: 
		///  return value: none 
		/// </summary>		
		public void UserSettingsToControl()
		{
			// The outer check is also covered by the range check inside it.
			if(m_cPwProtocolCmbBx.SelectedIndex!=-1)
			{
				// get the currently selected index
				if((m_cPwProtocolCmbBx.SelectedIndex > -1)&&(m_cPwProtocolCmbBx.SelectedIndex < m_aTempColorInfoList.Count))
				{
					int iIndex = m_cPwProtocolCmbBx.SelectedIndex;
					// obtain the information from the temp list
					
                    PwColorInfo objPwColorInfo = null;

					objPwColorInfo = (PwColorInfo)m_aTempColorInfoList[(iIndex)];
					
					if(objPwColorInfo != null)
					{
						// Setting the selected item to the same name keeps the index the same; a
						// duplicate name would move the selection to its first match.
						m_cPwProtocolCmbBx.SelectedItem = objPwColorInfo.ProtocolName;
						m_ccolorPickCtrl_ColorForProtocol.InnerRectColor = objPwColorInfo.ProtocolColor;
					}
				}
			}
		}
		/// <summary>
		///  This function will update the local variable with the value of the
		///  protocol color list.
		///  parameter: 
		///  return value: none
		/// </summary>
		public void SetColorSetup(ref ProtocolWindow.Model.PwColorSetup p_objPwColorSetup)
		{
			// get a copy of the setup.
            PwColorInfo objPwColorInfo = null;

            // The working list is rebuilt on each call, but the combo box items are not cleared,
            // so a second call adds every name again.
            m_aTempColorInfoList = new ArrayList();
            m_objPwColorSetup  = p_objPwColorSetup;

			// add the protocols to the combobox
			int iColorInfoCount=0; // total count for protocols added to combo box 
			iColorInfoCount = m_objPwColorSetup.m_aColorInfoList.Count;
			
			for(int iLoop=0;iLoop<iColorInfoCount;iLoop++)
			{
				//object of PwColorInfo which has atributes of ProtocolName and ProtocolColor
				PwColorInfo objNewProtocolColorInfo = null;
				objNewProtocolColorInfo = new PwColorInfo();

                objPwColorInfo = (PwColorInfo)m_objPwColorSetup.m_aColorInfoList[(iLoop)];

				m_cPwProtocolCmbBx.Items.Add(objPwColorInfo.ProtocolName);
				// The button colour is set on every pass, so it shows the last protocol until a
				// selection loads the right one.
				m_ccolorPickCtrl_ColorForProtocol.SetButtonColor(objPwColorInfo.ProtocolColor);
				
				// Each entry is copied into a new object, so edits stay in the working list until
				// a save copies them back.
				objNewProtocolColorInfo.Copy(ref objPwColorInfo);
				m_aTempColorInfoList.Add(objNewProtocolColorInfo);
			}
		}
		/// <summary>
		///  This function will update the local variable with the value of the
		///  Decode Manager.
		///  parameter: 
		///  return value: none
		/// </summary>
		public void SetDecodeManager(ref PwDecodeManager p_objPwDecodeManager)
		{
			m_objPwDecodeManager = p_objPwDecodeManager;
			// get a list of protocols from the decode manager.
			int iProtocolCount = 0;

            ArrayList aProtocolList = new ArrayList();
        
			// The protocol list is fetched but not used, and the combo box depends only on what
			// SetColorSetup added, so SetColorSetup must run first.
			m_objPwDecodeManager.GetProtocolsFromStack(ref aProtocolList);
			iProtocolCount = aProtocolList.Count;
			if(m_cPwProtocolCmbBx.Items.Count > 0)
			{
				// Picking the first entry raises SelectedIndexChanged, which loads its colour and
				// also turns on the parent dialog's Apply button.
				m_cPwProtocolCmbBx.SelectedIndex = 0;
			}
			else
			{
				// When there are no protocols, the colour controls are turned off so nothing can
				// be edited without a list entry.
				m_ccolorPickCtrl_ColorForProtocol.SetButtonColor(System.Drawing.Color.Black);
				m_ccolorPickCtrl_ColorForProtocol.Enabled = false;
				m_cPwSettoDefaultBtn.Enabled = false;
			}
		}
		/// <summary>
		///  This function will update the local variable with the value of the
		///  main form window.
		///  parameter: 
		///  return value: none
		/// </summary>
		public void SetMainForm(PwMainWindowForm p_objPwMainWindowForm)
		{
			m_objPwMainWindowForm = p_objPwMainWindowForm;

		}
		/// <summary>
		///  This function  which saves the color page setup.
		///  parameter: 
		///  return value: none
		/// </summary>
		public void SaveColorPage()
		{
			int iTempColorCount = 0;
			
			// Save the current GUI page to the list
			ControlToSettings();

			iTempColorCount = m_aTempColorInfoList.Count;

			// Copy over the entire list
			for(int iListCount=0;iListCount<iTempColorCount;iListCount++)
			{
				// get reference to the temp list item
				PwColorInfo objPwTempColorInfo = null;
				objPwTempColorInfo = (PwColorInfo)m_aTempColorInfoList[iListCount];
                
				PwColorInfo objPwColorInfo = null;
				// This assumes the setup has an entry at every working-copy index, which holds
				// when SetColorSetup built the list from that same setup.
				objPwColorInfo = m_objPwColorSetup.GetColorInfoByIndex(
					iListCount);

				objPwColorInfo.Copy(ref objPwTempColorInfo);

			}
		}
		//This function gets the parent of the current control. In this case, it
		//will return the tab control's parent dialog.
		private PwPropertiesDlg GetParentDlg()
		{
            PwPropertiesDlg objPropDlg = null;
            TabControl objTabControl = null;

			// The direct casts throw when the page sits inside some other container; they only
			// give null when the page has no parent yet.
			objTabControl =(TabControl) this.Parent;
			if(objTabControl!=null)
			{
				objPropDlg = (PwPropertiesDlg)objTabControl.Parent; 
			}
			return objPropDlg;
		}
		#endregion Member functions
	}
}
