/*
 * Connects a pair of channel setup export and import dialogs to the analyzer's import/export
 * plug-in interface. The constructor builds both forms once, and they are reused for every open
 * until Dispose. Initialize must run before any dialog opens, because it stores the support object
 * that the open handlers query and binds both forms to it. Opening a dialog finds the named
 * instrument's logical module among the physical modules, gives that module to the form, and shows
 * the form modally.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Zalrotor.LogicAnalyzer.PlugIn;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace ChannelImportExport
{
	[PlugInInstantiation( false, true )]
	public class ChannelImportExportPlugIn : IImportExportPlugIn
	{
		#region Constructor

		/// <summary>
		/// Both forms exist from construction, so the help-ID setters and form properties work even
		/// before Initialize.
		/// </summary>
		public ChannelImportExportPlugIn()
		{
			exportForm = new ExportForm();
			importForm = new ImportForm();

            exportForm.Text = "Channel Setup Export";
            importForm.Text = "Channel Setup Import";
		}

		#endregion // Constructor

		#region Public Methods

		/// <summary>
		/// Always reports success, and initFromUi is not consulted.
		/// </summary>
		public bool Initialize(ITlaPlugInSupport support, bool initFromUi)
		{
			m_support = support;

			exportForm.BindToSupport( support );
			importForm.BindToSupport( support );

			return true;
		}

        /// <summary>
        /// Both forms are disposed before ValidityChanged is raised, and their fields are then
        /// nulled, so open, close and help-ID calls after Dispose reach null forms.
        /// </summary>
        public void Dispose()
        {
            exportForm.Dispose();
            importForm.Dispose();

            if ( ValidityChanged != null )
                ValidityChanged( this, EventArgs.Empty );

            exportForm = null;
            importForm = null;
        }

		/// <summary>
		/// The delegate runs the handler synchronously on the calling thread, so this returns only
		/// after the dialog closes.
		/// </summary>
		public void OpenExportDialog(string instName, IWin32Window owner)
		{
            OpenDialogDelegate del = new OpenDialogDelegate( OnOpenExportDialog );
            del( instName, owner );
		}

		/// <summary>
		/// The first module whose logical module's UserName exactly equals instName wins, and null
		/// entries are skipped. For example, with modules named "LA 1" and "LA 2" and instName "LA
		/// 2", the loop stops at index 1. With no match, or no module list, the form receives null.
		/// </summary>
		public void OnOpenExportDialog(string instName, IWin32Window owner)
		{
			// Dialogs receive control here.
            ArrayList physical_modules = m_support.System.PhysicalLAModules;
            
            ILAModule logical_module = null;
            if (physical_modules != null)
            {
                for (int i = 0; i<(int)physical_modules.Count; ++i)
                {
                    IPhysicalLAModule physical_module = (IPhysicalLAModule)physical_modules[i];
                    if (physical_module != null && physical_module.LogicalModule.UserName == instName)
                    {
                        logical_module = (ILAModule)physical_module.LogicalModule;
                        break;
                    }
                }
            }

			exportForm.SetLAModule( logical_module );

			exportForm.ShowInTaskbar = false;

            // ShowDialog blocks until the user closes the form. Hiding it afterwards keeps the
            // same instance ready to be shown on the next open.
            exportForm.ShowDialog( owner );
            if (exportForm.DialogResult == DialogResult.OK)
                exportForm.Hide();
			else
				exportForm.Hide();
		}

		/// <summary>
		/// Closing the modal form ends the ShowDialog call that is waiting in OnOpenExportDialog.
		/// </summary>
		public void CloseExportDialog()
		{
			exportForm.Close();
		}

		public void OpenImportDialog(string instName, IWin32Window owner)
		{
            OpenDialogDelegate del = new OpenDialogDelegate(OnOpenImportDialog);
            del(instName, owner);
		}

		/// <summary>
		/// Uses the same module lookup as the export handler, so the same rules apply to matches,
		/// null entries and no match.
		/// </summary>
		public void OnOpenImportDialog(string instName, IWin32Window owner)
		{
			// Dialogs receive control here.
            ArrayList physical_modules = m_support.System.PhysicalLAModules;
            
            ILAModule logical_module = null;
            if (physical_modules != null)
            {
                for (int i = 0; i<(int)physical_modules.Count; ++i)
                {
                    IPhysicalLAModule physical_module = (IPhysicalLAModule)physical_modules[i];
                    if (physical_module != null && physical_module.LogicalModule.UserName == instName)
                    {
                        logical_module = (ILAModule)physical_module.LogicalModule;
                        break;
                    }
                }
            }

			importForm.SetLAModule( logical_module );

			importForm.ShowInTaskbar = false;

            importForm.ShowDialog( owner );
            if (importForm.DialogResult == DialogResult.OK)
                importForm.Hide();
            else
                importForm.Hide();
		}

		public void CloseImportDialog()
		{
			importForm.Close();
		}

		#endregion // Public Methods

		#region Public Properties

		/// <summary>
		/// Write-only, and the value goes straight to the form rather than to a field here.
		/// </summary>
		public int ExportHelpID
		{
			set
			{
				exportForm.HelpID = value;
			}
		}

		public int ImportHelpID
		{
			set
			{
				importForm.HelpID = value; 
			}
		}

		#endregion // Public Properties
	
		#region Event, Property

		/// <summary>
		/// Returns null, so the plug-in offers no menu.
		/// </summary>
		public System.Windows.Forms.MenuItem PlugInMenu
		{
			get
			{
				return null;
			}
		}

		public System.Windows.Forms.Form ExportForm
		{
			get
			{
                return exportForm;
			}
		}

		public System.Windows.Forms.Form ImportForm
		{
			get
			{
                return importForm;
			}
		}

		/// <summary>
		/// Fixed as valid and never garbage, whatever the plug-in's state.
		/// </summary>
		public bool IsValid
		{
			get
			{
				return true;
			}
		}

		public bool IsGarbage
		{
			get
			{
				return false;
			}
		}

		public event EventHandler ValidityChanged;

		/// <summary>
		/// Returns null, so no primary form is exposed.
		/// </summary>
		public System.Windows.Forms.Form PrimaryForm
		{
            get
            {
                return null;
            }
		}

		#endregion

		#region Member Variables/Delegates

		private ExportForm exportForm;
		private ImportForm importForm;

		public int exportHelpID;
		public int importHelpID;

		ITlaPlugInSupport m_support;

		/// <summary>
		/// Matches the signatures of both open handlers, which the public open methods invoke
		/// through it.
		/// </summary>
		public delegate void OpenDialogDelegate(string instName, IWin32Window owner);

		#endregion	
	}
}
