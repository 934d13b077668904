/*
 * Wraps an ActiveX output-information control for Windows Forms, exposing the COM control's
 * methods as virtual .NET methods and its error-select notification as a .NET event.
 * AttachInterfaces casts the hosted object to _DOutputInfo and stores it in ocx, which every
 * wrapper method and CreateSink depend on. Each wrapper throws InvalidActiveXStateException while
 * ocx is null and otherwise returns the COM call's int result unchanged. CreateSink connects an
 * event multicaster to the control's _DOutputInfoEvents connection point and keeps the cookie so
 * DetachSink can disconnect it. Subscribers to OnErrorSelect receive a file path and line number.
 */
namespace AxOUTPUTINFOLib
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;


    /// <summary>
    /// The CLSID matches the GUID string passed to the base constructor, and DefaultEvent makes
    /// OnErrorSelect the event a designer opens by default.
    /// </summary>
    [ClsidAttribute("{1510b4e1-9387-45b3-8e7e-ce5859722813}")]
    [DefaultEventAttribute("OnErrorSelect")]
    [DesignTimeVisibleAttribute(true)]
    public class AxOutputInfo : AxStandIn.AxHostShim
    {
        /// <summary>
        /// Stays null until AttachInterfaces succeeds; if GetOcx or the cast throws, the exception
        /// is swallowed and every wrapper keeps throwing InvalidActiveXStateException.
        /// </summary>
        private OUTPUTINFOLib._DOutputInfo ocx;
        private AxOutputInfoEventMulticaster eventMulticaster;
        /// <summary>
        /// Set only by CreateSink and used only by DetachSink to disconnect the multicaster.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegate for OnErrorSelect; it is null while nobody is subscribed.
        /// </summary>
        private _DOutputInfoEvents_OnErrorSelectEventHandler _DOutputInfoEvents_OnErrorSelectEvent;

        public AxOutputInfo() : base("1510b4e1-9387-45b3-8e7e-ce5859722813")
        {
            	// Registers AboutBox as the inherited about-box handler, so showing the about box
            	// also throws while ocx is null.
            	this.SetAboutBoxDelegate(new AxHost.AboutBoxDelegate(AboutBox));
        }

        // --  The (updated) event for the .NET
        public event _DOutputInfoEvents_OnErrorSelectEventHandler OnErrorSelect
        {
            // Synchronized locks on this instance, so concurrent add and remove calls each update
            // the combined delegate one at a time.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _DOutputInfoEvents_OnErrorSelectEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _DOutputInfoEvents_OnErrorSelectEvent -= value; }
        }
        
        #region "AxHost and COM events and ocx wrapper"

        //--  Wrapper method for AboutBox  --
        public virtual void AboutBox()
        {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AboutBox();
        }

        //--  Wrapper method for DeselectAll  --
        public virtual int DeselectAll()
        {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("DeselectAll", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.DeselectAll();
        }

        //--  Wrapper method for IsEmpty  --
        public virtual int IsEmpty()
        {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("IsEmpty", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.IsEmpty();
        }

        //--  Wrapper method for FindNext  --
        public virtual int FindNext()
        {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("FindNext", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.FindNext();
        }

        //--  Wrapper method for Find  --
        public virtual int Find()
        {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("Find", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.Find();
        }

        //--  Wrapper method for SelectAll  --
        public virtual int SelectAll()
        {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("SelectAll", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.SelectAll();
        }

        //--  Wrapper method for CopyText  --
        public virtual int CopyText()
        {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("CopyText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.CopyText();
        }

        //--  Wrapper method for UpdateCompilationResult  --
        public virtual int UpdateCompilationResult(String p_sFilePathName)
        {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("UpdateCompilationResult", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.UpdateCompilationResult(p_sFilePathName);
        }

		protected override void CreateSink()
		{
            // Create a new instance of our event multicaster class.
            // Hook up the multicaster to listen for events.
            try {
            	eventMulticaster = new AxOutputInfoEventMulticaster(this);
            	// Advises the multicaster on the _DOutputInfoEvents connection point of ocx, so
            	// ocx must already be set by AttachInterfaces; any failure is swallowed, leaving
            	// no event sink.
            	cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(OUTPUTINFOLib._DOutputInfoEvents));
            }
            catch(Exception){}
		}

		protected override void DetachSink()
		{
            // Disconnect the listener that was hooked up.
            try {
            	// When CreateSink failed, cookie can be null; the exception this raises is caught,
            	// so detaching never throws.
            	cookie.Disconnect();
            }
            catch(Exception){}
		}
		
		protected override void AttachInterfaces()
		{
            // This method initializes the ocx field that talks to our ActiveX.
            // Get the newly created control
            try {
               	// Any exception here is caught, so a control that fails to attach leaves ocx null
               	// rather than failing creation.
               	ocx = (OUTPUTINFOLib._DOutputInfo) this.GetOcx();
            }
            catch(Exception){}
		}
		
		internal void RaiseOnOnErrorSelect(object sender, _DOutputInfoEvents_OnErrorSelectEvent e)
		{
			// Raising with no subscribers does nothing; otherwise every attached handler runs with
			// the given sender and event data.
			if (_DOutputInfoEvents_OnErrorSelectEvent != null)
				_DOutputInfoEvents_OnErrorSelectEvent(sender, e);
		}

        #endregion
	}

    // -- Support Classes for this interface --

    public class _DOutputInfoEvents_OnErrorSelectEvent
    {
    	/// <summary>
    	/// Path of the file tied to the selected error, set once by the constructor.
    	/// </summary>
    	public string p_strFile;
    	public int p_nLineNo;
    	
    	public _DOutputInfoEvents_OnErrorSelectEvent(string p_strFile, int p_nLineNo)
    	{
    		this.p_strFile = p_strFile;
    		this.p_nLineNo = p_nLineNo;
    	}
    }

    /// <summary>
    /// Signature every OnErrorSelect handler must match, taking the sender and the file and line
    /// payload.
    /// </summary>
    public delegate void _DOutputInfoEvents_OnErrorSelectEventHandler(object sender, _DOutputInfoEvents_OnErrorSelectEvent e);
}
