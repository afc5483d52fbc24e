/*
 * Keeps the frequency-response charts and the per-filter text boxes in step, in both directions.
 * SetCustomPoints builds one numbered marker per filter from its frequency and gain boxes, and
 * SetFiltersToCheckListBox rebuilds the two series check lists and sets which series are visible.
 * The paint handler redraws the logarithmic frequency gridlines and labels. Mouse down, move and
 * up pick a marker, drag it and release it. The shared fields intcpSelectedIndex and
 * blnMouseUpEventStatus carry the selection from down to move to up. Closing validates the enabled
 * boxes and offers to save edited filter data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Chart;

//For Fixed Point Cal
using CalteZa.Gde;

namespace BiQuad
{
	public partial class BiQuadSCSMainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rebuilds cpCollection from scratch so that marker i always belongs to filter i. Chart
		/// series i+1 holds filter i, and series 0 is the composite curve.
		/// </summary>
		private void SetCustomPoints()
		{
			cpCollection.Clear();
			chartControl1.CustomPoints.Clear();
			chartControl3.CustomPoints.Clear();
			for (int intCustomPointCnt = 0; intCustomPointCnt < intNoOfFilters; intCustomPointCnt++)
			{
				// A marker is created and stored even for a filter that fails the test below,
				// which keeps the positions in cpCollection aligned with the filter arrays that
				// the mouse handlers index.
				ChartCustomPoint cp = new ChartCustomPoint();
				cp.CustomType = ChartCustomPointType.ChartCoordinates;
				cp.Color = Color.Black;
				if (chkFilterStatus[intCustomPointCnt].Checked && cboFilterType[intCustomPointCnt].SelectedItem != (object)"AllPass")
				{
					if (arrFcText[intCustomPointCnt].Text != "")
					{
						cp.XValue = Convert.ToDouble(arrFcText[intCustomPointCnt].Text);
					}
					else
					{
						// An empty frequency box places markers one kHz apart. For example, filter
						// index 2 lands at 3000 Hz.
						cp.XValue = 1000 + intCustomPointCnt * 1000;
					}
					if (arrGainText[intCustomPointCnt].Text != "")
					{
						cp.YValue = Convert.ToDouble(arrGainText[intCustomPointCnt].Text);
					}
					else
					{
						cp.YValue = 0;
					}
					cp.Symbol.Shape = ChartSymbolShape.Circle;
					cp.Font.Size = 7;
					cp.Font.FontStyle = FontStyle.Bold;
					cp.Symbol.Size = new Size(13, 13);
					chartControl1.Series[0].Style.TextColor = Color.DarkGreen;
					cp.Alignment = ChartTextOrientation.SymbolCenter;
					cp.Symbol.Color = Color.LightGray;
					// The label is the one-based filter number shown in the lists and side panel.
					// Index 0 shows "1".
					cp.Text = (intCustomPointCnt + 1).ToString();
					// intPrevPtSelIndex is stored by MouseUp, so the last dragged marker stays
					// highlighted after a rebuild.
					if (intCustomPointCnt == intPrevPtSelIndex)
					{
						cp.Symbol.Color = Color.Yellow;
						cp.Color = Color.DarkRed;
					}
				}
				cpCollection.Add(cp);
				// The same marker object is added to chartControl1 and chartControl3 when the
				// composite series is visible or, with several filters, the filter's own series is
				// visible. Series[i+1] is only read when there is more than one filter.
				if ((intNoOfFilters > 1 && chartControl1.Series[intCustomPointCnt + 1].Visible) || chartControl1.Series[0].Visible)
				{
					chartControl1.CustomPoints.Add(cpCollection[intCustomPointCnt]);
					chartControl3.CustomPoints.Add(cpCollection[intCustomPointCnt]);
				}
				else if (intNoOfFilters == 1 && chartControl1.Series[0].Visible)
				{
					chartControl1.CustomPoints.Add(cpCollection[intCustomPointCnt]);
					chartControl3.CustomPoints.Add(cpCollection[intCustomPointCnt]);
				}
			}
			cpCollectionBackUp = cpCollection;
		}

		/// <summary>
		/// Counts the active filters (switched on and not AllPass) and uses that count to fill both
		/// checked lists and set series visibility on the three charts.
		/// </summary>
		private void SetFiltersToCheckListBox()
		{
			intFilterCount = 0;
			for (int intloop = 0; intloop < intNoOfFilters; intloop++)
			{
				if (cboFilterType[intloop].Text != "AllPass" && chkFilterStatus[intloop].Checked)
				{
					// An active filter keeps its remembered list ticks. An inactive one has both
					// list ticks cleared, so its series is hidden further down.
					arrFilterPrevCheckedStatus[intloop] = true;
					intFilterCount = (intFilterCount + 1);
				}
				else
				{
					arrFilterPrevCheckedStatus[intloop] = false;
					checkedListBox1checkedStatus[intloop] = false;
					checkedListBox2checkedStatus[intloop] = false;
				}
				// After this step arrFilterPrevCheckedStatus matches the checkbox even for a
				// checked AllPass filter, which the else branch had set false. OnFormClosing
				// compares against this array to detect changed checkboxes.
				if (chkFilterStatus[intloop].Checked != arrFilterPrevCheckedStatus[intloop])
				{
					arrFilterPrevCheckedStatus[intloop] = chkFilterStatus[intloop].Checked;
				}
			}
			// blnInitializedListCheckBoxes is true only when at least one filter is active.
			if (intFilterCount == 0)
			{
				blnInitializedListCheckBoxes = false;
			}
			else
			{
				blnInitializedListCheckBoxes = true;
			}

			chklstCheckedListBox1.Items.Clear();
			chkcheckedListBox2.Items.Clear();
			// The composite series is always made visible here. Only the per-filter series are
			// hidden below.
			chartControl1.Series[0].Visible = true;
			chartControl3.Series[0].Visible = true;
			chartControl2.Series[0].Visible = true;
			int loop1 = 0;
			while (loop1 < intNoOfFilters)
			{
				if (intNoOfFilters > 1)
				{
					// With two or more active filters a "0  Composite Graph" entry heads both
					// lists, ticked.
					if ((intFilterCount > 1) && (loop1 == 0))
					{
						arrFilterCheckedStatus.SetValue(true, loop1);
						chklstCheckedListBox1.Items.Add(loop1 + "" + "  Composite Graph", true);
						chkcheckedListBox2.Items.Add(loop1 + "" + "  Composite Graph", true);
					}
					// Entries read as the one-based number and the type. For example, index 2 of
					// type EQ shows "3  EQ". They take the tick state remembered for that filter.
					if (intFilterCount > 1 && cboFilterType[loop1].Text != "AllPass" && chkFilterStatus[loop1].Checked)
					{
						arrFilterCheckedStatus.SetValue(false, loop1);
						chklstCheckedListBox1.Items.Add((loop1 + 1) + "" + "  " + cboFilterType[loop1].Text.ToString(), checkedListBox1checkedStatus[loop1]);
						chkcheckedListBox2.Items.Add((loop1 + 1) + "" + "  " + cboFilterType[loop1].Text.ToString(), checkedListBox2checkedStatus[loop1]);
					}
					// With exactly one active filter, its entry is forced ticked in both lists, so
					// its series stays visible.
					if (intFilterCount == 1 && cboFilterType[loop1].Text.ToString() != "AllPass" && chkFilterStatus[loop1].Checked)
					{
						arrFilterCheckedStatus.SetValue(true, loop1);
						checkedListBox1checkedStatus[loop1] = true;
						checkedListBox2checkedStatus[loop1] = true;
						chklstCheckedListBox1.Items.Add((loop1 + 1) + "" + "  " + cboFilterType[loop1].Text.ToString(), checkedListBox1checkedStatus[loop1]);
						chkcheckedListBox2.Items.Add((loop1 + 1) + "" + "  " + cboFilterType[loop1].Text.ToString(), checkedListBox2checkedStatus[loop1]);
					}
					// A filter whose list tick is off has its series hidden. chartControl1 and
					// chartControl3 follow list 1, and chartControl2 follows list 2.
					if (!checkedListBox1checkedStatus[loop1])
					{
						chartControl1.Series[loop1 + 1].Visible = false;
						chartControl3.Series[loop1 + 1].Visible = false;
					}
					if (checkedListBox2checkedStatus[loop1] == false)
					{
						chartControl2.Series[(loop1 + 1)].Visible = false;
					}
				}
				// A single-filter form lists that filter ticked when it is active, and hides no
				// series.
				if (intNoOfFilters == 1 && cboFilterType[loop1].Text != "AllPass" && chkFilterStatus[loop1].Checked)
				{
					arrFilterCheckedStatus.SetValue(true, loop1);
					checkedListBox1checkedStatus[loop1] = true;
					checkedListBox2checkedStatus[loop1] = true;
					chklstCheckedListBox1.Items.Add((loop1 + 1) + "" + "  " + cboFilterType[loop1].Text.ToString(), checkedListBox1checkedStatus[loop1]);
					chkcheckedListBox2.Items.Add((loop1 + 1) + "" + "  " + cboFilterType[loop1].Text.ToString(), checkedListBox2checkedStatus[loop1]);
				}
				loop1 = loop1 + 1;
			}
		}

		/// <summary>
		/// Runs on each repaint of chartControl1's plot area. It clamps the visible ranges, then
		/// draws the gridlines and rebuilds the x-axis labels, which are cleared each time.
		/// </summary>
		private void chartControl1_ChartAreaPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int intDecadeValue, intLabelValue;
			string strDisplayString;
			int intMultiplier = 2;
			int intDecadeLabelled = 0;
			bool blnTickMarkIndicator = true,blnTickMarkIndicator2=true;
			chartControl1.GetChartAreaBounds();
			int intDecade;
			// intGridLineCount is the loop count for the x-axis gridlines, nine per decade. The axis
			// range is in log10 units, so a Range.Max of 5 gives 45 passes, one for each of 2..9
			// and the next power of ten in five decades.
			int intGridLineCount = (int)((chartControl1.PrimaryXAxis.Range.Max) * 9.0f);
			// The visible x range is capped at log10 position 5, which is 100 kHz. The gain axis
			// is capped at ±18.
			if (chartControl1.PrimaryXAxis.VisibleRange.Max > 5.0f)
			{
				chartControl1.PrimaryXAxis.VisibleRange.Max = 5.0f;
			}
			if (chartControl1.PrimaryYAxis.VisibleRange.Min < -18.0)
			{
				chartControl1.PrimaryYAxis.VisibleRange.Min = -18.0f;
			}
			if (chartControl1.PrimaryYAxis.VisibleRange.Max > 18.0)
			{
				chartControl1.PrimaryYAxis.VisibleRange.Max = 18.0f;
			}
			// When the visible gain interval exceeds the full-range interval, the y axis goes back
			// to its full range. The zoom keys are rebound to Keys.Exsel and blnKeyPressExpiry is
			// set.
			if (chartControl1.PrimaryYAxis.VisibleRange.Interval > chartControl1.PrimaryYAxis.Range.Interval)
			{
				chartControl1.PrimaryYAxis.VisibleRange.Interval = chartControl1.PrimaryYAxis.Range.Interval;
				chartControl1.PrimaryYAxis.VisibleRange.Max = chartControl1.PrimaryYAxis.Range.Max;
				chartControl1.PrimaryYAxis.VisibleRange.Min = chartControl1.PrimaryYAxis.Range.Min;
				chartControl1.ZoomOut = Keys.Exsel;
				chartControl1.ZoomIn = Keys.Exsel;
				blnKeyPressExpiry = true;
			}

			// intDecade is the decade exponent and intMultiplier is the multiplier within
			// that decade. Together they step the tick value as 2·10^n, 3·10^n, ..., 9·10^n, then
			// 1·10^(n+1), and so on.
			intDecade = (int)chartControl1.PrimaryXAxis.Range.Min;
			chartControl1.PrimaryXAxis.Labels.Clear();
			for (int intGridLine = 1; intGridLine <= intGridLineCount; intGridLine++)
			{
				// dblFrequency is the frequency in Hz, and dblLogFrequency is its log10 axis
				// position. Only values inside the visible log range get a gridline or label. For
				// example, n=2 with multiplier 5 gives 500 Hz at 2.699.
				double dblFrequency = intMultiplier * (Math.Pow(10, intDecade));
				double dblLogFrequency = Math.Log10(dblFrequency);
				// UserMode makes the axis draw the labels added in this loop.
				chartControl1.PrimaryXAxis.TickLabelsDrawingMode = ChartAxisTickLabelDrawingMode.UserMode;
				if (dblLogFrequency >= chartControl1.PrimaryXAxis.VisibleRange.Min && dblLogFrequency <= chartControl1.PrimaryXAxis.VisibleRange.Max)
				{
					// Each gridline runs from the bottom to the top of the visible gain range at
					// the tick frequency.
					ChartPoint valueTop = new ChartPoint(dblFrequency, chartControl1.PrimaryYAxis.VisibleRange.Max);
					ChartPoint valueBottom = new ChartPoint(dblFrequency, chartControl1.PrimaryYAxis.VisibleRange.Min);
					Point pointBottom = chartControl1.ChartArea.GetPointByValue(valueBottom);
					PointF pointTop = chartControl1.ChartArea.GetPointByValue(valueTop);
					using (Pen gridPen = new Pen(Color.Gray, 0.1f))
						e.Graphics.DrawLine(gridPen, pointBottom, pointTop);
                    // Labelling has two modes. In the full 0 to 5 view, or when no zoom has
                    // happened, there is one label per decade. Otherwise there is a label on
                    // alternate gridlines.
                    if (chartControl1.PrimaryXAxis.VisibleRange.Min == 0.0 && chartControl1.PrimaryXAxis.VisibleRange.Max == 5.0 || blnZoomingChecked == false)
					{
						// intDecadeLabelled keeps the decade label to one per decade. It goes back to
						// 0 only when the multiplier wraps and the exponent moves on.
						if (intDecadeLabelled == 0)
						{
							chartControl1.PrimaryXAxis.TickLabelsDrawingMode = ChartAxisTickLabelDrawingMode.UserMode;
							if (intDecade <= 2)
							{
								// Decade labels sit at the decade's log position. Exponents up to
								// 2 print plain ("100"), 3 to 5 in K (exponent 4 gives 10^4/10^3 =
								// "10K"), and higher in M.
								intDecadeValue = (int)(Math.Pow(10, intDecade));
								strDisplayString = intDecadeValue.ToString();
								chartControl1.PrimaryXAxis.Labels.Add(new ChartAxisLabel(strDisplayString, Color.White, new System.Drawing.Font("verdana", 10), intDecade, "", ChartValueType.Logarithmic));
							}
							else if (intDecade > 2 && intDecade < 6)
							{
								intDecadeValue = (int)(Math.Pow(10, intDecade) / (Math.Pow(10, 3)));
								strDisplayString = intDecadeValue.ToString();
								strDisplayString += "K";
								chartControl1.PrimaryXAxis.Labels.Add(new ChartAxisLabel(strDisplayString, Color.White, new System.Drawing.Font("verdana", 10), intDecade, "", ChartValueType.Logarithmic));
							}
							else
							{
								intDecadeValue = (int)(Math.Pow(10, intDecade) / (Math.Pow(10, 6)));
								strDisplayString = intDecadeValue.ToString();
								strDisplayString += "M";
								chartControl1.PrimaryXAxis.Labels.Add(new ChartAxisLabel(strDisplayString, Color.White, new System.Drawing.Font("verdana", 10), intDecade, "", ChartValueType.Logarithmic));
							}
							intDecadeLabelled = 1;
						}
					}
					else if (blnZoomingChecked)
					{
						// Zoomed mode adds "1" at position 0 once per paint, then labels the tick
						// value itself. For example, exponent 3 and multiplier 5 gives 1 × 5 =
						// "5K" at 3.699.
						chartControl1.PrimaryXAxis.TickLabelsDrawingMode = ChartAxisTickLabelDrawingMode.UserMode;
						if (blnTickMarkIndicator2)
						{
							chartControl1.PrimaryXAxis.Labels.Add(new ChartAxisLabel("1", Color.White, new System.Drawing.Font("verdana", 10), 0.0f, "", ChartValueType.Logarithmic));
							blnTickMarkIndicator2 = false;
						}
						if (intDecade <= 2 && blnTickMarkIndicator != false)
						{
							intLabelValue = (int)(Math.Pow(10, intDecade)) * intMultiplier;
							strDisplayString = intLabelValue.ToString();
							chartControl1.PrimaryXAxis.Labels.Add(new ChartAxisLabel(strDisplayString, Color.White, new System.Drawing.Font("verdana", 10), dblLogFrequency, "", ChartValueType.Logarithmic));
						}
						else if (intDecade > 2 && intDecade < 6 && blnTickMarkIndicator != false)
						{
							intLabelValue = (int)(Math.Pow(10, intDecade) / (Math.Pow(10, 3))) * intMultiplier;
							strDisplayString = intLabelValue.ToString();
							strDisplayString += "K";
							chartControl1.PrimaryXAxis.Labels.Add(new ChartAxisLabel(strDisplayString, Color.White, new System.Drawing.Font("verdana", 10), dblLogFrequency, "", ChartValueType.Logarithmic));
						}
						else if (blnTickMarkIndicator)
						{
							intLabelValue = (int)(Math.Pow(10, intDecade) / (Math.Pow(10, 6))) * intMultiplier;
							strDisplayString = intLabelValue.ToString();
							strDisplayString += "M";
							chartControl1.PrimaryXAxis.Labels.Add(new ChartAxisLabel(strDisplayString, Color.White, new System.Drawing.Font("verdana", 10), dblLogFrequency, "", ChartValueType.Logarithmic));
						}
					}
				}
				// The indicator flips on every pass, including passes outside the visible range.
				// That makes zoomed labels fall on alternate gridlines, starting with the first
				// pass.
				if (blnTickMarkIndicator)
				{
					blnTickMarkIndicator = false;
				}
				else
				{
					blnTickMarkIndicator = true;
				}
				// When the multiplier reaches 10 it wraps to 1 and the exponent advances, so the
				// next tick is the next power of ten.
				intMultiplier += 1;
				if (intMultiplier == 10)
				{
					intMultiplier = 1;
					intDecade += 1;
					intDecadeLabelled = 0;
				}
			}
		}

		/// <summary>
		/// Starts a marker drag. A left click hit-tests every marker, selects the hit one and fills
		/// the graph side panel with that filter's settings.
		/// </summary>
		private void chartControl1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				bool blnCustomPointSelectionStatus = false;

					int selectedRectWidth = 13;
					int selectedRectHeight = 13;

					if (e.Button == MouseButtons.Right)
					{
						chartControl1.Redraw(false);
					}
					else if (e.Button == MouseButtons.Left)
					{
						blnMouseUpEventStatus = false;
						Point topLeft = new Point(0, 0);
						// The hit box reaches 5 pixels left and up and 7 pixels right and down of
						// the cursor: (int)(6.5 - 1.5) = 5 and (int)(6.5 + 0.5) = 7.
						topLeft.X = e.X - (int)(selectedRectWidth * 0.5 - 1.5);
						topLeft.Y = e.Y - (int)(selectedRectHeight * 0.5 - 1.5);
						Point bottomRight = new Point(0, 0);
						bottomRight.X = e.X + (int)(selectedRectWidth * 0.5 + 0.5);
						bottomRight.Y = e.Y + (int)(selectedRectHeight * 0.5 + 0.5);
						// Screen y grows downward, so the top-left corner converts to the larger
						// gain value. That is why the gain tests use >= against valueTopLeft.
						ChartPoint valueTopLeft = chartControl1.ChartArea.GetValueByPoint(new Point(topLeft.X, topLeft.Y));
						ChartPoint valueBottomRight = chartControl1.ChartArea.GetValueByPoint(new Point(bottomRight.X, bottomRight.Y));

						// When markers overlap, the loop keeps going and the last hit index wins.
						// blnMouseUpEventStatus = false tells MouseMove that a drag is under way.
						for (int intloop2 = 0; intloop2 < cpCollection.Count; intloop2++)
						{

							if (cboFilterType[intloop2].SelectedItem.ToString() != "AllPass" && chkFilterStatus[intloop2].Checked && (valueTopLeft.X <= cpCollection[intloop2].XValue && cpCollection[intloop2].XValue <= valueBottomRight.X && valueTopLeft.YValues[0] >= cpCollection[intloop2].YValue && cpCollection[intloop2].YValue >= valueBottomRight.YValues[0]))
							{
								cpCollection[intloop2].Symbol.Color = Color.Yellow;
								cpCollection[intloop2].Color = Color.DarkRed;
								intcpSelectedIndex = intloop2;
								blnCustomPointSelectionStatus = true;
								CurrentPoint = valueTopLeft;
								blnMouseUpEventStatus = false;
							}
						}
						// Every marker except the selected one goes back to grey. After MouseUp
						// has reset the index to -1, a click that hits nothing greys them all.
						for (int intloop2 = 0; intloop2 < cpCollection.Count; intloop2++)
						{
							if (intloop2 != intcpSelectedIndex)
							{
								cpCollection[intloop2].Symbol.Color = Color.LightGray;
								cpCollection[intloop2].Color = Color.Black;
							}
						}

						if (blnCustomPointSelectionStatus)
						{
							intCustomPointSelected = intcpSelectedIndex;
							EnableGraphFilterData();
							if (arrFcText[intcpSelectedIndex].Enabled)
							{
								// The panel shows the marker position rounded to two decimals. A
								// filter with a disabled frequency box gets a blank, disabled
								// panel box.
								this.txtGraphFrequency.Text = Math.Round(cpCollection[intcpSelectedIndex].XValue, 2).ToString();
								// The validity flag is set for the newly hit filter, whose value the
								// graph box now shows.
								arrFrequencyValidity.SetValue(true, intcpSelectedIndex);
							}
							else
							{
								txtGraphFrequency.Enabled = false;
								txtGraphFrequency.Text = "";
							}
							if (arrGainText[intcpSelectedIndex].Enabled)
							{
								this.txtGraphGain.Enabled = true;
								this.txtGraphGain.Text = Math.Round(cpCollection[intcpSelectedIndex].YValue, 2).ToString();
								arrGainValidity.SetValue(true, intcpSelectedIndex);
							}
							else
							{
								this.txtGraphGain.Text = "";
								this.txtGraphGain.Enabled = false;
							}
						}
					}
			}
			catch (Exception excep)
			{
				SCSGUIConstants.writeToLogFile("Error in chartControl1_MouseDown " + excep.Message);
			}
		}

		/// <summary>
		/// Mirrors the selected filter into the graph side panel. The type combo is set by index,
		/// so its items must be in the same order as cboFilterType.
		/// </summary>
		private void EnableGraphFilterData()
		{
			btnFrequencyResponseApply.Enabled = true;
			lblGraphFilterNo.Text = (intcpSelectedIndex + 1).ToString();
			txtGraphFrequency.ForeColor = Color.Black;
			txtGraphGain.ForeColor = Color.Black;
			txtGraphBW.ForeColor = Color.Black;
			txtGraphQ.ForeColor = Color.Black;
			cboGraphFilterType.Enabled = true;
			cboGraphFilterType.DropDownStyle = ComboBoxStyle.DropDownList;
			cboGraphFilterSubType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboGraphFilterType.SelectedIndex = cboFilterType[intcpSelectedIndex].SelectedIndex;
			switch (cboGraphFilterType.SelectedItem.ToString())
			{
				case "High Pass":
				case "Low Pass":
					txtGraphBW.Enabled = false;
					txtGraphGain.Enabled = false;
					txtGraphFrequency.Enabled = true;
					cboGraphFilterSubType.Enabled = true;
					cboGraphFilterSubType.Text = (String)this.cboFilterSubType[intcpSelectedIndex].Items[cboFilterSubType[intcpSelectedIndex].SelectedIndex];		
					// Both branches leave the Q box disabled at this point. The subtype switch
					// further down decides whether it is enabled again.
					if (cboGraphFilterSubType.SelectedItem.ToString() != "Variable Q 2")
					{
						txtGraphQ.Enabled = false;
					}
					else if (cboGraphFilterSubType.SelectedItem.ToString() != "Chebychev 2")
					{
						txtGraphQ.Enabled = false;
					}
					else
					{
						this.txtGraphQ.Enabled = true;
					}

					break;

				// EQ edits frequency, gain and bandwidth and has no subtype. Notch and Phase Shift
				// edit frequency and bandwidth. The shelves edit frequency and gain.
				case "EQ":
					this.cboGraphFilterSubType.Text = "";
					txtGraphBW.Text = arrBWText[intcpSelectedIndex].Text;
					this.txtGraphQ.Text = "";
					cboGraphFilterSubType.Enabled = false;
					txtGraphFrequency.Enabled = true;
					txtGraphGain.Enabled = true;
					txtGraphBW.Enabled = true;
					this.txtGraphQ.Enabled = false;
					break;

				case "Notch":
				case "Phase Shift":
					txtGraphBW.Text = arrBWText[intcpSelectedIndex].Text;
					this.txtGraphQ.Text = "";
					this.cboGraphFilterSubType.Text = "";
					cboGraphFilterSubType.Enabled = false;
					txtGraphFrequency.Enabled = true;
					txtGraphGain.Enabled = false;
					txtGraphBW.Enabled = true;
					this.txtGraphQ.Enabled = false;
					break;

				case "Bass Shelf":
				case "Treble Shelf":
					txtGraphBW.Text = "";
					this.txtGraphQ.Text = "";
					this.cboGraphFilterSubType.Text = "";
					cboGraphFilterSubType.Enabled = false;
					txtGraphFrequency.Enabled = true;
					txtGraphGain.Enabled = true;
					txtGraphBW.Enabled = false;
					this.txtGraphQ.Enabled = false;
					break;

				case "AllPass":
				default:
					cboGraphFilterSubType.Text = "";
					txtGraphGain.Enabled = false;
					txtGraphFrequency.Enabled = false;
					txtGraphBW.Enabled = false;
					this.txtGraphBW.Text = "";
					this.txtGraphQ.Enabled = false;
					this.txtGraphQ.Text = "";
					this.txtGraphQ.Enabled = false;
					cboGraphFilterSubType.Enabled = false;
					break;
			}
			// The subtype choice only applies to High Pass and Low Pass, the only types that
			// enable the subtype combo.
			if (cboGraphFilterSubType.Enabled)
			{
				switch (cboGraphFilterSubType.SelectedItem.ToString())
				{
					// Only Variable Q 2 copies the filter's own Q and clears ReadOnly. Butterworth
					// 2 and Bessel 2 show fixed values of 0.707 and 0.58 read-only, and that flag
					// stays set until Variable Q 2 clears it.
					case "Variable Q 2":
						{
							this.txtGraphQ.Text = arrQText[intcpSelectedIndex].Text;
							txtGraphFrequency.Enabled = true;
							txtGraphQ.ReadOnly = false;
							txtGraphQ.Enabled = true;
							break;
						}
					case "Chebychev 1":
						{
							this.txtGraphQ.Text = "";
							txtGraphFrequency.Enabled = true;
							txtGraphQ.Enabled = false;
							break;
						}
					case "Chebychev 2":
						{
							this.txtGraphQ.Text = "";
							txtGraphFrequency.Enabled = true;
							this.txtGraphQ.Enabled = false;
							break;
						}
					case "Butterworth 1":
						{
							this.txtGraphQ.Text = "";
							txtGraphFrequency.Enabled = true;
							txtGraphQ.Enabled = false;
							break;
						}
					case "Butterworth 2":
						{
							this.txtGraphQ.Text = 0.707.ToString();
							txtGraphFrequency.Enabled = true;
							this.txtGraphQ.Enabled = true;
							txtGraphQ.ReadOnly = true;
							break;
						}
					case "Bessel 2":
						{
							this.txtGraphQ.Text = 0.58.ToString();
							txtGraphFrequency.Enabled = true;
							this.txtGraphQ.Enabled = true;
							txtGraphQ.ReadOnly = true;
							break;
						}
					default:
						{
							this.txtGraphQ.Text = "";
							txtGraphFrequency.Enabled = true;
							this.txtGraphQ.Enabled = false;
							break;
						}
				}
			}
		}

		/// <summary>
		/// Ends a drag. The index is saved for SetCustomPoints to highlight, and the selection is
		/// cleared so MouseMove stops moving the marker.
		/// </summary>
		private void chartControl1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			intPrevPtSelIndex = intcpSelectedIndex;
			blnMouseUpEventStatus = true;
			intcpSelectedIndex = -1;
		}

		/// <summary>
		/// Clears and disables the whole graph side panel, reversing EnableGraphFilterData.
		/// </summary>
		private void DisableGraphFilterData()
		{
			cboGraphFilterType.DropDownStyle = ComboBoxStyle.DropDown;
			cboGraphFilterSubType.DropDownStyle = ComboBoxStyle.DropDown;
			btnFrequencyResponseApply.Enabled = false;
			lblGraphFilterNo.Text = "";
			this.txtGraphBW.Enabled = false;
			this.txtGraphBW.Text = "";
			this.txtGraphQ.Enabled = false;
			this.txtGraphQ.Text = "";
			this.txtGraphFrequency.Enabled = false;
			this.txtGraphFrequency.Text = "";
			this.txtGraphGain.Enabled = false;
			this.txtGraphGain.Text = "";
			this.cboGraphFilterType.Enabled = false;
			this.cboGraphFilterType.Text = "";
			this.cboGraphFilterSubType.Enabled = false;
			this.cboGraphFilterSubType.Text = "";
			txtGraphFrequency.Refresh();
			txtGraphQ.Refresh();
			txtGraphGain.Refresh();
			txtGraphBW.Refresh();
			cboGraphFilterType.Refresh();
			cboGraphFilterSubType.Refresh();
		}

		/// <summary>
		/// When chart zooming is enabled, a move with the button down only records that zooming
		/// took place, which the paint handler reads. Otherwise a move with a marker selected drags
		/// it.
		/// </summary>
		private void chartControl1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.chartControl1.EnableXZooming ||this.chartControl1.EnableYZooming)
			{
				if (blnMouseUpEventStatus == false)
				{
					blnZoomingChecked = true;
				}
			}
			else
			{
				try
				{
					ChartPoint value = chartControl1.ChartArea.GetValueByPoint(new Point(e.X, e.Y));
					double dblXMinValue, dblXMaxValue, dblYMinVal, dblYMaxVal;
					int yIntegerCheckValue;

					// Moves are ignored unless a marker was picked by MouseDown and the button is
					// still down.
					if (intcpSelectedIndex > -1 && blnMouseUpEventStatus != true)
					{
						if (txtGraphBW.Enabled)
						{
							txtGraphBW.Text = arrBWText[intcpSelectedIndex].Text;
						}
						if (txtGraphQ.Enabled)
						{
							txtGraphQ.Text = arrQText[intcpSelectedIndex].Text;
						}
						// The axis minimum is in log10 units and is converted to Hz for the
						// frequency test. For example, a Range.Min of 1 becomes 10 Hz.
						dblXMinValue = chartControl1.PrimaryXAxis.Range.Min;
						dblXMinValue = Math.Pow(10, dblXMinValue);
						dblXMaxValue = chartControl1.PrimaryXAxis.Range.Max;
						dblXMaxValue = Math.Pow(10, dblXMaxValue);
						dblYMinVal = chartControl1.PrimaryYAxis.Range.Min;
						dblYMaxVal = chartControl1.PrimaryYAxis.Range.Max;

						value = chartControl1.ChartArea.GetValueByPoint(new Point(e.X, e.Y));
						// Frequency is capped at half the integer sample rate. For example, 48000
						// gives 24000 Hz. Below 10^Range.Min the frequency is left unchanged, and
						// otherwise it is stored rounded to whole Hz.
						if (value.X > ((int)dblCurrentSampleFrequency * 0.5))
						{
							value.X = ((int)dblCurrentSampleFrequency * 0.5);
						}
						if (dblXMinValue <= value.X && value.X <= ((int)dblCurrentSampleFrequency * 0.5))
						{
							cpCollection[intcpSelectedIndex].XValue = Math.Round(value.X);
							if (arrFcText[intcpSelectedIndex].Enabled)
							{
								arrFcText[intcpSelectedIndex].Text = Math.Round(value.X).ToString();
							}
							else
							{
								arrFcText[intcpSelectedIndex].Text = "";
							}
							if (txtGraphFrequency.Enabled)
							{
								this.txtGraphFrequency.Text = arrFcText[intcpSelectedIndex].Text;
							}
						}
						if (arrGainText[intcpSelectedIndex].Enabled)
						{
							// EQ gain is clamped to ±18 when the y axis reaches that far, and
							// otherwise to the axis range. It is stored rounded to two decimals in
							// the marker, the filter box and the panel.
							if (this.cboFilterType[intcpSelectedIndex].SelectedItem.ToString() == "EQ")
							{
								if (dblYMinVal <= -18 || dblYMaxVal >= 18)
								{
									if (value.YValues[0] < -18.0)
									{
										value.YValues[0] = -18.0;
									}
									if (value.YValues[0] > 18)
									{
										value.YValues[0] = 18.0;
									}
								}
								else
								{
									if (value.YValues[0] < dblYMinVal)
									{
										value.YValues[0] = dblYMinVal;
									}
									if (value.YValues[0] > dblYMaxVal)
									{
										value.YValues[0] = dblYMaxVal;
									}
								}
								arrGainText[intcpSelectedIndex].Text = Math.Round(value.YValues[0], 2).ToString();
								cpCollection[intcpSelectedIndex].YValue = Math.Round(value.YValues[0], 2);
								txtGraphGain.Text = Math.Round(value.YValues[0], 2).ToString();
							}
							else if (-24 <= value.YValues[0] && value.YValues[0] <= 24)
							{
								// Other gain-bearing types accept any value within ±24 directly.
								cpCollection[intcpSelectedIndex].YValue = Math.Round(value.YValues[0], 2);
								arrGainText[intcpSelectedIndex].Text = Math.Round(value.YValues[0], 2).ToString();
								txtGraphGain.Text = Math.Round(value.YValues[0], 2).ToString();
							}
							else
							{
								// Outside ±24 the gain snaps to the ±18 limit on that side. For
								// example, -30 becomes -18.
								yIntegerCheckValue = 0;
								if (value.YValues[0] < -18.0)
								{
									yIntegerCheckValue = -18;
								}
								if (value.YValues[0] > 18)
								{
									yIntegerCheckValue = 18;
								}
								cpCollection[intcpSelectedIndex].YValue = yIntegerCheckValue;
								arrGainText[intcpSelectedIndex].Text = yIntegerCheckValue.ToString();
								txtGraphGain.Text = yIntegerCheckValue.ToString();
							}
						}
						else
						{
							// A filter without gain keeps its marker on the 0 line.
							arrGainText[intcpSelectedIndex].Text = "";
							cpCollection[intcpSelectedIndex].YValue = 0;
							this.txtGraphGain.Text = "";
						}
						// An active filter has its coefficients recomputed for the current rate
						// before the curve is redrawn. A failure is shown in a message box and the
						// drag is not stopped.
						if (chkFilterStatus[intcpSelectedIndex].Checked)
						{
							try
							{
								CalculateFilterCoefficients(intcpSelectedIndex,intCurrentRateIndex);
								DrawFilterGraph();
								this.chartControl1.Refresh();
							}
							catch (Exception exp)
							{
								MessageBox.Show(exp.Message, "BiQuad Message");
							}
						}
						else
						{
							DrawFilterGraph();
							chartControl1.Redraw(true);
						}
						chartControl2.Redraw(true);

					}
				}
				catch (Exception exp)
				{
					MessageBox.Show(exp.Message, "BiQuad Message");
				}
			}
			// Forces the panel controls to repaint on every move, so they track the drag as it
			// happens.
			txtGraphFrequency.Refresh();
			txtGraphGain.Refresh();
			txtGraphBW.Refresh();
			txtGraphQ.Refresh();
			cboGraphFilterType.Refresh();
			cboGraphFilterSubType.Refresh();
			lblGraphFilterNo.Refresh();
		}

        /// <summary>
        /// Decides whether the form may close. It validates the enabled parameter boxes and, if
        /// filter data changed, asks whether to save.
        /// </summary>
        private void OnFormClosing(Object sender, CancelEventArgs e)
        {
            blnCloseFocused = true;
            blnReCalculate = false;
            chartControl1.Redraw(false);
            chartControl2.Redraw(false);
            chartControl3.Redraw(false);
            // With the Cancel button focused, the form closes at once, with no validation and no
            // save prompt.
            if (btnBiQuadCancel.Focused == true)
            {
                e.Cancel = false;
                return;
            }
            if (btnBiQuadOk.Focused == false || blnParameterStatus == false)
            {
                chkFilterStatus[0].Focus();
                // Each enabled box is checked in order: frequency, gain, bandwidth, Q, then PBR.
                // The first empty box or false validity flag stops the whole loop.
                for (int intloop = 0; intloop < intNoOfFilters; intloop++)
                {
                    if (arrFcText[intloop].Enabled)
                    {
                        arrFcText[intloop].Focus();
                        if (arrFcText[intloop].Text == "" || (bool)arrFrequencyValidity.GetValue(intloop) == false)
                        {
                            blnParameterStatus = false;
                            break;
                        }
                    }
                    if (this.arrGainText[intloop].Enabled)
                    {
                        arrGainText[intloop].Focus();
                        if (arrGainText[intloop].Text == "" || (bool)arrGainValidity.GetValue(intloop) == false)
                        {
                            blnParameterStatus = false;
                            break;
                        }
                    }
                    if (arrBWText[intloop].Enabled)
                    {
                        arrBWText[intloop].Focus();
                        if (arrBWText[intloop].Text == "" || (bool)arrBandwidthValidity.GetValue(intloop) == false)
                        {
                            blnParameterStatus = false;
                            break;
                        }
                    }
                    if (arrQText[intloop].Enabled)
                    {
                        arrQText[intloop].Focus();
                        if (arrQText[intloop].Text == "" || (bool)arrQValidity.GetValue(intloop) == false)
                        {
                            blnParameterStatus = false;
                            break;
                        }
                    }
                    if (arrPbrText[intloop].Enabled)
                    {
                        arrPbrText[intloop].Focus();
                        if (arrPbrText[intloop].Text == "" || (bool)arrPBRValidity.GetValue(intloop) == false)
                        {
                            blnParameterStatus = false;
                            break;
                        }
                    }
                }
                chkFilterStatus[0].Focus();
                // A failed check keeps the form open. This path returns before blnParameterStatus
                // is reset at the end of the method.
                if (blnParameterStatus == false)
                {
                    MessageBox.Show("Error in parameter", "Filter CreationTool Message");
                    e.Cancel = true;
                    return;
                }
            }
            // Data counts as changed when a filter is marked for recalculation or its checkbox
            // differs from the state recorded by SetFiltersToCheckListBox.
            for (int intLoop = 0; intLoop < intNoOfFilters; intLoop++)
            {
                if (arrRecalculateFilter[intLoop] == true || (chkFilterStatus[intLoop].Checked != this.arrFilterPrevCheckedStatus[intLoop]))
                {
                    blnReCalculate = true;
                    blnFilterDataEdit = true;
                    break;
                }
            }
            // The save prompt appears only when OK or Apply was not used, or a change was found,
            // and there is edited data with valid parameters. Yes saves and closes, No closes, and
            // Cancel keeps the form open.
            if (blnOkOrApplyClicked == false || blnReCalculate == true)
            {
                if (blnFilterDataEdit && blnParameterStatus)
                {
                    DialogResult ds = MessageBox.Show("Do you want to save the data?", "FilterCreationToolMessage", MessageBoxButtons.YesNoCancel);
                    switch (ds)
                    {
                        case DialogResult.Yes:
                            if (blnParameterStatus)
                            {
                                FilterDataProcessing();
                                e.Cancel = false;
                            }
                            else
                            {
                                MessageBox.Show("Error in parameter.Unable to save filter data.", "FilterCreationToolMessage");
                                e.Cancel = true;
                            }
                            break;
                        case DialogResult.No:
                            e.Cancel = false;
                            break;
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            break;
                    }
                }
            }
            // Reset so the next closing attempt starts out assuming the parameters are valid.
            blnParameterStatus = true;
        }
    }
    //End of namespace
}
//End of file
