using System;
using System.IO;
using System.Windows.Forms;
using CalteZa.Gde;

namespace BiQuad
{
    /// <summary>
    /// The program's start. It does the part of the host that opens the editor for one biquad
    /// component: it fills the host's data, prints each model the editor reports as changed, and
    /// runs the editor window.
    /// </summary>
    public static class Program
    {
        public const string ComponentName = "BQ1";
        public const int NumberOfFilters = 5;

        private static readonly string[] Rates =
            { "Rate8", "Rate12", "Rate16", "Rate24", "Rate32", "Rate44", "Rate48", "Rate88", "Rate96", "Rate176", "Rate192" };

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(CreateEditor(Console.Out));
        }

        /// <summary>
        /// Fills the host's data and builds the editor on it; each model change is written to
        /// changes.
        /// </summary>
        public static BiQuadSCSMainForm CreateEditor(TextWriter changes)
        {
            SCSGUIConstants.CurrentRate = "Rate48";
            SCSGUIConstants.Rate8 = SCSGUIConstants.Rate12 = SCSGUIConstants.Rate16 = SCSGUIConstants.Rate24 = true;
            SCSGUIConstants.Rate32 = SCSGUIConstants.Rate44 = SCSGUIConstants.Rate48 = SCSGUIConstants.Rate88 = true;
            SCSGUIConstants.Rate96 = SCSGUIConstants.Rate176 = SCSGUIConstants.Rate192 = true;
            SCSGUIConstants.BiquadDataModels.Clear();
            foreach (string rate in Rates)
            {
                for (int instance = 1; instance <= NumberOfFilters; instance++)
                {
                    string key = ComponentName + "|" + rate + "|Inst" + instance;
                    BiquadDataModel model = new BiquadDataModel();
                    BiquadDataModel.PropertyTable values = model.dModel.propNameValuePair;
                    values["On"] = "1";
                    values["FilterType"] = "InitialValue";
                    values["FilterSubType"] = "InitialValue";
                    values["CornerFrequency"] = values["Gain"] = values["Bandwidth"] = values["Q"] = values["PB"] = "1.0";
                    values["B0"] = "1.0";
                    values["B1"] = values["B2"] = values["A1"] = values["A2"] = "0.0";
                    model.PropertyChanged += delegate
                    {
                        changes.WriteLine("{0} changed: B0={1} B1={2} B2={3} A1={4} A2={5}", key,
                            values["B0"], values["B1"], values["B2"], values["A1"], values["A2"]);
                    };
                    SCSGUIConstants.BiquadDataModels[key] = model;
                }
            }

            BiQuadSCSMainForm editor = new BiQuadSCSMainForm(NumberOfFilters);
            editor.ComponentName = ComponentName;
            editor.LabelText = ComponentName;
            return editor;
        }
    }
}
