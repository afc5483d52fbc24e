/*
 * Builds and wires the editing form for a bank of filters, one row of controls per filter, with
 * the charts and the sampling-rate tables the rest of the class works on. The constructor sets the
 * thread culture, sizes every per-filter array from the count it is given, and calls
 * InitializeComponent. It then fills a fixed table of sampling rates, creates the row controls and
 * allocates the coefficient arrays. It attaches event handlers last. Per-filter state lives in
 * parallel arrays indexed 0 to intNoOfFilters - 1, and rate state lives in 11-entry arrays indexed
 * like arrSamplingFrequency. The order matters because rows and listeners reach into
 * designer-created controls, and some handlers fire while rows are still being built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using ComplexLibrary;
using System.Threading;

namespace BiQuad
{
	public partial class BiQuadSCSMainForm : System.Windows.Forms.Form
	{
        private Syncfusion.Windows.Forms.Chart.ChartSeries series1;

        private Syncfusion.Windows.Forms.Chart.ChartSeries series2;

        private Syncfusion.Windows.Forms.Chart.ChartSeries series3;

        private Syncfusion.Windows.Forms.Chart.ChartSeriesCollection DisplayFrequencySeries;

        private Syncfusion.Windows.Forms.Chart.ChartSeriesCollection DisplayLinearFrequencySeries;

        private Syncfusion.Windows.Forms.Chart.ChartSeriesCollection DisplayPhaseSeries;
		
		/// <summary>
		/// Number of filter rows, taken from the constructor argument before InitializeComponent
		/// runs; every per-filter array and every row of controls is sized from it, so it has to
		/// stay fixed for the life of the form.
		/// </summary>
		private int		intNoOfFilters;

		/// <summary>
		/// The nine arrays from lblFilterNum through arrPbrText are parallel: index i in each holds
		/// a control of the same filter row, which is shown to the user as number i + 1.
		/// </summary>
		private Label[]        lblFilterNum;
		private CheckBox[]      chkFilterStatus;
		private ComboBox[]      cboFilterType;
		private ComboBox[]      cboFilterSubType;
		private TextBox[]       arrFcText;
		private TextBox[]       arrGainText;
		private TextBox[]       arrBWText;
		private TextBox[]       arrQText;
		private TextBox[]       arrPbrText;
        private ContextMenu contextMenu1;
        private ToolTip toolTip1;
	    private ContextMenu contextMenu2;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PrintDialog printDialog1;
        /// <summary>
        /// One checked flag per filter, allocated in the constructor and starting false as new bool
        /// arrays do.
        /// </summary>
        private bool[] arrFilterCheckedStatus;
        private bool blnCloseFocused;
        
        MenuItem mnuEditFrequencyResponseXAxis;
        MenuItem mnuEditFrequencyResponseYAxis;
        private System.Drawing.Printing.PrintDocument printPreviewDocument;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private AxisEditForm frmEditForm;
        private MenuItem FilterDataPrintMenu;

        /// <summary>
        /// Indexed [filter, sampling-rate index, coefficient]; the middle dimension has 11 slots to
        /// line up with arrSamplingFrequency, and each filter has three values per rate in this
        /// array and three more in arrFilterCoefficientsB.
        /// </summary>
        double[,,] arrFilterCoefficientsA;

        double[,,] arrFilterCoefficientsB;
       

        private string strBiQuadComponentName;

        /// <summary>
        /// Eleven flags, one per entry of arrSamplingFrequency, sharing its index.
        /// </summary>
        private bool[] arrSamplingFrequencyStatus;

        /// <summary>
        /// Fixed table of 11 sampling rates in hertz, filled in the constructor in ascending order;
        /// its index is the rate index used by the coefficient arrays and the other 11-entry
        /// arrays.
        /// </summary>
        private double[]	arrSamplingFrequency;

        /// <summary>
        /// Eleven strings, one per sampling-rate index, allocated empty in the constructor.
        /// </summary>
        private string[] arrRateComponents;
        private WaitDialog waitDialog;
       
        private bool blnParameterStatus;

        private int intMinSampleFrequencyIndex;

        private bool blnFileLoaded;

        /// <summary>
        /// The frequency, bandwidth, gain, Q and pass-band-ripple validity arrays are bool arrays
        /// built with Array.CreateInstance and typed only as System.Array. Reads and writes go
        /// through GetValue and SetValue, so the values are boxed and a read needs a cast back to
        /// bool.
        /// </summary>
        private System.Array arrFrequencyValidity;

        private System.Array arrBandwidthValidity;

        private System.Array arrGainValidity;

        private System.Array arrQValidity;

        bool blnGraphFrequencyValidity = true;

        bool blnGraphBandwidthValidity = true;

        bool blnGraphGainValidity = true;

        bool blnGraphQvalidity = true;

        private bool blnMadechangestoFilterDatainGraph;

        private System.Array arrPBRValidity;

        /// <summary>
        /// String array with one more slot than there are filters.
        /// </summary>
        private System.Array arrCheckedFilters;

        private bool[] arrRecalculateFilter;

        /// <summary>
        /// Starts at -1, which is below any valid index.
        /// </summary>
        private int intPrevPtSelIndex = -1;

        private bool blnOkOrApplyClicked;

        private ComplexLibrary.Complex[] arrGraphGainValues;

        private double[] arrGraphFrequencyValues;

        private int intInc = 15;

        private Complex[] arrCompositeGraphGainValues;

        private int intPrevTabSelection = 1;

        private int intCurrentRateIndex;

        private Syncfusion.Windows.Forms.Chart.ChartCustomPointCollection cpCollection;
        
        int intcpSelectedIndex;

        /// <summary>
        /// Static, so one event is shared by every instance of this form; each constructor call
        /// replaces it with a new event that starts unsignaled.
        /// </summary>
        private static ManualResetEvent updateGDEThreadEvent;

        /// <summary>
        /// Previous checked state per filter, explicitly cleared to false in the constructor.
        /// </summary>
        private bool[] arrFilterPrevCheckedStatus;

        private Syncfusion.Windows.Forms.Chart.ChartPoint CurrentPoint;

        private bool blnMouseUpEventStatus = false;
        /// <summary>
        /// Created per instance in the constructor.
        /// </summary>
        private Mutex UpdateGDEMutex;
        private int intFilterCheckCount;
        private bool blnReCalculate = false;

        /// <summary>
        /// Maps a string key to a colour; starts empty.
        /// </summary>
        Dictionary<string, System.Drawing.Color> previousColorMap = new Dictionary<string, System.Drawing.Color>();

        private double dblCurrentSampleFrequency;
        
        private bool blnFilterDataEdit;
        /// <summary>
        /// Set while the Q or bandwidth handler writes the other box, so that box's handler does
        /// not write back into the one being typed in.
        /// </summary>
        private bool blnDerivingQOrBandwidth;
        
        bool blnZoomingChecked;

        private int intCustomPointSelected;

        private int intFilterCount;

        private bool blnInitializedListCheckBoxes;

        private bool[] arrFilterChanged;

        private bool[] arrFilterCheckedStatusChanged;

        /// <summary>
        /// Overwritten in InitializeDynamicComponents with graphPanel's back colour, so the value
        /// given here is used only until the rows are built.
        /// </summary>
        private System.Drawing.Color disableBackColor = new System.Drawing.Color();

        private bool allFilterDisableFlag = true;

        /// <summary>
        /// The two flag arrays below hold one checked state per filter for the two checked list
        /// boxes; the constructor sizes both to intNoOfFilters and clears them to false.
        /// </summary>
        bool[] checkedListBox1checkedStatus;
        bool[] checkedListBox2checkedStatus;

        /// <summary>
        /// A second custom-point collection bound to the same chart area as cpCollection.
        /// </summary>
        private Syncfusion.Windows.Forms.Chart.ChartCustomPointCollection cpCollectionBackUp;

        private System.Windows.Forms.MenuItem mnuFilterDataPrintPreview;
        private System.Windows.Forms.MenuItem mnuFilterDataPrint;
        private System.Windows.Forms.MenuItem mnuFilterDataHelp;
        private System.Windows.Forms.MenuItem mnuFrequencyResponsePrintPreview;
        private System.Windows.Forms.MenuItem mnuFrequencyResponsePrint;
        private System.Windows.Forms.MenuItem mnuFrequencyLogScale;
        private System.Windows.Forms.MenuItem mnuFrequencyGraphPrint;
        private MenuItem mnuZoom;

        /// <summary>
        /// Holds the culture the thread had when the form was constructed, captured before the
        /// constructor replaces it.
        /// </summary>
        private CultureInfo ci;

        bool blnKeyPressExpiry;
        int intPageCount;

        bool blnPrintedLinear;

        private System.Windows.Forms.Panel filterDataPanel;
        private System.Windows.Forms.Panel graphPanel2;
        private Syncfusion.Windows.Forms.Chart.ChartControl chartControl3;
        private Syncfusion.Windows.Forms.Chart.ChartControl chartControl1;
        private System.Windows.Forms.Label lblGraphGain;
        private System.Windows.Forms.Label lblGraphFrequency;
        private System.Windows.Forms.TextBox txtGraphQ;
        private System.Windows.Forms.TextBox txtGraphBW;
        private System.Windows.Forms.Label lblGraphQ;
        private System.Windows.Forms.Label lblGraphBW;
        private System.Windows.Forms.ComboBox cboGraphFilterSubType;
        private System.Windows.Forms.Label lblGraphFilterSubType;
        private System.Windows.Forms.ComboBox cboGraphFilterType;
        private System.Windows.Forms.Label lblGraphFilterType;
        private System.Windows.Forms.Label lblGraphFilterNumber;
        private System.Windows.Forms.Label lblGraphFilterNo;
        private System.Windows.Forms.CheckedListBox chklstCheckedListBox1;
        private System.Windows.Forms.Button btnFrequencyResponseApply;
        private System.Windows.Forms.TextBox txtGraphGain;
        private System.Windows.Forms.TextBox txtGraphFrequency;
        private Syncfusion.Windows.Forms.Chart.ChartControl chartControl2;
        private System.Windows.Forms.CheckedListBox chkcheckedListBox2;
        private System.Windows.Forms.Panel graphPanel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblGraph;
        private System.Windows.Forms.Label lblSubType;
        private System.Windows.Forms.Label lblGain;
        private System.Windows.Forms.Label lblFc;
        private System.Windows.Forms.Label lblQ;
        private System.Windows.Forms.Label lblBw;
        private System.Windows.Forms.CheckBox chkCheckAllStatus;
        private System.Windows.Forms.Label lblFilterName;
        private System.Windows.Forms.Button btnBiQuadOk;
        private System.Windows.Forms.Button btnBiQuadCancel;
        private System.Windows.Forms.Button btnBiQuadApply;
        private System.Windows.Forms.Button btnFileSave;
        private System.Windows.Forms.Button btnFileLoadData;
        private System.Windows.Forms.Label filterLabel;
        private System.Windows.Forms.GroupBox FrequencyResponsegroupBox;
        private System.Windows.Forms.GroupBox PhaseResponsegroupBox;
        public System.Windows.Forms.GroupBox filterDatagroupBox;
        private System.Windows.Forms.Button closebutton;
        private System.Windows.Forms.TrackBar trackBar1;
        private bool blnGraphAllPassSelected;
        private System.Windows.Forms.TextBox currentFocusedTextBox;
        private System.Windows.Forms.Label MaxLabel;
        private System.Windows.Forms.Label Minlabel;
        private System.Windows.Forms.Label dbHzLabel;
        private System.Windows.Forms.GroupBox slidergroupBox;

        /// <summary>
        /// Plain wrapper over strBiQuadComponentName with no checks, so null or empty values are
        /// stored as given.
        /// </summary>
        public string ComponentName
        {
            get
            {
                return strBiQuadComponentName; 
            }
            set
            {
                strBiQuadComponentName = value; 
            }
        }

        /// <summary>
        /// Reads and writes lblFilterName directly, so it works only after InitializeComponent has
        /// created that label, which the constructor does.
        /// </summary>
        public string LabelText
        {
            get { return lblFilterName.Text; }
            set { lblFilterName.Text = value; }
        }

		/// <summary>
		/// A count of zero gives empty arrays and no rows. A negative count gets through
		/// InitializeComponent and then throws when the first per-filter array is created.
		/// </summary>
		public BiQuadSCSMainForm(int noOfFormFilters)
		{
            // Saved before the switch below, so ci keeps the culture the thread had before this
            // form changed it.
            ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Sets both the culture and the UI culture of the current thread, so the change
            // outlasts this form and governs number parsing and formatting on this thread. Only
            // the listed LCIDs keep their own language; any other, for example French with LCID
            // 1036, falls to en-US and parses "1.5" with a dot as the decimal separator.
            switch (ci.LCID)
            {
                case 1030: //Danish
                    {
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("da-DK");
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("da-DK");
                    }
                    break;
                case 1031: //Germany
                    {
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                    }
                    break;
                case 1033: //US
                    {
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                    }
                    break;
                case 1041: //Japan
                    {
                        System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("ja-JP");
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja-JP");
                    }
                    break;
                case 1042: //Korea
                    {
                        System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("ko-KR");
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("ko-KR");
                    }
                    break;
                case 2052: //China
                    {
                        System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
                    }
                    break;
                default:
                    {
                        System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                    }
                    break;
            }

			//
			// Required for Windows Form Designer support
			//
            intNoOfFilters = noOfFormFilters;
            // Creates the designer controls; everything below that touches the charts, panels,
            // buttons or toolTip1 depends on this call having run first.
            InitializeComponent();
            blnParameterStatus = true;
            // These three arrays have 11 entries each, one per sampling rate filled in below.
            arrSamplingFrequencyStatus = new bool[11];
            arrSamplingFrequency = new double[11];
            arrRateComponents = new string[11];
            blnFileLoaded = false;
            // All five validity arrays have one entry per filter.
            arrFrequencyValidity = Array.CreateInstance(typeof(bool), intNoOfFilters);
            arrBandwidthValidity = Array.CreateInstance(typeof(bool), intNoOfFilters);
            arrGainValidity = Array.CreateInstance(typeof(bool), intNoOfFilters);
            arrQValidity = Array.CreateInstance(typeof(bool), intNoOfFilters);
            arrPBRValidity = Array.CreateInstance(typeof(bool), intNoOfFilters);
            // Sized intNoOfFilters + 1, one slot more than the validity arrays above.
            arrCheckedFilters = Array.CreateInstance(typeof(String), intNoOfFilters + 1);

            // Every filter starts out valid in each field, so a row the user never edits does not
            // count as invalid.
            for (int i = 0; i < intNoOfFilters; i++)
            {
                arrFrequencyValidity.SetValue(true, i);
                arrFrequencyValidity.SetValue(true, i);
                arrBandwidthValidity.SetValue(true, i);
                arrGainValidity.SetValue(true, i);
                arrQValidity.SetValue(true, i);
                arrPBRValidity.SetValue(true, i);
            }
            blnOkOrApplyClicked = false;
            // One recalculate flag per filter, all false to start.
            arrRecalculateFilter = new bool[intNoOfFilters];

            // Rate index 0 is 8000 Hz and index 10 is 192000 Hz; for example index 5 is 44100, so
            // arrFilterCoefficientsA[f, 5, k] holds filter f's values at 44.1 kHz.
            arrSamplingFrequency[0] = 8000;
            arrSamplingFrequency[1] = 12000;
            arrSamplingFrequency[2] = 16000;
            arrSamplingFrequency[3] = 24000;
            arrSamplingFrequency[4] = 32000;
            arrSamplingFrequency[5] = 44100;
            arrSamplingFrequency[6] = 48000;
            arrSamplingFrequency[7] = 88200;
            arrSamplingFrequency[8] = 96000;
            arrSamplingFrequency[9] = 176400;
            arrSamplingFrequency[10] = 192000;

            arrFilterCheckedStatus = new bool[intNoOfFilters];
            // All three charts get the same font here, overriding whatever the designer set.
            chartControl1.Font = new System.Drawing.Font("Verdana", 9.75F);
            chartControl2.Font = new System.Drawing.Font("Verdana", 9.75F);
            chartControl3.Font = new System.Drawing.Font("Verdana", 9.75F);
            // The third chart starts hidden; addListeners gives it the same context menu and key
            // handler as chartControl1.
            chartControl3.Visible = false;
            
            // Only the arrays are allocated here. InitializeDynamicComponents fills them, so it
            // has to run after these lines and after InitializeComponent, because it adds the
            // controls to graphPanel.
            lblFilterNum = new Label[intNoOfFilters];
            chkFilterStatus = new CheckBox[intNoOfFilters];
            cboFilterType = new ComboBox[intNoOfFilters];
            cboFilterSubType = new ComboBox[intNoOfFilters];
            arrFcText = new TextBox[intNoOfFilters];
            arrBWText = new TextBox[intNoOfFilters];
            arrGainText = new TextBox[intNoOfFilters];
            arrQText = new TextBox[intNoOfFilters];
            arrPbrText = new TextBox[intNoOfFilters];

            // The two change-tracking arrays have one flag per filter, all false.
            arrFilterChanged = new bool[intNoOfFilters];
            arrFilterCheckedStatusChanged = new bool[intNoOfFilters];

            checkedListBox1checkedStatus = new bool[intNoOfFilters];
            checkedListBox2checkedStatus = new bool[intNoOfFilters];
            for (int i = 0; i < intNoOfFilters; i++)
            {
                checkedListBox1checkedStatus[i] = false;
                checkedListBox2checkedStatus[i] = false;
            }

            // While this builds each row, setting a check box to Checked fires
            // OnFilterCheckedStatusChanged. That happens before the coefficient arrays,
            // cpCollection, updateGDEThreadEvent and arrFilterPrevCheckedStatus below are created,
            // so anything that handler reads during construction has to exist by this point.
            InitializeDynamicComponents();
            // Both coefficient arrays are sized [filters, 11 rates, 3] and start at zero.
            arrFilterCoefficientsA = new double[intNoOfFilters, 11,3];
            arrFilterCoefficientsB = new double[intNoOfFilters, 11,3];

           
            // Subscribed through the type name, so myEvent is a static event shared by every
            // AxisEditForm rather than tied to frmEditForm.
            AxisEditForm.myEvent += new AxisEditForm.FormEvent(AxisEditForm_myEvent);

            // Both custom-point collections are bound to chartControl1's chart area.
            cpCollection = new Syncfusion.Windows.Forms.Chart.ChartCustomPointCollection(this.chartControl1.ChartArea);
            cpCollectionBackUp = new Syncfusion.Windows.Forms.Chart.ChartCustomPointCollection(this.chartControl1.ChartArea);

            updateGDEThreadEvent = new ManualResetEvent(false);

            arrFilterPrevCheckedStatus = new bool[intNoOfFilters];

            for (int i = 0; i < intNoOfFilters; i++)
            {
                arrFilterPrevCheckedStatus[i] = false;
            }

            this.blnMouseUpEventStatus = false;
            // A new, unnamed mutex, not initially owned by this thread.
            this.UpdateGDEMutex = new Mutex();

            // Starts at -1, below any valid index.
            intCustomPointSelected = -1;

            // Runs last, once every designer and row control exists, since it attaches handlers to
            // them.
            addListeners();

		}

        /// <summary>
        /// This must run after InitializeComponent, since it attaches handlers to designer-created
        /// controls. Many controls of different types share textBox_GotFocus, so that handler
        /// receives senders of several kinds.
        /// </summary>
        private void addListeners()
        {
            this.btnBiQuadOk.Click += new EventHandler(OnFilterDataOk);
            this.btnBiQuadCancel.Click += new EventHandler(OnFilterDataCancel);
            this.btnBiQuadApply.Click += new EventHandler(OnFilterDataApply);
            // The buttons, list boxes and charts all route GotFocus to textBox_GotFocus, so that
            // handler receives senders that are not text boxes.
            this.btnBiQuadApply.GotFocus += new EventHandler(textBox_GotFocus);

            this.btnFileSave.Click += new EventHandler(OnFilterDataSave);
            this.btnFileSave.GotFocus += new EventHandler(textBox_GotFocus);

            this.btnFileLoadData.Click += new EventHandler(OnFilterDataLoad);
            this.btnFileLoadData.GotFocus += new EventHandler(textBox_GotFocus);

            this.chkCheckAllStatus.CheckedChanged += new EventHandler(OnchkCheckAllStatusChanged);

            // ItemCheck fires before the list box updates the item's state, so the handler sees
            // the new value in its event arguments, not yet in the control.
            this.chkcheckedListBox2.ItemCheck += new ItemCheckEventHandler(CheckedListBox2_ItemCheckChanged);
            this.chkcheckedListBox2.GotFocus += new EventHandler(textBox_GotFocus);

            // Graph-panel edits are checked on Validating, which runs when focus leaves the box
            // and can be cancelled to keep focus there.
            this.txtGraphQ.Validating += new System.ComponentModel.CancelEventHandler(GraphQText_Validating);
            this.txtGraphBW.Validating += new System.ComponentModel.CancelEventHandler(GraphBandWidthText_Validating);

            this.cboGraphFilterSubType.SelectedIndexChanged += new EventHandler(OnGraphFilterSubTypeChanged);

            this.cboGraphFilterType.SelectedIndexChanged += new EventHandler(OnGraphFilterTypeChanged);
            
            this.chklstCheckedListBox1.ItemCheck += new ItemCheckEventHandler(chklstCheckedListBox1_ItemCheckChanged);
            this.chklstCheckedListBox1.GotFocus += new EventHandler(textBox_GotFocus);

            this.btnFrequencyResponseApply.Click += new EventHandler(btnFrequencyResponseApply_Click);
            this.txtGraphGain.Validating += new System.ComponentModel.CancelEventHandler(GraphGainText_Validating);
            this.txtGraphFrequency.Validating += new System.ComponentModel.CancelEventHandler(GraphFrequencyText_Validating);

            this.chartControl1.MouseUp += new MouseEventHandler(chartControl1_MouseUp);
            this.chartControl1.MouseMove += new MouseEventHandler(chartControl1_MouseMove);
            this.chartControl1.MouseDown += new MouseEventHandler(chartControl1_MouseDown);

            this.chartControl1.GotFocus += new EventHandler(textBox_GotFocus);
            this.chartControl2.GotFocus += new EventHandler(textBox_GotFocus);
            this.chartControl3.GotFocus += new EventHandler(textBox_GotFocus);
            this.chartControl1.ChartAreaPaint += new PaintEventHandler(chartControl1_ChartAreaPaint);
            this.chartControl2.ChartAreaPaint += new PaintEventHandler(chartControl2_ChartAreaPaint);
            this.chartControl3.ChartAreaPaint += new PaintEventHandler(chartControl3_ChartAreaPaint);
            // Chained assignment: chartControl1 and chartControl3 share the same contextMenu1
            // instance.
            this.chartControl1.ContextMenu = this.chartControl3.ContextMenu = this.contextMenu1;
            this.filterDataPanel.ContextMenu = this.contextMenu2;
            // All three charts send KeyDown to chartControl1_KeyDown, so that handler has to work
            // out which chart sent the event.
            this.chartControl1.KeyDown += new KeyEventHandler(chartControl1_KeyDown);
            this.chartControl2.KeyDown += new KeyEventHandler(chartControl1_KeyDown);
            this.chartControl3.KeyDown += new KeyEventHandler(chartControl1_KeyDown);
            this.chartControl2.MouseDown += new MouseEventHandler(chartControl2_MouseDown);
            this.trackBar1.GotFocus += new EventHandler(trackBar1_GotFocus);
            this.trackBar1.LostFocus += new EventHandler(trackBar1_LostFocus);
            // Closing is cancellable, so OnFormClosing can stop the form from closing.
            this.Closing += new CancelEventHandler(OnFormClosing);
        }

        /// <summary>
        /// Builds one row per filter on graphPanel at y = 40 + 30 * i, moving x right by each
        /// control's width plus a gap. In row 0 the label sits at x 6, the check box at 34, the
        /// type combo at 86, the subtype at 176, fc at 284, gain at 338, bandwidth at 397, Q at 453
        /// and pass-band ripple at 522. Later rows start at x 4, so they sit 2 pixels left of row
        /// 0.
        /// </summary>
        private void InitializeDynamicComponents()
        {
            int x = 6;
            int y = 40;

            for (int i = 0; i < this.intNoOfFilters; i++)
            {
                // Label Creation and placement on panel
                this.lblFilterNum[i] = new Label();
                this.lblFilterNum[i].Name = "filterNum" + i;
                this.lblFilterNum[i].Text = (i + 1).ToString();
                this.lblFilterNum[i].Location = new System.Drawing.Point(x, y);
                this.lblFilterNum[i].Size = new System.Drawing.Size(24, 20);

                this.lblFilterNum[i].TextAlign = ContentAlignment.MiddleCenter;
                // The label's GotFocus goes to the shared focus handler.
                this.lblFilterNum[i].GotFocus +=new EventHandler(textBox_GotFocus);
                this.graphPanel.Controls.Add(this.lblFilterNum[i]);
                x += this.lblFilterNum[i].Size.Width + 4;


                //chkFilterStatus and its parameter setting
                this.chkFilterStatus[i] = new CheckBox();
                this.chkFilterStatus[i].Name = "filterStatus" + i;
                this.chkFilterStatus[i].Location = new System.Drawing.Point(x, y);
                this.chkFilterStatus[i].Size = new System.Drawing.Size(48, 20);
                this.chkFilterStatus[i].CheckAlign = ContentAlignment.BottomCenter;
                // Each row's check box gets its own tooltip entry on the shared toolTip1.
                toolTip1.SetToolTip(this.chkFilterStatus[i], "Check To Graph");
                this.chkFilterStatus[i].CheckedChanged += new EventHandler(OnFilterCheckedStatusChanged);
                // The handler is attached before Checked is set, and a new check box starts
                // unchecked, so this line fires OnFilterCheckedStatusChanged once for every row
                // during construction.
                this.chkFilterStatus[i].Checked = true;
                this.chkFilterStatus[i].GotFocus += new EventHandler(textBox_GotFocus);
                this.graphPanel.Controls.Add(this.chkFilterStatus[i]);
                x += this.chkFilterStatus[i].Size.Width + 4;



                //cboFilterType and its parameter setting
                this.cboFilterType[i] = new ComboBox();
                this.cboFilterType[i].Name = "filterType" + i;
                this.cboFilterType[i].Location = new System.Drawing.Point(x, y);
                this.cboFilterType[i].Size = new System.Drawing.Size(84, 20);
                this.cboFilterType[i].Items.AddRange(new object[] { "AllPass", "High Pass", "Low Pass", "EQ", "Phase Shift", "Notch", "Treble Shelf", "Bass Shelf" });
                this.cboFilterType[i].DropDownStyle = ComboBoxStyle.DropDownList;
                // SelectedIndex is set before OnFilterTypeChanged is attached, so no type-change
                // event fires here and every row starts on "AllPass".
                this.cboFilterType[i].SelectedIndex = 0;
                this.cboFilterType[i].SelectedIndexChanged += new EventHandler(OnFilterTypeChanged);
                this.cboFilterType[i].GotFocus += new EventHandler(textBox_GotFocus);
                this.graphPanel.Controls.Add(this.cboFilterType[i]);
                x += this.cboFilterType[i].Size.Width + 6;


                //cboFilterSubType and its parameter setting
                this.cboFilterSubType[i] = new ComboBox();
                this.cboFilterSubType[i].Name = "filterSubType" + i;
                this.cboFilterSubType[i].Location = new System.Drawing.Point(x, y);
                this.cboFilterSubType[i].Size = new System.Drawing.Size(102, 20);
                // The subtype combo starts disabled and no selection is made, so its SelectedIndex
                // stays -1 and OnFilterSubTypeChanged does not fire while the row is built.
                this.cboFilterSubType[i].Items.AddRange(new object[] { "Butterworth 1", "Butterworth 2", "Bessel 2", "Linkwitz Riley 2", "Variable Q 2" });
                this.cboFilterSubType[i].DropDownStyle = ComboBoxStyle.DropDownList;
                this.cboFilterSubType[i].Enabled = false;
                this.cboFilterSubType[i].SelectedIndexChanged += new EventHandler(OnFilterSubTypeChanged);
                this.cboFilterSubType[i].GotFocus += new EventHandler(textBox_GotFocus);
                this.graphPanel.Controls.Add(this.cboFilterSubType[i]);
                x = x + this.cboFilterSubType[i].Size.Width + 6;
               

                // FC text Box and parameter setting
                this.arrFcText[i] = new TextBox();
                this.arrFcText[i].Name = "fcText" + i;
                this.arrFcText[i].Location = new System.Drawing.Point(x, y);
                this.arrFcText[i].Size = new System.Drawing.Size(48, 20);
                // The parameter boxes start empty and disabled, so their Validating handlers do
                // not run until something enables them.
                this.arrFcText[i].Text = "";
                this.arrFcText[i].Enabled = false;

                // Assigned on every pass with the same panel colour; the last pass leaves the
                // value that the rest of the class sees.
                this.disableBackColor = graphPanel.BackColor;
                this.arrFcText[i].Validating += new CancelEventHandler(FrequencyText_Validating);
                // TextChanged fires on every keystroke and on every programmatic Text assignment,
                // and Validating fires only when focus leaves the box.
                this.arrFcText[i].TextChanged += new EventHandler(Frequency_TextChanged);
                this.arrFcText[i].GotFocus += new EventHandler(textBox_GotFocus);
                this.arrFcText[i].LostFocus += new EventHandler(textBox_LostFocus);
                this.arrFcText[i].KeyPress += new KeyPressEventHandler(textBox_KeyPress);
                graphPanel.Controls.Add(this.arrFcText[i]);
                x = x + this.arrFcText[i].Size.Width + 6;


                // GainText Box and parameter setting
                this.arrGainText[i] = new TextBox();
                this.arrGainText[i].Name = "gainText" + i;
                this.arrGainText[i].Location = new System.Drawing.Point(x, y);
                this.arrGainText[i].Size = new System.Drawing.Size(53, 20);
                this.arrGainText[i].Text = "";
                this.arrGainText[i].Enabled = false;
                this.arrGainText[i].Validating += new CancelEventHandler(GainText_Validating);
                this.arrGainText[i].TextChanged += new EventHandler(Gain_TextChanged);
                this.arrGainText[i].GotFocus += new EventHandler(textBox_GotFocus);
                this.arrGainText[i].LostFocus += new EventHandler(textBox_LostFocus);
                this.arrGainText[i].KeyPress += new KeyPressEventHandler(textBox_KeyPress);
                graphPanel.Controls.Add(this.arrGainText[i]);
                x = x + this.arrGainText[i].Size.Width + 6;


                // BWText Box and parameter setting
                this.arrBWText[i] = new TextBox();
                this.arrBWText[i].Name = "bwText" + i;
                this.arrBWText[i].Location = new System.Drawing.Point(x, y);
                this.arrBWText[i].Size = new System.Drawing.Size(50, 20);
                this.arrBWText[i].Text = "";
                this.arrBWText[i].Enabled = false;
                this.arrBWText[i].Validating += new CancelEventHandler(BandWidthText_Validating);
                this.arrBWText[i].TextChanged += new EventHandler(Bandwidth_TextChanged);
                this.arrBWText[i].GotFocus += new EventHandler(textBox_GotFocus);
                this.arrBWText[i].LostFocus += new EventHandler(textBox_LostFocus);
                this.arrBWText[i].KeyPress += new KeyPressEventHandler(textBox_KeyPress);
                graphPanel.Controls.Add(this.arrBWText[i]);
                x = x + arrBWText[i].Size.Width + 6;


                // QText Box and parameter setting
                this.arrQText[i] = new TextBox();
                this.arrQText[i].Name = "qText" + i;
                this.arrQText[i].Location = new System.Drawing.Point(x, y);
                this.arrQText[i].Size = new System.Drawing.Size(44, 20);
                this.arrQText[i].Text = "";
                this.arrQText[i].Enabled = false;
                // The Q box gets GotFocus and KeyPress handlers but no LostFocus handler, unlike
                // the frequency, gain and bandwidth boxes.
                this.arrQText[i].Validating +=new CancelEventHandler(QText_Validating);
                this.arrQText[i].TextChanged += new EventHandler(Q_TextChanged);
                this.arrQText[i].GotFocus += new EventHandler(textBox_GotFocus);
                this.arrQText[i].KeyPress += new KeyPressEventHandler(textBox_KeyPress);
                graphPanel.Controls.Add(this.arrQText[i]);
                x = x + this.arrQText[i].Size.Width + 25;



                // PBR text Box and parameter setting
                this.arrPbrText[i] = new TextBox();
                // The ripple box gets validation and change handlers, is hidden, and is not added
                // to graphPanel here.
                this.arrPbrText[i].Name = "pbrText" + i;
                this.arrPbrText[i].Location = new System.Drawing.Point(x, y);
                this.arrPbrText[i].Size = new System.Drawing.Size(96, 20);
                this.arrPbrText[i].Text = "";
                this.arrPbrText[i].Enabled = false;
                this.arrPbrText[i].Validating += new CancelEventHandler(PassBandRipple_Validating);
                this.arrPbrText[i].TextChanged += new EventHandler(PBR_TextChanged);
                x = x + this.arrPbrText[i].Size.Width + 15;
                this.arrPbrText[i].Visible = false;

                // The reset for the next row happens after the last control, so the next row
                // starts at x 4, 30 pixels lower.
                x = 4;
                y = y + 30;
            }

            // No text box counts as focused after the rows are built.
            this.currentFocusedTextBox = null;
        }
       
		/// <summary>
		/// Mono validates every child, disabled ones included, when a form closes, where the .NET
		/// Framework validates only the active control. OnFormClosing makes the parameter check
		/// itself, so closing validates nothing more.
		/// </summary>
		public override bool ValidateChildren()
		{
			return true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only on an explicit Dispose call, not from a finalizer. The
			// base Form.Dispose then disposes child controls, including the rows added to
			// graphPanel.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
