  /*
   * Handles mouse, key, paint and check-list events for the form's three charts and its
   * slider-linked text boxes, and defines a small progress dialog. A left click on chartControl3
   * tests a 13-pixel box against the filter handle points in cpCollection, highlights the hit
   * point and loads its frequency and gain into the graph text boxes; MouseUp then moves that
   * selection into intPrevPtSelIndex. The paint handlers rebuild chartControl2's log-frequency
   * grid and labels on every paint and keep both charts' visible ranges in bounds. When a chart is
   * zoomed out past its full range, zoom is moved to Keys.Exsel and blnKeyPressExpiry is set;
   * chartControl1_KeyDown clears it when a plus key rebinds zoom on all three charts. The two
   * checked lists show or hide series, handle points and markers, and focusing a frequency, gain
   * or bandwidth box binds trackBar1 to it.
   */
  using System;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Windows.Forms;

  using Syncfusion.Windows.Forms.Chart;
  using Microsoft.Win32;
  using System.Diagnostics;

using CalteZa.Gde;


namespace BiQuad
{
	public partial class BiQuadSCSMainForm : System.Windows.Forms.Form
	{

        /// <summary>
        /// It drag the square to select curve for Plotting
        /// </summary>
        private void chartControl3_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Set only when a handle point lies inside the hit box; it decides whether the
                // graph text boxes are filled and the graph filter data is re-enabled below.
                bool blnPlotDraw = false;

                double rectHeight = 13;
                double rectWidth = 13;

                // A right click only calls Redraw(false) and marks the button as released, so no
                // selection is made and the current highlight stays.
                if (e.Button == MouseButtons.Right)
                {
                    blnMouseUpEventStatus = true;
                    chartControl3.Redraw(false);
                }
                else if (e.Button == MouseButtons.Left)
                {
                    blnMouseUpEventStatus = false;

                    Point rectLSPoint = new Point(0, 0);
                    // With the integer casts the box runs from 5 pixels left of and above the
                    // click to 7 pixels right of and below it: a click at (100, 50) gives corners
                    // (95, 45) and (107, 57).
                    rectLSPoint.X = e.X - (int)(rectWidth * 0.5 - 1.5);
                    rectLSPoint.Y = e.Y - (int)(rectHeight * 0.5 - 1.5);

                    Point rectTRPoint = new Point(0, 0);
                    rectTRPoint.X = e.X + (int)(rectWidth * 0.5 + 0.5);
                    rectTRPoint.Y = e.Y + (int)(rectHeight * 0.5 + 0.5);

                    // Both corners are converted to chart values. Screen Y grows downward, so the
                    // upper-left corner carries the larger Y value, which is why the Y test below
                    // reads rectLS >= point >= rectTP.
                    ChartPoint rectLS = chartControl3.ChartArea.GetValueByPoint(new Point(rectLSPoint.X, rectLSPoint.Y));
                    ChartPoint rectTP = chartControl3.ChartArea.GetValueByPoint(new Point(rectTRPoint.X, rectTRPoint.Y));
                    // Graph filter data is disabled before the search and enabled again only when
                    // a point is hit, so a miss leaves it disabled.
                    DisableGraphFilterData();
                    // Points whose filter type is AllPass or whose status box is unchecked can't
                    // be picked, and the first point inside the box wins. Index j into
                    // cpCollection is also the index into cboFilterType and chkFilterStatus, so
                    // these must stay aligned.
                    for (int j = 0; j < cpCollection.Count; j++)
                    {
                        if (cboFilterType[j].SelectedItem.ToString() == "AllPass")
                            continue;
                        if (chkFilterStatus[j].Checked == false)
                            continue;
                        if ((rectLS.X <= cpCollection[j].XValue && cpCollection[j].XValue <= rectTP.X) &&
                            (rectLS.YValues[0] >= cpCollection[j].YValue && cpCollection[j].YValue >= rectTP.YValues[0]))
                        {
                            cpCollection[j].Symbol.Color = System.Drawing.Color.Yellow;
                            cpCollection[j].Color = System.Drawing.Color.DarkRed;
                            intcpSelectedIndex = j;
                            blnPlotDraw = true;
                            // CurrentPoint holds the hit box's upper-left corner in chart values,
                            // not the value of the point itself.
                            CurrentPoint = rectLS;
                            blnMouseUpEventStatus = false;
                            break;
                        }
                    }
                    // Every point except the selected one gets the unselected colours. On a miss
                    // intcpSelectedIndex keeps its earlier value, which is -1 after MouseUp, so in
                    // that case every point is reset.
                    for (int j = 0; j < cpCollection.Count; j++)
                    {
                        if (j == intcpSelectedIndex)
                            continue;
                        cpCollection[j].Symbol.Color = Color.LightGray;
                        cpCollection[j].Color = Color.Black;
                    }

                    if (blnPlotDraw == true)
                    {
                        EnableGraphFilterData();
                        // The hit index is copied to intCustomPointSelected because MouseUp resets
                        // intcpSelectedIndex to -1.
                        intCustomPointSelected = intcpSelectedIndex;
                        // The frequency box is filled only when the matching arrFcText box is
                        // enabled, and the value is rounded to two decimals, so 1234.567 shows as
                        // 1234.57.
                        if (this.arrFcText[intcpSelectedIndex].Enabled == true)
                        {
                            this.txtGraphFrequency.Enabled = true;
                            this.txtGraphFrequency.Text = Math.Round(cpCollection[intcpSelectedIndex].XValue, 2).ToString();
                        }
                        else
                        {
                            this.txtGraphFrequency.Enabled = false;
                            this.txtGraphFrequency.Text = "";
                        }
                        // Gain follows the same rule, using the matching arrGainText box.
                        if (this.arrGainText[intcpSelectedIndex].Enabled == true)
                        {
                            this.txtGraphGain.Enabled = true;
                            this.txtGraphGain.Text = Math.Round(cpCollection[intcpSelectedIndex].YValue, 2).ToString();
                        }
                        else
                        {
                            this.txtGraphGain.Text = "";
                            this.txtGraphGain.Enabled = false;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception while hit-testing is written to the log file and the event ends
                // without rethrowing.
                SCSGUIConstants.writeToLogFile("Error in chartControl1_MouseDown " + ex.Message);
            }
        }

        /// <summary>
        /// Releasing any button keeps the last selection in intPrevPtSelIndex and sets
        /// intcpSelectedIndex to -1, so the next MouseDown starts with no point selected.
        /// </summary>
        private void chartControl3_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            intPrevPtSelIndex = intcpSelectedIndex;
            blnMouseUpEventStatus = true;
            intcpSelectedIndex = -1;

        }
        /// <summary>
        /// Rebuilds chartControl2's X-axis grid and labels on every paint. The loop walks
        /// frequencies 2 to 9 times 10^Range.Min, then 1 to 9 times each following power of ten,
        /// and draws a thin gray vertical line for each one inside the visible range.
        /// </summary>
        void chartControl2_ChartAreaPaint(object sender, PaintEventArgs e)
        {
            try
            {
                int intLabelValue;
                string strDisplayString;
                // intLine stays 0 until a decade's label has been added in the full view, so each
                // decade gets one label. allow adds the "1" label once in zoomed mode. blnGreater
                // flips every pass, so when zoomed only every other grid line is labelled.
                int intLine = 0;
                bool allow = true, blnGreater = true;
                int intMultiplier = 2;
                chartControl2.GetChartAreaBounds();
                int intDecade;
                // Nine lines per decade times Range.Max. For a range of 0 to 5 this gives 45
                // passes: 8 in decade 0 (multipliers 2 to 9), 36 in decades 1 to 4, and a 45th at
                // 1 × 10^5 = 100000, which is log 5.
                int intGridLineCount = (int)(chartControl2.PrimaryXAxis.Range.Max * 9);
                intDecade = (int)chartControl2.PrimaryXAxis.Range.Min;
                // Labels are cleared on every paint and rebuilt by the loop, so labels from an
                // earlier zoom state don't linger.
                chartControl2.PrimaryXAxis.Labels.Clear();
                // The visible X range is held to at most 5 decades, and the visible Y minimum to
                // at least -180.
                if (chartControl2.PrimaryXAxis.VisibleRange.Max > 5)
                {
                    chartControl2.PrimaryXAxis.VisibleRange.Max = 5;
                }
                if (chartControl2.PrimaryYAxis.VisibleRange.Min < -180)
                {
                    chartControl2.PrimaryYAxis.VisibleRange.Min = -180;
                }
                // A visible interval larger than the full interval means the chart was zoomed out
                // past its full extent. The Y view is then reset to the full range and both zoom
                // keys are moved to Keys.Exsel, so plus and minus stop zooming. blnKeyPressExpiry
                // then blocks the minus-key rebinding in chartControl1_KeyDown until a plus key is
                // pressed.
                if (chartControl2.PrimaryYAxis.VisibleRange.Interval > chartControl2.PrimaryYAxis.Range.Interval)
                {
                    chartControl2.PrimaryYAxis.VisibleRange.Interval = chartControl2.PrimaryYAxis.Range.Interval;
                    chartControl2.PrimaryYAxis.VisibleRange.Max = chartControl2.PrimaryYAxis.Range.Max;
                    chartControl2.PrimaryYAxis.VisibleRange.Min = chartControl2.PrimaryYAxis.Range.Min;
                    chartControl2.ZoomOut = Keys.Exsel;
                    chartControl2.ZoomIn = Keys.Exsel;

                    blnKeyPressExpiry = true;
                }
                for (int i = 1; i <= intGridLineCount; i++)
                {
                    // intMultiplier runs 2 to 9 in the first decade, then 1 to 9 in each later one.
                    // With intDecade 2 and intMultiplier 3 this gives 300, drawn at log10(300) ≈
                    // 2.48.
                    double dblFrequency = intMultiplier * Math.Pow(10, intDecade);
                    double dblLogFrequency = Math.Log10(dblFrequency);
                    ChartPoint valueTop = new ChartPoint(dblFrequency, chartControl2.PrimaryYAxis.VisibleRange.Max);
                    ChartPoint valueBottom = new ChartPoint(dblFrequency,
                       chartControl2.PrimaryYAxis.VisibleRange.Min);
                    // The line runs from the bottom to the top of the visible Y range at this
                    // frequency's X position.
                    Point pointBottom = chartControl2.ChartArea.GetPointByValue(valueBottom);
                    PointF pointTop = chartControl2.ChartArea.GetPointByValue(valueTop);
                    chartControl2.PrimaryXAxis.TickLabelsDrawingMode = ChartAxisTickLabelDrawingMode.UserMode;
                    // Points outside the visible range are not drawn, but they still advance
                    // intMultiplier, the decade and the label alternation below.
                    if (dblLogFrequency < chartControl2.PrimaryXAxis.VisibleRange.Min || dblLogFrequency > chartControl2.PrimaryXAxis.VisibleRange.Max)
                    {

                    }
                    else
                    {
                        using (Pen gridPen = new Pen(Color.Gray, 0.1f))
                            e.Graphics.DrawLine(gridPen, pointBottom, pointTop);
                        // The full 0-to-5 view, or blnZoomingChecked being false, gives one label
                        // per decade at its whole-number log position. Otherwise every other grid
                        // line is labelled with its own value.
                        if ((chartControl2.PrimaryXAxis.VisibleRange.Min == 0) && (chartControl2.PrimaryXAxis.VisibleRange.Max == 5) || (blnZoomingChecked == false))
                        {
                            // The first visible line of a decade adds the decade label at position
                            // intDecade, so decade 0 gets "1" at 0 even though its first grid line
                            // is at 2.
                            if (intLine == 0)
                            {
                                chartControl2.PrimaryXAxis.TickLabelsDrawingMode = ChartAxisTickLabelDrawingMode.UserMode;

                                // Up to 100 the label is plain, 1000 to 100000 are shown in K, and
                                // 10^6 and above in M. For intDecade 4 this gives 10000 / 1000 =
                                // "10K".
                                if (intDecade <= 2)
                                {
                                    intLabelValue = (int)Math.Pow(10, intDecade);
                                    strDisplayString = intLabelValue.ToString();
                                    chartControl2.PrimaryXAxis.Labels.Add(new ChartAxisLabel(strDisplayString, Color.White, new Font("verdana", 10), intDecade,
                                        "", ChartValueType.Custom));
                                }
                                else if (intDecade > 2 && intDecade < 6)
                                {
                                    intLabelValue = (int)(Math.Pow(10, intDecade) / Math.Pow(10, 3));
                                    strDisplayString = intLabelValue.ToString();
                                    strDisplayString += "K";
                                    chartControl2.PrimaryXAxis.Labels.Add(new ChartAxisLabel(strDisplayString, Color.White, new Font("verdana", 10), intDecade,
                                        "", ChartValueType.Custom));
                                }
                                else
                                {
                                    intLabelValue = (int)(Math.Pow(10, intDecade) / Math.Pow(10, 6));
                                    strDisplayString = intLabelValue.ToString();
                                    strDisplayString += "M";
                                    chartControl2.PrimaryXAxis.Labels.Add(new ChartAxisLabel(strDisplayString, Color.White, new Font("verdana", 10), intDecade,
                                        "", ChartValueType.Custom));
                                }
                                intLine = 1;
                            }
                        }
                        else if (blnZoomingChecked == true)
                        {

                            chartControl2.PrimaryXAxis.TickLabelsDrawingMode = ChartAxisTickLabelDrawingMode.UserMode;

                            // The "1" label at position 0 is added only once per paint; clearing
                            // allow stops it from repeating.
                            if (allow)
                            {
                                chartControl2.PrimaryXAxis.Labels.Add(new ChartAxisLabel("1", Color.White, new Font("verdana", 10), 0, "",
                                    ChartValueType.Custom));
                                allow = false;
                            }
                            // The label is the multiplier times the decade's unit. Pass 1
                            // (multiplier 2) gives "2", pass 9 (multiplier 1 of decade 1) gives
                            // "10", and multiplier 4 in decade 3 gives 1 × 4 = "4K".
                            if ((intDecade <= 2) && (blnGreater != false))
                            {
                                intLabelValue = (int)(Math.Pow(10, intDecade)) * intMultiplier;
                                strDisplayString = intLabelValue.ToString();
                                chartControl2.PrimaryXAxis.Labels.Add(new ChartAxisLabel(strDisplayString, Color.White, new Font("verdana", 10), dblLogFrequency,
                                     "", ChartValueType.Custom));
                            }
                            else if ((intDecade > 2) && (intDecade < 6) && (blnGreater != false))
                            {
                                intLabelValue = (int)(Math.Pow(10, intDecade) / Math.Pow(10, 3)) * intMultiplier;
                                strDisplayString = intLabelValue.ToString();
                                strDisplayString += "K";
                                chartControl2.PrimaryXAxis.Labels.Add(new ChartAxisLabel(strDisplayString, Color.White, new Font("verdana", 10), dblLogFrequency,
                                    "", ChartValueType.Custom));
                            }
                            else if (blnGreater)
                            {
                                intLabelValue = (int)(Math.Pow(10, intDecade) / Math.Pow(10, 6)) * intMultiplier;
                                strDisplayString = intLabelValue.ToString();
                                strDisplayString += "M";
                                chartControl2.PrimaryXAxis.Labels.Add(new ChartAxisLabel(strDisplayString, Color.White, new Font("verdana", 10), dblLogFrequency,
                                    "", ChartValueType.Custom));
                            }
                        }//end of else if
                    }//enf of if
                    if (blnGreater == true)
                    {
                        blnGreater = false;
                    }
                    else
                    {
                        blnGreater = true;
                    }
                    // After multiplier 9 the count wraps to 1 in the next decade, and intLine is
                    // cleared so that decade can receive its single label.
                    intMultiplier = intMultiplier + 1;
                    if (intMultiplier == 10)
                    {
                        intMultiplier = 1;
                        intDecade++;
                        intLine = 0;
                    }//end of if
                }//end of for
            }//end of try
            catch (System.Exception ec)
            {

                // A paint error is logged, and the rest of the grid for that paint is skipped.
                SCSGUIConstants.writeToLogFile("Biquad mainframe " + ec.Message);
            }
        }
        /// <summary>
        /// A right click calls Redraw(false) on chartControl2; other buttons do nothing here.
        /// </summary>
        private void chartControl2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    chartControl2.Redraw(false);
                }
            }
            catch (System.Exception ex)
            {
                SCSGUIConstants.writeToLogFile("Error in chartControl1_MouseDown " + ex.Message);
            }
        }

        /// <summary>
        /// Pressing the keypad plus or the main-keyboard plus binds that key pair as zoom in and
        /// zoom out on all three charts and clears blnKeyPressExpiry.
        /// </summary>
        private void chartControl1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {

                case Keys.Add:
                    chartControl1.ZoomIn = Keys.Add;
                    chartControl1.ZoomOut = Keys.Subtract;
                    chartControl3.ZoomIn = Keys.Add;
                    chartControl3.ZoomOut = Keys.Subtract;
                    chartControl2.ZoomIn = Keys.Add;
                    chartControl2.ZoomOut = Keys.Subtract;
                    blnKeyPressExpiry = false;
                    break;
                case Keys.Oemplus:
                    chartControl1.ZoomIn = Keys.Oemplus;
                    chartControl1.ZoomOut = Keys.OemMinus;
                    chartControl3.ZoomIn = Keys.Oemplus;
                    chartControl3.ZoomOut = Keys.OemMinus;
                    chartControl2.ZoomIn = Keys.Oemplus;
                    chartControl2.ZoomOut = Keys.OemMinus;
                    blnKeyPressExpiry = false;
                    break;
                // Minus keys rebind zoom only while blnKeyPressExpiry is false. After a paint
                // handler has moved zoom to Keys.Exsel, a minus press changes nothing until a plus
                // key is pressed.
                case Keys.Subtract:
                    if (blnKeyPressExpiry == false)
                    {
                        chartControl1.ZoomOut = Keys.Subtract;
                        chartControl1.ZoomIn = Keys.Add;
                        chartControl3.ZoomOut = Keys.Subtract;
                        chartControl3.ZoomIn = Keys.Add;
                        chartControl2.ZoomOut = Keys.Subtract;
                        chartControl2.ZoomIn = Keys.Add;
                    }
                    break;
                case Keys.OemMinus:
                    if (blnKeyPressExpiry == false)
                    {
                        chartControl1.ZoomOut = Keys.OemMinus;
                        chartControl1.ZoomIn = Keys.Oemplus;

                        chartControl3.ZoomOut = Keys.OemMinus;
                        chartControl3.ZoomIn = Keys.Oemplus;

                        chartControl2.ZoomOut = Keys.OemMinus;
                        chartControl2.ZoomIn = Keys.Oemplus;
                    }
                    break;
                // The separator and comma keys leave zoom unchanged.
                case Keys.Separator:
                    break;

                case Keys.Oemcomma:
                    break;
            }
            // The key is then passed on to the form's own OnKeyDown handling.
            base.OnKeyDown(e);

        }
        /// <summary>
        /// To mute or unmute the filter  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void chklstCheckedListBox1_ItemCheckChanged(object sender, ItemCheckEventArgs e)
        {

            // Redraw is switched off on all three charts while series and points change;
            // chartControl1 and chartControl3 are switched back on at the end of the try block.
            chartControl1.Redraw(false);
            chartControl2.Redraw(false);
            chartControl3.Redraw(false);

            // The list's selection is moved to the item being toggled, so SelectedItem and
            // GetItemChecked read that item.
            CheckedListBox chklstCheckedListBox1 = (CheckedListBox)sender;
            chklstCheckedListBox1.SelectedIndex = e.Index;
            int selIndex;
            string listItem = chklstCheckedListBox1.SelectedItem.ToString();
            // The item number is read from the first two characters of the item text, so "03"
            // gives 3. Item 0 acts on every filter's point, and item n acts on cpCollection[n -
            // 1].
            listItem = listItem.Substring(0, 2);
            int index = Convert.ToInt32(listItem);
            selIndex = index;
            // With no handle points there is nothing to show or hide, so the handler returns
            // before touching any series.
            if (cpCollection.Count == 0)
                return;

            // With one filter, or when intFilterCount is 1, series 0 is the one toggled. selIndex
            // keeps the item number for the point lookup.
            if ((intNoOfFilters == 1) ||
                (intNoOfFilters > 1 && intFilterCount == 1))
                index = 0;

            try
            {
                // ItemCheck is raised before the check state changes, so an item that reads as
                // checked here is being unchecked. Its series is hidden and its handle points are
                // removed.
                if (chklstCheckedListBox1.GetItemChecked(chklstCheckedListBox1.SelectedIndex))
                {
                    //uncheck value of checkedListBox1
                    if (index != 0)
                        checkedListBox1checkedStatus[index - 1] = false;
                    chartControl1.Series[index].Visible = false;
                    chartControl3.Series[index].Visible = false;
                    if (selIndex == 0)
                    {
                        int intVal = 0;
                        // For item 0, intVal counts the enabled non-AllPass filters to find each
                        // one's list item (1, 2, and so on). A filter whose item is unchecked
                        // loses its handle point on both charts.
                        for (int i = 0; i < intNoOfFilters; i++)
                        {
                            if (chkFilterStatus[i].Checked == true && cboFilterType[i].SelectedItem != (object)"AllPass")
                            {
                                intVal++;
                                if (!chklstCheckedListBox1.GetItemChecked(intVal))
                                {
                                    chartControl1.CustomPoints.Remove(cpCollection[i]);
                                    chartControl3.CustomPoints.Remove(cpCollection[i]);
                                }
                            }
                        }
                    }
                    else if (intFilterCount > 1 && !chklstCheckedListBox1.GetItemChecked(0))
                    {
                        // A single item's point is removed when item 0 is unchecked, or when only
                        // one filter is counted.
                        chartControl1.CustomPoints.Remove(cpCollection[selIndex - 1]);
                        chartControl3.CustomPoints.Remove(cpCollection[selIndex - 1]);
                    }
                    else if (intFilterCount == 1)
                    {
                        chartControl1.CustomPoints.Remove(cpCollection[selIndex - 1]);
                        chartControl3.CustomPoints.Remove(cpCollection[selIndex - 1]);
                    }

                }
                else
                {
                    //checke value of checkedListBox1
                    if (index != 0)
                        checkedListBox1checkedStatus[index - 1] = true;
                    // Checking shows the series again. Item 0 clears both charts' points and
                    // re-adds all of cpCollection in order, so each point appears once.
                    chartControl1.Series[index].Visible = true;
                    chartControl3.Series[index].Visible = true;
                    if (selIndex == 0)
                    {
                        chartControl1.CustomPoints.Clear();
                        chartControl3.CustomPoints.Clear();


                        for (int i = 0; i < cpCollection.Count; i++)
                        {
                            chartControl1.CustomPoints.Add(cpCollection[i]);
                            chartControl3.CustomPoints.Add(cpCollection[i]);
                        }
                    }
                    else if (intFilterCount > 1 && !chklstCheckedListBox1.GetItemChecked(0))
                    {
                        chartControl1.CustomPoints.Add(cpCollection[selIndex - 1]);
                        chartControl3.CustomPoints.Add(cpCollection[selIndex - 1]);
                    }
                    else if (intFilterCount == 1)
                    {
                        chartControl1.CustomPoints.Add(cpCollection[selIndex - 1]);
                        chartControl3.CustomPoints.Add(cpCollection[selIndex - 1]);
                    }
                }
                chartControl1.Redraw(true);
                chartControl3.Redraw(true);
            }//end of try
            catch (Exception ex)
            {
                // Any failure in this block shows its stack trace in a message box.
                MessageBox.Show(ex.StackTrace, "Filter Creation Tool Message");
            }//end of catch

        }
        /// <summary>
        /// To Bypass the filter 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckedListBox2_ItemCheckChanged(object sender, ItemCheckEventArgs e)
        {
            // rownum selects the chartControl2 series, and colnum keeps the item number for the
            // marker text and data index. As in the first list, the number comes from the item
            // text's first two characters.
            int index, colnum, rownum;
            CheckedListBox chklstCheckedListBox2 = (CheckedListBox)sender;
            chartControl2.Redraw(false);
            chklstCheckedListBox2.SelectedIndex = e.Index;
            string listItem = chklstCheckedListBox2.SelectedItem.ToString();
            listItem = listItem.Substring(0, 2);
            rownum = Convert.ToInt32(listItem);
            colnum = rownum;
            // As in the first list, one filter or an intFilterCount of 1 forces series 0.
            if ((intNoOfFilters == 1) ||
                (intNoOfFilters > 1 && intFilterCount == 1))
                rownum = 0;
            // Because ItemCheck runs before the state changes, an item that reads as checked is
            // being unchecked: its series is hidden and its text switched off.
            if (chklstCheckedListBox2.GetItemChecked(chklstCheckedListBox2.SelectedIndex))
            {
                //Uncheck value of checkedListBox2
                if (rownum != 0)
                    checkedListBox2checkedStatus[rownum - 1] = false;
                chartControl2.Series[rownum].Style.DisplayText = false;
                chartControl2.Series[rownum].Visible = false;
            }//end of if
            else
            {
                //Check value of checkedListBox2
                if (rownum != 0)
                    checkedListBox2checkedStatus[rownum - 1] = true;
                // The marker goes on data point intInc × item number, or on point 5 for item 0.
                // With an intInc of 10, item 3 uses point 30.
                if (colnum != 0)
                    index = intInc * colnum;
                else
                    index = 5;

                // Apart from item 0, any marker that series 0 carries at that point is removed
                // first.
                if (index != 5)
                {
                    if (chartControl2.Series[0].Styles[index].HasSymbol == true)
                    {
                        chartControl2.Series[0].Styles[index].Symbol.Shape = ChartSymbolShape.None;
                        chartControl2.Series[0].Styles[index].DisplayText = false;
                    }
                }
                // A marker is drawn only when the point has none yet or its text is hidden.
                // Markers at this series' other filter positions (5, then intInc × 1, intInc × 2
                // and so on) are cleared first, so the series shows one marker.
                if (chartControl2.Series[rownum].Styles[index].HasSymbol == false || (chartControl2.Series[rownum].Styles[index].HasSymbol &&
                    chartControl2.Series[rownum].Styles[index].DisplayText == false))
                {
                    int chkCnt = 5;
                    for (int t = 0; t < intNoOfFilters; t++)
                    {
                        if (chkCnt != index)
                        {
                            if (chartControl2.Series[rownum].Styles[chkCnt].HasSymbol == true)
                            {
                                chartControl2.Series[rownum].Styles[chkCnt].Symbol.Shape = ChartSymbolShape.None;
                                chartControl2.Series[rownum].Styles[chkCnt].DisplayText = false;
                            }
                            chkCnt = (intInc * (t + 1));
                        }
                    }
                    // The marker is a 13 × 13 light gray square with the item number as black
                    // 7-point text.
                    chartControl2.Series[rownum].Styles[index].Symbol.Shape = ChartSymbolShape.Square;
                    chartControl2.Series[rownum].Styles[index].Symbol.Color = System.Drawing.Color.LightGray;
                    chartControl2.Series[rownum].Styles[index].Symbol.Size = new System.Drawing.Size(13, 13);
                    chartControl2.Series[rownum].Styles[index].TextColor = Color.Black;
                    chartControl2.Series[rownum].Styles[index].Font.Size = 7;
                    chartControl2.Series[rownum].Styles[index].DisplayText = true;
                    chartControl2.Series[rownum].Styles[index].Text = colnum.ToString();
                }

                chartControl2.Redraw(true);
                chartControl2.Series[rownum].Visible = true;
            }//end of else
            chartControl2.Redraw(true);
        }
        /// <summary>
        /// Resets the page counter at the start of each print job, so counting begins from zero
        /// again.
        /// </summary>
        private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            intPageCount = 0;
        }

        /// <summary>
        /// Keeps chartControl3's view inside its full range by clamping the visible X maximum and Y
        /// minimum. Zooming out past the full X interval resets both axes and moves zoom to
        /// Keys.Exsel, as chartControl2's paint handler does.
        /// </summary>
        void chartControl3_ChartAreaPaint(object sender, PaintEventArgs e)
        {
            if (chartControl3.PrimaryXAxis.VisibleRange.Max > chartControl3.PrimaryXAxis.Range.Max)
            {
                chartControl3.PrimaryXAxis.VisibleRange.Max = chartControl3.PrimaryXAxis.Range.Max;
            }
            if (chartControl3.PrimaryYAxis.VisibleRange.Min < chartControl3.PrimaryYAxis.Range.Min)
            {
                chartControl3.PrimaryYAxis.VisibleRange.Min = chartControl3.PrimaryYAxis.Range.Min;
            }
            if (chartControl3.PrimaryXAxis.VisibleRange.Interval > chartControl3.PrimaryXAxis.Range.Interval)
            {
                chartControl3.PrimaryXAxis.VisibleRange.Interval = chartControl3.PrimaryXAxis.Range.Interval;
                chartControl3.PrimaryXAxis.VisibleRange.Max = chartControl3.PrimaryXAxis.Range.Max;
                chartControl3.PrimaryXAxis.VisibleRange.Min = chartControl3.PrimaryXAxis.Range.Min;
                chartControl3.PrimaryYAxis.VisibleRange.Interval = chartControl3.PrimaryYAxis.Range.Interval;
                chartControl3.PrimaryYAxis.VisibleRange.Max = chartControl3.PrimaryYAxis.Range.Max;
                chartControl3.PrimaryYAxis.VisibleRange.Min = chartControl3.PrimaryYAxis.Range.Min;
                chartControl3.ZoomOut = Keys.Exsel;
                chartControl3.ZoomIn = Keys.Exsel;
                blnKeyPressExpiry = true;
            }
            chartControl3.Redraw(true);
        }

        /// <summary>
        /// Pairs the two ganged components for instance "inst2_", ignoring case. ("bq3A", "INST2_")
        /// gives "BQ4a", the reverse pair gives "BQ3a", and any other pair gives null.
        /// </summary>
        private String getGangedComponentName(String component, String inst)
        {

            if (component.ToLower().Equals("bq3a") && inst.ToLower().Equals("inst2_"))
            {
                return "BQ4a"; //Return GangedComp
            }
            else if (component.ToLower().Equals("bq4a") && inst.ToLower().Equals("inst2_"))
            {
                return "BQ3a"; //Return GangedComp
            }

            return null;
        }

        /// <summary>
        /// Returns true only when enhDevice is set and the form's strBiQuadComponentName is bq3a or
        /// bq4a (in any case) with instance inst2_. These are the same pairs that
        /// getGangedComponentName accepts.
        /// </summary>
        private bool is5F_5BGanging(bool enhDevice, String inst)
        {
            String inputText = strBiQuadComponentName;
            if (enhDevice)
            {
                if ((inputText.ToLower().Equals("bq3a") && inst.ToLower().Equals("inst2_")) ||
                    (inputText.ToLower().Equals("bq4a") && inst.ToLower().Equals("inst2_")))
                    return true;
            }

            return false;
        }

        private bool isEnhDevice()
        {
            return false;
        }

        private void closebutton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #region EventHandlers

        /// <summary>
        /// Silders added for bq3 and bq4
        /// </summary>
        #region "event handlers"

        private void textBox_GotFocus(object sender, System.EventArgs e)
        {
            String name = "";
            // A sender that isn't a TextBox disables the slider and returns before the
            // ValueChanged handler is detached.
            if (!(sender is System.Windows.Forms.TextBox)) {
                enableDisableTrackBar(false);
                return;
            }
            System.Windows.Forms.TextBox currentFocusedTextBox = (System.Windows.Forms.TextBox) sender;
            // ValueChanged is detached while the range and value are set, so those changes don't
            // write back into the box. The finally block reattaches it on every path through the
            // try, including the return for unknown names.
            trackBar1.ValueChanged -= new System.EventHandler(trackBar1_ValueChanged);
            try {
                // The field is set before the name check, so even a box without a slider becomes
                // the target of trackBar1_ValueChanged and the focus-colour handlers.
                this.currentFocusedTextBox = currentFocusedTextBox;
                name = currentFocusedTextBox.Name;
                // The slider range depends only on the box name's prefix, so a box gets a slider
                // only if its name starts with one of these three prefixes.
                if (name.StartsWith("fcText")) {
                    trackBar1.Minimum = 20;
                    trackBar1.Maximum = 20000;
                    trackBar1.TickFrequency = 100;
                    dbHzLabel.Text = "Hz";
                } else if (name.StartsWith("gainText")) {
                    trackBar1.Minimum = -12;
                    trackBar1.Maximum = 12;
                    trackBar1.TickFrequency = 1;
                    dbHzLabel.Text = "dB";
                } else if (name.StartsWith("bwText")) {
                    trackBar1.Minimum = 50;
                    trackBar1.Maximum = 20000;
                    trackBar1.TickFrequency = 100;
                    dbHzLabel.Text = "Hz";
                } else {
                        enableDisableTrackBar(false);
                    return;
                }

                enableDisableTrackBar(true);
                this.Minlabel.Text = trackBar1.Minimum.ToString();
                this.MaxLabel.Text = trackBar1.Maximum.ToString();
                
                // The box's own colour is saved under its name before it takes the slider's
                // colour; the lost-focus handlers restore it from previousColorMap.
                previousColorMap[name] = currentFocusedTextBox.BackColor;
                currentFocusedTextBox.BackColor = trackBar1.BackColor;
                // The text is truncated to an integer, so "1234.7" sets the slider to 1234.
                // Unparsable text, or a value outside the range (which makes TrackBar.Value
                // throw), goes to the catch block: "25000" in an fcText box is replaced by "20".
                double stringToDouble = Double.Parse(currentFocusedTextBox.Text);
                int valueOfTextBox = (int)stringToDouble;
                trackBar1.Value = valueOfTextBox;
                trackBar1.Refresh();
            } catch (Exception) {
                trackBar1.Value = trackBar1.Minimum;
                currentFocusedTextBox.Text = trackBar1.Minimum.ToString();
            } finally {
            trackBar1.ValueChanged += new System.EventHandler(trackBar1_ValueChanged);
            }
        }

        /// <summary>
        /// enables and disables the track bar based on the textbox
        /// </summary>
        private void enableDisableTrackBar(bool enable)
        {
            // The minimum, unit and maximum labels follow the slider's enabled state. The enabled
            // slider is coloured LightGoldenrodYellow, and the focused box then copies that
            // colour.
            this.trackBar1.Enabled = enable;
            this.trackBar1.Enabled = enable;
            Minlabel.Visible = enable;
            dbHzLabel.Visible = enable;
            MaxLabel.Visible = enable;
            if (enable)
                this.trackBar1.BackColor = Color.LightGoldenrodYellow;
            else
                this.trackBar1.BackColor = disableBackColor;
        }

        /// <summary>
        /// Writes the slider position as whole-number text into the bound box; with no bound box
        /// yet it does nothing.
        /// </summary>
        private void trackBar1_ValueChanged(object sender, System.EventArgs e)
        {
            if(currentFocusedTextBox == null) return;
            currentFocusedTextBox.Text = trackBar1.Value.ToString();
        }

        /// <summary>
        /// Restores the colour saved in textBox_GotFocus. Boxes that were never highlighted have no
        /// entry and keep their colour.
        /// </summary>
        private void textBox_LostFocus(object sender, System.EventArgs e)
        {
            System.Windows.Forms.TextBox currentFocusedTextBox = (System.Windows.Forms.TextBox)sender;
            if (previousColorMap.ContainsKey(currentFocusedTextBox.Name))
                currentFocusedTextBox.BackColor = previousColorMap[currentFocusedTextBox.Name];
        }

        /// <summary>
        /// Highlights the bound box again while the slider has focus, after textBox_LostFocus
        /// restored the box's colour.
        /// </summary>
        private void trackBar1_GotFocus(object sender, System.EventArgs e)
        {
            currentFocusedTextBox.BackColor = trackBar1.BackColor;
        }

        /// <summary>
        /// Restores the bound box's saved colour once the slider loses focus.
        /// </summary>
        private void trackBar1_LostFocus(object sender, System.EventArgs e)
        {
            if(currentFocusedTextBox == null) return;
            if (previousColorMap.ContainsKey(currentFocusedTextBox.Name))
                currentFocusedTextBox.BackColor = previousColorMap[currentFocusedTextBox.Name];
        }

        /// <summary>
        /// validates the text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only gainText boxes accept a minus sign. A rejected key is marked handled, so the
            // box never receives it.
            System.Windows.Forms.TextBox currentFocusedTextBox = (System.Windows.Forms.TextBox)sender;
            try
            {
                bool negativeAllow = false;
                if (currentFocusedTextBox.Name.StartsWith("gainText"))
                {
                    negativeAllow = true;
                }
                String str = currentFocusedTextBox.Text;
                if (!ValidationTextBox(e.KeyChar, ref str, negativeAllow))
                {
                    e.Handled = true;
                }
            }
            catch(Exception e1)
            {
                // On any failure the message is shown with the box's Tag appended.
                MessageBox.Show(e1.Message+currentFocusedTextBox.Tag);
            }
        }



        /// <summary>
        /// Validate the text box based on negative allow logic
        /// </summary>
        /// <param name="c">the key pressed</param>
        /// <param name="str">the current value of the text box</param>
        /// <param name="negativeAllow">if this param is true we can enter -ve values to textbox</param>
        /// <returns></returns>
        public bool ValidationTextBox(char c,ref String str,bool negativeAllow)
        {
            // Backspace is always accepted. Any key not listed in the switch, including letters
            // and other control characters, leaves flagCheck false and is rejected.
            bool flagCheck=false;
            if (c == '\b')
                flagCheck = true;
            else
            {
                switch (c)
                {
                    case '1':
                        flagCheck = true;
                        break;
                    case '2':
                        flagCheck = true;
                        break;
                    case '3':
                        flagCheck = true;
                        break;
                    case '4':
                        flagCheck = true;
                        break;
                    case '5':
                        flagCheck = true;
                        break;
                    case '6':
                        flagCheck = true;
                        break;
                    case '7':
                        flagCheck = true;
                        break;
                    case '8':
                        flagCheck = true;
                        break;
                    case '9':
                        flagCheck = true;
                        break;
                    case '0':
                        flagCheck = true;
                        break;
                    // A dot is accepted only if the text has none yet, so with text "1.5" another
                    // "." is rejected.
                    case '.':
                        if (!str.Contains("."))
                            flagCheck = true;
                        else
                            flagCheck = false;
                        break;

                    // A minus is accepted when negativeAllow is true and the text holds no minus
                    // yet; the caret position is not checked.
                    case '-':
                        if (!negativeAllow)
                            flagCheck = false;
                        else if (str.Contains("-"))
                            flagCheck = false;
                        else
                            flagCheck = true;
                        break;
                }
            }
            // str is only read in this method.
            if (flagCheck)
                return true;
            else
                return false;
        }
        #endregion "event handlers"
        /// <summary>
        /// set the Enable or disable state of DrawGraphButton
        /// </summary>
        private void disableDrawGraphButton()
        {
            // When allFilterDisableFlag is set, save, load and apply are disabled; this method
            // doesn't enable them again.
            if (this.allFilterDisableFlag)
            {
                btnFileSave.Enabled = false;
                btnFileLoadData.Enabled = false;
                btnBiQuadApply.Enabled = false;
            }
        }
        #endregion "EventHandlers"

	}

    /// <summary>
    /// A small progress window without a control box, centred on screen. Its bar runs from 1 to 10;
    /// ProgressStep moves it forward by a given step, and SetValue changes the caption and sends
    /// the bar back to 1.
    /// </summary>
    public class WaitDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.ComponentModel.Container components = null;

        public WaitDialog()
        {

            InitializeComponent();
            
        }

        public WaitDialog(int x, int y)
        {

            InitializeComponent();
        } 

        /// <summary>
        /// PerformStep adds stepVal to Value and stops at Maximum, so steps past 10 leave the bar
        /// full.
        /// </summary>
        public void ProgressStep(int stepVal)
        {
            progressBar1.Step = stepVal;
            progressBar1.PerformStep();
        }

        /// <summary>
        /// Replaces the caption and restarts the bar at its minimum of 1.
        /// </summary>
        public void SetValue(string s)
        {
            this.Text = s;
            progressBar1.Value = progressBar1.Minimum;
        }

        /// <summary>
        /// When disposing explicitly, disposes the designer container, then the base form.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region -Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(0, 0);
            this.progressBar1.Maximum = 10;
            this.progressBar1.Minimum = 1;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(304, 24);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 0;
            this.progressBar1.Value = 1;
            // 
            // WaitDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(304, 21);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Calculating Filter Coefficients";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
