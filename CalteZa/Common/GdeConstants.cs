using System.Collections.Generic;

namespace CalteZa.Common {
    /// <summary>
    /// The dictionary below is static, so it is shared by the whole process and has no locking. Use
    /// from several threads needs outside synchronization.
    /// </summary>
    public sealed class GdeConstants {

        public GdeConstants(){
        }

        /// <summary>
        /// Each <manufacturer, device> combination will have its own Graphical Device Env.
        /// We only need one Graphical Device Env loaded for each device on each manufacturer.
        /// So we need to store which one's have been loaded for each manufacturer.
        /// </summary>
        public static Dictionary<string, string> allLoadedDeviceGUIs = new Dictionary<string,string>();







    }
}
