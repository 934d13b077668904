/*
 * Wraps a COM tree-grid control so it can sit on a Windows Forms surface, forwarding method calls
 * to it and relaying its two events back to .NET subscribers. AttachInterfaces fills the ocx field
 * from GetOcx, and every public wrapper method depends on that field. Each wrapper throws
 * InvalidActiveXStateException while the field is null; otherwise it passes its arguments
 * unchanged to the control and returns the control's result unchanged. CreateSink builds an
 * AxMultiColTreeCtrlEventMulticaster and connects it to the control's event interface through a
 * ConnectionPointCookie, and DetachSink disconnects that cookie. When the control fires
 * OnCellClick or OnCheckBoxClick on the multicaster, it packs the arguments into an event-argument
 * object and calls the host's internal raise method, which fires the matching public event with
 * the host as sender.
 */
namespace AxMultiColTreeCtrlLib
{
	/// <summary>
	/// DefaultEvent makes OnCheckBoxClick the event a designer picks by default. The Clsid
	/// attribute carries the same class id that the constructor passes to the base class without
	/// braces, so the two values must be changed together.
	/// </summary>
	[System.ComponentModel.DesignTimeVisibleAttribute(true), 
	 System.ComponentModel.DefaultEventAttribute("OnCheckBoxClick"), 
	 System.Windows.Forms.AxHost.ClsidAttribute("{620a1cf3-f5a6-4cf8-ae5c-402d4b31dcec}")]
	public class AxMultiColTreeCtrl : AxStandIn.AxHostShim
	{
		/// <summary>
		/// Stays null until AttachInterfaces succeeds. Every wrapper method tests it before use,
		/// and CreateSink passes it as the connection source, so it must be set before CreateSink
		/// runs or no event connection can be made.
		/// </summary>
		MultiColTreeCtrlLib._DMultiColTreeCtrl ocx = null;
		

		/// <summary>
		/// Created in CreateSink and holding a back-reference to this control. The field keeps the
		/// sink object that the cookie connects referenced for as long as this control lives.
		/// </summary>
		AxMultiColTreeCtrlEventMulticaster eventMulticaster;
		

		/// <summary>
		/// Returned by the connection made in CreateSink and disconnected in DetachSink. If
		/// CreateSink failed, this is still null, and DetachSink's Disconnect call then throws into
		/// its empty catch.
		/// </summary>
		System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
		

		/// <summary>
		/// Registers AboutBox as the about-box delegate, so an about-box request from the host ends
		/// up in AboutBox and needs the control to be attached like any other wrapper call.
		/// </summary>
		public AxMultiColTreeCtrl() : 
				base("620a1cf3-f5a6-4cf8-ae5c-402d4b31dcec")
		{
			SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(AboutBox));
		}
		


		#region "Events"
			/// <summary>
			/// Raised only through RaiseOnOnCellClick when the multicaster receives the COM
			/// callback; the sender handlers see is this host control, not the COM object.
			/// </summary>
			public event _DMultiColTreeCtrlEvents_OnCellClickEventHandler OnCellClick;
			
			/// <summary>
			/// Raised only through RaiseOnOnCheckBoxClick; its argument carries parent and child
			/// ids as well as row and column, unlike the cell-click argument.
			/// </summary>
			public event _DMultiColTreeCtrlEvents_OnCheckBoxClickEventHandler OnCheckBoxClick;
			
		#endregion

		#region "Methods"
		
		public virtual void AboutBox()
		{
			// The same guard opens every wrapper below: while ocx is null the call fails with
			// InvalidActiveXStateException of kind MethodInvoke, naming the method, instead of a
			// NullReferenceException.
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);

			}
			this.ocx.AboutBox();
		}


		/// <summary>
		/// The column id is a short here, whereas SetColWidth and ShowHideColumn take an int
		/// column, so callers holding an int must narrow it before calling.
		/// </summary>
		public virtual int GetColumnWidth(short p_nColumnID)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetColumnWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetColumnWidth(p_nColumnID);
		}


		/// <summary>
		/// Like most setters here, this returns the control's int result as is; nothing in this
		/// class checks or interprets it.
		/// </summary>
		public virtual int ShowCheckBoxColumn(bool p_bBool)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowCheckBoxColumn", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ShowCheckBoxColumn(p_bBool);
		}


		public virtual bool IsRowSelected(int p_nRow)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsRowSelected", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.IsRowSelected(p_nRow);
		}


		public virtual int EnableToolTip(bool p_bToolTip)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableToolTip", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.EnableToolTip(p_bToolTip);
		}


		public virtual int EnableScrollBar(bool p_bSroll)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableScrollBar", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.EnableScrollBar(p_bSroll);
		}


		public virtual int SetCellBkColor(int p_nRow, int p_nCol, int p_nColor)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCellBkColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetCellBkColor(p_nRow, p_nCol, p_nColor);
		}


		public virtual bool IsCheckBoxEnabled(int p_nRow, int p_nCol)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsCheckBoxEnabled", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.IsCheckBoxEnabled(p_nRow, p_nCol);
		}


		public virtual int GetParentRowIndex(int p_nParentID)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetParentRowIndex", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetParentRowIndex(p_nParentID);
		}


		public virtual int SetCellTextColor(int p_nRow, int p_nCol, int p_nColor)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCellTextColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetCellTextColor(p_nRow, p_nCol, p_nColor);
		}


		public virtual int SetSelectionMode(short p_nSelectionMode)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetSelectionMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetSelectionMode(p_nSelectionMode);
		}


		public virtual int EnableSelection(bool p_bSelection)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableSelection", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.EnableSelection(p_bSelection);
		}


		public virtual int SetRowHeaderColor(int p_nColor)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetRowHeaderColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetRowHeaderColor(p_nColor);
		}


		public virtual int SetGridLineColor(int p_nColor)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetGridLineColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetGridLineColor(p_nColor);
		}


		public virtual int SetTextColor(int p_nColor)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetTextColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetTextColor(p_nColor);
		}


		public virtual int SetGridBkColor(int p_nColor)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetGridBkColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetGridBkColor(p_nColor);
		}


		public virtual int SetRowHeight(int p_nRow, short p_nHeight)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetRowHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetRowHeight(p_nRow, p_nHeight);
		}

		public virtual int GetColumnCount()
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetColumnCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetColumnCount();
		}


		public virtual int SyncParentToChildSel(bool p_nSyncState)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SyncParentToChildSel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SyncParentToChildSel(p_nSyncState);
		}


		public virtual int SetTreeExpandState(bool p_bState)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetTreeExpandState", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetTreeExpandState(p_bState);
		}


		public virtual int SetToolTipText(int p_nRowID, int p_nColID, string p_sToolTipText)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetToolTipText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetToolTipText(p_nRowID, p_nColID, p_sToolTipText);
		}


		public virtual int GetChildCount(int p_nParentID)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetChildCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetChildCount(p_nParentID);
		}


		public virtual int SetHeaderHeight(int p_nHeight)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetHeaderHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetHeaderHeight(p_nHeight);
		}


		public virtual int SetTreeLineStyle(short p_nStyle)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetTreeLineStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetTreeLineStyle(p_nStyle);
		}


		/// <summary>
		/// Unlike the other setters, this takes its flag as a short rather than a bool and returns
		/// a short rather than an int, matching the control's own interface.
		/// </summary>
		public virtual short EnableCheckBox(int p_nRow, int p_nCol, short p_nEnable)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableCheckBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.EnableCheckBox(p_nRow, p_nCol, p_nEnable);
		}

		/// <summary>
		/// Returns nothing, so the only failure this wrapper can report is the detached-state
		/// exception.
		/// </summary>
		public virtual void ClearGridContents()
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClearGridContents", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);

			}
			this.ocx.ClearGridContents();
		}



		/// <summary>
		/// The row is a short here, so only rows up to 32767 can be passed, while the other
		/// row-taking methods accept an int.
		/// </summary>
		public virtual int ShowRow(short p_nRow, bool p_bShow)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowRow", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ShowRow(p_nRow, p_bShow);
		}


		/// <summary>
		/// Takes four shorts, while SetDlgPos takes the same four edges as ints; values outside the
		/// short range must go through SetDlgPos.
		/// </summary>
		public virtual int PositionWindow(short p_nTop, short p_nLeft, short p_nRight, short p_nBottom)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PositionWindow", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.PositionWindow(p_nTop, p_nLeft, p_nRight, p_nBottom);
		}


		public virtual short SetGridLine(short p_nLineStlye)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetGridLine", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetGridLine(p_nLineStlye);
		}


		public virtual int ShowHideColumn(int p_nColID, bool p_bShow)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowHideColumn", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ShowHideColumn(p_nColID, p_bShow);
		}


		/// <summary>
		/// The string is returned exactly as the control produces it.
		/// </summary>
		public virtual string GetCellText(int p_nRow, int p_nCol)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCellText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetCellText(p_nRow, p_nCol);
		}


		public virtual int ShowRowHeader()
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowRowHeader", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.ShowRowHeader();
		}


		public virtual int HideRowHeader()
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HideRowHeader", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.HideRowHeader();
		}


		public virtual int GetRowCount()
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetRowCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetRowCount();
		}



		public virtual int SetColWidth(int p_nCol, int p_nWidth)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetColWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetColWidth(p_nCol, p_nWidth);
		}


		public virtual int InsertColumn(string p_sColHeader)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InsertColumn", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.InsertColumn(p_sColHeader);
		}


		public virtual int SetDlgPos(int p_nTop, int p_nLeft, int p_nRight, int p_nBottom)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDlgPos", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetDlgPos(p_nTop, p_nLeft, p_nRight, p_nBottom);
		}


		public virtual int SetColumnHeader(short p_nBoldFont, int p_nCol, string p_sColHeader)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetColumnHeader", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetColumnHeader(p_nBoldFont, p_nCol, p_sColHeader);
		}


		public virtual int SetCellFont(int p_nRow, int p_nCol, short p_nFontHeight, short p_nFontWidth, string p_sFontName)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCellFont", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetCellFont(p_nRow, p_nCol, p_nFontHeight, p_nFontWidth, p_sFontName);
		}


		public virtual bool GetCellCheck(int p_nRow, int p_nCol)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCellCheck", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetCellCheck(p_nRow, p_nCol);
		}


		/// <summary>
		/// The state is passed as an int, while GetCellCheck reads the check back as a bool, so
		/// callers convert between the two forms themselves.
		/// </summary>
		public virtual int SetCellCheck(int p_nRow, int p_nCol, int p_bState)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCellCheck", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetCellCheck(p_nRow, p_nCol, p_bState);
		}


		public virtual int SetCellText(int p_nRow, int p_nCol, string p_sText)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCellText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetCellText(p_nRow, p_nCol, p_sText);
		}


		public virtual int CreateTreeGrid()
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateTreeGrid", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.CreateTreeGrid();
		}

		public virtual int SetParentCount(int p_nParentNodeCount)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetParentCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetParentCount(p_nParentNodeCount);
		}


		public virtual int SetChildCount(int p_nParentID, int p_nChildNodeCount)
		{
			if ((this.ocx == null))
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetChildCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.SetChildCount(p_nParentID, p_nChildNodeCount);
		}

		
		#endregion

		/// <summary>
		/// Relies on ocx being set; if it is null, constructing the cookie throws and the empty
		/// catch hides the failure, so no events reach the public handlers.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				// The multicaster must exist before the cookie, because the cookie constructor
				// takes it as the sink object.
				this.eventMulticaster = new AxMultiColTreeCtrlEventMulticaster(this);
				// ConnectionPointCookie looks up the connection point for the
				// _DMultiColTreeCtrlEvents interface on the control and advises the multicaster on
				// it. It throws when the source or sink does not fit, leaving cookie null.
				this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(MultiColTreeCtrlLib._DMultiColTreeCtrlEvents));
			}
			catch (System.Exception)
			{
			}
		}


		/// <summary>
		/// Disconnects the event connection; any exception, including the one raised when cookie
		/// was never set, is swallowed so teardown continues.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				this.cookie.Disconnect();
			}
			catch (System.Exception)
			{
			}   
		}


		/// <summary>
		/// Casts whatever GetOcx returns to the control's dispatch interface. If GetOcx returns
		/// null, ocx stays null; if the cast fails, the exception is swallowed and ocx also stays
		/// null, so later wrapper calls throw InvalidActiveXStateException instead.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				this.ocx = ((MultiColTreeCtrlLib._DMultiColTreeCtrl)(this.GetOcx()));
			}
			catch (System.Exception)
			{
			}
		}


		/// <summary>
		/// With no subscribers the event is simply dropped. An exception thrown by a handler
		/// propagates back through the multicaster into the COM callback.
		/// </summary>
		internal void RaiseOnOnCellClick(object sender, _DMultiColTreeCtrlEvents_OnCellClickEvent e)
		{
			if ((this.OnCellClick != null))
			{
				this.OnCellClick(sender, e);
			}
		}

		/// <summary>
		/// Works the same way as RaiseOnOnCellClick, for the check-box event and its five-value
		/// argument.
		/// </summary>
		internal void RaiseOnOnCheckBoxClick(object sender, _DMultiColTreeCtrlEvents_OnCheckBoxClickEvent e)
		{
			if ((this.OnCheckBoxClick != null))
			{
				this.OnCheckBoxClick(sender, e);
			}
		}

		

		
	}
    



	#region "Delegates for Events"

	#region "Delegates for OCX Events"
	/// <summary>
	/// Holds the three values from the control's cell-click callback in public mutable fields. Here
	/// p_bParent is a bool, whereas the check-box argument carries a short under the same name.
	/// </summary>
	public class _DMultiColTreeCtrlEvents_OnCellClickEvent
	{
		
		public int p_nRow;
		
		public int p_nCol;
		
		public bool p_bParent;
		
		/// <summary>
		/// Copies each callback value into the field of the same name, with no conversion.
		/// </summary>
		public _DMultiColTreeCtrlEvents_OnCellClickEvent(int p_nRow, int p_nCol, bool p_bParent)
		{
			this.p_nRow = p_nRow;
			this.p_nCol = p_nCol;
			this.p_bParent = p_bParent;
		}
	}

	public delegate void _DMultiColTreeCtrlEvents_OnCellClickEventHandler(object sender, _DMultiColTreeCtrlEvents_OnCellClickEvent e);

	/// <summary>
	/// Holds the five values from the control's check-box callback. p_bParent keeps the short the
	/// control sends, so handlers compare it as a number, not as a bool.
	/// </summary>
	public class _DMultiColTreeCtrlEvents_OnCheckBoxClickEvent
	{
		
		public int p_nRow;
		
		public int p_nCol;
		
		public int p_nParentID;
		
		public int p_nChildID;
		
		public short p_bParent;
		
		/// <summary>
		/// Stores each argument unchanged in the field of the same name.
		/// </summary>
		public _DMultiColTreeCtrlEvents_OnCheckBoxClickEvent(int p_nRow, int p_nCol, int p_nParentID, int p_nChildID, short p_bParent)
		{
			this.p_nRow = p_nRow;
			this.p_nCol = p_nCol;
			this.p_nParentID = p_nParentID;
			this.p_nChildID = p_nChildID;
			this.p_bParent = p_bParent;
		}
	}

	public delegate void _DMultiColTreeCtrlEvents_OnCheckBoxClickEventHandler(object sender, _DMultiColTreeCtrlEvents_OnCheckBoxClickEvent e);
	#endregion

	#region "EventMulticaster Class for Events"

	/// <summary>
	/// Helper class to raise events.
	/// </summary>
	public class AxMultiColTreeCtrlEventMulticaster : MultiColTreeCtrlLib._DMultiColTreeCtrlEvents
	{
		/// <summary>
		/// The host control whose raise methods every incoming callback forwards to; it is also
		/// passed as the sender of each event.
		/// </summary>
		private AxMultiColTreeCtrl parent;

		public AxMultiColTreeCtrlEventMulticaster(AxMultiColTreeCtrl parent)
		{
			this.parent = parent;
		}
		
		
		/// <summary>
		/// Called by the COM control through the connection made in CreateSink. Each call builds a
		/// new argument object, so one handler's changes to its fields do not carry over to the
		/// next event.
		/// </summary>
		public virtual void OnCellClick(int p_nRow, int p_nCol, bool p_bParent)
		{ 
			_DMultiColTreeCtrlEvents_OnCellClickEvent e = new _DMultiColTreeCtrlEvents_OnCellClickEvent(p_nRow, p_nCol, p_bParent);
			this.parent.RaiseOnOnCellClick(this.parent, e);
		}	
		
		/// <summary>
		/// Forwards all five check-box values in the order the control supplies them, with the
		/// parent control as sender.
		/// </summary>
		public virtual void OnCheckBoxClick(int p_nRow, int p_nCol, int p_nParentID, int p_nChildID, short p_bParent)
		{ 
			_DMultiColTreeCtrlEvents_OnCheckBoxClickEvent e = new _DMultiColTreeCtrlEvents_OnCheckBoxClickEvent(p_nRow, p_nCol, p_nParentID, p_nChildID, p_bParent);
			this.parent.RaiseOnOnCheckBoxClick(this.parent, e);
		}	
	}

	#endregion
	#endregion
}
