/*
 * Wraps a read-only, fill-docked RichTextBox in a tab page so the tab control can read, replace,
 * clear and append its text line by line. Courier New with no word wrap keeps columns aligned.
 */
using System.Windows.Forms;
using System.Drawing;


namespace BusScope.Forms
{
	/// <summary>
	/// <b>Title:</b> BsMeasurementInfoTab<br/>
	/// <b>Description:</b><br/>
	/// TabbedPage for Measement Information
	/// </summary>
	public class BsMeasurementInfoPage : TabPage
	{
		private RichTextBox m_cMeasurementInfoText;


		#region Constructors & Destructor


		public BsMeasurementInfoPage()
		{
			InitializeComponent( );		
		}		


		#endregion

		
		#region Public Methods

		
		public void ClearMeasurementInfoText( )
		{
			m_cMeasurementInfoText.Clear( );
		}


		#endregion


		#region Public Properties


		public bool HasFocus
		{
			get
			{
				return Focused || m_cMeasurementInfoText.Focused;
			}
		}


		public string [] MeasurementInfoText
		{
			get
			{
				return m_cMeasurementInfoText.Lines;
			}
			set
			{
				m_cMeasurementInfoText.Lines = value;
			}
		}
		
		
		#endregion


		public void AppendMeasurementInfoText( string p_sText, bool p_bBold )
		{
			string sTemp = p_sText;

			// A newline is prefixed only when text already exists, so each append starts its own
			// line without a leading blank one.
			if ( m_cMeasurementInfoText.Text != "" )
			{
				sTemp = "\n" + p_sText;
			}

			m_cMeasurementInfoText.AppendText( sTemp );
		}


		public void InitializeComponent()
		{
			this.m_cMeasurementInfoText = new System.Windows.Forms.RichTextBox();
			// 
			// m_cMeasurementInfoText
			// 
			this.m_cMeasurementInfoText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_cMeasurementInfoText.Name = "m_cMeasurementInfoText";
			this.m_cMeasurementInfoText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Both;
			this.m_cMeasurementInfoText.ReadOnly = true;
			this.m_cMeasurementInfoText.TabIndex = 0;
			this.m_cMeasurementInfoText.Text = "";
			this.m_cMeasurementInfoText.Font = new System.Drawing.Font("Courier New", 8.0F);
			this.m_cMeasurementInfoText.WordWrap = false;
			// 
			// BsMeasurementInfoPage
			// 
			this.Controls.Add(this.m_cMeasurementInfoText);
		}
	}
}
