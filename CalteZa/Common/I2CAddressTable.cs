namespace CalteZa.Common
{
    /// <summary>
    /// An I2C address mapping table.  Used to redirect requests to different I2C
    /// addresses, when a control port is not operated at a standard hardware
    /// address with respect to the realtime code hardware address.
    /// </summary>
    public class I2CAddressTable
    {
        /// <summary>
        /// One entry per 8-bit I²C address, 0 to 255.
        /// </summary>
        private int[] i2cAddresses = new int[256];

        /// <summary>
        /// Default constructor
        /// </summary>
        public I2CAddressTable()
        {
            ClearI2CAddresses();
        }

        #region Methods
        /// <summary>
        /// Clear all the mappings in the table.
        /// </summary>
        public void ClearI2CAddresses()
        {
            for (int i = 0; i < i2cAddresses.Length; i++)
            {
                // Cleared entries hold 0x04, not 0.
                i2cAddresses[i] = 0x04;
            }
        }
        #endregion
        #region Type Decls
        /// <summary>
        /// The value of an address in the table
        /// </summary>
        public int this[int x]
        {
            // Reads are not range-checked here; an index outside 0 to 255 throws
            // IndexOutOfRangeException from the array.
            get { return i2cAddresses[x]; }
            set
            {
                // Negative indexes pass this check and fail on the array instead.
                if (x > 255) throw new System.Exception("Only 256 I2C Addresses are defined");
                i2cAddresses[x] = value;
            }
        }
        #endregion
    }
}
