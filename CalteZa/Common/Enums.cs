// Description: Enums.cs contains all application enumerations.

namespace CalteZa.Common
{
    /// <summary>
    /// Container for the application enumerations.
    /// </summary>
    public class Enums
    {
        /// <summary>
        /// Enumeration for target type, left over from the GDE.  Used for some
        /// error checking.
        /// </summary>
        public enum TargetType
        {
            TAS3108,
            TAS3204,
            TAS3208,
            TAS3308,
            TAS570X,
            None
        }

        /// <summary>
        /// Indicates if a particular feature is on or off.  On usually represents enabled,
        /// Off usually represents disabled.
        /// </summary>
        /// <remarks>
        /// This is very similar to EnableDisableType, so either one could be used for a 
        /// particular situation.
        /// </remarks>
        public enum OnOffType
        {
            /// <summary>
            /// Off is 0 and On is 1, the same order as EnableDisableType and CoefBankingType.
            /// </summary>
            Off,
            On
        }

        /// <summary>
        /// Enable / Disable Type. Normal usage: disabled on index 0, enabled on index 1.
        /// </summary>
        /// <remarks>
        /// This is very similar to OnOffType, so either one could be used for a 
        /// particular situation.
        /// </remarks>
        public enum EnableDisableType
        {
            Disabled,
            Enabled
        }

        /// <summary>
        /// Used to differentiate biquad ganging configuration
        /// </summary>
        public enum LRBiquadGanging
        {
            /// <summary>
            /// Here On is 0 and Off is 1, the reverse of OnOffType, so converting between the two
            /// by integer value inverts the meaning.
            /// </summary>
            On,
            Off
        }

        /// <summary>
        /// Indicates if 3 coefficient banking is enabled or disabled
        /// </summary>
        public enum CoefBankingType
        {
            Disabled,
            Enabled
        }

        /// <summary>
        /// Indicate which biquad bank is in use.
        /// </summary>
        public enum BankType
        {
            /// <summary>
            /// AutoBankON is 0, so each ManualBankN has the value N, while BankN in BankNumberType
            /// has N - 1. For example, ManualBank2 is 2 but Bank2 is 1.
            /// </summary>
            AutoBankON,
            ManualBank1,
            ManualBank2,
            ManualBank3
        }

        /// <summary>
        /// Identifies a biquad bank.
        /// </summary>
        public enum BankNumberType
        {
            Bank1,
            Bank2,
            Bank3
        }

        /// <summary>
        /// Defines a device.   This enumeration is used to select the type of 
        /// device a particular operation is to be performed on.
        /// </summary>
        /// <remarks>
        /// Be sure to keep GUI items in sync with any changes to this enum type.
        /// </remarks>
        public enum DeviceType
        {
            /// <summary>
            /// Values follow declaration order (TAS5705 is 0, TAS5508C is 14), so inserting a
            /// member renumbers the ones after it. DevicesHelper also compares strings against
            /// these member names.
            /// </summary>
            TAS5705,
            TAS5706,
            TAS5706A,
            TAS5706B,
            TAS5716,
            TAS5707,
            TAS5708,
            TAS5709,
            TAS5710,
            TAS5711,
            TAS5508B,
            TAS5518C,
            TAS5504A,
            TAS5538,
            TAS5508C
        }

        /// <summary>
        /// Define the connection status to an amp
        /// </summary>
        public enum ConnectionStatusType
        {
            Connecting,
            Connected,
            Disconnected,
        }

        /// <summary>
        /// Color shown for a link indicator.
        /// </summary>
        public enum LinkColorType
        {
            Blue,
            Red,
            Black,
            Off
        }
    }
}
