/*
 * Hosts BusScope as a logic analyzer plug-in. Initialize builds a BsComponentManager, hands it the
 * host support object and this plug-in's type, initializes it and shows its main window. The
 * manager lives in a static field, so every instance and the static ComponentManeger accessor
 * share one manager. Serialization, ShowComponent and PrimaryForm all go through that manager and
 * need Initialize to have run first. Dispose tears the manager down and raises ValidityChanged.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.PlugIn;
using Zalrotor.LogicAnalyzer.TpiNet;
using BusScope.Model;

namespace BusScope
{
	[PlugInIdentity("iVerify", IconFileName="iVerify.ico")]
	[PlugInInstantiation(true, true)]
	[Serializable]
	public class BusScopePlugIn : IPlugIn, IValidity, IDisposable, ISerializable
	{
		/// <summary>
		/// Null until Initialize runs and null again after Dispose; one instance's Dispose clears
		/// it for every instance.
		/// </summary>
		private static BsComponentManager m_objCompMgr = null;

		#region IValidity implementation

		public event EventHandler ValidityChanged;

		private bool m_isValid;
		private bool m_isGarbage;

		#endregion

		#region Constructors

		public BusScopePlugIn()
		{
			m_isValid = true;
			m_isGarbage = false;
		}

		/// <summary>
		/// Reads nothing from info and sets the same flags as the default constructor.
		/// </summary>
		public BusScopePlugIn(SerializationInfo info, StreamingContext context)
		{
			m_isValid = true;
			m_isGarbage = false;
		}

		#endregion

		#region Public methods

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			m_objCompMgr.SaveBusScopeInfo(info);
		}

		public bool Initialize(Zalrotor.LogicAnalyzer.TpiNet.ITlaPlugInSupport support, Boolean initFromUi)
		{
			m_objCompMgr = new BsComponentManager();

			m_objCompMgr.PlugInSupport = support;
			m_objCompMgr.PlugInType = this.GetType();
			m_objCompMgr.Initialize();
			this.ShowComponent();

			return true;
		}

		public void ShowComponent()
		{
			m_objCompMgr.ShowMainWindow();
		}

		public void Dispose()
		{
			m_objCompMgr.Dispose();

			m_objCompMgr = null;
			m_isValid = false;
			m_isGarbage = true;
			// Raised only when a handler is attached; by then IsValid is false and IsGarbage is
			// true.
			if (ValidityChanged != null)
			{
				ValidityChanged(this, EventArgs.Empty);
			}
		}

		#endregion

		public static BsComponentManager ComponentManeger
		{
			get { return m_objCompMgr; }
		}

		#region IValidity implmentation

		public bool IsValid
		{
			get { return m_isValid; }
		}

		public bool IsGarbage
		{
			get { return m_isGarbage; }
		}

		#endregion

		#region IPlugIn implementation

		public System.Windows.Forms.MenuItem PlugInMenu
		{
			get { return null;}
		}
		
		public System.Windows.Forms.Form PrimaryForm
		{
			get { return m_objCompMgr.BsMainWindowForm; }
		}

		#endregion
	}

}
