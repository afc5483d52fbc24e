using System;
using System.Collections;

namespace CalteZa.Gde
{
    /// <summary>
    /// The host's data model of one biquad instance: its properties as name/value pairs (On,
    /// FilterType, FilterSubType, CornerFrequency, Gain, Bandwidth, Q, PB, B0, B1, B2, A1, A2).
    /// </summary>
    public class BiquadDataModel
    {
        /// <summary>
        /// Name/value pairs that read as a Hashtable or, by name, as strings.
        /// </summary>
        public class PropertyTable : Hashtable
        {
            public string this[string name]
            {
                get { return (string)base[name]; }
                set { base[name] = value; }
            }
        }

        /// <summary>
        /// The stored values of the model.
        /// </summary>
        public class Model
        {
            public readonly PropertyTable propNameValuePair = new PropertyTable();
        }

        public readonly Model dModel = new Model();

        /// <summary>
        /// Raised when an editor reports that the model changed.
        /// </summary>
        public event EventHandler PropertyChanged;

        /// <summary>
        /// Tells the host that the model changed.
        /// </summary>
        public void OnPropertyChanged()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, EventArgs.Empty);
            }
        }
    }
}
