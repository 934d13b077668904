/*
 * Wizard page where the user picks an axis type for each of the X and Y axes: sample number, row
 * number, timestamp or value of a channel group. Every type except row number also has a
 * sub-option combo. A caller fills the group combos through UpdateGroupsInCombo or
 * UpdateFilterGroupsInCombo, which ask GwInstrumentManager for the groups of SelectedDataSource in
 * a file, so SelectedDataSource should be set first. Combo selection handlers copy each choice
 * into the Selected... properties, while CheckedChanged handlers enable a combo only while its
 * radio button is checked. The chosen type is read from the radio buttons returned by the
 * Get...RdButton methods, and the sub-option from the properties.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using GraphWindow.Model;

namespace GraphWindow.Dialogs
{
	/// <summary>
	/// Wizard page for selecting the X-axis and Y-axis types of a graph.
	/// </summary>
	public class GwAddAxisTypePage : CommLib.Dialogs.CmWizardPage
	{
		#region -- Designer variable declarations ...

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.GroupBox m_cXaxisGrpBx;
		private System.Windows.Forms.ComboBox m_cXSampleNumberCmbBx;
		private System.Windows.Forms.ComboBox m_cXvalueOfGrpCmbBx;
		private System.Windows.Forms.ComboBox m_cXtimeStampCmbBx;
		private System.Windows.Forms.RadioButton m_cXvalueOfGrpRdBtn;
		private System.Windows.Forms.RadioButton m_cXtimeStampRdBtn;
		private System.Windows.Forms.RadioButton m_cXrowLineRdBtn;
		private System.Windows.Forms.RadioButton m_cXsampleNumRdBtn;
		private System.Windows.Forms.Label m_cAxisTypeLbl;
		private System.Windows.Forms.GroupBox m_cYaxisGrpBx;
		private System.Windows.Forms.RadioButton m_cYvalueOfGrpRdBtn;
		private System.Windows.Forms.RadioButton m_cYtimeStampRdBtn;
		private System.Windows.Forms.RadioButton m_cYrowLineNumRdBtn;
		private System.Windows.Forms.RadioButton m_cYsampleNumRdBtn;
		private System.Windows.Forms.ComboBox m_cYtimeStampCmbBx;
		private System.Windows.Forms.ComboBox m_cYvalueOfGrpCmbBx;
		private System.Windows.Forms.ComboBox m_cYSampleNumberCmbBx;
		private System.Windows.Forms.Label m_cAxisLabelValue;
		#endregion

		#region < < < < ... Definitions ... > > > >

		private System.ComponentModel.IContainer components = null;

		#region definition of string variables

		/// <summary>
		/// Data source name passed to GetGroupList on every group query; null until a caller sets
		/// SelectedDataSource.
		/// </summary>
		string m_sSelectedDataSource = null;
		
		#endregion definition of string variables
		
		#region definition of list variables
		
		/// <summary>
		/// Group lists as last returned by GetGroupList. Both are replaced on each fill and again
		/// by the group combo handlers, so they hold whatever the latest query gave, possibly null.
		/// </summary>
		System.Collections.ArrayList m_aXGroupList = new System.Collections.ArrayList();
		System.Collections.ArrayList m_aYGroupList = new System.Collections.ArrayList();
		#endregion definition of list variables

		#region File Variable Definition
		
		/// <summary>
		/// File path from the last UpdateGroupsInCombo call, reused by the group combo handlers
		/// when they query the groups again; empty until that call.
		/// </summary>
		string m_sFilePath = "";
		#endregion File Variable Definition

		#region definition of axis selection variables

		/// <summary>
		/// The six selection fields stay null until their combo's selected value first changes; the
		/// group fields hold the plain group name without any filter prefix.
		/// </summary>
		string m_sSelectedXAxisGroup = null;

		string m_sSelectedYAxisGroup = null;

		string m_sSelectedXAxisSampleNumber = null;

		string m_sSelectedYAxisSampleNumber = null;

		string m_sSelectedXAxisTimeStamp = null;

		string m_sSelectedYAxisTimeStamp = null;
		
		#endregion definition of axis selection variables
						
		#region definition of others

		/// <summary>
		/// Full text offered as the axis label's tooltip when it is too wide for m_cAxisLabelValue;
		/// set through GetDisplayLabelValue.
		/// </summary>
		string m_sDisplayLabelValue = ""; 

		/// <summary>
		/// Tooltip created anew on each hover of the axis label, with the previous one disposed
		/// first.
		/// </summary>
		System.Windows.Forms.ToolTip m_objToolTip = null; 
		#endregion;

		#endregion variables definitions

		#region Constructor
		public GwAddAxisTypePage()
		{
			InitializeComponent();
		}
		#endregion
		
		#region -- Property Accessor Methods

		/// <summary>
		/// Read-write property over m_sDisplayLabelValue; setting it leaves the label's own Text
		/// unchanged and only changes the text measured and shown on hover.
		/// </summary>
		public string						GetDisplayLabelValue
		{
			get
			{
				return m_sDisplayLabelValue;
			}
			set
			{
				m_sDisplayLabelValue = value;
			}
		}

		/// <summary>
		/// Returns the control itself, so callers can read or change its items, selection and
		/// enabled state directly.
		/// </summary>
		public System.Windows.Forms.ComboBox GetXAxisGrpComboBox() 
		{
		 return m_cXvalueOfGrpCmbBx;
		}

		public System.Windows.Forms.ComboBox GetYAxisGrpComboBox() 
		{
			return m_cYvalueOfGrpCmbBx;
		}

		/// <summary>
		/// Returned so its Text can be set from outside; the hover tooltip shows
		/// GetDisplayLabelValue rather than this Text.
		/// </summary>
		public System.Windows.Forms.Label GetAxisLabel() 
		{
			return m_cAxisLabelValue;
		}


public string			SelectedDataSource
			{
				get
				{
					return m_sSelectedDataSource;
				}
				set
				{
					m_sSelectedDataSource = value;
				}
		
			}
		

		/// <summary>
		/// Sets and gets Selected X axis Group
		/// </summary>
		public string			SelectedXAxisGroup
			{
				get
				{
					return m_sSelectedXAxisGroup;
				}
				set
				{
					m_sSelectedXAxisGroup = value;
				}
		
			}
		
		/// <summary>
		/// Sets and gets Selected Y axis Group
		/// </summary>
		public string			SelectedYAxisGroup
			{
				get
				{
					return m_sSelectedYAxisGroup;
				}
				set
				{
					m_sSelectedYAxisGroup = value;
				}
		
			}
		
		/// <summary>
		/// Sets and gets Selected X axis SampleNumber
		/// </summary>
		public string			SelectedXAxisSampleNumber
			{
				get
				{
					return m_sSelectedXAxisSampleNumber;
				}
				set
				{
					m_sSelectedXAxisSampleNumber = value;
				}
		
			}
		
		/// <summary>
		/// Sets and gets Selected Y axis SampleNumber
		/// </summary>
		public string			SelectedYAxisSampleNumber
			{
				get
				{
					return m_sSelectedYAxisSampleNumber;
				}
				set
				{
					m_sSelectedYAxisSampleNumber = value;
				}
		
			}
		
		/// <summary>
		/// Sets and gets Selected X axis TimeStamp
		/// </summary>
		public string			SelectedXAxisTimeStamp
			{
				get
				{
					return m_sSelectedXAxisTimeStamp;
				}
				set
				{
					m_sSelectedXAxisTimeStamp = value;
				}
		
			}
		
		/// <summary>
		/// Sets and Gets Selected Y axis TimeStamp
		/// </summary>
		public string			SelectedYAxisTimeStamp
		{
			get
			{
				return m_sSelectedYAxisTimeStamp;				
			}
			set
			{
				m_sSelectedYAxisTimeStamp = value;
			}
		}
		#endregion

		#region -- CreateControl Overide Methods
		

		/// <summary>
		/// Runs when the wizard shows this page. If the base class refuses activation, false is
		/// returned without touching the buttons; otherwise only Back and Next are enabled.
		/// </summary>
		protected override bool OnSetActive() 
		{
			if(!base.OnSetActive())
				return false;
			base.Wizard.SetWizardButtons(CommLib.Dialogs.WizardButton.Back  | CommLib.Dialogs.WizardButton.Next );
			return true;
		}
		#endregion
		
		#region -- Public Method ...

		/// <summary>
		/// Refills both group combos with the groups of SelectedDataSource in the given file and
		/// remembers the path for later queries. Groups whose channel count is zero are left out,
		/// so a combo can hold fewer entries than the list.
		/// </summary>
		public void UpdateGroupsInCombo(string p_sFilePath)
		
		{
			m_sFilePath = p_sFilePath;
			m_cXvalueOfGrpCmbBx.Items.Clear();
			m_cYvalueOfGrpCmbBx.Items.Clear();

			m_aXGroupList = GraphWindow.Model.GwInstrumentManager.GetGwInstrumentManager().GetGroupList(SelectedDataSource, p_sFilePath);
			if(m_aXGroupList != null)
			{
				if(m_aXGroupList.Count > 0)
				{
					for (int nGroupCount = 0; nGroupCount < m_aXGroupList.Count ; nGroupCount++) 
					{
						CommLib.Model.CmChannelGroup objGroup = (CommLib.Model.CmChannelGroup)m_aXGroupList[nGroupCount];
						if(objGroup.GetChannelCount() != 0)
						{
							m_cXvalueOfGrpCmbBx.Items.Add(objGroup.GroupName);
						}
					}
				}
			}

			m_aYGroupList = GraphWindow.Model.GwInstrumentManager.GetGwInstrumentManager().GetGroupList(SelectedDataSource, p_sFilePath);
			if(m_aYGroupList != null)
			{
				if(m_aYGroupList.Count > 0)
				{
					for (int nGroupCount = 0; nGroupCount < m_aYGroupList.Count ; nGroupCount++) 
					{
						CommLib.Model.CmChannelGroup objGroup = (CommLib.Model.CmChannelGroup)m_aYGroupList[nGroupCount];
						if(objGroup.GetChannelCount() != 0)
						{
							m_cYvalueOfGrpCmbBx.Items.Add(objGroup.GroupName);
							
							// Setting index 0 raises the combos' SelectedValueChanged handlers,
							// which store the first group in SelectedXAxisGroup and
							// SelectedYAxisGroup. This repeats for every added group but lands on
							// index 0 each time.
							m_cXvalueOfGrpCmbBx.SelectedIndex = 0;
							m_cYvalueOfGrpCmbBx.SelectedIndex = 0;
						}

					}
				}

				// Selects the first fixed entries, Begin and Absolute, so the sample-number and
				// timestamp properties have values before the user touches those combos. This runs
				// only when GetGroupList returned a list.
				m_cXSampleNumberCmbBx.SelectedIndex = 0;
				m_cYSampleNumberCmbBx.SelectedIndex = 0;
				m_cXtimeStampCmbBx.SelectedIndex = 0;
				m_cYtimeStampCmbBx.SelectedIndex = 0;
			}
			// A null group list from GetGroupList counts as no usable groups. With no usable
			// groups, both group choices are disabled and Y falls back to Timestamp.
			if((m_aXGroupList == null) || (m_aXGroupList.Count <=0) || (m_cYvalueOfGrpCmbBx.Items.Count <= 0))
			{
				m_cXvalueOfGrpCmbBx.Enabled = false;
				m_cYvalueOfGrpCmbBx.Enabled = false;
				m_cXvalueOfGrpRdBtn.Enabled = false;
				m_cYvalueOfGrpRdBtn.Enabled = false;
				// Checking the Y timestamp radio unchecks the Y value-of-group radio in the same
				// group box. Their handlers then enable the timestamp combo and disable the group
				// combo.
				m_cYtimeStampRdBtn.Checked = true;

			}
			else
			{
				// Re-enables the group choices after an earlier fill disabled them. The X group
				// combo is left to m_cXvalueOfGrpRdBtn_CheckedChanged, which enables it only while
				// its radio is checked.
				m_cYvalueOfGrpCmbBx.Enabled = true;
				m_cXvalueOfGrpRdBtn.Enabled = true;
				m_cYvalueOfGrpRdBtn.Enabled = true;

			}

		}

		/// <summary>
		/// Same fill as UpdateGroupsInCombo, but each entry is shown as "&lt;filter&gt;:
		/// &lt;group&gt;" and every group is listed whatever its channel count. m_sFilePath is not
		/// updated here, so the group combo handlers keep querying with the path from the last
		/// UpdateGroupsInCombo call.
		/// </summary>
		public void UpdateFilterGroupsInCombo(string p_strFilterName, string p_sFilePath)
		
		{

			m_cXvalueOfGrpCmbBx.Items.Clear();
			m_cYvalueOfGrpCmbBx.Items.Clear();

			m_aXGroupList = GraphWindow.Model.GwInstrumentManager.GetGwInstrumentManager().GetGroupList(SelectedDataSource, p_sFilePath);
			if(m_aXGroupList != null)
			{
				if(m_aXGroupList.Count > 0)
				{
					for (int nGroupCount = 0; nGroupCount < m_aXGroupList.Count ; nGroupCount++) 
					{
						CommLib.Model.CmChannelGroup objGroup = (CommLib.Model.CmChannelGroup)m_aXGroupList[nGroupCount];
						{
							// Example: filter "F1" and group "Temp" give the entry "F1: Temp"; the
							// selection handler turns this back into "Temp".
							m_cXvalueOfGrpCmbBx.Items.Add(p_strFilterName + ": " + objGroup.GroupName);
						}
					}
				}
			}

			m_aYGroupList = GraphWindow.Model.GwInstrumentManager.GetGwInstrumentManager().GetGroupList(SelectedDataSource, p_sFilePath);
			if(m_aYGroupList != null)
			{
				if(m_aYGroupList.Count > 0)
				{
					for (int nGroupCount = 0; nGroupCount < m_aYGroupList.Count ; nGroupCount++) 
					{
						CommLib.Model.CmChannelGroup objGroup = (CommLib.Model.CmChannelGroup)m_aYGroupList[nGroupCount];
						{
							m_cYvalueOfGrpCmbBx.Items.Add(p_strFilterName + ": " + objGroup.GroupName);
							
							m_cXvalueOfGrpCmbBx.SelectedIndex = 0;
							m_cYvalueOfGrpCmbBx.SelectedIndex = 0;
						}

					}
				}

				m_cXSampleNumberCmbBx.SelectedIndex = 0;
				m_cYSampleNumberCmbBx.SelectedIndex = 0;
				m_cXtimeStampCmbBx.SelectedIndex = 0;
				m_cYtimeStampCmbBx.SelectedIndex = 0;
			}
			// As in UpdateGroupsInCombo, a null group list counts as no usable groups.
			if((m_aXGroupList == null) || (m_aXGroupList.Count <=0) || (m_cYvalueOfGrpCmbBx.Items.Count <= 0))
			{
				m_cXvalueOfGrpCmbBx.Enabled = false;
				m_cYvalueOfGrpCmbBx.Enabled = false;
				m_cXvalueOfGrpRdBtn.Enabled = false;
				m_cYvalueOfGrpRdBtn.Enabled = false;
				m_cYtimeStampRdBtn.Checked = true;

			}
			else
			{
				m_cYvalueOfGrpCmbBx.Enabled = true;
				m_cXvalueOfGrpRdBtn.Enabled = true;
				m_cYvalueOfGrpRdBtn.Enabled = true;

			}

		}
		/// <summary>
		/// Returns the radio button selected for X-AxisSampleNumber.
		/// </summary>
		/// <returns></returns>
		public System.Windows.Forms.RadioButton GetXAxisSampleNumRdButton()
		{
			return m_cXsampleNumRdBtn;
		}

		
		/// <summary>
		/// Returns the radio button selected for X-AxisRowLine.
		/// </summary>
		/// <returns></returns>
		public System.Windows.Forms.RadioButton GetXAxisRowLineRdButton()
		{
			return m_cXrowLineRdBtn;
		}


		/// <summary>
		/// Returns the radio button selected for X-AxisTimeStamp.
		/// </summary>
		/// <returns></returns>
		public System.Windows.Forms.RadioButton GetXAxisTimeStampRdButton()
		{
			return m_cXtimeStampRdBtn;
		}

		/// <summary>
		/// Returns the radio button selected for X-AxisValueOfGroup.
		/// </summary>
		/// <returns></returns>
		public System.Windows.Forms.RadioButton GetXAxisValueOfGrpRdButton()
		{
			return m_cXvalueOfGrpRdBtn;
		}

		/// <summary>
		/// Returns the radio button selected for Y-AxisSampleNumber.
		/// </summary>
		/// <returns></returns>
		public System.Windows.Forms.RadioButton GetYAxisSampleNumRdButton()
		{
			return m_cYsampleNumRdBtn;
		}

		
		/// <summary>
		/// Returns the radio button selected for Y-AxisRowLine.
		/// </summary>
		/// <returns></returns>
		public System.Windows.Forms.RadioButton GetYAxisRowLineRdButton()
		{
			return m_cYrowLineNumRdBtn;
		}


		/// <summary>
		/// Returns the radio button selected for Y-AxisTimeStamp.
		/// </summary>
		/// <returns></returns>
		public System.Windows.Forms.RadioButton GetYAxisTimeStampRdButton()
		{
			return m_cYtimeStampRdBtn;
		}

		/// <summary>
		/// Returns the radio button selected for Y-AxisValueOfGroup.
		/// </summary>
		/// <returns></returns>
		public System.Windows.Forms.RadioButton GetYAxisValueOfGrpRdButton()
		{
			return m_cYvalueOfGrpRdBtn;
		}
		#endregion

		#region -- Dispose Methods
		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then lets the base page
		/// release its controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region -- Events ...
		/// <summary>
		/// Each CheckedChanged handler below ties one combo to one radio button, so the combo is
		/// enabled only while its radio is checked. The Row Number radios have no combo and no
		/// handler.
		/// </summary>
		private void m_cXtimeStampRdBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_cXtimeStampRdBtn.Checked == true)
			{
				m_cXtimeStampCmbBx.Enabled = true;
			}
			else
			{
				m_cXtimeStampCmbBx.Enabled = false;
			}
		}

		private void m_cXvalueOfGrpRdBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_cXvalueOfGrpRdBtn.Checked == true)
			{
				m_cXvalueOfGrpCmbBx.Enabled = true;
			}
			else
			{
				m_cXvalueOfGrpCmbBx.Enabled = false;
			}
		}

		
		private void m_cYtimeStampRdBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_cYtimeStampRdBtn.Checked == true)
			{
				m_cYtimeStampCmbBx.Enabled = true;
			}
			else 
			{
				m_cYtimeStampCmbBx.Enabled = false;
			}
		}

		private void m_cYvalueOfGrpRdBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_cYvalueOfGrpRdBtn.Checked == true)
			{
				m_cYvalueOfGrpCmbBx.Enabled = true;
			}
			else
			{
				m_cYvalueOfGrpCmbBx.Enabled = false;
			}
		}

		private void m_cXsampleNumRdBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_cXsampleNumRdBtn.Checked == true)
			{
				m_cXSampleNumberCmbBx.Enabled = true;
			}
			else
			{
				m_cXSampleNumberCmbBx.Enabled = false;
			}
		}

		private void m_cYsampleNumRdBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_cYsampleNumRdBtn.Checked == true)
			{
				m_cYSampleNumberCmbBx.Enabled = true;
			}
			else
			{
				m_cYSampleNumberCmbBx.Enabled = false;
			}
		}
		#endregion
		#region Initialization methods ...
		/// <summary>
		/// Designer layout with fixed items Begin/Trigger/End and Absolute/Previous. X sample
		/// number and Y value of group start checked, and only the X sample-number combo and the Y
		/// group combo start enabled.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GwAddAxisTypePage));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.m_cXaxisGrpBx = new System.Windows.Forms.GroupBox();
			this.m_cXSampleNumberCmbBx = new System.Windows.Forms.ComboBox();
			this.m_cXvalueOfGrpCmbBx = new System.Windows.Forms.ComboBox();
			this.m_cXtimeStampCmbBx = new System.Windows.Forms.ComboBox();
			this.m_cXvalueOfGrpRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cXtimeStampRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cXrowLineRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cXsampleNumRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cAxisTypeLbl = new System.Windows.Forms.Label();
			this.m_cYaxisGrpBx = new System.Windows.Forms.GroupBox();
			this.m_cYvalueOfGrpRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cYtimeStampRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cYrowLineNumRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cYsampleNumRdBtn = new System.Windows.Forms.RadioButton();
			this.m_cYtimeStampCmbBx = new System.Windows.Forms.ComboBox();
			this.m_cYvalueOfGrpCmbBx = new System.Windows.Forms.ComboBox();
			this.m_cYSampleNumberCmbBx = new System.Windows.Forms.ComboBox();
			this.m_cAxisLabelValue = new System.Windows.Forms.Label();
			this.m_cXaxisGrpBx.SuspendLayout();
			this.m_cYaxisGrpBx.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(128, 290);
			this.pictureBox1.TabIndex = 18;
			this.pictureBox1.TabStop = false;
			// 
			// m_cXaxisGrpBx
			// 
			this.m_cXaxisGrpBx.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.m_cXSampleNumberCmbBx,
																						this.m_cXvalueOfGrpCmbBx,
																						this.m_cXtimeStampCmbBx,
																						this.m_cXvalueOfGrpRdBtn,
																						this.m_cXtimeStampRdBtn,
																						this.m_cXrowLineRdBtn,
																						this.m_cXsampleNumRdBtn});
			this.m_cXaxisGrpBx.Location = new System.Drawing.Point(162, 37);
			this.m_cXaxisGrpBx.Name = "m_cXaxisGrpBx";
			this.m_cXaxisGrpBx.Size = new System.Drawing.Size(328, 128);
			this.m_cXaxisGrpBx.TabIndex = 16;
			this.m_cXaxisGrpBx.TabStop = false;
			this.m_cXaxisGrpBx.Text = " X-Axis Type";
			// 
			// m_cXSampleNumberCmbBx
			// 
			this.m_cXSampleNumberCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cXSampleNumberCmbBx.Items.AddRange(new object[] {
																	   "Begin",
																	   "Trigger",
																	   "End"});
			this.m_cXSampleNumberCmbBx.Location = new System.Drawing.Point(144, 13);
			this.m_cXSampleNumberCmbBx.Name = "m_cXSampleNumberCmbBx";
			this.m_cXSampleNumberCmbBx.Size = new System.Drawing.Size(176, 21);
			this.m_cXSampleNumberCmbBx.TabIndex = 4;
			this.m_cXSampleNumberCmbBx.SelectedValueChanged += new System.EventHandler(this.m_cXSampleNumberCmbBx_SelectedValueChanged);
			// 
			// m_cXvalueOfGrpCmbBx
			// 
			this.m_cXvalueOfGrpCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cXvalueOfGrpCmbBx.Enabled = false;
			this.m_cXvalueOfGrpCmbBx.Location = new System.Drawing.Point(144, 96);
			this.m_cXvalueOfGrpCmbBx.Name = "m_cXvalueOfGrpCmbBx";
			this.m_cXvalueOfGrpCmbBx.Size = new System.Drawing.Size(176, 21);
			this.m_cXvalueOfGrpCmbBx.TabIndex = 9;
			this.m_cXvalueOfGrpCmbBx.SelectedValueChanged += new System.EventHandler(this.m_cXvalueOfGrpCmbBx_SelectedValueChanged);
			// 
			// m_cXtimeStampCmbBx
			// 
			this.m_cXtimeStampCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cXtimeStampCmbBx.Enabled = false;
			this.m_cXtimeStampCmbBx.Items.AddRange(new object[] {
																	"Absolute",
																	"Previous"});
			this.m_cXtimeStampCmbBx.Location = new System.Drawing.Point(144, 64);
			this.m_cXtimeStampCmbBx.Name = "m_cXtimeStampCmbBx";
			this.m_cXtimeStampCmbBx.Size = new System.Drawing.Size(176, 21);
			this.m_cXtimeStampCmbBx.TabIndex = 7;
			this.m_cXtimeStampCmbBx.SelectedValueChanged += new System.EventHandler(this.m_cXtimeStampCmbBx_SelectedValueChanged);
			// 
			// m_cXvalueOfGrpRdBtn
			// 
			this.m_cXvalueOfGrpRdBtn.Location = new System.Drawing.Point(24, 96);
			this.m_cXvalueOfGrpRdBtn.Name = "m_cXvalueOfGrpRdBtn";
			this.m_cXvalueOfGrpRdBtn.Size = new System.Drawing.Size(104, 16);
			this.m_cXvalueOfGrpRdBtn.TabIndex = 8;
			this.m_cXvalueOfGrpRdBtn.Text = "Value of Group";
			this.m_cXvalueOfGrpRdBtn.CheckedChanged += new System.EventHandler(this.m_cXvalueOfGrpRdBtn_CheckedChanged);
			// 
			// m_cXtimeStampRdBtn
			// 
			this.m_cXtimeStampRdBtn.Location = new System.Drawing.Point(24, 67);
			this.m_cXtimeStampRdBtn.Name = "m_cXtimeStampRdBtn";
			this.m_cXtimeStampRdBtn.Size = new System.Drawing.Size(88, 16);
			this.m_cXtimeStampRdBtn.TabIndex = 6;
			this.m_cXtimeStampRdBtn.Text = "Timestamp";
			this.m_cXtimeStampRdBtn.CheckedChanged += new System.EventHandler(this.m_cXtimeStampRdBtn_CheckedChanged);
			// 
			// m_cXrowLineRdBtn
			// 
			this.m_cXrowLineRdBtn.Location = new System.Drawing.Point(24, 42);
			this.m_cXrowLineRdBtn.Name = "m_cXrowLineRdBtn";
			this.m_cXrowLineRdBtn.Size = new System.Drawing.Size(120, 16);
			this.m_cXrowLineRdBtn.TabIndex = 5;
			this.m_cXrowLineRdBtn.Text = "Row Number";
			// 
			// m_cXsampleNumRdBtn
			// 
			this.m_cXsampleNumRdBtn.Checked = true;
			this.m_cXsampleNumRdBtn.Location = new System.Drawing.Point(24, 16);
			this.m_cXsampleNumRdBtn.Name = "m_cXsampleNumRdBtn";
			this.m_cXsampleNumRdBtn.Size = new System.Drawing.Size(104, 16);
			this.m_cXsampleNumRdBtn.TabIndex = 3;
			this.m_cXsampleNumRdBtn.TabStop = true;
			this.m_cXsampleNumRdBtn.Text = "Sample Number";
			this.m_cXsampleNumRdBtn.CheckedChanged += new System.EventHandler(this.m_cXsampleNumRdBtn_CheckedChanged);
			// 
			// m_cAxisTypeLbl
			// 
			this.m_cAxisTypeLbl.Location = new System.Drawing.Point(160, 13);
			this.m_cAxisTypeLbl.Name = "m_cAxisTypeLbl";
			this.m_cAxisTypeLbl.Size = new System.Drawing.Size(199, 16);
			this.m_cAxisTypeLbl.TabIndex = 15;
			this.m_cAxisTypeLbl.Text = "Select both X-Axis and Y-Axis Type for ";
			this.m_cAxisTypeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_cYaxisGrpBx
			// 
			this.m_cYaxisGrpBx.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.m_cYvalueOfGrpRdBtn,
																						this.m_cYtimeStampRdBtn,
																						this.m_cYrowLineNumRdBtn,
																						this.m_cYsampleNumRdBtn,
																						this.m_cYtimeStampCmbBx,
																						this.m_cYvalueOfGrpCmbBx,
																						this.m_cYSampleNumberCmbBx});
			this.m_cYaxisGrpBx.Location = new System.Drawing.Point(162, 173);
			this.m_cYaxisGrpBx.Name = "m_cYaxisGrpBx";
			this.m_cYaxisGrpBx.Size = new System.Drawing.Size(328, 128);
			this.m_cYaxisGrpBx.TabIndex = 17;
			this.m_cYaxisGrpBx.TabStop = false;
			this.m_cYaxisGrpBx.Text = " Y-Axis Type";
			// 
			// m_cYvalueOfGrpRdBtn
			// 
			this.m_cYvalueOfGrpRdBtn.Checked = true;
			this.m_cYvalueOfGrpRdBtn.Location = new System.Drawing.Point(24, 96);
			this.m_cYvalueOfGrpRdBtn.Name = "m_cYvalueOfGrpRdBtn";
			this.m_cYvalueOfGrpRdBtn.Size = new System.Drawing.Size(104, 16);
			this.m_cYvalueOfGrpRdBtn.TabIndex = 16;
			this.m_cYvalueOfGrpRdBtn.TabStop = true;
			this.m_cYvalueOfGrpRdBtn.Text = "Value of Group";
			this.m_cYvalueOfGrpRdBtn.CheckedChanged += new System.EventHandler(this.m_cYvalueOfGrpRdBtn_CheckedChanged);
			// 
			// m_cYtimeStampRdBtn
			// 
			this.m_cYtimeStampRdBtn.Location = new System.Drawing.Point(24, 68);
			this.m_cYtimeStampRdBtn.Name = "m_cYtimeStampRdBtn";
			this.m_cYtimeStampRdBtn.Size = new System.Drawing.Size(88, 16);
			this.m_cYtimeStampRdBtn.TabIndex = 14;
			this.m_cYtimeStampRdBtn.Text = "Timestamp";
			this.m_cYtimeStampRdBtn.CheckedChanged += new System.EventHandler(this.m_cYtimeStampRdBtn_CheckedChanged);
			// 
			// m_cYrowLineNumRdBtn
			// 
			this.m_cYrowLineNumRdBtn.Location = new System.Drawing.Point(24, 43);
			this.m_cYrowLineNumRdBtn.Name = "m_cYrowLineNumRdBtn";
			this.m_cYrowLineNumRdBtn.Size = new System.Drawing.Size(120, 16);
			this.m_cYrowLineNumRdBtn.TabIndex = 13;
			this.m_cYrowLineNumRdBtn.Text = "Row Number";
			// 
			// m_cYsampleNumRdBtn
			// 
			this.m_cYsampleNumRdBtn.Location = new System.Drawing.Point(24, 18);
			this.m_cYsampleNumRdBtn.Name = "m_cYsampleNumRdBtn";
			this.m_cYsampleNumRdBtn.Size = new System.Drawing.Size(104, 16);
			this.m_cYsampleNumRdBtn.TabIndex = 11;
			this.m_cYsampleNumRdBtn.Text = "Sample Number";
			this.m_cYsampleNumRdBtn.CheckedChanged += new System.EventHandler(this.m_cYsampleNumRdBtn_CheckedChanged);
			// 
			// m_cYtimeStampCmbBx
			// 
			this.m_cYtimeStampCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cYtimeStampCmbBx.Enabled = false;
			this.m_cYtimeStampCmbBx.Items.AddRange(new object[] {
																	"Absolute",
																	"Previous"});
			this.m_cYtimeStampCmbBx.Location = new System.Drawing.Point(144, 64);
			this.m_cYtimeStampCmbBx.Name = "m_cYtimeStampCmbBx";
			this.m_cYtimeStampCmbBx.Size = new System.Drawing.Size(176, 21);
			this.m_cYtimeStampCmbBx.TabIndex = 15;
			this.m_cYtimeStampCmbBx.SelectedValueChanged += new System.EventHandler(this.m_cYtimeStampCmbBx_SelectedValueChanged);
			// 
			// m_cYvalueOfGrpCmbBx
			// 
			this.m_cYvalueOfGrpCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cYvalueOfGrpCmbBx.Location = new System.Drawing.Point(144, 96);
			this.m_cYvalueOfGrpCmbBx.Name = "m_cYvalueOfGrpCmbBx";
			this.m_cYvalueOfGrpCmbBx.Size = new System.Drawing.Size(176, 21);
			this.m_cYvalueOfGrpCmbBx.TabIndex = 17;
			this.m_cYvalueOfGrpCmbBx.SelectedValueChanged += new System.EventHandler(this.m_cYvalueOfGrpCmbBx_SelectedValueChanged);
			// 
			// m_cYSampleNumberCmbBx
			// 
			this.m_cYSampleNumberCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cYSampleNumberCmbBx.Enabled = false;
			this.m_cYSampleNumberCmbBx.Items.AddRange(new object[] {
																	   "Begin",
																	   "Trigger",
																	   "End"});
			this.m_cYSampleNumberCmbBx.Location = new System.Drawing.Point(144, 16);
			this.m_cYSampleNumberCmbBx.Name = "m_cYSampleNumberCmbBx";
			this.m_cYSampleNumberCmbBx.Size = new System.Drawing.Size(176, 21);
			this.m_cYSampleNumberCmbBx.TabIndex = 12;
			this.m_cYSampleNumberCmbBx.SelectedValueChanged += new System.EventHandler(this.m_cYSampleNumberCmbBx_SelectedValueChanged);
			// 
			// m_cAxisLabelValue
			// 
			this.m_cAxisLabelValue.Location = new System.Drawing.Point(360, 13);
			this.m_cAxisLabelValue.Name = "m_cAxisLabelValue";
			this.m_cAxisLabelValue.Size = new System.Drawing.Size(132, 16);
			this.m_cAxisLabelValue.TabIndex = 19;
			this.m_cAxisLabelValue.Text = "label1";
			this.m_cAxisLabelValue.MouseHover += new System.EventHandler(this.m_cAxisLabelValue_MouseHover);
			// 
			// GwAddAxisTypePage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_cAxisLabelValue,
																		  this.pictureBox1,
																		  this.m_cXaxisGrpBx,
																		  this.m_cAxisTypeLbl,
																		  this.m_cYaxisGrpBx});
			this.Name = "GwAddAxisTypePage";
			this.m_cXaxisGrpBx.ResumeLayout(false);
			this.m_cYaxisGrpBx.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Stores the chosen entry, then queries the groups again so that a filter-prefixed entry
		/// can be reduced to the plain group name.
		/// </summary>
		private void m_cXvalueOfGrpCmbBx_SelectedValueChanged(object sender, System.EventArgs e)
		{
			SelectedXAxisGroup = m_cXvalueOfGrpCmbBx.SelectedItem.ToString();
			m_aXGroupList = GraphWindow.Model.GwInstrumentManager.GetGwInstrumentManager().GetGroupList(SelectedDataSource, m_sFilePath);
			if(m_aXGroupList != null)
			{
				if(m_aXGroupList.Count > 0)
				{
					for (int nGroupCount = 0; nGroupCount < m_aXGroupList.Count ; nGroupCount++) 
					{
						CommLib.Model.CmChannelGroup objGroup = (CommLib.Model.CmChannelGroup)m_aXGroupList[nGroupCount];
						// Combo entries may carry a "filter: " prefix, so the match is made on
						// the whole name or on the part after the prefix, and the plain group
						// name is stored.
						if (SelectedXAxisGroup == objGroup.GroupName || SelectedXAxisGroup.EndsWith(": " + objGroup.GroupName) == true) 
						{
							// Example: the entry "F1: Temp" matches group "Temp" through EndsWith
							// and is replaced by "Temp"; an entry that matches no group is kept as
							// shown.
							SelectedXAxisGroup = objGroup.GroupName;
							
						}
					}
				}
			}
		}

		/// <summary>
		/// Mirror of the X handler for the Y group combo, with the same prefix stripping and the
		/// same fresh query using m_sFilePath.
		/// </summary>
		private void m_cYvalueOfGrpCmbBx_SelectedValueChanged(object sender, System.EventArgs e)
		{
			SelectedYAxisGroup = m_cYvalueOfGrpCmbBx.SelectedItem.ToString();
			m_aYGroupList = GraphWindow.Model.GwInstrumentManager.GetGwInstrumentManager().GetGroupList(SelectedDataSource, m_sFilePath);
			if(m_aYGroupList != null)
			{
				if(m_aYGroupList.Count > 0)
				{
					for (int nGroupCount = 0; nGroupCount < m_aYGroupList.Count ; nGroupCount++) 
					{
						CommLib.Model.CmChannelGroup objGroup = (CommLib.Model.CmChannelGroup)m_aYGroupList[nGroupCount];
						if (SelectedYAxisGroup == objGroup.GroupName || SelectedYAxisGroup.EndsWith(": " + objGroup.GroupName) == true) 
						{
							SelectedYAxisGroup = objGroup.GroupName;
							
						}
					}
				}
			}
		}

		/// <summary>
		/// Stores the shown text, one of Begin, Trigger or End; the Y handler below does the same
		/// for its own combo.
		/// </summary>
		private void m_cXSampleNumberCmbBx_SelectedValueChanged(object sender, System.EventArgs e)
		{
			SelectedXAxisSampleNumber = m_cXSampleNumberCmbBx.SelectedItem.ToString();
		}

		private void m_cYSampleNumberCmbBx_SelectedValueChanged(object sender, System.EventArgs e)
		{
			SelectedYAxisSampleNumber = m_cYSampleNumberCmbBx.SelectedItem.ToString();
		}

		/// <summary>
		/// Stores Absolute or Previous as shown; the Y handler below does the same for its own
		/// combo.
		/// </summary>
		private void m_cXtimeStampCmbBx_SelectedValueChanged(object sender, System.EventArgs e)
		{
			SelectedXAxisTimeStamp = m_cXtimeStampCmbBx.SelectedItem.ToString();
		}

		private void m_cYtimeStampCmbBx_SelectedValueChanged(object sender, System.EventArgs e)
		{
			SelectedYAxisTimeStamp = m_cYtimeStampCmbBx.SelectedItem.ToString();
		}

		/// <summary>
		/// Tooltip text comes from m_sDisplayLabelValue, not from the label's Text, which may be a
		/// shortened form set elsewhere.
		/// </summary>
		private void m_cAxisLabelValue_MouseHover(object sender, System.EventArgs e)
		{
			DisplayToolTipForLabel(m_cAxisLabelValue, m_sDisplayLabelValue);
		}

	
		/// <summary>
		/// Replaces the tooltip on every call, measuring the text in the label's font. The text is
		/// attached only when it is wider than the label minus a 2-pixel margin. Example: the label
		/// is 132 pixels wide, so text measuring 140 pixels gets a tooltip and text measuring 120
		/// gets none.
		/// </summary>
		void DisplayToolTipForLabel(System.Windows.Forms.Label p_objLabel , string p_nDisplayStr)
		{
			System.Windows.Forms.Label objLabel = p_objLabel;
			string m_sText = p_nDisplayStr;
			SizeF stringSize = new SizeF();
			Graphics gr = this.CreateGraphics();
			if (objLabel.Text != null)
			{
				if (m_objToolTip != null) 
				{
					m_objToolTip.Dispose();
				}
				m_objToolTip = null;
				m_objToolTip  = new System.Windows.Forms.ToolTip();
				stringSize =gr.MeasureString(m_sText, objLabel.Font);
				if(stringSize.Width > (objLabel.Width - 2))
				{
					m_objToolTip.SetToolTip(objLabel,m_sText);
				}
			}
		}
	}
}
