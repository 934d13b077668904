/*
 * Starts the deskew tool inside the host application. Initialize gets the deskew service from the
 * host's plug-in support, sets up and initializes a component manager, then creates the main
 * window, hands it to the host and shows it. The window, component manager, service and
 * serialization info are kept in static fields, so every instance shares them, and other code
 * reaches them through the static properties. Initialize must run before GetObjectData or Dispose,
 * because both of those use the manager or window fields directly.
 */
using System;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.PlugIn;
using Zalrotor.LogicAnalyzer.TpiNet;
using BusDeskew.Model;
using BusDeskew.Forms;
using Zalrotor.LogicAnalyzer.Common;
using System.Resources;
using System.Runtime.Serialization;
using CommLib.Enums;



namespace BusDeskew
{
	[ PlugInIdentityAttribute ( "AutoDeskew", IconFileName = "AutoDeskew.ico" ),
	PlugInInstantiationAttribute ( true, true ),
	 Serializable()]
	public class BusDeskewPlugIn : IPlugIn,  ISerializable
	{
		private static BdBusDeskewWindow	m_cBdMainWnd;

		public event EventHandler	ValidityChanged;

		#region INTERFACE
		//-------------------------------
	
		private static BdComponentManager		m_objComponentManager;
		private static IBusDeskewService		m_objDeskewService = null;

		//-------------------------------
		#endregion
		private static SerializationInfo		m_objSerInfo;
		public ITlaSystem 		m_objITlaSystem;

		#region Constructor/Destructor


		public BusDeskewPlugIn() {}

		public void GetObjectData ( SerializationInfo info, StreamingContext context )
		{
			// The info is stored first so that it can be read through SerInfo while the component
			// manager saves.
			SerInfo = info;
			m_objComponentManager.SaveData ( );
		}

		public BusDeskewPlugIn ( SerializationInfo info, StreamingContext context )
		{
			// This constructor only keeps the info; the component manager and window are built by
			// Initialize.
			SerInfo = info;
		}

		#endregion
	
		#region PlugIn
		public bool Initialize ( ITlaPlugInSupport support, bool initFromUi )
		{
			Type				objBusDeskewType = typeof ( IBusDeskewService );
		
			
			m_objDeskewService = ( IBusDeskewService ) support.GetService( objBusDeskewType );
			
			// The manager is given its support object and plug-in type before its own Initialize
			// is called.
			m_objComponentManager = new BdComponentManager ( );
			m_objComponentManager.PlugInSupport = support;
			m_objComponentManager.PlugInType = this.GetType( );
			m_objComponentManager.Initialize ( );


			m_cBdMainWnd = new BdBusDeskewWindow();
			support.TopLevelFormToChild( m_cBdMainWnd );
			m_cBdMainWnd.Show();

			return true;
		}

		public void Dispose() 
		{
			// The window is disposed before the component manager, and then ValidityChanged is
			// raised to any listeners.
			m_cBdMainWnd.Dispose();
			m_objComponentManager.Dispose( );
			if ( ValidityChanged != null )
			{
				ValidityChanged ( this, EventArgs.Empty );
			}
		}


		public static SerializationInfo SerInfo
		{
			set { m_objSerInfo = value; }
			get { return m_objSerInfo; }
		}
		#endregion


		#region IValidity
		/// <summary>
		/// These are fixed values: the plugin always reports itself valid and never reports itself
		/// as garbage.
		/// </summary>
		public bool IsValid
		{
			get { return true; }
		}

		public bool IsGarbage
		{
			get { return false; }
		}

		#endregion

		#region IUserPlugIn Members

		public System.Windows.Forms.MenuItem PlugInMenu
		{
			get
			{
				return null;
			}
		}

		public System.Windows.Forms.Form PrimaryForm
		{
			get
			{
				return m_cBdMainWnd;
			}
		}


		public static BdComponentManager	ComponentManager		{ get { return m_objComponentManager; } }

		public static BdBusDeskewWindow MainWindow{get{return m_cBdMainWnd;}}

		public static IBusDeskewService	BdService	{ get { return ( m_objDeskewService ); } set { m_objDeskewService = value; } }
		
		/// <summary>
		/// Returns true for exactly five module types and false for every other value, including
		/// any type not listed here.
		/// </summary>
		public static bool IsThisModuleSupported(ModuleType p_nModuleType)
		{
			// Bus Deskew is supported only on LA240/241/244/245/321."
			//	Model=		LA240
			//				LA241
			//				LA244
			//				LA245
			//				LA321
			if  ( p_nModuleType == ModuleType.BANJO	||
					p_nModuleType == ModuleType.GREYHOUND	||
					p_nModuleType == ModuleType.SITH	||
					p_nModuleType == ModuleType.STAGECOACH	||
					p_nModuleType == ModuleType.JEDI)
			{
				return true;
			}
			else
			{
				return false;
			}

		}
		

		#endregion

	}
}
