namespace AxPROTOCOLINFOLib
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;


    /// <summary>
    /// Windows Forms wrapper of the protocol information control (PROTOCOLINFOLib._DProtocolInfo),
    /// in the shape of AxOUTPUTINFOLib.AxOutputInfo. The control raises no events.
    /// </summary>
    [ClsidAttribute("{265106dc-3058-4ad9-aa3a-a2a426737f4b}")]
    [DesignTimeVisibleAttribute(true)]
    public class AxProtocolInfo : AxStandIn.AxHostShim
    {
        private PROTOCOLINFOLib._DProtocolInfo ocx;

        /// <summary>
        /// The CLSID string must match the ClsidAttribute above, or AxHost creates a different
        /// control.
        /// </summary>
        public AxProtocolInfo() : base("265106dc-3058-4ad9-aa3a-a2a426737f4b")
        {
            	this.SetAboutBoxDelegate(new AxHost.AboutBoxDelegate(AboutBox));
        }

        #region "AxHost and COM ocx wrapper"

        //--  Wrapper method for AboutBox  --
        public virtual void AboutBox()
        {
            // ocx is null until the control exists and AttachInterfaces has run, so calls made
            // before that point throw.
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

        //--  Wrapper method for UpdateProtocolInfo  --
        public virtual int UpdateProtocolInfo(String p_bstrProtocolInfo)
        {
            // The text is passed to the control unchanged, and its integer result is returned as
            // is.
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("UpdateProtocolInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.UpdateProtocolInfo(p_bstrProtocolInfo);
        }

		protected override void AttachInterfaces()
		{
            // This method initializes the ocx field that talks to our ActiveX.
            try {
               	ocx = (PROTOCOLINFOLib._DProtocolInfo) this.GetOcx();
            }
            catch(Exception){}
		}

        #endregion
	}
}
