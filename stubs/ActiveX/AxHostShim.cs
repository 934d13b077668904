// Stands in for the part of System.Windows.Forms.AxHost that Mono does not have. Mono's AxHost
// throws when its handle is created (there is no COM to create the native control), and the
// finalizer of its ConnectionPointCookie kills the process. The AxImp wrappers of the vendor's
// controls (002, 003, 004, 010 and AxPROTOCOLINFOLib) derive from this class instead of AxHost. It creates the
// managed stand-in registered for the wrapper's CLSID where COM would create the native control,
// hands it to the wrapper through GetOcx(), connects the wrapper's own event multicaster to it
// where CreateSink would open a connection point (no cookie is ever made), and replaces the AxHost
// members that throw NotImplementedException under Mono by the plain Control ones.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxStandIn
{
	/// <summary>
	/// Base of the ActiveX wrappers: an AxHost whose control is a managed stand-in.
	/// </summary>
	public class AxHostShim : AxHost, ISupportInitialize
	{
		#region Stand-ins by CLSID

		/// <summary>
		/// What the registry does for COM: the class of each control by its CLSID. Each entry makes
		/// the stand-in from the event sink it raises its events on.
		/// </summary>
		private static readonly Dictionary<Guid, Func<object, object>> m_objStandIns = new Dictionary<Guid, Func<object, object>>
		{
			{ new Guid("D04B7BF0-12FF-4D10-A51F-37132797014E"), p_objSink => new StackEditStandIn((STACKEDITLib._DStackEditEvents)p_objSink) },
			{ new Guid("11180E71-0583-4ED9-A393-70506CE68FCC"), p_objSink => new ProtocolEditStandIn((PROTOCOLEDITLib._DProtocolEditEvents)p_objSink) },
			{ new Guid("1510B4E1-9387-45B3-8E7E-CE5859722813"), p_objSink => new OutputInfoStandIn((OUTPUTINFOLib._DOutputInfoEvents)p_objSink) },
			{ new Guid("265106DC-3058-4AD9-AA3A-A2A426737F4B"), p_objSink => new ProtocolInfoStandIn() },
			{ new Guid("620A1CF3-F5A6-4CF8-AE5C-402D4B31DCEC"), p_objSink => new MultiColTreeCtrlStandIn((MultiColTreeCtrlLib._DMultiColTreeCtrlEvents)p_objSink) },
		};

		/// <summary>
		/// HRESULT of CoCreateInstance for a CLSID that nothing serves.
		/// </summary>
		private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

		#endregion

		#region Control members called past AxHost

		private delegate void MessageCall(Control p_cControl, ref Message p_objMessage);
		private delegate bool MessageTest(Control p_cControl, ref Message p_objMessage);

		private static readonly Action<Control> m_objCreateHandle = ControlMember<Action<Control>>("CreateHandle");
		private static readonly MessageCall m_objWndProc = ControlMember<MessageCall>("WndProc", typeof(Message).MakeByRefType());
		private static readonly MessageTest m_objPreProcessMessage = ControlMember<MessageTest>("PreProcessMessage", typeof(Message).MakeByRefType());
		private static readonly Action<Control, bool> m_objSetVisibleCore = ControlMember<Action<Control, bool>>("SetVisibleCore", typeof(bool));
		private static readonly Action<Control, EventArgs> m_objOnHandleCreated = ControlMember<Action<Control, EventArgs>>("OnHandleCreated", typeof(EventArgs));
		private static readonly Action<Control, EventArgs> m_objOnLostFocus = ControlMember<Action<Control, EventArgs>>("OnLostFocus", typeof(EventArgs));
		private static readonly Func<Control, char, bool> m_objIsInputChar = ControlMember<Func<Control, char, bool>>("IsInputChar", typeof(char));
		private static readonly Func<Control, char, bool> m_objProcessMnemonic = ControlMember<Func<Control, char, bool>>("ProcessMnemonic", typeof(char));

		/// <summary>
		/// A delegate calling the Control implementation of a member non-virtually, so the AxHost
		/// override in between is passed over (what base.base.X() would do).
		/// </summary>
		private static T ControlMember<T>(string p_sName, params Type[] p_objArgs) where T : class
		{
			MethodInfo l_objMethod = typeof(Control).GetMethod(p_sName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, p_objArgs, null);
			Type[] l_objParams = new Type[p_objArgs.Length + 1];
			l_objParams[0] = typeof(Control);
			Array.Copy(p_objArgs, 0, l_objParams, 1, p_objArgs.Length);

			DynamicMethod l_objCall = new DynamicMethod("Control" + p_sName, l_objMethod.ReturnType, l_objParams, typeof(AxHostShim), true);
			ILGenerator l_objIL = l_objCall.GetILGenerator();
			for (int i = 0; i < l_objParams.Length; i++)
			{
				l_objIL.Emit(OpCodes.Ldarg, i);
			}
			l_objIL.Emit(OpCodes.Call, l_objMethod);
			l_objIL.Emit(OpCodes.Ret);
			return (T)(object)l_objCall.CreateDelegate(typeof(T));
		}

		#endregion

		#region Member variables

		private Guid m_objClsid;

		// The stand-in the wrapper talks to, made once
		private object m_objOcx = null;

		private ContainerControl m_cContainingControl = null;

		#endregion

		protected AxHostShim(string p_sClsid) : base(p_sClsid)
		{
			m_objClsid = new Guid(p_sClsid);
		}

		#region What the wrappers call

		/// <summary>
		/// The control: the managed stand-in, null until it is made.
		/// </summary>
		public new object GetOcx()
		{
			return m_objOcx;
		}

		/// <summary>
		/// The form that contains the control (a plain property here; Mono's throws).
		/// </summary>
		public new ContainerControl ContainingControl
		{
			get { return m_cContainingControl; }
			set { m_cContainingControl = value; }
		}

		#endregion

		#region Making the control

		/// <summary>
		/// Makes the stand-in, shows it over the whole host, gives it the wrapper's event
		/// multicaster as its event sink and lets the wrapper attach to it.
		/// </summary>
		private void CreateOcx()
		{
			Func<object, object> l_objCreate = null;

			if (m_objOcx != null)
			{
				return;
			}
			if (!m_objStandIns.TryGetValue(m_objClsid, out l_objCreate))
			{
				throw new COMException("Class not registered: " + m_objClsid.ToString("B"), REGDB_E_CLASSNOTREG);
			}

			m_objOcx = l_objCreate(CreateEventSink());

			Control l_cView = m_objOcx as Control;
			if (l_cView != null)
			{
				l_cView.Dock = DockStyle.Fill;
				Controls.Add(l_cView);
			}

			AttachInterfaces();
		}

		/// <summary>
		/// The wrapper's own event multicaster (AxImp names it after the wrapper class), which the
		/// wrapper's CreateSink would connect to the control.
		/// </summary>
		private object CreateEventSink()
		{
			for (Type l_objType = GetType(); l_objType != typeof(AxHostShim); l_objType = l_objType.BaseType)
			{
				Type l_objSinkType = l_objType.Assembly.GetType(l_objType.FullName + "EventMulticaster");
				if (l_objSinkType != null)
				{
					return Activator.CreateInstance(l_objSinkType, this);
				}
			}
			return null;
		}

		/// <summary>
		/// As on Windows, the control exists once the host is initialized inside its parent, so
		/// the designer code may call it right after EndInit.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			if (Parent != null)
			{
				CreateOcx();
			}
		}

		void ISupportInitialize.BeginInit()
		{
		}

		protected override void CreateHandle()
		{
			CreateOcx();
			m_objCreateHandle(this);
		}

		/// <summary>
		/// Never called here: the stand-in raises its events on the multicaster given in CreateOcx.
		/// </summary>
		protected override void CreateSink()
		{
		}

		protected override void DetachSink()
		{
		}

		#endregion

		#region Control behaviour in place of Mono's AxHost

		protected override void WndProc(ref Message m)
		{
			m_objWndProc(this, ref m);
		}

		public override bool PreProcessMessage(ref Message msg)
		{
			return m_objPreProcessMessage(this, ref msg);
		}

		protected override void SetVisibleCore(bool value)
		{
			m_objSetVisibleCore(this, value);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			m_objOnHandleCreated(this, e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			m_objOnLostFocus(this, e);
		}

		protected override bool IsInputChar(char charCode)
		{
			return m_objIsInputChar(this, charCode);
		}

		protected override bool ProcessMnemonic(char charCode)
		{
			return m_objProcessMnemonic(this, charCode);
		}

		/// <summary>
		/// Focus given to the host goes on to the control inside it.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Control l_cView = m_objOcx as Control;
			if (l_cView != null)
			{
				l_cView.Focus();
			}
		}

		#endregion
	}
}
