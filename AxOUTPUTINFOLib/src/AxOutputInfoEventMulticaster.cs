/*
 * Receives OnErrorSelect callbacks through the event interface and re-raises them on the parent
 * control, with file and line packed into event arguments.
 */
namespace AxOUTPUTINFOLib {
  public class AxOutputInfoEventMulticaster : OUTPUTINFOLib._DOutputInfoEvents {
    
    private AxOutputInfo parent;
    
    public AxOutputInfoEventMulticaster(AxOutputInfo parent) {
      this.parent = parent;
    }
    
    public virtual void OnErrorSelect(string p_strFile, int p_nLineNo) {
      _DOutputInfoEvents_OnErrorSelectEvent e = new _DOutputInfoEvents_OnErrorSelectEvent(p_strFile, p_nLineNo);
      // The parent control is passed as sender, not this sink.
      parent.RaiseOnOnErrorSelect(parent, e);
    }
  }
}
