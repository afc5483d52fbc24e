/*
 * Wraps a USB HID transport to read and write registers on one I2C device and on an EEPROM. Each
 * transfer is retried, and the transport is rebuilt after every failed attempt. The device address
 * is taken from the first data line of a config file, then from the PPSI2C environment variable,
 * and otherwise stays 0x36. The transport reports results as strings, which are mapped to Status
 * by their position in StatusStrings. Write can also capture or log each transfer in a static
 * StringWriter that all instances share.
 */
using System;
using System.Collections.Generic;
using System.IO;

using UsbHidUnitTest; 

using CalteZa.Fusion;
namespace CalteZa.Common
{
    public class I2C
    {
        public const string I2C_SUCCESS = "success";
        // status code type */
        public enum Status : byte
        {
            success,              // operation completed successfully
            generalFailure,       // a general failure has occurred
            invalidAddress,       // an invalid I2C bus address was specified
            invalidRegister,      // an invalid register address was specified
            invalidLength,        // an invalid message length was specified
            invalidResponse,      // an invalid response was detected
            driverError,          // a general driver error occurred
            deviceNotFound,       // specified I2C device was not found
            unsupportedFeature    // an unsupported feature was requested
        }

        /// <summary>
        /// Filled in the constructor in enum order, so index n holds the name of the Status whose
        /// value is n.
        /// </summary>
        public List<string> StatusStrings = new List<string>();

        private int devAddr = 0x36;
        public string deviceAddressConfigFileName = "evm.address";
        /// <summary>
        /// Used only by ReadEEPROM and WriteEEPROM; neither the config file nor the environment
        /// variable changes it.
        /// </summary>
        private int EEPROM_DEVADDR = 0xff;

        private int retryCount;
        public int RetryCount
        {
            get { return retryCount; }
            set { retryCount = value; }
        }

        /// <summary>
        /// These statics are shared by every instance, and both flags use the single i2cFile, so
        /// turning either flag on replaces the writer the other was using.
        /// </summary>
        private static bool isWritingConfig = false;
        private static bool isI2CLogging = false;
        private static System.IO.StringWriter i2cFile = null;
        private static string i2cFilePath = null;

        /// <summary>
        /// Setting true starts an empty buffer; setting false disposes it, so captured text must be
        /// read through I2CFile before switching off.
        /// </summary>
        public static bool IsWritingConfig
        {
            get { return isWritingConfig; }
            set
            {
                if (value == false)
                {
                    i2cFile.Dispose();
                    i2cFile.Close();
                }
                else if (value == true)
                {
                    i2cFile = new System.IO.StringWriter();
                }
                isWritingConfig = value;
            }
        }

        /// <summary>
        /// The header starts with "!", the same comment marker readingFromTextFile skips.
        /// </summary>
        public static bool IsI2CLogging
        {
            get { return isI2CLogging; }
            set
            {
                if (value == false)
                {
                    i2cFile.Dispose();
                    i2cFile.Close();
                }
                else if (value == true)
                {
                    i2cFile = new System.IO.StringWriter();
                    i2cFile.WriteLine("! I2C Diagnostics");
                }
                isI2CLogging = value;
            }
        }
        public static StringWriter I2CFile
        {
            get { return i2cFile; }
            set { i2cFile = value; }
        }
        public static String I2CFilePath
        {
            get { return i2cFilePath; }
            set { i2cFilePath = value; }
        }

        private PMBus_Transport bus;

        /// <summary>
        /// The bus address is resolved first, then the status names are filled, then the transport
        /// is created and registered. NumberStyles.HexNumber accepts "3A" but throws
        /// FormatException on "0x3A".
        /// </summary>
        public I2C()
        {
            string devAddrString = "";

            devAddrString = readingFromTextFile(deviceAddressConfigFileName);
            if ((devAddrString != null) && (devAddrString != ""))
            {
                devAddr = int.Parse(devAddrString, System.Globalization.NumberStyles.HexNumber); //The devAddrString is in hex, need to add the Hex attribute when spinning the int out.
            }
            else
            {
                // Consulted only when the config file gives null or an empty string; a missing
                // file gives an empty string, because readingFromTextFile catches the error.
                devAddrString = System.Environment.GetEnvironmentVariable("PPSI2C");
                if (devAddrString != null)
                {
                    devAddr = int.Parse(devAddrString, System.Globalization.NumberStyles.HexNumber);
                }
            }

            StatusStrings.Add(I2C_SUCCESS);
            StatusStrings.Add("generalFailure");
            StatusStrings.Add("invalidAddress");
            StatusStrings.Add("invalidRegister");
            StatusStrings.Add("invalidLength");
            StatusStrings.Add("invalidResponse");
            StatusStrings.Add("driverError");
            StatusStrings.Add("deviceNotFound");
            StatusStrings.Add("unsupportedFeature");

            // With 4, a transfer that keeps failing is tried 6 times in total; see the trace in
            // Read.
            retryCount = 4;
            bus = new PMBus_Transport(UsbHid.TargetType.Orion);
            if (bus == null)
            {
                throw new Exception("Adaptor not attached.");
            }
            // Registration must happen before any transfer; ResetInterface repeats this same
            // create-and-register pair.
            bus.register();
        }

        public Status Read(byte addr, int length, ref byte[] data)
        {
            string status_string;
            int tries = 0;

            // The first attempt does not count. With RetryCount 4, the failure checks pass while
            // tries is 0 through 4 and stop at 5, so there are 6 attempts, and ResetInterface runs
            // after each failure, including the last.
            do
            {
                SDS_Debug.Print("I2C Read: address 0x{0:x}, length {1}", addr, length);
                status_string = bus.ReadIICData((byte)devAddr, addr, length, ref data);
                if (status_string != I2C.I2C_SUCCESS)
                {
                    SDS_Debug.Print("Retry: {0}", tries);
                    ResetInterface();
                }
            } while ((status_string != I2C.I2C_SUCCESS) && (tries++ <= RetryCount));
            SDS_Debug.Print("status: {0}, data: {1}", status_string, data);
            // If no attempt succeeds, the status of the final attempt is returned; an unrecognised
            // status string becomes unsupportedFeature.
            return StringToStatus(status_string);
        }

        public Status Write(byte addr, int length, byte[] data)
        {
            string status_string;
            int tries = 0;

            // Only Write is captured or logged; the EEPROM methods and Read bypass the buffer.
            if (IsWritingConfig || IsI2CLogging)
            {
                // For register 0x10 and data {0x01, 0xAB} with length 2, the buffer gets "X10 01
                // AB " and then a newline. data must hold at least length bytes.
                i2cFile.Write(String.Format("X{0,2:X2}", addr));
                for (int i = 0; i < length; i++)
                {
                    i2cFile.Write(String.Format(" {0,2:X2} ", data[i]));
                }
                i2cFile.WriteLine("");
                // In logging-only mode the buffer is appended to the file and then replaced, so
                // each call appends just its own line; the first call also carries the header.
                if (!IsWritingConfig && IsI2CLogging)
                {
                    SDS_FileUtils.AppendToFile(i2cFilePath, i2cFile.ToString());
                    i2cFile = new System.IO.StringWriter();
                }
                // In config-capture mode the bytes are recorded but never sent to the device.
                if (IsWritingConfig)
                {
                    return Status.success;
                }
            }

            do
            {
                SDS_Debug.Print("I2C Write: address 0x{0:x}, length {1}, data {2}", addr, length, data);
                status_string = bus.WriteIICData((byte)devAddr, addr, length, data);
                if (status_string != I2C.I2C_SUCCESS)
                {
                    SDS_Debug.Print("Retry: {0}", tries);
                    ResetInterface();
                }
            } while ((status_string != I2C.I2C_SUCCESS) && (tries++ <= RetryCount));
            SDS_Debug.Print("status: {0}", data);
            return StringToStatus(status_string);
        }

        /// <summary>
        /// Takes a two-byte memory address, high byte first, and sends it to the fixed EEPROM bus
        /// address with the same retry loop as Read.
        /// </summary>
        public Status ReadEEPROM(byte addrMSB, byte addrLSB, int length, ref byte[] data)
        {
            string status_string;
            int tries = 0;

            do
            {
                SDS_Debug.Print("I2C Read: address 0x{0:x}{1:x}, length {2}", addrMSB, addrLSB, length);
                status_string = bus.ReadIICData((byte)EEPROM_DEVADDR, addrMSB, addrLSB, length, ref data);
                if (status_string != I2C.I2C_SUCCESS)
                {
                    SDS_Debug.Print("Retry: {0}", tries);
                    ResetInterface();
                }
            } while ((status_string != I2C.I2C_SUCCESS) && (tries++ <= RetryCount));
            SDS_Debug.Print("status: {0}, data: {1}", status_string, data);
            return StringToStatus(status_string);
        }

        /// <summary>
        /// Unlike Write, this goes to the bus even while IsWritingConfig is set.
        /// </summary>
        public Status WriteEEPROM(byte addrMSB, byte addrLSB, int length, byte[] data)
        {
            string status_string;
            int tries = 0;

            do
            {
                SDS_Debug.Print("I2C Write: address 0x{0:x}{1:x}, length {2}, data {3}", addrMSB, addrLSB, length, data);
                status_string = bus.WriteIICData((byte)EEPROM_DEVADDR, addrMSB, addrLSB, length, data);
                if (status_string != I2C.I2C_SUCCESS)
                {
                    SDS_Debug.Print("Retry: {0}", tries);
                    ResetInterface();
                }
            } while ((status_string != I2C.I2C_SUCCESS) && (tries++ <= RetryCount));
            SDS_Debug.Print("status: {0}", data);
            return StringToStatus(status_string);
        }

        /// <summary>
        /// Returns success whatever the pulse, GPIO and re-registration calls do; the transport is
        /// rebuilt afterwards.
        /// </summary>
        public Status ResetTarget()
        {
            bus.ResetPulse();
            bus.gpioSet(0xff);
            ResetInterface();
            return Status.success;
        }

        /// <summary>
        /// Passes the mask through unchanged and returns success without checking the transport.
        /// </summary>
        public Status SetGPIO(byte mask)
        {
            bus.gpioSet(mask);
            return Status.success;
        }

        /// <summary>
        /// A Status value outside 0 to 8 makes the List indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public string StatusToString(Status code)
        {
            return StatusStrings[(byte)code];
        }

        /// <summary>
        /// Does a linear, case-sensitive, exact search in which the first match wins. Null, or any
        /// string not in the list, yields unsupportedFeature.
        /// </summary>
        public Status StringToStatus(string str)
        {
            int index;
            for (index = 0; index < StatusStrings.Count; index++)
            {
                if (StatusStrings[index] == str)
                {
                    return (Status)index;
                }
            }
            return Status.unsupportedFeature;
        }

        /// <summary>
        /// Independent of StatusStrings; the default branch covers integers cast to Status that
        /// match no member.
        /// </summary>
        public string StatusMessage(Status code)
        {
            switch (code)
            {
                case Status.success:
                    return "Success";
                case Status.generalFailure:
                    return "A general failure has occurred";
                case Status.invalidAddress:
                    return "An invalid I2C bus address has been specified";
                case Status.invalidRegister:
                    return "An invalid register address has been specified";
                case Status.invalidLength:
                    return "An invalid I2C message length has been specified";
                case Status.invalidResponse:
                    return "An invalid response has been detected";
                case Status.driverError:
                    return "A general driver error has occured";
                case Status.deviceNotFound:
                    return "The specified I2C device has not been found";
                case Status.unsupportedFeature:
                    return "An unsupported feature has been requested";
                default:
                    return "An invalid status code has been found";
            }
        }

        /// <summary>
        /// Called after every failed transfer, so the next attempt runs on a newly created and
        /// registered transport; it always returns success.
        /// </summary>
        public Status ResetInterface()
        {

            bus = new PMBus_Transport(UsbHid.TargetType.Orion);
            bus.register();
            return Status.success;
        }

        /// <summary>
        /// Returns the first line that is not blank and does not begin with "!" or "#". The line is
        /// returned untrimmed, and a line with whitespace before "#" is not treated as a comment.
        /// An empty name or any exception yields an empty string.
        /// </summary>
        public String readingFromTextFile(String sFileName)
        {
            String sTemp = "";


            System.IO.StreamReader file = null;

            try
            {
                String input;

                if ((sFileName == String.Empty))
                {
                    return "";
                }

                file = System.IO.File.OpenText(sFileName);


                while ((input = file.ReadLine()) != null)
                {

                    if (input.StartsWith("!") || input.StartsWith("#"))
                    {
                        //Comment line - go read the next line;
                        continue;
                    }
                    else if (input.Trim() != String.Empty)
                    {
                        // The scan stops at the first data line, so any lines after it are
                        // ignored.
                        sTemp = input; break;
                    }
                }

            }

            catch (System.Exception)
            {
                try
                {
                    file.Close();
                }

                catch
                {
                }
            }

            finally
            {
                // Runs on every path; each Close is wrapped in an empty catch, so a failing Close
                // never escapes this method.
                try
                {
                    file.Close();
                }

                catch
                {
                }
            }


            return sTemp;
        }
    }
}
