/*! \file        Common/Helpers/devices_helper.cs
 *  \brief       Helper functions for evaluating enumerated device properties.
 *
 *  This file contains helper functions for evaluating enumerated device
 *  properties.  This is abstracted from the enum objects so that the
 *  evaluation can be consistent if the device enums or device properties
 *  change.
 */

using System;

/*! \fn          ClassTAS5705
 *  \brief       These functions select devices that use the TAS5705 device class
 *  \par device  String or Enumerated DeviceType
 *  \return      true/false if the input device is in the TAS5705 device class
 */

/*! \fn          TypeTAS5705
 *  \brief       These functions select devices that use the TAS5705 device type
 *  \par device  String or Enumerated DeviceType
 *  \return      true/false if the input device is a TAS5705 device type
 */

/*! \fn          ClassTAS5709
 *  \brief       These functions select devices that use the TAS5709 device class
 *  \par device  String or Enumerated DeviceType
 *  \return      true/false if the input device is in the TAS5709 device class
 */

/*! \fn          TypeTAS5711
 *  \brief       These functions select devices that use the TAS5711 device type
 *  \par device  String or Enumerated DeviceType
 *  \return      true/false if the input device is a TAS5711 device type
 */

namespace CalteZa.Common
{
    /// <summary>
    /// Class to provide queries into device type mapping.  This class is helpful
    /// because device types are based on device code revisions.  If a new revision
    /// is added that provides the same control functions as an existing device, in
    /// most cases this class can be updated with the new devide type name and types
    /// that use the new device will work.
    /// </summary>
    public class DevicesHelper
    {
        /// <summary>
        /// The string and enum overloads of each check must list the same devices, so adding a
        /// device to a family means updating both. String matches are exact and case-sensitive:
        /// "tas5705" or "TAS5705 " gives false, as do null and empty.
        /// </summary>
        public static bool ClassTAS5705(string device)
        {
            if (   (!string.IsNullOrEmpty(device))
                && ((device.Equals("TAS5705"))
                   || (device.Equals("TAS5706"))
                   || (device.Equals("TAS5716"))
                   || (device.Equals("TAS5706A"))
                   || (device.Equals("TAS5706B"))))
            {
                 return(true);
            }
            else 
            {
                return(false);
            }
		} // end ClassTAS5705

        public static bool ClassTAS5705(Enums.DeviceType device)
        {
            // TAS5707, TAS5708 and the TAS55xx devices belong to neither family.
            if (   ( device == Enums.DeviceType.TAS5705 )
                || ( device == Enums.DeviceType.TAS5706 )
                || ( device == Enums.DeviceType.TAS5716 )
                || ( device == Enums.DeviceType.TAS5706A )
                || ( device == Enums.DeviceType.TAS5706B ))
            {
                 return(true);
            }
            else 
            {
                return(false);
            }
		} // end ClassTAS5705

		/// <summary>
		/// Type checks match a single device, e.g. TAS5706 is in the TAS5705 class but is not of
		/// its type.
		/// </summary>
		public static bool TypeTAS5705(string device)
		{
            if (   (!string.IsNullOrEmpty(device))
                &&  (device.Equals("TAS5705")) )
            {
                 return(true);
            }
            else 
            {
                return(false);
            }
		} // end TypeTAS5705

        public static bool TypeTAS5705(Enums.DeviceType device)
        {
            if (device == Enums.DeviceType.TAS5705)
            {
                 return(true);
            }
            else 
            {
                return(false);
            }
		} // end TypeTAS5705

		/// <summary>
		/// The TAS5709 class includes TAS5711, so whenever TypeTAS5711 is true, ClassTAS5709 is
		/// true as well.
		/// </summary>
		public static bool ClassTAS5709(string device)
		{
            if ( (!string.IsNullOrEmpty(device))
                  && ( (device.Equals("TAS5709"))
                    || (device.Equals("TAS5710"))
                    || (device.Equals("TAS5711"))   ))
            {
                return(true);
            }
            else 
            {
                return(false);
            }
		} // end ClassTAS5709

        public static bool ClassTAS5709(Enums.DeviceType device)
        {
            if (    (device == Enums.DeviceType.TAS5709)
                 || (device == Enums.DeviceType.TAS5710)
                 || (device == Enums.DeviceType.TAS5711) )
            {
                return(true);
            }
            else 
            {
                return(false);
            }
        } // end ClassTAS5709

		public static bool TypeTAS5711(string device)
		{
            if (   (!string.IsNullOrEmpty(device)) 
                && (device.Equals("TAS5711")) )
            {
                return(true);
            }
            else 
            {
                return(false);
            }
		} // end TypeTAS5711

        public static bool TypeTAS5711(Enums.DeviceType device)
        {
            if (device == Enums.DeviceType.TAS5711)
            {
                return(true);
            }
            else 
            {
                return(false);
            }
		} // end TypeTAS5711
    } // end class DevicesHelper
}
