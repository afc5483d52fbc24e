/*
 * Manages the filter rows of the BiQuad form and the matching inputs in the graph view. As the
 * user picks a filter type and sub type, it enables, disables and clears each filter's input
 * boxes, keeps bandwidth and Q tied through Fc, and marks rows for recalculation. It also saves
 * and loads the filter set. Each row i is a set of parallel arrays (type and sub type boxes; Fc,
 * gain, bandwidth, Q and ripple boxes; validity and recalculate flags) indexed 0 to intNoOfFilters
 * - 1, and handlers recover i from the sender's name or from a label. An enabled box must hold a
 * value, while disabled boxes are ignored by the save check and the tab check. Saving writes
 * either an XML file, which the loader reads back element by element in the same order, or a text
 * file of coefficient bytes looked up per filter instance.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Design;

using System.Xml;

using CalteZa.Common;
using CalteZa.Gde;

namespace BiQuad
{
    public partial class BiQuadSCSMainForm : Form
    {
        /// <summary>
        /// Invoked on checked status change in all the filter's status check box
        /// At any point in time, if all the filters are not checked, "CheckAll" check box would not be checked and vice versa
        /// The counter increments for every check status change while checking and decremented if unchecked to keep count of checked status
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnFilterCheckedStatusChanged(object sender, EventArgs e)
        {
            // Finds the row whose check box raised the event by comparing control names; i holds
            // the matched index when the loop breaks.
            int i = 0;
            CheckBox ctrl = (CheckBox)sender;
            for (int j = 0; j < intNoOfFilters; j++)
            {
                i = j;
                if (ctrl.Name == chkFilterStatus[j].Name)
                    break;
            }
            // Each event moves the count by one, so intFilterCheckCount matches the number of
            // checked rows only if it started equal to it. Example: with 4 rows and 3 checked,
            // checking the fourth makes the count 4 and Check All is checked; unchecking any row
            // drops it to 3 and clears Check All.
            if (chkFilterStatus[i].Checked)
            {
                intFilterCheckCount++;
            }
            else
            {
                intFilterCheckCount--;
            }
            if (intFilterCheckCount == intNoOfFilters)
            {
                chkCheckAllStatus.Checked = true;
            }
            else
            {
                chkCheckAllStatus.Checked = false;
            }

        }

        /// <summary>
        /// Invoked whenever the filter type is changed
        /// Enables and disables the user modifiable options based and sets their default values based on Selected Filter Type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnFilterTypeChanged(object sender, EventArgs e)
        {
            ComboBox ctrl = (ComboBox)sender;
            int i = 0;
            // Steps i until "filterType" + i equals the sender's name, so a box named
            // "filterType3" gives i = 3; the loop header does all the work and the body is empty.
            for (string n = "filterType" + i; !n.Equals(ctrl.Name) && i < intNoOfFilters; i++, n = "filterType" + i)
            { }

            // A type change on the row held in intPrevPtSelIndex drops that remembered index by
            // setting it to -1.
            if (i == intPrevPtSelIndex)
            {
                //Invalidate previous selection                
                intPrevPtSelIndex = -1;
            }
            //Setting the filter type no to be changed.
            blnInitializedListCheckBoxes = false;
            // The sub type box is left editable (DropDown) while its text is cleared below;
            // OnFilterSubTypeChanged sets it back to DropDownList once an item is chosen.
            cboFilterSubType[i].DropDownStyle = ComboBoxStyle.DropDown;
            try
            {
                // All five validity flags for the row go back to true and the boxes to black text,
                // because the cases below clear or disable the values that an earlier invalid mark
                // referred to.
                arrFrequencyValidity.SetValue(true, i);
                arrGainValidity.SetValue(true, i);
                arrBandwidthValidity.SetValue(true, i);
                arrQValidity.SetValue(true, i);
                arrPBRValidity.SetValue(true, i);
                arrFcText[i].ForeColor = Color.Black;
                arrGainText[i].ForeColor = Color.Black;
                arrBWText[i].ForeColor = Color.Black;
                arrQText[i].ForeColor = Color.Black;
                arrPbrText[i].ForeColor = Color.Black;
            }
            catch (Exception excep)
            {
                // A failure while resetting only shows the stack trace; the switch below still
                // runs.
                MessageBox.Show(excep.StackTrace);
            }
         
            // Each case sets which inputs the new type needs: AllPass needs none, High and Low
            // Pass need Fc plus a sub type, EQ needs Fc, gain, bandwidth and Q, Phase Shift and
            // Notch need Fc, bandwidth and Q, and the shelves need Fc and gain. Any other item
            // disables every input.
            switch (ctrl.SelectedItem.ToString())
            {                               
                case ("AllPass"):
                    {
                        arrFcText[i].Text = "";
                        arrGainText[i].Text = "";
                        arrBWText[i].Text = "";
                        arrPbrText[i].Text = "";
                        arrQText[i].Text = "";
                        cboFilterSubType[i].Text = "";
                        cboFilterSubType[i].Enabled = false;
                        arrFcText[i].BackColor = disableBackColor;
                        arrFcText[i].Enabled = false;
                        arrGainText[i].Enabled = false;
                        arrGainText[i].BackColor = disableBackColor;
                        arrBWText[i].Enabled = false;
                        arrBWText[i].BackColor = disableBackColor;
                        arrQText[i].Enabled = false;
                        arrPbrText[i].Enabled = false;
                        break;
                    }
                case ("High Pass"):
                case ("Low Pass"):
                    {
                        arrFcText[i].Text = "";
                        arrGainText[i].Text = "";
                        arrBWText[i].Text = "";
                        arrPbrText[i].Text = "";
                        arrQText[i].Text = "";
                        arrFcText[i].Enabled = true;
                        arrFcText[i].BackColor = Color.White;
                        arrGainText[i].Enabled = false;
                        arrGainText[i].BackColor = disableBackColor;
                        arrBWText[i].Enabled = false;
                        arrBWText[i].BackColor = disableBackColor;
                        cboFilterSubType[i].Enabled = true;
                        // Index 0 selects the first sub type in the list, so a High or Low Pass
                        // row starts with a sub type rather than a blank.
                        cboFilterSubType[i].SelectedIndex = 0;
                        cboFilterSubType[i].Text = (string)cboFilterSubType[i].Items[cboFilterSubType[i].SelectedIndex];
                        // These checks only disable: Q stays as it was only if the first sub type
                        // is "Variable Q 2", and ripple only if it is "Chebychev 2"; nothing here
                        // enables them.
                        if (cboFilterSubType[i].SelectedIndex != -1)
                        {
                            if (cboFilterSubType[i].SelectedItem.ToString() != "Variable Q 2")
                                arrQText[i].Enabled = false;
                            if (cboFilterSubType[i].SelectedItem.ToString() != "Chebychev 2")
                                arrPbrText[i].Enabled = false;
                        }
                        break;
                    }
                case ("EQ"):
                    {
                        cboFilterSubType[i].Text = "";
                        arrFcText[i].Text = "";
                        arrGainText[i].Text = "";
                        arrBWText[i].Text = "";
                        arrPbrText[i].Text = "";
                        arrQText[i].Text = "";
                        cboFilterSubType[i].Enabled = false;
                        arrFcText[i].Enabled = true;
                        arrFcText[i].BackColor = Color.White;
                        arrGainText[i].Enabled = true;
                        arrGainText[i].BackColor = Color.White;
                        arrBWText[i].Enabled = true;
                        arrBWText[i].BackColor = Color.White;
                        // Bandwidth and Q are both enabled, so Bandwidth_TextChanged and
                        // Q_TextChanged keep them in step through Fc for this type.
                        arrQText[i].Enabled = true;
                        arrPbrText[i].Enabled = false;
                        break;
                    }
                case ("Phase Shift"):
                case ("Notch"):
                    {
                        arrFcText[i].Text = "";
                        arrGainText[i].Text = "";
                        arrBWText[i].Text = "";
                        arrQText[i].Text = "";
                        arrPbrText[i].Text = "";
                        cboFilterSubType[i].Text = "";
                        cboFilterSubType[i].Enabled = false;
                        arrFcText[i].Enabled = true;
                        arrFcText[i].BackColor = Color.White;
                        arrGainText[i].Enabled = false;
                        arrGainText[i].BackColor = disableBackColor; ;
                        arrBWText[i].Enabled = true;
                        arrBWText[i].BackColor = Color.White;
                        // As for EQ, bandwidth and Q are both enabled and derived from each other
                        // through Fc, while gain is not used.
                        arrQText[i].Enabled = true;
                        arrPbrText[i].Enabled = false;                       
                        break;
                    }
                case ("Treble Shelf"):
                case ("Bass Shelf"):
                    {
                        // The shelf case clears Fc, bandwidth and gain text but only disables Q
                        // and ripple, leaving their text as it was.
                        arrFcText[i].Text = "";
                        arrBWText[i].Text = "";
                        arrGainText[i].Text = "";
                        cboFilterSubType[i].Text = "";
                        cboFilterSubType[i].Enabled = false;
                        arrFcText[i].Enabled = true;
                        arrFcText[i].BackColor = Color.White;
                        arrGainText[i].Enabled = true;
                        arrGainText[i].BackColor = Color.White;
                        arrBWText[i].Enabled = false;
                        arrBWText[i].BackColor = disableBackColor;
                        arrQText[i].Enabled = false;
                        arrPbrText[i].Enabled = false;
                        break;
                    }
                default:
                    {
                        // The fallback clears and disables every input and the sub type box.
                        cboFilterSubType[i].Text = "";
                        arrFcText[i].Text = "";
                        arrFcText[i].BackColor = disableBackColor; ;
                        arrFcText[i].Enabled = false;
                        arrGainText[i].BackColor = disableBackColor; ;
                        arrGainText[i].Enabled = false;
                        arrGainText[i].Text = "";
                        arrBWText[i].BackColor = disableBackColor; ;
                        arrBWText[i].Enabled = false;
                        arrBWText[i].Text = "";
                        arrQText[i].Enabled = false;
                        arrQText[i].Text = "";
                        arrPbrText[i].Enabled = false;
                        arrPbrText[i].Text = "";
                        cboFilterSubType[i].Enabled = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// Invoked when the filter type combo box in the graph view is changed
        /// Used to update the filter data based on the filter type selection
        /// Detects the filter as invalid if the user tries to set the Filter Type as "AllPass" from Graph View
        /// Updates the current for the selected filter if the user switches between the filters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnGraphFilterTypeChanged(object sender, EventArgs e)
        {
            // A type change on the graph discards earlier invalid marks on the four graph inputs,
            // and blnMadechangestoFilterDatainGraph records that graph data has been changed.
            blnGraphFrequencyValidity = true;
            blnGraphGainValidity = true;
            blnGraphBandwidthValidity = true;
            blnGraphQvalidity = true;
            //Function should be called only when corresponding user actions are made
            blnInitializedListCheckBoxes = false;
            blnMadechangestoFilterDatainGraph = true;
            // The type box is kept as a fixed list, so its text can only be one of its items.
            cboGraphFilterType.DropDownStyle = ComboBoxStyle.DropDownList;

                // AllPass cannot be chosen here. The handler puts the row's own values back into
                // the graph controls and returns before graphPanel is refreshed.
                if (cboGraphFilterType.SelectedItem.ToString() == "AllPass")
                {
                    // lblGraphFilterNo shows a 1-based filter number, so label "2" maps to row
                    // index 1.
                    int i = Convert.ToInt32(lblGraphFilterNo.Text) - 1;
                    chartControl1.Redraw(false);
                    chartControl2.Redraw(false);
                    chartControl3.Redraw(false);
                    MessageBox.Show("Filter can not be changed to AllPass in graph view.\nIf required, please change it from filter data tab",
                        "Filter Creation Tool Message");
                    // Setting this flag makes the next non-AllPass call skip its clearing switch
                    // once and reset the flag, so row values copied into the graph boxes are not
                    // blanked by that call.
                    blnGraphAllPassSelected = true;

                    // The graph type and sub type are set back to the row's selections; a disabled
                    // row sub type leaves the graph sub type blank and disabled.
                    cboGraphFilterType.SelectedIndex = cboFilterType[i].SelectedIndex;
                    if (cboFilterSubType[i].Enabled)
                    {
                        cboGraphFilterSubType.Enabled = true;
                        cboGraphFilterSubType.SelectedText = cboFilterSubType[i].SelectedText;
                        cboGraphFilterSubType.SelectedIndex = cboFilterSubType[i].SelectedIndex;
                    }
                    else
                    {
                        cboGraphFilterSubType.Enabled = false;
                        cboGraphFilterSubType.Text = "";
                    }
                    
                    // Fc is always copied. Gain, bandwidth and Q are copied only when the row's
                    // box is enabled; otherwise the graph box is just disabled and keeps its text.
                    txtGraphFrequency.Text = arrFcText[i].Text;
                    if (arrGainText[i].Enabled)
                    {
                        txtGraphGain.Enabled = true;
                        txtGraphGain.Text = arrGainText[i].Text;
                    }
                    else
                        txtGraphGain.Enabled = false;

                    if (arrBWText[i].Enabled)
                    {
                        txtGraphBW.Enabled = true;
                        txtGraphBW.Text = arrBWText[i].Text;
                    }
                    else
                        txtGraphBW.Enabled = false;

                    if (arrQText[i].Enabled)
                    {
                        txtGraphQ.Enabled = true;
                        txtGraphQ.Text = arrQText[i].Text;
                    }
                    else
                        txtGraphQ.Enabled = false;
                    return;
                }
                else
                {
                    // The clearing below is skipped once after an AllPass rejection; the flag is
                    // cleared after every non-AllPass call, so the skip applies at most once.
                    if (!blnGraphAllPassSelected)
                    {
                        cboGraphFilterSubType.DropDownStyle = ComboBoxStyle.DropDown;
                        try
                        {
                            
                            // The graph cases follow the row handler with two exceptions: there is
                            // no ripple box, and EQ leaves Q disabled here. A High or Low Pass
                            // type starts its sub type at index 0.
                            switch (cboGraphFilterType.SelectedItem.ToString())
                            {                                
                                case ("High Pass"):
                                case ("Low Pass"):
                                    {
                                        txtGraphBW.Text = "";
                                        txtGraphQ.Text = "";
                                        cboGraphFilterSubType.Text = "";
                                        txtGraphFrequency.Text = "";
                                        txtGraphGain.Text = "";
                                        txtGraphBW.Enabled = false;
                                        txtGraphGain.Enabled = false;
                                        txtGraphFrequency.Enabled = true;
                                        cboGraphFilterSubType.Enabled = true;
                                        cboGraphFilterSubType.SelectedText = "";
                                        cboGraphFilterSubType.SelectedIndex = 0;
                                        cboGraphFilterSubType.SelectedItem = cboGraphFilterSubType.Items[cboGraphFilterSubType.SelectedIndex];
                                        cboGraphFilterSubType.Refresh();
                                        break;
                                    }
                                case ("EQ"):
                                    {
                                        cboGraphFilterSubType.Enabled = false;
                                        cboGraphFilterSubType.Text = "";
                                        txtGraphFrequency.Enabled = true;
                                        txtGraphFrequency.Text = "";
                                        txtGraphGain.Enabled = true;
                                        txtGraphGain.Text = "";
                                        txtGraphBW.Enabled = true;
                                        txtGraphBW.Text = "";
                                        txtGraphQ.Enabled = false;
                                        txtGraphQ.Text = "";
                                        break;
                                    }
                                case ("Phase Shift"):
                                case ("Notch"):
                                    {
                                        txtGraphBW.Text = "";
                                        txtGraphQ.Text = "";
                                        cboGraphFilterSubType.Text = "";
                                        txtGraphFrequency.Text = "";
                                        txtGraphGain.Text = "";
                                        cboGraphFilterSubType.Enabled = false;
                                        txtGraphFrequency.Enabled = true;
                                        txtGraphGain.Enabled = false;
                                        txtGraphBW.Enabled = true;
                                        txtGraphQ.Enabled = false;
                                        break;
                                    }
                                case ("Treble Shelf"):
                                case ("Bass Shelf"):
                                    {
                                        txtGraphBW.Text = "";
                                        txtGraphQ.Text = "";
                                        cboGraphFilterSubType.Text = "";
                                        txtGraphFrequency.Text = "";
                                        txtGraphGain.Text = "";
                                        cboGraphFilterSubType.Enabled = false;
                                        txtGraphFrequency.Enabled = true;
                                        txtGraphGain.Enabled = true;
                                        txtGraphBW.Enabled = false;
                                        txtGraphQ.Enabled = false;
                                        break;
                                    }

                                default:
                                    {
                                        cboGraphFilterSubType.DropDownStyle = ComboBoxStyle.DropDown;
                                        cboGraphFilterSubType.Text = "";
                                        txtGraphGain.Enabled = false;
                                        txtGraphFrequency.Enabled = false;
                                        txtGraphBW.Enabled = false;
                                        txtGraphBW.Text = "";
                                        txtGraphQ.Enabled = false;
                                        txtGraphQ.Text = "";
                                        txtGraphQ.Enabled = false;
                                        cboGraphFilterSubType.Enabled = false;
                                        break;
                                    }
                            }
                            // Each input is repainted at once, so the enable and text changes show
                            // before graphPanel is redrawn.
                            cboGraphFilterType.Refresh();
                            cboGraphFilterSubType.Refresh();
                            txtGraphFrequency.Refresh();
                            txtGraphGain.Refresh();
                            txtGraphBW.Refresh();
                            txtGraphQ.Refresh();
                        }
                        catch (Exception excep)
                        {
                            MessageBox.Show(excep.Message + excep.StackTrace, "Filter Creation Tool Message");
                        }
                    }
                    blnGraphAllPassSelected = false;
                }
                    graphPanel.Refresh();
        }

        /// <summary>
        /// Invoked when Filter Subtype is changed
        /// Used to enable and disable textboxes based on the options selected
        /// 
        /// Keeps count of the textboxes required for the User ,to be modified
        /// based on the filter sub type selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnFilterSubTypeChanged(object sender, EventArgs e)
        {
            ComboBox ctrl = (ComboBox)sender;
            int i = 0;
            // The row index is found the same way as in OnFilterTypeChanged, from the
            // "filterSubType" + i name.
            for (string n = "filterSubType" + i; !n.Equals(ctrl.Name) && i < intNoOfFilters; i++, n = "filterSubType" + i)
            { }
            // Once a sub type is picked, the box goes back to a fixed list; OnFilterTypeChanged
            // makes it editable again.
            ctrl.DropDownStyle = ComboBoxStyle.DropDownList;            
            // Validity flags and colours are reset for the row because Fc, Q and ripple are
            // cleared below.
            arrFrequencyValidity.SetValue(true, i);
            arrGainValidity.SetValue(true, i);
            arrBandwidthValidity.SetValue(true, i);
            arrQValidity.SetValue(true, i);
            arrPBRValidity.SetValue(true, i);
            arrFcText[i].ForeColor = Color.Black;
            arrGainText[i].ForeColor = Color.Black;
            arrBWText[i].ForeColor = Color.Black;
            arrQText[i].ForeColor = Color.Black;
            arrPbrText[i].ForeColor = Color.Black;
            // Only Fc, Q and ripple are touched; gain and bandwidth keep the state the type
            // handler set. Chebychev 2 asks for ripple, Variable Q 2 for a typed Q, and
            // Butterworth 1 and unknown items for Fc only.
            switch (ctrl.SelectedItem.ToString())
            {               
                case ("Chebychev 2"):
                    {
                        arrQText[i].Text = "";
                        arrPbrText[i].Text = "";
                        arrFcText[i].Text = "";
                        arrFcText[i].Enabled = true;
                        arrPbrText[i].Enabled = true;
                        arrQText[i].Enabled = false;
                        break;
                    }
                case ("Variable Q 2"):
                    {
                        arrQText[i].Text = "";
                        arrPbrText[i].Text = "";
                        arrFcText[i].Text = "";
                        arrFcText[i].Enabled = true;
                        // ReadOnly is cleared because Butterworth 2 and Bessel 2 leave the Q box
                        // read-only.
                        arrQText[i].ReadOnly = false;
                        arrQText[i].Enabled = true;
                        arrPbrText[i].Enabled = false;
                        break;
                    }
                case ("Butterworth 1"):
                    {
                        arrPbrText[i].Text = "";
                        arrQText[i].Text = "";
                        arrFcText[i].Text = "";
                        arrFcText[i].Enabled = true;
                        arrQText[i].Enabled = false;
                        arrPbrText[i].Enabled = false;
                        break;
                    }
                case ("Butterworth 2"):
                    {
                        arrPbrText[i].Text = "";
                        // Butterworth 2 uses a fixed Q of 0.707. The box is enabled so the value
                        // is visible and saved, but it is read-only. The value is written in the
                        // current culture, in which the Q check parses it.
                        arrQText[i].Text = 0.707.ToString();
                        arrFcText[i].Enabled = true;
                        arrFcText[i].Text = "";
                        arrPbrText[i].Enabled = false;
                        arrQText[i].Enabled = true;
                        arrQText[i].ReadOnly = true;
                        break;
                    }
                case ("Bessel 2"):
                    {
                        arrPbrText[i].Text = "";
                        // Bessel 2 follows the same pattern with a fixed, read-only Q of 0.58.
                        arrQText[i].Text = 0.58.ToString();
                        arrFcText[i].Text = "";
                        arrFcText[i].Enabled = true;
                        arrPbrText[i].Enabled = false;
                        arrQText[i].Enabled = true;
                        arrQText[i].ReadOnly = true;
                        break;
                    }
                default:
                    {
                        arrPbrText[i].Text = "";
                        arrQText[i].Text = "";
                        arrFcText[i].Text = "";
                        arrFcText[i].Enabled = true;
                        arrPbrText[i].Enabled = false;
                        arrQText[i].Enabled = false;
                        break;
                    }
            }
            // graphPanel is redrawn after the row's inputs change.
            graphPanel.Refresh();
        }        

        /// <summary>
        /// Invoked when Filter Sub Type has changed in Graph view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnGraphFilterSubTypeChanged(object sender, EventArgs e)
        {
            // Mirrors OnFilterSubTypeChanged for the single set of graph inputs, which has no
            // ripple box, and marks the graph data as changed.
            blnMadechangestoFilterDatainGraph = true;
            cboGraphFilterSubType.DropDownStyle = ComboBoxStyle.DropDownList;          
                switch (cboGraphFilterSubType.SelectedItem.ToString())
                {
                    case ("Chebychev 2"):
                        {
                            txtGraphQ.Text = "";
                            txtGraphFrequency.Text = "";
                            txtGraphFrequency.Enabled = true;
                            txtGraphQ.Enabled = false;
                            break;
                        }
                    case ("Variable Q 2"):
                        {
                            txtGraphQ.Text = "";
                            txtGraphFrequency.Text = "";
                            txtGraphFrequency.Enabled = true;
                            // ReadOnly is cleared because a fixed-Q sub type may have left it set.
                            txtGraphQ.ReadOnly = false;
                            txtGraphQ.Enabled = true;
                            break;
                        }
                    case ("Butterworth 1"):
                        {
                            txtGraphQ.Text = "";
                            txtGraphFrequency.Text = "";
                            txtGraphFrequency.Enabled = true;
                            txtGraphQ.Enabled = false;
                            break;
                        }
                    case ("Butterworth 2"):
                        {
                            txtGraphFrequency.Text = "";
                            // The fixed Q values match the row handler: 0.707 for Butterworth 2
                            // and 0.58 for Bessel 2, both read-only.
                            txtGraphQ.Text = 0.707.ToString();
                            txtGraphFrequency.Enabled = true;
                            txtGraphQ.Enabled = true;
                            txtGraphQ.ReadOnly = true;
                            break;
                        }
                    case ("Bessel 2"):
                        {
                            txtGraphQ.Text = 0.58.ToString();
                            txtGraphFrequency.Text = "";
                            txtGraphFrequency.Enabled = true;
                            txtGraphQ.Enabled = true;
                            txtGraphQ.ReadOnly = true;
                            break;
                        }
                    default:
                        {
                            txtGraphQ.Text = "";
                            txtGraphFrequency.Text = "";
                            txtGraphFrequency.Enabled = true;
                            txtGraphQ.Enabled = false;
                            break;
                        }
                }
                cboGraphFilterSubType.Refresh();
                txtGraphFrequency.Refresh();
                txtGraphGain.Refresh();
                txtGraphBW.Refresh();
                txtGraphQ.Refresh();                
                    graphPanel.Refresh();
         }       

        #region Textbox Options Changed
        void Frequency_TextChanged(object sender, EventArgs e)
        {
            int i;
            TextBox ctrl = (TextBox)sender;
            // The part of the control name after its first six characters is parsed as the row
            // index.
            string n = ctrl.Name.Substring(6);
            i = Convert.ToInt32(n);
            // After OK or Apply has been pressed, an edit marks the row for recalculation; before
            // that the flag is kept false. blnFilterDataEdit records that some filter value was
            // edited.
            if (blnOkOrApplyClicked)
                arrRecalculateFilter[i] = true;
            else
                arrRecalculateFilter[i] = false;
            blnFilterDataEdit = true;
        }
        void Gain_TextChanged(object sender, EventArgs e)
        {
            int i;
            TextBox ctrl = (TextBox)sender;
            // Gain boxes have an eight-character prefix before the row index.
            string n = ctrl.Name.Substring(8);
            i = Convert.ToInt32(n);

            if (blnOkOrApplyClicked)
                arrRecalculateFilter[i] = true;
            else
                arrRecalculateFilter[i] = false;
            blnFilterDataEdit = true;
        }
        void Bandwidth_TextChanged(object sender, EventArgs e)
        {
            int i;
            TextBox ctrl = (TextBox)sender;
            // Bandwidth boxes have a six-character prefix before the row index.
            string n = ctrl.Name.Substring(6);
            i = Convert.ToInt32(n);
            Double lclBW, lclFC;
            // Q is derived as Fc / BW whenever the Q box is enabled and both inputs parse, unless
            // this change is Q_TextChanged's own write. Example: Fc 1000 and BW 200 give Q 5.
            if (!blnDerivingQOrBandwidth && arrQText[i].Enabled && (arrBWText[i].Text != string.Empty) && (arrFcText[i].Text != string.Empty))            {
                // Both strings must parse in the current culture, or Q is left as it is.
                if (Double.TryParse(arrBWText[i].Text, out lclBW) && (Double.TryParse(arrFcText[i].Text, out lclFC))) {
                    // The flag is held only around the write, so the Q_TextChanged that this write
                    // raises does not write bandwidth back.
                    blnDerivingQOrBandwidth = true;
                    arrQText[i].Text = (lclFC / lclBW).ToString();
                    blnDerivingQOrBandwidth = false;
                    // The derived Q is checked at once through QText_Validating; the Cancel value
                    // of the new event args is not read afterwards.
                    QText_Validating(arrQText[i], new System.ComponentModel.CancelEventArgs());
                }

            }
            if (blnOkOrApplyClicked)
                arrRecalculateFilter[i] = true;
            else
                arrRecalculateFilter[i] = false;
            blnFilterDataEdit = true;
            
        
        }
        void Q_TextChanged(object sender, EventArgs e)
        {
            int i;
            TextBox ctrl = (TextBox)sender;
            // Q boxes have a five-character prefix before the row index.
            string n = ctrl.Name.Substring(5);
            i = Convert.ToInt32(n);

            Double lclQ, lclFC;
            // Bandwidth is derived as Fc / Q when the bandwidth box is enabled. Example: Fc 1000
            // and Q 5 give BW 200. Setting the bandwidth text raises Bandwidth_TextChanged, which
            // leaves Q as it is typed, so a half-typed value such as "1." stays.
            if (!blnDerivingQOrBandwidth && arrBWText[i].Enabled && (arrQText[i].Text != string.Empty) && (arrFcText[i].Text != string.Empty))            {   
                 // Unlike the bandwidth path, the derived bandwidth is not passed to a validating
                 // call.
                 if (Double.TryParse(arrQText[i].Text, out lclQ) && (Double.TryParse(arrFcText[i].Text, out lclFC))) {
                    blnDerivingQOrBandwidth = true;
                    arrBWText[i].Text = (lclFC / lclQ).ToString();
                    blnDerivingQOrBandwidth = false;
                }
            }
            if (blnOkOrApplyClicked)
                arrRecalculateFilter[i] = true;
            else
                arrRecalculateFilter[i] = false;
            blnFilterDataEdit = true;

        }
        void PBR_TextChanged(object sender, EventArgs e)
        {
            int i;
            TextBox ctrl = (TextBox)sender;
            // Ripple boxes have a seven-character prefix before the row index.
            string n = ctrl.Name.Substring(7);
            i = Convert.ToInt32(n);

            if (blnOkOrApplyClicked)
                arrRecalculateFilter[i] = true;
            else
                arrRecalculateFilter[i] = false;
            blnFilterDataEdit = true;
        }
        #endregion TextBox Options Changed        

        private void OnFilterDataSave(object sender, EventArgs e)
        {
            // The menu handler only forwards to SaveFilter.
            this.SaveFilter();
        }

        


        private void SaveFilter()
        {
            // numFiltersActive counts rows with any type selected, checked or not; filternum
            // numbers the saved rows 1, 2, 3 in order with no gaps.
            int numFiltersActive = 0;
            int filternum = 1;

            // first check to be sure that we have at least 1 valid filter
            for (int i = 0; i < intNoOfFilters; i++)
                if (cboFilterType[i].SelectedIndex != -1)
                    numFiltersActive++;

            if (numFiltersActive == 0)
            {
                MessageBox.Show("No Filter is available to save. Please select atleast one filter", "BiQuad Message");
                return;
            }
            for (int i = 0; i < intNoOfFilters; i++)
            {
                // Every row, checked or not, must have a value in each enabled box, while disabled
                // boxes are exempt, so an AllPass row passes with all fields blank. The first
                // failing row is named by its 1-based number and nothing is written.
                if ((arrFcText[i].Enabled && (arrFcText[i].Text == "")) ||
                    (arrGainText[i].Enabled && (arrGainText[i].Text == "")) ||
                    (arrBWText[i].Enabled && (arrBWText[i].Text == "")) ||
                    (arrQText[i].Enabled && (arrQText[i].Text == ""))|| 
                    (arrPbrText[i].Enabled && (arrPbrText[i].Text == "")))
                {
                    MessageBox.Show("All parameters must be entered for the filter :" + (i+1).ToString(), "Filter Parameter Error");
                    return;
                }
            }
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.ValidateNames = true;
            dlg.InitialDirectory = ".";
            dlg.AddExtension = true;
            // The first entry matches names ending in EQ and the second names ending in .Coeff.
            dlg.Filter = "EQ File|*.*EQ|Coeff Values| *.Coeff";

            string extStr = numFiltersActive.ToString();
            // The default extension carries the number of saved filters, so three active rows give
            // ".3EQ".
            dlg.DefaultExt = "." + extStr + "EQ";
            string fname;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // A name ending in "Coeff" writes the coefficient text file instead of XML and
                // skips the rest.
                if (dlg.FileName.EndsWith("Coeff") == true)
                {
                    writeEQCFormatFile(dlg.FileName);
                    return;
                }

                if (dlg.FileName == "")
                    dlg.FileName = lblFilterName.ToString();
                // A name that does not end in EQ gets the default extension appended.
                if (dlg.FileName.EndsWith("EQ") == false)
                    dlg.FileName = dlg.FileName + "." + dlg.DefaultExt;
                XmlTextWriter filter_bank = null;

                try
                {
                    // The file is a root element named from the filter label plus "Filter", then
                    // FilterName, FiltersSaved, and a FilterInfo element holding Filter1..FilterN
                    // followed by CheckedAllStatus. OnFilterDataLoad reads these in exactly this
                    // order.
                    filter_bank =
                        new XmlTextWriter(dlg.FileName, Encoding.UTF8);
                    filter_bank.Formatting = System.Xml.Formatting.Indented;
                    filter_bank.WriteStartDocument();
                    fname = lblFilterName.Text + "Filter";
                    filter_bank.WriteStartElement(fname);
                    filter_bank.WriteElementString("FilterName", lblFilterName.Text);
                    filter_bank.WriteElementString("FiltersSaved", numFiltersActive.ToString());
                    filter_bank.WriteStartElement("FilterInfo");

                    string strfilterparam;
                    // Rows with no type are skipped and filternum advances only for saved rows.
                    // Example: if rows 0 and 2 are saved, they become Filter1 and Filter2 and load
                    // back as rows 0 and 1.
                    for (int k = 0; k < intNoOfFilters; k++)
                    {
                        strfilterparam = "Filter";
                        strfilterparam += (filternum).ToString();
                        if (cboFilterType[k].SelectedIndex != -1)
                        {
                            filter_bank.WriteStartElement(strfilterparam);
                            filter_bank.WriteElementString("FilterChecked", chkFilterStatus[k].Checked.ToString());
                            filter_bank.WriteElementString("FilterType", cboFilterType[k].SelectedItem.ToString());
                            // A missing sub type is written as an empty element, which the loader
                            // reads as a disabled sub type box.
                            if (cboFilterSubType[k].SelectedIndex == -1)
                                filter_bank.WriteElementString("FilterSubType", "");
                            else
                                filter_bank.WriteElementString("FilterSubType", cboFilterSubType[k].SelectedItem.ToString());
                            // Values are saved as the text shown, including blanks for disabled
                            // boxes.
                            filter_bank.WriteElementString("Frequency", arrFcText[k].Text);
                            filter_bank.WriteElementString("Gain", arrGainText[k].Text);
                            filter_bank.WriteElementString("BandWidth", arrBWText[k].Text);
                            filter_bank.WriteElementString("Q", arrQText[k].Text);
                            filter_bank.WriteElementString("PassBandRipple", arrPbrText[k].Text);
                            filternum++;
                            filter_bank.WriteEndElement();
                        }
                    }
                    filter_bank.WriteElementString("CheckedAllStatus", chkCheckAllStatus.Checked.ToString());                    
                    filter_bank.WriteEndElement();

                }
                catch (ArgumentException exp)
                {
                    MessageBox.Show(exp.Message, "BiQuad Message");
                }
                catch (InvalidOperationException exp)
                {
                    MessageBox.Show(exp.Message, "BiQuad Message");
                }
                catch (IOException exp)
                {
                    MessageBox.Show(exp.Message, "BiQuad Message");
                }
                catch (UnauthorizedAccessException exp)
                {
                    MessageBox.Show(exp.Message, "BiQuad Message");
                }
                finally
                {
                    // The writer is closed even after an error, which releases the file.
                    if (filter_bank != null)
                        filter_bank.Close();
                }
            }
        }

        private void writeEQCFormatFile(string filepath)
        {
            StreamWriter swriter = null;
            try
            {
                swriter = File.CreateText(filepath);
                int fileCount = 0;

                for (int n = 0; n < intNoOfFilters; n++)
                {
                    // fileCount is the 1-based row number, not a count of saved filters, so
                    // skipped rows leave gaps: rows 0 and 2 give Q1 and Q3.
                    fileCount = n + 1;
                    if (cboFilterType[n].SelectedIndex != -1)
                    {
                        // Each filter block is a header line "Q<n>" followed by five coefficient
                        // lines B0, B1, B2, A1, A2, and only A2 has no trailing comma.
                        swriter.WriteLine("Q" + fileCount);
                        // The row number is passed as the instance number, which convertOneCoff
                        // uses to look up the matching data model.
                        swriter.WriteLine(convertOneCoff(fileCount, "B0", ","));
                        swriter.WriteLine(convertOneCoff(fileCount, "B1", ","));
                        swriter.WriteLine(convertOneCoff(fileCount, "B2", ","));
                        swriter.WriteLine(convertOneCoff(fileCount, "A1", ","));
                        swriter.WriteLine(convertOneCoff(fileCount, "A2", ""));
                    }
                }

            }
            catch (Exception excep)
            {
                // Any failure, including one from the coefficient lookup, shows a message and
                // leaves the lines already written; finally then closes the file.
                MessageBox.Show("Unable to create " + excep.Message);
            }
            finally
            {
                if (swriter != null)
                    swriter.Close();
            }
        }

        string convertOneCoff(int instanceNumber, string coffName, string endChar)
        {
            String curtRate = SCSGUIConstants.CurrentRate;
            // The data model key joins the component name, the current rate and "Inst" plus the
            // instance number with "|", so instance 3 ends in "|Inst3".
            string biQuadComponentName = this.strBiQuadComponentName + "|" + curtRate + "|Inst" + instanceNumber;
            BiquadDataModel dataModel = SCSGUIConstants.getBiquadDataModel(biQuadComponentName);
            if (dataModel == null)
            {
                MessageBox.Show("Unable to get dataModel for " + biQuadComponentName);
                Close();
            }
            // The coefficient is read as text from the model's name/value pairs and turned into a
            // 32-bit unsigned value by DapShortFixed.
            string coffValueString = dataModel.dModel.propNameValuePair[coffName];
            UInt32 coffValue = new DapShortFixed(coffValueString).ToUInt();

            // The value is split into bytes from most to least significant: 0x12345678 gives 0x12,
            // 0x34, 0x56, 0x78.
            byte[] b = new byte[4];
            b[0] = (byte)((coffValue & 0xFF000000) >> 24);
            b[1] = (byte)((coffValue & 0x00FF0000) >> 16);
            b[2] = (byte)((coffValue & 0x0000FF00) >> 8);
            b[3] = (byte)((coffValue & 0x000000FF) >> 0);
            // Each byte is printed as two uppercase hex digits after 0x, separated by ", ", with
            // endChar appended, giving "0x12, 0x34, 0x56, 0x78," when endChar is a comma.
            return string.Format("0x{0,2:X2}, 0x{1,2:X2}, 0x{2,2:X2}, 0x{3,2:X2}{4}", b[0], b[1], b[2], b[3], endChar);


        }






        /// <summary>
        /// Invoked when File->Open is selected from Filter Data Tab
        /// Loads a filter with the data stored
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFilterDataLoad(object sender, EventArgs e)
        {
            // blnFileLoaded is true while the load runs and is set back to false at the end of the
            // handler.
            blnFileLoaded = true;
            int readFilters;            
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = ".";
            dlg.Filter = "EQ File|*.*EQ";
            
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // A name ending in Coeff is refused, since only the XML layout can be read back.
                if (dlg.FileName.EndsWith("Coeff"))
                {
                    MessageBox.Show("Coeff format file can't be loaded.");
                    return;
                }
                XmlTextReader reader = null;
                try
                {
                    reader = new XmlTextReader(dlg.FileName);
                    // DTDs are refused and no resolver is set, so no external documents are
                    // fetched while reading.
                    reader.DtdProcessing = DtdProcessing.Prohibit;
                    reader.XmlResolver = null;
                    // ReadStartElement with no name accepts the root whatever it is called, since
                    // the saved root name depends on the filter label.
                    reader.ReadStartElement();
                    lblFilterName.Text = reader.ReadElementString("FilterName");
                    string filtersSaved = reader.ReadElementString("FiltersSaved");
                    readFilters = Convert.ToInt32(filtersSaved);
                    // A file with more filters than this setup has rows is refused before any row
                    // is changed; only the filter name label has been set by then.
                    if (intNoOfFilters < readFilters)
                    {
                        string message = "The file you tried to load has too many filters defined.  The number of filters defined in this file is " +
                            filtersSaved + ".\n" + "Please select a file that has fewer filters or change your setup to allow more filters as needed.";

                        MessageBox.Show(message, "BiQuad Message");
                        reader.Close();
                        return;
                    }
                    reader.ReadStartElement("FilterInfo");
                    string filter;
                    // Filter elements must appear as Filter1..FilterN with their children in the
                    // saved order. Otherwise the reader throws an XmlException, the catch shows
                    // it, and rows already read keep their new values.
                    for (int i = 1; i <= readFilters; i++)
                    {
                        filter = "Filter" + i.ToString();
                        reader.ReadStartElement(filter);
                        // Saved filters fill rows 0 to N-1 in file order.
                        chkFilterStatus[i - 1].Checked = Convert.ToBoolean(reader.ReadElementString("FilterChecked"));
                        cboFilterType[i - 1].SelectedItem = reader.ReadElementString("FilterType");
                        string strTemp = reader.ReadElementString("FilterSubType");
                        // An empty saved sub type disables the sub type box. The same rule holds
                        // for each value below: an empty text disables its box and a filled one is
                        // focused.
                        if (strTemp == "")
                        {
                            cboFilterSubType[i - 1].Enabled = false;
                            cboFilterSubType[i - 1].SelectedItem = strTemp;                            
                        }
                        else
                        {
                            cboFilterSubType[i - 1].Enabled = true;
                            cboFilterSubType[i - 1].SelectedItem = strTemp;
                        }
                        arrFcText[i - 1].Text = reader.ReadElementString("Frequency");
                        if (arrFcText[i - 1].Text == "")
                        {
                            arrFcText[i - 1].Enabled = false;                            
                        }
                        else
                        {
                            arrFcText[i - 1].Focus();
                        }
                        arrGainText[i - 1].Text = reader.ReadElementString("Gain");
                        if (arrGainText[i - 1].Text == "")
                        {
                            arrGainText[i - 1].Enabled = false;                            
                        }
                        else
                        {
                            arrGainText[i - 1].Focus();
                        }
                        arrBWText[i - 1].Text = reader.ReadElementString("BandWidth");
                        if (arrBWText[i - 1].Text == "")
                        {
                            arrBWText[i - 1].Enabled = false;                            
                        }
                        else
                        {
                            arrBWText[i - 1].Focus();
                        }
                        arrQText[i - 1].Text = reader.ReadElementString("Q");
                        if (arrQText[i - 1].Text == "")
                        {
                            arrQText[i - 1].Enabled = false;
                        }
                        else
                        {
                            arrQText[i - 1].Focus();
                        }
                        arrPbrText[i - 1].Text = reader.ReadElementString("PassBandRipple");
                        if (arrPbrText[i - 1].Text == "")
                        {
                            arrPbrText[i - 1].Enabled = false;                            
                        }
                        else
                        {
                            arrPbrText[i - 1].Focus();
                        }
                        reader.ReadEndElement();
                    }
                    // Rows past the saved filters go back to AllPass, so no earlier filter stays.
                    for (int i = readFilters; i < intNoOfFilters; i++)
                        cboFilterType[i].SelectedItem = "AllPass";
                    // CheckedAllStatus sits inside FilterInfo after the last filter, as SaveFilter
                    // writes it, so it is read before FilterInfo's end tag.
                    chkCheckAllStatus.Checked = Convert.ToBoolean(reader.ReadElementString("CheckedAllStatus"));
                    reader.ReadEndElement();

                }
                catch (System.Xml.XmlException exp)
                {
                    MessageBox.Show(exp.Message, "BiQuad Message");
                }
                //finally is used to do the cleanup and close the files 
                finally
                {
                    // The reader is closed after the read, whether it finished or failed with an
                    // XmlException.
                    reader.Close();
                }
            }
            else
                blnFileLoaded = false;
            blnFileLoaded = false;
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region tab selection with mandatory fields

            try
            {
                //validate for empty text boxes in active checkboxes
                for (int i = 0; i < intNoOfFilters; i++)
                {
                    // Only checked rows whose type text is not AllPass are checked. If any of them
                    // has an enabled box left empty, the handler returns and the menus stay as
                    // they were.
                    if ((chkFilterStatus[i].Checked == true) && (cboFilterType[i].Text != "AllPass"))
                    {
                        if ((arrFcText[i].Enabled && (arrFcText[i].Text == "")) ||
                        (arrGainText[i].Enabled && (arrGainText[i].Text == "")) ||
                        (arrBWText[i].Enabled && (arrBWText[i].Text == "")) ||
                        (arrQText[i].Enabled && (arrQText[i].Text == "")) ||
                        (arrPbrText[i].Enabled && (arrPbrText[i].Text == "")))
                        {
                            return;
                        }
                    }
                }
                // The second pass reads the validity arrays, which the type and sub type handlers
                // reset to true; any false flag on a checked, non-AllPass row ends the handler.
                for (int i = 0; i < intNoOfFilters; i++)
                {
                    if ((chkFilterStatus[i].Checked == true) && (cboFilterType[i].Text != "AllPass"))
                    {
                        if (!(bool)arrFrequencyValidity.GetValue(i) || !(bool)arrGainValidity.GetValue(i) ||
                            !(bool)arrBandwidthValidity.GetValue(i) || !(bool)arrQValidity.GetValue(i) ||
                            !(bool)arrPBRValidity.GetValue(i))
                        {
                            return;
                        }
                    }
                }
                // The frequency-response menus are shown only after both passes succeed. Nothing
                // in this handler hides them again, and an exception above leaves them unchanged.
                mnuEditFrequencyResponseXAxis.Visible = true;
                mnuEditFrequencyResponseYAxis.Visible = true;
                mnuFrequencyLogScale.Visible = true;
            }
            catch (Exception)
            {
            }
            #endregion tab selection with mandatory fields
        }
    }
}
