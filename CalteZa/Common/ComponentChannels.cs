/*
 * Builds two fixed lists of component type names for connection checks: one of names to test for
 * compatible outputs, and one of names to test for compatible inputs. The constructor creates both
 * lists empty and then fills them, so every new instance starts with the same entries in the same
 * order. Callers read or replace either list through its public property.
 */
using System.Collections.Generic;

namespace CalteZa.Common
{
    public class ComponentChannels
    {
        //Each part needs to initialize the input and output channels lists with the input and output channels
        //if it needs to be connected.
        private List<string> inputChannelList;
        /// <summary>
        /// The setter stores whatever list it is given, including null. After that, the entries
        /// added by the constructor are no longer reachable through this property.
        /// </summary>
        public List<string> InputChannelList
        {
            get { return inputChannelList; }
            set { inputChannelList = value; }
        }

        private List<string> outputChannelList;
        public List<string> OutputChannelList
        {
            get { return outputChannelList; }
            set { outputChannelList = value; }
        }

        public ComponentChannels()
        {
            // Both lists must exist before the two Initialize calls run, because those methods
            // call Add on these fields. If the calls came first, they would throw a
            // NullReferenceException.
            inputChannelList = new List<string>();
            outputChannelList = new List<string>();
            // The input list is filled before the output list, but neither list depends on the
            // other, so swapping these two calls changes nothing.
            InitializeInputList();
            InitializeOutputList();
        }


        /// <summary>
        /// Initialize the input list with everything that should be tested for compatable outputs.
        /// </summary>
        private void InitializeInputList()
        {
            // Adds 57 names in a fixed sequence. List keeps insertion order, so "Volume_TI_v3"
            // ends up at index 0 and "TI_VoiceEnhancement_TI_v1" at index 56.
            inputChannelList.Add("Volume_TI_v3");
            inputChannelList.Add("Tone_TI_v3");
            inputChannelList.Add("Crossbar_TI_v1");
            inputChannelList.Add("Mix4Ch_TI_v1");
            inputChannelList.Add("Mix_TI_v3");
            inputChannelList.Add("Mux_TI_v3");
            inputChannelList.Add("ScaleMix_TI_v1");
            inputChannelList.Add("StereoMixer_TI_v1");
            inputChannelList.Add("StereoMux_TI_v1");
            inputChannelList.Add("Biquad_TI_v2");
            inputChannelList.Add("FIR_TI_v2");
            // Each version string is a separate entry, so "Loudness_TI_v1" and "Loudness_TI_v2"
            // are both listed. A lookup must match the full name, version included.
            inputChannelList.Add("Loudness_TI_v1");
            inputChannelList.Add("Loudness_TI_v2");
            inputChannelList.Add("Delay_TI_v1");
            inputChannelList.Add("Dither_TI_v1");
            inputChannelList.Add("TAS2Delay_TI_v1");
            inputChannelList.Add("DRCref1Ch_TI_v1");
            inputChannelList.Add("DRCref_TI_v2");
            inputChannelList.Add("DRC_TI_v1");
            inputChannelList.Add("Abs_TI_v1");
            inputChannelList.Add("Add_TI_v2");
            inputChannelList.Add("AddDataConst_TI_v1");
            inputChannelList.Add("AddI2CCoef_TI_v1");
            inputChannelList.Add("AddI2CData_TI_v1");
            inputChannelList.Add("Comp_D_Sel_C_TI_v1");
            // "DtoC_TI_v2" is an input-list entry, while its counterpart "CtoD_TI_v2" is added to
            // the output list. Each name belongs to exactly one list.
            inputChannelList.Add("DtoC_TI_v2");
            inputChannelList.Add("Limit_D_TI_v1");
            inputChannelList.Add("MultI2C_TI_v1");
            inputChannelList.Add("Mult_TI_v2");
            inputChannelList.Add("Neg_TI_v2");
            inputChannelList.Add("OnemX_TI_v2");
            inputChannelList.Add("Scale_TI_v1");
            inputChannelList.Add("Xqb_TI_v2");
            inputChannelList.Add("Xsq_TI_v2");
            inputChannelList.Add("Peak_TI_v3");
            inputChannelList.Add("RMS_TI_v3");
            inputChannelList.Add("SAPOut_TI_v2");
            inputChannelList.Add("TAS3204DACOut_TI_v1");
            inputChannelList.Add("TAS3204DigOut_TI_v2");
            inputChannelList.Add("TAS3208DACOut_TI_v2");
            inputChannelList.Add("TAS3208HPOut_TI_v2");
            inputChannelList.Add("TAS3208SAPOut_TI_v2");
            inputChannelList.Add("TAS3208SPDIFOut_TI_v2");
            inputChannelList.Add("TAS3308PWMOut_TI_v1");
            inputChannelList.Add("TAS3308SAPOut_TI_v1");
            inputChannelList.Add("TAS3308SPDIFOut_TI_v1");
            inputChannelList.Add("AudioApp_TI_v3");
            inputChannelList.Add("TAS3204AudioApp_TI_v1");
            inputChannelList.Add("TAS3208AudioApp_TI_v5");
            inputChannelList.Add("TAS3308AudioApp_TI_v2");
            inputChannelList.Add("TSXT_TI-SRS_v3");
            inputChannelList.Add("TI_BassBoost_TI_v1");
            inputChannelList.Add("TAS3208Volume_TI_v4");
            inputChannelList.Add("TI_Stereo2Surround_TI_v1");
            inputChannelList.Add("TI_Stereo_TI_v1");
            inputChannelList.Add("TI_Virtualizer_TI_v1");
            inputChannelList.Add("TI_VoiceEnhancement_TI_v1");

        }


        /// <summary>
        /// Initialize the output list with everything that should be tested for compatable inputs.
        /// </summary>
        private void InitializeOutputList()
        {
            // Adds 12 names. None of them also appears in the input list, so a name is found in at
            // most one of the two lists.
            outputChannelList.Add("Split2Ch_TI_v3");
            outputChannelList.Add("Split_TI_v2");
            outputChannelList.Add("Const_TI_v1");
            outputChannelList.Add("CtoD_TI_v2");
            outputChannelList.Add("ToneGen_TI_v1");
            outputChannelList.Add("SAPIn_TI_v2");
            outputChannelList.Add("TAS3204ADCIn_TI_v1");
            outputChannelList.Add("TAS3204DigIn_TI_v1");
            outputChannelList.Add("TAS3208ADCIn_TI_v2");
            outputChannelList.Add("TAS3208SAPIn_TI_v2");
            outputChannelList.Add("TAS3308ADCIn_TI_v1");
            outputChannelList.Add("TAS3308SAPIn_TI_v1");
        }
    }
}
