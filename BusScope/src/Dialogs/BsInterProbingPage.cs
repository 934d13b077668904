/*
 * Draws a tab page showing how the selected instrument's logic analyzer modules are cabled to an
 * external oscilloscope. The constructor builds the image lists and adds a picture box and an
 * information label. The owner sets SelectedInstrument, SelectedSetup and the scope properties,
 * then calls Initialize before the first paint, because the paint handler reads the probing setup
 * and module count that Initialize caches. Each paint picks one of four layouts: a read-only
 * notice, modules without a scope, a scope without modules, or the full diagram with group boxes,
 * module images and slot labels, the scope image, up to four routed connection lines and a colour
 * legend. All coordinates are fractions of the page's current Width and Height, so module
 * positions used for images and for line start points must stay in step.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

using CommLib.Utils;
using TLa = Zalrotor.LogicAnalyzer;
using TpiNet = Zalrotor.LogicAnalyzer.TpiNet;

using BusScope.Forms;
using BusScope.Model;

namespace BusScope.Dialogs
{    
    // <summary>
    // Summary description for BsInterProbingPage.
    // This class basically draws the pictorial representation of :
    //      1. LA Module and their slot numbers.
    //      2. Scopes (if exists) and slot numbers.
    //      3. The lines representing the actual physical connection.
    // </summary>
    public class BsInterProbingPage : TabPage
    {
        /// <summary>
        /// Number of module image positions across the mainframe box; DrawLAModules and
        /// DrawConnectionLine each hard-code the same five x fractions (0.043, 0.23, 0.416, 0.603,
        /// 0.789 of the width).
        /// </summary>
        private const int NUMBEROFMODULES = 5;
        private PictureBox m_cInterProbingPictBx = null;
        private BsInstrument m_objSelectedInstrument = null;
        private BsSetup m_objSelectedSetup = null;
        /// <summary>
        /// Cached from SelectedSetup by Initialize; GetConnections reads the four LA-to-scope
        /// channel pairings from it.
        /// </summary>
        private BsInterprobingSetup m_objInterProbingSetup = null;
        private ImageList m_cInterProbingImgLst;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Filled by GetSlotNumbers with one label per drawn module image, indexed by image
        /// position rather than by physical module index.
        /// </summary>
        private string[] m_aSlotString = new string[NUMBEROFMODULES];
        /// <summary>
        /// Merged module count cached by Initialize; it bounds every loop over PhysicalLAModules,
        /// including the loops that skip modules whose NumberAnalogOutputs is not 4.
        /// </summary>
        private ushort m_nModuleCount = 0;
        /// <summary>
        /// Starts true, so the full diagram is drawn unless the owner clears it; when false the
        /// paint handler draws only the mainframe box and modules.
        /// </summary>
        private bool m_bScopePresent = true;
        /// <summary>
        /// Text drawn where the scope image would go, both when the module count is zero and when
        /// the current scope module's name cannot be read.
        /// </summary>
        private string m_sScopeErrorMessage = "";
        private BsCustomizedLabel m_cInfoLbl;
        private System.Windows.Forms.ImageList m_cTLAImgLst;
        private System.Windows.Forms.ImageList m_cTDSImgLst;

        // Constructor
        public BsInterProbingPage()
        {
            // InitializeComponent must run first because CreatePictureBox hands
            // m_cInterProbingImgLst to the information label.
            InitializeComponent();
            CreatePictureBox();
        }

        public string ScopeErrorMessage
        {
            get
            {
                return (m_sScopeErrorMessage);
            }
            set
            {
                m_sScopeErrorMessage = value;
            }
        }

        /// <summary>
        /// Write-only; Initialize reads MergedModuleCount from it, and the paint methods read
        /// ReadOnly, MainframeNumber, SlotNumber and DataSource.
        /// </summary>
        public BsInstrument SelectedInstrument
        {
            set
            {
                m_objSelectedInstrument = value;
            }
        }

        public bool ScopePresent
        {
            get
            {
                return (m_bScopePresent);
            }
            set
            {
                m_bScopePresent = value;
            }
        }

        public BsSetup SelectedSetup
        {
            set
            {
                m_objSelectedSetup = value;
            }
        }

        /// <summary>
        /// Called to initialize the controls and other things
        /// </summary>
        public void Initialize()
        {
            // Call only after SelectedSetup and SelectedInstrument are assigned; the paint handler
            // reads m_objSelectedInstrument.ReadOnly before anything else, so a paint with no
            // instrument set throws.
            m_objInterProbingSetup = m_objSelectedSetup.ProbingSetup;
            m_nModuleCount = m_objSelectedInstrument.MergedModuleCount;
        }

        /// <summary>
        /// Called to repaint the PictureBox.
        /// </summary>
        public void InvalidatePictureBox()
        {
            // Invalidate marks the whole picture box dirty and Update then processes that paint at
            // once, so the diagram is redrawn before this method returns.
            m_cInterProbingPictBx.Invalidate();
            m_cInterProbingPictBx.Update();
        }
        ///<summary>
        ///Intializes the component
        ///</summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BsInterProbingPage));
			this.m_cInterProbingImgLst = new System.Windows.Forms.ImageList(this.components);
			this.m_cTLAImgLst = new System.Windows.Forms.ImageList(this.components);
			this.m_cTDSImgLst = new System.Windows.Forms.ImageList(this.components);
			// 
			// m_cInterProbingImgLst
			// 
			this.m_cInterProbingImgLst.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.m_cInterProbingImgLst.ImageSize = new System.Drawing.Size(48, 33);
			this.m_cInterProbingImgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_cInterProbingImgLst.ImageStream")));
			this.m_cInterProbingImgLst.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(215)), ((System.Byte)(206)));
			// 
			// m_cTLAImgLst
			// 
			this.m_cTLAImgLst.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.m_cTLAImgLst.ImageSize = new System.Drawing.Size(40, 126);
			this.m_cTLAImgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_cTLAImgLst.ImageStream")));
			this.m_cTLAImgLst.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(214)), ((System.Byte)(206)));
			// 
			// m_cTDSImgLst
			// 
			this.m_cTDSImgLst.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.m_cTDSImgLst.ImageSize = new System.Drawing.Size(191, 39);
			this.m_cTDSImgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_cTDSImgLst.ImageStream")));
			this.m_cTDSImgLst.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(215)), ((System.Byte)(206)));
			// 
			// BsInterProbingPage
			// 
			this.Size = new System.Drawing.Size(456, 315);
			this.Text = "Inter-Probing";

		}
		#region Create PictureBox

		///<summary>
		///Creates the PictuerBox i.e. the display area for the BsInterProbingPage
		///</summary>
		private void CreatePictureBox()
		{
			// Instantiate the PictureBox.
			m_cInterProbingPictBx = new PictureBox();
			m_cInfoLbl = new BsCustomizedLabel();
			this.m_cInterProbingPictBx.Location = new Point(0, 0);
			this.m_cInterProbingPictBx.Name = "m_cTLAPictBx";
			// The picture box covers the upper area; the information label starts at y 260, just
			// below its 255-pixel height.
			this.m_cInterProbingPictBx.Size = new Size(454, 255);
			this.m_cInterProbingPictBx.TabIndex = 0;
			this.m_cInterProbingPictBx.TabStop = false;
			this.m_cInterProbingPictBx.BackColor = SystemColors.Control;
            // The diagram is drawn from scratch in this handler each time the picture box
            // repaints.
            this.m_cInterProbingPictBx.Paint += new PaintEventHandler(this.InterProbingPictBx_Paint);					 

			this.m_cInfoLbl.Location = new System.Drawing.Point(10, 260);
			this.m_cInfoLbl.Name = "m_cInfoLbl";
			this.m_cInfoLbl.Size = new System.Drawing.Size(435, 45);
			// The label shows the first icon of m_cInterProbingImgLst at its left; because image
			// and text are both aligned MiddleLeft, the leading spaces in the texts set during
			// painting push the words clear of that icon.
			m_cInfoLbl.ImageList = m_cInterProbingImgLst;
			m_cInfoLbl.ImageIndex = 0;
			m_cInfoLbl.ImageAlign  = ContentAlignment.MiddleLeft;
			m_cInfoLbl.TextAlign  = ContentAlignment.MiddleLeft;
			this.m_cInfoLbl.TabIndex = 2;

			this.Controls.Add(m_cInterProbingPictBx);
			this.Controls.Add(m_cInfoLbl);
		}

		#endregion Create PictureBox

		#region Picture Box Paint Event

		///<summary>
		///This method draws the pictorial representation of LA module, and a scope if it exists
		///and also connects the selected LA channel with
		///a scope channel if selected.
		///</summary>
		private void InterProbingPictBx_Paint(object sender, PaintEventArgs e)
		{int nPictureBoxWidth = this.Width;
			// These sizes come from the page itself, not the picture box, so every fractional
			// coordinate below scales with the tab page.
			int nPictureBoxHeight = this.Height;
			Graphics objGrPBx = e.Graphics;

			Pen objMarkerPen = new Pen(Color.Black, 1);	
			Pen objPen = new Pen(Color.Red,1);
			   

			Font objFont = HelperFunctions.DefaultBoldFont;
			SolidBrush objBrush = new SolidBrush(Color.Red);

			if(m_objSelectedInstrument.ReadOnly)
			{
				// A read-only setup gets only this notice, and the label is hidden and removed
				// from Controls; the other branches show it and add it back on a later paint.
				e.Graphics.DrawString("Read Only Setup Selected.", objFont, objBrush, (int)(nPictureBoxWidth*0.21), (int)(nPictureBoxHeight*0.47), null);
				this.m_cInfoLbl.Hide();
				this.Controls.Remove(m_cInfoLbl);
				return ;
			}
				// If scope is absent.
			else if(!this.m_bScopePresent)
			{
				// Without a scope, only the mainframe box and module images are drawn: no external
				// box, scope image, connection lines or legend.
				DrawMainFrameGroupBox(e.Graphics);
				DrawLAModules(e.Graphics,m_nModuleCount);
				// Information Label
				m_cInfoLbl.Show();
				m_cInfoLbl.Font = HelperFunctions.DefaultBoldFont;
				m_cInfoLbl.Text = "                       No external oscilloscope connected.";
				m_cInfoLbl.ForeColor = Color.Red;
				this.Controls.Add(m_cInfoLbl);
			}
				// If the number of modules is zero.
			else if(m_nModuleCount == 0)
			{
				// With a scope but no modules, the scope error message is written in the mainframe
				// area and the scope is still drawn below it.
				DrawMainFrameGroupBox(e.Graphics);
				e.Graphics.DrawString(this.m_sScopeErrorMessage, objFont, objBrush, (int)(nPictureBoxWidth*0.17), (int)(nPictureBoxHeight*0.25), null);
				DrawExternalGroupBox(e.Graphics);
				DrawExternalScopeModule(e.Graphics);
				// Information Label
				this.m_cInfoLbl.Hide() ;
				this.Controls.Remove(this.m_cInfoLbl);
			}
			else
			{
				// Full diagram. The boxes are drawn first, so the images and the connection lines
				// that end on the external box's top edge paint over the box lines.
				DrawMainFrameGroupBox(e.Graphics);
                DrawExternalGroupBox(e.Graphics);
				DrawLAModules(e.Graphics,m_nModuleCount);
				DrawExternalScopeModule(e.Graphics);
                GetConnections(e.Graphics);
                DrawLegendBars(objGrPBx);        

				// Information Label
				m_cInfoLbl.Show();
				m_cInfoLbl.Font = HelperFunctions.DefaultRegularFont;
				m_cInfoLbl.Text = "                   Analog cables must be hooked as shown above. \r\n                   This is the optimum analog routing for the selected channels.";       
				this.Controls.Add(m_cInfoLbl);
			}
		}
		#endregion Picture Box Paint Event


		#region GetConnections

		///<summary>
		///This method set the information of how LA channel and scope channel is connected.
		///</summary>
		private void GetConnections(Graphics p_objGraphics)
        {
            // Draws the four pairings in a fixed order; a pairing whose module, channel or scope
            // channel is -1 is skipped inside DrawConnectionLine. An exception stops the remaining
            // pairings and is only written to the trace output.
            try
            {              
                int nLAModuleNumber = 0;
                int nLAChannelNumber = 0;
                int nScopeChannelNumber = 0;

                nLAModuleNumber = m_objInterProbingSetup.FirstLAModule;
                nLAChannelNumber = m_objInterProbingSetup.FirstLAChannel;
                nScopeChannelNumber = m_objInterProbingSetup.FirstScopeChannel;                              
                DrawConnectionLine(p_objGraphics,nLAModuleNumber,nLAChannelNumber,nScopeChannelNumber);

                nLAModuleNumber = m_objInterProbingSetup.SecondLAModule;
                nLAChannelNumber = m_objInterProbingSetup.SecondLAChannel;            
                nScopeChannelNumber = m_objInterProbingSetup.SecondScopeChannel;              
                DrawConnectionLine(p_objGraphics,nLAModuleNumber,nLAChannelNumber,nScopeChannelNumber);

                nLAModuleNumber = m_objInterProbingSetup.ThirdLAModule;
                nLAChannelNumber = m_objInterProbingSetup.ThirdLAChannel;              
                nScopeChannelNumber = m_objInterProbingSetup.ThirdScopeChannel;              
                DrawConnectionLine(p_objGraphics,nLAModuleNumber,nLAChannelNumber,nScopeChannelNumber);

                nLAModuleNumber = m_objInterProbingSetup.FourthLAModule;
                nLAChannelNumber = m_objInterProbingSetup.FourthLAChannel;               
                nScopeChannelNumber = m_objInterProbingSetup.FourthScopeChannel;               
                DrawConnectionLine(p_objGraphics, nLAModuleNumber, nLAChannelNumber, nScopeChannelNumber);
            }
            catch
            {
                Trace.WriteLine("Exept");
            }
        }
		#endregion GetConnections

        #region Draw Legend Bars
        /// <summary>
        /// Draws a key at the lower right: a blue Clock bar always, plus a red Qualifier bar while
        /// the qualifier check box is ticked; these colours match the pens DrawConnectionLine uses
        /// for scope channels 3 and 2.
        /// </summary>
        private void DrawLegendBars(Graphics p_objGraphics)
        {
            int PictureBoxWidth = this.Width;
            int PictureBoxHeight = this.Height;

            Pen objPen = new Pen(Color.Blue, 4);
            Font objFont = HelperFunctions.DefaultRegularFont;

            SolidBrush objBrush = new SolidBrush(Color.Black);

            try
            {
                String sStr = "Clock";

                p_objGraphics.DrawString(sStr, objFont, objBrush, (int)(PictureBoxWidth * 0.78), (int)(PictureBoxHeight * 0.68), null);
                p_objGraphics.DrawLine(objPen, (int)(PictureBoxWidth * 0.89), (int)(PictureBoxHeight * 0.70), (int)(PictureBoxWidth * 0.93), (int)(PictureBoxHeight * 0.70));

                // Reaches the owning BsSetupDlg two parent levels up; if the page is hosted
                // elsewhere the cast throws and the empty catch leaves only the Clock entry drawn.
                if (((BsSetupDlg)this.Parent.Parent).m_cClockSetupTbPg.m_cSelectQualChkBx.Checked)
                {
                    String sStr1 = "Qualifier";
                    Pen objRedPen = new Pen(Color.Red, 4);
                    p_objGraphics.DrawString(sStr1, objFont, objBrush, (int)(PictureBoxWidth * 0.78), (int)(PictureBoxHeight * 0.72), null);
                    p_objGraphics.DrawLine(objRedPen, (int)(PictureBoxWidth * 0.89), (int)(PictureBoxHeight * 0.74), (int)(PictureBoxWidth * 0.93), (int)(PictureBoxHeight * 0.74));
                }


            }
            catch
            {
            }

        }
        #endregion

        #region DrawConnectionLine
        ///<summary>
		///This method draws the line connection between the selected LA and 
		///scope channel.
		///</summary>
		private void DrawConnectionLine(Graphics p_objGraphics, int p_nLAModuleNumber, int p_nLAChannelNumber, int p_nScopeChannelNumber)
		{
            Pen objPen = null;
            // Colour marks the scope channel: channel 3 is blue, channel 2 is red only while the
            // qualifier check box is ticked, and any other channel is black.
            if (p_nScopeChannelNumber == 3)
            {
                objPen = new Pen(Color.Blue, 2);
            }
            else if (p_nScopeChannelNumber == 2 && ((BsSetupDlg)this.Parent.Parent).m_cClockSetupTbPg.m_cSelectQualChkBx.Checked)
            {
                objPen = new Pen(Color.Red, 2);
            }
            else
            {
                objPen = new Pen(Color.Black, 2);
            }
            int nPictureBoxWidth = this.Width;
			int nPictureBoxHeight = this.Height;
			int nSource1XPosition = 0;
			int nSource1YPosition = 0 ;
			int nBend1XPosition = 0;
			int nBend1YPosition = 0 ;
			int nBend2XPosition = 0;
			int nBend2YPosition = 0 ;
			int nBend3XPosition = 0;
			int nBend3YPosition = 0 ;
			int nDestination1XPosition = 0;
			int nDestination1YPosition = 0 ;
            int imageDifference = 0;
            // The selected source LAModue position on which the line starts from.
            for (int i = 0; i < p_nLAModuleNumber; i++)
            {
                if (((TLa.TpiNet.ILAModule)this.m_objSelectedInstrument.DataSource).PhysicalLAModules[i].NumberAnalogOutputs != 4)
                    imageDifference++;
            }
            // Only modules with four analog outputs get an image, so the physical index drops by
            // the number of skipped modules before it; with outputs [2, 4, 4], module 2 maps to
            // image position 1.
            p_nLAModuleNumber -= imageDifference;
			// These -1 checks come after the adjustment; for a module number of -1 the loop above
			// runs zero times, so the value is still -1 here.
			if(p_nLAChannelNumber == -1)
				return;
			if(p_nLAModuleNumber == -1)
				return;
			if(p_nScopeChannelNumber == -1)
				return;
			int nModulePosition = 0;
			int nBufferPosition = 0;
			int nScopePosition = 0;
			// Same x fractions DrawLAModules uses for the images; a position outside 0 to 4 leaves
			// nModulePosition at 0.
			switch(p_nLAModuleNumber)
			{
				case 0	:
					nModulePosition	= (int)(nPictureBoxWidth*0.043);
					nBufferPosition	= (int) (nPictureBoxHeight*0.05);
					break;
				case 1	:
					nModulePosition	= (int)(nPictureBoxWidth*0.23);
					nBufferPosition	= (int) (nPictureBoxHeight*0.05);
					break;
				case 2	:
					nModulePosition	= (int)(nPictureBoxWidth*0.416);
					nBufferPosition	= (int) (nPictureBoxHeight*0.05);
					break;				
				case 3	:
					nModulePosition	= (int)(nPictureBoxWidth*0.603);
					nBufferPosition	= (int) (nPictureBoxHeight*0.05);
					break;				
				case 4	:
					nModulePosition	= (int)(nPictureBoxWidth*0.789);
					nBufferPosition	= (int) (nPictureBoxHeight*0.05);
					break;				
			}
			// Left edge of the scope image, matching the 0.26 width fraction in
			// DrawExternalScopeModule.
			nScopePosition	= (int) (nPictureBoxWidth*0.26);

			// Start point: the right edge of the module image, one 20-pixel row per LA channel
			// below a 45-pixel offset from the image top.
			nSource1XPosition = nModulePosition + m_cTLAImgLst.Images[0].Width;
			nSource1YPosition = nBufferPosition + 45 + 20 * p_nLAChannelNumber;

			// Channel 0 turns 40 pixels out and channel 3 only 10, and the crossing run sits
			// (scope channel + 1) * 10 pixels above the external box, so different pairings bend
			// on separate tracks.
			nBend1XPosition		= nSource1XPosition + (4 - p_nLAChannelNumber) * 10;
			nBend1YPosition		= nSource1YPosition;
			nBend2XPosition		= nBend1XPosition;
            // At the designer size 456 by 315, image 1, LA channel 2 and scope channel 1 give a
            // start at (144, 100) from 104 + 40 and 15 + 45 + 40, then a bend at x 164, a drop to
            // y 198 - 20 = 178, a run to x 118 + 51 + 40 = 209, and an end at (209, 198).
            nBend2YPosition = (int)(nPictureBoxHeight * 0.63) - (p_nScopeChannelNumber + 1) * 10;

			// Scope connectors are 40 pixels apart, the first 51 pixels right of the scope image's
			// left edge.
			nBend3XPosition		= nScopePosition + 51 + p_nScopeChannelNumber*40;
			nBend3YPosition		= nBend2YPosition;

            nDestination1XPosition = nBend3XPosition;
            // Every line ends on the top edge of the external group box, at 0.63 of the height.
            nDestination1YPosition = (int)(nPictureBoxHeight * 0.63);

			// Four segments: out from the module, down, across to the scope connector, then down
			// to the box edge.
			p_objGraphics.DrawLine(objPen, nSource1XPosition , nSource1YPosition , nBend1XPosition , nBend1YPosition);
			p_objGraphics.DrawLine(objPen, nBend1XPosition , nBend1YPosition , nBend2XPosition , nBend2YPosition);
			p_objGraphics.DrawLine(objPen, nBend2XPosition , nBend2YPosition , nBend3XPosition , nBend3YPosition);
			p_objGraphics.DrawLine(objPen, nBend3XPosition , nBend3YPosition , nDestination1XPosition , nDestination1YPosition);
		}
		#endregion DrawConnectionLine

		#region Draw MainFrame GroupBox

		///<summary>
		///This method draws the mainframe group box in the picture box.
		///</summary>
		private void DrawMainFrameGroupBox(Graphics p_objMainGrPBx)
		{
			int PictureBoxWidth = this.Width;
			int PictureBoxHeight = this.Height;
			int nMainframe = 0;
			string sMainframeString ="";
			Pen objPen = new Pen(SystemColors.ControlDark,1);
			Font objFont = HelperFunctions.DefaultRegularFont;
			SolidBrush objBrush = new SolidBrush(Color.Black);
			// MainframeNumber 0 is labelled Mainframe and any other value Expansion.
			nMainframe = this.m_objSelectedInstrument.MainframeNumber;

			if(nMainframe == 0)
			{
				sMainframeString = "Mainframe";
			}
			else
			{
				sMainframeString = "Expansion";
			}

			// Three sides plus a short top stub; the top line resumes at 0.17 of the width,
			// leaving a gap for the title drawn at 0.05.
			p_objMainGrPBx.DrawLine(objPen,(int)(PictureBoxWidth*0.02),(int)(PictureBoxHeight*0.03),(int)(PictureBoxWidth*0.02),(int)(PictureBoxHeight*0.49));
			p_objMainGrPBx.DrawLine(objPen,(int)(PictureBoxWidth*0.02),(int)(PictureBoxHeight*0.49),(int)(PictureBoxWidth*0.97),(int)(PictureBoxHeight*0.49));
			p_objMainGrPBx.DrawLine(objPen,(int)(PictureBoxWidth*0.97),(int)(PictureBoxHeight*0.49),(int)(PictureBoxWidth*0.97),(int)(PictureBoxHeight*0.03));
			p_objMainGrPBx.DrawLine(objPen,(int)(PictureBoxWidth*0.02),(int)(PictureBoxHeight*0.03),(int)(PictureBoxWidth*0.04),(int)(PictureBoxHeight*0.03));

			p_objMainGrPBx.DrawString(sMainframeString,objFont,objBrush,(int)(PictureBoxWidth*0.05),(int)(PictureBoxHeight*0.0063),null);
			p_objMainGrPBx.DrawLine(objPen,(int)(PictureBoxWidth*0.17),(int)(PictureBoxHeight*0.03),(int)(PictureBoxWidth*0.97),(int)(PictureBoxHeight*0.03));
		}
		#endregion Draw MainFrame GroupBox

		#region Draw ExternalGroupBox
		///<summary>
		///This method draws the external group box in the picture box.
		///</summary>
		private void DrawExternalGroupBox(Graphics p_objExtGrPBx)
		{
			int PictureBoxWidth = this.Width;
			int PictureBoxHeight = this.Height;

			Pen objPen = new Pen(SystemColors.ControlDark,1);
			Font objFont = HelperFunctions.DefaultRegularFont;
			SolidBrush objBrush = new SolidBrush(Color.Black);

			// The external box spans 0.63 to 0.79 of the height; its top edge is where connection
			// lines end, and the gap from 0.04 to 0.12 of the width holds the iView title.
			p_objExtGrPBx.DrawLine(objPen,(int)(PictureBoxWidth*0.02),(int)(PictureBoxHeight*0.63),(int)(PictureBoxWidth*0.02),(int)(PictureBoxHeight*0.79));
			p_objExtGrPBx.DrawLine(objPen,(int)(PictureBoxWidth*0.02),(int)(PictureBoxHeight*0.79),(int)(PictureBoxWidth*0.97),(int)(PictureBoxHeight*0.79));
			p_objExtGrPBx.DrawLine(objPen,(int)(PictureBoxWidth*0.97),(int)(PictureBoxHeight*0.79),(int)(PictureBoxWidth*0.97),(int)(PictureBoxHeight*0.63));
			p_objExtGrPBx.DrawLine(objPen,(int)(PictureBoxWidth*0.02),(int)(PictureBoxHeight*0.63),(int)(PictureBoxWidth*0.04),(int)(PictureBoxHeight*0.63));

			p_objExtGrPBx.DrawString("iView", objFont, objBrush, (int)(PictureBoxWidth*0.05), (int)(PictureBoxHeight*0.61), null);
			p_objExtGrPBx.DrawLine(objPen,(int)(PictureBoxWidth*0.12),(int)(PictureBoxHeight*0.63),(int)(PictureBoxWidth*0.97),(int)(PictureBoxHeight*0.63));

		}
		#endregion Draw ExternalGroupBox

		#region DrawExternalScopeModule
		///<summary>
		///This method draws the external scope in the left side of the display area.
		///If no scope exists then it display the error message in its place
		///</summary>
		///
		private void DrawExternalScopeModule(Graphics p_objExtScope)
		{
			int PictureBoxWidth = this.Width;
			int PictureBoxHeight = this.Height;

			Font objFont = HelperFunctions.DefaultRegularFont;
			SolidBrush objBrush = new SolidBrush(Color.Black);

			try
			{
				// Any failure reading the current scope module's name, including a failed cast,
				// falls to the catch, which draws the scope error message in place of the image.
				string sName = ((TLa.Common.IDataSource)BsComponentManager.BsService.CurrentScopeModule).UserName;

                // The image's x of 0.26 of the width is the origin DrawConnectionLine uses for
                // connector positions; the name is drawn to its left.
                p_objExtScope.DrawImage(m_cTDSImgLst.Images[0], (int)(PictureBoxWidth * 0.26), (int)(PictureBoxHeight * 0.65));
				p_objExtScope.DrawString(sName , objFont, objBrush, (int)(PictureBoxWidth*0.08), (int)(PictureBoxHeight*0.69), null);

			}
			catch
			{
                p_objExtScope.DrawString(this.m_sScopeErrorMessage, objFont, objBrush, (int)(PictureBoxWidth * 0.26), (int)(PictureBoxHeight * 0.68), null);
			}
		}
		#endregion DrawExternalScopeModule

		#region DrawLAModule
		///<summary>
		///This part of the method draws the LA modules in the display area.
		///If no. of modules are zero then it returns only bcoz it doesn't find any 
		///LA modules
		///</summary>
		///
		private void DrawLAModules(Graphics p_objLAModule, ushort p_nModuleCount)
		{
			int PictureBoxWidth = this.Width;
			int PictureBoxHeight = this.Height;

			Font objFont = HelperFunctions.DefaultRegularFont;
			Font objFont1 = new Font("Microsoft Sans Serif",7);
			SolidBrush objBrush = new SolidBrush(Color.Black);

            // Only modules with exactly four analog outputs are drawn; the count drops by one for
            // every other module, so three merged modules with outputs [4, 2, 4] yield two images.
            for (int i = 0; i < m_nModuleCount; i++)
            {
                if (((TLa.TpiNet.ILAModule)this.m_objSelectedInstrument.DataSource).PhysicalLAModules[i].NumberAnalogOutputs != 4)
                {
                    p_nModuleCount--;
                }
            }
            // Each case draws images at the first n of the five fixed positions, with the slot
            // labels from GetSlotNumbers beneath them; a count of 0 or above 5 draws nothing.
            switch (p_nModuleCount)
            {
                case 1:
                    GetSlotNumbers(p_nModuleCount);

                    p_objLAModule.DrawImage(m_cTLAImgLst.Images[0], (int)(PictureBoxWidth * 0.043), (int)(PictureBoxHeight * 0.05));
                    p_objLAModule.DrawString(m_aSlotString[0].ToString(), objFont, objBrush, (int)(PictureBoxWidth * 0.041), (int)(PictureBoxHeight * 0.45), null);
                    break;
                case 2:
                    GetSlotNumbers(p_nModuleCount);

                    p_objLAModule.DrawImage(m_cTLAImgLst.Images[0], (int)(PictureBoxWidth * 0.043), (int)(PictureBoxHeight * 0.05));
                    p_objLAModule.DrawString(m_aSlotString[0].ToString(), objFont, objBrush, (int)(PictureBoxWidth * 0.041), (int)(PictureBoxHeight * 0.45), null);

                    p_objLAModule.DrawImage(m_cTLAImgLst.Images[0], (int)(PictureBoxWidth * 0.23), (int)(PictureBoxHeight*0.05));
                    p_objLAModule.DrawString(m_aSlotString[1].ToString(), objFont, objBrush, (int)(PictureBoxWidth*0.22), (int)(PictureBoxHeight*0.45), null);
                    break;
                case 3:
                    GetSlotNumbers(p_nModuleCount);

                    p_objLAModule.DrawImage(m_cTLAImgLst.Images[0], (int)(PictureBoxWidth * 0.043), (int)(PictureBoxHeight * 0.05));
                    p_objLAModule.DrawString(m_aSlotString[0].ToString(), objFont, objBrush, (int)(PictureBoxWidth * 0.041), (int)(PictureBoxHeight * 0.45), null);

                    p_objLAModule.DrawImage(m_cTLAImgLst.Images[0], (int)(PictureBoxWidth * 0.23), (int)(PictureBoxHeight*0.05));
                    p_objLAModule.DrawString(m_aSlotString[1].ToString(), objFont, objBrush, (int)(PictureBoxWidth*0.22), (int)(PictureBoxHeight*0.45), null);

                    p_objLAModule.DrawImage(m_cTLAImgLst.Images[0], (int)(PictureBoxWidth * 0.416), (int)(PictureBoxHeight * 0.05));
                    p_objLAModule.DrawString(m_aSlotString[2].ToString(), objFont, objBrush, (int)(PictureBoxWidth * 0.414), (int)(PictureBoxHeight * 0.45), null);
                    break;
                case 4:
                    GetSlotNumbers(p_nModuleCount);
                    
                    p_objLAModule.DrawImage(m_cTLAImgLst.Images[0], (int)(PictureBoxWidth * 0.043), (int)(PictureBoxHeight*0.05));
                    p_objLAModule.DrawString(m_aSlotString[0].ToString(), objFont, objBrush, (int)(PictureBoxWidth * 0.041), (int)(PictureBoxHeight * 0.45), null);

                    p_objLAModule.DrawImage(m_cTLAImgLst.Images[0], (int)(PictureBoxWidth * 0.23), (int)(PictureBoxHeight*0.05));
                    p_objLAModule.DrawString(m_aSlotString[1].ToString(), objFont, objBrush, (int)(PictureBoxWidth*0.22), (int)(PictureBoxHeight*0.45), null);

                    p_objLAModule.DrawImage(m_cTLAImgLst.Images[0], (int)(PictureBoxWidth * 0.416), (int)(PictureBoxHeight * 0.05));
                    p_objLAModule.DrawString(m_aSlotString[2].ToString(), objFont, objBrush, (int)(PictureBoxWidth * 0.414), (int)(PictureBoxHeight * 0.45), null);

                    p_objLAModule.DrawImage(m_cTLAImgLst.Images[0], (int)(PictureBoxWidth * 0.603), (int)(PictureBoxHeight * 0.05));
                    p_objLAModule.DrawString(m_aSlotString[3].ToString(), objFont, objBrush, (int)(PictureBoxWidth*0.6), (int)(PictureBoxHeight*0.45), null);
                    break;
                case 5:
                    GetSlotNumbers(p_nModuleCount);
                    
                    p_objLAModule.DrawImage(m_cTLAImgLst.Images[0], (int)(PictureBoxWidth * 0.043), (int)(PictureBoxHeight * 0.05));
                    p_objLAModule.DrawString(m_aSlotString[0].ToString(), objFont, objBrush, (int)(PictureBoxWidth*0.041), (int)(PictureBoxHeight*0.45), null);

                    p_objLAModule.DrawImage(m_cTLAImgLst.Images[0], (int)(PictureBoxWidth * 0.23), (int)(PictureBoxHeight * 0.05));
                    p_objLAModule.DrawString(m_aSlotString[1].ToString(), objFont, objBrush, (int)(PictureBoxWidth*0.22), (int)(PictureBoxHeight*0.45), null);

                    p_objLAModule.DrawImage(m_cTLAImgLst.Images[0], (int)(PictureBoxWidth*0.416), (int)(PictureBoxHeight*0.05));
                    p_objLAModule.DrawString(m_aSlotString[2].ToString(), objFont, objBrush, (int)(PictureBoxWidth*0.414), (int)(PictureBoxHeight*0.45), null);

                    p_objLAModule.DrawImage(m_cTLAImgLst.Images[0], (int)(PictureBoxWidth*0.603), (int)(PictureBoxHeight*0.05));
                    p_objLAModule.DrawString(m_aSlotString[3].ToString(), objFont, objBrush, (int)(PictureBoxWidth*0.6), (int)(PictureBoxHeight*0.45), null);

                    p_objLAModule.DrawImage(m_cTLAImgLst.Images[0], (int)(PictureBoxWidth*0.789), (int)(PictureBoxHeight*0.05));
                    p_objLAModule.DrawString(m_aSlotString[4].ToString(), objFont, objBrush, (int)(PictureBoxWidth*0.785), (int)(PictureBoxHeight*0.45), null);
                    break;
                default:
                    break;
            }  
		}
		#endregion DrawLAModule

        #region GetSlotNumbers
        ///<summary>
		///This Method get all the slot numbers for the LAmodules availiable in the particular setup mergered
		///</summary>
		private void GetSlotNumbers(ushort l_nModuleCount)
		{
			int nSlotNumber =0;
			// A zero count returns at once and leaves the previous labels in the array.
			if(l_nModuleCount == 0)
				return;
			int Mainframe = m_objSelectedInstrument.MainframeNumber;
			nSlotNumber = m_objSelectedInstrument.SlotNumber ;
			int nSlotCount = 0;
            int j = -1;
			m_aSlotString.Initialize();

            // Each physical module advances two slots whether drawn or not. For a four-output
            // module the -2 and +2 cancel while nSlotCount grows by 2, so the label uses
            // SlotNumber + 2 * i and goes to the next free index. Starting at slot 3 with outputs
            // [4, 2, 4], this gives Slots3-4 and Slots7-8.
            for (int i = 0; i < m_nModuleCount; i++)
            {
                if (((TLa.TpiNet.ILAModule)this.m_objSelectedInstrument.DataSource).PhysicalLAModules[i].NumberAnalogOutputs == 4)
                {
                    m_aSlotString[j + 1] = "Slots" + ((nSlotNumber + nSlotCount).ToString()) + "-" + ((nSlotNumber + nSlotCount + 1).ToString());
                    nSlotCount = nSlotCount + 2;
                    nSlotNumber = nSlotNumber - 2;
                    j++;
                }
                nSlotNumber = nSlotNumber + 2;
            }
		}
		#endregion GetSlotNumbers
    }
}
