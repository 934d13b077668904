// Stand-in for the host application's plug-in framework API (Zalrotor.LogicAnalyzer.PlugIn):
// only the members that the plug-ins implement or call.
using System;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace Zalrotor.LogicAnalyzer.PlugIn
{
	/// <summary>A plug-in the host loads, initializes and shows.</summary>
	public interface IPlugIn : IValidity, IDisposable
	{
		bool Initialize(ITlaPlugInSupport support, bool initFromUi);
		MenuItem PlugInMenu { get; }
		Form PrimaryForm { get; }
		bool IsGarbage { get; }
		event EventHandler ValidityChanged;
	}

	/// <summary>A data window plug-in; the host lists it in System.DataWindows.</summary>
	public interface IDataWindowPlugIn : IPlugIn, IDataWindow
	{
		new string UserName { get; set; }
		event EventHandler UserNameChanged;
		UserControl SystemWindowControl { get; }
		IDataSource[] GetDataSources();
	}

	/// <summary>A data window whose cursors the host locks to other windows.</summary>
	public interface ILockingWindow
	{
		event LockedItemChangedHandler ItemChanged;
		LockingWindowItem ActiveCursor { get; set; }
		decimal GetTimestamp(LockingWindowItem item);
		void SetTimestamp(LockingWindowItem item, decimal time);
	}

	/// <summary>A plug-in that imports and exports a module's channel setup.</summary>
	public interface IImportExportPlugIn : IPlugIn
	{
		void OpenExportDialog(string instName, IWin32Window owner);
		void CloseExportDialog();
		void OpenImportDialog(string instName, IWin32Window owner);
		void CloseImportDialog();
		int ExportHelpID { set; }
		int ImportHelpID { set; }
		Form ExportForm { get; }
		Form ImportForm { get; }
	}

	/// <summary>Names the plug-in in the host's menus.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class PlugInIdentityAttribute : Attribute
	{
		private string m_sName;
		private string m_sIconFileName;

		public PlugInIdentityAttribute(string p_sName)
		{
			m_sName = p_sName;
		}

		public string Name
		{
			get { return m_sName; }
		}

		public string IconFileName
		{
			get { return m_sIconFileName; }
			set { m_sIconFileName = value; }
		}
	}

	/// <summary>Two flags the host reads when it instantiates the plug-in.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class PlugInInstantiationAttribute : Attribute
	{
		public PlugInInstantiationAttribute(bool p_bFirst, bool p_bSecond)
		{
		}
	}

	public delegate void LockedItemChangedHandler(object sender, LockingWindowEventArgs e);

	public class LockingWindowEventArgs : EventArgs
	{
		public LockingWindowEventArgs(LockingWindowItem p_nItem)
		{
		}
	}
}
