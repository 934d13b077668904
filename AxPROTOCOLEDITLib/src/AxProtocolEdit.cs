/*
 * Wraps a COM ActiveX control for use as a Windows Forms control and exposes its methods and
 * events to .NET callers. AttachInterfaces fetches the control's interface into ocx, and every
 * public method checks that field first. Each method throws InvalidActiveXStateException while ocx
 * is null, and otherwise forwards its call and returns the control's int result unchanged.
 * CreateSink links an event multicaster to the control's event connection point, and DetachSink
 * releases that link. The internal Raise methods then pass incoming events to the handlers stored
 * in the three delegate fields.
 */
using Microsoft.CSharp;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace AxPROTOCOLEDITLib
{
	/// <summary>
	/// The Clsid attribute names the COM class to host. It must match the GUID string passed to the
	/// base constructor. DefaultEvent makes OnFileClose the event the designer picks by default.
	/// </summary>
	[DefaultEvent("OnFileClose")]
	[AxHost.Clsid("{11180e71-0583-4ed9-a393-70506ce68fcc}")]
	[DesignTimeVisible(true)]
	public class AxProtocolEdit : AxStandIn.AxHostShim
	{
		/// <summary>
		/// Stays null until AttachInterfaces succeeds, and every wrapper method tests it before it
		/// calls into the control.
		/// </summary>
		private PROTOCOLEDITLib._DProtocolEdit ocx;

		/// <summary>
		/// Built in CreateSink with a reference back to this wrapper so that control events can
		/// reach it.
		/// </summary>
		private AxProtocolEditEventMulticaster eventMulticaster;

		/// <summary>
		/// Holds the connection point link made in CreateSink; DetachSink needs it to disconnect.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// The accessors are synchronized on the instance, so subscribing and unsubscribing from
		/// several threads cannot lose a handler during the delegate combine.
		/// </summary>
		public event EventHandler OnPEditRDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.onPEditRDown += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.onPEditRDown -= value;
			}
		}

		/// <summary>
		/// The handler receives an event object that carries the control's help ID.
		/// </summary>
		public event _DProtocolEditEvents_OnShowHelpEventHandler OnShowHelp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.onShowHelp += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.onShowHelp -= value;
			}
		}

		public event EventHandler OnFileClose
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.onFileClose += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.onFileClose -= value;
			}
		}

		private EventHandler onPEditRDown;

		private _DProtocolEditEvents_OnShowHelpEventHandler onShowHelp;

		private EventHandler onFileClose;

		/// <summary>
		/// Registers AboutBox as the about-box callback, so a designer request reaches the control
		/// through the same null check.
		/// </summary>
		public AxProtocolEdit() : base("11180e71-0583-4ed9-a393-70506ce68fcc")
		{
			base.SetAboutBoxDelegate(new AxHost.AboutBoxDelegate(this.AboutBox));
		}

		public virtual void AboutBox()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.AboutBox();
		}

		/// <summary>
		/// The answer comes back through the ref bool. The int return is the control's own status
		/// value, which is passed through without interpretation.
		/// </summary>
		public virtual int IsTxtSelected(ref bool p_bTxtSelected)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("IsTxtSelected", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.IsTxtSelected(ref p_bTxtSelected);
		}

		public virtual int CanUndo_Text(ref bool p_bTextUndo)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CanUndo_Text", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.CanUndo_Text(ref p_bTextUndo);
		}

		public virtual int IsFileEmpty(ref bool p_bFileOpen)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("IsFileEmpty", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.IsFileEmpty(ref p_bFileOpen);
		}

		public virtual int DeselectAll()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DeselectAll", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.DeselectAll();
		}

		public virtual int IsFileOpen(ref bool p_bFileOpen)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("IsFileOpen", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.IsFileOpen(ref p_bFileOpen);
		}

		public virtual int DeleteProtocol()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DeleteProtocol", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.DeleteProtocol();
		}

		public virtual int SaveProtocolAs()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SaveProtocolAs", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SaveProtocolAs();
		}

		/// <summary>
		/// The file name and line number go to the control as given; no range or null check happens
		/// here.
		/// </summary>
		public virtual int SelectLine(string p_strFile, int p_nLineNo)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SelectLine", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SelectLine(p_strFile, p_nLineNo);
		}

		public virtual int Compile()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Compile", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.Compile();
		}

		/// <summary>
		/// The name is passed by ref, so the control can overwrite the caller's string.
		/// </summary>
		public virtual int OpenFile(ref string p_bstrFileName)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("OpenFile", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.OpenFile(ref p_bstrFileName);
		}

		public virtual int Replace()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Replace", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.Replace();
		}

		public virtual int SelectAll()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SelectAll", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SelectAll();
		}

		public virtual int SetFont()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetFont", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetFont();
		}

		public virtual int Clear()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Clear", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.Clear();
		}

		public virtual int Undo()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Undo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.Undo();
		}

		public virtual int FindNext()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("FindNext", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.FindNext();
		}

		public virtual int Find()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Find", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.Find();
		}

		public virtual int Paste()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Paste", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.Paste();
		}

		public virtual int Copy()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Copy", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.Copy();
		}

		public virtual int Cut()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Cut", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.Cut();
		}

		/// <summary>
		/// The control writes the active file name into the ref argument.
		/// </summary>
		public virtual int GetActiveFile(ref string p_bstrFileName)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetActiveFile", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetActiveFile(ref p_bstrFileName);
		}

		public virtual int CloseProtocol()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CloseProtocol", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.CloseProtocol();
		}

		public virtual int SaveProtocol()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SaveProtocol", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SaveProtocol();
		}

		public virtual int OpenProtocol()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("OpenProtocol", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.OpenProtocol();
		}

		public virtual int NewProtocol()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("NewProtocol", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.NewProtocol();
		}

		/// <summary>
		/// Connects the multicaster to the control's _DProtocolEditEvents connection point. If ocx
		/// is still null or the connection fails, the exception is swallowed and cookie stays
		/// unset. No OnPEditRDown, OnShowHelp or OnFileClose events will then reach subscribers.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				this.eventMulticaster = new AxProtocolEditEventMulticaster(this);
				this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(PROTOCOLEDITLib._DProtocolEditEvents));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// If CreateSink never set cookie, the resulting exception is absorbed, so teardown
		/// continues.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				this.cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// A failed cast leaves ocx null. Later method calls then fail with
		/// InvalidActiveXStateException instead of failing here.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				this.ocx = (PROTOCOLEDITLib._DProtocolEdit) this.GetOcx();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Calls the subscribers with the sender and arguments exactly as received, and does
		/// nothing when no handler is attached.
		/// </summary>
		internal void RaiseOnOnPEditRDown(object sender, EventArgs e)
		{
			if (this.onPEditRDown != null)
			{
				this.onPEditRDown(sender, e);
			}
		}

		/// <summary>
		/// Hands the help event object, with its help ID, to subscribers unchanged.
		/// </summary>
		internal void RaiseOnOnShowHelp(object sender, _DProtocolEditEvents_OnShowHelpEvent e)
		{
			if (this.onShowHelp != null)
			{
				this.onShowHelp(sender, e);
			}
		}

		internal void RaiseOnOnFileClose(object sender, EventArgs e)
		{
			if (this.onFileClose != null)
			{
				this.onFileClose(sender, e);
			}
		}
	}
}
