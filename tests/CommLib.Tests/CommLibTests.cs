/*
 * Tests CommLib's instrument model, folder paths, messages, unit conversions and wizard form
 * against a host system built from acquisition text that each test writes to a temporary file.
 * StartComponentManager builds that system, wraps it in plug-in support and initializes a minimal
 * component manager whose constructor supplies the instrument manager; every instrument-model test
 * goes through it. The folder-path test changes host registry values and puts them back
 * afterwards. The message and wizard tests show modal windows and drive them from a Windows Forms
 * timer, whose ticks run inside the modal loop.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using CommLib.Dialogs;
using CommLib.Enums;
using CommLib.Model;
using CommLib.Utils;
using Microsoft.Win32;
using TlaHost;
using Xunit;
using Zalrotor.LogicAnalyzer.Common;

namespace CommLib.Tests
{
	/// <summary>The jobs of CommLib on the stand-in host, with an acquisition file written by each test.</summary>
	public class CommLibTests
	{
		/// <summary>The host's installation values of these tests are their own while other test projects run.</summary>
		static CommLibTests()
		{
			// Set in the static constructor so the registry location is fixed before any test in
			// the class reads or writes a key; the registry test then writes under the temporary
			// folder.
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "CommLib.Tests.registry"));
		}

		/// <summary>The smallest instrument a plug-in could derive: no setups.</summary>
		private class Instrument : CmInstrument
		{
			/// <summary>
			/// Setup handling is out of scope here, so adding setups does nothing.
			/// </summary>
			public override void AddSetups(string p_sFileName, ArrayList p_aSetupNameList) { }
			/// <summary>
			/// The out lists are empty rather than null, so any caller that enumerates them gets no
			/// entries.
			/// </summary>
			public override void GetSetupList(out ArrayList p_aSetupNameList) { p_aSetupNameList = new ArrayList(); }
			public override void GetSetupList(string p_sFileName, out ArrayList p_aSetupNameAndDesc) { p_aSetupNameAndDesc = new ArrayList(); }
		}

		/// <summary>
		/// Instruments are made only through CreateInstrument; AddInstrument is not needed by these
		/// tests and does nothing.
		/// </summary>
		private class InstrumentManager : CmInstrumentManager
		{
			public override void AddInstrument(string p_sNewInstrumentName) { }
			public override CmInstrument CreateInstrument(IDataSource p_iDataSource)
			{
				Instrument objInstrument = new Instrument();
				// The instrument is initialized from its data source before it is returned, so it
				// already has its groups and channels when the manager lists it.
				objInstrument.Initialize(p_iDataSource);
				return objInstrument;
			}
		}

		private class ComponentManager : CmComponentManager
		{
			/// <summary>
			/// This constructor only provides the instrument manager, which StartComponentManager
			/// must find in place before it initializes it.
			/// </summary>
			public ComponentManager() { m_objInstrumentManager = new InstrumentManager(); }
		}

		/// <summary>
		/// Each call writes a new temporary file and returns its path.
		/// </summary>
		internal static string WriteAcquisition(string p_sText)
		{
			string sPath = Path.GetTempFileName();
			File.WriteAllText(sPath, p_sText);
			return sPath;
		}

		/// <summary>
		/// Each module line gives a name, a model and a slot; the group lines that follow it list
		/// channels, with optional user names after '='. The first module's Data group names D0(1)
		/// Zeta and D0(0) Alpha, in that order.
		/// </summary>
		private const string TWO_MODULES =
			"module \"LA 1\" TLA7AA4 2\ngroup Data D0(1)=Zeta D0(0)=Alpha\ngroup Clock CK0\nsamples\n0 2 0\n1000 1 1\n" +
			"module \"LA 2\" TLA7N2 5\ngroup Bus B(0)\nsamples\n0 1\n";

		private static CmComponentManager StartComponentManager(string p_sAcquisition)
		{
			// The system reads its modules from the text written to disk.
			TlaSystem objSystem = new TlaSystem(WriteAcquisition(p_sAcquisition));
			CmComponentManager objManager = new ComponentManager();
			// Plug-in support is set first, and the component manager is initialized before its
			// instrument manager, which then builds one instrument per module.
			objManager.PlugInSupport = new PlugInSupport(objSystem);
			objManager.Initialize();
			objManager.InstrumentManager.Initialize();
			return objManager;
		}

		[Fact]
		public void InstrumentModelHasOneInstrumentPerModuleWithGroupsChannelsAndModuleType()
		{
			// Instruments are counted and looked up from the two modules of TWO_MODULES.
			CmInstrumentManager objManager = StartComponentManager(TWO_MODULES).InstrumentManager;

			Assert.Equal(2, objManager.InstrumentCount);
			CmInstrument objFirst = objManager.GetInstrument("LA 1");
			// The groups come back in file order, Data before Clock.
			Assert.Equal(new[] { "Data", "Clock" }, GroupNames(objFirst.GetGroupList()));
			// The module holds every channel of its card, grouped or not, so its clocks can be chosen.
			Assert.Equal(136, objFirst.ChannelCount);
			// The first module's four clocks are listed, although only CK0 is grouped.
			Assert.Equal(new[] { "CK0()", "CK1()", "CK2()", "CK3()" }, objFirst.ClockQualifierSet.ClockList.ToArray());
			ArrayList aNames = new ArrayList();
			foreach (IChannelBit iBit in objFirst.UserChannelNames)
				aNames.Add(iBit.Name);
			Assert.Contains("Alpha", aNames.ToArray());
			Assert.Contains("Zeta", aNames.ToArray());
			// The slot is the third field of the module line, 2 for "LA 1".
			Assert.Equal(2, objFirst.SlotNumber);
			Assert.Equal(ModuleType.BANJO, CmModuleManager.GetModuleType(objFirst.LAModelName));
			// Index 1 is the second module, "LA 2", whose model maps to a different module type.
			Assert.Equal(ModuleType.STAGECOACH, CmModuleManager.GetModuleType(objManager.GetInstrument(1).LAModelName));
		}

		[Fact]
		public void InstrumentModelFollowsModulesAddedAndGroupsChanged()
		{
			// This test checks that the model follows changes made after it has been initialized,
			// with no further initialize call.
			CmInstrumentManager objManager = StartComponentManager("module \"LA 1\" TLA7AA4 2\ngroup Data D(0)\nsamples\n0 1\n").InstrumentManager;
			TlaSystem objSystem = (TlaSystem)CmComponentManager.TlaSystem;

			// The read returns a list of modules; its first entry is added to the running system.
			LAModule objAdded = (LAModule)AcquisitionFile.Read(WriteAcquisition("module \"LA 3\" TLA7N4 7\ngroup G X(0)\n"))[0];
			objSystem.AddDataSource(objAdded);
			Assert.Equal(2, objManager.InstrumentCount);

			LAModule objModule = (LAModule)objSystem.DataSources[0];
			// The tokens of a group line are given as text: keyword, group name, channels.
			objModule.Grouping.AddGroup(new[] { "group", "More", "D(0)" });
			Assert.Equal(new[] { "Data", "More" }, GroupNames(objManager.GetInstrument("LA 1").GetGroupList()));
		}

		private static string[] GroupNames(ArrayList p_aGroups)
		{
			// A typed string array is returned so Assert.Equal compares it element by element with
			// a string array literal.
			ArrayList aNames = new ArrayList();
			foreach (CmChannelGroup objGroup in p_aGroups)
				aNames.Add(objGroup.GroupName);
			return (string[])aNames.ToArray(typeof(string));
		}

		[Fact]
		public void FolderPathsComeFromTheHostRegistryValues()
		{
			// CreateSubKey opens the key, or creates it if it is absent, so the values can be set.
			RegistryKey objKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Zalrotor\TLA700");
			string[] asNames = { "FramersPath", "BusDefinitionsPath", "StacksPath" };
			object[] aOldValues = new object[asNames.Length];
			for (int i = 0; i < asNames.Length; i++)
			{
				// Each old value, or null if it was absent, is saved before it is overwritten.
				aOldValues[i] = objKey.GetValue(asNames[i]);
				objKey.SetValue(asNames[i], "/opt/la/" + asNames[i] + "/");
			}
			CmFolderManager objFolders = new CmFolderManager();
			try
			{
				Assert.Equal("/opt/la/FramersPath/", objFolders.GetFramersPath());
				Assert.Equal("/opt/la/BusDefinitionsPath/", objFolders.GetBusDefinitionsPath());
				Assert.Equal("/opt/la/StacksPath/", objFolders.GetStacksPath());
			}
			finally
			{
				// The values are put back as they were.
				for (int i = 0; i < asNames.Length; i++)
				{
					// A value that did not exist before is deleted, so the test leaves no value
					// behind.
					if (aOldValues[i] == null)
						objKey.DeleteValue(asNames[i]);
					else
						objKey.SetValue(asNames[i], aOldValues[i]);
				}
				objKey.Close();
			}
			string sPath = "/home/user/run1.tla";
			// The file title is the last path part without its extension: "run1" from "run1.tla".
			Assert.Equal("run1", CmFolderManager.GetFileTitleFromPath(ref sPath));
		}

		[Fact]
		public void MessagesShowTheirTextUnderThePlugInsCaption()
		{
			// The message box is modal, so the timer, whose ticks run in its loop, reads the
			// caption of the first open form, closes it and stops.
			string sCaption = null;
			Timer objTimer = new Timer();
			objTimer.Interval = 100;
			objTimer.Tick += delegate
			{
				foreach (Form objForm in Application.OpenForms)
				{
					sCaption = objForm.Text;
					objForm.Close();
					objTimer.Stop();
					return;
				}
			};
			objTimer.Start();
			// Show returns only after the timer has closed the box.
			CmErrorManager.Show(CmErrorManager.ErrorType.MSG_DELETE_SETUP, TlaPlugInType.IVERIFY);
			Assert.Equal("iVerify", sCaption);
			Assert.Equal("Delete this setup?", CmErrorManager.GetErrorMessage(CmErrorManager.ErrorType.MSG_DELETE_SETUP));
			// A plug-in type past the last real one gives an empty name.
			Assert.Equal("", HelperFunctions.GetPlugInName(TlaPlugInType.NUM_PLUGINS));
		}

		[Fact]
		public void TimesAndVoltagesConvertBetweenPicoUnitsAndDisplayStrings()
		{
			// Values are in pico units: 1500 is 1.5 nano, shown with three decimals and the
			// prefix.
			Assert.Equal("1.500 n", HelperFunctions.ConvertToDisplayString(1500));
			// -2,000,000,000,000 pico is -2 whole units, so the prefix is blank and only the
			// trailing space remains.
			Assert.Equal("-2.000 ", HelperFunctions.ConvertToDisplayString(-2000000000000m));
			Assert.Equal(1500m, HelperFunctions.ConvertStringToDecimal("1.5 ns"));
			Assert.Equal(-1000000000000m, HelperFunctions.ConvertStringToDecimal("-1V"));
			// 250 micro is 250 × 1,000,000 = 250,000,000 pico.
			Assert.Equal(250000000m, HelperFunctions.ConvertStringToDecimal("250us"));
			decimal nLevel;
			string sUnit;
			// 2,500,000 pico is 2.5 micro: the value and its prefix come back separately.
			HelperFunctions.ParseToValueAndUnit(2500000, out nLevel, out sUnit);
			Assert.Equal(2.5m, nLevel);
			Assert.Equal("u", sUnit);
		}

		private class Page : CmWizardPage
		{
			public int m_nShown;
			private WizardButton m_nButtons;
			public Page(WizardButton p_nButtons) { m_nButtons = p_nButtons; }
			/// <summary>
			/// A page that the base refuses to activate is neither counted nor allowed to set the
			/// buttons.
			/// </summary>
			protected override bool OnSetActive()
			{
				if (!base.OnSetActive())
					return false;
				m_nShown++;
				// Each page sets the wizard's buttons whenever it is activated, so the buttons
				// follow the page shown.
				Wizard.SetWizardButtons(m_nButtons);
				return true;
			}
		}

		private class Wizard : CmWizardForm
		{
			public Page m_objFirst = new Page(WizardButton.Next);
			public Page m_objLast = new Page(WizardButton.Back | WizardButton.Finish);
			public Wizard()
			{
				Controls.AddRange(new Control[] { m_objFirst, m_objLast });
				// Next shows the second page and Back the first, as the page indexes in Controls
				// are 0 and 1.
				m_cNextButton.Click += delegate { ActivatePage(1); };
				m_cBackButton.Click += delegate { ActivatePage(0); };
				// The first Finish is refused, as a wizard refuses a bad name; the second accepts.
				m_cFinishButton.Click += delegate
				{
					// The post-increment compares the old count: the first click sees 0 and leaves
					// DialogResult unset, the second sees 1 and sets OK, which closes the modal
					// wizard.
					if (m_nFinished++ > 0)
						DialogResult = DialogResult.OK;
				};
			}
			public int m_nFinished;
			/// <summary>
			/// The buttons are found by control name, "m_c" + Next/Back/Finish + "Button", among
			/// the form's direct children.
			/// </summary>
			public void Click(string p_sButton) { ((Button)Controls["m_c" + p_sButton + "Button"]).PerformClick(); }
		}

		[Fact]
		public void WizardMovesBackNextAndFinishes()
		{
			Wizard objWizard = new Wizard();
			DialogResult nResult = DialogResult.None;
			// The steps run once the modal wizard is shown, inside its loop.
			objWizard.Shown += delegate
			{
				Assert.True(objWizard.m_objFirst.Visible);
				// The first page enables only Next, so Back is off.
				Assert.False(objWizard.Controls["m_cBackButton"].Enabled);
				objWizard.Click("Next");
				Assert.True(objWizard.m_objLast.Visible && !objWizard.m_objFirst.Visible);
				// The last page enables Back and Finish only.
				Assert.False(objWizard.Controls["m_cNextButton"].Enabled);
				objWizard.Click("Back");
				// The first page was activated twice: once when the wizard opened and once after
				// Back.
				Assert.Equal(2, objWizard.m_objFirst.m_nShown);
				objWizard.Click("Next");
				objWizard.Click("Finish");
				// A refused Finish leaves the wizard open on its page.
				objWizard.BeginInvoke(new MethodInvoker(delegate
				{
					Assert.True(objWizard.Visible && objWizard.m_objLast.Visible);
					objWizard.Click("Finish");
				}));
			};
			// A wizard still open after ten seconds is given up.
			Timer objTimer = new Timer();
			objTimer.Interval = 10000;
			// Setting a DialogResult ends ShowDialog, so a stuck wizard returns Abort and the
			// assertions below fail instead of hanging.
			objTimer.Tick += delegate { objWizard.DialogResult = DialogResult.Abort; };
			objTimer.Start();
			nResult = objWizard.ShowDialog();
			objTimer.Dispose();
			Assert.Equal(2, objWizard.m_nFinished);
			Assert.Equal(DialogResult.OK, nResult);
		}
	}
}
