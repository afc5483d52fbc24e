/*
 * Pushes the filter settings on this form into per-rate biquad data models, one model per filter
 * instance and sampling rate, and handles printing and axis editing for the response charts.
 * WriteToGDE walks each enabled sampling rate and each filter. On the first active rate it copies
 * the control values into the model through setPropertyValues. It then gets coefficients from
 * CalculateFilterCoefficients, clamps them and stores them as text, raising a change notification
 * only for the current rate. Unchecked filters get pass-through coefficients instead, and
 * arrFilterPrevCheckedStatus and blnOkOrApplyClicked, updated at the end, let the next call see
 * which boxes changed.
 */
using System;
using System.Drawing.Printing;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using CalteZa.Gde;


namespace BiQuad
{
    public partial class BiQuadSCSMainForm : System.Windows.Forms.Form
    {
        #region Write To GDE

        /// <summary>
        /// Returns false if a coefficient calculation fails or a model write throws, and stops at
        /// the rate where that happened. Models not found for a key are skipped without failing.
        /// </summary>
        private bool WriteToGDE()
        {
            bool bIsSuccess = true;
            string strInstanceNumber;
            // Stays true only while the first active sampling rate is processed, so the filter
            // parameters and the "On" flag in the toggled branch are written once rather than once
            // per rate.
            bool blnNotInitializedOnce = true;
            int intFilterStatus;
            // Computed once here and passed to is5F_5BGanging for every filter and rate, instead
            // of being asked again inside the loops.
            bool blnIsEnhDevice = isEnhDevice();
            // Eleven rate slots; j indexes arrSamplingFrequencyStatus, arrSamplingFrequency,
            // arrRateComponents and the second dimension of the coefficient arrays alike.
            for (int j = 0; j < 11; j++)
            {
                if (arrSamplingFrequencyStatus[j] == true)
                {
                    // The rate is shown divided by 1000, so 48000 appears as "48KHz".
                    waitDialog.SetValue("Calculating Filter Coefficients (@"
                        + (arrSamplingFrequency[j] / 1000).ToString() + "KHz)");

                    for (int i = 0; i < intNoOfFilters; ++i)
                    {
                        // A filter is processed when its recalculate flag matches
                        // blnOkOrApplyClicked (both false or both true), or when its checkbox
                        // differs from the state stored at the end of the last call.
                        if ((arrRecalculateFilter[i] == false && blnOkOrApplyClicked == false) ||
                            (arrRecalculateFilter[i] == true && blnOkOrApplyClicked == true) ||
                            chkFilterStatus[i].Checked != arrFilterPrevCheckedStatus[i])
                        {

                            // Checked filters take the full path: parameters, coefficient
                            // calculation, clamping and writing.
                            if (chkFilterStatus[i].Checked == true)
                            {
                                // For filter index 2 this gives "Inst3_"; instances are numbered
                                // from 1.
                                strInstanceNumber = "Inst" + (i + 1) + "_";
                                string strConcatKey;

                                // Inside this branch the box is checked, so intFilterStatus is
                                // always 1 here.
                                if (chkFilterStatus[i].Checked == true)
                                {
                                    intFilterStatus = 1;
                                }
                                else
                                {
                                    intFilterStatus = 0;
                                }
                                try
                                {
                                    if(blnNotInitializedOnce)
                                    {
                                        // This key uses intCurrentRateIndex, not j, so the
                                        // parameters land in the current rate's model, and only
                                        // during the first active rate; the coefficients below use
                                        // j instead.
                                        strConcatKey = strBiQuadComponentName + "|" + arrRateComponents[intCurrentRateIndex] + "|Inst" + (i + 1);
                                        setPropertyValues(strConcatKey, intFilterStatus, i);
                                        // When ganging applies, the same parameters are copied to
                                        // the ganged component under the same rate and instance
                                        // suffix; an empty ganged name skips the copy.
                                        if (is5F_5BGanging(blnIsEnhDevice, strInstanceNumber))
                                        {
                                            string strGanged5F5BCompName = getGangedComponentName(strBiQuadComponentName, strInstanceNumber);
                                            if (!string.IsNullOrEmpty(strGanged5F5BCompName))
                                            {
                                                setPropertyValues(strGanged5F5BCompName + "|" + arrRateComponents[intCurrentRateIndex] + "|Inst" + (i + 1), intFilterStatus, i);
                                            }

                                        }
                                    }

                                    // Calculate the Filter Coefficients  

                                    if (CalculateFilterCoefficients(i, j) == false)
                                    {
                                        // A false result comes only from an unrecognised subtype;
                                        // break leaves the filter loop, and the rate loop then
                                        // ends because bIsSuccess is false.
                                        bIsSuccess = false;
                                        break;
                                    }

                                    // Each stored coefficient at or beyond ±15.99 is replaced by
                                    // ±15.9899997711182, just inside that limit; for example 16.2
                                    // becomes 15.9899997711182 and -17 becomes -15.9899997711182,
                                    // while 3.5 is left alone.
                                    if (arrFilterCoefficientsB[i, j, 0] >= 15.99)
                                        arrFilterCoefficientsB[i, j, 0] = 15.9899997711182;
                                    else if (arrFilterCoefficientsB[i, j, 0] <= -15.99)
                                        arrFilterCoefficientsB[i, j, 0] = -15.9899997711182;

                                    if (arrFilterCoefficientsB[i, j, 1] >= 15.99)
                                        arrFilterCoefficientsB[i, j, 1] = 15.9899997711182;
                                    else if (arrFilterCoefficientsB[i, j, 1] <= -15.99)
                                        arrFilterCoefficientsB[i, j, 1] = -15.9899997711182;

                                    if (arrFilterCoefficientsB[i, j, 2] >= 15.99)
                                        arrFilterCoefficientsB[i, j, 2] = 15.9899997711182;
                                    else if (arrFilterCoefficientsB[i, j, 2] <= -15.99)
                                        arrFilterCoefficientsB[i, j, 2] = -15.9899997711182;

                                    if (arrFilterCoefficientsA[i, j, 1] >= 15.99)
                                        arrFilterCoefficientsA[i, j, 1] = 15.9899997711182;
                                    else if (arrFilterCoefficientsA[i, j, 1] <= -15.99)
                                        arrFilterCoefficientsA[i, j, 1] = -15.9899997711182;

                                    if (arrFilterCoefficientsA[i, j, 2] >= 15.99)
                                        arrFilterCoefficientsA[i, j, 2] = 15.9899997711182;
                                    else if (arrFilterCoefficientsA[i, j, 2] <= -15.99)
                                        arrFilterCoefficientsA[i, j, 2] = -15.9899997711182;

                                    // Unlike the parameter key above, this key uses j, so every
                                    // active rate's model receives the coefficients calculated for
                                    // that rate.
                                    strConcatKey = strBiQuadComponentName + "|" + arrRateComponents[j] + "|Inst" + (i + 1);
                                    BiquadDataModel xmlDataModel = SCSGUIConstants.getBiquadDataModel(strConcatKey);

                                    // With no model for this key, continue skips this filter's
                                    // progress step for this rate.
                                    if (xmlDataModel == null)
                                        continue;
                                    // Edits go straight into the model's property table; nothing
                                    // is written back elsewhere here.
                                    Hashtable hTable = xmlDataModel.dModel.propNameValuePair;

                                    // "F10" formats with ten decimals in the invariant culture, so
                                    // the decimal separator is a point, as in the other values.
                                    hTable["B0"] = arrFilterCoefficientsB[i, j, 0].ToString("F10", CultureInfo.InvariantCulture);
                                    hTable["B1"] = arrFilterCoefficientsB[i, j, 1].ToString("F10", CultureInfo.InvariantCulture);
                                    hTable["B2"] = arrFilterCoefficientsB[i, j, 2].ToString("F10", CultureInfo.InvariantCulture);
                                    hTable["A1"] = arrFilterCoefficientsA[i, j, 1].ToString("F10", CultureInfo.InvariantCulture);
                                    hTable["A2"] = arrFilterCoefficientsA[i, j, 2].ToString("F10", CultureInfo.InvariantCulture);

                                    // Only the model for the current rate raises a change
                                    // notification; models for other rates are updated without
                                    // one.
                                    if (arrRateComponents[j] == SCSGUIConstants.CurrentRate)
                                        xmlDataModel.OnPropertyChanged();
                                }
                                catch (Exception ex)
                                {
                                    // Any exception from the lookups, the calculation or the table
                                    // writes shows its message, marks failure and leaves the
                                    // filter loop for this rate.
                                    MessageBox.Show("Please enter correct property name : " + ex.Message, "BiQuad Message");
                                    bIsSuccess = false;
                                    break;
                                }

                            }
                            else if (chkFilterStatus[i].Checked != arrFilterPrevCheckedStatus[i])
                            {
                                // Reached when the box is unchecked but differs from the stored
                                // state, that is, a filter that was just switched off.
                                string strKey = strBiQuadComponentName + "|" + arrRateComponents[j] + "|Inst" + (i + 1);
                                BiquadDataModel xmlDataModel = SCSGUIConstants.getBiquadDataModel(strKey);

                                if (xmlDataModel == null)
                                    continue;
                                try
                                {
                                    // The "On" flag is written only on the first active rate, to
                                    // the model for that rate.
                                    if (blnNotInitializedOnce)
                                    {
                                        if (chkFilterStatus[i].Checked == true)
                                        {
                                            xmlDataModel.dModel.propNameValuePair["On"] = "1";
                                        }
                                        else
                                        {
                                            xmlDataModel.dModel.propNameValuePair["On"] = "0";
                                        }
                                    }
                                    // B0 = 1 with B1, B2, A1 and A2 at 0 makes the biquad pass its
                                    // input through unchanged, so a switched-off filter has no
                                    // effect at any rate it reaches.
                                    xmlDataModel.dModel.propNameValuePair["B0"] = "1.0";
                                    xmlDataModel.dModel.propNameValuePair["B1"] = "0.0";
                                    xmlDataModel.dModel.propNameValuePair["B2"] = "0.0";
                                    xmlDataModel.dModel.propNameValuePair["A1"] = "0.0";
                                    xmlDataModel.dModel.propNameValuePair["A2"] = "0.0";

                                    // As in the checked branch, only the current rate's model is
                                    // notified.
                                    if (arrRateComponents[j] == SCSGUIConstants.CurrentRate)
                                        xmlDataModel.OnPropertyChanged();
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("Please enter correct property name : " + ex.Message, "BiQuad Message");
                                    bIsSuccess = false;
                                    break;
                                }
                            }
                            else if (blnOkOrApplyClicked == false && (chkFilterStatus[i].Checked == false))
                            {
                                // Reached for an unchecked filter whose box did not change, and
                                // only while blnOkOrApplyClicked is false; unlike the branch above
                                // it writes "On" at every active rate.
                                string strKey = strBiQuadComponentName + "|" + arrRateComponents[j] + "|Inst" + (i + 1);
                                BiquadDataModel xmlDataModel = SCSGUIConstants.getBiquadDataModel(strKey);

                                if (xmlDataModel == null)
                                    continue;
                                try
                                {
                                    // This branch requires an unchecked box, so "On" is set to "0"
                                    // here.
                                    if (chkFilterStatus[i].Checked == true)
                                    {
                                        xmlDataModel.dModel.propNameValuePair["On"] = "1";
                                    }
                                    else
                                    {
                                        xmlDataModel.dModel.propNameValuePair["On"] = "0";
                                    }
                                    // The same pass-through coefficients as the toggled-off
                                    // branch.
                                    xmlDataModel.dModel.propNameValuePair["B0"] = "1.0";
                                    xmlDataModel.dModel.propNameValuePair["B1"] = "0.0";
                                    xmlDataModel.dModel.propNameValuePair["B2"] = "0.0";
                                    xmlDataModel.dModel.propNameValuePair["A1"] = "0.0";
                                    xmlDataModel.dModel.propNameValuePair["A2"] = "0.0";

                                    if (arrRateComponents[j] == SCSGUIConstants.CurrentRate)
                                        xmlDataModel.OnPropertyChanged();
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("Please enter correct property name : " + ex.Message, "BiQuad Message");
                                    bIsSuccess = false;
                                    break;
                                }
                            }
                        }
                        // Integer division: with 4 filters each step is 2, with 3 filters it is 3,
                        // and with more than 10 filters it is 0. A continue or break above skips
                        // the step for that filter, and with no filters the loop never reaches
                        // this division.
                        waitDialog.ProgressStep(10 / intNoOfFilters);
                    } // For loop
                    // Set after the first active rate finishes, whether or not it failed, so later
                    // rates skip the one-time parameter writes.
                    blnNotInitializedOnce = false;
                    // A failure on one rate ends the whole pass; later rates are not written.
                    if (bIsSuccess == false)
                        break;
                }
                else
                    continue;
            }

            // The checkbox states are stored once every active rate has been processed, so a
            // toggled filter is written at each of them.
            for (int i = 0; i < intNoOfFilters; ++i)
                arrFilterPrevCheckedStatus[i] = chkFilterStatus[i].Checked;

            // Set even when the pass failed, which changes the filter condition above on every
            // later call.
            blnOkOrApplyClicked = true;

            // Callers get false if any active rate stopped early.
            return bIsSuccess;
        }
        #endregion

        /// <summary>
        /// Copies filter i's type, subtype and parameter texts into the model found for key; fields
        /// the filter type does not use are filled with neutral placeholders ("1.0" or an empty
        /// string), so every key is always present.
        /// </summary>
        private void setPropertyValues(string key, int intFilterStatus, int i)
        {

            BiquadDataModel xmlDataModel = SCSGUIConstants.getBiquadDataModel(key);

            // An unknown key writes nothing and raises no error.
            if (xmlDataModel == null)
                return;
            Hashtable hTable = xmlDataModel.dModel.propNameValuePair;

            // "1" or "0", from the value the caller passes in.
            hTable["On"] = intFilterStatus.ToString();

            #region Set Property Values
            // FilterType is only written when something is selected, but the switch below reads
            // SelectedItem unguarded.
            if (cboFilterType[i].SelectedIndex > -1)
                hTable["FilterType"] = cboFilterType[i].SelectedItem.ToString();

            // The case labels must match the combo box item texts exactly; any other text falls to
            // the default case.
            switch (cboFilterType[i].SelectedItem.ToString())
            {
                // AllPass uses no user values, so every field gets a fixed placeholder and the
                // subtype is "InitialValue".
                case "AllPass":
                    hTable["FilterSubType"] = "InitialValue";
                    hTable["CornerFrequency"] = "1.0";
                    hTable["Gain"] = "1.0";
                    hTable["Bandwidth"] = "1.0";
                    hTable["Q"] = "1.0";
                    hTable["PB"] = "1.0";
                    break;
                case "Low Pass":
                case "High Pass":
                    {
                        // The subtype comes from the subtype combo box, which only the pass
                        // filters consult.
                        hTable["FilterSubType"] = cboFilterSubType[i].SelectedItem.ToString();
                        hTable["CornerFrequency"] = arrFcText[i].Text;
                        hTable["Gain"] = "1.0";
                        hTable["Bandwidth"] = "1.0";
                        // Q and PB are copied from their text boxes only when those boxes are
                        // enabled; otherwise "1.0" is stored, so a disabled box's stale text is
                        // never written.
                        if (arrQText[i].Enabled == true)
                            hTable["Q"] = arrQText[i].Text;
                        else
                            hTable["Q"] = "1.0";

                        if (arrPbrText[i].Enabled == true)
                            hTable["PB"] = arrPbrText[i].Text;
                        else
                            hTable["PB"] = "1.0";
                        break;
                    }

                // EQ is the only type that uses all four user values: frequency, gain, bandwidth
                // and Q.
                case "EQ":
                    hTable["FilterSubType"] = "";
                    hTable["CornerFrequency"] = arrFcText[i].Text;
                    hTable["Gain"] = arrGainText[i].Text;
                    hTable["Bandwidth"] = arrBWText[i].Text;
                    hTable["Q"] = arrQText[i].Text;
                    hTable["PB"] = "1.0";
                    break;
                // Phase Shift and Notch use frequency, bandwidth and Q but no gain.
                case "Phase Shift":
                case "Notch":
                    hTable["FilterSubType"] = "";
                    hTable["CornerFrequency"] = arrFcText[i].Text;
                    hTable["Gain"] = "1.0";
                    hTable["Bandwidth"] = arrBWText[i].Text;
                    hTable["Q"] = arrQText[i].Text;
                    hTable["PB"] = "1.0";
                    break;
                // The two shelf types store identical fields: frequency and gain only.
                case "Treble Shelf":
                    hTable["FilterSubType"] = "";
                    hTable["CornerFrequency"] = arrFcText[i].Text;
                    hTable["Gain"] = arrGainText[i].Text;
                    hTable["Bandwidth"] = "1.0";
                    hTable["Q"] = "1.0";
                    hTable["PB"] = "1.0";
                    break;
                case "Bass Shelf":
                    hTable["FilterSubType"] = "";
                    hTable["CornerFrequency"] = arrFcText[i].Text;
                    hTable["Gain"] = arrGainText[i].Text;
                    hTable["Bandwidth"] = "1.0";
                    hTable["Q"] = "1.0";
                    hTable["PB"] = "1.0";
                    break;
                // Any unrecognised type stores placeholders in every field, matching AllPass
                // except for the subtype.
                default:
                    hTable["FilterSubType"] = "";
                    hTable["CornerFrequency"] = "1.0";
                    hTable["Gain"] = "1.0";
                    hTable["Bandwidth"] = "1.0";
                    hTable["Q"] = "1.0";
                    hTable["PB"] = "1.0";
                    break;

            }


            #endregion

        }

        #region CalculateFilterCoefficient

        /// <summary>
        /// Dispatches on filterNum's type and subtype to the calculation for one filter at one
        /// rate; WriteToGDE then reads the results from arrFilterCoefficientsB and
        /// arrFilterCoefficientsA at [filterNum, SampleRateIndex]. Returns false only when a pass
        /// filter has an unrecognised subtype, after showing a message.
        /// </summary>
        private bool CalculateFilterCoefficients(int filterNum, int SampleRateIndex)
        {
            bool bIsSuccess = true;

            {

                switch (cboFilterType[filterNum].SelectedItem.ToString())
                {
                    case "AllPass":
                        {
                            CalculateAllPass(filterNum, SampleRateIndex);
                            break;
                        }

                    case "Low Pass":
                        {
                            // Within the Low Pass case the type text is always "Low Pass", so isH
                            // ends up false.
                            bool isH = false;
                            if (cboFilterType[filterNum].SelectedItem.ToString() == "Low Pass")
                            {
                                isH = false;
                            }
                            else
                            {
                                isH = true;
                            }
                            // The six subtype labels are the same in both pass-filter cases; an
                            // unmatched label shows a message and reports failure.
                            switch (cboFilterSubType[filterNum].SelectedItem.ToString())
                            {
                                case "Butterworth 1":
                                    {
                                        CalculateButterworth1(isH, filterNum, SampleRateIndex);
                                        break;
                                    }
                                case "Butterworth 2":
                                    {
                                        CalculateButterworth2(isH, filterNum, SampleRateIndex);
                                        break;
                                    }
                                case "Bessel 2":
                                    {
                                        CalculateBessel(isH, filterNum, SampleRateIndex);
                                        break;
                                    }
                                case "Linkwitz Riley 2":
                                    {
                                        CalculateLinkwitzRiley(isH, filterNum, SampleRateIndex);
                                        break;
                                    }
                                case "Chebychev 2":
                                    {
                                        CalculateChebychev(isH, filterNum, SampleRateIndex);
                                        break;
                                    }

                                case "Variable Q 2":
                                    {
                                        CalculateVariableQ(isH, filterNum, SampleRateIndex);
                                        break;
                                    }

                                default:
                                    {
                                        MessageBox.Show("Please enter a valid subtype", "BiQuad Message");
                                        bIsSuccess = false;
                                        break;
                                    }
                            }

                            break;
                        }

                    // High Pass passes isH = true to the same calculations as Low Pass.
                    case "High Pass":
                        {
                            switch (cboFilterSubType[filterNum].SelectedItem.ToString())
                            {
                                case "Butterworth 1":
                                    {
                                        bool isH = true;
                                        CalculateButterworth1(isH, filterNum, SampleRateIndex);
                                        break;
                                    }
                                case "Butterworth 2":
                                    {
                                        bool isH = true;
                                        CalculateButterworth2(isH, filterNum, SampleRateIndex);
                                        break;
                                    }
                                case "Bessel 2":
                                    {
                                        bool isH = true;
                                        CalculateBessel(isH, filterNum, SampleRateIndex);
                                        break;
                                    }
                                case "Linkwitz Riley 2":
                                    {
                                        bool isH = true;
                                        CalculateLinkwitzRiley(isH, filterNum, SampleRateIndex);
                                        break;
                                    }
                                case "Chebychev 2":
                                    {
                                        bool isH = true;
                                        CalculateChebychev(isH, filterNum, SampleRateIndex);
                                        break;
                                    }
                                case "Variable Q 2":
                                    {
                                        bool isH = true;
                                        CalculateVariableQ(isH, filterNum, SampleRateIndex);
                                        break;
                                    }

                                default:
                                    { MessageBox.Show("Please enter a valid subtype", "BiQuad Message"); bIsSuccess = false; break; }
                            }
                            break;
                        }

                    case "EQ":
                        {
                            CalculateEQ(filterNum, SampleRateIndex);
                            break;
                        }

                    case "Phase Shift":
                        {
                            CalculatePhaseShift(filterNum, SampleRateIndex);
                            break;
                        }
                    case "Notch":
                        {
                            CalculateNotch(filterNum, SampleRateIndex);
                            break;
                        }
                    case "Treble Shelf":
                        {
                            CalculateTrebleShelf(filterNum, SampleRateIndex);
                            break;
                        }
                    case "Bass Shelf":
                        {
                            CalculateBassShelf(filterNum, SampleRateIndex);
                            break;
                        }

                    // An unrecognised filter type is calculated as all-pass and still counts as
                    // success.
                    default:
                        {
                            CalculateAllPass(filterNum, SampleRateIndex);
                            break;
                        }
                }
            }
            // The result reports only the subtype check, not whether the calculations themselves
            // worked.
            return bIsSuccess;
        }
        #endregion

        /// <summary>
        /// To Print the Chart
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFrequencyResponsePrint(object sender, System.EventArgs e)
        {

            // The same title is given to whichever chart is printed.
            string strChartTitle = "Frequency Response Graph :" + lblFilterName.Text;
            // The logarithmic menu item selects chartControl1, otherwise chartControl3, matching
            // the chart used for preview and axis edits.
            printDialog1.Document = mnuFrequencyLogScale.Checked ? chartControl1.PrintDocument : chartControl3.PrintDocument;
            DialogResult result = printDialog1.ShowDialog();
            // Cancelling the dialog prints nothing.
            if (result == DialogResult.OK)
            {
                if (mnuFrequencyLogScale.Checked)
                {
                    chartControl1.PrintDocument.DocumentName = strChartTitle;
                    chartControl1.PrintDocument.Print();
                }

                else
                {
                    chartControl3.PrintDocument.DocumentName = strChartTitle;
                    chartControl3.PrintDocument.Print();
                }
            }
        }

        /// <summary>
        /// Shows the same chart choice as printing in a preview dialog; any exception is shown as a
        /// message instead of propagating.
        /// </summary>
        private void OnFrequencyResponsePrintPreview(object sender, System.EventArgs e)
        {
            try
            {
                if (mnuFrequencyLogScale.Checked)
                {
                    // The chosen document is kept in the printPreviewDocument field as well as
                    // given to the dialog.
                    printPreviewDocument = chartControl1.PrintDocument;
                }
                else
                {
                    printPreviewDocument = chartControl3.PrintDocument;
                }

                printPreviewDialog1.Document = printPreviewDocument;
                // The preview dialog's border style is set before each showing.
                printPreviewDialog1.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
                printPreviewDialog1.ShowDialog();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "BiQuad Message");
            }
        }

        /// <summary>
        /// Each call creates a new non-modal editor and replaces the frmEditForm reference, so
        /// AxisEditForm_myEvent only reacts to the most recently opened one.
        /// </summary>
        private void OnEditFrequencyResponseXAxis(object sender, System.EventArgs e)
        {
            frmEditForm = new AxisEditForm("X");

            frmEditForm.Show();
        }

        private void OnEditFrequencyResponseYAxis(object sender, System.EventArgs e)
        {
            frmEditForm = new AxisEditForm("Y");

            frmEditForm.Show();
        }

        /// <summary>
        /// Opens the same editor as the frequency-response handlers, and the edited range is
        /// applied to the frequency chart.
        /// </summary>
        private void OnEditPhaseResponseXAxis(object sender, System.EventArgs e)
        {
            frmEditForm = new AxisEditForm("X");

            frmEditForm.Show();
        }

        private void OnEditPhaseResponseYAxis(object sender, System.EventArgs e)
        {
            frmEditForm = new AxisEditForm("Y");

            frmEditForm.Show();
        }

        /// <summary>
        /// Sets the edited axis of the frequency chart on show from the axis dialog this editor
        /// opened, in the units its labels show: Hz, held as log10 on the logarithmic axis, or dB.
        /// An empty box keeps the current value.
        /// </summary>
        private void AxisEditForm_myEvent(string strMin, string strMax)
        {
            // Ignores the event when no editor has been opened or the last one is no longer
            // visible.
            if (frmEditForm == null || !frmEditForm.Visible)
                return;
            // The chart is chosen the same way as for printing: chartControl1 when the log menu
            // item is checked, otherwise chartControl3.
            Syncfusion.Windows.Forms.Chart.ChartControl chart = mnuFrequencyLogScale.Checked ? chartControl1 : chartControl3;
            Syncfusion.Windows.Forms.Chart.ChartAxis axis = frmEditForm.Axis == "X" ? chart.PrimaryXAxis : chart.PrimaryYAxis;
            // Only chartControl1's X axis is logarithmic, so only there are entered values
            // converted with Log10.
            bool blnLog = chart == chartControl1 && axis == chart.PrimaryXAxis;
            double dblMin, dblMax;
            if (strMax != "")
                dblMax = blnLog ? Math.Log10(Convert.ToDouble(strMax)) : Convert.ToDouble(strMax);
            else
                dblMax = axis.Range.Max;
            // The minimum follows the same rules; an empty string keeps the axis's current
            // minimum.
            if (strMin != "")
                dblMin = blnLog ? Math.Log10(Convert.ToDouble(strMin)) : Convert.ToDouble(strMin);
            else
                dblMin = axis.Range.Min;
            // The axis interval is kept; only the minimum and maximum change.
            axis.Range = new Syncfusion.Windows.Forms.Chart.MinMaxInfo(dblMin, dblMax, axis.Range.Interval);
            // Redraws the chart so the new range shows at once.
            chart.Redraw(true);
        }

    }
}
