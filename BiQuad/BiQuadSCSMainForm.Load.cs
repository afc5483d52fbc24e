/*
 * Fills the BiQuad form when it loads. The current sample rate name from SCSGUIConstants picks a
 * slot in arrSamplingFrequency, then the chart and the per-filter controls are filled, and the
 * supported rates are recorded. BiQuadSCSMainForm_Load drives everything. InitializePopUpData
 * reads one BiquadDataModel per filter instance, keyed by component name, current rate and a
 * 1-based instance number, and copies its properties into parallel control arrays indexed by
 * filter number. The rate index, the filter check states and the minimum supported rate index are
 * kept in form fields shared with the rest of the class. A failure to read data shows a message
 * box and asks the form to close.
 */
using System;
using System.Windows.Forms;
using CalteZa.Gde;


namespace BiQuad
{
    public partial class BiQuadSCSMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Form Load ///
        /// </summary>
        private void BiQuadSCSMainForm_Load(object sender, System.EventArgs e)
        {

        bool blnMinRateFound=false;
        string strCurrentRate;
        
            // Everything except the two field resets at the end is skipped when no current rate is
            // set. The rate index, sample frequency, chart and filter controls then keep whatever
            // values they already had.
            if(SCSGUIConstants.CurrentRate != null)
            {
                strCurrentRate = SCSGUIConstants.CurrentRate;
                // Maps the rate name to its position in arrSamplingFrequency, from Rate8 at 0 to
                // Rate192 at 10. For example, "Rate44" selects arrSamplingFrequency[5] and sets
                // intCurrentRateIndex to 5. There is no default branch, so a name that matches no
                // case leaves both fields unchanged.
                switch(strCurrentRate)
                {
                    case "Rate8":
                    {
                        dblCurrentSampleFrequency = arrSamplingFrequency[0];
                        intCurrentRateIndex = 0;
                    }
                    break;

                    case "Rate12":
                    {
                        dblCurrentSampleFrequency = arrSamplingFrequency[1];
                        intCurrentRateIndex = 1;
                    }
                    break;

                    case "Rate16":
                    {
                        dblCurrentSampleFrequency = arrSamplingFrequency[2];
                        intCurrentRateIndex = 2;
                    }
                    break;
                    case "Rate24":
                    {
                        dblCurrentSampleFrequency = arrSamplingFrequency[3];
                        intCurrentRateIndex = 3;
                    }
                    break;

                    case "Rate32":
                    {
                        dblCurrentSampleFrequency = arrSamplingFrequency[4];
                        intCurrentRateIndex = 4;
                    }
                    break;
                    case "Rate44":
                    {
                        dblCurrentSampleFrequency = arrSamplingFrequency[5];
                        intCurrentRateIndex = 5;
                    }
                    break;

                    case "Rate48":
                    {
                        dblCurrentSampleFrequency = arrSamplingFrequency[6];
                        intCurrentRateIndex = 6;
                    }
                    break;

                    case "Rate88":
                    {
                        dblCurrentSampleFrequency = arrSamplingFrequency[7];
                        intCurrentRateIndex = 7;
                    }
                    break;

                    case "Rate96":
                    {
                        dblCurrentSampleFrequency = arrSamplingFrequency[8];
                        intCurrentRateIndex = 8;
                    }
                    break;

                    case "Rate176":
                    {
                        dblCurrentSampleFrequency = arrSamplingFrequency[9];
                        intCurrentRateIndex = 9;
                    }
                    break;

                    case "Rate192":
                    {
                        dblCurrentSampleFrequency = arrSamplingFrequency[10];
                        intCurrentRateIndex = 10;
                    }
                    break;
                    
                }
                // These run after the rate has been chosen. InitializePopUpData builds its lookup
                // keys from the same CurrentRate string.
                InitializeChartData();
                InitializePopUpData(); 
                disableDrawGraphButton();

                 //Minimum sample rate setting.
            try
            {

                // Each of the eleven blocks copies one rate's support flag into
                // arrSamplingFrequencyStatus and stores that rate's name at the same index in
                // arrRateComponents. This keeps both arrays aligned with arrSamplingFrequency. If
                // no rate is supported, intMinSampleFrequencyIndex keeps its previous value.
                arrSamplingFrequencyStatus[0] = SCSGUIConstants.Rate8;
                // blnMinRateFound stays false until the first supported rate is found, so
                // intMinSampleFrequencyIndex ends up holding the lowest supported index, because
                // the checks run in ascending rate order.
                if((arrSamplingFrequencyStatus[0]) && (blnMinRateFound == false ))
                {
                    intMinSampleFrequencyIndex = 0;
                    blnMinRateFound = true;
                }
                arrRateComponents[0] = "Rate8";

                arrSamplingFrequencyStatus[1] = SCSGUIConstants.Rate12;
                if((arrSamplingFrequencyStatus[1]) && (blnMinRateFound == false ))
                {
                    intMinSampleFrequencyIndex = 1;
                    blnMinRateFound = true;
                }
                arrRateComponents[1] = "Rate12";

                arrSamplingFrequencyStatus[2] = SCSGUIConstants.Rate16;
                if((arrSamplingFrequencyStatus[2]) && (blnMinRateFound == false ))
                {
                    intMinSampleFrequencyIndex = 2;
                    blnMinRateFound = true;
                }
                arrRateComponents[2] = "Rate16";

                arrSamplingFrequencyStatus[3] = SCSGUIConstants.Rate24;
                if((arrSamplingFrequencyStatus[3]) && (blnMinRateFound == false ))
                {
                    intMinSampleFrequencyIndex = 3;
                    blnMinRateFound = true;
                }
                arrRateComponents[3] = "Rate24";


                arrSamplingFrequencyStatus[4] = SCSGUIConstants.Rate32;
                if((arrSamplingFrequencyStatus[4]) && (blnMinRateFound == false ))
                {
                    intMinSampleFrequencyIndex = 4;
                    blnMinRateFound = true;
                }
                arrRateComponents[4] = "Rate32";

                arrSamplingFrequencyStatus[5] = SCSGUIConstants.Rate44;
                if((arrSamplingFrequencyStatus[5]) && (blnMinRateFound == false ))
                {
                    intMinSampleFrequencyIndex = 5;
                    blnMinRateFound = true;
                }
                arrRateComponents[5] = "Rate44";

                arrSamplingFrequencyStatus[6] = SCSGUIConstants.Rate48;
                if((arrSamplingFrequencyStatus[6]) && (blnMinRateFound == false ))
                {
                    intMinSampleFrequencyIndex = 6;
                    blnMinRateFound = true;
                }
                arrRateComponents[6] = "Rate48";

                arrSamplingFrequencyStatus[7] = SCSGUIConstants.Rate88;
                if((arrSamplingFrequencyStatus[7]) && (blnMinRateFound == false ))
                {
                    intMinSampleFrequencyIndex = 7;
                    blnMinRateFound = true;
                }
                arrRateComponents[7] = "Rate88";

                arrSamplingFrequencyStatus[8] = SCSGUIConstants.Rate96;
                if((arrSamplingFrequencyStatus[8]) && (blnMinRateFound == false ))
                {
                    intMinSampleFrequencyIndex = 8;
                    blnMinRateFound = true;
                }
                arrRateComponents[8] = "Rate96";

                arrSamplingFrequencyStatus[9] = SCSGUIConstants.Rate176;
                if((arrSamplingFrequencyStatus[9]) && (blnMinRateFound == false ))
                {
                    intMinSampleFrequencyIndex = 9;
                    blnMinRateFound = true;
                }
                arrRateComponents[9] = "Rate176";

                arrSamplingFrequencyStatus[10] = SCSGUIConstants.Rate192;
                if((arrSamplingFrequencyStatus[10]) && (blnMinRateFound == false ))
                {
                    intMinSampleFrequencyIndex = 10;
                    blnMinRateFound = true;
                }
                arrRateComponents[10] = "Rate192";

            }
            catch(System.SystemException se)
            {
    
                // Any SystemException while reading the flags lands here, including an index
                // beyond an array's length. The form is asked to close, but the field resets below
                // still run.
                System.Windows.Forms.MessageBox.Show("Problem in accessing sample rates :"+se.Message);
                this.Close();
            }

        
        }
          // This sits outside the rate check, so these two fields are reset on every load, even
          // when CurrentRate is null or the sample-rate block failed.
          intcpSelectedIndex = -1;
          blnFilterDataEdit = false; 
 
        }
        /// <summary>
        /// Fills each filter's row of controls from its data model, then sets the check-all box and
        /// each filter check box from the "On" values it read.
        /// </summary>
        private void InitializePopUpData()
        {
            string strDataModelKey; 
            string strPropertyValue,pbr;
            string fc,bw,q,gain;
            
            // Starts true and is cleared only when a filter's "On" value is not "1". It therefore
            // stays true only if every filter reports "1", or if there are no filters.
            bool allFiltersDisabled=true; 
               for(int intIndex=0;intIndex < intNoOfFilters;intIndex++)
               {
                    strPropertyValue = "";
                    pbr = "";
                    fc = "";
                    bw = "";
                    q = "";
                    gain = "";

                    // Instances are numbered from 1, so intIndex 0 reads the key ending in
                    // "|Inst1".
                    strDataModelKey= strBiQuadComponentName +"|"+SCSGUIConstants.CurrentRate+"|Inst"+(intIndex+1).ToString();
                    
                    try
                    {
                        BiquadDataModel dataModel = SCSGUIConstants.getBiquadDataModel(strDataModelKey);

                        // A missing model ends the whole method through return. The check-all box
                        // and the check-box loop below are then skipped for every filter.
                        if(dataModel == null)
                        {
                            System.Windows.Forms.MessageBox.Show("Unable to get dataModel for "+strDataModelKey);
                            Close();
                            return;
                        }

                        strPropertyValue = dataModel.dModel.propNameValuePair["On"]; 
                        // A filter whose value is "1" is remembered as checked and clears the
                        // allFilterDisableFlag field, which is a different flag from the local
                        // allFiltersDisabled. Any other value leaves the filter unchecked and
                        // disables its type combo and its check box.
                        if (strPropertyValue =="1")
                        {
                            arrFilterPrevCheckedStatus[intIndex]=true;
                            allFilterDisableFlag= false;
                        }
                        else
                        {
                            allFiltersDisabled=false;
                            arrFilterPrevCheckedStatus[intIndex]=false;
                            cboFilterType[intIndex].Enabled=false;
                            chkFilterStatus[intIndex].Enabled=false;
                        }
                        strPropertyValue = dataModel.dModel.propNameValuePair["FilterType"]; 
                        // For "InitialValue" only the type combo is set, to "AllPass". The
                        // sub-type and the five text boxes keep their current contents.
                        if (strPropertyValue == "InitialValue")
                        {
                            cboFilterType[intIndex].SelectedItem = "AllPass";
                        }
                        else 
                        {
                            cboFilterType[intIndex].SelectedItem = strPropertyValue;
                            strPropertyValue =   dataModel.dModel.propNameValuePair["FilterSubType"]; 
                            cboFilterSubType[intIndex].SelectedItem = strPropertyValue;
                            // Each of the five values goes into its text box only when that box is
                            // enabled, checked after the type and sub-type were just selected.
                            // Disabled boxes are cleared instead. Each enabled box also takes
                            // focus, so the last enabled box set in the loop keeps it. The order
                            // is corner frequency, gain, bandwidth, Q, then pass band, over the
                            // filters in turn.
                            fc = dataModel.dModel.propNameValuePair["CornerFrequency"];
                            if (arrFcText[intIndex].Enabled)
                            {
                                arrFcText[intIndex].Text = fc;
                                arrFcText[intIndex].Focus();
                            }
                            else
                            {
                                  arrFcText[intIndex].Text  ="";
                            }
                            gain = dataModel.dModel.propNameValuePair["Gain"];
                            if (arrGainText[intIndex].Enabled)
                            {
                                  arrGainText[intIndex].Text  = gain ;
                                  arrGainText[intIndex].Focus();
                            }
                            else
                            {
                                arrGainText[intIndex].Text  ="";
                            }
                            bw = dataModel.dModel.propNameValuePair["Bandwidth"];
                            if (arrBWText[intIndex].Enabled)
                            {
                                  arrBWText[intIndex].Text = bw;
                                  arrBWText[intIndex].Focus();
                            }
                            else 
                            {
                                arrBWText[intIndex].Text = "";
                            }
                            q  =   dataModel.dModel.propNameValuePair["Q"]; 
                            if (arrQText[intIndex].Enabled)
                            {
                                  arrQText[intIndex].Text = q;
                                  arrQText[intIndex].Focus();
                            }
                            else 
                            {
                                arrQText[intIndex].Text = "";
                            }
                            pbr  =   dataModel.dModel.propNameValuePair["PB"];
                            if (arrPbrText[intIndex].Enabled)
                            {
                                  arrPbrText[intIndex].Text = pbr;
                                  arrPbrText[intIndex].Focus();
                            }
                            else
                            {
                                 arrPbrText[intIndex].Text = "";
                            }
                        }
                    }
                    catch(System.SystemException cse)
                    {
                        // The catch does not return. After the message and the close request, the
                        // loop goes on to the next filter, which can show further messages.
                        System.Windows.Forms.MessageBox.Show("Unable to get the properties from GDE :"+cse.Message,"BiQuad Message");
                        Close();
                    }
                }

        // The check-all box is changed only while it is enabled.
        if (chkCheckAllStatus.Enabled)
        {
        if (allFiltersDisabled)

            chkCheckAllStatus.Checked = true;

            else

                chkCheckAllStatus.Checked = false;
        }

            // Each enabled check box is set from the stored status. Disabled boxes keep their
            // current Checked value, including those disabled above for filters whose value was
            // not "1".
            for (int intIndex = 0; intIndex < intNoOfFilters; intIndex++)
               {
                if(arrFilterPrevCheckedStatus[intIndex])
                {
                        if (chkFilterStatus[intIndex].Enabled)
                            chkFilterStatus[intIndex].Checked = true;
                }
                else if( chkFilterStatus[intIndex].Enabled)
                {
                    chkFilterStatus[intIndex].Checked = false;
                }

            }


 
        }
    }
}
