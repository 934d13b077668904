using System;
using System.Windows.Forms;
using System.Drawing;
using GraphWindow.Model;
using ColorControl;
using GraphicsControlTest;
using Zalrotor.LogicAnalyzer.Common;
using System.Diagnostics;

namespace GraphWindow.Dialogs
{
    public class GwSeriesFormatPage : TabPage
    {
        #region Constants
        private const Int32 PREVIEW_BOX_WIDTH = 20;
        #endregion
        #region Private Variables

        private GwSeriesManager m_objGwSeriesManager = null;
        private GwSeriesFormat m_objTempGwSeriesFormat = null;
        private System.Collections.ArrayList m_aTempSeriesFormatList = new System.Collections.ArrayList();
        private GwSeriesFormat m_objTempPrevSeriesFormat = null;
        private ColorPickCtrl m_cSfLineColorCmbBx;
        private ComboBox m_cSfDataptsThicknessCmbBx;
        private Label m_cSfDataptsThicknessLbl;
        private GroupBox m_cSfDataptsGrpBx;
        private Label m_cSfDataptsColorLbl;
        private ComboBox m_cSfDataptsStyleCmbBx;
        private Label m_cSfDataptsStyleLbl;
        private ColorPickCtrl m_cSfDataptsColorCmbBx;
        private ComboBox m_cSfLineThicknessCmbBx;
        private Label m_cSfLineThicknessLbl;
        private GroupBox m_cSfLineGrpBx;
        private Label m_cSfLineColorLbl;
        private ComboBox m_cSfLineStyleCmbBx;
        private Label m_cSfLineStyleLbl;
        private ListBox m_cSeriesLstBx;
        private Label m_cSfSeriesListLbl;
        private Label m_cSfSeriesTypeLbl;
        private ComboBox m_cSfSeriesTypeCmbBx;
        private int m_nShapeWidth = 4;

        private int m_nShapeRectTop;
        private int m_nShapeRectLeft;
        private int m_nShapeRectRight;
        private int m_nShapeRectBottom;
        private GraphControl m_objGraphControl = null;
        private Pen m_nShapePen;
        private bool m_bInitializing = true;
        #endregion

        public GwSeriesFormatPage()
        {
        /**************************************************************
        *   Function Name   : GwSeriesFormatPage
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {
                m_objGraphControl = new GraphControl();
                 
                //Intialize the variables.
                Intialize();

                //Add controls to page
                this.Controls.AddRange(new Control[] 
               { this.m_cSfDataptsThicknessCmbBx, 
                 this.m_cSfDataptsThicknessLbl, 
                 this.m_cSfDataptsGrpBx, 
                 this.m_cSfLineThicknessCmbBx, 
                 this.m_cSfLineThicknessLbl, 
                 this.m_cSfLineGrpBx,
                 this.m_cSeriesLstBx,
                 this.m_cSfSeriesListLbl,
                 this.m_cSfSeriesTypeLbl,
                 this.m_cSfSeriesTypeCmbBx,
                 this.m_objGraphControl
                });

                //Create the pen to draw the shapes.
                m_nShapePen = new Pen(Color.Black);

                this.m_cSfLineStyleCmbBx.Items.AddRange(new object[]
                { "",
                  "" ,
                  ""
                });

                this.m_cSfDataptsStyleCmbBx.Items.AddRange(new object[]
                { "",
                  "" ,
                  "",
                  "",
                  "" ,
                  ""
                });

                this.m_cSfDataptsStyleCmbBx.SelectedIndex = 0;

            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("Exception - GwSeriesFormatPage::GwSeriesFormatPage");
                #endif 
            }
        }

        public void Intialize()
        {
        /**************************************************************
        *   Function Name   : Intialize()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/

            //
            // SeriesFormatTabPage
            //
            this.Location = new System.Drawing.Point(4, 22);
            this.Name = "m_cSeriesFormattabPage";
            this.Size = new System.Drawing.Size(488, 374);
            this.TabIndex = 3;
            this.Text = "Series Format";

            //
            // m_cSfDataptsThicknessCmbBx
            //
            this.m_cSfDataptsThicknessCmbBx = new System.Windows.Forms.ComboBox();
            this.m_cSfDataptsThicknessCmbBx.ItemHeight = this.m_cSfDataptsThicknessCmbBx.Font.Height + 2;
            this.m_cSfDataptsThicknessCmbBx.Location = new System.Drawing.Point(376, 312);
            this.m_cSfDataptsThicknessCmbBx.Name = "m_cSfDataptsThicknessCmbBx";
            this.m_cSfDataptsThicknessCmbBx.Size = new System.Drawing.Size(88, 21);
            this.m_cSfDataptsThicknessCmbBx.TabIndex = 17;
            this.m_cSfDataptsThicknessCmbBx.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.m_cSfDataptsThicknessCmbBx.SelectedIndexChanged += new System.EventHandler(this.m_cSfDataptsThicknessCmbBx_SelectedIndexChanged);
            this.m_cSfDataptsThicknessCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            
            //
            // m_cSfDataptsThicknessLbl
            //
            this.m_cSfDataptsThicknessLbl = new System.Windows.Forms.Label();
            this.m_cSfDataptsThicknessLbl.Location = new System.Drawing.Point(312, 314);
            this.m_cSfDataptsThicknessLbl.Name = "m_cSfDataptsThicknessLbl";
            this.m_cSfDataptsThicknessLbl.Size = new System.Drawing.Size(72, 16);
            this.m_cSfDataptsThicknessLbl.TabIndex = 16;
            this.m_cSfDataptsThicknessLbl.Text = "Thickness:";

            //
            // m_cSfDataptsColorCmbBx
            //
            this.m_cSfDataptsColorCmbBx = new ColorControl.ColorPickCtrl();
            this.m_cSfDataptsColorCmbBx.Location = new System.Drawing.Point(80, 72);
            this.m_cSfDataptsColorCmbBx.Name = "m_cSfDataptsColorCmbBx";
            this.m_cSfDataptsColorCmbBx.Size = new System.Drawing.Size(88, 21);
            this.m_cSfDataptsColorCmbBx.TabIndex = 15;
            this.m_cSfDataptsColorCmbBx.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler(this.m_cSfDataptsColorCmbBx_ColorChange);

            //
            // m_cSfDataptsColorLbl
            //
            this.m_cSfDataptsColorLbl = new System.Windows.Forms.Label();
            this.m_cSfDataptsColorLbl.Location = new System.Drawing.Point(16, 74);
            this.m_cSfDataptsColorLbl.Name = "m_cSfDataptsColorLbl";
            this.m_cSfDataptsColorLbl.Size = new System.Drawing.Size(40, 16);
            this.m_cSfDataptsColorLbl.TabIndex = 14;
            this.m_cSfDataptsColorLbl.Text = "Color:";

            //
            // m_cSfDataptsStyleCmbBx
            //
            this.m_cSfDataptsStyleCmbBx = new System.Windows.Forms.ComboBox();
            this.m_cSfDataptsStyleCmbBx.ItemHeight = 13;
            this.m_cSfDataptsStyleCmbBx.Location = new System.Drawing.Point(80, 32);
            this.m_cSfDataptsStyleCmbBx.Name = "m_cSfDataptsStyleCmbBx";
            this.m_cSfDataptsStyleCmbBx.Size = new System.Drawing.Size(88, 21);
            this.m_cSfDataptsStyleCmbBx.TabIndex = 13;
            this.m_cSfDataptsStyleCmbBx.SelectedIndexChanged += new System.EventHandler(this.m_cSfDataptsStyleCmbBx_SelectedIndexChanged);
            this.m_cSfDataptsStyleCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cSfDataptsStyleCmbBx.DrawItem += new DrawItemEventHandler(m_cSfDataptsStyleCmbBx_DrawItem);
            this.m_cSfDataptsStyleCmbBx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_cSfDataptsStyleCmbBx.DropDownWidth = 9;
            
            //
            // m_cSfDataptsStyleLbl
            //
            this.m_cSfDataptsStyleLbl = new System.Windows.Forms.Label();
            this.m_cSfDataptsStyleLbl.Location = new System.Drawing.Point(16, 34);
            this.m_cSfDataptsStyleLbl.Name = "m_cSfDataptsStyleLbl";
            this.m_cSfDataptsStyleLbl.Size = new System.Drawing.Size(40, 16);
            this.m_cSfDataptsStyleLbl.TabIndex = 12;
            this.m_cSfDataptsStyleLbl.Text = "Style:";

            //
            // m_cSfLineThicknessCmbBx
            //
            this.m_cSfLineThicknessCmbBx = new System.Windows.Forms.ComboBox();
            this.m_cSfLineThicknessCmbBx.ItemHeight = this.m_cSfLineThicknessCmbBx.Font.Height + 2;
            this.m_cSfLineThicknessCmbBx.Location = new System.Drawing.Point(376, 144);
            this.m_cSfLineThicknessCmbBx.Name = "m_cSfLineThicknessCmbBx";
            this.m_cSfLineThicknessCmbBx.Size = new System.Drawing.Size(88, 21);
            this.m_cSfLineThicknessCmbBx.TabIndex = 10;
            this.m_cSfLineThicknessCmbBx.Items.AddRange(new object[] {
            "1",
            "2",
            "4",
            "6"});
            this.m_cSfLineThicknessCmbBx.SelectedIndexChanged += new System.EventHandler(this.m_cSfLineThicknessCmbBx_SelectedIndexChanged);
            this.m_cSfLineThicknessCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            //
            // m_cSfLineThicknessLbl
            //
            this.m_cSfLineThicknessLbl = new System.Windows.Forms.Label();
            this.m_cSfLineThicknessLbl.Location = new System.Drawing.Point(312, 146);
            this.m_cSfLineThicknessLbl.Name = "m_cSfLineThicknessLbl";
            this.m_cSfLineThicknessLbl.Size = new System.Drawing.Size(72, 16);
            this.m_cSfLineThicknessLbl.TabIndex = 9;
            this.m_cSfLineThicknessLbl.Text = "Thickness:";

            //
            // m_cSfLineColorCmbBx
            //
            this.m_cSfLineColorCmbBx = new ColorControl.ColorPickCtrl();
            this.m_cSfLineColorCmbBx.Location = new System.Drawing.Point(80, 72);
            this.m_cSfLineColorCmbBx.Name = "m_cSfLineColorCmbBx";
            this.m_cSfLineColorCmbBx.Size = new System.Drawing.Size(88, 21);
            this.m_cSfLineColorCmbBx.TabIndex = 8;
            this.m_cSfLineColorCmbBx.ColorChange += new ColorControl.ColorPickCtrl.ColorButtonEventHandler(this.m_cSfLineColorCmbBx_x_ColorChange);

            //
            // m_cSfLineColorLbl
            //
            this.m_cSfLineColorLbl = new System.Windows.Forms.Label();
            this.m_cSfLineColorLbl.Location = new System.Drawing.Point(16, 74);
            this.m_cSfLineColorLbl.Name = "m_cSfLineColorLbl";
            this.m_cSfLineColorLbl.Size = new System.Drawing.Size(40, 16);
            this.m_cSfLineColorLbl.TabIndex = 7;
            this.m_cSfLineColorLbl.Text = "Color:";

            //
            // m_cSfLineStyleCmbBx
            //
            //
            this.m_cSfLineStyleCmbBx = new System.Windows.Forms.ComboBox();
            this.m_cSfLineStyleCmbBx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_cSfLineStyleCmbBx.ItemHeight = 13;
            this.m_cSfLineStyleCmbBx.Location = new System.Drawing.Point(80, 32);
            this.m_cSfLineStyleCmbBx.Name = "m_cSfLineStyleCmbBx";
            this.m_cSfLineStyleCmbBx.Size = new System.Drawing.Size(88, 21);
            this.m_cSfLineStyleCmbBx.TabIndex = 6;
            this.m_cSfLineStyleCmbBx.SelectedIndexChanged += new System.EventHandler(this.m_cSfLineStyleCmbBx_SelectedIndexChanged);
            this.m_cSfLineStyleCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cSfLineStyleCmbBx.MaxDropDownItems = 3;

            this.m_cSfLineStyleCmbBx.DrawItem += new DrawItemEventHandler(m_cSfLineStyleCmbBx_DrawItem);

            //
            // m_cSfLineStyleLbl
            //
            this.m_cSfLineStyleLbl = new System.Windows.Forms.Label();
            this.m_cSfLineStyleLbl.Location = new System.Drawing.Point(16, 34);
            this.m_cSfLineStyleLbl.Name = "m_cSfLineStyleLbl";
            this.m_cSfLineStyleLbl.Size = new System.Drawing.Size(40, 16);
            this.m_cSfLineStyleLbl.TabIndex = 5;
            this.m_cSfLineStyleLbl.Text = "Style:";

            //
            // m_cSeriesLstBx
            //
            this.m_cSeriesLstBx = new System.Windows.Forms.ListBox();
            this.m_cSeriesLstBx.Location = new System.Drawing.Point(80, 80);
            this.m_cSeriesLstBx.Name = "m_cSeriesLstBx";
            this.m_cSeriesLstBx.Size = new System.Drawing.Size(200, 109);
            this.m_cSeriesLstBx.TabIndex = 3;
            this.m_cSeriesLstBx.SelectedIndexChanged += new System.EventHandler(this.m_cSeriesLstBx_SelectedIndexChanged);
            this.m_cSeriesLstBx.Enter += new System.EventHandler(this.m_cSeriesLstBx_Enter);
            this.m_cSeriesLstBx.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_cSeriesLstBx.HorizontalScrollbar = true;

            //
            // m_cSfSeriesListLbl
            //
            this.m_cSfSeriesListLbl = new System.Windows.Forms.Label();
            this.m_cSfSeriesListLbl.Location = new System.Drawing.Point(8, 78);
            this.m_cSfSeriesListLbl.Name = "m_cSfSeriesListLbl";
            this.m_cSfSeriesListLbl.Size = new System.Drawing.Size(72, 23);
            this.m_cSfSeriesListLbl.TabIndex = 2;
            this.m_cSfSeriesListLbl.Text = "Series List:";

            //
            // m_cSfSeriesTypeLbl
            //
            this.m_cSfSeriesTypeLbl = new System.Windows.Forms.Label();
            this.m_cSfSeriesTypeLbl.Location = new System.Drawing.Point(8, 42);
            this.m_cSfSeriesTypeLbl.Name = "m_cSfSeriesTypeLbl";
            this.m_cSfSeriesTypeLbl.Size = new System.Drawing.Size(72, 23);
            this.m_cSfSeriesTypeLbl.TabIndex = 0;
            this.m_cSfSeriesTypeLbl.Text = "Series Type:";

            //
            // m_cSfSeriesTypeCmbBx
            //
            this.m_cSfSeriesTypeCmbBx = new System.Windows.Forms.ComboBox();
            this.m_cSfSeriesTypeCmbBx.ItemHeight = this.m_cSfSeriesTypeCmbBx.Font.Height + 2;
            this.m_cSfSeriesTypeCmbBx.Location = new System.Drawing.Point(80, 40);
            this.m_cSfSeriesTypeCmbBx.Name = "m_cSfSeriesTypeCmbBx";
            this.m_cSfSeriesTypeCmbBx.Size = new System.Drawing.Size(200, 21);
            this.m_cSfSeriesTypeCmbBx.TabIndex = 1;
            this.m_cSfSeriesTypeCmbBx.SelectedIndexChanged += new System.EventHandler(this.m_cSfSeriesTypeCmbBx_SelectedIndexChanged);
            this.m_cSfSeriesTypeCmbBx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            //
            // m_cSfLineGrpBx
            //
            this.m_cSfLineGrpBx = new System.Windows.Forms.GroupBox();
            this.m_cSfLineGrpBx.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_cSfLineThicknessCmbBx,
            this.m_cSfLineThicknessLbl,
            this.m_cSfLineColorLbl,
            this.m_cSfLineStyleCmbBx,
            this.m_cSfLineStyleLbl,
            this.m_cSfLineColorCmbBx});
            this.m_cSfLineGrpBx.Location = new System.Drawing.Point(296, 32);
            this.m_cSfLineGrpBx.Name = "m_c SfLineGrpBx";
            this.m_cSfLineGrpBx.Size = new System.Drawing.Size(176, 152);
            this.m_cSfLineGrpBx.TabIndex = 4;
            this.m_cSfLineGrpBx.TabStop = false;
            this.m_cSfLineGrpBx.Text = "Line";

            //
            // m_cSfDataptsGrpBx
            //
            this.m_cSfDataptsGrpBx = new System.Windows.Forms.GroupBox();
            this.m_cSfDataptsGrpBx.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_cSfDataptsThicknessCmbBx,
            this.m_cSfDataptsThicknessLbl,
            this.m_cSfDataptsColorLbl,
            this.m_cSfDataptsStyleCmbBx,
            this.m_cSfDataptsStyleLbl,
            this.m_cSfDataptsThicknessLbl,
            this.m_cSfDataptsColorCmbBx});
            this.m_cSfDataptsGrpBx.Location = new System.Drawing.Point(296, 200);
            this.m_cSfDataptsGrpBx.Name = "m_cSfDataptsGrpBx";
            this.m_cSfDataptsGrpBx.Size = new System.Drawing.Size(176, 152);
            this.m_cSfDataptsGrpBx.TabIndex = 11;
            this.m_cSfDataptsGrpBx.TabStop = false;
            this.m_cSfDataptsGrpBx.Text = "Data Point(s)";

            //
            //XYGraph
            // 
            this.m_objGraphControl.ConnectPointsFlag = false;
            this.m_objGraphControl.CurrentIndex = 0;
            this.m_objGraphControl.DataPointColor = System.Drawing.Color.SteelBlue;
            this.m_objGraphControl.DataPointThickness = 1;
            this.m_objGraphControl.GridLineColor = System.Drawing.Color.Gray;
            this.m_objGraphControl.LabelX = "";
            this.m_objGraphControl.LabelY = "";
            this.m_objGraphControl.LineColor = System.Drawing.Color.IndianRed;
            this.m_objGraphControl.LineStyle = GraphicsControlTest.SeriesLine.LINE;
            this.m_objGraphControl.LineThickness = 2;
            this.m_objGraphControl.Location = new System.Drawing.Point(80, 200);
            this.m_objGraphControl.Name = "m_objGraphControl";
            this.m_objGraphControl.NumberOfPoints = 0;
            this.m_objGraphControl.SeriesType = GraphicsControlTest.SeriesType.ST_LINE_WITH_DP;
            this.m_objGraphControl.Size = new System.Drawing.Size(190, 150);
            this.m_objGraphControl.TabIndex = 3;
            this.m_objGraphControl.XOrigin = 0F;
            this.m_objGraphControl.XTickValue = 10F;
            this.m_objGraphControl.XValue = 160F;
            this.m_objGraphControl.YOrigin = 0F;
            this.m_objGraphControl.YTickValue = 10F;
            this.m_objGraphControl.YValue = 120F;
            this.m_objGraphControl.AddWaveform();
        }

        private void InitControls()
        {
        /**************************************************************
        *   Function Name   : InitControls()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {
                bool bIsSelectedPresent = false;
                string strXInstName = "";
                string strXFilterName = "";
                string strYFilterName = "";
                string strYInstName = "";
                string strXFileName = "";
                string strYFileName = "";
                GwSeriesFormat objPrevSeriesFormat = null;

                m_bInitializing = true;
                //Set the series type.
                m_cSfSeriesTypeCmbBx.Items.AddRange(new object[]
                { "Data points only",
                  "Straight lines with Data points",
                  "Straight lines without Data points",
                  "Curved lines with Data points",
                  "Curved lines without Data points"
                });


                for (int i = 0; i < m_objGwSeriesManager.GetSeriesCount(); i++)
                {
                    GwSeries objSeries = m_objGwSeriesManager.GetSeries(i);
                    
                    if(objSeries.IsSelected)
                    {
                        bIsSelectedPresent = true;
                    }
                    strXInstName = objSeries.XAxisInstrumentName;
                    strXFilterName = objSeries.XaxisFilterName;
                    strYFilterName = objSeries.YaxisFilterName;
                    strYInstName = objSeries.YAxisInstrumentName;
                    strXFileName = objSeries.XAxisFileName;
                    strYFileName = objSeries.YAxisFileName;

                    //Show the file names in series.
                    if (strXFilterName != "")
                    {
                        strXInstName = strXInstName + ":" + strXFilterName;
                    }
                    if (strXFileName != "")
                    {
                        strXInstName = strXFileName + ":" + strXInstName;
                    }
                    if (strYFilterName != "")
                    {
                        strYInstName = strYInstName + ":" + strYFilterName;
                    }
                    if (strYFileName != "")
                    {
                        strYInstName = strYFileName + ":" + strYInstName;
                    }
                    if (objSeries.XAxisInfo == AxisType.Groups && objSeries.YAxisInfo == AxisType.Groups)
                    {
                        m_cSeriesLstBx.Items.Add(strXInstName + ":" + objSeries.XAxisGroupName + " vs." + strYInstName + ":" + objSeries.YAxisGroupName);
                    }
                    else if (objSeries.XAxisInfo != AxisType.Groups && objSeries.YAxisInfo == AxisType.Groups)
                    {
                        m_cSeriesLstBx.Items.Add(objSeries.XAxisGroupName + " vs." + strYInstName + ":" + objSeries.YAxisGroupName);

                    }
                    else if (objSeries.XAxisInfo == AxisType.Groups && objSeries.YAxisInfo != AxisType.Groups)
                    {
                        m_cSeriesLstBx.Items.Add(strXInstName + ":" + objSeries.XAxisGroupName + " vs." + objSeries.YAxisGroupName);
                    }
                    else if(objSeries.XAxisInfo != AxisType.Groups && objSeries.YAxisInfo != AxisType.Groups)
                    {
                        m_cSeriesLstBx.Items.Add(objSeries.XAxisGroupName + " vs." + objSeries.YAxisGroupName);
                    }

                    GwSeriesFormat objGwSeriesFormat = null;
                    if (objSeries != null)
                    {
                        objSeries.GetSeriesFormat(ref objGwSeriesFormat);
                    }

                    if (objGwSeriesFormat != null)
                    {
                        m_objTempGwSeriesFormat = new GwSeriesFormat();
                        m_objTempGwSeriesFormat.Copy(ref objGwSeriesFormat);
                    }

                    m_aTempSeriesFormatList.Add(m_objTempGwSeriesFormat);

                }
                m_bInitializing = false;
                if (m_cSeriesLstBx.Items.Count > 0)
                {
                    if (bIsSelectedPresent)
                    {
                        int nIndex = (int)m_objGwSeriesManager.GetSelectedSeriesIndex();
                        if (nIndex != -1)
                        {
                            m_cSeriesLstBx.SelectedIndex = nIndex;
                        }
                    }
                    else
                    {
                        m_cSeriesLstBx.SelectedIndex = 0;
                    }

                    if (m_objGwSeriesManager != null && null != m_objGwSeriesManager.PrevSeriesFormat)
                    {
                        m_objTempPrevSeriesFormat = new GwSeriesFormat();
                        objPrevSeriesFormat = m_objGwSeriesManager.PrevSeriesFormat;
                        m_objTempPrevSeriesFormat.CopyStyle(ref objPrevSeriesFormat);
                    }
                }
            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("Exception - GwSeriesFormatPage::InitControls");
                #endif 
            }
        }
        public bool SaveSeriesFormat()
        {
        /**************************************************************
        *   Function Name   : SaveSeriesFormat()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            bool bIsModified = false;
            try
            {
                SaveSettings();
                for (int i = 0; i < m_aTempSeriesFormatList.Count; i++)
                {
                    GwSeriesFormat objTempGwSeriesFormat = null;
                    objTempGwSeriesFormat = (GwSeriesFormat)m_aTempSeriesFormatList[i];

                    GwSeries objSeries = m_objGwSeriesManager.GetSeries(i);
                    GwSeriesFormat objGwSeriesFormat = null;
                    objSeries.GetSeriesFormat(ref objGwSeriesFormat);

                    bool bSeriesModified = objTempGwSeriesFormat.IsDataDifferent(ref objGwSeriesFormat);
                    if (bSeriesModified == true)
                    {
                        bIsModified = true;
                    }

                    if (objSeries.IsDataModified == false)
                    {
                        objSeries.IsDataModified = bSeriesModified;
                    }

                    if (bSeriesModified == true)
                    {
                        objGwSeriesFormat.Copy(ref objTempGwSeriesFormat);
                    }
                }
                m_objGwSeriesManager.PrevSeriesFormat.CopyStyle(ref m_objTempPrevSeriesFormat);
            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("Exception - GwSeriesFormatPage::SaveSeriesFormat");
                #endif 
            }
            return bIsModified;
        }
        public void UpdateSelectedProperties()
        {
        /**************************************************************
        *   Function Name   : UpdateSelectedProperties()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {
                int nIndex = m_cSeriesLstBx.SelectedIndex;
                GwSeriesFormat objTempGwSeriesFormat = null;
                if (nIndex >= 0 && nIndex < m_aTempSeriesFormatList.Count)
                {
                    objTempGwSeriesFormat = (GwSeriesFormat)m_aTempSeriesFormatList[nIndex];
                    if (objTempGwSeriesFormat != null)
                    {
                        m_cSfSeriesTypeCmbBx.SelectedIndex = (Int32)objTempGwSeriesFormat.SeriesType;
                        Int32 nIndxSeriesLinestyle = (Int32)objTempGwSeriesFormat.SeriesLineStyle;
                        m_cSfLineStyleCmbBx.SelectedIndex = nIndxSeriesLinestyle;

                        m_cSfDataptsColorCmbBx.InnerRectColor = objTempGwSeriesFormat.DataPointColor;
                        m_cSfLineThicknessCmbBx.SelectedItem = objTempGwSeriesFormat.SeriesLineThickness.ToString();

                        m_cSfLineColorCmbBx.InnerRectColor = objTempGwSeriesFormat.SeriesLineColor;

                        m_cSfDataptsThicknessCmbBx.SelectedItem = objTempGwSeriesFormat.SeriesDataPtThickness.ToString();
                        
                        Int32 nIndxDataPointStyle = (int)objTempGwSeriesFormat.SeriesDataPointStyle;
                        m_cSfDataptsStyleCmbBx.SelectedIndex = nIndxDataPointStyle;                        
                    } 
                }
            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("Exception - GwSeriesFormatPage::UpdateSelectedProperties");
                #endif 
            }


        }
        public void SaveSettings()
        {
        /**************************************************************
        *   Function Name   : SaveSettings()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {

                for (int i = 0; i < m_cSeriesLstBx.SelectedIndices.Count; i++)
                {
                    int nIndex = int.MinValue;
                    nIndex = m_cSeriesLstBx.SelectedIndices[i];
                    if (nIndex >= 0 && nIndex < m_aTempSeriesFormatList.Count)
                    {
                        GwSeriesFormat objTempGwSeriesFormat = null;
                        objTempGwSeriesFormat = (GwSeriesFormat)m_aTempSeriesFormatList[nIndex];
                        objTempGwSeriesFormat.SeriesType = (GwSeriesFormat.SeriesTypeStyle)m_cSfSeriesTypeCmbBx.SelectedIndex;

                        objTempGwSeriesFormat.SlectedSeries = m_cSeriesLstBx.SelectedIndex;
                        objTempGwSeriesFormat.SeriesLineStyle = (GwSeriesFormat.LineStyle)m_cSfLineStyleCmbBx.SelectedIndex;
                        objTempGwSeriesFormat.SeriesLineColor = m_cSfLineColorCmbBx.InnerRectColor;
                        objTempGwSeriesFormat.SeriesLineThickness = Convert.ToInt32(m_cSfLineThicknessCmbBx.SelectedItem.ToString(), 10);

                        objTempGwSeriesFormat.DataPointColor = m_cSfDataptsColorCmbBx.InnerRectColor;
                        objTempGwSeriesFormat.SeriesDataPtThickness = Convert.ToInt32(m_cSfDataptsThicknessCmbBx.SelectedItem.ToString(), 10);
                        objTempGwSeriesFormat.SeriesDataPointStyle = (GwSeriesFormat.DataPointStyle)m_cSfDataptsStyleCmbBx.SelectedIndex;
                    }
                }
            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("Exception - GwSeriesFormatPage::SaveSettings");
                #endif 
            }
        }
        public bool CheckValidation()
        {
        /**************************************************************
        *   Function Name   : CheckValidation()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            return true;
        }
        public Int64 Initialize(ref GwSeriesManager p_objGwSeriesManager)
        {
        /**************************************************************
        * Function Name     : Initialize()
        * Description       :
        * Parameters(IN)    :
        * Parameters(OUT)   :
        * Return Values     :
        ***************************************************************/
            try
            {
                m_objGwSeriesManager = p_objGwSeriesManager;
                InitControls();
                CheckRunEvent();
            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("Exception - GwSeriesFormatPage::Initialize");
                #endif 
            }
            return 0;
        }

        /// <summary>
        /// DrawItem event handler to draw Line Style combo box. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cSfLineStyleCmbBx_DrawItem(object sender, DrawItemEventArgs e)
        {
        /**************************************************************
        *   Function Name   : m_cSfLineStyleCmbBx_DrawItem()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {
                const int linewidth = 1;
                Point p1 = new Point(e.Bounds.Left, e.Bounds.Top + 6);
                Point p2 = new Point(e.Bounds.Right, e.Bounds.Top + 6);
                Pen b = new Pen(Color.Black, linewidth);

                e.DrawBackground();

                e.DrawFocusRectangle();

                if ((e.State & DrawItemState.Focus) == DrawItemState.None)
                {
                    b.Color = Color.Black;
                }
                else
                {
                    b.Color = Color.White;
                }

                switch (e.Index)
                {
                    case 0:
                        b.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        break;
                    case 1:
                        b.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        break;
                    case 2:
                        b.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        break;
                    default:
                        b.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        break;
                }

                e.Graphics.DrawLine(b, p1, p2);
            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("Exception - GwSeriesFormatPage::m_cSfLineStyleCmbBx_DrawItem");
                #endif 
            }
        }
        private void m_cSfDataptsStyleCmbBx_DrawItem(object sender, DrawItemEventArgs e)
        {
        /**************************************************************
        *   Function Name   : m_cSfDataptsStyleCmbBx_DrawItem()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {
                e.DrawBackground();

                e.DrawFocusRectangle();

                m_nShapeRectTop = e.Bounds.Top + (e.Bounds.Height - m_nShapeWidth) / 2;
                m_nShapeRectLeft = e.Bounds.Left + 5 + (e.Bounds.Width - m_nShapeWidth) / 2;
                m_nShapeRectRight = m_nShapeRectLeft + m_nShapeWidth;
                m_nShapeRectBottom = m_nShapeRectTop + m_nShapeWidth;

                bool isItemSelected = ((e.State & DrawItemState.Selected) > 0);     // whether the drawn item is selected

                if (isItemSelected == true)
                {
                    using (Brush brush1 = new SolidBrush(Color.White))
                    {                        //set rect background color
                        e.Graphics.FillRectangle(brush1, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
                    }
                    using (Pen myPen = new Pen(Color.Black, 2))
                    {
                        e.Graphics.DrawRectangle(myPen, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width - 1, e.Bounds.Height);
                    }
                }
                else
                {
                    using (Pen myPen = new Pen(Color.White, 2))
                    {
                        e.Graphics.DrawRectangle(myPen, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
                    }
                    e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
                }

                switch (e.Index)
                {
                    case 0: // Rhombus
                        DrawRombus(e);
                        break;
                    case 1: // Dot
                        DrawCircle(e);
                        break;
                    case 2: // Cross Style 1
                        DrawPlus(e);
                        break;
                    case 3:// Cross Style 2
                        DrawCross(e);
                        break;
                    case 4:// Square
                        DrawSquare(e);
                        break;
                    case 5:// Triangle
                        DrawTriangle(e);
                        break;
                } // switch
            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("Exception - GwSeriesFormatPage::m_cSfDataptsStyleCmbBx_DrawItem");
                #endif 
            }
        }
        /// <summary>
        /// DrawRombus - to draw Rhombus in combo box.
        /// </summary>
        /// <param name="e"></param>
        private void DrawRombus(DrawItemEventArgs e)
        {
        /**************************************************************
        *   Function Name   : DrawRombus()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {
                Point[] pnts ={new Point(m_nShapeRectLeft + m_nShapeWidth / 2 , m_nShapeRectTop), 
                               new Point(m_nShapeRectLeft, m_nShapeRectTop + m_nShapeWidth /2),
                               new Point(m_nShapeRectLeft + m_nShapeWidth / 2 , m_nShapeRectTop + m_nShapeWidth),
                               new Point(m_nShapeRectLeft + m_nShapeWidth, m_nShapeRectTop + m_nShapeWidth/2)};
                e.Graphics.DrawPolygon(m_nShapePen, pnts);
                e.Graphics.FillPolygon(new SolidBrush(Color.Black), pnts);


            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("Exception - GwSeriesFormatPage::DrawRombus");
                #endif 
            }

        }

        /// <summary>
        /// DrawCircle - to draw Circle in combo box.
        /// </summary>
        /// <param name="e"></param>
        private void DrawCircle(DrawItemEventArgs e)
        {
        /**************************************************************
        *   Function Name   : DrawCircle()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {
                Rectangle rect = new Rectangle(m_nShapeRectLeft, m_nShapeRectTop, m_nShapeWidth, m_nShapeWidth);
                e.Graphics.DrawEllipse(m_nShapePen, rect);
                e.Graphics.FillEllipse(new SolidBrush(Color.Black), rect);

            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("Exception - GwSeriesFormatPage::DrawCircle");
                #endif 
            }

        }
        /// <summary>
        ///  DrawPlus - to draw Plus in combo box.
        /// </summary>
        /// <param name="e"></param>
        private void DrawPlus(DrawItemEventArgs e)
        {
        /**************************************************************
        *   Function Name   : DrawPlus()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {
                int nCenterX = m_nShapeRectLeft + (m_nShapeRectRight - m_nShapeRectLeft) / 2;
                int nCenterY = m_nShapeRectTop + (m_nShapeRectBottom - m_nShapeRectTop) / 2;

                Point pstart1 = new Point(nCenterX, m_nShapeRectTop);
                Point pend1 = new Point(nCenterX, m_nShapeRectBottom);
                Point pstart2 = new Point(m_nShapeRectLeft, nCenterY);
                Point pend2 = new Point(m_nShapeRectRight, nCenterY);
                e.Graphics.DrawLine(m_nShapePen, pstart1, pend1);
                e.Graphics.DrawLine(m_nShapePen, pstart2, pend2);


            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("Exception - GwSeriesFormatPage::DrawPlus");
                #endif 
            }

        }
        /// <summary>
        /// DrawCross - to draw Cross in combo box.
        /// </summary>
        /// <param name="e"></param>
        private void DrawCross(DrawItemEventArgs e)
        {
        /**************************************************************
        *   Function Name   : DrawCross()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {
                Point pstart1 = new Point(m_nShapeRectLeft, m_nShapeRectTop);
                Point pend1 = new Point(m_nShapeRectRight, m_nShapeRectBottom);
                Point pstart2 = new Point(m_nShapeRectRight, m_nShapeRectTop);
                Point pend2 = new Point(m_nShapeRectLeft, m_nShapeRectBottom);
                e.Graphics.DrawLine(m_nShapePen, pstart1, pend1);
                e.Graphics.DrawLine(m_nShapePen, pstart2, pend2);

            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("Exception - GwSeriesFormatPage::DrawCross");
                #endif 
            }

        }
        /// <summary>
        /// DrawSquare - to draw Square in combo box.
        /// </summary>
        /// <param name="e"></param>
        private void DrawSquare(DrawItemEventArgs e)
        {
        /**************************************************************
        *   Function Name   : DrawSquare()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {
                Rectangle rect = new Rectangle(m_nShapeRectLeft, m_nShapeRectTop, m_nShapeWidth, m_nShapeWidth);
                e.Graphics.DrawRectangle(m_nShapePen, rect);
                e.Graphics.FillRectangle(new SolidBrush(Color.Black), rect);

            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("Exception - GwSeriesFormatPage::DrawSquare");
                #endif 
            }
        }

        /// <summary>
        /// DrawTriangle - to draw Triangle in combo box.
        /// </summary>
        /// <param name="e"></param>
        private void DrawTriangle(DrawItemEventArgs e)
        {
        /**************************************************************
        *   Function Name   : DrawTriangle()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {
                Point[] pnts ={new Point(m_nShapeRectLeft + m_nShapeWidth / 2 , m_nShapeRectTop), 
                               new Point(m_nShapeRectLeft, m_nShapeRectTop + m_nShapeWidth ),
                               new Point(m_nShapeRectLeft + m_nShapeWidth, m_nShapeRectTop + m_nShapeWidth)};
                e.Graphics.DrawPolygon(m_nShapePen, pnts);
                e.Graphics.FillPolygon(new SolidBrush(Color.Black), pnts);


            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("Exception - GwSeriesFormatPage::DrawTriangle");
                #endif 
            }
        }

        public GraphControl getXYGraphControl()
        {
        /**************************************************************
        *   Function Name   : getXYGraphControl
        *   Description     : 
        *   Parameters      :
        *   Return          : XY graph control
        **************************************************************/
            return m_objGraphControl;
        }

        public ListBox GetSeriesListBox()
        {
        /**************************************************************
        *   Function Name   : GetSeriesListBox()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            return m_cSeriesLstBx;
        }
        #region Private Methods
        private GwPropertiesDlg GetParentDlg()
        {
        /**************************************************************
        *   Function Name   : GetParentDlg()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            GwPropertiesDlg objGwPropertiesDlg = null;
            try
            {
                TabControl objTabControl = null;
                objTabControl = (TabControl)this.Parent;
                if (objTabControl != null)
                {
                    objGwPropertiesDlg = (GwPropertiesDlg)objTabControl.Parent;
                }
            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("GwSeriesFormatPage:GetParentDlg");
                #endif 
            }
            return objGwPropertiesDlg;
        }
        private void m_cSfSeriesTypeCmbBx_SelectedIndexChanged(object sender, EventArgs e)
        {
        /**************************************************************
        *   Function Name   : m_cSfSeriesTypeCmbBx_SelectedIndexChanged()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {
                StyleChanged();

                if ((string)this.m_cSfSeriesTypeCmbBx.SelectedItem == "Data points only")
                {
                    this.m_cSfLineThicknessCmbBx.Enabled = false;
                    this.m_cSfLineStyleCmbBx.Enabled = false;
                    this.m_cSfLineColorCmbBx.Enabled = false;
                    this.m_cSfDataptsStyleCmbBx.Enabled = true;
                    this.m_cSfDataptsThicknessCmbBx.Enabled = true;
                    this.m_cSfDataptsColorCmbBx.Enabled = true;
                    this.m_objGraphControl.SeriesType = GraphicsControlTest.SeriesType.DATA_POINTS;
                }
                else if ((string)this.m_cSfSeriesTypeCmbBx.SelectedItem == "Straight lines without Data points")
                {
                    this.m_cSfLineThicknessCmbBx.Enabled = true;
                    this.m_cSfLineStyleCmbBx.Enabled = true;
                    this.m_cSfLineColorCmbBx.Enabled = true;
                    this.m_cSfDataptsStyleCmbBx.Enabled = false;
                    this.m_cSfDataptsThicknessCmbBx.Enabled = false;
                    this.m_cSfDataptsColorCmbBx.Enabled = false;
                    this.m_objGraphControl.SeriesType = GraphicsControlTest.SeriesType.ST_LINE_WITHOUT_DP;
                }
                else if ((string)this.m_cSfSeriesTypeCmbBx.SelectedItem == "Straight lines with Data points")
                {
                    this.m_cSfLineThicknessCmbBx.Enabled = true;
                    this.m_cSfLineStyleCmbBx.Enabled = true;
                    this.m_cSfLineColorCmbBx.Enabled = true;
                    this.m_cSfDataptsStyleCmbBx.Enabled = true;
                    this.m_cSfDataptsThicknessCmbBx.Enabled = true;
                    this.m_cSfDataptsColorCmbBx.Enabled = true;
                    this.m_objGraphControl.SeriesType = GraphicsControlTest.SeriesType.ST_LINE_WITH_DP;
                }
                else if ((string)this.m_cSfSeriesTypeCmbBx.SelectedItem == "Curved lines without Data points")
                {
                    this.m_cSfLineThicknessCmbBx.Enabled = true;
                    this.m_cSfLineStyleCmbBx.Enabled = true;
                    this.m_cSfLineColorCmbBx.Enabled = true;
                    this.m_cSfDataptsStyleCmbBx.Enabled = false;
                    this.m_cSfDataptsThicknessCmbBx.Enabled = false;
                    this.m_cSfDataptsColorCmbBx.Enabled = false;
                    this.m_objGraphControl.SeriesType = GraphicsControlTest.SeriesType.CURVE_WITHOUT_DP;
                }
                else if ((string)this.m_cSfSeriesTypeCmbBx.SelectedItem == "Curved lines with Data points")
                {
                    this.m_cSfLineThicknessCmbBx.Enabled = true;
                    this.m_cSfLineStyleCmbBx.Enabled = true;
                    this.m_cSfLineColorCmbBx.Enabled = true;
                    this.m_cSfDataptsStyleCmbBx.Enabled = true;
                    this.m_cSfDataptsThicknessCmbBx.Enabled = true;
                    this.m_cSfDataptsColorCmbBx.Enabled = true;
                    this.m_objGraphControl.SeriesType = GraphicsControlTest.SeriesType.CURVE_WITH_DP;
                }

            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("Exception - GwSeriesFormatPage::m_cSfSeriesTypeCmbBx_SelectedIndexChanged");
                #endif 
            }
        }
        private void m_cSfDataptsThicknessCmbBx_SelectedIndexChanged(object sender, EventArgs e)
        {
        /**************************************************************
        *   Function Name   : m_cSfDataptsThicknessCmbBx_SelectedIndexChanged()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            StyleChanged();
            m_objGraphControl.DataPointThickness = short.Parse(m_cSfDataptsThicknessCmbBx.SelectedItem.ToString());
        }
        private void m_cSfLineThicknessCmbBx_SelectedIndexChanged(object sender, EventArgs e)
        {
        /**************************************************************
        *   Function Name   : m_cSfLineThicknessCmbBx_SelectedIndexChanged()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            StyleChanged();
            m_objGraphControl.LineThickness = short.Parse(m_cSfLineThicknessCmbBx.SelectedItem.ToString());
        }
        private void m_cSeriesLstBx_SelectedIndexChanged(object sender, EventArgs e)
        {
        /**************************************************************
        *   Function Name   : m_cSeriesLstBx_SelectedIndexChanged()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {
                UpdateSelectedProperties();
                StyleChanged();
                if (m_cSfLineThicknessCmbBx.SelectedItem != null)
                {
                    m_objGraphControl.LineThickness = short.Parse(m_cSfLineThicknessCmbBx.SelectedItem.ToString());
                }
                if (m_cSfDataptsThicknessCmbBx.SelectedItem != null)
                {
                    m_objGraphControl.DataPointThickness = short.Parse(m_cSfDataptsThicknessCmbBx.SelectedItem.ToString());
                }
                m_objGraphControl.LineColor = m_cSfLineColorCmbBx.InnerRectColor;
                m_objGraphControl.DataPointColor = m_cSfDataptsColorCmbBx.InnerRectColor;
            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("GwSeriesFormatPage:m_cSeriesLstBx_SelectedIndexChanged");
                #endif 
            }
        }
        private void m_cSeriesLstBx_Enter(object sender, EventArgs e)
        {
        /**************************************************************
        *   Function Name   : m_cSeriesLstBx_Enter()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            SaveSettings();

        }
        private void m_cSfLineColorCmbBx_x_ColorChange(object sender, ColorPickCtrl.ColorButtonEventHandlerArgs e)
        {
        /**************************************************************
        *   Function Name   : m_cSfLineColorCmbBx_x_ColorChange()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            StyleChanged();
            m_objGraphControl.LineColor = m_cSfLineColorCmbBx.InnerRectColor;
        }
        private void m_cSfLineStyleCmbBx_SelectedIndexChanged(object sender, EventArgs e)
        {
        /**************************************************************
        *   Function Name   : m_cSfLineStyleCmbBx_SelectedIndexChanged()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {
                StyleChanged();
                // having only three styles
                if (this.m_cSfLineStyleCmbBx.SelectedIndex == 0)
                {
                    m_objGraphControl.LineStyle = GraphicsControlTest.SeriesLine.LINE;
                    this.Invalidate();
                }
                else if (this.m_cSfLineStyleCmbBx.SelectedIndex == 1)
                {
                    m_objGraphControl.LineStyle = GraphicsControlTest.SeriesLine.DOT;
                    this.Invalidate();
                }
                else if (this.m_cSfLineStyleCmbBx.SelectedIndex == 2)
                {
                    m_objGraphControl.LineStyle = GraphicsControlTest.SeriesLine.DASH;
                    this.Invalidate();
                }
            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("GwSeriesFormatPage:m_cSfLineStyleCmbBx_SelectedIndexChanged");
                #endif 
            }

        }
        private void m_cSfDataptsColorCmbBx_ColorChange(object sender, ColorPickCtrl.ColorButtonEventHandlerArgs e)
        {
        /**************************************************************
        *   Function Name   : m_cSfDataptsColorCmbBx_ColorChange()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {
                StyleChanged();
                m_objGraphControl.DataPointColor = m_cSfDataptsColorCmbBx.InnerRectColor;
            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("GwSeriesFormatPage:m_cSfDataptsColorCmbBx_ColorChange");
                #endif 
            }
        }
        private void m_cSfDataptsStyleCmbBx_SelectedIndexChanged(object sender, EventArgs e)
        {
        /**************************************************************
        *   Function Name   : m_cSfDataptsStyleCmbBx_SelectedIndexChanged()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {
                StyleChanged();
                if (this.m_cSfDataptsStyleCmbBx.SelectedIndex == 0)
                {
                    m_objGraphControl.DataPointStyle = GraphicsControlTest.DataPointStyle.Diamond;
                    this.Invalidate();
                }
                else if (this.m_cSfDataptsStyleCmbBx.SelectedIndex == 1)
                {
                    m_objGraphControl.DataPointStyle = GraphicsControlTest.DataPointStyle.Dot;
                    this.Invalidate();
                }
                else if (this.m_cSfDataptsStyleCmbBx.SelectedIndex == 2)
                {
                    m_objGraphControl.DataPointStyle = GraphicsControlTest.DataPointStyle.Cross;
                    this.Invalidate();
                }
                else if (this.m_cSfDataptsStyleCmbBx.SelectedIndex == 3)
                {
                    m_objGraphControl.DataPointStyle = GraphicsControlTest.DataPointStyle.X;
                    this.Invalidate();
                }
                else if (this.m_cSfDataptsStyleCmbBx.SelectedIndex == 4)
                {
                    m_objGraphControl.DataPointStyle = GraphicsControlTest.DataPointStyle.Square;
                    this.Invalidate();
                }
                else if (this.m_cSfDataptsStyleCmbBx.SelectedIndex == 5)
                {
                    m_objGraphControl.DataPointStyle = GraphicsControlTest.DataPointStyle.Triangle;
                    this.Invalidate();
                }
            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("Exception - GwSeriesFormatPage::m_cSfDataptsStyleCmbBx_SelectedIndexChanged");
                #endif 
            }

        }
        public void CheckRunEvent()
        {
        /**************************************************************
        *   Function Name   : CheckRunEvent()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {

                bool bIsXGwDataValid = false;
                bool bIsYGwDataValid = false;
                Int32 nSeriesCount = m_objGwSeriesManager.GetSeriesCount();
                GwSeries objGwSeries = null;
                GwData objGwData = null;

                for (int i = 0; i < nSeriesCount; i++)
                {
                    objGwSeries = m_objGwSeriesManager.GetSeries(i);
                    if (objGwSeries != null)
                    {
                        objGwData = objGwSeries.XGwData;
                        if (objGwData != null && objGwData.Instrument != null)
                        {
                            IAcquisitionData objAcqData = objGwData.Instrument.GetAcquisitionDataInterface();
                            if (objAcqData != null && objAcqData.IsValid)
                            {
                                bIsXGwDataValid = true;
                            }
                        }

                        objGwData = objGwSeries.YGwData;
                        if (objGwData != null && objGwData.Instrument != null)
                        {
                            IAcquisitionData objAcqData = objGwData.Instrument.GetAcquisitionDataInterface();
                            if (objAcqData != null && objAcqData.IsValid)
                            {
                                bIsYGwDataValid = true;
                            }
                        }

                    }
                    if (bIsXGwDataValid)
                    {
                        if (bIsYGwDataValid)
                            break;
                    }
                }

                if (bIsXGwDataValid && bIsYGwDataValid != false)
                {
                    this.m_cSfLineThicknessCmbBx.Enabled = true;
                    this.m_cSfLineStyleCmbBx.Enabled = true;
                    this.m_cSfLineColorCmbBx.Enabled = true;
                    this.m_cSfDataptsStyleCmbBx.Enabled = true;
                    this.m_cSfDataptsThicknessCmbBx.Enabled = true;
                    this.m_cSfDataptsColorCmbBx.Enabled = true;
                    this.m_cSeriesLstBx.Enabled = true;
                    this.m_cSfSeriesTypeCmbBx.Enabled = true;

                }
                else
                {
                    if (false == bIsXGwDataValid && false == bIsYGwDataValid && nSeriesCount > 0)
                    {
                        this.m_cSeriesLstBx.Enabled = true;
                        this.m_cSfSeriesTypeCmbBx.Enabled = true;
                    }
                    else
                    {
                        this.m_cSfLineThicknessCmbBx.Enabled = false;
                        this.m_cSfLineStyleCmbBx.Enabled = false;
                        this.m_cSfLineColorCmbBx.Enabled = false;
                        this.m_cSfDataptsStyleCmbBx.Enabled = false;
                        this.m_cSfDataptsThicknessCmbBx.Enabled = false;
                        this.m_cSfDataptsColorCmbBx.Enabled = false;
                        this.m_cSeriesLstBx.Enabled = false;
                        this.m_cSfSeriesTypeCmbBx.Enabled = false;
                    }
                }
            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("Exception - GwSeriesFormatPage::CheckRunEvent");
                #endif 
            }
        }
        private void StyleChanged()
        {
        /**************************************************************
        *   Function Name   : StyleChanged()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            GwPropertiesDlg objGwPropertiesDlg = null;
            objGwPropertiesDlg = GetParentDlg();
            if (objGwPropertiesDlg != null)
            {
                objGwPropertiesDlg.SetApplyButton(true);
            }
            UpdateGraphStyle();
        }
        private void UpdateGraphStyle()
        {
        /**************************************************************
        *   Function Name   : UpdateGraphStyle()
        *   Description     : 
        *   Parameters      :
        *   Return          : 
        **************************************************************/
            try
            {
                if (false == m_bInitializing)
                {
                    if (m_objTempPrevSeriesFormat != null)
                    {
                        m_objTempPrevSeriesFormat.SeriesType = (GwSeriesFormat.SeriesTypeStyle)m_cSfSeriesTypeCmbBx.SelectedIndex;
                        m_objTempPrevSeriesFormat.SeriesLineStyle = (GwSeriesFormat.LineStyle)m_cSfLineStyleCmbBx.SelectedIndex;
                        m_objTempPrevSeriesFormat.SeriesLineThickness = Convert.ToInt32(m_cSfLineThicknessCmbBx.SelectedItem.ToString(), 10);
                        m_objTempPrevSeriesFormat.SeriesDataPtThickness = Convert.ToInt32(m_cSfDataptsThicknessCmbBx.SelectedItem.ToString(), 10);
                        m_objTempPrevSeriesFormat.SeriesDataPointStyle = (GwSeriesFormat.DataPointStyle)m_cSfDataptsStyleCmbBx.SelectedIndex;
                    }
                }
            }
            catch
            {
                #if DEBUG
                Trace.WriteLine("Exception - GwSeriesFormat::UpdateGraphStyle");
                #endif 
            }
        }
        #endregion
    }
}
