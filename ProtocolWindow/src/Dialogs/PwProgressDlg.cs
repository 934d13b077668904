/*
 * Progress dialog that hands its work and abort requests to a packet manager given through
 * Initialize. Until Initialize is called, both ProcessData and AbortClose do nothing.
 */
using System.ComponentModel;
using System.Windows.Forms;

using CommLib.Dialogs;
using ProtocolWindow.Model;
using CommLib.Enums;

namespace ProtocolWindow.Dialogs
{
	public class PwProgressDlg : CmProgressDlg
	{
        public System.Windows.Forms.ProgressBar progressBar1;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button button1;
        private PwPacketManager m_objPwPacketManager = null;

		private System.ComponentModel.Container components = null;

		public PwProgressDlg()
		{
			InitializeComponent();   
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
        }

        #region Component Designer generated code
		private void InitializeComponent()
		{
		}
		#endregion

		#region Other Methods

		public void Initialize(PwPacketManager p_objPwPacketManager)
		{
			m_objPwPacketManager = p_objPwPacketManager;
		}

		/// <summary>
		/// Starts the packet manager's threads; the null check makes this do nothing before
		/// Initialize.
		/// </summary>
		public override void ProcessData()
		{
			if (m_objPwPacketManager != null)
			{
				m_objPwPacketManager.StartThreads();
			}
		}

		/// <summary>
		/// Forwards the abort to the data manager's abort button handler, only when both the packet
		/// manager and its data manager exist.
		/// </summary>
		public override void AbortClose()
		{
			if (m_objPwPacketManager != null && m_objPwPacketManager.m_objPwDataManager != null)
			{
				m_objPwPacketManager.m_objPwDataManager.ProgressBar_Abortbtn_Click();
			}
		}
		#endregion
	}
}
