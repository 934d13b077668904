using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BusDeskew;
using BusDeskew.Enums;
using BusDeskew.Forms;
using BusDeskew.Model;
using CommLib.Model;
using TlaHost;
using Zalrotor.LogicAnalyzer.Common;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace BusDeskew.Tests
{
	/// <summary>
	/// The plug-in joined to the stand-in host as PlugInHost joins it: a system read from an
	/// acquisition file, the plug-in support with the deskew service, and Initialize.
	/// </summary>
	internal class DeskewRun : IDisposable
	{
		public static readonly string DataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "deskew.acq");

		public TlaSystem System;
		public PlugInSupport Support;
		public BusDeskewService Service;
		public BusDeskewPlugIn PlugIn;
		/// <summary>The texts of the message boxes answered.</summary>
		public ArrayList Messages = new ArrayList();
		/// <summary>What the window's handlers threw while the message loop ran them.</summary>
		public ArrayList Exceptions = new ArrayList();

		public DeskewRun(string p_sAcquisition) : this(p_sAcquisition, "")
		{
		}

		public DeskewRun(string p_sAcquisition, string p_sSession)
		{
			// The stopped events of the service come through the window's message loop, as in
			// the host.
			global::System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			// Without a handler Mono ends every message loop after an exception in a handler.
			Application.ThreadException += OnThreadException;
			// The module catalogue is shared by all plug-ins; each run reads its own system.
			if (CmComponentManager.ModuleManager != null)
				CmComponentManager.ModuleManager.Dispose();
			System = new QuietSystem(p_sAcquisition);
			System.FilePath = p_sSession;
			Support = new PlugInSupport(System);
			Service = new BusDeskewService(System);
			Support.AddService(typeof(IBusDeskewService), Service);
			PlugIn = new BusDeskewPlugIn();
			PlugIn.Initialize(Support, p_sSession == "");
		}

		public static string WriteAcquisition(string p_sText)
		{
			string sPath = Path.GetTempFileName();
			File.WriteAllText(sPath, p_sText);
			return sPath;
		}

		public BdBusDeskewWindow Window
		{
			get { return (BdBusDeskewWindow)PlugIn.PrimaryForm; }
		}

		public BdInstrument Instrument
		{
			get { return BdBusDeskewWindow.CurrentInstrument; }
		}

		public BdBusDeskewSetup Setup
		{
			get { return (BdBusDeskewSetup)Field(Window, "m_objBdSetup"); }
		}

		public BdChannel Channel(string p_sHardwareName)
		{
			foreach (BdChannel objChannel in Setup.ChannelSetup.SelectionList)
				if (objChannel.ChannelBit.HardwareName == p_sHardwareName)
					return objChannel;
			return null;
		}

		/// <summary>The text of a row's control of the window, e.g. its label or combo.</summary>
		public string RowText(string p_sArray, int p_nRow)
		{
			return ((Control[])Field(Window, p_sArray))[p_nRow].Text;
		}

		/// <summary>Chooses channels for analysis and shows them, as ShowSetup does after OK.</summary>
		public void Choose(ShowChannelBy p_nShowBy, params string[] p_asHardwareNames)
		{
			foreach (BdChannel objChannel in Setup.ChannelSetup.SelectionList)
			{
				objChannel.Analysis = Array.IndexOf(p_asHardwareNames, objChannel.ChannelBit.HardwareName) >= 0;
				objChannel.Apply = objChannel.Analysis;
				objChannel.DisplayAttr = p_nShowBy;
			}
			Call(Window, "InitMainWindowGraphics");
			Call(Window, "InitArrays");
		}

		/// <summary>Analyze, answering OK to what it asks; the progress dialog closes by itself.</summary>
		public void Analyze()
		{
			Answering(delegate { Click("Analyzebtn_Click"); }, "OK", null);
		}

		public static object Field(object p_objTarget, string p_sName)
		{
			for (Type objType = p_objTarget.GetType(); objType != null; objType = objType.BaseType)
			{
				FieldInfo objField = objType.GetField(p_sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (objField != null)
					return objField.GetValue(p_objTarget);
			}
			throw new MissingFieldException(p_sName);
		}

		public static object Call(object p_objTarget, string p_sMethod, params object[] p_aArgs)
		{
			return p_objTarget.GetType().GetMethod(p_sMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(p_objTarget, p_aArgs);
		}

		/// <summary>A handler of the window, as a click of its button or menu item calls it.</summary>
		public void Click(string p_sHandler)
		{
			Call(Window, p_sHandler, Window, EventArgs.Empty);
		}

		/// <summary>
		/// Runs p_objAction while a timer answers what it opens: a message box with the button
		/// p_sAnswer, a dialog of type T with p_objOnDialog. What is still open after 10 s is
		/// closed and the test fails.
		/// </summary>
		public void Answering<T>(Action p_objAction, string p_sAnswer, Action<T> p_objOnDialog) where T : Form
		{
			ArrayList aDone = new ArrayList();
			DateTime dtEnd = DateTime.Now.AddSeconds(10);
			bool bTimedOut = false;
			Timer objTimer = new Timer();
			objTimer.Interval = 100;
			objTimer.Tick += delegate
			{
				if (DateTime.Now > dtEnd)
				{
					bTimedOut = true;
					foreach (Form objForm in new ArrayList(Application.OpenForms))
						if (objForm != Window)
							objForm.Close();
					return;
				}
				foreach (Form objForm in new ArrayList(Application.OpenForms))
				{
					if (objForm == Window || aDone.Contains(objForm) || !objForm.Visible)
						continue;
					if (objForm.GetType().Name == "MessageBoxForm")
					{
						aDone.Add(objForm);
						Messages.Add(Field(objForm, "msgbox_text"));
						foreach (Control cControl in objForm.Controls)
							if (cControl is Button && cControl.Text.Replace("&", "") == p_sAnswer)
								((Button)cControl).PerformClick();
					}
					else if (objForm is T && p_objOnDialog != null)
					{
						aDone.Add(objForm);
						p_objOnDialog((T)objForm);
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
			Xunit.Assert.False(bTimedOut, "a dialog was left unanswered");
		}

		public void Answering(Action p_objAction, string p_sAnswer, Action<Form> p_objOnDialog)
		{
			Answering<Form>(p_objAction, p_sAnswer, p_objOnDialog);
		}

		/// <summary>Lets the window handle what is queued, until p_objDone or 5 s.</summary>
		public static void Pump(Func<bool> p_objDone)
		{
			DateTime dtEnd = DateTime.Now.AddSeconds(5);
			while (!p_objDone() && DateTime.Now < dtEnd)
			{
				Application.DoEvents();
				global::System.Threading.Thread.Sleep(10);
			}
		}

		private void OnThreadException(object p_objSender, global::System.Threading.ThreadExceptionEventArgs p_objArgs)
		{
			Exceptions.Add(p_objArgs.Exception);
		}

		public void Dispose()
		{
			PlugIn.Dispose();
			Application.DoEvents();
			Application.ThreadException -= OnThreadException;
			if (Exceptions.Count > 0)
				throw (Exception)Exceptions[0];
		}
	}

	/// <summary>The host's system with its confirmations turned off in the preferences.</summary>
	internal class QuietSystem : TlaSystem
	{
		public QuietSystem(string p_sAcquisition) : base(p_sAcquisition)
		{
			m_objOptions["Preferences/DisplayConfirmations"] = (uint)0;
		}
	}
}
