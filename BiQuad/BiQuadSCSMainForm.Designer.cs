using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;



namespace BiQuad
{
	public partial class BiQuadSCSMainForm : Form
	{
		private void InitializeComponent ()
		{
            // The container owns the tooltip created below and disposes it along with the form.
            this.components = new System.ComponentModel.Container ();
            // Text, positions, sizes and fonts for most controls come from this resource manager,
            // keyed by control name, so renaming a control in code also needs its resource keys
            // renamed.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof(BiQuadSCSMainForm));
            this.contextMenu2 = new System.Windows.Forms.ContextMenu ();
            this.FilterDataPrintMenu = new System.Windows.Forms.MenuItem ();
            this.mnuFilterDataPrintPreview = new System.Windows.Forms.MenuItem ();
            this.mnuFilterDataPrint = new System.Windows.Forms.MenuItem ();
            this.mnuFilterDataHelp = new System.Windows.Forms.MenuItem ();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu ();
            this.mnuEditFrequencyResponseXAxis = new System.Windows.Forms.MenuItem ();
            this.mnuEditFrequencyResponseYAxis = new System.Windows.Forms.MenuItem ();
            this.mnuFrequencyGraphPrint = new System.Windows.Forms.MenuItem ();
            this.mnuFrequencyResponsePrintPreview = new System.Windows.Forms.MenuItem ();
            this.mnuFrequencyResponsePrint = new System.Windows.Forms.MenuItem ();
            this.mnuFrequencyLogScale = new System.Windows.Forms.MenuItem ();
            this.mnuZoom = new System.Windows.Forms.MenuItem ();
            this.toolTip1 = new System.Windows.Forms.ToolTip (this.components);
            this.btnBiQuadOk = new System.Windows.Forms.Button ();
            this.btnBiQuadCancel = new System.Windows.Forms.Button ();
            this.btnBiQuadApply = new System.Windows.Forms.Button ();
            this.btnFileSave = new System.Windows.Forms.Button ();
            this.btnFileLoadData = new System.Windows.Forms.Button ();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog ();
            this.printDialog1 = new System.Windows.Forms.PrintDialog ();
            this.printPreviewDocument = new System.Drawing.Printing.PrintDocument ();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument ();
            this.filterDataPanel = new System.Windows.Forms.Panel ();
            this.closebutton = new System.Windows.Forms.Button ();
            this.lblFilterName = new System.Windows.Forms.Label ();
            this.lblGraphGain = new System.Windows.Forms.Label ();
            this.chkCheckAllStatus = new System.Windows.Forms.CheckBox ();
            this.filterLabel = new System.Windows.Forms.Label ();
            this.filterDatagroupBox = new System.Windows.Forms.GroupBox ();
            this.graphPanel = new System.Windows.Forms.Panel ();
            this.slidergroupBox = new System.Windows.Forms.GroupBox ();
            this.MaxLabel = new System.Windows.Forms.Label ();
            this.trackBar1 = new System.Windows.Forms.TrackBar ();
            this.dbHzLabel = new System.Windows.Forms.Label ();
            this.Minlabel = new System.Windows.Forms.Label ();
            this.label3 = new System.Windows.Forms.Label ();
            this.lblGraph = new System.Windows.Forms.Label ();
            this.lblType = new System.Windows.Forms.Label ();
            this.lblSubType = new System.Windows.Forms.Label ();
            this.lblFc = new System.Windows.Forms.Label ();
            this.lblGain = new System.Windows.Forms.Label ();
            this.lblBw = new System.Windows.Forms.Label ();
            this.lblQ = new System.Windows.Forms.Label ();
            this.lblGraphFilterNo = new System.Windows.Forms.Label ();
            this.lblGraphQ = new System.Windows.Forms.Label ();
            this.btnFrequencyResponseApply = new System.Windows.Forms.Button ();
            this.lblGraphFrequency = new System.Windows.Forms.Label ();
            this.txtGraphFrequency = new System.Windows.Forms.TextBox ();
            this.txtGraphQ = new System.Windows.Forms.TextBox ();
            this.lblGraphFilterNumber = new System.Windows.Forms.Label ();
            this.lblGraphBW = new System.Windows.Forms.Label ();
            this.lblGraphFilterSubType = new System.Windows.Forms.Label ();
            this.txtGraphBW = new System.Windows.Forms.TextBox ();
            this.txtGraphGain = new System.Windows.Forms.TextBox ();
            this.cboGraphFilterType = new System.Windows.Forms.ComboBox ();
            this.lblGraphFilterType = new System.Windows.Forms.Label ();
            this.cboGraphFilterSubType = new System.Windows.Forms.ComboBox ();
            this.graphPanel2 = new System.Windows.Forms.Panel ();
            this.PhaseResponsegroupBox = new System.Windows.Forms.GroupBox ();
            this.chartControl2 = new Syncfusion.Windows.Forms.Chart.ChartControl ();
            this.chkcheckedListBox2 = new System.Windows.Forms.CheckedListBox ();
            this.FrequencyResponsegroupBox = new System.Windows.Forms.GroupBox ();
            this.chartControl1 = new Syncfusion.Windows.Forms.Chart.ChartControl ();
            this.chklstCheckedListBox1 = new System.Windows.Forms.CheckedListBox ();
            this.chartControl3 = new Syncfusion.Windows.Forms.Chart.ChartControl ();
            // Layout is suspended on every container before its children are added and configured.
            // This stops it from being recalculated after each property change. Each suspend is
            // paired with a ResumeLayout at the end of the method.
            this.filterDataPanel.SuspendLayout ();
            this.filterDatagroupBox.SuspendLayout ();
            this.graphPanel.SuspendLayout ();
            this.slidergroupBox.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit ();
            this.graphPanel2.SuspendLayout ();
            this.PhaseResponsegroupBox.SuspendLayout ();
            this.FrequencyResponsegroupBox.SuspendLayout ();
            this.SuspendLayout ();
            // 
            // contextMenu2
            // 
            this.contextMenu2.MenuItems.AddRange (new System.Windows.Forms.MenuItem[] {
            this.FilterDataPrintMenu,
            this.mnuFilterDataHelp});
            // 
            // FilterDataPrintMenu
            // 
            this.FilterDataPrintMenu.Index = 0;
            // These two items form a submenu under the filter-data "Print" entry, so their Index
            // values count from 0 inside that submenu.
            this.FilterDataPrintMenu.MenuItems.AddRange (new System.Windows.Forms.MenuItem[] {
            this.mnuFilterDataPrintPreview,
            this.mnuFilterDataPrint});
            // ApplyResources runs after AddRange, so the submenu already exists when the caption
            // and shortcut are applied.
            resources.ApplyResources (this.FilterDataPrintMenu, "FilterDataPrintMenu");
            // 
            // mnuFilterDataPrintPreview
            // 
            this.mnuFilterDataPrintPreview.Index = 0;
            resources.ApplyResources (this.mnuFilterDataPrintPreview, "mnuFilterDataPrintPreview");
            // Preview and print from the filter-data menu call the same handlers that the
            // frequency-response menu uses further down.
            this.mnuFilterDataPrintPreview.Click += new System.EventHandler (this.OnFilterDataPrintPreview);
            // 
            // mnuFilterDataPrint
            // 
            this.mnuFilterDataPrint.Index = 1;
            resources.ApplyResources (this.mnuFilterDataPrint, "mnuFilterDataPrint");
            this.mnuFilterDataPrint.Click += new System.EventHandler (this.OnFilterDataPrint);
            // 
            // mnuFilterDataHelp
            // 
            this.mnuFilterDataHelp.Index = 1;
            resources.ApplyResources (this.mnuFilterDataHelp, "mnuFilterDataHelp");
            this.mnuFilterDataHelp.Click += new System.EventHandler (this.OnFilterDataHelp);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange (new System.Windows.Forms.MenuItem[] {
            this.mnuEditFrequencyResponseXAxis,
            this.mnuEditFrequencyResponseYAxis,
            this.mnuFrequencyGraphPrint,
            this.mnuFrequencyLogScale,
            this.mnuZoom});
            // 
            // mnuEditFrequencyResponseXAxis
            // 
            resources.ApplyResources (this.mnuEditFrequencyResponseXAxis, "mnuEditFrequencyResponseXAxis");
            this.mnuEditFrequencyResponseXAxis.Index = 0;
            this.mnuEditFrequencyResponseXAxis.Click += new System.EventHandler (this.OnEditFrequencyResponseXAxis);
            // 
            // mnuEditFrequencyResponseYAxis
            // 
            resources.ApplyResources (this.mnuEditFrequencyResponseYAxis, "mnuEditFrequencyResponseYAxis");
            this.mnuEditFrequencyResponseYAxis.Index = 1;
            this.mnuEditFrequencyResponseYAxis.Click += new System.EventHandler (this.OnEditFrequencyResponseYAxis);
            // 
            // mnuFrequencyGraphPrint
            // 
            this.mnuFrequencyGraphPrint.Index = 2;
            // The graph context menu has its own print submenu. It reuses the filter-data print
            // handlers and has no handlers of its own.
            this.mnuFrequencyGraphPrint.MenuItems.AddRange (new System.Windows.Forms.MenuItem[] {
            this.mnuFrequencyResponsePrintPreview,
            this.mnuFrequencyResponsePrint});
            resources.ApplyResources (this.mnuFrequencyGraphPrint, "mnuFrequencyGraphPrint");
            // 
            // mnuFrequencyResponsePrintPreview
            // 
            this.mnuFrequencyResponsePrintPreview.Index = 0;
            resources.ApplyResources (this.mnuFrequencyResponsePrintPreview, "mnuFrequencyResponsePrintPreview");
            // The graph "Print Preview" entry is wired to OnFilterDataPrintPreview, the same
            // handler as mnuFilterDataPrintPreview.
            this.mnuFrequencyResponsePrintPreview.Click += new System.EventHandler (this.OnFilterDataPrintPreview);
            // 
            // mnuFrequencyResponsePrint
            // 
            this.mnuFrequencyResponsePrint.Index = 1;
            resources.ApplyResources (this.mnuFrequencyResponsePrint, "mnuFrequencyResponsePrint");
            // The graph "Print" entry is wired to OnFilterDataPrint, the same handler as
            // mnuFilterDataPrint.
            this.mnuFrequencyResponsePrint.Click += new System.EventHandler (this.OnFilterDataPrint);
            // 
            // mnuFrequencyLogScale
            // 
            this.mnuFrequencyLogScale.Checked = true;
            this.mnuFrequencyLogScale.Index = 3;
            resources.ApplyResources (this.mnuFrequencyLogScale, "mnuFrequencyLogScale");
            this.mnuFrequencyLogScale.Click += new System.EventHandler (this.OnFrequencyLogScale);
            // 
            // mnuZoom
            // 
            this.mnuZoom.Index = 4;
            resources.ApplyResources (this.mnuZoom, "mnuZoom");
            this.mnuZoom.Click += new System.EventHandler (this.Zoom_Clicked);
            // 
            // btnBiQuadOk
            // 
            this.btnBiQuadOk.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources (this.btnBiQuadOk, "btnBiQuadOk");
            this.btnBiQuadOk.Name = "btnBiQuadOk";
            // Tooltip text is a separate resource string, so it can be localized independently of
            // the button caption.
            this.toolTip1.SetToolTip (this.btnBiQuadOk, resources.GetString ("btnBiQuadOk.ToolTip"));
            // UseVisualStyleBackColor is false so the explicit SystemColors.Control back color
            // above is painted instead of the visual-style background.
            this.btnBiQuadOk.UseVisualStyleBackColor = false;
            // 
            // btnBiQuadCancel
            // 
            this.btnBiQuadCancel.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources (this.btnBiQuadCancel, "btnBiQuadCancel");
            this.btnBiQuadCancel.Name = "btnBiQuadCancel";
            this.toolTip1.SetToolTip (this.btnBiQuadCancel, resources.GetString ("btnBiQuadCancel.ToolTip"));
            this.btnBiQuadCancel.UseVisualStyleBackColor = false;
            // 
            // btnBiQuadApply
            // 
            this.btnBiQuadApply.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources (this.btnBiQuadApply, "btnBiQuadApply");
            this.btnBiQuadApply.Name = "btnBiQuadApply";
            this.toolTip1.SetToolTip (this.btnBiQuadApply, resources.GetString ("btnBiQuadApply.ToolTip"));
            this.btnBiQuadApply.UseVisualStyleBackColor = false;
            // 
            // btnFileSave
            // 
            this.btnFileSave.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources (this.btnFileSave, "btnFileSave");
            this.btnFileSave.Name = "btnFileSave";
            this.toolTip1.SetToolTip (this.btnFileSave, resources.GetString ("btnFileSave.ToolTip"));
            this.btnFileSave.UseVisualStyleBackColor = false;
            // 
            // btnFileLoadData
            // 
            this.btnFileLoadData.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources (this.btnFileLoadData, "btnFileLoadData");
            this.btnFileLoadData.Name = "btnFileLoadData";
            this.toolTip1.SetToolTip (this.btnFileLoadData, resources.GetString ("btnFileLoadData.ToolTip"));
            this.btnFileLoadData.UseVisualStyleBackColor = false;
            // 
            // printPreviewDialog1
            // 
            resources.ApplyResources (this.printPreviewDialog1, "printPreviewDialog1");
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            // 
            // printPreviewDocument
            // 
            this.printPreviewDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler (this.printDocument1_PrintPage);
            this.printPreviewDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler (this.printDocument1_BeginPrint);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler (this.printDocument1_PrintPage);
            // BeginPrint fires once per job before the first PrintPage, which makes it the place
            // to reset page counters between a preview and a print.
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler (this.printDocument1_BeginPrint);
            // 
            // filterDataPanel
            // 
            this.filterDataPanel.BackColor = System.Drawing.SystemColors.Control;
            this.filterDataPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // Controls added earlier are higher in z-order, so closebutton is drawn above any
            // control it overlaps in this panel.
            this.filterDataPanel.Controls.Add (this.closebutton);
            this.filterDataPanel.Controls.Add (this.lblFilterName);
            this.filterDataPanel.Controls.Add (this.btnBiQuadCancel);
            this.filterDataPanel.Controls.Add (this.lblGraphGain);
            this.filterDataPanel.Controls.Add (this.btnBiQuadOk);
            this.filterDataPanel.Controls.Add (this.chkCheckAllStatus);
            this.filterDataPanel.Controls.Add (this.btnBiQuadApply);
            this.filterDataPanel.Controls.Add (this.filterLabel);
            this.filterDataPanel.Controls.Add (this.filterDatagroupBox);
            this.filterDataPanel.Controls.Add (this.lblGraphQ);
            this.filterDataPanel.Controls.Add (this.btnFrequencyResponseApply);
            this.filterDataPanel.Controls.Add (this.lblGraphFrequency);
            this.filterDataPanel.Controls.Add (this.txtGraphFrequency);
            this.filterDataPanel.Controls.Add (this.txtGraphQ);
            this.filterDataPanel.Controls.Add (this.btnFileLoadData);
            this.filterDataPanel.Controls.Add (this.lblGraphFilterNumber);
            this.filterDataPanel.Controls.Add (this.lblGraphBW);
            this.filterDataPanel.Controls.Add (this.lblGraphFilterSubType);
            this.filterDataPanel.Controls.Add (this.txtGraphBW);
            this.filterDataPanel.Controls.Add (this.txtGraphGain);
            this.filterDataPanel.Controls.Add (this.btnFileSave);
            this.filterDataPanel.Controls.Add (this.cboGraphFilterType);
            this.filterDataPanel.Controls.Add (this.lblGraphFilterType);
            this.filterDataPanel.Controls.Add (this.cboGraphFilterSubType);
            resources.ApplyResources (this.filterDataPanel, "filterDataPanel");
            this.filterDataPanel.Name = "filterDataPanel";
            // 
            // closebutton
            // 
            resources.ApplyResources (this.closebutton, "closebutton");
            this.closebutton.Name = "closebutton";
            this.closebutton.UseVisualStyleBackColor = false;
            this.closebutton.Click += new System.EventHandler (this.closebutton_Click);
            // 
            // lblFilterName
            // 
            this.lblFilterName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources (this.lblFilterName, "lblFilterName");
            this.lblFilterName.Name = "lblFilterName";
            // 
            // lblGraphGain
            // 
            resources.ApplyResources (this.lblGraphGain, "lblGraphGain");
            this.lblGraphGain.Name = "lblGraphGain";
            // 
            // chkCheckAllStatus
            // 
            this.chkCheckAllStatus.Checked = true;
            this.chkCheckAllStatus.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources (this.chkCheckAllStatus, "chkCheckAllStatus");
            this.chkCheckAllStatus.Name = "chkCheckAllStatus";
            // 
            // filterLabel
            // 
            resources.ApplyResources (this.filterLabel, "filterLabel");
            this.filterLabel.Name = "filterLabel";
            // 
            // filterDatagroupBox
            // 
            this.filterDatagroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.filterDatagroupBox.Controls.Add (this.graphPanel);
            this.filterDatagroupBox.Controls.Add (this.lblGraphFilterNo);
            resources.ApplyResources (this.filterDatagroupBox, "filterDatagroupBox");
            this.filterDatagroupBox.Name = "filterDatagroupBox";
            this.filterDatagroupBox.TabStop = false;
            // 
            // graphPanel
            // 
            this.graphPanel.BackColor = System.Drawing.SystemColors.Control;
            this.graphPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.graphPanel.Controls.Add (this.slidergroupBox);
            this.graphPanel.Controls.Add (this.label3);
            this.graphPanel.Controls.Add (this.lblGraph);
            this.graphPanel.Controls.Add (this.lblType);
            this.graphPanel.Controls.Add (this.lblSubType);
            this.graphPanel.Controls.Add (this.lblFc);
            this.graphPanel.Controls.Add (this.lblGain);
            this.graphPanel.Controls.Add (this.lblBw);
            this.graphPanel.Controls.Add (this.lblQ);
            resources.ApplyResources (this.graphPanel, "graphPanel");
            this.graphPanel.Name = "graphPanel";
            // 
            // slidergroupBox
            // 
            this.slidergroupBox.Controls.Add (this.MaxLabel);
            this.slidergroupBox.Controls.Add (this.trackBar1);
            this.slidergroupBox.Controls.Add (this.dbHzLabel);
            this.slidergroupBox.Controls.Add (this.Minlabel);
            resources.ApplyResources (this.slidergroupBox, "slidergroupBox");
            this.slidergroupBox.Name = "slidergroupBox";
            this.slidergroupBox.TabStop = false;
            // 
            // MaxLabel
            // 
            resources.ApplyResources (this.MaxLabel, "MaxLabel");
            this.MaxLabel.Name = "MaxLabel";
            // 
            // trackBar1
            // 
            this.trackBar1.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            resources.ApplyResources (this.trackBar1, "trackBar1");
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.ValueChanged += new System.EventHandler (this.trackBar1_ValueChanged);
            // 
            // dbHzLabel
            // 
            resources.ApplyResources (this.dbHzLabel, "dbHzLabel");
            this.dbHzLabel.Name = "dbHzLabel";
            // 
            // Minlabel
            // 
            resources.ApplyResources (this.Minlabel, "Minlabel");
            this.Minlabel.Name = "Minlabel";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources (this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblGraph
            // 
            this.lblGraph.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblGraph.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources (this.lblGraph, "lblGraph");
            this.lblGraph.Name = "lblGraph";
            // 
            // lblType
            // 
            this.lblType.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources (this.lblType, "lblType");
            this.lblType.Name = "lblType";
            // 
            // lblSubType
            // 
            this.lblSubType.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblSubType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources (this.lblSubType, "lblSubType");
            this.lblSubType.Name = "lblSubType";
            // 
            // lblFc
            // 
            this.lblFc.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblFc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources (this.lblFc, "lblFc");
            this.lblFc.Name = "lblFc";
            // 
            // lblGain
            // 
            this.lblGain.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblGain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources (this.lblGain, "lblGain");
            this.lblGain.Name = "lblGain";
            // 
            // lblBw
            // 
            this.lblBw.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblBw.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources (this.lblBw, "lblBw");
            this.lblBw.Name = "lblBw";
            // 
            // lblQ
            // 
            this.lblQ.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblQ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources (this.lblQ, "lblQ");
            this.lblQ.Name = "lblQ";
            // 
            // lblGraphFilterNo
            // 
            resources.ApplyResources (this.lblGraphFilterNo, "lblGraphFilterNo");
            this.lblGraphFilterNo.Name = "lblGraphFilterNo";
            // 
            // lblGraphQ
            // 
            resources.ApplyResources (this.lblGraphQ, "lblGraphQ");
            this.lblGraphQ.Name = "lblGraphQ";
            // 
            // btnFrequencyResponseApply
            // 
            resources.ApplyResources (this.btnFrequencyResponseApply, "btnFrequencyResponseApply");
            // BackColor is set after ApplyResources here, so this value overrides any back colour
            // stored in the resources for this button.
            this.btnFrequencyResponseApply.BackColor = System.Drawing.SystemColors.Control;
            this.btnFrequencyResponseApply.Name = "btnFrequencyResponseApply";
            this.btnFrequencyResponseApply.UseVisualStyleBackColor = false;
            // 
            // lblGraphFrequency
            // 
            resources.ApplyResources (this.lblGraphFrequency, "lblGraphFrequency");
            this.lblGraphFrequency.Name = "lblGraphFrequency";
            // 
            // txtGraphFrequency
            // 
            resources.ApplyResources (this.txtGraphFrequency, "txtGraphFrequency");
            this.txtGraphFrequency.Name = "txtGraphFrequency";
            // 
            // txtGraphQ
            // 
            resources.ApplyResources (this.txtGraphQ, "txtGraphQ");
            this.txtGraphQ.Name = "txtGraphQ";
            // 
            // lblGraphFilterNumber
            // 
            resources.ApplyResources (this.lblGraphFilterNumber, "lblGraphFilterNumber");
            this.lblGraphFilterNumber.Name = "lblGraphFilterNumber";
            // 
            // lblGraphBW
            // 
            resources.ApplyResources (this.lblGraphBW, "lblGraphBW");
            this.lblGraphBW.Name = "lblGraphBW";
            // 
            // lblGraphFilterSubType
            // 
            resources.ApplyResources (this.lblGraphFilterSubType, "lblGraphFilterSubType");
            this.lblGraphFilterSubType.Name = "lblGraphFilterSubType";
            // 
            // txtGraphBW
            // 
            resources.ApplyResources (this.txtGraphBW, "txtGraphBW");
            this.txtGraphBW.Name = "txtGraphBW";
            // 
            // txtGraphGain
            // 
            resources.ApplyResources (this.txtGraphGain, "txtGraphGain");
            this.txtGraphGain.Name = "txtGraphGain";
            // 
            // cboGraphFilterType
            // 
            resources.ApplyResources (this.cboGraphFilterType, "cboGraphFilterType");
            // DropDownList allows no free text, so the selected index always refers to one of the
            // eight items added below. Code that maps indexes to filter types depends on this item
            // order.
            this.cboGraphFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // Item text comes from resources under the keys Items, Items1 … Items7. Index 0 uses
            // the key without a suffix.
            this.cboGraphFilterType.Items.AddRange (new object[] {
            resources.GetString ("cboGraphFilterType.Items"),
            resources.GetString ("cboGraphFilterType.Items1"),
            resources.GetString ("cboGraphFilterType.Items2"),
            resources.GetString ("cboGraphFilterType.Items3"),
            resources.GetString ("cboGraphFilterType.Items4"),
            resources.GetString ("cboGraphFilterType.Items5"),
            resources.GetString ("cboGraphFilterType.Items6"),
            resources.GetString ("cboGraphFilterType.Items7")});
            this.cboGraphFilterType.Name = "cboGraphFilterType";
            // 
            // lblGraphFilterType
            // 
            resources.ApplyResources (this.lblGraphFilterType, "lblGraphFilterType");
            this.lblGraphFilterType.Name = "lblGraphFilterType";
            // 
            // cboGraphFilterSubType
            // 
            resources.ApplyResources (this.cboGraphFilterSubType, "cboGraphFilterSubType");
            // Five subtype items, also restricted to the list. Their order defines the subtype
            // index.
            this.cboGraphFilterSubType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGraphFilterSubType.Items.AddRange (new object[] {
            resources.GetString ("cboGraphFilterSubType.Items"),
            resources.GetString ("cboGraphFilterSubType.Items1"),
            resources.GetString ("cboGraphFilterSubType.Items2"),
            resources.GetString ("cboGraphFilterSubType.Items3"),
            resources.GetString ("cboGraphFilterSubType.Items4")});
            this.cboGraphFilterSubType.Name = "cboGraphFilterSubType";
            // 
            // graphPanel2
            // 
            this.graphPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.graphPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // PhaseResponsegroupBox is added before FrequencyResponsegroupBox, so it sits higher
            // in z-order where their docked or anchored areas meet.
            this.graphPanel2.Controls.Add (this.PhaseResponsegroupBox);
            this.graphPanel2.Controls.Add (this.FrequencyResponsegroupBox);
            resources.ApplyResources (this.graphPanel2, "graphPanel2");
            this.graphPanel2.Name = "graphPanel2";
            // 
            // PhaseResponsegroupBox
            // 
            this.PhaseResponsegroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.PhaseResponsegroupBox.Controls.Add (this.chartControl2);
            this.PhaseResponsegroupBox.Controls.Add (this.chkcheckedListBox2);
            resources.ApplyResources (this.PhaseResponsegroupBox, "PhaseResponsegroupBox");
            this.PhaseResponsegroupBox.Name = "PhaseResponsegroupBox";
            this.PhaseResponsegroupBox.TabStop = false;
            // 
            // chartControl2
            // 
            resources.ApplyResources (this.chartControl2, "chartControl2");
            this.chartControl2.BackColor = System.Drawing.Color.DimGray;
            this.chartControl2.ChartArea.BackColor = System.Drawing.Color.DimGray;
            this.chartControl2.ChartArea.ChartAreaMargins.Bottom = 1;
            this.chartControl2.ChartArea.ChartAreaMargins.Left = 1;
            this.chartControl2.ChartArea.ChartAreaMargins.Right = 25;
            // The chart interior colour uses alpha 55 out of 255, so the beige is mostly
            // transparent over the DimGray chart area.
            this.chartControl2.ChartInterior = new Syncfusion.Drawing.BrushInfo (Syncfusion.Drawing.GradientStyle.None, System.Drawing.Color.FromArgb (((int)(((byte)(55)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(220))))), System.Drawing.Color.White);
            this.chartControl2.ForeColor = System.Drawing.Color.Black;
            this.chartControl2.Legend.BackColor = System.Drawing.Color.Black;
            this.chartControl2.Legend.Font = ((System.Drawing.Font)(resources.GetObject ("chartControl2.Legend.Font")));
            this.chartControl2.Legend.ItemsShadowColor = System.Drawing.Color.Gray;
            this.chartControl2.Legend.Location = ((System.Drawing.Point)(resources.GetObject ("chartControl2.Legend.Location")));
            // The legend name is empty and ShowLegend is false further down, so the legend stays
            // hidden whatever Legend.Visible holds in resources.
            this.chartControl2.Legend.Name = "";
            this.chartControl2.Legend.TabIndex = ((int)(resources.GetObject ("chartControl2.Legend.TabIndex")));
            this.chartControl2.Legend.Visible = ((bool)(resources.GetObject ("chartControl2.Legend.Visible")));
            this.chartControl2.LegendPosition = Syncfusion.Windows.Forms.Chart.ChartDock.Right;
            this.chartControl2.Name = "chartControl2";
            this.chartControl2.PrimaryXAxis.DrawGrid = false;
            this.chartControl2.PrimaryXAxis.Font = new System.Drawing.Font ("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chartControl2.PrimaryXAxis.ForeColor = System.Drawing.SystemColors.Window;
            this.chartControl2.PrimaryXAxis.GridLineType.ForeColor = System.Drawing.Color.Gray;
            this.chartControl2.PrimaryXAxis.LabelAligment = System.Drawing.StringAlignment.Center;
            this.chartControl2.PrimaryXAxis.LineType.ForeColor = System.Drawing.Color.White;
            this.chartControl2.PrimaryXAxis.Orientation = Syncfusion.Windows.Forms.Chart.ChartOrientation.Horizontal;
            // On a logarithmic axis the range is given in exponents of the log base. With base 10,
            // 0 to 5 spans 1 Hz to 100000 Hz, one grid step per decade.
            this.chartControl2.PrimaryXAxis.Range = new Syncfusion.Windows.Forms.Chart.MinMaxInfo (0D, 5D, 1D);
            // RangeType Set keeps the axis fixed at this range instead of rescaling to the plotted
            // data.
            this.chartControl2.PrimaryXAxis.RangeType = Syncfusion.Windows.Forms.Chart.ChartAxisRangeType.Set;
            this.chartControl2.PrimaryXAxis.Title = "Frequency(Hz)";
            // The frequency axis is logarithmic, so plotted X values must be above zero.
            this.chartControl2.PrimaryXAxis.ValueType = Syncfusion.Windows.Forms.Chart.ChartValueType.Logarithmic;
            this.chartControl2.PrimaryYAxis.Font = new System.Drawing.Font ("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chartControl2.PrimaryYAxis.ForeColor = System.Drawing.SystemColors.Window;
            this.chartControl2.PrimaryYAxis.GridLineType.ForeColor = System.Drawing.Color.Gray;
            this.chartControl2.PrimaryYAxis.LabelAligment = System.Drawing.StringAlignment.Center;
            this.chartControl2.PrimaryYAxis.LineType.BackColor = System.Drawing.Color.White;
            this.chartControl2.PrimaryYAxis.LineType.ForeColor = System.Drawing.Color.White;
            // The origin is set to the bottom of the range, so the X axis is drawn along the -180
            // degree line rather than through zero.
            this.chartControl2.PrimaryYAxis.Origin = -180D;
            // Phase runs from -180 to 180 degrees in 45-degree steps, giving 8 major intervals:
            // 360 / 45 = 8.
            this.chartControl2.PrimaryYAxis.Range = new Syncfusion.Windows.Forms.Chart.MinMaxInfo (-180D, 180D, 45D);
            this.chartControl2.PrimaryYAxis.RangeType = Syncfusion.Windows.Forms.Chart.ChartAxisRangeType.Set;
            this.chartControl2.PrimaryYAxis.SmallTickSize = new System.Drawing.Size (5, 1);
            // Five small ticks per 45-degree interval gives a minor mark every 9 degrees.
            this.chartControl2.PrimaryYAxis.SmallTicksPerInterval = 5;
            this.chartControl2.PrimaryYAxis.TickColor = System.Drawing.SystemColors.Window;
            this.chartControl2.PrimaryYAxis.Title = "Degrees";
            this.chartControl2.ShowLegend = false;
            this.chartControl2.ToolBar.Location = new System.Drawing.Point (0, 0);
            // 
            // chkcheckedListBox2
            // 
            resources.ApplyResources (this.chkcheckedListBox2, "chkcheckedListBox2");
            // MultiColumn lets the list of filter entries flow into columns instead of scrolling
            // vertically.
            this.chkcheckedListBox2.MultiColumn = true;
            this.chkcheckedListBox2.Name = "chkcheckedListBox2";
            // 
            // FrequencyResponsegroupBox
            // 
            this.FrequencyResponsegroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.FrequencyResponsegroupBox.Controls.Add (this.chartControl1);
            this.FrequencyResponsegroupBox.Controls.Add (this.chklstCheckedListBox1);
            // chartControl3 shares this group box with chartControl1, and both have the same gain
            // range. It is added last, so it lies lowest in z-order.
            this.FrequencyResponsegroupBox.Controls.Add (this.chartControl3);
            resources.ApplyResources (this.FrequencyResponsegroupBox, "FrequencyResponsegroupBox");
            this.FrequencyResponsegroupBox.Name = "FrequencyResponsegroupBox";
            this.FrequencyResponsegroupBox.TabStop = false;
            // 
            // chartControl1
            // 
            resources.ApplyResources (this.chartControl1, "chartControl1");
            this.chartControl1.BackColor = System.Drawing.Color.DimGray;
            this.chartControl1.ChartArea.BackColor = System.Drawing.Color.DimGray;
            this.chartControl1.ChartArea.ChartAreaMargins.Bottom = 1;
            this.chartControl1.ChartArea.ChartAreaMargins.Left = 1;
            // The right margin is wider than the left to leave room beside the plot.
            this.chartControl1.ChartArea.ChartAreaMargins.Right = 30;
            this.chartControl1.ChartArea.ChartPlotAreaMargins.Bottom = 5;
            this.chartControl1.ChartArea.ChartPlotAreaMargins.Left = 5;
            this.chartControl1.ChartArea.ChartPlotAreaMargins.Right = 5;
            this.chartControl1.ChartArea.ChartPlotAreaMargins.Top = 5;
            this.chartControl1.ChartInterior = new Syncfusion.Drawing.BrushInfo (Syncfusion.Drawing.GradientStyle.None, System.Drawing.Color.FromArgb (((int)(((byte)(55)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(220))))), System.Drawing.Color.White);
            this.chartControl1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chartControl1.Legend.BackColor = System.Drawing.Color.Black;
            this.chartControl1.Legend.Font = ((System.Drawing.Font)(resources.GetObject ("chartControl1.Legend.Font")));
            this.chartControl1.Legend.ItemsShadowColor = System.Drawing.Color.Gray;
            this.chartControl1.Legend.Location = ((System.Drawing.Point)(resources.GetObject ("chartControl1.Legend.Location")));
            this.chartControl1.Legend.Name = "";
            this.chartControl1.Legend.Orientation = Syncfusion.Windows.Forms.Chart.ChartOrientation.Horizontal;
            this.chartControl1.Legend.TabIndex = ((int)(resources.GetObject ("chartControl1.Legend.TabIndex")));
            this.chartControl1.Legend.Visible = ((bool)(resources.GetObject ("chartControl1.Legend.Visible")));
            this.chartControl1.LegendPosition = Syncfusion.Windows.Forms.Chart.ChartDock.Bottom;
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.PrimaryXAxis.DrawGrid = false;
            this.chartControl1.PrimaryXAxis.Font = new System.Drawing.Font ("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chartControl1.PrimaryXAxis.ForeColor = System.Drawing.SystemColors.Window;
            this.chartControl1.PrimaryXAxis.GridLineType.BackColor = System.Drawing.Color.White;
            this.chartControl1.PrimaryXAxis.GridLineType.ForeColor = System.Drawing.Color.White;
            this.chartControl1.PrimaryXAxis.LabelAligment = System.Drawing.StringAlignment.Center;
            this.chartControl1.PrimaryXAxis.LineType.ForeColor = System.Drawing.Color.White;
            this.chartControl1.PrimaryXAxis.LineType.Width = 2F;
            this.chartControl1.PrimaryXAxis.Orientation = Syncfusion.Windows.Forms.Chart.ChartOrientation.Horizontal;
            // This uses the same exponent range as the phase chart, 10^0 to 10^5 Hz, so gain and
            // phase line up by frequency.
            this.chartControl1.PrimaryXAxis.Range = new Syncfusion.Windows.Forms.Chart.MinMaxInfo (0D, 5D, 1D);
            this.chartControl1.PrimaryXAxis.RangeType = Syncfusion.Windows.Forms.Chart.ChartAxisRangeType.Set;
            this.chartControl1.PrimaryXAxis.Title = "Frequency(Hz)";
            this.chartControl1.PrimaryXAxis.ValueType = Syncfusion.Windows.Forms.Chart.ChartValueType.Logarithmic;
            this.chartControl1.PrimaryYAxis.Font = new System.Drawing.Font ("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chartControl1.PrimaryYAxis.ForeColor = System.Drawing.SystemColors.Window;
            this.chartControl1.PrimaryYAxis.GridLineType.BackColor = System.Drawing.Color.White;
            this.chartControl1.PrimaryYAxis.GridLineType.ForeColor = System.Drawing.Color.Gray;
            this.chartControl1.PrimaryYAxis.LabelAligment = System.Drawing.StringAlignment.Center;
            this.chartControl1.PrimaryYAxis.LineType.BackColor = System.Drawing.Color.White;
            this.chartControl1.PrimaryYAxis.LineType.ForeColor = System.Drawing.Color.White;
            this.chartControl1.PrimaryYAxis.LineType.Width = 2F;
            // The origin is at the range minimum, so the X axis sits at -60 dB.
            this.chartControl1.PrimaryYAxis.Origin = -60D;
            // Gain runs from -60 dB to +30 dB in 10 dB steps, giving 9 major intervals: 90 / 10 =
            // 9.
            this.chartControl1.PrimaryYAxis.Range = new Syncfusion.Windows.Forms.Chart.MinMaxInfo (-60D, 30D, 10D);
            this.chartControl1.PrimaryYAxis.RangeType = Syncfusion.Windows.Forms.Chart.ChartAxisRangeType.Set;
            this.chartControl1.PrimaryYAxis.SmallTickSize = new System.Drawing.Size (5, 1);
            // Five small ticks per 10 dB interval gives a minor mark every 2 dB.
            this.chartControl1.PrimaryYAxis.SmallTicksPerInterval = 5;
            this.chartControl1.PrimaryYAxis.TickColor = System.Drawing.SystemColors.Window;
            this.chartControl1.PrimaryYAxis.TickSize = new System.Drawing.Size (3, 1);
            this.chartControl1.PrimaryYAxis.Title = "Gain(dB)";
            this.chartControl1.ShowLegend = false;
            this.chartControl1.ToolBar.Location = new System.Drawing.Point (0, 0);
            // 
            // chklstCheckedListBox1
            // 
            resources.ApplyResources (this.chklstCheckedListBox1, "chklstCheckedListBox1");
            this.chklstCheckedListBox1.MultiColumn = true;
            this.chklstCheckedListBox1.Name = "chklstCheckedListBox1";
            // 
            // chartControl3
            // 
            resources.ApplyResources (this.chartControl3, "chartControl3");
            this.chartControl3.BackColor = System.Drawing.Color.Gray;
            this.chartControl3.ChartArea.BackColor = System.Drawing.Color.Gray;
            this.chartControl3.ChartArea.ChartAreaMargins.Left = 5;
            this.chartControl3.ChartArea.ChartAreaMargins.Right = 35;
            this.chartControl3.ChartInterior = new Syncfusion.Drawing.BrushInfo (Syncfusion.Drawing.GradientStyle.None, System.Drawing.Color.FromArgb (((int)(((byte)(55)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(220))))), System.Drawing.Color.White);
            this.chartControl3.Legend.BackColor = System.Drawing.Color.Black;
            this.chartControl3.Legend.Font = ((System.Drawing.Font)(resources.GetObject ("chartControl3.Legend.Font")));
            this.chartControl3.Legend.ItemsShadowColor = System.Drawing.Color.Gray;
            this.chartControl3.Legend.Location = ((System.Drawing.Point)(resources.GetObject ("chartControl3.Legend.Location")));
            this.chartControl3.Legend.Name = "";
            this.chartControl3.Legend.TabIndex = ((int)(resources.GetObject ("chartControl3.Legend.TabIndex")));
            this.chartControl3.Legend.Visible = ((bool)(resources.GetObject ("chartControl3.Legend.Visible")));
            this.chartControl3.LegendPosition = Syncfusion.Windows.Forms.Chart.ChartDock.Right;
            this.chartControl3.Name = "chartControl3";
            this.chartControl3.PrimaryXAxis.Font = new System.Drawing.Font ("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chartControl3.PrimaryXAxis.ForeColor = System.Drawing.SystemColors.Window;
            this.chartControl3.PrimaryXAxis.GridLineType.BackColor = System.Drawing.Color.White;
            this.chartControl3.PrimaryXAxis.GridLineType.ForeColor = System.Drawing.Color.Gray;
            this.chartControl3.PrimaryXAxis.LabelAligment = System.Drawing.StringAlignment.Far;
            this.chartControl3.PrimaryXAxis.LineType.ForeColor = System.Drawing.Color.White;
            this.chartControl3.PrimaryXAxis.Orientation = Syncfusion.Windows.Forms.Chart.ChartOrientation.Horizontal;
            // Unlike chartControl1, this frequency axis is linear. It runs from 0 to 24000 Hz with
            // labels every 1000 Hz, giving 24 intervals.
            this.chartControl3.PrimaryXAxis.Range = new Syncfusion.Windows.Forms.Chart.MinMaxInfo (0D, 24000D, 1000D);
            this.chartControl3.PrimaryXAxis.RangeType = Syncfusion.Windows.Forms.Chart.ChartAxisRangeType.Set;
            this.chartControl3.PrimaryXAxis.Title = "Frequency(Hz)";
            this.chartControl3.PrimaryYAxis.Font = new System.Drawing.Font ("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chartControl3.PrimaryYAxis.ForeColor = System.Drawing.SystemColors.Window;
            this.chartControl3.PrimaryYAxis.GridLineType.BackColor = System.Drawing.Color.White;
            this.chartControl3.PrimaryYAxis.GridLineType.ForeColor = System.Drawing.Color.Gray;
            this.chartControl3.PrimaryYAxis.LabelAligment = System.Drawing.StringAlignment.Center;
            this.chartControl3.PrimaryYAxis.LabelRotate = true;
            this.chartControl3.PrimaryYAxis.LineType.ForeColor = System.Drawing.Color.White;
            // The origin is at the range minimum, so the X axis is drawn at -60 dB, the same as
            // chartControl1.
            this.chartControl3.PrimaryYAxis.Origin = -60D;
            this.chartControl3.PrimaryYAxis.Range = new Syncfusion.Windows.Forms.Chart.MinMaxInfo (-60D, 30D, 10D);
            this.chartControl3.PrimaryYAxis.RangeType = Syncfusion.Windows.Forms.Chart.ChartAxisRangeType.Set;
            this.chartControl3.PrimaryYAxis.SmallTickSize = new System.Drawing.Size (5, 1);
            this.chartControl3.PrimaryYAxis.SmallTicksPerInterval = 5;
            this.chartControl3.PrimaryYAxis.TickColor = System.Drawing.SystemColors.Window;
            this.chartControl3.PrimaryYAxis.TickSize = new System.Drawing.Size (3, 1);
            this.chartControl3.PrimaryYAxis.Title = "Gain(dB)";
            this.chartControl3.ShowLegend = false;
            this.chartControl3.ToolBar.Location = new System.Drawing.Point (0, 0);
            // 
            // $this
            // 
            resources.ApplyResources (this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            // graphPanel2 is added before filterDataPanel, so it lies above it in z-order; docking
            // is resolved in reverse of this order.
            this.Controls.Add(this.graphPanel2);
            this.Controls.Add(this.filterDataPanel);
            this.Name = "BiQuadSCSMainForm";
            // BiQuadSCSMainForm_Load runs after this method completes, so it sees every control
            // fully configured.
            this.Load += new System.EventHandler(this.BiQuadSCSMainForm_Load);
            // ResumeLayout(false) followed by PerformLayout lays this panel out once, now that all
            // its children are in place.
            this.filterDataPanel.ResumeLayout(false);
            this.filterDataPanel.PerformLayout();
            this.filterDatagroupBox.ResumeLayout(false);
            this.graphPanel.ResumeLayout(false);
            this.slidergroupBox.ResumeLayout(false);
            this.slidergroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.graphPanel2.ResumeLayout(false);
            this.PhaseResponsegroupBox.ResumeLayout(false);
            this.FrequencyResponsegroupBox.ResumeLayout(false);
            // The form's own layout resumes last, after every child container has finished its
            // layout.
            this.ResumeLayout(false);
        }
    }
}
