/*
 * Validates and applies biquad filter parameters on the form. It checks the per-filter and
 * graph-side text boxes and writes the accepted settings through WriteToGDE. Each Validating
 * handler parses one box, checks it against rules for the filter type, the subtype and the current
 * sampling rate, colours the box red or black, and records the result. Per-filter results go into
 * one slot of the arrFrequencyValidity, arrGainValidity, arrBandwidthValidity, arrQValidity and
 * arrPBRValidity arrays; graph-side results go into the blnGraph*Validity flags. Apply and OK read
 * those arrays later, so a box's Validating must have run before its flag means anything. The
 * handlers share blnParameterStatus, blnFileLoaded, blnCloseFocused and intCurrentRateIndex with
 * the rest of the class.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BiQuad;
using CalteZa.Gde;
using System.Drawing.Drawing2D;
using System.IO;
using System.Globalization;
using System.Diagnostics;
using System.Reflection;
using Syncfusion.Windows.Forms.Chart;


namespace BiQuad
{
    public partial class BiQuadSCSMainForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Copies the settings of the filter at intPrevPtSelIndex into the graph-side boxes. The
        /// value -1 means no filter is selected, and the boxes are then cleared and disabled. For
        /// each field, the graph box is enabled only when the filter's own box is enabled, so a
        /// field that does not apply to the filter type stays blank on the graph side too.
        /// </summary>
        void ApplyChangesToGraphFilterData()
        {
            
            if (intPrevPtSelIndex == -1)
                cboGraphFilterType.Text = "";
            else
            {
                // The filter type is matched by the text of the selected item, so these strings
                // must equal the combo box entries exactly. An AllPass or unchecked filter leaves
                // this method at once through DisableGraphFilterData, and none of the later fields
                // are touched.
                if (cboFilterType[intPrevPtSelIndex].SelectedItem.ToString() == "AllPass" ||                     
                    !(chkFilterStatus[intPrevPtSelIndex].Checked))
                {
                    DisableGraphFilterData();
                    return;
                }
                cboGraphFilterType.Enabled = true;
                // Only the index is copied, which gives the same type only if both combo boxes
                // list the same items in the same order.
                cboGraphFilterType.SelectedIndex = cboFilterType[intPrevPtSelIndex].SelectedIndex;
            }
            if (intPrevPtSelIndex == -1)
            {
                cboGraphFilterSubType.Enabled = false;
                cboGraphFilterSubType.Text = "";
            }
                

            else
            {
                // The subtype box follows the enabled state of the filter's own subtype box rather
                // than the filter type.
                if (cboFilterSubType[intPrevPtSelIndex].Enabled)
                {
                    cboGraphFilterSubType.Enabled = true;
                    cboGraphFilterSubType.SelectedIndex = cboFilterSubType[intPrevPtSelIndex].SelectedIndex;
                }
                else
                {
                    cboGraphFilterSubType.Enabled = false;
                    cboGraphFilterSubType.Text = "";
                }
            }            
            
            // Frequency has no enabled test, because every filter that gets this far has a
            // frequency; with no selection this block leaves the box as it was.
            if (intPrevPtSelIndex != -1)
            {
                txtGraphFrequency.Enabled = true;
                txtGraphFrequency.Text = arrFcText[intPrevPtSelIndex].Text;
            }
            
            // Gain is shown only when the picked filter's gain box is enabled, as for the other
            // fields; otherwise the graph box is blank and disabled.
            if (intPrevPtSelIndex == -1 || arrGainText[intPrevPtSelIndex].Enabled)
            {
                if (intPrevPtSelIndex == -1)
                {
                    txtGraphGain.Enabled = false;
                    txtGraphGain.Text = "";
                    
                }
                else
                {
                    txtGraphGain.Enabled = true;
                    txtGraphGain.Text = arrGainText[intPrevPtSelIndex].Text;

                }

            }
            else
            {

                txtGraphGain.Enabled = false;
                txtGraphGain.Text = "";
            }

            if (intPrevPtSelIndex == -1)
            {
                txtGraphBW.Enabled = false;
                txtGraphBW.Text = "";
            }
            else
            {
                if (arrBWText[intPrevPtSelIndex].Enabled)
                {
                    txtGraphBW.Enabled = true;
                    txtGraphBW.Text = arrBWText[intPrevPtSelIndex].Text;
                }
                else
                {
                    txtGraphBW.Enabled = false;
                    txtGraphBW.Text = "";
                }
            }
            if (intPrevPtSelIndex == -1)
            {
                txtGraphQ.Enabled = false;
                txtGraphQ.Text = "";
                
            }
            else
            {
                // A read-only Q still counts as one to show. Its ReadOnly state is copied so that
                // a Q the main grid does not allow editing is also not editable on the graph side.
                // The ReadOnly state is copied only in this branch, so a disabled Q keeps whatever
                // ReadOnly state it had before.
                if (arrQText[intPrevPtSelIndex].Enabled || arrQText[intPrevPtSelIndex].ReadOnly)
                {
                    txtGraphQ.Enabled = true;
                    txtGraphQ.Text = arrQText[intPrevPtSelIndex].Text;
                    txtGraphQ.ReadOnly = arrQText[intPrevPtSelIndex].ReadOnly;
                }
                else
                {
                    txtGraphQ.Enabled = false;
                    txtGraphQ.Text = "";
                }
            }
            
        }

         
        void Save_MouseHover(Object sender, System.EventArgs e)
        {
           
        }

        /// <summary>
        /// Handler for the check-all box. Checking it first saves each filter's current check state
        /// in arrFilterCheckedStatus and then checks every filter. Unchecking it clears every
        /// filter only when intFilterCheckCount equals intNoOfFilters, that is, when all filters
        /// are checked. With, for example, 3 of 4 filters checked, unchecking it changes nothing
        /// here. Setting CheckState raises each filter box's own change events when the state
        /// actually changes.
        /// </summary>
        private void OnchkCheckAllStatusChanged(object sender, System.EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;

            if (chk.Checked)
            {
                for (int i = 0; i < intNoOfFilters; i++)
                {
                    arrFilterCheckedStatus[i] = chkFilterStatus[i].Checked;
                    chkFilterStatus[i].CheckState = CheckState.Checked;
                }
            }
            else
            {
                if(intFilterCheckCount == intNoOfFilters)
                    for (int i = 0; i < intNoOfFilters; i++)
                        chkFilterStatus[i].CheckState = CheckState.Unchecked;
            }
        }

       
         

        

        /// <summary>
        /// Swaps which of the two charts is shown each time the menu item is clicked. A checked
        /// menu item pairs with chartControl1 and an unchecked one with chartControl3, so exactly
        /// one chart is visible after each click.
        /// </summary>
        private void OnFrequencyLogScale(object sender, System.EventArgs e)
        {
            if (mnuFrequencyLogScale.Checked)
            {
                mnuFrequencyLogScale.Checked = false;
                chartControl1.Visible = false;
                chartControl3.Visible = true;
            }
            else
            {
                mnuFrequencyLogScale.Checked = true;
                chartControl1.Visible = true;
                chartControl3.Visible = false;
            }
        }

        private void tabControl1_TabIndexChanged(object sender, System.EventArgs e)
        {
            
        }
        /// <summary>
        /// Validates one filter's centre frequency. The filter index is the numeric suffix of the
        /// box name after "FcText": "FcText3" gives 3, which then indexes arrFcText,
        /// chkFilterStatus and arrFrequencyValidity. A suffix that is not numeric throws from
        /// Convert.ToInt32. e.Cancel is never set, so focus can leave an invalid box; the failure
        /// shows only as red text and a false validity flag.
        /// </summary>
        private void FrequencyText_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double frequency = 0;
            int intIdValue;
            TextBox textBox = (TextBox)sender;
            string strIDName = textBox.Name.Substring("FcText".Length);
            intIdValue = Convert.ToInt32(strIDName);
            blnParameterStatus = true;
            arrFcText[intIdValue].ForeColor = System.Drawing.Color.Black;
            // When Cancel has focus, the form is closed and no validation runs, so clicking Cancel
            // is not blocked by a bad value.
            if (btnBiQuadCancel.Focused)
            {
                this.Close();
            }
            else
            {
                // Values are checked only for enabled filters or when Apply has focus. An
                // unchecked filter's box is otherwise left unvalidated and its validity flag keeps
                // its earlier value.
                if (btnBiQuadApply.Focused || chkFilterStatus[intIdValue].Checked)
                {
                    try
                    {
                        // NumberStyles.Number with the current culture accepts sign, decimal point
                        // and thousands separators. In an en-US culture "1,000.5" parses to
                        // 1000.5.
                        frequency = Double.Parse(arrFcText[intIdValue].Text, NumberStyles.Number);
                    }
                    catch (Exception a)
                    {
                        // On a parse failure the message is shown even during file loading, and
                        // the method returns before the text turns red and before blnCloseFocused
                        // is reset.
                        blnParameterStatus = false;
                        arrFrequencyValidity.SetValue(false, intIdValue);
                        MessageBox.Show("Error in parameter, " + a.Message, "Filter Parameter Error");
                        return;
                    }
                    // Of the 11 rate entries, only the one at intCurrentRateIndex is used, and
                    // only when its status flag is true. If that flag is false, no range check is
                    // made and any parsed value passes.
                    for (int rateIndex = 0; rateIndex < 11; rateIndex++)
                    {
                        if (arrSamplingFrequencyStatus[rateIndex] && rateIndex == intCurrentRateIndex)
                        {
                            // The limit is half the sampling rate, inclusive. At 48000 Hz, 24000
                            // passes, while 24001, 0 and any negative value fail. The message then
                            // reads "0 - 24000Hz (@Rate = 48KHz)".
                            if (frequency <= 0 || frequency > arrSamplingFrequency[intCurrentRateIndex] * 0.5)
                            {
                                blnParameterStatus = false;
                                double maxFrequency = arrSamplingFrequency[rateIndex] * 0.5;
                                // During file loading, or when blnCloseFocused is set, the dialog
                                // is suppressed but the value is still marked invalid.
                                if (!blnFileLoaded && !blnCloseFocused)
                                {

                                    MessageBox.Show("Filter " + (intIdValue + 1).ToString() + ": " + "Set Fc(HZ) = >0 - " + maxFrequency.ToString() + "Hz (@Rate = " + (arrSamplingFrequency[rateIndex] / 1000).ToString() + "KHz)", "Filter Parameter Error");
                                    break;
                                }
                            }
                        }
                    }
                    if (!blnParameterStatus)
                    {
                        arrFcText[intIdValue].ForeColor = System.Drawing.Color.Red;
                        arrFrequencyValidity.SetValue(false, intIdValue);


                    }
                    else
                    {
                        // Writing the parsed value back puts the text into one form. "1,000.5"
                        // becomes "1000.5" in an en-US culture, so a later save reads the plain
                        // number.
                        arrFcText[intIdValue].Text = frequency.ToString();
                        arrFrequencyValidity.SetValue(true, intIdValue);
                    }
                    // blnCloseFocused is cleared after each completed check, so its suppression
                    // covers only one validation.
                    blnCloseFocused = false;
                }
            }
            
        }

        /// <summary>
        /// Validates one filter's gain, with the index taken from the suffix after "GainText" as in
        /// the frequency handler. Unlike that handler, there is no else after the Cancel test, so
        /// the checks below still run after Close is called.
        /// </summary>
        private void GainText_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double dblGain;
            int intIdValue;
            string strGain;
            blnParameterStatus = true;
            TextBox textBox = (TextBox)sender;
            strGain = textBox.Name.Substring("GainText".Length);
            intIdValue = Convert.ToInt32(strGain);
            arrGainText[intIdValue].ForeColor = System.Drawing.Color.Black;
            if (btnBiQuadCancel.Focused)
            {
                this.Close();
            }
            if (btnBiQuadApply.Focused || chkFilterStatus[intIdValue].Checked)
            {
                try
                {
                    dblGain = Double.Parse(arrGainText[intIdValue].Text, NumberStyles.Number);
                }
                catch (Exception a)
                {
                    blnParameterStatus = false;
                    arrGainValidity.SetValue(false, intIdValue);
                    // A parse error here is reported unless blnCloseFocused is set, and file
                    // loading does not hide it.
                    if (!blnCloseFocused)
                        MessageBox.Show("Error in parameter, " + a.Message, "Filter Parameter Error");
                    return;
                }

                // EQ, Treble Shelf and Bass Shelf accept -18 to +18 dB inclusive: 18 passes and
                // 18.1 fails. Every other filter type fails, and its message is shown even during
                // file loading.
                switch (cboFilterType[intIdValue].SelectedItem.ToString())
                {
                    case "EQ":
                        if (dblGain < -18 || dblGain > 18)
                        {
                            blnParameterStatus = false;
                            if (!blnFileLoaded && !blnCloseFocused)
                            {
                                MessageBox.Show("Filter " + (intIdValue + 1).ToString() + ": " + "Set Gain(dB) -18 - +18 for EQ filter", "Filter Parameter Error");
                            }
                        }
                        break;
                    case "Treble Shelf":
                    case "Bass Shelf":
                        if (dblGain < -18 || dblGain > 18)
                        {
                            blnParameterStatus = false;
                            if (!blnFileLoaded && !blnCloseFocused)
                            {
                                MessageBox.Show("Filter " + (intIdValue + 1).ToString() + ": " + "Set Gain(dB) = -18 - +18 for Treble Shelf filter", "Filter Parameter Error");
                            }
                        }
                        break;
                    default:                        
                        blnParameterStatus = false;
                        MessageBox.Show("Gain will not be allowed for this filter", "Filter Parameter Error");
                        break;
                }
                if (!blnParameterStatus)
                {
                    arrGainText[intIdValue].ForeColor = System.Drawing.Color.Red;
                    arrGainValidity.SetValue(false, intIdValue);
                }
                else
                {
                    // As with frequency, the accepted gain is written back as the parsed number's
                    // own text.
                    arrGainText[intIdValue].Text = dblGain.ToString();
                    arrGainValidity.SetValue(true, intIdValue);
                }

                blnCloseFocused = false;
            }
        }
        
        /// <summary>
        /// Validates one filter's bandwidth, with the index taken from the suffix after "BWText".
        /// Here the text colour is reset to black only inside the enabled-or-Apply branch, so a box
        /// that is skipped keeps any red from an earlier failure.
        /// </summary>
        private void BandWidthText_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double dblBandwidth;
            int intIdValue;
            TextBox textBox = (TextBox)sender;
            blnParameterStatus = true;
            string strBW = textBox.Name.Substring("BWText".Length);
            intIdValue = Convert.ToInt32(strBW);
            if (btnBiQuadCancel.Focused)
            {
                this.Close();
            }
            if (btnBiQuadApply.Focused || chkFilterStatus[intIdValue].Checked)
            {
                arrBWText[intIdValue].ForeColor = System.Drawing.Color.Black;



                try
                {
                    dblBandwidth = Double.Parse(arrBWText[intIdValue].Text, NumberStyles.Number);
                }
                catch (Exception a)
                {
                    blnParameterStatus = false;
                    arrBandwidthValidity.SetValue(false, intIdValue);
                    MessageBox.Show("Error in parameter, " + a.Message, "Filter Parameter Error");
                    return;
                }


                // The bandwidth check uses the same current-rate selection as the frequency check.
                // EQ, Phase Shift and Notch accept values above 0 up to half the rate; at 48000
                // Hz, 0.5 to 24000 passes. Any other type fails at once.
                for (int rateIndex = 0; rateIndex < 11; rateIndex++)
                {
                    double maxFrequency;
                    if (arrSamplingFrequencyStatus[rateIndex] && rateIndex == intCurrentRateIndex)
                    {
                        switch (cboFilterType[intIdValue].SelectedItem.ToString())
                        {
                            case "EQ":
                            case "Phase Shift":
                            case "Notch":

                                if (dblBandwidth <= 0 || dblBandwidth > arrSamplingFrequency[intCurrentRateIndex] * 0.5)
                                {
                                    blnParameterStatus = false;
                                    maxFrequency = arrSamplingFrequency[rateIndex] * 0.5;
                                    if (!blnFileLoaded&& !blnCloseFocused)
                                    {
                                        MessageBox.Show("Filter " + (intIdValue + 1).ToString() + ": " + "Set Fc(HZ) = >0 - " + maxFrequency.ToString() + "Hz (@Rate = " + (arrSamplingFrequency[rateIndex] / 1000).ToString() + "KHz)", "Filter Parameter Error");
                                    }
                                }
                                break;
                            default:

                                blnParameterStatus = false;
                                MessageBox.Show("Bandwidth will not be allowed for this filter", "Filter Parameter Error");
                                break;


                        }
                    }
                    // Leaving the loop at the first failure keeps the rejection dialog for other
                    // filter types from repeating.
                    if (!blnParameterStatus) break;
                }
                if (!blnParameterStatus)
                {
                    arrBWText[intIdValue].ForeColor = System.Drawing.Color.Red;
                    arrBandwidthValidity.SetValue(false, intIdValue);
                }
                else
                {
                    arrBWText[intIdValue].Text = dblBandwidth.ToString();
                    arrBandwidthValidity.SetValue(true, intIdValue);
                }
                blnCloseFocused = false;
            }
        }

        /// <summary>
        /// Validates one filter's Q, with the index taken from the suffix after "QText". The range
        /// above 0 up to 100 is checked only for High Pass or Low Pass with the subtype Variable Q
        /// 2, Bessel 2 or Butterworth 2. Any other combination accepts any number that parses. The
        /// graph-side Q handler rejects those combinations instead.
        /// </summary>
        private void QText_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

            double dblQ;
            int intIdValue;
            TextBox textBox = (TextBox)sender;
            string strQ = textBox.Name.Substring("QText".Length);
            blnParameterStatus = true;
            intIdValue = Convert.ToInt32(strQ);
            arrQText[intIdValue].ForeColor = System.Drawing.Color.Black;
            if (btnBiQuadCancel.Focused)
            {
                this.Close();
            }


            if (btnBiQuadApply.Focused || chkFilterStatus[intIdValue].Checked)
            {
                try
                {
                    dblQ = Double.Parse(arrQText[intIdValue].Text, NumberStyles.Number);
                }
                catch (Exception a)
                {
                    blnParameterStatus = false;
                    arrQValidity.SetValue(false, intIdValue);
                    MessageBox.Show("Error in parameter, " + a.Message, "Filter Parameter Error");
                    return;
                }

                if (cboFilterType[intIdValue].SelectedItem.ToString() == "High Pass" ||
                    cboFilterType[intIdValue].SelectedItem.ToString() == "Low Pass")
                {
                    // The subtype is read from SelectedItem, so this line assumes the filter's
                    // subtype box has an item selected whenever its type is High Pass or Low Pass.
                    if (cboFilterSubType[intIdValue].SelectedItem.ToString() == "Variable Q 2" ||
                        cboFilterSubType[intIdValue].SelectedItem.ToString() == "Bessel 2" ||
                        cboFilterSubType[intIdValue].SelectedItem.ToString() == "Butterworth 2")
                    {
                        // 100 is accepted, while 0 and 100.01 are rejected.
                        if (dblQ <= 0 || dblQ > 100)
                        {
                            blnParameterStatus = false;
                            if (!blnFileLoaded && !blnCloseFocused)
                            {
                                MessageBox.Show("Filter " + (intIdValue + 1).ToString() + ": " + "Set Q = >0 - 100", "Filter Parameter Error");
                            }
                        }
                    }

                }
                if (!blnParameterStatus)
                {
                    arrQText[intIdValue].ForeColor = System.Drawing.Color.Red;
                    arrQValidity.SetValue(false, intIdValue);
                }
                else
                {
                    arrQText[intIdValue].Text = dblQ.ToString();
                    arrQValidity.SetValue(true, intIdValue);
                }

                blnCloseFocused = false;
            }

        }
        /// <summary>
        /// Validates one filter's pass-band ripple, with the index taken from the suffix after
        /// "PbrText". Unlike the other per-filter handlers, it has no enabled-or-Apply gate, so the
        /// value is parsed and judged every time the box validates, even for an unchecked filter.
        /// </summary>
        private void PassBandRipple_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {


            double dblPBR;
            int intIdValue;
            TextBox textBox = (TextBox)sender;
            string strPBR = textBox.Name.Substring("PbrText".Length);
            blnParameterStatus = true;
            intIdValue = Convert.ToInt32(strPBR);
            arrPbrText[intIdValue].ForeColor = System.Drawing.Color.Black;
            if (btnBiQuadCancel.Focused)
            {

                this.Close();
            }

            try
            {
                dblPBR = Double.Parse(arrPbrText[intIdValue].Text, NumberStyles.Number);
            }
            catch (Exception a)
            {
                blnParameterStatus = false;
                arrPBRValidity.SetValue(false, intIdValue);
                MessageBox.Show("Error in parameter, " + a.Message, "Filter Parameter Error");
                return;
            }

            if (cboFilterType[intIdValue].SelectedItem.ToString() == "High Pass" ||
                cboFilterType[intIdValue].SelectedItem.ToString() == "Low Pass")
            {
                // Ripple is allowed only for High Pass or Low Pass with the subtype Variable Q 2,
                // over 0 to 10 inclusive, so 0 and 10 both pass. Every other type or subtype marks
                // the value invalid.
                if (cboFilterSubType[intIdValue].SelectedItem.ToString() == "Variable Q 2")
                {
                    if (dblPBR < 0 || dblPBR > 10)
                    {
                        blnParameterStatus = false;
                        if (!blnFileLoaded && !blnCloseFocused)
                        {
                            MessageBox.Show("Filter " + (intIdValue + 1).ToString() + ": " + "Set PBR = 0 - 10", "Filter Parameter Error");
                        }
                    }
                }
                else
                {
                    blnParameterStatus = false;
                    if (!blnFileLoaded && !blnCloseFocused)
                    {
                        MessageBox.Show("PBR will not be allowed for this filter", "Filter Parameter Error");
                    }
                }
            }
            else
            {
                blnParameterStatus = false;
                if (!blnFileLoaded && !blnCloseFocused)
                {
                    MessageBox.Show("PBR will not be allowed for this filter", "Filter Parameter Error");
                }
            }
            if (!blnParameterStatus)
            {
                arrPbrText[intIdValue].ForeColor = System.Drawing.Color.Red;
                arrPBRValidity.SetValue(false, intIdValue);
            }
            else
            {
                arrPbrText[intIdValue].Text = dblPBR.ToString();
                arrPBRValidity.SetValue(true, intIdValue);
            }
            // Here blnCloseFocused is reset on every path that gets past parsing, not only inside
            // a gate as in the other handlers.
            blnCloseFocused = false;
        }

        private void OnFilterDataHelp(object sender,System.EventArgs e)
        {


            // The URI's local path is the program folder on every system; cutting "file:/" from the
            // text would leave a relative path on Linux.
            string strModulePath = System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

            try
            {
                // The help page opens with the shell's default handler. A missing file or handler
                // surfaces as an exception that is reported in a dialog. Mono hands a document to
                // no handler by itself, so on Unix the desktop's opener, xdg-open, is started.
                string strHelpPage = System.IO.Path.Combine(strModulePath, "ComponentCache", "Biquad_TI_v2", "Help", "biquad_component_help.html");
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    System.Diagnostics.Process.Start("xdg-open", "\"" + strHelpPage + "\"");
                else
                    System.Diagnostics.Process.Start(strHelpPage);
            }
            catch (System.SystemException ex)
            {
                // Only SystemException is caught, which covers the errors Process.Start raises for
                // a missing file or program.
                System.Windows.Forms.MessageBox.Show(ex.Message, "BiQuad Message");
            }             

        }
        #region Graph UI events

        /// <summary>
        /// Validates the frequency box on the graph side for the filter shown in lblGraphFilterNo.
        /// The rate rule is the same as for the per-filter box: above 0 up to half the current
        /// rate. The result goes only into blnGraphFrequencyValidity, and no per-filter array is
        /// changed. The graph-side handlers have no Cancel, Apply, loading or close gates, so every
        /// failure shows a dialog.
        /// </summary>
        private void GraphFrequencyText_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double frequency = 0;
            {
                blnParameterStatus = true;
                txtGraphFrequency.ForeColor = System.Drawing.Color.Black;

                try
                {

                    frequency = Double.Parse(txtGraphFrequency.Text, NumberStyles.Number);
                }
                catch (Exception ex)
                {

                    blnParameterStatus = false;
                    blnGraphFrequencyValidity = false;
                    // Both charts are redrawn before the dialog opens, so the chart on screen is
                    // repainted before the modal box blocks the thread.
                    chartControl1.Redraw(false);
                    chartControl3.Redraw(false);
                    MessageBox.Show("Error in parameter, " + ex.Message, "Filter Parameter Error");
                    return;
                }
                for (int rateIndex = 0; rateIndex < 11; rateIndex++)
                {
                    if (arrSamplingFrequencyStatus[rateIndex] && rateIndex == intCurrentRateIndex)
                    {
                        if (frequency <= 0 || frequency > arrSamplingFrequency[intCurrentRateIndex] * 0.5)
                        {
                            blnParameterStatus = false;
                            double maxFrequency = arrSamplingFrequency[rateIndex] * 0.5;
                            chartControl1.Redraw(false);
                            chartControl3.Redraw(false);
                            MessageBox.Show("Filter " + lblGraphFilterNo.Text + ": " + "Set Fc(HZ) = >0 - " + maxFrequency.ToString() + "Hz (@Rate = " + (arrSamplingFrequency[rateIndex] / 1000).ToString() + "KHz)", "Filter Parameter Error");
                            break;
                        }
                    }
                }


                if (!blnParameterStatus)
                {
                    txtGraphFrequency.ForeColor = System.Drawing.Color.Red;
                    blnGraphFrequencyValidity = false;

                }
                else
                {
                    txtGraphFrequency.ForeColor = System.Drawing.Color.Black;
                    // An accepted value is written back in the parsed number's own text, so
                    // "1,000" in an en-US culture is shown as "1000".
                    txtGraphFrequency.Text = frequency.ToString();
                    blnGraphFrequencyValidity = true;
                }




            }

            // Refresh repaints the box at once, so the new colour and text appear before any later
            // processing.
            txtGraphFrequency.Refresh();
        }

        /// <summary>
        /// Validates the gain box on the graph side with the same ±18 dB rule for EQ and shelf
        /// filters as the per-filter handler. It decides by cboGraphFilterType, so that combo box
        /// must already hold the selected filter's type.
        /// </summary>
        private void GraphGainText_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

            double dblGain;
            blnParameterStatus = true;



            txtGraphGain.ForeColor = System.Drawing.Color.Black;

            try
            {
                dblGain = Double.Parse(txtGraphGain.Text, NumberStyles.Number);
            }
            catch (Exception a)
            {
                blnParameterStatus = false;
                blnGraphGainValidity = false;

                // A text that does not parse is reported only when the Apply button for the
                // frequency response has focus. Otherwise it just clears blnGraphGainValidity,
                // without turning the box red.
                if (btnFrequencyResponseApply.Focused)
                {
                    chartControl1.Redraw(false);
                    chartControl3.Redraw(false);
                    MessageBox.Show("Error in parameter, " + a.Message, "Filter Parameter Error");
                }
                return;


            }
            switch (cboGraphFilterType.SelectedItem.ToString())
            {
                case "EQ":
                    if (dblGain < -18 || dblGain > 18)
                    {
                        blnParameterStatus = false;

                        chartControl1.Redraw(false);
                        chartControl3.Redraw(false);
                        MessageBox.Show("Filter " + lblGraphFilterNo.Text + ": " + "Set Gain(dB) -18 - +18 for EQ filter", "Filter Parameter Error");
                    }
                    break;
                case "Treble Shelf":
                case "Bass Shelf":
                    if (dblGain < -18 || dblGain > 18)
                    {
                        blnParameterStatus = false;

                        chartControl1.Redraw(false);
                        chartControl3.Redraw(false);
                        MessageBox.Show("Filter " + lblGraphFilterNo.Text + ": " + "Set Gain(dB) = -18 - +18 for Treble Shelf filter", "Filter Parameter Error");
                    }
                    break;
                default:
                    blnParameterStatus = false;

                    chartControl1.Redraw(false);
                    chartControl3.Redraw(false);
                    MessageBox.Show("Gain will not be allowed for this filter", "Filter Parameter Error");
                    break;
            }

            if (!blnParameterStatus)
            {
                txtGraphGain.ForeColor = System.Drawing.Color.Red;
                blnGraphGainValidity = false;

            }
            else
            {
                txtGraphGain.ForeColor = System.Drawing.Color.Black;
                txtGraphGain.Text = dblGain.ToString();
                blnGraphGainValidity = true;

            }

            txtGraphGain.Refresh();

        }

        /// <summary>
        /// Validates the bandwidth box on the graph side. EQ, Phase Shift and Notch accept values
        /// above 0 up to half the current rate; other types are rejected. The result goes into
        /// blnGraphBandwidthValidity.
        /// </summary>
        private void GraphBandWidthText_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

            double dblBandwidth;
            blnParameterStatus = true;


            {
                {
                    txtGraphBW.ForeColor = System.Drawing.Color.Black;

                    try
                    {
                        dblBandwidth = Double.Parse(txtGraphBW.Text, NumberStyles.Number);
                    }
                    catch (Exception a)
                    {
                        blnParameterStatus = false;
                        blnGraphBandwidthValidity = false;
                        chartControl1.Redraw(false);
                        chartControl3.Redraw(false);
                        MessageBox.Show("Error in parameter, " + a.Message, "Filter Parameter Error");
                        return;
                    }
                    for (int rateIndex = 0; rateIndex < 11; rateIndex++)
                    {
                        double maxFrequency;
                        if (arrSamplingFrequencyStatus[rateIndex] && rateIndex == intCurrentRateIndex)
                        {
                            switch (cboGraphFilterType.SelectedItem.ToString())
                            {
                                case "EQ":
                                case "Phase Shift":
                                case "Notch":
                                    if (dblBandwidth <= 0 || dblBandwidth > arrSamplingFrequency[intCurrentRateIndex] * 0.5)
                                    {
                                        blnParameterStatus = false;
                                        maxFrequency = arrSamplingFrequency[rateIndex] * 0.5;
                                        chartControl1.Redraw(false);
                                        chartControl3.Redraw(false);
                                        MessageBox.Show("Filter" + lblGraphFilterNo.Text + ": " + "Set Fc(HZ) = >0 - " + maxFrequency.ToString() + "Hz (@Rate = " + (arrSamplingFrequency[rateIndex] / 1000).ToString() + "KHz)", "Filter Parameter Error");
                                    }
                                    break;
                                default:
                                    blnParameterStatus = false;

                                    chartControl1.Redraw(false);
                                    chartControl3.Redraw(false);
                                    MessageBox.Show("Bandwidth will not be allowed for this filter", "Filter Parameter Error");
                                    break;


                            }
                        }
                        // The loop stops at the first failure, so at most one dialog is shown per
                        // validation.
                        if (!blnParameterStatus) break;
                    }

                    if (!blnParameterStatus)
                    {
                        txtGraphBW.ForeColor = System.Drawing.Color.Red;
                        blnGraphBandwidthValidity = false;


                    }
                    else
                    {
                        txtGraphBW.Text = dblBandwidth.ToString();
                        blnGraphBandwidthValidity = true;
                    }
                }
            }
            txtGraphBW.Refresh();
        }
        /// <summary>
        /// Validates the Q box on the graph side. It allows a Q only for High Pass or Low Pass with
        /// the subtype Variable Q 2, Bessel 2 or Butterworth 2, over above 0 up to 100. Unlike
        /// QText_Validating, it rejects every other combination with a dialog.
        /// </summary>
        private void GraphQText_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

            double dblQ;

            blnParameterStatus = true;
            txtGraphQ.ForeColor = System.Drawing.Color.Black;

                try
                {

                    dblQ = Double.Parse(txtGraphQ.Text, NumberStyles.Number);
                }
                catch (Exception a)
                {
                    blnParameterStatus = false;
                    blnGraphQvalidity = false;
                    chartControl1.Redraw(false);
                    chartControl3.Redraw(false);
                    MessageBox.Show("Error in parameter, " + a.Message, "Filter Parameter Error");
                    return;
                }

                if (cboGraphFilterType.SelectedItem.ToString() == "High Pass" ||
                    cboGraphFilterType.SelectedItem.ToString() == "Low Pass")
                {
                    // cboGraphFilterSubType must have a selected item here, or
                    // SelectedItem.ToString() throws. ApplyChangesToGraphFilterData fills that box
                    // only when the filter's own subtype box is enabled.
                    if (cboGraphFilterSubType.SelectedItem.ToString() == "Variable Q 2" ||
                        cboGraphFilterSubType.SelectedItem.ToString() == "Bessel 2" ||
                        cboGraphFilterSubType.SelectedItem.ToString() == "Butterworth 2")
                    {
                        if (dblQ <= 0 || dblQ > 100)
                        {
                            blnParameterStatus = false;
                            chartControl1.Redraw(false);
                            chartControl3.Redraw(false);
                            MessageBox.Show("Filter " + lblGraphFilterNo.Text + ": " + "Set Q = >0 - 100", "Filter Parameter Error");

                        }
                    }
                    else
                    {
                        blnParameterStatus = false;
                        chartControl1.Redraw(false);
                        chartControl3.Redraw(false);
                        MessageBox.Show("Q will not be allowed for this filter", "Filter Parameter Error");
                    }

                }
                else
                {
                    blnParameterStatus = false;
                    chartControl1.Redraw(false);
                    chartControl3.Redraw(false);
                    MessageBox.Show("Q will not be allowed for this filter", "Filter Parameter Error");
                }
                if (!blnParameterStatus)
                {
                    txtGraphQ.ForeColor = System.Drawing.Color.Red;
                    blnGraphQvalidity = false;

                }
                else
                {

                    txtGraphQ.Text = dblQ.ToString();
                    blnGraphQvalidity = true;
                }
                txtGraphQ.Refresh();
        }

        #endregion
        /// <summary>
        /// blnFilterDataEdit is cleared before Close, so the flag is already false while the form
        /// closes.
        /// </summary>
        private void OnFilterDataCancel(object sender, System.EventArgs e)
        {
            blnFilterDataEdit = false;
            Close();
        }

        /// <summary>
        /// Each call creates a new dialog and stores it in waitDialog, replacing the previous
        /// reference. Show is modeless and returns at once, so the caller must Close the dialog
        /// when its work ends.
        /// </summary>
        private void DisplayWaitDialog()
        {
            waitDialog = new WaitDialog();
            waitDialog.Show();
        }

        /// <summary>
        /// Checks the parameters and writes them without closing the form. The first pass stops at
        /// the first filter with an enabled but empty box. The second stops at the first filter
        /// with any false validity flag. Only after both passes succeed does the write run.
        /// </summary>
        private void OnFilterDataApply(object sender, System.EventArgs e)
        {
            try
            {
                for (int i = 0; i < intNoOfFilters; i++)
                {
                    // Only enabled boxes count, so a field the filter type does not use may be
                    // empty. A box holding only spaces is not "" and passes this test.
                    if ((arrFcText[i].Enabled && arrFcText[i].Text == "") ||
                        (arrGainText[i].Enabled && arrGainText[i].Text == "") ||
                        (arrBWText[i].Enabled && arrBWText[i].Text == "") ||
                        (arrQText[i].Enabled && arrQText[i].Text == "") ||
                        (arrPbrText[i].Enabled && arrPbrText[i].Text == ""))
                    {
                        System.Windows.Forms.MessageBox.Show("All parameters must be entered for the filter :" + (i + 1).ToString(), "Filter Parameter Error");
                        return;
                    }
                }
                
                for (int i = 0; i < intNoOfFilters; i++)
                {
                    // These flags are set only by the Validating handlers. A box that has never
                    // been validated keeps the value its array slot already held.
                    if ((bool)arrFrequencyValidity.GetValue(i) == false ||
                        (bool)arrGainValidity.GetValue(i) == false ||
                        (bool)arrBandwidthValidity.GetValue(i) == false ||
                        (bool)arrQValidity.GetValue(i) == false ||
                        (bool)arrPBRValidity.GetValue(i) == false)
                    {
                        
                        System.Windows.Forms.MessageBox.Show("Invalid Parameters in the filter :" + (i + 1).ToString(), "Filter Parameter Error");
                        return;
                    }
                }
                DisplayWaitDialog();
                // The bool that WriteToGDE returns is not checked here. The list, tab, custom
                // points and graph are refreshed after it in every case, unless it throws.
                WriteToGDE();
                SetFiltersToCheckListBox();
                // Calls the tab's SelectedIndexChanged handler directly, so the current tab
                // rebuilds its contents as if it had just been selected.
                this.tabControl1_SelectedIndexChanged(this, new System.EventArgs());
                SetCustomPoints();
                DrawFilterGraph();
                waitDialog.Close();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and shown, and a wait dialog left open is closed.
                SCSGUIConstants.writeToLogFile("BiquadSCSMainForm_1 OnFilterDataApply" + ex.Message);
                // The null test avoids a NullReferenceException when the exception comes before
                // any wait dialog was ever created.
                if (waitDialog != null)
                    waitDialog.Close();
                MessageBox.Show(ex.Message, "BiQuad Message");
            }

        }

        /// <summary>
        /// The form closes only when validation and the write both succeed. The recalculation flags
        /// are cleared either way, before closing, so the close does not ask to save what was just
        /// written.
        /// </summary>
        private void OnFilterDataOk(object sender, System.EventArgs e)
        {
            // FilterDataProcessing returns false when a parameter check fails or the write reports
            // failure.
            bool blnWritten = FilterDataProcessing();
            for (int i = 0; i < intNoOfFilters; i++)
            {
                arrRecalculateFilter[i] = false;
            }
            if (blnWritten)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Repeats Apply's two checks, for enabled but empty boxes and then for false validity
        /// flags, and stops at the first failing filter. It returns the result of WriteToGDE. The
        /// wait dialog is closed on both the success and failure branches. There is no try/catch
        /// here, so an exception from WriteToGDE reaches OnFilterDataOk with the wait dialog still
        /// open.
        /// </summary>
        private bool FilterDataProcessing()
        {
            bool blnStatus = true;
            for (int i = 0; i < intNoOfFilters; i++)
            {
                if ((arrFcText[i].Enabled && arrFcText[i].Text == "") ||
                    (arrGainText[i].Enabled && arrGainText[i].Text == "") ||
                    (arrBWText[i].Enabled && arrBWText[i].Text == "") ||
                    (arrQText[i].Enabled && arrQText[i].Text == "") ||
                    (arrPbrText[i].Enabled && arrPbrText[i].Text == ""))
                {
                    // The filter number in the dialog is counted from 1, so index 0 is reported as
                    // filter 1.
                    System.Windows.Forms.MessageBox.Show("All parameters must be entered for the filter :" + (i + 1).ToString(), "Filter Parameter Error");
                    blnStatus = false;
                    return blnStatus;
                }

            }
            for (int i = 0; i < intNoOfFilters; i++)
            {
                if ((bool)arrFrequencyValidity.GetValue(i) == false ||
                    (bool)arrGainValidity.GetValue(i) == false ||
                    (bool)arrBandwidthValidity.GetValue(i) == false ||
                    (bool)arrQValidity.GetValue(i) == false ||
                    (bool)arrPBRValidity.GetValue(i) == false)
                {
                    System.Windows.Forms.MessageBox.Show("Invalid Parameters in the filter :" + (i + 1).ToString(), "Filter Parameter Error");
                    blnStatus = false;
                    return blnStatus;
                }
            }
            DisplayWaitDialog();
            // The write's bool result becomes this method's result, and OnFilterDataOk uses it to
            // decide whether to close the form.
            if (WriteToGDE())
            {
                waitDialog.Close();
            }
            else
            {

                waitDialog.Close();
                blnStatus = false;
            }
            return blnStatus;

        }
       
    }
}
