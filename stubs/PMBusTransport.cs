// Stand-in for the USB/PMBus adapter driver that I2C and I2CCommandFile talk to. The real adapter
// and its driver can't be had here, so this keeps each device's registers in memory: a write
// stores the bytes, a read returns what was stored (0 where nothing was written), and the GPIO
// lines keep the byte last set. Every call answers with one of I2C's status strings.
using System.Collections.Generic;

namespace PMBusTransport
{
    public class PMBus_Transport
    {
        public const string Success = "success";

        // One memory for all instances: the code builds a new transport for every retry and reset,
        // and the device behind it keeps its state.
        private static readonly Dictionary<int, byte> registers = new Dictionary<int, byte>();
        private static readonly Dictionary<int, byte> memory = new Dictionary<int, byte>();
        private static byte gpio = 0;

        public PMBus_Transport()
        {
        }

        public PMBus_Transport(UsbHidUnitTest.UsbHid.TargetType target)
        {
        }

        /// <summary>
        /// Connects to the adapter; the in-memory device needs no connection.
        /// </summary>
        public string register()
        {
            return Success;
        }

        /// <summary>
        /// Reads length bytes from the device's registers, starting at reg.
        /// </summary>
        public string ReadIICData(byte devAddr, byte reg, int length, ref byte[] data)
        {
            return Read(registers, devAddr << 8 | reg, length, ref data);
        }

        /// <summary>
        /// Reads length bytes from a device with two-byte addresses (an EEPROM).
        /// </summary>
        public string ReadIICData(byte devAddr, byte addrMSB, byte addrLSB, int length, ref byte[] data)
        {
            return Read(memory, devAddr << 16 | addrMSB << 8 | addrLSB, length, ref data);
        }

        /// <summary>
        /// Writes length bytes to the device's registers, starting at reg.
        /// </summary>
        public string WriteIICData(byte devAddr, byte reg, int length, byte[] data)
        {
            return Write(registers, devAddr << 8 | reg, length, data);
        }

        /// <summary>
        /// Writes length bytes to a device with two-byte addresses (an EEPROM).
        /// </summary>
        public string WriteIICData(byte devAddr, byte addrMSB, byte addrLSB, int length, byte[] data)
        {
            return Write(memory, devAddr << 16 | addrMSB << 8 | addrLSB, length, data);
        }

        /// <summary>
        /// Pulses the target's reset line: its registers return to their power-on value, 0. A
        /// two-byte-address memory (EEPROM) keeps its contents.
        /// </summary>
        public string ResetPulse()
        {
            registers.Clear();
            return Success;
        }

        public string gpioSet(byte value)
        {
            gpio = value;
            return Success;
        }

        public string gpioGet(ref byte value)
        {
            value = gpio;
            return Success;
        }

        private static string Read(Dictionary<int, byte> store, int start, int length, ref byte[] data)
        {
            if (data == null || data.Length < length)
            {
                data = new byte[length];
            }
            for (int i = 0; i < length; i++)
            {
                byte value;
                store.TryGetValue(start + i, out value);
                data[i] = value;
            }
            return Success;
        }

        private static string Write(Dictionary<int, byte> store, int start, int length, byte[] data)
        {
            for (int i = 0; i < length; i++)
            {
                store[start + i] = data[i];
            }
            return Success;
        }
    }
}

namespace UsbHidUnitTest
{
    public class UsbHid
    {
        /// <summary>
        /// The kinds of USB adapter board.
        /// </summary>
        public enum TargetType
        {
            Orion
        }
    }
}

namespace CalteZa.Fusion
{
    /// <summary>
    /// The transport as the Fusion layer names it, for I2C.
    /// </summary>
    public class PMBus_Transport : PMBusTransport.PMBus_Transport
    {
        public PMBus_Transport(UsbHidUnitTest.UsbHid.TargetType target)
            : base(target)
        {
        }
    }
}
