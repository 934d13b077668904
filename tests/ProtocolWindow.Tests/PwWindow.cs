using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommLib.Dialogs;
using Microsoft.Win32;
using ProtocolWindow.Dialogs;
using ProtocolWindow.Forms;
using TlaHost;
using Xunit;

// Windows Forms under Mono keeps one X connection: the tests create their forms one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProtocolWindow.Tests
{
	/// <summary>
	/// A Protocol window on the stand-in host, made as the host makes it: added to the system's
	/// data windows, then Initialize, whose wizard a timer clicks through.
	/// </summary>
	internal class PwWindow : IDisposable
	{
		public TlaSystem System;
		public PlugInSupport Support;
		public Protocol PlugIn;
		public Installation Installed;
		public string Folder;

		public PwMainWindowForm Form
		{
			get { return PlugIn.m_objPwMainWindowForm; }
		}

		/// <summary>
		/// A copy of what ships (bus definition, stack, protocols, generic framer) in a new folder,
		/// named by the host's installation values until it is disposed; then the values are put back.
		/// </summary>
		internal class Installation : IDisposable
		{
			private static readonly string[] s_asNames = { "Framers", "Protocols", "BusDefinitions", "Stacks" };
			private object[] m_aOldValues = new object[s_asNames.Length];
			public string Folder;

			/// <summary>
			/// The values live in a registry of the tests' own, apart from the test projects running
			/// beside them; Mono reads this folder at the first registry access.
			/// </summary>
			static Installation()
			{
				Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "registry"));
			}

			public Installation()
			{
				Folder = Path.Combine(Path.GetTempPath(), "pwtest" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
				string sShipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Shipped");
				using (RegistryKey objKey = Registry.LocalMachine.CreateSubKey(INSTALLATION_KEY))
				{
					for (int i = 0; i < s_asNames.Length; i++)
					{
						string sTarget = Folder + s_asNames[i] + Path.DirectorySeparatorChar;
						Directory.CreateDirectory(sTarget);
						CopyTree(Path.Combine(sShipped, s_asNames[i]), sTarget);
						m_aOldValues[i] = objKey.GetValue(s_asNames[i] + "Path");
						objKey.SetValue(s_asNames[i] + "Path", sTarget);
					}
				}
			}

			public void Dispose()
			{
				using (RegistryKey objKey = Registry.LocalMachine.CreateSubKey(INSTALLATION_KEY))
				{
					for (int i = 0; i < s_asNames.Length; i++)
					{
						if (m_aOldValues[i] == null)
						{
							objKey.DeleteValue(s_asNames[i] + "Path", false);
						}
						else
						{
							objKey.SetValue(s_asNames[i] + "Path", m_aOldValues[i]);
						}
					}
				}
				Directory.Delete(Folder, true);
			}
		}

		private const string INSTALLATION_KEY = @"SOFTWARE\Zalrotor\TLA700";

		private static void CopyTree(string p_sFrom, string p_sTo)
		{
			foreach (string sFile in Directory.GetFiles(p_sFrom, "*", SearchOption.AllDirectories))
			{
				string sTarget = Path.Combine(p_sTo, sFile.Substring(p_sFrom.Length + 1));
				Directory.CreateDirectory(Path.GetDirectoryName(sTarget));
				File.Copy(sFile, sTarget, true);
			}
		}

		/// <summary>
		/// An acquisition file for a test: the demo acquisition's header with the samples given
		/// (time Data Ctrl Port [gap], one a line).
		/// </summary>
		public static string AcquisitionFile(string p_sFolder, params string[] p_asSamples)
		{
			ArrayList aLines = new ArrayList();
			foreach (string sLine in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo.acq")))
			{
				aLines.Add(sLine);
				if (sLine == "samples")
					break;
			}
			aLines.AddRange(p_asSamples);
			string sPath = p_sFolder + "test" + Guid.NewGuid().ToString("N") + ".acq";
			File.WriteAllLines(sPath, (string[])aLines.ToArray(typeof(string)));
			return sPath;
		}

		/// <summary>
		/// A new window on an acquisition file: the wizard takes the data source at p_nSource of
		/// its list (-1 for no data), the bus DemoBus, the stack Demo and the default name.
		/// </summary>
		public static PwWindow Open(string p_sAcquisitionFile, int p_nSource = 0)
		{
			PwWindow objWindow = new PwWindow();
			objWindow.Installed = new Installation();
			objWindow.Folder = objWindow.Installed.Folder;
			if (p_sAcquisitionFile == null)
			{
				p_sAcquisitionFile = objWindow.Folder + "demo.acq";
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo.acq"), p_sAcquisitionFile);
			}
			objWindow.System = new TlaSystem(p_sAcquisitionFile);
			objWindow.Support = new PlugInSupport(objWindow.System);
			objWindow.PlugIn = new Protocol();
			objWindow.System.PlugIns.Add(objWindow.PlugIn);
			using (Driver objDriver = DriveWizard(p_nSource))
			{
				Assert.True(objWindow.PlugIn.Initialize(objWindow.Support, true));
			}
			objWindow.System.AddDataWindow(objWindow.PlugIn);
			return objWindow;
		}

		/// <summary>
		/// Clicks through the new window wizard once it is shown: the data source, Next three
		/// times (bus, stack, name) and Finish.
		/// </summary>
		private static Driver DriveWizard(int p_nSource)
		{
			int nStep = 0;
			return new Driver(delegate
			{
				PwNewProtocolWindowWizard cWizard = FindForm<PwNewProtocolWindowWizard>();
				if (cWizard == null || !cWizard.Visible)
					return false;
				if (nStep == 0)
				{
					PwDataSourcePage cPage = (PwDataSourcePage)Field(cWizard, "m_objPwDataSourcePage");
					if (p_nSource < 0)
						cPage.m_cNoDataRdBtn.Checked = true;
					else
						cPage.GetDataSourceListBox().SelectedIndex = p_nSource;
				}
				if (nStep < 3)
					cWizard.OnWizardNextButton();
				else
					((Button)Field(cWizard, "m_cFinishButton", typeof(CmWizardForm))).PerformClick();
				nStep++;
				return nStep > 3;
			});
		}

		/// <summary>
		/// Runs an action from a timer, which ticks inside the modal loops, until it says it is
		/// done; after 15 s it closes the open modal forms and the test fails, so that no test
		/// waits for ever.
		/// </summary>
		public class Driver : IDisposable
		{
			private System.Windows.Forms.Timer m_objTimer = new System.Windows.Forms.Timer();
			private DateTime m_dtStart = DateTime.Now;
			private bool m_bDone = false;

			public Driver(Func<bool> p_objStep)
			{
				m_objTimer.Interval = 150;
				m_objTimer.Tick += delegate
				{
					if (DateTime.Now - m_dtStart > TimeSpan.FromSeconds(15))
					{
						m_objTimer.Stop();
						foreach (Form cForm in new ArrayList(Application.OpenForms))
							if (cForm.Modal)
								cForm.Close();
						return;
					}
					m_bDone = p_objStep();
					if (m_bDone)
						m_objTimer.Stop();
				};
				m_objTimer.Start();
			}

			public void Dispose()
			{
				m_objTimer.Stop();
				m_objTimer.Dispose();
				Assert.True(m_bDone, "The dialog was not answered within 15 s.");
			}
		}

		/// <summary>
		/// Answers the message box that is up with its default button.
		/// </summary>
		public static bool AnswerMessageBox()
		{
			foreach (Form cForm in new ArrayList(Application.OpenForms))
				if (cForm.GetType().Name == "MessageBoxForm" && cForm.Visible)
				{
					cForm.Close();
					return true;
				}
			return false;
		}

		public static T FindForm<T>() where T : Form
		{
			foreach (Form cForm in Application.OpenForms)
				if (cForm is T)
					return (T)cForm;
			return null;
		}

		/// <summary>
		/// Lets the window's timers and threads run until the condition holds (or 20 s pass).
		/// </summary>
		public static bool Pump(Func<bool> p_objDone)
		{
			DateTime dtStart = DateTime.Now;
			while (!p_objDone() && DateTime.Now - dtStart < TimeSpan.FromSeconds(20))
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return p_objDone();
		}

		public static object Field(object p_objOwner, string p_sName, Type p_objType = null)
		{
			return (p_objType ?? p_objOwner.GetType()).GetField(p_sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(p_objOwner);
		}

		public static object Call(object p_objOwner, string p_sName, params object[] p_aArgs)
		{
			foreach (MethodInfo objMethod in p_objOwner.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
				if (objMethod.Name == p_sName && objMethod.GetParameters().Length == p_aArgs.Length)
					return objMethod.Invoke(p_objOwner, p_aArgs);
			throw new MissingMethodException(p_sName);
		}

		public void Dispose()
		{
			if (!PlugIn.IsGarbage)
				PlugIn.Dispose();
			Application.DoEvents();
			Installed.Dispose();
		}
	}
}
