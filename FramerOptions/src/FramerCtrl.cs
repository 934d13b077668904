/*
 * Builds a Windows Forms options panel from a configuration string and reads the user's values
 * back as strings. The string holds entries separated by ';', and each entry holds type, title and
 * default value separated by ','. CreateControls hands each entry to CreateControl, which picks a
 * builder by type. Each builder stores a ControlInfo record in m_acFramerOptionCtrls, and UpdateUI
 * adds the record's controls to the panel. The GetFramerOptions methods walk the same list to
 * build output in the same delimiter format, and every control change is forwarded to the
 * OnValueChanged delegate.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace FramerOptions
{
	/// <summary>
	/// One option row: an optional caption label, the main input control, an optional second
	/// control and the type string that tells readers which cast to apply.
	/// </summary>
	public class ControlInfo
	{
		//Title for the option. Commont for all control types.
		private Label m_objTitle = null;
		
		//EditBox, DropDown Box or FileSelection Control
		private Control m_objControl = null;
		
		//Secondary Control
		private Control m_objControl_1 = null;

		//The type of the control. This will be set while creating the control.
		private string m_sControlType = "";

		public ControlInfo()
		{
			m_objTitle = null;
			m_objControl = null;
			m_sControlType = "";
		}

		//Access the F I E L D S
		public Label FramerOptionTitle
		{
			set
			{
				m_objTitle = value;
			}
			get
			{
				return (m_objTitle);
			}
		}

		//Access the F I E L D S
		public Control FramerOptionControl
		{
			set
			{
				m_objControl = value;
			}
			get
			{
				return (m_objControl);
			}
		}

		//Access the F I E L D S
		public Control FramerOptionControl_1
		{
			// Holds the "..." button for FILESELECT rows and stays null for every other type;
			// OnFileSelect finds its row by comparing this reference with the clicked button.
			set
			{
				m_objControl_1 = value;
			}
			get
			{
				return (m_objControl_1);
			}
		}

		//Access the F I E L D S
		public string FramerControlType
		{
			// Set by each builder to one of FramerCtrl's CTRL_TYPE_ constants; GetFramerOptions
			// and GetFramerOptions_WithCtrlNames branch on it.
			set
			{
				m_sControlType = value;
			}
			get
			{
				return (m_sControlType);
			}
		}
	}

	//Main Control.
	public class FramerCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Type names are matched with CompareTo, which is case-sensitive, so "textbox" in a
		/// configuration string creates nothing.
		/// </summary>
		private const string CTRL_TYPE_EDITBOX = "TEXTBOX";
		private const string CTRL_TYPE_COMBOBOX = "COMBOBOX";
		private const string CTRL_TYPE_CHECKBOX = "CHECKBOX";
		private const string CTRL_TYPE_FILE_SELECT = "FILESELECT";
		/// <summary>
		/// A checkbox starts checked only when its default is exactly CHECKED; any other default
		/// leaves it unchecked.
		/// </summary>
		private const string CHECKBOX_CHECKED = "CHECKED";
		private const string CHECKBOX_UNCHECKED = "UNCHECKED";

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The char array form is used for Split when parsing and the string form when building
		/// output, so the two must stay the same character.
		/// </summary>
		char[] CONTROLS_DELIMITER = {';'};
		string CONTROLS_DELIMITER_STR = ";";
	
		char[] CONTROL_PROPERTIES_DELIMTER = {','};
		string CONTROL_PROPERTIES_DELIMTER_STR = ",";

		/// <summary>
		/// Separates combo box values inside the third field, so no combo value can contain '.',
		/// ',' or ';'.
		/// </summary>
		char [] DEFAULT_VALES_DELIMITER = {'.'};

		//String and File Size Variables. 
		int m_nTotalChars = 0;

		//Control Specific Variables
		//Basic info for every control that we will be adding to the window.
		ArrayList m_acFramerOptionCtrls = null;

		//Public member variables.

		public System.EventHandler OnValueChanged = null;

		/// <summary>
		/// The list must exist before Config is called, because every builder reads its Count to
		/// place the new row.
		/// </summary>
		public FramerCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_acFramerOptionCtrls = new System.Collections.ArrayList();
		}

		/// <summary> 
		/// Clean up any resources being used.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// FramerCtrl
			// 
			this.Name = "FramerCtrl";
			this.Size = new System.Drawing.Size(232, 200);

		}
		#endregion

		/// <summary>
		/// Each call appends rows below the ones already present, since row positions come from the
		/// list's Count; calling it twice stacks both sets.
		/// </summary>
		public long Config(string p_sConfigString)
		{
			long lRet = 0;

			lRet = CreateControls(p_sConfigString);

			return (lRet);
		}

		public long CreateControls(string p_sConfigString)
		{
			long lRet = 0;
			string [] saConfigStrings = null;
			int liNoOfOptions = 0;
			int liCounter = 0;

			try
			{
				// An empty string, or the trailing ';' that GetFramerOptions_WithCtrlNames emits,
				// yields an empty entry whose empty type matches no builder and adds nothing.
				saConfigStrings = p_sConfigString.Split(CONTROLS_DELIMITER);
				
				//Number of control that need to be created.
				liNoOfOptions = saConfigStrings.Length;
				for(liCounter = 0; liCounter < liNoOfOptions; liCounter++)
				{
					// Each pass overwrites lRet, so the method returns only the last entry's
					// result; CreateControl catches its own errors, so one failing entry does not
					// stop the rest.
					lRet = CreateControl(saConfigStrings[liCounter]);
				}

				// Runs once more after the loop; CreateControl has already called it after each
				// entry.
				UpdateUI();
			}
			catch
			{
				// Reached when Split throws, for example on a null configuration string.
				lRet = -1;
			}
			
			return (lRet);
		}

		private long CreateControl(string p_sControlParams)
		{
			long lRet = 0;
			string [] saConfigStrings = null;
			string sControlType = "";
			string sControlTitle = "";
			string sDefaultValue = "";

			try
			{
				// Fields past the third are dropped: "TEXTBOX,Name,a,b" gives title "Name" and
				// default "a".
				saConfigStrings = p_sControlParams.Split(CONTROL_PROPERTIES_DELIMTER);

				if(saConfigStrings.Length > 0)
				{
					sControlType = saConfigStrings[0];
				}

				if(saConfigStrings.Length > 1)
				{
					sControlTitle = saConfigStrings[1];
				}

				if(saConfigStrings.Length > 2)
				{
					sDefaultValue = saConfigStrings[2];
				}

				// An unknown or empty type falls through every branch, so no record is added,
				// though UpdateUI still runs.
				if(sControlType.CompareTo(CTRL_TYPE_EDITBOX) == 0)
				{
					CreateEditBox(sControlTitle, sDefaultValue);
				}
				else if(sControlType.CompareTo(CTRL_TYPE_COMBOBOX) == 0)
				{
					CreateComboBox(sControlTitle, sDefaultValue);
				}
				else if(sControlType.CompareTo(CTRL_TYPE_CHECKBOX) == 0)
				{
					CreateCheckBox(sControlTitle, sDefaultValue);
				}
				else if(sControlType.CompareTo(CTRL_TYPE_FILE_SELECT) == 0)
				{
					CreateFileSelector(sControlTitle, sDefaultValue);
				}

				UpdateUI();
			}
			catch
			{
				lRet = -1;
			}
			
			return (lRet);
		}
		
		/// <summary>
		/// The label is not stored here; the caller stores it in the same record as its input
		/// control.
		/// </summary>
		private Label CreateLabel(string p_stitle)
		{
			int liLeft = 0;

			Label lFramerCtrl_label = new Label();
			lFramerCtrl_label.Text = p_stitle;
			lFramerCtrl_label.Size = new System.Drawing.Size(100,13);
			lFramerCtrl_label.TextAlign = ContentAlignment.MiddleLeft;

			// Rows are 25 pixels apart, and the label sits 3 pixels lower than its input control;
			// for the third row (Count 2), the top is 55 and the label lands at 58.
			liLeft = ((int)(m_acFramerOptionCtrls.Count) * 25) + 5;
			lFramerCtrl_label.Location = new System.Drawing.Point(10,liLeft+3);

			return (lFramerCtrl_label);
		}

		/// <summary>
		/// Only this builder attaches the key filter and the leave handler, so plain TEXTBOX rows
		/// accept at most two hex-style characters.
		/// </summary>
		private long CreateEditBox(string p_stitle, string p_sDefaultValue)
		{
			int liLeft = 0;
			ControlInfo lbc_ControlInfo = null;
			
			liLeft = ((int)(m_acFramerOptionCtrls.Count) * 25) + 5;
			lbc_ControlInfo = new ControlInfo();
			
			TextBox lFramerCtrl_editbox = new TextBox();
			lFramerCtrl_editbox.Size = new System.Drawing.Size(200,13);
			lFramerCtrl_editbox.Location = new System.Drawing.Point(120,liLeft);
			// The handler is attached before the default Text is set, so a non-empty default
			// already raises OnValueChanged while Config is running.
			lFramerCtrl_editbox.TextChanged += new System.EventHandler(this.OnControlValueChanged);
			lFramerCtrl_editbox.Leave += new System.EventHandler(this.OnTextBoxLeave);
			lFramerCtrl_editbox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnTextBoxKeyPress);
			lFramerCtrl_editbox.Text = p_sDefaultValue;
			
			// CreateLabel runs before the record is added, so it reads the same Count and lines up
			// with this row.
			lbc_ControlInfo.FramerOptionTitle = CreateLabel(p_stitle);
			lbc_ControlInfo.FramerOptionControl = lFramerCtrl_editbox;
			lbc_ControlInfo.FramerControlType = CTRL_TYPE_EDITBOX;
			lbc_ControlInfo.FramerOptionControl_1 = null;

			m_acFramerOptionCtrls.Add(lbc_ControlInfo);

			return (0);
		}

		/// <summary>
		/// The third field is a '.'-separated list whose first element names the initial selection
		/// and whose remaining elements become the items.
		/// </summary>
		private long CreateComboBox(string p_sTitle, string p_sDefaultValues)
		{
			int liLeft = 0;
			string [] saDefaultValues = null;
			string sSelectedValue = "";
			int liNoOfValues = 0;
			string sValue = "";
			
			liLeft = ((int)(m_acFramerOptionCtrls.Count) * 25) + 5;
			ControlInfo lbc_ControlInfo = new ControlInfo();

			ComboBox lFramerCtrl_combobox = new ComboBox();
			lFramerCtrl_combobox.Size = new System.Drawing.Size(200,13);
			lFramerCtrl_combobox.Location = new System.Drawing.Point(120,liLeft);
			// DropDownList keeps the user from typing values that are not in the list.
			lFramerCtrl_combobox.DropDownStyle = ComboBoxStyle.DropDownList;
			// One user pick can raise both SelectedIndexChanged and SelectionChangeCommitted, and
			// each is subscribed here, so OnValueChanged listeners may hear several calls for one
			// change.
			lFramerCtrl_combobox.SelectedIndexChanged += new System.EventHandler(this.OnControlValueChanged);
			lFramerCtrl_combobox.SelectedIndexChanged += new System.EventHandler(this.OnControlValueChanged);
			lFramerCtrl_combobox.SelectionChangeCommitted += new System.EventHandler(this.OnControlValueChanged);

			// For example, "B.A.B.C" gives the items A, B and C with B selected; an empty default
			// gives no items and the selection "".
			saDefaultValues = p_sDefaultValues.Split(DEFAULT_VALES_DELIMITER);
			liNoOfValues = saDefaultValues.Length;

			// Split always returns at least one element, so this branch runs on every call.
			if(liNoOfValues > 0)
			{
				sSelectedValue = saDefaultValues[0];

				for(int liCounter = 1 ; liCounter < liNoOfValues;liCounter++)
				{
					sValue = saDefaultValues[liCounter];
					lFramerCtrl_combobox.Items.Add(sValue);
				}
				// Selection is done after the handlers are attached, so a default that matches an
				// item raises OnValueChanged during construction.
				lFramerCtrl_combobox.SelectedItem = sSelectedValue;

				lbc_ControlInfo.FramerOptionTitle = CreateLabel(p_sTitle);
				lbc_ControlInfo.FramerOptionControl = lFramerCtrl_combobox;
				lbc_ControlInfo.FramerControlType = CTRL_TYPE_COMBOBOX;
				lbc_ControlInfo.FramerOptionControl_1 = null;
			}

			m_acFramerOptionCtrls.Add(lbc_ControlInfo);

			return (0);
		}

		/// <summary>
		/// The title is shown as the checkbox's own text, so there is no separate label for this
		/// row.
		/// </summary>
		private long CreateCheckBox(string p_sTitle, string p_sDefaultValue)
		{
			int liLeft = 0;
			
			liLeft = ((int)(m_acFramerOptionCtrls.Count) * 25) + 5;
			ControlInfo lbc_ControlInfo = new ControlInfo();

			CheckBox lFramerCtrl_checkbox = new CheckBox();
			lFramerCtrl_checkbox.Size = new System.Drawing.Size(200,16);
			lFramerCtrl_checkbox.Location = new System.Drawing.Point(120,liLeft+3);
			
			lFramerCtrl_checkbox.Text = p_sTitle;
			lFramerCtrl_checkbox.Checked = false;
			lFramerCtrl_checkbox.CheckedChanged += new EventHandler(this.OnControlValueChanged);
			
			// Checked is set after the handler is attached, so a CHECKED default raises
			// OnValueChanged during construction.
			if(p_sDefaultValue.CompareTo(CHECKBOX_CHECKED) == 0)
			{
				lFramerCtrl_checkbox.Checked = true;
			}

			// UpdateUI and GetFramerOptions depend on this null: the title is read from the
			// checkbox text instead.
			lbc_ControlInfo.FramerOptionTitle = null;
			lbc_ControlInfo.FramerOptionControl = lFramerCtrl_checkbox;
			lbc_ControlInfo.FramerControlType = CTRL_TYPE_CHECKBOX;
			lbc_ControlInfo.FramerOptionControl_1 = null;

			m_acFramerOptionCtrls.Add(lbc_ControlInfo);

			return (0);
		}
	
		/// <summary>
		/// Builds a text box for the path and a "..." button that opens a file dialog; the text box
		/// gets no key filter, so any path can be typed.
		/// </summary>
		private long CreateFileSelector(string p_sTitle, string p_sDefaultFile)
		{
			int liLeft = 0;
			
			liLeft = ((int)(m_acFramerOptionCtrls.Count) * 25) + 5;
			ControlInfo lbc_ControlInfo = new ControlInfo();

			TextBox lFramerCtrl_editbox = new TextBox();
			lFramerCtrl_editbox.Size = new System.Drawing.Size(200, 13);
			lFramerCtrl_editbox.Location = new System.Drawing.Point(120,liLeft);
			lFramerCtrl_editbox.TextChanged += new System.EventHandler(this.OnControlValueChanged);
			lFramerCtrl_editbox.Text = p_sDefaultFile;
			
			Button lFramerCtrl_Button = new Button();
			lFramerCtrl_Button.Text = "...";
			lFramerCtrl_Button.Size = new System.Drawing.Size(20,20);
			// The text box spans x 120 to 320, leaving a 5-pixel gap before the button.
			lFramerCtrl_Button.Location = new System.Drawing.Point(325,liLeft);
			lFramerCtrl_Button.Click += new System.EventHandler(this.OnFileSelect);
			
			lbc_ControlInfo.FramerOptionTitle = CreateLabel(p_sTitle);
			lbc_ControlInfo.FramerOptionControl = lFramerCtrl_editbox;
			lbc_ControlInfo.FramerControlType = CTRL_TYPE_FILE_SELECT;
			// Storing the button links it to its text box for OnFileSelect.
			lbc_ControlInfo.FramerOptionControl_1 = lFramerCtrl_Button;
			
			m_acFramerOptionCtrls.Add(lbc_ControlInfo);

			return (0);
		}

		/// <summary>
		/// The sender is cast before the null test, so a non-Button sender throws before the test
		/// runs.
		/// </summary>
		private void OnFileSelect(object p_objSender, System.EventArgs p_objEventArgs)
		{
			OpenFileDialog lobjFileBrowser = null;
			Button lFramerCtrl_button = (Button)p_objSender;
			DialogResult ldresult = DialogResult.OK;

			if(p_objSender != null)
			{
				lobjFileBrowser = new OpenFileDialog();
				ldresult = lobjFileBrowser.ShowDialog(this);
			
				if(DialogResult.OK == ldresult)
				{
					// The search stops at the first match, which is the only row holding this
					// button.
					foreach(ControlInfo lobjControlInfo in m_acFramerOptionCtrls)
					{
						//Just to confirm
						if(lobjControlInfo.FramerOptionControl_1 == lFramerCtrl_button)
						{
							// Writing Text raises TextChanged on the path box, which forwards to
							// OnValueChanged.
							lobjControlInfo.FramerOptionControl.Text = lobjFileBrowser.FileName;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Every record built so far is added to Controls on each call, with null titles and
		/// secondary controls skipped.
		/// </summary>
		private long UpdateUI()
		{
			int liCount = 0;
			int liCounter = 0;
			ControlInfo lbc_ControlInfo = null;

			liCount = m_acFramerOptionCtrls.Count;
			for(liCounter = 0	; liCounter < liCount; liCounter++)
			{
				lbc_ControlInfo = (ControlInfo)m_acFramerOptionCtrls[liCounter];
				if(null != lbc_ControlInfo.FramerOptionTitle)
				{
					this.Controls.Add(lbc_ControlInfo.FramerOptionTitle);
				}

				if(null != lbc_ControlInfo.FramerOptionControl)
				{
					this.Controls.Add(lbc_ControlInfo.FramerOptionControl);
				}

				if(null != lbc_ControlInfo.FramerOptionControl_1)
				{
					this.Controls.Add(lbc_ControlInfo.FramerOptionControl_1);
				}
			}

			return (0);
		}
		
		/// <summary>
		/// Produces "title,value;" for each row in creation order, without escaping, so a title or
		/// value containing ',' or ';' shifts the field boundaries for whoever parses the result.
		/// </summary>
		public string GetFramerOptions()
		{
			String sOptions = "";
			String sControlType = "";
			String sTitle = "";
			String sValue ="";
			ComboBox lTempCombobox = null;
			CheckBox lTempCheckBox = null;

			//Values are stored in UI control. This function will simply scan all
			// the controls and create a string from their titles and values.
			foreach(ControlInfo loCInfo in m_acFramerOptionCtrls)
			{
				sControlType = loCInfo.FramerControlType;
				if(sControlType.CompareTo(CTRL_TYPE_EDITBOX) == 0)
				{
					sTitle = loCInfo.FramerOptionTitle.Text;
					sValue = ((TextBox)loCInfo.FramerOptionControl).Text;
				}
				else if(sControlType.CompareTo(CTRL_TYPE_COMBOBOX) == 0)
				{
					sTitle = loCInfo.FramerOptionTitle.Text;
					lTempCombobox = (ComboBox)loCInfo.FramerOptionControl;
					sValue = Convert.ToString(lTempCombobox.SelectedItem);
				}
				else if(sControlType.CompareTo(CTRL_TYPE_CHECKBOX) == 0)
				{
					lTempCheckBox = (CheckBox)loCInfo.FramerOptionControl;
					// Checkbox rows have no label, so the title comes from the checkbox text.
					sTitle = lTempCheckBox.Text;
					if(lTempCheckBox.Checked == true)
					{
						sValue = CHECKBOX_CHECKED;
					}
					else
					{
						sValue = CHECKBOX_UNCHECKED;
					}
				}
				else if(sControlType.CompareTo(CTRL_TYPE_FILE_SELECT) == 0)
				{
					sTitle = loCInfo.FramerOptionTitle.Text;
					sValue = ((TextBox)loCInfo.FramerOptionControl).Text;
				}

				// For example, a TEXTBOX titled Color holding "1F" followed by a checked box
				// titled Wrap gives "Color,1F;Wrap,CHECKED;".
				sOptions = sOptions + sTitle + CONTROL_PROPERTIES_DELIMTER_STR + sValue + CONTROLS_DELIMITER_STR;
			}
			
			return (sOptions);
		}

		/// <summary>
		/// Emits "TYPE,title,value;" for each row, which has the same shape as the configuration
		/// string Config parses.
		/// </summary>
		public string GetFramerOptions_WithCtrlNames()
		{
			String sTemplate = "";
			String sControlType = "";
			String sTitle = "";
			String sValue ="";
			ComboBox lTempCombobox = null;
			CheckBox lTempCheckBox = null;

			//Values are stored in UI control. This function will simply scan all
			// the controls and create a string from their types, titles and values.
			foreach(ControlInfo loCInfo in m_acFramerOptionCtrls)
			{
				sControlType = loCInfo.FramerControlType;

				if(sControlType.CompareTo(CTRL_TYPE_EDITBOX) == 0)
				{
					sTitle = loCInfo.FramerOptionTitle.Text;
					sValue = ((TextBox)loCInfo.FramerOptionControl).Text;
				}
				else if(sControlType.CompareTo(CTRL_TYPE_COMBOBOX) == 0)
				{
					sTitle = loCInfo.FramerOptionTitle.Text;
					lTempCombobox = (ComboBox)loCInfo.FramerOptionControl;
					sValue = Convert.ToString(lTempCombobox.SelectedItem);
				}
				else if(sControlType.CompareTo(CTRL_TYPE_CHECKBOX) == 0)
				{
					lTempCheckBox = (CheckBox)loCInfo.FramerOptionControl;
					sTitle = lTempCheckBox.Text;
					if(lTempCheckBox.Checked == true)
					{
						sValue = CHECKBOX_CHECKED;
					}
					else
					{
						sValue = CHECKBOX_UNCHECKED;
					}
				}
				else if(sControlType.CompareTo(CTRL_TYPE_FILE_SELECT) == 0)
				{
					sTitle = loCInfo.FramerOptionTitle.Text;
					sValue = ((TextBox)loCInfo.FramerOptionControl).Text;
				}

				// A combo row writes only its selected item, so passing this output back to Config
				// turns "COMBOBOX,Size,B" into a combo with no items and the selection "B".
				sTemplate = sTemplate + sControlType + CONTROL_PROPERTIES_DELIMTER_STR + sTitle +
					CONTROL_PROPERTIES_DELIMTER_STR + sValue + CONTROLS_DELIMITER_STR;
			}
			
			return (sTemplate);
		}

		/// <summary>
		/// Every created control funnels here; the delegate receives this panel as sender and null
		/// event arguments.
		/// </summary>
		private void OnControlValueChanged(object p_objSender, System.EventArgs p_objEventArgs)
		{
			if(null != OnValueChanged)
			{
				OnValueChanged(this, null);
			}
		}

		//Use to remove all the junk and make sure that only 2 characters are there always.
		private void OnTextBoxLeave(object p_objSender, System.EventArgs p_objEventArgs)
		{
			// Attached only to TEXTBOX rows; it runs when focus leaves the box and rewrites the
			// text into its final form.
			TextBox lTxtBox = (TextBox)p_objSender;
			int liCounter = 0;
			int liLength = 0;
			string sStrVal = null;
			string sFinal = null;

			sStrVal = lTxtBox.Text;
			liLength = sStrVal.Length;

			//Trim it to 2 Character Only
			if(sStrVal.Length > 2)
			{
				// Keeps the last two characters, for example "zz1g" becomes "1g".
				sStrVal = sStrVal.Remove(0, sStrVal.Length-2);
			}

			liLength = sStrVal.Length;
			if(liLength > 0)
			{
				for(liCounter = 0; liCounter < liLength; liCounter++)
				{
					// Characters outside 0-9, a-f, A-F, x and X are replaced by 'X', so "1g"
					// becomes "1X"; a single character such as "5" stays one character.
					if((sStrVal[liCounter] >= '0' && sStrVal[liCounter] <= '9') ||
						(sStrVal[liCounter] >= 'a' && sStrVal[liCounter] <= 'f') ||
						(sStrVal[liCounter] >= 'A' && sStrVal[liCounter] <= 'F') ||
						sStrVal[liCounter] == 'x' || sStrVal[liCounter] == 'X')
					{
						sFinal = sFinal + sStrVal[liCounter];
					}
					else
					{
						sFinal = sFinal + 'X';
					}
				}
			}
			else
			{
				// An empty box is filled with "XX".
				sFinal = "XX";
			}

			if(sFinal.Length > 2)
			{
				sFinal.Remove(0, sFinal.Length-2);
			}
			// Upper-casing gives "1X" or "AB"; if the text differs, TextChanged fires and forwards
			// to OnValueChanged.
			lTxtBox.Text = sFinal.ToUpper();
		}

		/// <summary>
		/// Setting Handled to true suppresses the typed character, and false lets the TextBox
		/// insert it; control codes 8 and 127 pass wherever hex-style characters do.
		/// </summary>
		private void OnTextBoxKeyPress(object p_objSender,  System.Windows.Forms.KeyPressEventArgs p_objEventArgs)
		{
			TextBox lTxtBox = (TextBox)p_objSender;

			// Under two characters, only 0-9, a-f, A-F, x, X and the two control codes are
			// accepted.
			if(lTxtBox.Text.Length < 2)
			{
				//Accept only characters and numbers
				if((p_objEventArgs.KeyChar >= '0' && p_objEventArgs.KeyChar <= '9') ||
					(p_objEventArgs.KeyChar >= 'a' && p_objEventArgs.KeyChar <= 'f') ||
					(p_objEventArgs.KeyChar >= 'A' && p_objEventArgs.KeyChar <= 'F') ||
					(p_objEventArgs.KeyChar == 'x' || p_objEventArgs.KeyChar == 'X' ||
					p_objEventArgs.KeyChar == Convert.ToChar(8) || 	p_objEventArgs.KeyChar == Convert.ToChar(127)))
				{
					p_objEventArgs.Handled = false;
				}
				else
				{
					//Only delete is allowed.
					p_objEventArgs.Handled = true;
				}
			}
			else
			{
				// At two characters or more, such as a long default value, new input is accepted
				// only when it replaces a selection.
				if(lTxtBox.Text.Length == 2 && lTxtBox.SelectionLength == 2)
				{
					//Use has selected whole thing and he wants to insert something in its place
					//Allow that.
					if((p_objEventArgs.KeyChar >= '0' && p_objEventArgs.KeyChar <= '9') ||
						(p_objEventArgs.KeyChar >= 'a' && p_objEventArgs.KeyChar <= 'f') ||
						(p_objEventArgs.KeyChar >= 'A' && p_objEventArgs.KeyChar <= 'F') ||
						(p_objEventArgs.KeyChar == 'x' || p_objEventArgs.KeyChar == 'X' ||
						p_objEventArgs.KeyChar == Convert.ToChar(8) || 	p_objEventArgs.KeyChar == Convert.ToChar(127)))
					{
						lTxtBox.Text.Remove(0,2);
						// The TextBox itself replaces the whole selection with the typed
						// character, leaving one character.
						p_objEventArgs.Handled = false;
					}
					else
					{
						//Only delete is allowed.
						p_objEventArgs.Handled = true;
					}		
				}
				else if(lTxtBox.Text.Length == 2 && lTxtBox.SelectionLength == 1)
				{
					//User has selected some characters. He wants to replace a char with some other char
					//Allow that.
					if((p_objEventArgs.KeyChar >= '0' && p_objEventArgs.KeyChar <= '9') ||
						(p_objEventArgs.KeyChar >= 'a' && p_objEventArgs.KeyChar <= 'f') ||
						(p_objEventArgs.KeyChar >= 'A' && p_objEventArgs.KeyChar <= 'F') ||
						(p_objEventArgs.KeyChar == 'x' || p_objEventArgs.KeyChar == 'X' ||
						p_objEventArgs.KeyChar == Convert.ToChar(8) || p_objEventArgs.KeyChar == Convert.ToChar(127)))
					{
						lTxtBox.Text.Remove(lTxtBox.SelectionStart,1);
						// The typed character replaces the single selected one, so the length
						// stays at two.
						p_objEventArgs.Handled = false;
					}
					else
					{
						//Only delete is allowed.
						p_objEventArgs.Handled = true;
					}		
				}
				else if(p_objEventArgs.KeyChar == Convert.ToChar(8) || p_objEventArgs.KeyChar == Convert.ToChar(127))
				{
					//Only delete is allowed.
					p_objEventArgs.Handled = false;
				}
				else
				{
					//eat everything else.
					p_objEventArgs.Handled = true;
				}
			}
		}
	}
}
