/*
 * Tests of the channel import/export plug-in, started as the host would start it on a system read
 * from a small acquisition file. xUnit builds a new instance for each test, so each test gets a
 * fresh file, system, module and plug-in. Run opens a dialog and lets a WinForms timer play the
 * steps on it, closing and counting any other form as a message box. TestSupport answers the file
 * dialogs with a preset path and records the help topic asked for. Parallel runs are off because
 * Run closes whatever is in Application.OpenForms, which would reach other tests' forms.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using ChannelImportExport;
using TlaHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ChannelImportExport.Tests
{
	/// <summary>The import/export plug-in as the host starts it, on a module read from an acquisition file.</summary>
	public class ChannelImportExportTests
	{
		private TlaSystem m_objSystem;
		private TestSupport m_objSupport;
		private ChannelImportExportPlugIn m_objPlugIn = new ChannelImportExportPlugIn();
		private ArrayList m_aMessages = new ArrayList();

		public ChannelImportExportTests()
		{
			string sAcquisition = Path.GetTempFileName();
			// One module, "LA 1", with a Data group of D(1) and D(0) and a Clock group of CK0; the
			// export test expects exactly this order.
			File.WriteAllText(sAcquisition, "module \"LA 1\" TLA7AA4 1\ngroup Data D(1)=D1 D(0)=D0\ngroup Clock CK0\n");
			m_objSystem = new TlaSystem(sAcquisition);
			m_objSupport = new TestSupport(m_objSystem);
			// The plug-in must initialize on this support before any dialog is opened.
			Assert.True(m_objPlugIn.Initialize(m_objSupport, true));
		}

		private LAModule Module
		{
			// The first data source is the module read from the acquisition file; tests check its
			// grouping after an import.
			get { return (LAModule)m_objSystem.DataSources[0]; }
		}

		/// <summary>
		/// Opens a dialog of the plug-in and plays the steps on it; message boxes are counted and
		/// closed. A dialog still open after ten seconds is closed and the test fails.
		/// </summary>
		private void Run(Action p_objOpen, Form p_objDialog, params Action<Form>[] p_aSteps)
		{
			int nStep = 0;
			// The deadline is fixed once, before the dialog opens.
			DateTime dtGiveUp = DateTime.Now.AddSeconds(10);
			bool bGaveUp = false;
			Timer objTimer = new Timer();
			objTimer.Interval = 50;
			// Ticks are handled by the message loop that runs while p_objOpen has the dialog open.
			objTimer.Tick += delegate
			{
				if (DateTime.Now > dtGiveUp)
				{
					objTimer.Stop();
					bGaveUp = true;
					// The loop runs backwards because closing a form removes it from OpenForms.
					for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
						Application.OpenForms[i].Close();
					return;
				}
				// Any other visible form counts as a message box. Its caption is recorded, and the
				// tick returns at once so only one form closes per tick and the collection is not
				// changed while it is being enumerated.
				foreach (Form objForm in Application.OpenForms)
				{
					if (objForm != p_objDialog && objForm.Visible)
					{
						m_aMessages.Add(objForm.Text);
						objForm.Close();
						return;
					}
				}
				// Steps wait until the dialog is shown.
				if (!p_objDialog.Visible)
					return;
				// A step runs after the tick, so that a message box it opens is closed by a later tick.
				if (nStep < p_aSteps.Length)
					p_objDialog.BeginInvoke(p_aSteps[nStep++], p_objDialog);
				else
				{
					// After the last step the timer stops and CloseButton ends the dialog, which
					// lets p_objOpen return.
					objTimer.Stop();
					((Button)p_objDialog.Controls["CloseButton"]).PerformClick();
				}
			};
			objTimer.Start();
			try
			{
				p_objOpen();
			}
			finally
			{
				// The timer is disposed even if opening throws, so it cannot tick into the next
				// test.
				objTimer.Dispose();
			}
			// A timeout only closes the forms inside the tick, so the failure is raised here,
			// after the dialog has returned.
			Assert.False(bGaveUp, "the dialog was still open after ten seconds");
		}

		private static Action<Form> Set(string p_sControl, string p_sText)
		{
			return delegate(Form objForm) { Find(objForm, p_sControl).Text = p_sText; };
		}

		private static Action<Form> Tick(string p_sControl)
		{
			return delegate(Form objForm) { ((CheckBox)Find(objForm, p_sControl)).Checked = true; };
		}

		private static Action<Form> Click(string p_sControl)
		{
			return delegate(Form objForm)
			{
				Control objControl = Find(objForm, p_sControl);
				if (objControl is RadioButton)
					((RadioButton)objControl).PerformClick();
				else
					((Button)objControl).PerformClick();
			};
		}

		private static Control Find(Form p_objForm, string p_sName)
		{
			// The search covers nested controls; an unknown name throws because the result array
			// is empty.
			return p_objForm.Controls.Find(p_sName, true)[0];
		}

		[Fact]
		public void ExportWritesTheGroupsAndChannelsToTheFileChosenWithBrowse()
		{
			string sFile = Path.GetTempFileName();
			// The fake save dialog returns this path, so BrowseButton fills in sFile.
			m_objSupport.FileAnswer = sFile;
			Run(delegate { m_objPlugIn.OpenExportDialog("LA 1", null); }, m_objPlugIn.ExportForm,
				Click("BrowseButton"), Click("CommaRadio"), Click("ExportButton"));

			// A header row, then one row per channel in group order as Group,Channel,Name. One
			// message box appears after the export.
			Assert.Equal(new[] { "Group,Channel,Name", "Data,D(1),D1", "Data,D(0),D0", "Clock,CK0,CK0" }, File.ReadAllLines(sFile));
			Assert.Single(m_aMessages);
		}

		[Fact]
		public void ImportAutoDetectedRegroupsAndRenamesTheModulesChannels()
		{
			string sFile = Path.GetTempFileName();
			// A semicolon-separated file that is detected automatically. It lists only D(0) and
			// CK0, so the module keeps one group, Bus, of 2 bits, with CK0 renamed Strobe. When
			// every channel is found, no .log is written.
			File.WriteAllText(sFile, "Group;Channel;Name\nBus;D(0);Low\nBus;CK0;Strobe\n");
			Run(delegate { m_objPlugIn.OpenImportDialog("LA 1", null); }, m_objPlugIn.ImportForm,
				Set("FilePathText", sFile), Click("ImportButton"));

			Assert.Single(Module.Grouping.Groups);
			ChannelGroup objBus = Module.Grouping.GetGroup("Bus");
			Assert.Equal(2, objBus.NumberOfBits);
			Assert.Equal("Strobe", objBus.BitOfGroup(1).Name);
			Assert.False(File.Exists(Path.ChangeExtension(sFile, ".log")));
		}

		[Fact]
		public void ImportWithCustomOptionsTakesOnlyTheChosenColumnsAndLogsAMissingChannel()
		{
			string sFile = Path.GetTempFileName();
			// A tab-separated file with only the group column chosen: D(0) moves to Bus but keeps
			// its name D0. X(9) does not exist, so it is logged to a .log beside the file.
			File.WriteAllText(sFile, "Group\tChannel\tName\nBus\tD(0)\tLow\nBus\tX(9)\tNone\n");
			Run(delegate { m_objPlugIn.OpenImportDialog("LA 1", null); }, m_objPlugIn.ImportForm,
				Set("FilePathText", sFile), Click("CustomOptionsRadio"), Tick("GroupInfoCheck"), Click("ImportButton"));

			Assert.Equal(1, Module.Grouping.GetGroup("Bus").NumberOfBits);
			Assert.Equal("D0", Module.Grouping.GetBit("D(0)").Name);
			Assert.Contains("no channel X(9)", File.ReadAllText(Path.ChangeExtension(sFile, ".log")));
			Assert.Single(m_aMessages);
		}

		[Fact]
		public void ExportWithoutAFileNameAsksForOne()
		{
			// An empty path gives one message and no export.
			Run(delegate { m_objPlugIn.OpenExportDialog("LA 1", null); }, m_objPlugIn.ExportForm,
				Set("FilePathText", ""), Click("ExportButton"));
			Assert.Single(m_aMessages);
		}

		[Fact]
		public void ExportForAnUnknownModuleWritesNothing()
		{
			// A unique path that does not exist yet. For unknown module "LA 9" nothing is written
			// and no message box appears.
			string sFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Run(delegate { m_objPlugIn.OpenExportDialog("LA 9", null); }, m_objPlugIn.ExportForm,
				Set("FilePathText", sFile), Click("ExportButton"));
			Assert.False(File.Exists(sFile));
			Assert.Empty(m_aMessages);
		}

		[Fact]
		public void EachDialogOpensAgainAfterItWasClosed()
		{
			// Each dialog is opened and closed twice, so it must open again after CloseButton has
			// closed it.
			for (int i = 0; i < 2; i++)
			{
				Run(delegate { m_objPlugIn.OpenExportDialog("LA 1", null); }, m_objPlugIn.ExportForm);
				Run(delegate { m_objPlugIn.OpenImportDialog("LA 1", null); }, m_objPlugIn.ImportForm);
			}
			Assert.Empty(m_aMessages);
		}

		[Fact]
		public void HelpShowsTheTopicTheHostGave()
		{
			// The topic id set on the plug-in is passed to ShowHelpTopic when Help is pressed.
			// Dispose then clears ExportForm.
			m_objPlugIn.ImportHelpID = 192;
			Run(delegate { m_objPlugIn.OpenImportDialog("LA 1", null); }, m_objPlugIn.ImportForm, Click("Help"));
			Assert.Equal(192, m_objSupport.LastHelpTopic);
			m_objPlugIn.Dispose();
			Assert.Null(m_objPlugIn.ExportForm);
		}
	}

	/// <summary>The host's support whose file dialogs answer the test's file and whose help keeps its topic.</summary>
	public class TestSupport : PlugInSupport
	{
		/// <summary>
		/// The path both fake file dialogs return.
		/// </summary>
		public string FileAnswer;
		/// <summary>
		/// -1 until a help topic is shown.
		/// </summary>
		public int LastHelpTopic = -1;

		public TestSupport(TlaSystem p_objSystem) : base(p_objSystem)
		{
		}

		public override void ShowOpenDialog(string p_sTitle, string p_sFilter, ref string p_sFileName)
		{
			// The title, filter and incoming name are ignored; the caller always gets FileAnswer
			// back.
			p_sFileName = FileAnswer;
		}

		public override void ShowSaveDialog(string p_sTitle, string p_sFilter, ref string p_sFileName)
		{
			p_sFileName = FileAnswer;
		}

		public override void ShowHelpTopic(int p_nTopicId, string p_sHelpFile)
		{
			LastHelpTopic = p_nTopicId;
		}
	}
}
