using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BusScope.Forms;
using BusScope.Model;
using TlaHost;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace BusScope.Tests
{
	/// <summary>
	/// The plug-in started as the example host starts it: the stand-in system on the iVerify
	/// acquisition (stubs/data/iverify.acq), the eye analysis service, Initialize.
	/// </summary>
	internal class PlugInRun : IDisposable
	{
		public TlaSystem System;
		public PlugInSupport Support;
		public BusScopePlugIn PlugIn;
		/// <summary>The texts of the message boxes answered.</summary>
		public ArrayList Messages = new ArrayList();

		public PlugInRun() : this(null)
		{
		}

		public PlugInRun(string p_sSessionFile) : this(p_sSessionFile, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "iverify.acq"))
		{
		}

		public PlugInRun(string p_sSessionFile, string p_sAcquisitionFile)
		{
			System = new TlaSystem(p_sAcquisitionFile);
			if (p_sSessionFile != null)
				System.FilePath = p_sSessionFile;
			Support = new PlugInSupport(System);
			Support.AddService(typeof(IBusScopeService), new BusScopeService(System));
			PlugIn = new BusScopePlugIn();
			System.PlugIns.Add(PlugIn);
			PlugIn.Initialize(Support, p_sSessionFile == null);
			// as large as the user makes it: the whole eye (200 rows) lies in the plotted area
			Window.Size = new global::System.Drawing.Size(1000, 800);
		}

		public BsMainWindowForm Window
		{
			get { return (BsMainWindowForm)PlugIn.PrimaryForm; }
		}

		public BsEyeDiagram EyeDiagram
		{
			get { return (BsEyeDiagram)Field(Window, "m_cEyeDiagram"); }
		}

		/// <summary>The lines of a measurement pane of the main window.</summary>
		public string[] Pane(BusScope.Enums.MeasurementOptionType p_eType)
		{
			return ((BsMeasurementInfoTabControl)Field(Window, "m_cMeasurementInfoTabCtrl")).GetMeasurementInfoText(p_eType);
		}

		public static object Field(object p_objTarget, string p_sName)
		{
			return p_objTarget.GetType().GetField(p_sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(p_objTarget);
		}

		public static object Call(object p_objTarget, string p_sMethod, params object[] p_aArgs)
		{
			return p_objTarget.GetType().GetMethod(p_sMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(p_objTarget, p_aArgs);
		}

		/// <summary>A menu or button handler of the main window, as the user's click calls it.</summary>
		public void Click(string p_sHandler)
		{
			Call(Window, p_sHandler, Window, EventArgs.Empty);
		}

		/// <summary>
		/// Runs p_objAction while a timer answers the windows it opens: a message box with the
		/// button p_sAnswer, any other window with p_objOnDialog (which returns false for a
		/// window it leaves alone). Windows still open after 15 seconds are closed and the test
		/// fails, so no run hangs.
		/// </summary>
		public void Answering(Action p_objAction, string p_sAnswer, Func<Form, bool> p_objOnDialog)
		{
			Timer objTimer = new Timer();
			ArrayList aDone = new ArrayList();
			DateTime dtGiveUp = DateTime.Now.AddSeconds(15);
			bool bGaveUp = false;
			objTimer.Interval = 100;
			objTimer.Tick += delegate
			{
				foreach (Form objForm in new ArrayList(Application.OpenForms))
				{
					if (objForm == Window || !objForm.Visible)
						continue;
					if (DateTime.Now > dtGiveUp)
					{
						bGaveUp = true;
						objForm.Close();
						continue;
					}
					if (aDone.Contains(objForm))
						continue;
					if (objForm.GetType().Name == "MessageBoxForm")
					{
						aDone.Add(objForm);
						Messages.Add(Field(objForm, "msgbox_text"));
						foreach (Control cControl in objForm.Controls)
							if (cControl is Button && cControl.Text.Replace("&", "") == p_sAnswer)
								((Button)cControl).PerformClick();
					}
					else if (p_objOnDialog != null)
					{
						// run from the dialog's own loop, so the timer answers the boxes it opens
						Form objDialog = objForm;
						aDone.Add(objDialog);
						objDialog.BeginInvoke((MethodInvoker)delegate
						{
							if (!p_objOnDialog(objDialog))
								aDone.Remove(objDialog);
						});
					}
				}
			};
			objTimer.Start();
			try
			{
				p_objAction();
			}
			finally
			{
				objTimer.Stop();
				objTimer.Dispose();
			}
			Xunit.Assert.False(bGaveUp, "a window was still open after 15 seconds");
		}

		/// <summary>Lets the window handle what is queued, for p_nMilliseconds.</summary>
		public static void Pump(int p_nMilliseconds)
		{
			DateTime dtEnd = DateTime.Now.AddMilliseconds(p_nMilliseconds);
			do
			{
				Application.DoEvents();
				global::System.Threading.Thread.Sleep(10);
			}
			while (DateTime.Now < dtEnd);
		}

		/// <summary>Chooses the channels of the current setup for analysis, as the channel page does.</summary>
		public void ChooseChannels(params string[] p_asHardwareNames)
		{
			BsChannelSetup objChannelSetup = BsComponentManager.CurrentSetup.ChannelSetup;
			ArrayList aChannels = BsComponentManager.CurrentInstrument.InstrumentChannels;
			for (int i = 0; i < aChannels.Count; i++)
			{
				bool bChosen = Array.IndexOf(p_asHardwareNames, ((Zalrotor.LogicAnalyzer.Common.IChannelBit)aChannels[i]).HardwareName) >= 0;
				objChannelSetup.SelectionList[i].Analysis = bChosen;
				objChannelSetup.SelectionList[i].Show = bChosen;
			}
			objChannelSetup.AnalysisChannelsCount = p_asHardwareNames.Length;
			objChannelSetup.ShowChannelsCount = p_asHardwareNames.Length;
		}

		/// <summary>Clicks Analyze and waits for the analysis, answering its messages with OK.</summary>
		public void Analyze()
		{
			Answering(delegate { Click("AnalyzeButton_Click"); }, "OK", null);
		}

		public void Dispose()
		{
			PlugIn.Dispose();
			BsComponentManager.CurrentInstrument = null;
		}
	}
}
