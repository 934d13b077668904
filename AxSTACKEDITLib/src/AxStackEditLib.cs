/*
 * Hosts an ActiveX control in Windows Forms, forwarding C# method calls to it and turning its COM
 * events into .NET events. Once AttachInterfaces has stored the control's interface in ocx,
 * CreateSink connects an event sink through a connection point, and DetachSink later disconnects
 * it. Incoming events reach the internal Raise methods, which invoke the per-event delegate fields
 * that the add and remove accessors build up, passing one of the small argument classes. Every
 * forwarding method throws InvalidActiveXStateException while ocx is null, so calls made before
 * the interfaces are attached fail.
 */
namespace AxSTACKEDITLib
{

  /// <summary>
  /// Argument object for OnStackEditRDown, carrying the one string the control sends with that
  /// event.
  /// </summary>
  public class _DStackEditEvents_OnStackEditRDownEvent
  {
    
    /// <summary>
    /// Public and writable, so any handler in the chain can read or replace it, and later handlers
    /// see the replacement.
    /// </summary>
    public string p_strOnStackEditRClick;
    
    public _DStackEditEvents_OnStackEditRDownEvent(string p_strOnStackEditRClick)
    {
      this.p_strOnStackEditRClick = p_strOnStackEditRClick;
    }
  }
  
  /// <summary>
  /// Argument object for OnShowHelp, holding the integer the control passes with the request.
  /// </summary>
  public class _DStackEditEvents_OnShowHelpEvent
  {
    
    public int p_nHelpID;
    
    public _DStackEditEvents_OnShowHelpEvent(int p_nHelpID)
    {
      this.p_nHelpID = p_nHelpID;
    }
  }
  
  /// <summary>
  /// Argument object for OnStackModified; the flag is kept as the raw int the control sent and is
  /// not converted to bool here.
  /// </summary>
  public class _DStackEditEvents_OnStackModifiedEvent
  {
    
    public int p_bModifiedFlag;
    
    public _DStackEditEvents_OnStackModifiedEvent(int p_bModifiedFlag)
    {
      this.p_bModifiedFlag = p_bModifiedFlag;
    }
  }
  
  /// <summary>
  /// Argument object for OnProtocolDblClk, holding the string the control sends with the
  /// double-click.
  /// </summary>
  public class _DStackEditEvents_OnProtocolDblClkEvent
  {
    
    public string p_strProtocolFileName;
    
    public _DStackEditEvents_OnProtocolDblClkEvent(string p_strProtocolFileName)
    {
      this.p_strProtocolFileName = p_strProtocolFileName;
    }
  }
  
  /// <summary>
  /// Argument object for OnProtocolSelect, holding the string the control sends on selection.
  /// </summary>
  public class _DStackEditEvents_OnProtocolSelectEvent
  {
    
    public string p_bstrProtocolInfo;
    
    public _DStackEditEvents_OnProtocolSelectEvent(string p_bstrProtocolInfo)
    {
      this.p_bstrProtocolInfo = p_bstrProtocolInfo;
    }
  }
  
  /// <summary>
  /// Each handler type takes the sender and one argument object, following the .NET event shape,
  /// although the argument classes do not derive from EventArgs.
  /// </summary>
  public delegate void _DStackEditEvents_OnProtocolDblClkEventHandler(object sender, _DStackEditEvents_OnProtocolDblClkEvent e);
  
  public delegate void _DStackEditEvents_OnProtocolSelectEventHandler(object sender, _DStackEditEvents_OnProtocolSelectEvent e);
  
  public delegate void _DStackEditEvents_OnShowHelpEventHandler(object sender, _DStackEditEvents_OnShowHelpEvent e);
  
  public delegate void _DStackEditEvents_OnStackEditRDownEventHandler(object sender, _DStackEditEvents_OnStackEditRDownEvent e);
  
  public delegate void _DStackEditEvents_OnStackModifiedEventHandler(object sender, _DStackEditEvents_OnStackModifiedEvent e);
  
  /// <summary>
  /// This CLSID must match the string passed to the base constructor below, since both identify the
  /// COM class being hosted.
  /// </summary>
  [System.Windows.Forms.AxHost.Clsid("{d04b7bf0-12ff-4d10-a51f-37132797014e}")]
  [System.ComponentModel.DesignTimeVisible(true)]
  [System.ComponentModel.DefaultEvent("OnProtocolSelect")]
  public class AxStackEdit : AxStandIn.AxHostShim
  {
    
    // the wrapped ActiveX control instance
    private STACKEDITLib._DStackEdit ocx;
    
    // event multicaster for the ActiveX control
    private AxStackEditEventMulticaster eventMulticaster;
    
    // ConnectionPointCookie for the ActiveX control
    private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
    
    // event multicasters for each source interface
    private _DStackEditEvents_OnStackEditRDownEventHandler _DStackEditEvents_OnStackEditRDownEventMulticaster;
    
    /// <summary>
    /// Like the field above, this stays null until the first handler is added and returns to null
    /// when the last one is removed.
    /// </summary>
    private _DStackEditEvents_OnShowHelpEventHandler _DStackEditEvents_OnShowHelpEventMulticaster;
    
    private _DStackEditEvents_OnStackModifiedEventHandler _DStackEditEvents_OnStackModifiedEventMulticaster;
    
    private _DStackEditEvents_OnProtocolDblClkEventHandler _DStackEditEvents_OnProtocolDblClkEventMulticaster;
    
    private _DStackEditEvents_OnProtocolSelectEventHandler _DStackEditEvents_OnProtocolSelectEventMulticaster;
    
    /// <summary>
    ///Initializes a new instance of the <see cref='AxSTACKEDITLib.AxStackEdit'/> class.
    ///</summary>
    public AxStackEdit() : 
        base("d04b7bf0-12ff-4d10-a51f-37132797014e")
    {
      // Registers AboutBox as the about-box callback, so that command also throws
      // InvalidActiveXStateException if the control is not attached yet.
      SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(AboutBox));
    }
    
    /// <summary>
    ///The _DStackEditEvents_OnStackEditRDownEventHandler event.
    ///</summary>
    public event _DStackEditEvents_OnStackEditRDownEventHandler OnStackEditRDown
    {
      // Synchronized locks on this instance for the whole accessor, so concurrent add and remove
      // calls cannot lose each other's updates to the delegate field.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        // Combining with a null field returns the new handler itself, so the first subscriber
        // makes the field non-null and later ones extend the chain in order.
        _DStackEditEvents_OnStackEditRDownEventMulticaster = ((_DStackEditEvents_OnStackEditRDownEventHandler)(System.Delegate.Combine(_DStackEditEvents_OnStackEditRDownEventMulticaster, value)));
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        // Remove drops the last matching entry; if it was the only one the field becomes null
        // again, and removing a handler that was never added leaves the field unchanged.
        _DStackEditEvents_OnStackEditRDownEventMulticaster = ((_DStackEditEvents_OnStackEditRDownEventHandler)(System.Delegate.Remove(_DStackEditEvents_OnStackEditRDownEventMulticaster, value)));
      }
    }
    
    /// <summary>
    ///The _DStackEditEvents_OnShowHelpEventHandler event.
    ///</summary>
    public event _DStackEditEvents_OnShowHelpEventHandler OnShowHelp
    {
      // Same locking and combine rules as OnStackEditRDown, applied to the show-help delegate
      // field.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        _DStackEditEvents_OnShowHelpEventMulticaster = ((_DStackEditEvents_OnShowHelpEventHandler)(System.Delegate.Combine(_DStackEditEvents_OnShowHelpEventMulticaster, value)));
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        _DStackEditEvents_OnShowHelpEventMulticaster = ((_DStackEditEvents_OnShowHelpEventHandler)(System.Delegate.Remove(_DStackEditEvents_OnShowHelpEventMulticaster, value)));
      }
    }
    
    /// <summary>
    ///The _DStackEditEvents_OnStackModifiedEventHandler event.
    ///</summary>
    public event _DStackEditEvents_OnStackModifiedEventHandler OnStackModified
    {
      // Same locking and combine rules as OnStackEditRDown, applied to the stack-modified delegate
      // field.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        _DStackEditEvents_OnStackModifiedEventMulticaster = ((_DStackEditEvents_OnStackModifiedEventHandler)(System.Delegate.Combine(_DStackEditEvents_OnStackModifiedEventMulticaster, value)));
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        _DStackEditEvents_OnStackModifiedEventMulticaster = ((_DStackEditEvents_OnStackModifiedEventHandler)(System.Delegate.Remove(_DStackEditEvents_OnStackModifiedEventMulticaster, value)));
      }
    }
    
    /// <summary>
    ///The _DStackEditEvents_OnProtocolDblClkEventHandler event.
    ///</summary>
    public event _DStackEditEvents_OnProtocolDblClkEventHandler OnProtocolDblClk
    {
      // Same locking and combine rules as OnStackEditRDown, applied to the double-click delegate
      // field.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        _DStackEditEvents_OnProtocolDblClkEventMulticaster = ((_DStackEditEvents_OnProtocolDblClkEventHandler)(System.Delegate.Combine(_DStackEditEvents_OnProtocolDblClkEventMulticaster, value)));
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        _DStackEditEvents_OnProtocolDblClkEventMulticaster = ((_DStackEditEvents_OnProtocolDblClkEventHandler)(System.Delegate.Remove(_DStackEditEvents_OnProtocolDblClkEventMulticaster, value)));
      }
    }
    
    /// <summary>
    ///The _DStackEditEvents_OnProtocolSelectEventHandler event.
    ///</summary>
    public event _DStackEditEvents_OnProtocolSelectEventHandler OnProtocolSelect
    {
      // Same locking and combine rules as OnStackEditRDown, applied to the selection delegate
      // field, which is also the designer's default event.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        _DStackEditEvents_OnProtocolSelectEventMulticaster = ((_DStackEditEvents_OnProtocolSelectEventHandler)(System.Delegate.Combine(_DStackEditEvents_OnProtocolSelectEventMulticaster, value)));
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        _DStackEditEvents_OnProtocolSelectEventMulticaster = ((_DStackEditEvents_OnProtocolSelectEventHandler)(System.Delegate.Remove(_DStackEditEvents_OnProtocolSelectEventMulticaster, value)));
      }
    }
    
    /// <summary>
    ///Shows the about box for the ActiveX control.
    ///</summary>
    public virtual void AboutBox()
    {
      // ocx is null until AttachInterfaces succeeds, and it also stays null if that step failed.
      if ((this.ocx == null))
      {
        // The exception carries the method name and marks the call as a method invoke, so the
        // message identifies which call was made too early.
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      ocx.AboutBox();
    }
    
    /// <summary>
    /// Returns the control's int result unchanged; this wrapper neither checks nor interprets it.
    /// The same holds for every int-returning method below.
    /// </summary>
    public virtual int IsStackWritable()
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsStackWritable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      return ocx.IsStackWritable();
    }
    
    public virtual int DisplayProperties()
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DisplayProperties", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      return ocx.DisplayProperties();
    }
    
    public virtual int IsFileOpen()
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsFileOpen", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      return ocx.IsFileOpen();
    }
    
    public virtual int DeleteProtocol()
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeleteProtocol", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      return ocx.DeleteProtocol();
    }
    
    public virtual int DeleteStack()
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeleteStack", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      return ocx.DeleteStack();
    }
    
    public virtual int Export()
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Export", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      return ocx.Export();
    }
    
    /// <summary>
    /// Because the file name is passed by ref, any value the control leaves in it becomes visible
    /// in the caller's variable after the call.
    /// </summary>
    public virtual int Import(ref string p_sFileName)
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Import", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      return ocx.Import(ref p_sFileName);
    }
    
    public virtual int GotoProtocol()
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GotoProtocol", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      return ocx.GotoProtocol();
    }
    
    public virtual int DefineRelations()
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DefineRelations", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      return ocx.DefineRelations();
    }
    
    public virtual int ProtocolSetup()
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProtocolSetup", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      return ocx.ProtocolSetup();
    }
    
    public virtual int ReplaceProtocol()
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReplaceProtocol", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      return ocx.ReplaceProtocol();
    }
    
    public virtual int RemoveProtocol()
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemoveProtocol", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      return ocx.RemoveProtocol();
    }
    
    public virtual int AddNewProtocol()
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddNewProtocol", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      return ocx.AddNewProtocol();
    }
    
    public virtual int CloseStack()
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CloseStack", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      return ocx.CloseStack();
    }
    
    /// <summary>
    /// Also passes the name by ref, so a name changed by the control during saving flows back to
    /// the caller.
    /// </summary>
    public virtual int SaveStackAs(ref string p_sFileName)
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveStackAs", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      return ocx.SaveStackAs(ref p_sFileName);
    }
    
    /// <summary>
    /// Passes the name by ref; the caller's string may differ after the call if the control assigns
    /// it.
    /// </summary>
    public virtual int SaveStack(ref string p_sFileName)
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveStack", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      return ocx.SaveStack(ref p_sFileName);
    }
    
    /// <summary>
    /// Passes the name by ref, with the same write-back to the caller as the other file methods.
    /// </summary>
    public virtual int OpenStack(ref string p_sFileName)
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenStack", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      return ocx.OpenStack(ref p_sFileName);
    }
    
    /// <summary>
    /// Passes the name by ref, with the same write-back to the caller as the other file methods.
    /// </summary>
    public virtual int NewStack(ref string p_sFileName)
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NewStack", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      return ocx.NewStack(ref p_sFileName);
    }
    
    /// <summary>
    ///Creates the connection point cookie and event multicaster objects.
    ///</summary>
    protected override void CreateSink()
    {
      // Any failure here is caught and discarded, so the control can still be called but no events
      // arrive, and cookie may stay null.
      try
      {
        // The multicaster is created first because the cookie below registers it as the sink. It
        // receives this instance, and the internal Raise methods are the entry points that reach
        // subscribers.
        eventMulticaster = new AxStackEditEventMulticaster(this);
        // Connects only for the _DStackEditEvents source interface, and it relies on ocx already
        // being set by AttachInterfaces.
        cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(STACKEDITLib._DStackEditEvents));
      }
      catch (System.Exception)
      {
      }
    }
    
    /// <summary>
    ///Disconnects the connection point cookie.
    ///</summary>
    protected override void DetachSink()
    {
      // If CreateSink failed, cookie is null and the resulting exception is caught here like any
      // other disconnect failure.
      try
      {
        // After disconnecting, the control no longer calls into the multicaster, so no further
        // events reach subscribers.
        cookie.Disconnect();
      }
      catch (System.Exception)
      {
      }
    }
    
    /// <summary>
    ///Attaches the ActiveX control's COM interfaces to the corresponding properties,
    /// for this Windows Forms wrapper.
    ///</summary>
    protected override void AttachInterfaces()
    {
      try
      {
        // If the hosted object does not implement _DStackEdit, the cast throws and the exception
        // is swallowed. ocx then stays null, and every wrapper method throws
        // InvalidActiveXStateException.
        this.ocx = ((STACKEDITLib._DStackEdit)(this.GetOcx()));
      }
      catch (System.Exception)
      {
      }
    }
    
    /// <summary>
    /// Forwards the sender exactly as given rather than substituting this wrapper. The null check
    /// covers the state with no subscribers.
    /// </summary>
    internal void RaiseOnOnStackEditRDown(object sender, _DStackEditEvents_OnStackEditRDownEvent e)
    {
      if ((this._DStackEditEvents_OnStackEditRDownEventMulticaster != null))
      {
        // Handlers run in the order they were added; an exception from one stops the rest and
        // propagates back to the caller of this method.
        this._DStackEditEvents_OnStackEditRDownEventMulticaster(sender, e);
      }
    }
    
    /// <summary>
    /// Same forwarding as RaiseOnOnStackEditRDown, for the show-help delegate field.
    /// </summary>
    internal void RaiseOnOnShowHelp(object sender, _DStackEditEvents_OnShowHelpEvent e)
    {
      if ((this._DStackEditEvents_OnShowHelpEventMulticaster != null))
      {
        this._DStackEditEvents_OnShowHelpEventMulticaster(sender, e);
      }
    }
    
    /// <summary>
    /// Same forwarding as RaiseOnOnStackEditRDown, for the stack-modified delegate field.
    /// </summary>
    internal void RaiseOnOnStackModified(object sender, _DStackEditEvents_OnStackModifiedEvent e)
    {
      if ((this._DStackEditEvents_OnStackModifiedEventMulticaster != null))
      {
        this._DStackEditEvents_OnStackModifiedEventMulticaster(sender, e);
      }
    }
    
    /// <summary>
    /// Same forwarding as RaiseOnOnStackEditRDown, for the double-click delegate field.
    /// </summary>
    internal void RaiseOnOnProtocolDblClk(object sender, _DStackEditEvents_OnProtocolDblClkEvent e)
    {
      if ((this._DStackEditEvents_OnProtocolDblClkEventMulticaster != null))
      {
        this._DStackEditEvents_OnProtocolDblClkEventMulticaster(sender, e);
      }
    }
    
    /// <summary>
    /// Same forwarding as RaiseOnOnStackEditRDown, for the selection delegate field.
    /// </summary>
    internal void RaiseOnOnProtocolSelect(object sender, _DStackEditEvents_OnProtocolSelectEvent e)
    {
      if ((this._DStackEditEvents_OnProtocolSelectEventMulticaster != null))
      {
        this._DStackEditEvents_OnProtocolSelectEventMulticaster(sender, e);
      }
    }
  }
}
