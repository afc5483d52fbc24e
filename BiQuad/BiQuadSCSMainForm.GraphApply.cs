/*
 * Lets the user edit the selected biquad filter from the graph panel, either through the Apply
 * button or by dragging its point on chartControl3, and pushes the resulting coefficients into the
 * shared data model. The selected filter is found by its yellow chart point, and its index is kept
 * in intcpSelectedIndex, which every handler here reads. On Apply, the panel values are validated,
 * copied into the per-filter row controls and range-limited onto the chart point. The coefficients
 * are then recomputed, clamped to ±15.99 and written as text under B0, B1, B2, A1 and A2. The
 * remaining handlers redraw the three charts on paint and move, and toggle zooming.
 */
namespace BiQuad
{
	using System;
	using System.Resources;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Globalization;
	using System.Reflection;
	using CalteZa;
	using CalteZa.Gde;
	using Syncfusion.Windows.Forms.Chart;

	/// <summary>
	/// WinForm Class of the BiQuad Module
	/// </summary>
	public partial class BiQuadSCSMainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Clamps the selected filter's coefficients at the current rate and publishes them to its
		/// data model entry. It returns 0 on every path, including when no model exists or an
		/// exception is shown in a message box.
		/// </summary>
		private int FrmCallback()
		{
			double dblFltrA1, dblFltrA2, dblFltrB0, dblFltrB1, dblFltrB2;
			// The model key is the component name, the current rate and a 1-based instance number,
			// so filter index 2 gets the suffix "Inst3".
			string strMyInstance = strBiQuadComponentName + "|" + SCSGUIConstants.CurrentRate + "|Inst" + (intcpSelectedIndex + 1).ToString();
			try
			{
				// Each coefficient at or beyond ±15.99 is replaced by ±15.9899997711182, just
				// inside the limit; for example 16.2 becomes 15.9899997711182. The same clamp
				// applies to B0, B1, B2, A1 and A2, and A0 is neither clamped nor published.
				if (arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 0] >= 15.99)
				{
					arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 0] = 15.9899997711182;
				}
				else if (arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 0] <= -15.99)
				{
					arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 0] = -15.9899997711182;
				}

				if (arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 1] >= 15.99)
				{
					arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 1] = 15.9899997711182;
				}
				else if (arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 1] <= -15.99)
				{
					arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 1] = -15.9899997711182;
				}

				if (arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 2] >= 15.99)
				{
					arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 2] = 15.9899997711182;
				}
				else if (arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 2] <= -15.99)
				{
					arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 2] = -15.9899997711182;
				}

				if (arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 1] >= 15.99)
				{
					arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 1] = 15.9899997711182;
				}
				else if (arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 1] <= -15.99)
				{
					arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 1] = -15.9899997711182;
				}

				if (arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 2] >= 15.99)
				{
					arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 2] = 15.9899997711182;
				}
				else if (arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 2] <= -15.99)
				{
					arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 2] = -15.9899997711182;
				}

				dblFltrB0 = arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 0];
				dblFltrB1 = arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 1];
				dblFltrB2 = arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 2];
				dblFltrA1 = arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 1];
				dblFltrA2 = arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 2];

				BiquadDataModel objDataModel = SCSGUIConstants.getBiquadDataModel(strMyInstance);
				// With no model registered for this instance, nothing is written, and the clamped
				// values stay only in the arrays.
				if (objDataModel == null) return 0;
				// "F10" with the invariant culture gives ten decimals and a '.' separator whatever
				// the user's locale, e.g. 0.5 becomes "0.5000000000".
				objDataModel.dModel.propNameValuePair["B0"] = dblFltrB0.ToString("F10", CultureInfo.InvariantCulture);
				objDataModel.dModel.propNameValuePair["B1"] = dblFltrB1.ToString("F10", CultureInfo.InvariantCulture);
				objDataModel.dModel.propNameValuePair["B2"] = dblFltrB2.ToString("F10", CultureInfo.InvariantCulture);
				objDataModel.dModel.propNameValuePair["A1"] = dblFltrA1.ToString("F10", CultureInfo.InvariantCulture);
				objDataModel.dModel.propNameValuePair["A2"] = dblFltrA2.ToString("F10", CultureInfo.InvariantCulture);

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "BiQuad Message");
			}
			return 0;

		}

		/// <summary>
		/// Applies the graph panel's values to the filter whose chart point is yellow, then
		/// recomputes, redraws and publishes its coefficients. At the end it clears the
		/// recalculation flags.
		/// </summary>
		private void btnFrequencyResponseApply_Click(object sender, System.EventArgs e)
		{
			int intIndexOfYellow = -1;

			int intLoopVariable;
			double dblLimitedGain;
			double dblMaxY = 0.0;
			double dblMinY = 0.0;

			// The selected filter is recognised only by its yellow point symbol. The first yellow
			// point wins, and its index also becomes intcpSelectedIndex.
			for (intLoopVariable = 0; intLoopVariable < cpCollection.Count; intLoopVariable++)
			{
				if (cpCollection[intLoopVariable].Symbol.Color == Color.Yellow)
				{
					intIndexOfYellow = intLoopVariable;
					intcpSelectedIndex = intIndexOfYellow;
					break;
				}
			}
			if (intIndexOfYellow == -1)
			{
				// Charts are redrawn without recomputation before the message box, so the display
				// stays consistent while the dialog is up.
				chartControl1.Redraw(false);
				chartControl3.Redraw(false);
				chartControl2.Redraw(false);
				MessageBox.Show("No filter is selected to update", "Filter Creation Tool Message");
				return;
			}


			// && binds tighter than ||, so each test reads as "enabled and empty". Disabled fields
			// may be empty without blocking Apply.
			if (txtGraphFrequency.Enabled == true && txtGraphFrequency.Text == "" ||
				(txtGraphGain.Enabled == true && txtGraphGain.Text == "") ||
				(txtGraphBW.Enabled == true && txtGraphBW.Text == "") ||
				(txtGraphQ.Enabled == true && txtGraphQ.Text == ""))
			{
				chartControl1.Redraw(false);
				chartControl2.Redraw(false);
				chartControl3.Redraw(false);
				MessageBox.Show("All parameters must be entered for the filter :" + (intcpSelectedIndex + 1).ToString(), "Filter Parameter Error");
				return;
			}
			else if (blnGraphFrequencyValidity == false || blnGraphGainValidity == false || blnGraphBandwidthValidity == false || blnGraphQvalidity == false)
			{
				chartControl1.Redraw(false);
				chartControl2.Redraw(false);
				chartControl3.Redraw(false);
				MessageBox.Show("Invalid Parameters in the filter :" + (intcpSelectedIndex + 1).ToString(), "Filter Parameter Error");
				return;
			}

			//filtertype Index
			ApplyChangesToFilterData();

			// The checked-list entries are renamed only when the change flag is set, and the flag
			// is cleared at the end of this handler.
			if (blnMadechangestoFilterDatainGraph == true)
			{

				for (int intLoopIndex = 0; intLoopIndex < chklstCheckedListBox1.Items.Count; intLoopIndex++)
				{
					string strCheckedListBoxValue = chklstCheckedListBox1.Items[intLoopIndex].ToString();
					// Only the first character of the entry text is parsed as the filter number;
					// for example "3 EQ" yields 3, which is compared with the 1-based selected
					// index.
					strCheckedListBoxValue = strCheckedListBoxValue.Substring(0, 1);
					if (Convert.ToInt32(strCheckedListBoxValue) == intcpSelectedIndex + 1)
					{
						if (chklstCheckedListBox1.GetItemChecked(intLoopIndex) == false)
						{
							chklstCheckedListBox1.Items.RemoveAt(intLoopIndex);
							// The entry is replaced by removing it and inserting new text, which
							// drops its check mark. SetItemChecked then restores the state the
							// entry had before.
							chklstCheckedListBox1.Items.Insert(intLoopIndex, (intcpSelectedIndex + 1).ToString() + " " + cboGraphFilterType.Text);
							chklstCheckedListBox1.SetItemChecked(intLoopIndex, false);
						}
						else
						{
							chklstCheckedListBox1.Items.RemoveAt(intLoopIndex);
							chklstCheckedListBox1.Items.Insert(intLoopIndex, (intcpSelectedIndex + 1).ToString() + " " + cboGraphFilterType.Text);
							chklstCheckedListBox1.SetItemChecked(intLoopIndex, true);
						}
						break;


					}

				}


				// Same rename as above, applied to the second checked list.
				for (int intLoopIndex = 0; intLoopIndex < chkcheckedListBox2.Items.Count; intLoopIndex++)
				{
					string strCheckedListBoxValue = chkcheckedListBox2.Items[intLoopIndex].ToString();
					strCheckedListBoxValue = strCheckedListBoxValue.Substring(0, 1);
					if (Convert.ToInt32(strCheckedListBoxValue) == intcpSelectedIndex + 1)
					{
						if (chkcheckedListBox2.GetItemChecked(intLoopIndex) == false)
						{

							chkcheckedListBox2.Items.RemoveAt(intLoopIndex);
							chkcheckedListBox2.Items.Insert(intLoopIndex, (intcpSelectedIndex + 1).ToString() + " " + cboGraphFilterType.Text);
							chkcheckedListBox2.SetItemChecked(intLoopIndex, false);
						}
						else
						{
							chkcheckedListBox2.Items.RemoveAt(intLoopIndex);
							chkcheckedListBox2.Items.Insert(intLoopIndex, (intcpSelectedIndex + 1).ToString() + " " + cboGraphFilterType.Text);
							chkcheckedListBox2.SetItemChecked(intLoopIndex, true);
						}
						break;
					}

				}


			}
			// This is always true here, because a missing yellow point already returned above.
			if (intIndexOfYellow > -1)
			{
				// The X axis range is stored as log10 values, so Math.Pow turns it back into a
				// frequency; for example a minimum of 1 becomes 10.
				double dblMinX = chartControl1.PrimaryXAxis.Range.Min;
				dblMinX = Math.Pow(10, dblMinX);
				double dblMaxX = chartControl1.PrimaryXAxis.Range.Max;
				dblMaxX = Math.Pow(10, dblMaxX);
				double dblMinYGainGraph = chartControl1.PrimaryYAxis.Range.Min;
				double dblMaxYGainGraph = chartControl1.PrimaryYAxis.Range.Max;

				// The frequency is applied only between the axis minimum and half the sample rate.
				// The sample rate is truncated to int before halving, so 44100.0 gives 22050.
				// Out-of-range entries leave the point unchanged, but the row text already holds
				// the unrounded entry from ApplyChangesToFilterData.
				if (dblMinX <= Convert.ToDouble(txtGraphFrequency.Text) && Convert.ToDouble(txtGraphFrequency.Text) <= (int)dblCurrentSampleFrequency * 0.5)
				{
					cpCollection[intIndexOfYellow].XValue = System.Math.Round(Convert.ToDouble(txtGraphFrequency.Text));
					arrFcText[intIndexOfYellow].Text = System.Math.Round(Convert.ToDouble(txtGraphFrequency.Text)).ToString();
					txtGraphFrequency.Text = System.Math.Round(Convert.ToDouble(txtGraphFrequency.Text)).ToString();
				}
				if (txtGraphGain.Enabled == true)
				{
					// EQ gains are limited to the gain chart's current Y range, while the other
					// types are limited to ±18. Both are rounded to two decimals.
					if (cboFilterType[intIndexOfYellow].SelectedItem.ToString() == "EQ")
					{
						// The rounded gain is written first and is overwritten below when it lies
						// outside the axis range.
						cpCollection[intIndexOfYellow].YValue = System.Math.Round(Convert.ToDouble(txtGraphGain.Text), 2);

						if (dblMinYGainGraph <= Convert.ToDouble(txtGraphGain.Text) && Convert.ToDouble(txtGraphGain.Text) <= dblMaxYGainGraph)
							arrGainText[intIndexOfYellow].Text = System.Math.Round(Convert.ToDouble(txtGraphGain.Text), 2).ToString();
						else
						{
							dblLimitedGain = 0.0;
							// An out-of-range gain is pinned to the nearer chart limit; dblLimitedGain
							// starts at 0 only as a default before one of the two tests sets it.
							if (Convert.ToDouble(txtGraphGain.Text) < dblMinYGainGraph)
								dblLimitedGain = dblMinYGainGraph;

							if (Convert.ToDouble(txtGraphGain.Text) > dblMaxYGainGraph)
								dblLimitedGain = dblMaxYGainGraph;

							cpCollection[intIndexOfYellow].YValue = dblLimitedGain;
							if (arrGainText[intIndexOfYellow].Enabled)
							{
								// intcpSelectedIndex equals intIndexOfYellow here, since both were
								// set together in the search loop.
								arrGainText[intcpSelectedIndex].Text = dblLimitedGain.ToString();
							}
							else
							{
								arrGainText[intcpSelectedIndex].Text = "";
							}


						}

					}
					else
					{
						// Non-EQ example: a gain of 25 falls outside ±18, so the point and row
						// text become 18, while 7.456 stays as 7.46.
						if ((-18 <= Convert.ToDouble(txtGraphGain.Text) && Convert.ToDouble(txtGraphGain.Text) <= 18.0))
						{
							cpCollection[intIndexOfYellow].YValue = System.Math.Round(Convert.ToDouble(txtGraphGain.Text), 2);
							if (arrGainText[intcpSelectedIndex].Enabled)
								arrGainText[intcpSelectedIndex].Text = System.Math.Round(Convert.ToDouble(txtGraphGain.Text), 2).ToString();
							else
								arrGainText[intcpSelectedIndex].Text = "";
						}
						else
						{
							// The limit is kept as an int, so the clamped value is shown as "18"
							// or "-18" without decimals.
							int intGainvalue = 0;

							if (Convert.ToDouble(txtGraphGain.Text) < -18.0)
								intGainvalue = -18;

							if (Convert.ToDouble(txtGraphGain.Text) > 18.0)
								intGainvalue = 18;


							cpCollection[intIndexOfYellow].YValue = intGainvalue;
							if (arrGainText[intcpSelectedIndex].Enabled)
								arrGainText[intcpSelectedIndex].Text = intGainvalue.ToString();
							else
								arrGainText[intcpSelectedIndex].Text = "";
						}

					}
				}
				// Chooses the gain axis span from the enabled filters. A checked EQ or shelf
				// filter with an enabled gain gives ±18; otherwise the span defaults to 30 and
				// -60.
				try
				{
					// Vertical axis with fixed scale

					for (int i = 0; i < intNoOfFilters; i++)
					{
						//ist Condition
						if (chkFilterStatus[i].Checked == true)
						{

							// An EQ match stops the search at once, while a shelf match keeps
							// scanning; both set the same ±18 span.
							if (cboFilterType[i].SelectedItem.ToString() == "EQ" && arrGainText[i].Enabled)
							{
								dblMaxY = 18.0;
								dblMinY = -18.0;
								break;
							}

							else if ((cboFilterType[i].SelectedItem.ToString() == "Treble Shelf" || cboFilterType[i].SelectedItem.ToString() == "Bass Shelf") && arrGainText[i].Enabled)
							{
								dblMaxY = 18.0;
								dblMinY = -18.0;
							}
						}
					}
					//2nd Condition
					if (dblMaxY == 0.0 && dblMinY == 0.0)
					{
						dblMaxY = 30.0;
						dblMinY = -60.0;
					}

					//3rd Condition
					if (dblMinY != dblMaxY && dblMinY != -60.0 && dblMaxY != 30.0)
					{
						if (dblMinY != 0.0)
						{
							if (dblMinY < 0.0)
								dblMinY = System.Math.Floor(dblMinY + (0.05 * dblMinY));
							else
								dblMinY = System.Math.Floor(dblMinY - (0.05 * dblMinY));
						}
						else
							dblMinY = System.Math.Floor(dblMinY - 1.0);

						if (dblMaxY != 0.0)
							dblMaxY = System.Math.Ceiling(dblMaxY + (0.05 * dblMaxY));
						else
							dblMaxY = System.Math.Ceiling(dblMaxY + 1.0);
					}

					// Whatever the steps above produced, both charts' gain axes are then set to
					// -18..18.
					dblMaxY = 18.0;
					dblMinY = -18.0;
					chartControl1.PrimaryYAxis.Range.Min = dblMinY;
					chartControl1.PrimaryYAxis.Range.Max = dblMaxY;
					// With -18 and 18 this test is true, so the interval is ceil(36 / 10) = 4, and
					// chartControl3 gets the same 4 below.
					if (dblMinY != dblMaxY && dblMinY != -60.0 && dblMaxY != 30.0)
						chartControl1.PrimaryYAxis.Range.Interval = System.Math.Ceiling((dblMaxY - dblMinY) / 10.0);
					else
						chartControl3.PrimaryYAxis.Range.Interval = 10.0;
					chartControl3.PrimaryYAxis.Range.Min = System.Math.Floor(dblMinY);
					chartControl3.PrimaryYAxis.Range.Max = System.Math.Ceiling(dblMaxY);
					if (dblMinY != dblMaxY && dblMinY != -60.0 && dblMaxY != 30.0)
						chartControl3.PrimaryYAxis.Range.Interval = System.Math.Ceiling((dblMaxY - dblMinY) / 10.0);
					else
						chartControl3.PrimaryYAxis.Range.Interval = 10.0;

				}
				catch (System.Exception ex)
				{
					MessageBox.Show(ex.Message);
				}

				// The coefficients are recomputed only after the point and axes are updated, and
				// the custom points and graph are drawn from the new values.
				CalculateFilterCoefficients(intIndexOfYellow, intCurrentRateIndex);

				SetCustomPoints();

				DrawFilterGraph();
				chartControl1.Redraw(true);



				// Same ±15.99 clamp as in FrmCallback, applied to the freshly computed
				// coefficients before they are published.
				if (arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 0] >= 15.99)
				{
					arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 0] = 15.9899997711182;
				}
				else if (arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 0] <= -15.99)
				{
					arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 0] = -15.9899997711182;
				}

				if (arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 1] >= 15.99)
				{
					arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 1] = 15.9899997711182;
				}
				else if (arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 1] <= -15.99)
				{
					arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 1] = -15.9899997711182;
				}

				if (arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 2] >= 15.99)
				{
					arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 2] = 15.9899997711182;
				}
				else if (arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 2] <= -15.99)
				{
					arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 2] = -15.9899997711182;
				}

				if (arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 1] >= 15.99)
				{
					arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 1] = 15.9899997711182;
				}
				else if (arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 1] <= -15.99)
				{
					arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 1] = -15.9899997711182;
				}

				if (arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 2] >= 15.99)
				{
					arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 2] = 15.9899997711182;
				}
				else if (arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 2] <= -15.99)
				{
					arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 2] = -15.9899997711182;
				}
				double dblFltrB0 = arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 0];
				double dblFltrB1 = arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 1];
				double dblFltrB2 = arrFilterCoefficientsB[intcpSelectedIndex, intCurrentRateIndex, 2];
				double dblFltrA1 = arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 1];
				double dblFltrA2 = arrFilterCoefficientsA[intcpSelectedIndex, intCurrentRateIndex, 2];



				// The key is built the same way as in FrmCallback; with no model registered,
				// publishing is skipped.
				string strMyInstance = strBiQuadComponentName + "|" + SCSGUIConstants.CurrentRate + "|Inst" + (intcpSelectedIndex + 1).ToString();
				BiquadDataModel objDataModel = SCSGUIConstants.getBiquadDataModel(strMyInstance);
				if (objDataModel != null)
				{
					objDataModel.dModel.propNameValuePair["B0"] = dblFltrB0.ToString("F10", CultureInfo.InvariantCulture);
					objDataModel.dModel.propNameValuePair["B1"] = dblFltrB1.ToString("F10", CultureInfo.InvariantCulture);
					objDataModel.dModel.propNameValuePair["B2"] = dblFltrB2.ToString("F10", CultureInfo.InvariantCulture);
					objDataModel.dModel.propNameValuePair["A1"] = dblFltrA1.ToString("F10", CultureInfo.InvariantCulture);
					objDataModel.dModel.propNameValuePair["A2"] = dblFltrA2.ToString("F10", CultureInfo.InvariantCulture);
				}

			}

			// Clears every filter's recalculation flag and records that Apply ran.
			for (int i = 0; i < intNoOfFilters; i++)
				arrRecalculateFilter[i] = false;
			blnOkOrApplyClicked = true;
			blnReCalculate = false;
			blnMadechangestoFilterDatainGraph = false;

		}

		/// <summary>
		/// Copies the graph panel's type, subtype, frequency, gain, bandwidth and Q into the
		/// selected filter's row controls. A disabled panel field disables its row control and
		/// blanks its text.
		/// </summary>
		private void ApplyChangesToFilterData()
		{
			//retrieve the selected filter type name and display in ComboBox
			cboFilterType[intcpSelectedIndex].SelectedIndex = cboGraphFilterType.SelectedIndex;
			if (cboGraphFilterSubType.Enabled == true)
			{
				cboFilterSubType[intcpSelectedIndex].Enabled = true;
				cboFilterSubType[intcpSelectedIndex].SelectedIndex = cboGraphFilterSubType.SelectedIndex;
			}
			else
			{
				cboFilterSubType[intcpSelectedIndex].Enabled = false;
				cboFilterSubType[intcpSelectedIndex].Text = "";
			}
			//retrieve the frequency and display
			if (txtGraphFrequency.Enabled == true)
			{
				arrFcText[intcpSelectedIndex].Enabled = true;
				arrFcText[intcpSelectedIndex].Text = txtGraphFrequency.Text;
				// Focus moves to each enabled row box in turn, so the last enabled one among
				// frequency, gain and bandwidth keeps it; the Q box is not focused.
				arrFcText[intcpSelectedIndex].Focus();
			}
			else
			{
				arrFcText[intcpSelectedIndex].Enabled = false;
				arrFcText[intcpSelectedIndex].Text = "";
			}
			//retrieve the gain and display
			if (txtGraphGain.Enabled == true)
			{
				arrGainText[intcpSelectedIndex].Enabled = true;
				arrGainText[intcpSelectedIndex].Text = txtGraphGain.Text;
				arrGainText[intcpSelectedIndex].Focus();
			}
			else
			{
				arrGainText[intcpSelectedIndex].Enabled = false;
				arrGainText[intcpSelectedIndex].Text = "";
			}
			//retrive the bandwidth and display
			if (txtGraphBW.Enabled == true)
			{
				arrBWText[intcpSelectedIndex].Enabled = true;
				arrBWText[intcpSelectedIndex].Text = txtGraphBW.Text;
				arrBWText[intcpSelectedIndex].Focus();
			}
			else
			{
				arrBWText[intcpSelectedIndex].Enabled = false;
				arrBWText[intcpSelectedIndex].Text = "";
			}
			//retrive Q Value and display
			if (txtGraphQ.Enabled == true)
			{
				arrQText[intcpSelectedIndex].Enabled = true;
				arrQText[intcpSelectedIndex].Text = txtGraphQ.Text;
			}
			else
			{
				arrQText[intcpSelectedIndex].Enabled = false;
				arrQText[intcpSelectedIndex].Text = "";
			}


		}

		private void OnFormPaint(object sender, PaintEventArgs e)
		{
			// The form is already painting, so only the charts are redrawn, without a full
			// recompute.
			chartControl1.Redraw(false);
			chartControl2.Redraw(false);
			chartControl3.Redraw(false);


		}
		/// <summary>
		/// After the form moves, the graph text boxes are refreshed and the charts redrawn without
		/// recomputation.
		/// </summary>
		private void OnFormMove(object sender, EventArgs e)
		{
			txtGraphFrequency.Refresh();
			txtGraphGain.Refresh();
			chartControl1.Redraw(false);
			chartControl2.Redraw(false);
			chartControl3.Redraw(false);


		}
		/// <summary>
		/// Toggles X and Y zooming on all three charts together with the menu check and
		/// blnZoomingChecked.
		/// </summary>
		private void Zoom_Clicked(System.Object sender, System.EventArgs e)
		{
			if (mnuZoom.Checked == true)
			{
				blnZoomingChecked = false;
				chartControl1.EnableXZooming = false;
				chartControl1.EnableYZooming = false;

				chartControl3.EnableXZooming = false;
				chartControl3.EnableYZooming = false;

				chartControl2.EnableXZooming = false;
				chartControl2.EnableYZooming = false;

				mnuZoom.Checked = false;

			}
			else
			{
				blnZoomingChecked = true;

				chartControl1.EnableXZooming = true;
				chartControl1.EnableYZooming = true;
				// The zoomed range starts as a copy of the current axis range and interval, so
				// enabling zoom keeps the present view.
				chartControl1.PrimaryYAxis.ZoomedRange.Min = chartControl1.PrimaryYAxis.Range.Min;
				chartControl1.PrimaryYAxis.ZoomedRange.Max = chartControl1.PrimaryYAxis.Range.Max;

				chartControl1.PrimaryYAxis.ZoomedRange.Interval = chartControl1.PrimaryYAxis.Range.Interval;
				// 0.005 sets the smallest Y zoom factor these charts accept.
				chartControl1.MinZoomFactorY = 0.005;

				// A gain axis reaching below -18 uses "0.#" labels, so 2 shows as "2"; otherwise
				// "0.0#" shows it as "2.0" and 2.345 as "2.35".
				if (chartControl1.PrimaryYAxis.Range.Min < -18.0)
				{
					chartControl1.PrimaryYAxis.Format = "0.#";
				}
				else
				{
					chartControl1.PrimaryYAxis.Format = "0.0#";
				}

				chartControl3.EnableXZooming = true;
				chartControl3.EnableYZooming = true;
				chartControl3.PrimaryYAxis.ZoomedRange.Min = chartControl3.PrimaryYAxis.Range.Min;
				chartControl3.PrimaryYAxis.ZoomedRange.Max = chartControl3.PrimaryYAxis.Range.Max;

				chartControl3.PrimaryYAxis.ZoomedRange.Interval = chartControl3.PrimaryYAxis.Range.Interval;
				chartControl3.MinZoomFactorY = 0.005;

				if (chartControl3.PrimaryYAxis.Range.Min < -18.0)
				{
					chartControl3.PrimaryYAxis.Format = "0.#";
				}
				else
				{
					chartControl3.PrimaryYAxis.Format = "0.0#";
				}


				// chartControl2 gets zooming and a seeded zoom range but keeps its label format.
				chartControl2.EnableXZooming = true;
				chartControl2.EnableYZooming = true;
				chartControl2.PrimaryYAxis.ZoomedRange.Min = chartControl2.PrimaryYAxis.Range.Min;
				chartControl2.PrimaryYAxis.ZoomedRange.Max = chartControl2.PrimaryYAxis.Range.Max;

				chartControl2.PrimaryYAxis.ZoomedRange.Interval = chartControl2.PrimaryYAxis.Range.Interval;
				chartControl2.MinZoomFactorY = 0.005;

				mnuZoom.Checked = true;
			}
		}

		/// <summary>
		/// While zooming is off and the mouse is down, dragging on chartControl3 moves the selected
		/// filter's point and updates its text boxes and coefficients. With zooming on, it only
		/// marks zooming as active.
		/// </summary>
		private void chartControl3_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (chartControl3.EnableXZooming == true || chartControl3.EnableYZooming == true)
			{
				// blnMouseUpEventStatus false means a button is still down, and is set by mouse
				// handlers elsewhere.
				if (blnMouseUpEventStatus == false)
				{
					blnZoomingChecked = true;
				}
			}
			else
			{

				try
				{
					Syncfusion.Windows.Forms.Chart.ChartPoint currentPoint = chartControl3.ChartArea.GetValueByPoint(new System.Drawing.Point(e.X, e.Y));
					// Nothing moves unless a filter is selected and the button is held.
					if (intcpSelectedIndex > -1 && blnMouseUpEventStatus == false)
					{
						double dblMinX = chartControl3.PrimaryXAxis.Range.Min;
						dblMinX = Math.Pow(10, dblMinX);
						double dblMaxX = chartControl3.PrimaryXAxis.Range.Max;
						dblMaxX = Math.Pow(10, dblMaxX);
						double dblMinY = chartControl3.PrimaryYAxis.Range.Min;
						double dblMaxY = chartControl3.PrimaryYAxis.Range.Max;

						currentPoint = chartControl3.ChartArea.GetValueByPoint(new System.Drawing.Point(e.X, e.Y));
						// X is pinned to 1 up to half the truncated sample rate; for example 30000
						// at 44100 becomes 22050.
						if (currentPoint.X > (int)dblCurrentSampleFrequency * 0.5)
							currentPoint.X = (int)dblCurrentSampleFrequency * 0.5;
						if (currentPoint.X < 1.0)
							currentPoint.X = 1.0;

						//Undo Changes for XValues
						if (dblMinX <= currentPoint.X && currentPoint.X <= (int)dblCurrentSampleFrequency * 0.5)
						{
							cpCollection[intcpSelectedIndex].XValue = System.Math.Round(currentPoint.X);
							if (arrFcText[intcpSelectedIndex].Enabled == true)
								arrFcText[intcpSelectedIndex].Text = (System.Math.Round(currentPoint.X)).ToString();
							else
								arrFcText[intcpSelectedIndex].Text = "";


							// The panel frequency box mirrors the row text only while it is
							// enabled.
							if (txtGraphFrequency.Enabled == true)
								txtGraphFrequency.Text = arrFcText[intcpSelectedIndex].Text;
						}

						// Undo changes for YValues
						if (arrGainText[intcpSelectedIndex].Enabled == true)
						{

							//EQ Name Filter 
							if (cboFilterType[intcpSelectedIndex].SelectedItem.ToString() == "EQ")
							{

								// When the axis reaches ±18 or beyond, an EQ gain is pinned to
								// ±18; otherwise it is pinned to the visible range, so with an
								// axis of -12..12 a pointer at 15 gives 12.
								if (dblMinY <= -18.0 || dblMaxY >= 18.0)
								{
									if (currentPoint.YValues[0] < -18.0)
										currentPoint.YValues[0] = -18.00;
									if (currentPoint.YValues[0] > 18.0)
										currentPoint.YValues[0] = 18.00;
								}
								else
								{
									if (currentPoint.YValues[0] < dblMinY)
										currentPoint.YValues[0] = dblMinY;
									if (currentPoint.YValues[0] > dblMaxY)
										currentPoint.YValues[0] = dblMaxY;
								}
								arrGainText[intcpSelectedIndex].Text = System.Math.Round(currentPoint.YValues[0], 2).ToString();
								cpCollection[intcpSelectedIndex].YValue = System.Math.Round(currentPoint.YValues[0], 2);

								//Change Gain Value of the graph to Text Box
								txtGraphGain.Text = (System.Math.Round(currentPoint.YValues[0], 2)).ToString();


							}
							else
							{
								//Filter Name is not an EQ 
								if ((-18 <= currentPoint.YValues[0] && currentPoint.YValues[0] <= 18))
								{
									cpCollection[intcpSelectedIndex].YValue = System.Math.Round(currentPoint.YValues[0], 2);
									arrGainText[intcpSelectedIndex].Text = System.Math.Round(currentPoint.YValues[0], 2).ToString();
									txtGraphGain.Text = System.Math.Round(currentPoint.YValues[0], 2).ToString();
								}
								else
								{

									int intMyGainValue = 0;
									if (currentPoint.YValues[0] < -18.0)
										intMyGainValue = -18;
									if (currentPoint.YValues[0] > 18.0)
										intMyGainValue = 18;

									cpCollection[intcpSelectedIndex].YValue = intMyGainValue;
									arrGainText[intcpSelectedIndex].Text = (intMyGainValue).ToString();
									txtGraphGain.Text = (intMyGainValue).ToString();

								}
							}
						}
						else
						{
							//Undo changes for YValues
							arrGainText[intcpSelectedIndex].Text = "";
							// A filter without gain keeps its point at 0 and blank gain text.
							cpCollection[intcpSelectedIndex].YValue = 0.0;

							//Change Gain Value of the graph to Text Box
							txtGraphGain.Text = "";
						}




						//Calculating Filter Coefficients
						if (chkFilterStatus[intcpSelectedIndex].Checked == true)
						{
							try
							{
								CalculateFilterCoefficients(intcpSelectedIndex, intCurrentRateIndex);
								DrawFilterGraph();
								this.chartControl3.Refresh();
							}
							catch (Exception ex)
							{
								MessageBox.Show(ex.Message, "BiQuad Message");
							}
						}
						else //Redrawing graph
						{
							DrawFilterGraph();
							chartControl3.Redraw(true);

						}
						chartControl2.Redraw(true);
					}
				}
				catch (Exception exception)
				{
					MessageBox.Show(exception.Message, "BiQuad Message");
				}
			}

			// The panel controls are repainted on every move, whichever branch ran.
			txtGraphFrequency.Refresh();
			txtGraphGain.Refresh();
			txtGraphBW.Refresh();
			txtGraphQ.Refresh();
			cboGraphFilterType.Refresh();
			cboGraphFilterSubType.Refresh();
			lblGraphFilterNo.Refresh();
		}
	}
}
