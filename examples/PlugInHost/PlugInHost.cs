// The start of the plug-ins: does the host application's part for one plug-in and no more.
// PlugInHost.exe NAME [export|import] [acquisition file] [session file]
//   NAME             the plug-in's PlugInIdentity name or class name
//   export|import    for an import/export plug-in, the dialog to open for the first module
//   acquisition file the modules and their acquisition (see stubs/TlaHost/Host/AcquisitionFile.cs)
//   session file     restored at the start when it exists, saved when the plug-in's window closes
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Microsoft.Win32;
using CommLib.Enums;
using Zalrotor.LogicAnalyzer.PlugIn;
using Zalrotor.LogicAnalyzer.TpiNet;
using TlaHost;

namespace PlugInHost
{
	public class PlugInHost
	{
		[STAThread]
		public static int Main(string[] p_asArgs)
		{
			ArrayList aArgs = new ArrayList(p_asArgs);
			if (aArgs.Count == 0)
			{
				Console.Error.WriteLine("PlugInHost.exe NAME [export|import] [acquisition file] [session file]");
				return 2;
			}
			string sName = (string)aArgs[0];
			aArgs.RemoveAt(0);
			string sDialog = aArgs.Count > 0 && ((string)aArgs[0] == "export" || (string)aArgs[0] == "import") ? (string)aArgs[0] : null;
			if (sDialog != null)
				aArgs.RemoveAt(0);
			string sAcquisitionFile = aArgs.Count > 0 ? Path.GetFullPath((string)aArgs[0]) : null;
			string sSessionFile = aArgs.Count > 1 ? Path.GetFullPath((string)aArgs[1]) : null;

			WriteInstallationValues();
			TlaSystem objSystem = new TlaSystem(sAcquisitionFile);
			PlugInSupport objSupport = new PlugInSupport(objSystem);
			AddServices(objSupport, objSystem);
			if (sSessionFile != null && File.Exists(sSessionFile))
				objSystem.FilePath = sSessionFile;

			Type objType = FindPlugIn(sName);
			if (objType == null)
			{
				Console.Error.WriteLine("No plug-in " + sName);
				return 2;
			}
			Application.EnableVisualStyles();
			IPlugIn iPlugIn = CreatePlugIn(objType, objSystem);
			objSystem.PlugIns.Add(iPlugIn);
			if (!iPlugIn.Initialize(objSupport, objSystem.FilePath == ""))
				return 1;
			// A data window joins the system's data windows once it is created.
			if (iPlugIn is IDataWindowPlugIn)
				objSystem.AddDataWindow(iPlugIn);

			if (iPlugIn is IImportExportPlugIn)
			{
				IImportExportPlugIn iImportExport = (IImportExportPlugIn)iPlugIn;
				LAModule objModule = (LAModule)objSystem.DataSources[0];
				iImportExport.ImportHelpID = (int)HelpId.OVR_Channel_Setup_Import_dialog_box;
				iImportExport.ExportHelpID = (int)HelpId.OVR_Channel_Setup_Export_dialog_box;
				if (sDialog == "import")
					iImportExport.OpenImportDialog(objModule.UserName, null);
				else
					iImportExport.OpenExportDialog(objModule.UserName, null);
				iPlugIn.Dispose();
				// The host's setup window would show the module's groups now; here they are listed.
				foreach (ChannelGroup objGroup in objModule.Grouping.Groups)
				{
					Console.Write(objGroup.Name + ":");
					for (short b = 0; b < objGroup.NumberOfBits; b++)
						Console.Write(" " + objGroup.BitOfGroup(b).HardwareName + "=" + objGroup.BitOfGroup(b).Name);
					Console.WriteLine();
				}
				return 0;
			}
			ShowSystemWindow(objSystem, iPlugIn);
			// The session is saved while the window is still open: a data window disposes itself once closed.
			if (sSessionFile != null)
				iPlugIn.PrimaryForm.Closing += delegate { Session.Save(sSessionFile, objSystem.PlugIns); };
			Application.Run(iPlugIn.PrimaryForm);
			return 0;
		}

		/// <summary>The host's installation values: folders of what ships with the plug-ins.</summary>
		private static void WriteInstallationValues()
		{
			string sShipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Shipped") + Path.DirectorySeparatorChar;
			RegistryKey objKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Zalrotor\TLA700");
			foreach (string sFolder in new string[] { "Framers", "Protocols", "BusDefinitions", "Stacks" })
			{
				Directory.CreateDirectory(sShipped + sFolder);
				objKey.SetValue(sFolder + "Path", sShipped + sFolder + Path.DirectorySeparatorChar);
			}
			objKey.Close();
		}

		/// <summary>The instrument's measurement services: each service stand-in of the host, on this system.</summary>
		private static void AddServices(PlugInSupport p_objSupport, TlaSystem p_objSystem)
		{
			foreach (Type objType in typeof(TlaSystem).Assembly.GetTypes())
				foreach (Type objInterface in objType.GetInterfaces())
					if (!objType.IsAbstract && objInterface.Namespace == typeof(ITlaSystem).Namespace && objInterface.Name.EndsWith("Service"))
						p_objSupport.AddService(objInterface, Activator.CreateInstance(objType, p_objSystem));
		}

		/// <summary>A plug-in class of the assemblies beside this program, by identity, class or assembly name.</summary>
		private static Type FindPlugIn(string p_sName)
		{
			foreach (string sFile in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
			{
				Type[] aTypes;
				try
				{
					aTypes = Assembly.LoadFrom(sFile).GetTypes();
				}
				catch (Exception)
				{
					continue;
				}
				foreach (Type objType in aTypes)
				{
					if (!typeof(IPlugIn).IsAssignableFrom(objType) || objType.IsAbstract)
						continue;
					object[] aIdentity = objType.GetCustomAttributes(typeof(PlugInIdentityAttribute), false);
					if (objType.Name == p_sName || objType.FullName == p_sName || objType.Assembly.GetName().Name == p_sName
						|| (aIdentity.Length > 0 && ((PlugInIdentityAttribute)aIdentity[0]).Name == p_sName))
						return objType;
				}
			}
			return null;
		}

		/// <summary>A new plug-in, or the saved one of the session file through its load constructor.</summary>
		private static IPlugIn CreatePlugIn(Type p_objType, TlaSystem p_objSystem)
		{
			if (p_objSystem.FilePath != "" && typeof(IDataWindowPlugIn).IsAssignableFrom(p_objType))
			{
				SerializationInfo[] aInfos = Session.Load(p_objSystem.FilePath, p_objType);
				if (aInfos.Length > 0)
					return (IPlugIn)Activator.CreateInstance(p_objType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
						null, new object[] { aInfos[0], new StreamingContext(StreamingContextStates.File) }, null);
			}
			return (IPlugIn)Activator.CreateInstance(p_objType);
		}

		/// <summary>
		/// The host's System window: a data window's icon control and the host's commands Run (a
		/// new acquisition), Repetitive (as many iterations as the box says, until Stop), Load (the
		/// modules' setup from the acquisition file) and Default.
		/// </summary>
		private static void ShowSystemWindow(TlaSystem p_objSystem, IPlugIn p_iPlugIn)
		{
			Form objForm = new Form();
			objForm.Text = "System";
			objForm.ClientSize = new System.Drawing.Size(200, 260);
			objForm.StartPosition = FormStartPosition.Manual;
			objForm.Location = new System.Drawing.Point(Screen.PrimaryScreen.WorkingArea.Right - objForm.Width, 0);
			RunControl objRunControl = (RunControl)p_objSystem.RunControl;
			Button objRun = new Button();
			objRun.Text = "Run";
			objRun.Dock = DockStyle.Bottom;
			objRun.Click += delegate { objRunControl.Run(); };
			NumericUpDown objIterations = new NumericUpDown();
			objIterations.Minimum = 1;
			objIterations.Maximum = 1000;
			objIterations.Value = 3;
			objIterations.Dock = DockStyle.Bottom;
			Button objRepetitive = new Button();
			objRepetitive.Text = "Repetitive";
			objRepetitive.Dock = DockStyle.Bottom;
			objRepetitive.Click += delegate { objRunControl.RunRepetitive((int)objIterations.Value); };
			Button objStop = new Button();
			objStop.Text = "Stop";
			objStop.Dock = DockStyle.Bottom;
			objStop.Click += delegate { objRunControl.Stop(); };
			objRunControl.RepetitiveRunStopped += delegate { Console.WriteLine("Repetitive run stopped: " + objRunControl.GetRepetitiveStopReason()); };
			Button objLoad = new Button();
			objLoad.Text = "Load";
			objLoad.Dock = DockStyle.Bottom;
			objLoad.Click += delegate { p_objSystem.LoadModules(); };
			Button objDefault = new Button();
			objDefault.Text = "Default";
			objDefault.Dock = DockStyle.Bottom;
			objDefault.Click += delegate { p_objSystem.Default(); };
			objForm.Controls.AddRange(new Control[] { objRun, objIterations, objRepetitive, objStop, objLoad, objDefault });
			if (p_iPlugIn is IDataWindowPlugIn && ((IDataWindowPlugIn)p_iPlugIn).SystemWindowControl != null)
				objForm.Controls.Add(((IDataWindowPlugIn)p_iPlugIn).SystemWindowControl);
			objForm.Show();
		}
	}
}
