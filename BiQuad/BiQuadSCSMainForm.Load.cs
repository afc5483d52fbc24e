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
        private void Form1_Load(object sender, System.EventArgs e)
        {

        bool flag=false;
        string strHyphenIndices;
        
            // When no current rate is set, none of the chart, filter or rate setup below runs;
            // only the selection index and the edit flag are reset.
            if(SCSGUIConstants.CurrentRate != null)
            {
                strHyphenIndices = SCSGUIConstants.CurrentRate;
                // Each rate name maps to one fixed position in arrSamplingFrequency, from "Rate8"
                // at 0 to "Rate192" at 10. A name not listed here leaves dblCurrentSampleFrequency
                // and intCurrentRateIndex as they were.
                switch(strHyphenIndices)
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
                // The chart is set up before the filters, then the filter settings are loaded into
                // the controls, and the draw button is disabled only after that.
                InitializeChartData();
                InitializePopUpData(); 
                disableDrawGraphButton();

                 //Minimum sample rate setting.
            try
            {

                // Each slot stores whether that rate is supported and its rate name, using the
                // same 0 to 10 order as the switch above. arrRateComponents is therefore filled in
                // the same order as arrSamplingFrequency.
                arrSamplingFrequencyStatus[0] = SCSGUIConstants.Rate8;
                // flag stays false until the first supported rate is found, so
                // intMinSampleFrequencyIndex ends up holding the lowest supported index, because
                // the checks run in ascending rate order.
                if((arrSamplingFrequencyStatus[0]) && (flag == false ))
                {
                    intMinSampleFrequencyIndex = 0;
                    flag = true;
                }
                arrRateComponents[0] = "Rate8";

                arrSamplingFrequencyStatus[1] = SCSGUIConstants.Rate12;
                if((arrSamplingFrequencyStatus[1]) && (flag == false ))
                {
                    intMinSampleFrequencyIndex = 1;
                    flag = true;
                }
                arrRateComponents[1] = "Rate12";

                arrSamplingFrequencyStatus[2] = SCSGUIConstants.Rate16;
                if((arrSamplingFrequencyStatus[2]) && (flag == false ))
                {
                    intMinSampleFrequencyIndex = 2;
                    flag = true;
                }
                arrRateComponents[2] = "Rate16";

                arrSamplingFrequencyStatus[3] = SCSGUIConstants.Rate24;
                if((arrSamplingFrequencyStatus[3]) && (flag == false ))
                {
                    intMinSampleFrequencyIndex = 3;
                    flag = true;
                }
                arrRateComponents[3] = "Rate24";


                arrSamplingFrequencyStatus[4] = SCSGUIConstants.Rate32;
                if((arrSamplingFrequencyStatus[4]) && (flag == false ))
                {
                    intMinSampleFrequencyIndex = 4;
                    flag = true;
                }
                arrRateComponents[4] = "Rate32";

                arrSamplingFrequencyStatus[5] = SCSGUIConstants.Rate44;
                if((arrSamplingFrequencyStatus[5]) && (flag == false ))
                {
                    intMinSampleFrequencyIndex = 5;
                    flag = true;
                }
                arrRateComponents[5] = "Rate44";

                arrSamplingFrequencyStatus[6] = SCSGUIConstants.Rate48;
                if((arrSamplingFrequencyStatus[6]) && (flag == false ))
                {
                    intMinSampleFrequencyIndex = 6;
                    flag = true;
                }
                arrRateComponents[6] = "Rate48";

                arrSamplingFrequencyStatus[7] = SCSGUIConstants.Rate88;
                if((arrSamplingFrequencyStatus[7]) && (flag == false ))
                {
                    intMinSampleFrequencyIndex = 7;
                    flag = true;
                }
                arrRateComponents[7] = "Rate88";

                arrSamplingFrequencyStatus[8] = SCSGUIConstants.Rate96;
                if((arrSamplingFrequencyStatus[8]) && (flag == false ))
                {
                    intMinSampleFrequencyIndex = 8;
                    flag = true;
                }
                arrRateComponents[8] = "Rate96";

                arrSamplingFrequencyStatus[9] = SCSGUIConstants.Rate176;
                if((arrSamplingFrequencyStatus[9]) && (flag == false ))
                {
                    intMinSampleFrequencyIndex = 9;
                    flag = true;
                }
                arrRateComponents[9] = "Rate176";

                arrSamplingFrequencyStatus[10] = SCSGUIConstants.Rate192;
                if((arrSamplingFrequencyStatus[10]) && (flag == false ))
                {
                    intMinSampleFrequencyIndex = 10;
                    flag = true;
                }
                arrRateComponents[10] = "Rate192";

            }
            catch(System.SystemException se)
            {
    
                // A failure while reading rate support closes the dialog. Slots already filled
                // before the failure keep their values.
                System.Windows.Forms.MessageBox.Show("Problem in accessing sample rates :"+se.Message);
                this.Close();
            }

        
        }
          // -1 means no filter row is selected. blnFilterDataEdit starts false so that the values
          // loaded on opening do not count as user edits.
          intcpSelectedIndex = -1;
          blnFilterDataEdit = false; 
 
        }
        /// <summary>
        /// Loads the stored settings for every filter instance into the per-row controls, then sets
        /// the check boxes from the stored on/off states.
        /// </summary>
        private void InitializePopUpData()
        {
            string strstrFilterType; 
            string i2c,pbr;
            string fc,bw,q,gain;
            
            bool allFiltersDisabled=true; 
               for(int intIndex=0;intIndex < intNoOfFilters;intIndex++)
               {
                    i2c = "";
                    pbr = "";
                    fc = "";
                    bw = "";
                    q = "";
                    gain = "";

                    // The data model key is the component name, the current rate and a 1-based
                    // instance number. For example, index 0 at "Rate48" gives
                    // "<component>|Rate48|Inst1".
                    strstrFilterType= strBiQuadComponentName +"|"+SCSGUIConstants.CurrentRate+"|Inst"+(intIndex+1).ToString();
                    
                    try
                    {
                        BiquadDataModel dataModel = null;

                        // Settings are stored per rate, so each sample rate has its own set of
                        // filter values.
                        dataModel = SCSGUIConstants.getBiquadDataModel(strstrFilterType);

                        if(dataModel == null)
                        {
                            System.Windows.Forms.MessageBox.Show("Unable to get dataModel for "+strstrFilterType);
                            Close();
                            return;
                        }

                        // An "On" value of "1" means the filter is enabled. Any other value is
                        // treated as off, and that row's type box and check box are disabled.
                        i2c = dataModel.dModel.propNameValuePair["On"]; 
                        if (i2c =="1")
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
                        i2c = dataModel.dModel.propNameValuePair["FilterType"]; 
                        // "InitialValue" means the filter type was never set. The row then shows
                        // "AllPass", and its subtype and numeric fields are not loaded.
                        if (i2c == "InitialValue")
                        {
                            cboFilterType[intIndex].SelectedItem = (object)"AllPass";
                        }
                        else 
                        {
                            cboFilterType[intIndex].SelectedItem = (object)i2c;
                            i2c =   dataModel.dModel.propNameValuePair["FilterSubType"]; 
                            // The type is selected before the numeric fields are filled, because
                            // each field below is written only if it is enabled. A disabled field
                            // is cleared to an empty string instead.
                            cboFilterSubType[intIndex].SelectedItem = (object)i2c;
                            fc = dataModel.dModel.propNameValuePair["CornerFrequency"];
                            if (arrFcText[intIndex].Enabled)
                            {
                                arrFcText[intIndex].Text = fc;
                                // The focus moves to each filled field in turn, so the last
                                // enabled field of the last row ends up with focus.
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
                        System.Windows.Forms.MessageBox.Show("Unable to get the properties from GDE :"+cse.Message,"BiQuad Message");
                        Close();
                    }
                }

        // The check-all box is only changed while it is enabled.
        if (chkCheckAllStatus.Enabled)
        {
        if (allFiltersDisabled)

            chkCheckAllStatus.Checked = true;

            else

                chkCheckAllStatus.Checked = false;
        }

            // Check boxes are set after all rows are loaded, and only on enabled boxes. A disabled
            // box keeps whatever state it already had.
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
