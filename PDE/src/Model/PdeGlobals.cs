using System;

using System.Windows;
using System.Windows.Forms;




using PDE.ErrorCodes;

namespace PDE.Model
{
	#region Compile error event arg

  /// <summary>
  /// Event args for compile errors
  /// </summary>
  public class PdeCompileErrorEventArgs : EventArgs
  {
    private string m_sFile;
    /// <summary>
    /// Line number of the reported compile error, stored as a 64-bit value.
    /// </summary>
    private long m_nLineNo;

    public string ErrorFile
    {
      get
      {
        return m_sFile;
      }
      set
      {
        m_sFile = value;
      }
    }

    public long LineNo
    {
      get
      {
        return m_nLineNo;
      }
      set
      {
        m_nLineNo = value;
      }
    }
  }

  #endregion

  public class PdeGlobals
  {

    public PdeGlobals()
    {
    }

    /// <summary>
    /// Return true if key data is recognized from the pde main form
    /// </summary>
    public static bool ProcessEditorKey(Keys p_nKeyData)
    {
        return false;
    }

  }
}
