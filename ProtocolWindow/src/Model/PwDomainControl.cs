using System;
using System.Windows.Forms;

namespace ProtocolWindow.Model
{
	/// <summary>
	/// PwDomainControl summary
	/// </summary>
	//Class Purpose:
	// This class provides the properties of a PwDomainControl control.
	public class PwDomainControl : DomainUpDown
	{
		public ulong m_nDomainValue = 0;

		private EventHandler OnValueChanged=null;
		private EventHandler UpButtonClick=null;
		private EventHandler DownButtonClick=null;

		private string m_sValidString=null;

		//--------------------------------------------------------------------
		// Class initialization for PwDomainControl
		//--------------------------------------------------------------------

		public PwDomainControl()
		{
			this.Text = m_nDomainValue.ToString();
		}

		/// <summary>
		/// Setting the value rewrites the displayed text as its decimal form, so the text and
		/// m_nDomainValue stay in step only through this setter.
		/// </summary>
		public ulong DomainValue
		{
			get {return m_nDomainValue;}
			set 
			{
				m_nDomainValue = value;
				this.Text = m_nDomainValue.ToString();
			}
		}

		public event EventHandler OnDomainValueChanged
		{
			add  {OnValueChanged += value;}
			remove  {OnValueChanged -= value;}

		}

		public event EventHandler OnUpButtonClick
		{
			add  {UpButtonClick += value;}
			remove  {UpButtonClick -= value;}
		}

		public event EventHandler OnDownButtonClick
		{
			add  {DownButtonClick += value;}
			remove  {DownButtonClick -= value;}
		}

		/// <summary>
		/// The text is scanned first so that the count goes up only when it starts with at least
		/// one decimal digit.
		/// </summary>
		public override void UpButton()
		{
			ValidateTextForDecimalConversion(this.Text);

			// A text with no leading digit leaves m_sValidString empty, so the value is left as it
			// is but both events still fire.
			if(m_sValidString != "")
			{
				m_nDomainValue++;
			}
			if(UpButtonClick != null)
			{
				UpButtonClick(this,new System.EventArgs());
			}
			if(OnValueChanged != null)
			{
				OnValueChanged(this,new System.EventArgs());
			}
		}

		/// <summary>
		/// This relies on m_sValidString from the last UpButton scan, and the value stops at zero
		/// rather than wrapping round the unsigned range.
		/// </summary>
		public override void DownButton()
		{
			if((m_sValidString != "")&&(m_nDomainValue > 0))
			{
				m_nDomainValue--;
			}

			if(DownButtonClick != null)
			{
				DownButtonClick(this,new System.EventArgs());
			}
			if(OnValueChanged != null)
			{
				OnValueChanged(this,new System.EventArgs());
			}
		}

		/// <summary>
		/// Enter and Tab are taken in KeyDown; their key presses are dropped, as Mono's
		/// DomainUpDown would type them into the box in place of the value. The window takes no
		/// dialog keys, so Tab moves the focus on from here; Leave then takes the value.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if((e.KeyCode == Keys.Enter)||(e.KeyCode == Keys.Tab))
			{
				e.SuppressKeyPress = true;
			}
			if((e.KeyCode == Keys.Tab)&&(this.FindForm() != null))
			{
				this.FindForm().SelectNextControl(this, !e.Shift, true, true, true);
			}
		}

		/// <summary>
		/// This keeps the leading run of characters in the range 48 to 57 and stops at the first
		/// other character, so "12ab3" keeps "12" and "ab" keeps nothing.
		/// </summary>
		void ValidateTextForDecimalConversion(string p_nText)
		{
			int	l_nTextLength = 0;  //length of the text

			l_nTextLength = p_nText.Length;
			
			m_sValidString = "";
			for(int l_nCount=0;l_nCount<l_nTextLength;l_nCount++)
			{
				ulong l_uConvertedASCII = 0;
				l_uConvertedASCII = (ulong)this.Text[l_nCount];
				if((l_uConvertedASCII < 48)||(l_uConvertedASCII > 57))
				{
					break;
				}
				m_sValidString += this.Text[l_nCount];
			}
		}
	}
}
