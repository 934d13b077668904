/*
 * Plug-in entry point the logic analyzer host creates. Initialize builds the main form, hands it
 * to the host as a child, subscribes to its Closed event, shows it, and gives the support object
 * to the help manager. Closing the form calls Dispose, which unsubscribes, marks the plug-in
 * invalid and garbage, raises ValidityChanged and drops the form.
 */
using System;
using System.Runtime.Remoting;


using System.Windows.Forms;

using System.Runtime.InteropServices.Expando;



using Zalrotor.LogicAnalyzer.PlugIn;
using Zalrotor.LogicAnalyzer.TpiNet;
using Zalrotor.LogicAnalyzer.Common;

using PDE.Forms;
using PDE.Model;
using PDE.ErrorCodes;

namespace PDE
{
  [PlugInIdentity( "Protocol Designer", IconFileName = "PDE.ico" )]
  [PlugInInstantiation( true, false )]
	public class Pde : IPlugIn, IValidity, IDisposable
	{		
    EventHandler m_ValidityChanged;
    EventHandler m_UserNameChanged;
    
    /// <summary>
    /// Static, so every Pde instance shares one main form reference.
    /// </summary>
    static PdeMainForm m_objPDEMainForm = null;
    
    private bool m_isValid   = false;
    private bool m_isGarbage = false;

    
    public Pde()
		{
			m_isValid = true;
			m_isGarbage = false;
		}

    #region IPlugIn Members

    public UserControl SystemWindowControl
    {
        get { return null; }        
    }

    #region IValidity Members

    public event EventHandler ValidityChanged
    {
        add
        {
            m_ValidityChanged += value;
        }
        remove
        {
            m_ValidityChanged -= value;
        }
    }

    public event EventHandler UserNameChanged
    {
        add
        {
            m_UserNameChanged += value;
        }
        remove
        {
            m_UserNameChanged -= value;
        }
    }

    #endregion

    public IDataSource[] GetDataSources()
    {
        return null;
    }

    #region IDisposable Members

    /// <summary>
    /// The garbage flag makes a second call return early, so ValidityChanged is raised at most once
    /// per instance.
    /// </summary>
    public void Dispose()
    {
        if (m_isGarbage == true)
        {
            return;
        }

        if (m_objPDEMainForm != null)
        {
            m_objPDEMainForm.Closed -= new EventHandler(OnFormClosed);
        }

        m_isValid   = false;
        m_isGarbage = true;

        if (m_ValidityChanged != null)
        {
            m_ValidityChanged(this, EventArgs.Empty);
        }

        m_objPDEMainForm = null;
    }

    #endregion

    #region IValidity Members

    public bool IsValid
    {
        get { return m_isValid;   }
    }

    public bool IsGarbage
    {
        get { return m_isGarbage; }
    }

    public string UserName
    {
        get
        {
            return "Protocol Development Environment";
        }

        // Not needed by PDE
        set
        {
            // The assigned value is ignored; the setter only raises UserNameChanged, and the
            // getter always returns the same fixed name.
            if (m_UserNameChanged != null)
            {
                m_UserNameChanged(this, System.EventArgs.Empty);
            }            
        }
    }

    #endregion

    public MenuItem PlugInMenu
    {
        get { return null; }
    }

    public Form PrimaryForm
    {
        get { return m_objPDEMainForm; }
    }

    /// <summary>
    /// Returns true in every case; if any step throws, the exception is caught and the remaining
    /// steps are skipped, so the help manager may be left without a support object.
    /// </summary>
    public bool Initialize( ITlaPlugInSupport support, bool initFromUi )
    {
        try
        {
            m_objPDEMainForm = new PdeMainForm();

            support.TopLevelFormToChild( m_objPDEMainForm );
            
            m_objPDEMainForm.Closed += new EventHandler(OnFormClosed);

            m_objPDEMainForm.Show();

            PdeHelpTopicManager.GetHelpTopicManager().PlugInSupport = support;

        }
        catch
        {
        }

        return true;
    }

    #endregion

    #region Form events

    /// <summary>
    /// Closing the form disposes the plug-in through the same path the host uses.
    /// </summary>
    public void OnFormClosed(object sender, EventArgs args)
    {
        Dispose();
    }

	#endregion
	}
}
