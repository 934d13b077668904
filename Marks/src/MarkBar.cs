/*
 * Mark is a user control for one marker that sits on a MarkBar. It paints from a cached bitmap and
 * passes mouse events to its own subscribers, shifting the coordinates by m_rect so they are in
 * the parent's space. Selecting a mark moves it to the front of the parent's Marks list and of the
 * z-order, and it coordinates cursor selection through the parent. Initialize must run first,
 * because it sets MarkParent, which selection, hover and mouse-down all dereference.
 * MarkEventHandlerArgs carries a mark's position, id, type, color and value to event handlers.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Marks
{
	public class MarkEventHandlerArgs : System.EventArgs
	{
		private int nX;
		private int nY;
		private int nID;
		private string sMarkList;
		/// <summary>
		/// Starts as the default (empty) Color until MarkColor is assigned, since neither
		/// constructor sets it.
		/// </summary>
		private Color m_nColor = new Color();
		private double m_dValue =0;
		private MarkTypes m_eMarkType = new MarkTypes();
	
		public MarkEventHandlerArgs()
		{
			// default constructor
		}
		public MarkEventHandlerArgs(int x,int y,int id,string pStr,MarkTypes p_eMarkType)
		{
			nX = x;
			nY = y;
			nID = id;
			sMarkList = pStr;
			m_eMarkType = p_eMarkType;
		}
		public int ID
		{
			set
			{nID = value;}
			get{return nID;}
		}
		public int	X 
		{
			get{return nX;}
			set{nX=value;}
		}
		public int	Y 
		{
			get{return nY;}
			set{nY=value;}
		}
		public string ListMarkString
		{
			get{return sMarkList;}
		}

		public Color MarkColor
		{
			get{return m_nColor;}
			set{m_nColor=value;}
		}
		/// <summary>
		/// The value is stored as a double and rounded on read with Math.Round's to-even rule, so a
		/// stored 2.5 reads as 2 and 3.5 reads as 4.
		/// </summary>
		public UInt64 MarkValue
		{
			get{return (UInt64)Math.Round(m_dValue);}
			set{m_dValue=value;}
		}
		public MarkTypes MarkType
		{
			get{return m_eMarkType;}
			set{m_eMarkType = value;}
		}


	}

	/// <summary>
	/// Summary description for Mark.
	/// </summary>
	public partial class Mark : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Top marks are 10 wide and 16 tall (the 10-pixel head plus 6); left marks swap these to
		/// 16 wide and 10 tall.
		/// </summary>
		public const int MARK_HEAD_WIDTH_HEIGHT = 10;
		public const int TOP_MARK_WIDTH = MARK_HEAD_WIDTH_HEIGHT;
		public const int TOP_MARK_HEIGHT = MARK_HEAD_WIDTH_HEIGHT+6;
		public const int LEFT_MARK_WIDTH = TOP_MARK_HEIGHT;
		public const int LEFT_MARK_HEIGHT = TOP_MARK_WIDTH;

		/// <summary>
		/// Its Left and Top are added to local mouse coordinates before events are forwarded, so it
		/// must follow the mark's position; SetXPos and SetYPos update it together with nXPos and
		/// nYPos.
		/// </summary>
		public System.Drawing.Rectangle m_rect;
		/// <summary>
		/// Set only when the pointer leaves the head square during a move; mouse down and mouse up
		/// clear it.
		/// </summary>
		private bool m_bCanMoveMark = false;
		public int m_nOffset = 0;
		public Color m_ColorPointer = new Color();
		public int m_nMarkID = 0;

		private double m_dValue = 0;
		private MarkBar m_objParent = null;
		private System.Windows.Forms.ToolTip m_objToolTip;
		private int nCursorID = new int();
		private Direction m_mdirection;
		private MarkTypes m_eMarkType;
		private System.Windows.Forms.ImageList m_objImageList;
		private int nXPos;
		private int nYPos;
		/// <summary>
		/// Painted as-is on every Paint; when it is null, Mark_Paint first calls DrawMark(true).
		/// </summary>
		private Bitmap m_objBitmap;
		private bool m_bSelectedCursor;

	
		#region Events

		public event System.Windows.Forms.MouseEventHandler OnMouseMove;
		public event System.Windows.Forms.MouseEventHandler OnMouseDown;
		public event System.Windows.Forms.MouseEventHandler OnMouseUp;
		public event System.EventHandler OnMouseDoubleClick;

		#endregion
		private System.ComponentModel.IContainer components = null;
		private int m_nPosition;
		private System.Drawing.Point m_ptClick;
		private int m_nMarkWidth;
		private int m_nMarkHeight;
		/// <summary>
		/// Set to white by SelectMark and to light gray by UnSelectMark before each redraw.
		/// </summary>
		private Color m_ColorMark;
		private string m_Str;
		private bool m_bShowHairline;

	
		private string m_sMarkName;
		public int MarkID
		{
			get{return m_nMarkID;}
		}

		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container ();
			this.m_objToolTip = new System.Windows.Forms.ToolTip (this.components);
			this.m_objToolTip.ShowAlways = true;

			this.Name = "Mark";
			this.Size = new System.Drawing.Size (16, 16);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler (this.Mark_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler (this.Mark_Paint);
			this.MouseHover += new System.EventHandler (this.Mark_MouseHover);
			this.DoubleClick += new System.EventHandler (this.Mark_DoubleClick);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler (this.Mark_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler (this.Mark_MouseDown);

		}

		public int XPos
		{
			get{return nXPos;}
			set{nXPos = value;}
		}
		public int YPos
		{
			get{return nYPos;}
			// Also overwrites m_nOffset, so the offset always tracks the last Y written through
			// this property.
			set{nYPos = value; m_nOffset = value;}
		}

		public int MarkWidth
		{
			get{return m_nMarkWidth;}
		}

		public int MarkHeight
		{
			get{return m_nMarkHeight;}
		}

		public bool MarkVisible
		{
			set {Visible=value;}
			get {return Visible;}
		}
		public Direction MarkDirection
		{
			set{m_mdirection = value;}
			get{return m_mdirection;}
		}
		public MarkTypes MarkType
		{
			set{m_eMarkType = value;}
			get{return m_eMarkType;}
		}
		public string MarkName
		{
			get{return m_sMarkName;}
			set{m_sMarkName = value;}
		}
		public int MarkCursorID
		{
			set{nCursorID=value;}
			get{return nCursorID;}
		}

		/// <summary>
		/// Index 0 in both the parent's Marks list and its child z-order makes this mark frontmost;
		/// Select and Focus then give it keyboard focus.
		/// </summary>
		public void SelectMark()
		{
			MarkParent.Marks.Remove(this);
			MarkParent.Marks.Insert(0,this);

			MarkParent.Controls.SetChildIndex(this,0);
			Select();
			Focus ();
			if(MarkType == MarkTypes.Cursor)
			{
				// Only the exact name "Cursor 1" takes this branch; every other cursor is handled
				// as the second cursor and unselects cursor 1.
				if("Cursor 1" == this.MarkName)
				{
					MarkParent.UnSelectCursor2();
				}
				else
				{
					MarkParent.UnSelectCursor1();
				}

				SelectedCursor = true;
			}
			m_ColorMark = Color.White;
			DrawMark(false);
		}

		/// <summary>
		/// Only the color changes; SelectedCursor is left as it was.
		/// </summary>
		public void UnSelectMark()
		{
			m_ColorMark = Color.LightGray;
			DrawMark(false);
		}
		public void SetXPos(int pX)
		{
			nXPos = pX;
			this.m_rect.X = pX;
		}
		public void SetYPos(int pY)
		{
			nYPos = pY;
			this.m_rect.Y = pY;
		}

		public void SetDeltaXPos(int pDeltaX)
		{
			nXPos = pDeltaX;
			this.m_rect.X = pDeltaX;
		}
		public void SetDeltaYPos(int pDeltaY)
		{
			nYPos = pDeltaY;
			this.m_rect.Y = pDeltaY;
		}
		public void SetText(string pStr)
		{
			m_Str = pStr;
		}
		public void SetColor(Color pColor)
		{
			m_ColorPointer = pColor;
		}

		public Color GetColor()
		{
			return m_ColorPointer;
		}
		public int GetMarkID()
		{
			return m_nMarkID;
		}

		/// <summary>
		/// Setting the value immediately recalculates the mark's position through
		/// CalculatePosition.
		/// </summary>
		public double Value
		{
			get {return m_dValue;}
			set
			{
				m_dValue = value;
				CalculatePosition();
			}
		}
		public MarkBar MarkParent
		{
			get{return m_objParent;}
			set{m_objParent = value;}
		}

		public System.Windows.Forms.ImageList MarkImageList
		{
			get{return m_objImageList;}
			set{m_objImageList = value;}
		}

		public int Position
		{
			get{return m_nPosition;}
			set{m_nPosition = value;}
		}
		/// <summary>
		/// MarkParent is assigned before Value, so the parent is already set when the Value setter
		/// calls CalculatePosition.
		/// </summary>
		public void Initialize(MarkBar p_objMarkBar,string p_sMarkName,MarkTypes  p_nMarkType,
			Color p_nColor,double p_dValue,int p_nID)
		{
			m_sMarkName = p_sMarkName;
			m_nMarkID = p_nID;
			m_ColorPointer = p_nColor;
			MarkVisible = true;
			m_eMarkType = p_nMarkType;
			MarkParent = p_objMarkBar;
			Value = p_dValue;
			// UserPaint with AllPaintingInWmPaint and DoubleBuffer makes all drawing happen in
			// Mark_Paint into an off-screen buffer; ResizeRedraw repaints on every size change.
			SetStyle(System.Windows.Forms.ControlStyles.UserPaint,true);
			SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint,true);
			SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer,true);
			SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw,true);
		}

		private void SendThisToBack()
		{
		}
		#region Mark Events

		private void Mark_MouseHover(object sender, System.EventArgs e)
		{
			string sToolTipText;
			// The point 5,5 inside the mark, in parent coordinates, is the spot the parent is
			// asked to describe.
			sToolTipText = m_objParent.GetToolTipText(this.Location.X+5, this.Location.Y+5);
			 
			// The tooltip is disposed and rebuilt on every hover, so any text from earlier hovers
			// is dropped before the new text is set on the hovered control.
			this.m_objToolTip.Dispose();
			m_objToolTip = null;
			m_objToolTip = new System.Windows.Forms.ToolTip();
			this.m_objToolTip.ShowAlways = true;
			this.m_objToolTip.RemoveAll();
			this.m_objToolTip.SetToolTip(((System.Windows.Forms.Control)(sender)),sToolTipText );
			System.Diagnostics.Trace.WriteLine("MouseHover : " + MarkName );

		}

		private void Mark_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
				// Exceptions are only traced and then swallowed, so a failed draw leaves the
				// control unpainted and does not throw out of the paint handler.
				try
				{
					if(m_objBitmap==null)
					{
						DrawMark(true);
					}

					e.Graphics.DrawImage(m_objBitmap,0,0);

				}
				catch
				{
					System.Diagnostics.Trace.WriteLine("Exception - Mark_Paint");
				}

		}
		private void Mark_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The move flag is cleared before the visibility check, so a hidden mark still resets
			// it.
			m_bCanMoveMark = false;
					
			if(!MarkVisible)
			{
				return;
			}

			if (this.OnMouseUp != null )
			{
				// Example: with m_rect.Left 40 and e.X 3, subscribers receive X 43.
				System.Windows.Forms.MouseEventArgs MouseArgs = new System.Windows.Forms.MouseEventArgs (e.Button, e.Clicks, e.X + m_rect.Left , e.Y + m_rect.Top, e.Delta);
				this.OnMouseUp (sender, MouseArgs);
			}
		}
		private void Mark_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The head is the square 0 to 10 inclusive; a move to X 12 arms moving, while moves
			// that stay inside the head are not forwarded until one leaves it.
			if( e.X < 0 || e.X > MARK_HEAD_WIDTH_HEIGHT || e.Y < 0 || e.Y > MARK_HEAD_WIDTH_HEIGHT)
				m_bCanMoveMark=true;
			if(!m_bCanMoveMark)
			{
				return;
			}
			if( !MarkVisible)
			{
				return;
			}
			if (this.OnMouseMove != null )
			{
			
				System.Windows.Forms.MouseEventArgs MouseArgs = null;
				System.Diagnostics.Trace.WriteLine("Mark::MouseMove : " + e.X + "," + e.Y);

				MouseArgs = new System.Windows.Forms.MouseEventArgs(e.Button,e.Clicks,e.X+m_rect.Left,e.Y+m_rect.Top,e.Delta);
				this.OnMouseMove (sender, MouseArgs);
			}
		}

		private void Mark_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
			m_bCanMoveMark = false;

			if(!MarkVisible)
			{
				return;
			}

			if (this.OnMouseDown != null )
			{
				// The linked bar is synchronized only when exactly one of OverViewBar and
				// MasterBar is set; with both or neither set, only the local event fires. This
				// runs only when OnMouseDown has subscribers.
				if( MarkParent.OverViewBar != null && MarkParent.MasterBar == null)
				{
					MarkParent.OverViewBar.SelectMark(this.MarkID);
					MarkParent.OverViewBar.Invalidate();
				}
				if( MarkParent.MasterBar != null && MarkParent.OverViewBar == null)
				{
					MarkParent.MasterBar.SelectMark(this.MarkID);
					MarkParent.MasterBar.Invalidate();
				}

				System.Windows.Forms.MouseEventArgs MouseArgs = new System.Windows.Forms.MouseEventArgs (e.Button, e.Clicks, e.X + m_rect.Left ,e.Y + m_rect.Top, e.Delta);
				this.OnMouseDown (sender, MouseArgs);
			}
		}

		public bool ShowHairline
		{
			set{m_bShowHairline = value;}
			get{return m_bShowHairline;}
		}

		private void Mark_DoubleClick(object sender, System.EventArgs e)
		{
			if(!this.MarkVisible)
			{
				return;
			}
			if(this.OnMouseDoubleClick != null)
			{
				// The original sender and arguments are passed on unchanged, with no coordinate
				// translation.
				this.OnMouseDoubleClick (sender, e);
			}
		}
		#endregion

		/// <summary>
		/// Reads and writes the same field as SetColor and GetColor.
		/// </summary>
		public Color MarkColor
		{
			get{return m_ColorPointer;}
			set{m_ColorPointer = value;}
		}

		/// <summary>
		/// SelectMark sets this to true for cursor marks; nothing in Mark sets it back to false.
		/// </summary>
		public bool SelectedCursor
		{
			get{return m_bSelectedCursor;}
			set{m_bSelectedCursor = value;}
		}

	}
}
