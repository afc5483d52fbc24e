/*
 * Turns the BankSet component's coefficient-banking properties into three forms: a list of rate
 * tags, a bank-to-rate map, and a four-byte control word. Every public method first calls
 * isCoefBankingEnable, which checks the Model connection status and the CoefBanking flag; when
 * that check fails, each method returns its own fixed fallback. Both byte builders get their rate
 * bits from the map that getBankCoefPropertiesMapping returns, so any change to how that map is
 * built or trimmed changes the bytes written. All reads go through the IPropertyAccess passed in,
 * and the class keeps no state of its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using static CalteZa.Common.Enums;

namespace CalteZa.Gde
{
    /// <summary>
    /// Holds only static helpers and caches nothing, so each call re-reads the properties and sees
    /// their current values.
    /// </summary>
    public class BankPropertyAccess
    {
        /// <summary>
        /// Returns the rate tags assigned to Bank1, Bank2 and Bank3, in that bank order, with
        /// unassigned banks dropped, so an item's index does not tell which bank it came from.
        /// Example: Bank48Khz=Bank1 and Bank96Khz=Bank3 gives [":Rate48", ":Rate96"].
        /// </summary>
        public static ArrayList getBankCoefPropertiesList(IPropertyAccess pAccess)
        {
            ArrayList list = new ArrayList();
            // One slot per bank: index 0 for Bank1, 1 for Bank2 and 2 for Bank3. A slot stays null
            // if no rate property names that bank.
            string[] retStr = new string[3];
            
            if (isCoefBankingEnable(pAccess))
            {
                // The checks for one bank run from 32 to 192 kHz, and each match overwrites the
                // slot, so if two rates name the same bank the later one wins. For example,
                // Bank32Khz and Bank96Khz both at Bank1 leave ":Rate96".
                if (pAccess.GetPropertyValue("BankSet", "Bank32Khz") == "Bank1")
                {
                     retStr[0] = ":Rate32";
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank48Khz") == "Bank1")
                {
                    retStr[0] = ":Rate48";
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank96Khz") == "Bank1")
                {
                    retStr[0] = ":Rate96";
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank192Khz") == "Bank1")
                {
                    retStr[0] = ":Rate192";
                }
                // Bank2 and Bank3 repeat the same pattern into slots 1 and 2.
                if (pAccess.GetPropertyValue("BankSet", "Bank32Khz") == "Bank2")
                {
                    retStr[1] = ":Rate32";
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank48Khz") == "Bank2")
                {
                    retStr[1] = ":Rate48";
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank96Khz") == "Bank2")
                {
                    retStr[1] = ":Rate96";
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank192Khz") == "Bank2")
                {
                    retStr[1] = ":Rate192";
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank32Khz") == "Bank3")
                {
                    retStr[2] = ":Rate32";
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank48Khz") == "Bank3")
                {
                    retStr[2] = ":Rate48";
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank96Khz") == "Bank3")
                {
                    retStr[2] = ":Rate96";
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank192Khz") == "Bank3")
                {
                    retStr[2] = ":Rate192";
                }
            }
            else
            {
                // When banking is off, the list holds one empty string. When banking is on but no
                // rate names any bank, the list is empty, so the two cases differ by item count.
                retStr = new string[] { string.Empty };
            }

            foreach (string strItr in retStr)
            {
                // Null slots are skipped. The empty string from the disabled branch is not null,
                // so it is kept.
                if (strItr != null) list.Add(strItr);
            }

            return list;
        }

        /// <summary>
        /// Returns true only when Model.ConnectionStatus is exactly "Connecting" and
        /// BankSet.CoefBanking is exactly "1". Any other status, a null or empty status, or an
        /// exception from either read gives false.
        /// </summary>
        public static bool isCoefBankingEnable(IPropertyAccess pAccess)
        {
            bool retVal=false;

            // Any exception thrown while reading is swallowed and leaves retVal false, so a failed
            // read behaves the same as banking being disabled.
            try
            {
                string connSts = (pAccess.GetPropertyValue("Model", "ConnectionStatus"));
                // The null check keeps Equals from being called on a null status.
                if (!string.IsNullOrEmpty(connSts) && connSts.Equals("Connecting"))
                {
                    retVal = (pAccess.GetPropertyValue("BankSet", "CoefBanking") == "1");
                }
            }
            catch { }
            
            return retVal;
        }
        
        /// <summary>
        /// Builds a map from bank name to the rate tag assigned to it, then narrows it to the bank
        /// picked by BankSelect. Example: Bank32Khz=Bank1, Bank48Khz=Bank2 and
        /// BankSelect=ManualBank2 gives {"Bank2": ":Rate48"}; under AutoBankON both entries stay.
        /// </summary>
        public static Dictionary<string, string> getBankCoefPropertiesMapping(IPropertyAccess pAccess)
        {
            Dictionary<string, string> list = new Dictionary<string, string>();

            if (isCoefBankingEnable(pAccess))
            {
                // As in the list version, a later rate for the same bank overwrites an earlier
                // one, so the 192 kHz check has the last word. The ContainsKey test lets the
                // overwrite happen without Add throwing on a duplicate key.
                if (pAccess.GetPropertyValue("BankSet", "Bank32Khz") == "Bank1")
                {
                    if (list.ContainsKey("Bank1")) list["Bank1"] = ":Rate32";
                    else list.Add("Bank1", ":Rate32");
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank48Khz") == "Bank1")
                {
                    if (list.ContainsKey("Bank1")) list["Bank1"] = ":Rate48";
                    else list.Add("Bank1", ":Rate48");
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank96Khz") == "Bank1")
                {
                    if (list.ContainsKey("Bank1")) list["Bank1"] = ":Rate96";
                    else list.Add("Bank1", ":Rate96");
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank192Khz") == "Bank1")
                {
                    if (list.ContainsKey("Bank1")) list["Bank1"] = ":Rate192";
                    else list.Add("Bank1", ":Rate192");
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank32Khz") == "Bank2")
                {
                    if (list.ContainsKey("Bank2")) list["Bank2"] = ":Rate32";
                    else list.Add("Bank2", ":Rate32");
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank48Khz") == "Bank2")
                {
                    if (list.ContainsKey("Bank2")) list["Bank2"] = ":Rate48";
                    else list.Add("Bank2", ":Rate48");
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank96Khz") == "Bank2")
                {
                    if (list.ContainsKey("Bank2")) list["Bank2"] = ":Rate96";
                    else list.Add("Bank2", ":Rate96");
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank192Khz") == "Bank2")
                {
                    if (list.ContainsKey("Bank2")) list["Bank2"] = ":Rate192";
                    else list.Add("Bank2", ":Rate192");
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank32Khz") == "Bank3")
                {
                    if (list.ContainsKey("Bank3")) list["Bank3"] = ":Rate32";
                    else list.Add("Bank3", ":Rate32");
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank48Khz") == "Bank3")
                {
                    if (list.ContainsKey("Bank3")) list["Bank3"] = ":Rate48";
                    else list.Add("Bank3", ":Rate48");
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank96Khz") == "Bank3")
                {
                    if (list.ContainsKey("Bank3")) list["Bank3"] = ":Rate96";
                    else list.Add("Bank3", ":Rate96");
                }
                if (pAccess.GetPropertyValue("BankSet", "Bank192Khz") == "Bank3")
                {
                    if (list.ContainsKey("Bank3")) list["Bank3"] = ":Rate192";
                    else list.Add("Bank3", ":Rate192");
                }
            }


            // When banking is off or no rate names any bank, the map is given a single
            // empty-string key mapped to an empty string instead of being returned empty. That key
            // matches none of Bank1, Bank2 or Bank3.
            if (list.Count <= 0)
            {
                list.Add(string.Empty, string.Empty);
            }
            else
            {
                // BankSelect is read as an enum index and cast to BankType, so this filter depends
                // on that index lining up with the enum's values.
                BankType type = (BankType)pAccess.GetEnumValue("BankSet", "BankSelect");

                // Only ManualBank1, ManualBank2 and ManualBank3 trim the map. Any other selection, such as
                // AutoBankON, keeps every mapped bank.
                if (type == BankType.ManualBank1)
                {
                    // A manual selection can remove every entry, for example ManualBank1 when only
                    // Bank2 and Bank3 are assigned. Unlike the empty case above, no placeholder is
                    // added afterwards, so the map can come back empty.
                    if (list.ContainsKey("Bank3")) list.Remove("Bank3"); 
                    if (list.ContainsKey("Bank2")) list.Remove("Bank2");
                }
                else if (type == BankType.ManualBank2)
                {
                    if (list.ContainsKey("Bank3")) list.Remove("Bank3"); 
                    if (list.ContainsKey("Bank1")) list.Remove("Bank1");
                }
                else if (type == BankType.ManualBank3)
                {
                    if (list.ContainsKey("Bank1")) list.Remove("Bank1");
                    if (list.ContainsKey("Bank2")) list.Remove("Bank2");
                }

            }

            return list;
        }

        /// <summary>
        /// Builds the control word from the bankType passed in, not from BankSelect. Bits 16-18
        /// carry the bank code (AutoBankON=3, ManualBank1=4, ManualBank2=5, ManualBank3=6), bits 8-15 the Bank1 rate
        /// and bits 0-7 the Bank2 rate. Example: ManualBank1 with Bank1 at ":Rate48" gives 0x00041000,
        /// which is written as 00 04 10 00.
        /// </summary>
        public static byte[] getDataToBeWrittenInBankingControlRegister(IPropertyAccess pAccess,BankType bankType)
        {
            // Starts at zero, and every later step only ORs bits in, so the bank code and the rate
            // bits sit in separate fields and never overwrite each other.
            UInt32 bankCntrlRegister = 0x00000000;
            if (isCoefBankingEnable(pAccess))
            {
                 // The map is trimmed by the stored BankSelect, not by bankType, so when the two
                 // differ the rate bits can be missing. For example, bankType ManualBank1 with
                 // BankSelect ManualBank2 leaves no Bank1 entry, and the result is 0x00040000
                 // only.
                 Dictionary<string, string> bankPropMapping = getBankCoefPropertiesMapping(pAccess);
                 string propVal = "";

                 if (bankType == BankType.AutoBankON)
                 {
                     bankCntrlRegister |= (0x00030000);
                 }
                 else if (bankType == BankType.ManualBank1)
                 {
                     bankCntrlRegister |= (0x00040000);
                 }
                 else if (bankType == BankType.ManualBank2)
                 {
                     bankCntrlRegister |= (0x00050000);
                 }
                 else if (bankType == BankType.ManualBank3)
                 {
                     bankCntrlRegister |= (0x00060000);
                 }
                 else
                 {
                     // Any bank type outside AutoBankON..ManualBank3 throws before any bytes are produced.
                     throw new Exception("Not a correct bank type");
                 }

                 // Bank1 uses one bit per rate, from 0x8000 for ":Rate32" down to 0x0100 for
                 // ":Rate192", and a tag not in the list adds nothing. The checks are separate
                 // ifs, but a string matches at most one of them, so at most one bit is set.
                 if (bankPropMapping.ContainsKey("Bank1"))
                 {
                     propVal = bankPropMapping["Bank1"];
                     if (propVal == ":Rate32")
                     {
                         bankCntrlRegister |= (0x00008000);
                     }
                     if (propVal == ":Rate38")
                     {
                         bankCntrlRegister |= (0x00004000);
                     }
                     if (propVal == ":Rate44")
                     {
                         bankCntrlRegister |= (0x00002000);
                     }
                     if (propVal == ":Rate48")
                     {
                         bankCntrlRegister |= (0x00001000);
                     }
                     if (propVal == ":Rate88")
                     {
                         bankCntrlRegister |= (0x00000800);
                     }
                     if (propVal == ":Rate96")
                     {
                         bankCntrlRegister |= (0x00000400);
                     }
                     if (propVal == ":Rate176")
                     {
                         bankCntrlRegister |= (0x00000200);
                     }
                     if (propVal == ":Rate192")
                     {
                         bankCntrlRegister |= (0x00000100);
                     }

                 }

                 // Bank2 uses the same rate order in the low byte, from 0x80 for ":Rate32" down to
                 // 0x01 for ":Rate192".
                 if (bankPropMapping.ContainsKey("Bank2"))
                 {
                     propVal = bankPropMapping["Bank2"];
                     if (propVal == ":Rate32")
                     {
                         bankCntrlRegister |= (0x00000080);
                     }
                     if (propVal == ":Rate38")
                     {
                         bankCntrlRegister |= (0x00000040);
                     }
                     if (propVal == ":Rate44")
                     {
                         bankCntrlRegister |= (0x00000020);
                     }
                     if (propVal == ":Rate48")
                     {
                         bankCntrlRegister |= (0x00000010);
                     }
                     if (propVal == ":Rate88")
                     {
                         bankCntrlRegister |= (0x00000008);
                     }
                     if (propVal == ":Rate96")
                     {
                         bankCntrlRegister |= (0x00000004);
                     }
                     if (propVal == ":Rate176")
                     {
                         bankCntrlRegister |= (0x00000002);
                     }
                     if (propVal == ":Rate192")
                     {
                         bankCntrlRegister |= (0x00000001);
                     }

                 }

                 if (bankPropMapping.ContainsKey("Bank3"))
                 {
                     propVal = bankPropMapping["Bank3"];
                 }
                
              
            }
            else
            {
                // With banking off, the word is 0x0000FF00, written as 00 00 FF 00: every Bank1
                // rate bit is set and there is no bank code.
                bankCntrlRegister = 0x00FF00;
            }

            int size = 4;
            byte[] arrData = new byte[size];
            
            // Bytes are packed most significant first. The top byte is zero for every value this
            // method builds, because the highest bank code is 0x00060000.
            arrData[0] = (byte)((bankCntrlRegister & 0xff000000) >> 24);
            arrData[1] = (byte)((bankCntrlRegister & 0x00ff0000) >> 16);
            arrData[2] = (byte)((bankCntrlRegister & 0x0000ff00) >> 8);
            arrData[3] = (byte)((bankCntrlRegister & 0x000000ff));
            
            return arrData;
        }

        /// <summary>
        /// A write is needed only when banking is enabled and BankSelect is AutoBankON.
        /// </summary>
        public static bool isBankControlWriteNeeded(IPropertyAccess pAccess)
        {
            bool retVal = false;
            if (isCoefBankingEnable(pAccess))
            {
                // Uses the same enum-index cast as getBankCoefPropertiesMapping. An index outside
                // the known values just yields false here, whereas
                // getDataToBeWrittenInBankingControlRegister(pAccess) throws on it.
                BankType bankType = (BankType)pAccess.GetEnumValue("BankSet", "BankSelect");

                if (bankType == BankType.AutoBankON)
                {
                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Takes the bank from BankSelect and uses a different bank code from the overload above:
        /// AutoBankON=3, ManualBank1=0, ManualBank2=1, ManualBank3=2. Example: ManualBank2 with Bank2 at ":Rate96" gives
        /// 0x00010004, which is written as 00 01 00 04.
        /// </summary>
        public static byte[] getDataToBeWrittenInBankingControlRegister(IPropertyAccess pAccess)
        {
            UInt32 bankCntrlRegister = 0x00000000;
            if (isCoefBankingEnable(pAccess))
            {
                // The bank code and the map trimming both come from BankSelect, so a manual
                // selection yields rate bits only for that bank. For example, ManualBank3 keeps
                // only Bank3, whose rate adds no bits, giving 0x00020000.
                BankType bankType = (BankType)pAccess.GetEnumValue("BankSet", "BankSelect");
                Dictionary<string, string> bankPropMapping = getBankCoefPropertiesMapping(pAccess);
                string propVal = "";

                // ManualBank1 adds no bank bits, so its code is 0.
                if (bankType == BankType.AutoBankON)
                {
                    bankCntrlRegister |= (0x00030000);
                }
                else if (bankType == BankType.ManualBank1)
                {
                }
                else if (bankType == BankType.ManualBank2)
                {
                    bankCntrlRegister |= (0x00010000);
                }
                else if (bankType == BankType.ManualBank3)
                {
                    bankCntrlRegister |= (0x00020000);
                }
                else
                {
                    // An index outside the four handled values throws, so no bytes are returned
                    // for it.
                    throw new Exception("Not a correct bank type");
                }

                // Unlike the overload above, this is an else-if chain. A Bank1 tag outside the
                // listed rates sets all eight Bank1 bits (0xFF00), the same byte the disabled case
                // writes.
                if (bankPropMapping.ContainsKey("Bank1"))//coef rate
                {
                    propVal = bankPropMapping["Bank1"];
                    if (propVal == ":Rate32")
                    {
                        bankCntrlRegister |= (0x00008000);
                    }
                    else if (propVal == ":Rate38")
                    {
                        bankCntrlRegister |= (0x00004000);
                    }
                    else if (propVal == ":Rate44")
                    {
                        bankCntrlRegister |= (0x00002000);
                    }
                    else if (propVal == ":Rate48")
                    {
                        bankCntrlRegister |= (0x00001000);
                    }
                    else if (propVal == ":Rate88")
                    {
                        bankCntrlRegister |= (0x00000800);
                    }
                    else if (propVal == ":Rate96")
                    {
                        bankCntrlRegister |= (0x00000400);
                    }
                    else if (propVal == ":Rate176")
                    {
                        bankCntrlRegister |= (0x00000200);
                    }
                    else if (propVal == ":Rate192")
                    {
                        bankCntrlRegister |= (0x00000100);
                    }
                    else
                    {
                        bankCntrlRegister |= (0x0000FF00);
                    }

                }

                // Bank2 has no such fallback: a tag outside the listed rates adds no bits.
                if (bankPropMapping.ContainsKey("Bank2"))//coef rate
                {
                    propVal = bankPropMapping["Bank2"];
                    if (propVal == ":Rate32")
                    {
                        bankCntrlRegister |= (0x00000080);
                    }
                    else if (propVal == ":Rate38")
                    {
                        bankCntrlRegister |= (0x00000040);
                    }
                    else if (propVal == ":Rate44")
                    {
                        bankCntrlRegister |= (0x00000020);
                    }
                    else if (propVal == ":Rate48")
                    {
                        bankCntrlRegister |= (0x00000010);
                    }
                    else if (propVal == ":Rate88")
                    {
                        bankCntrlRegister |= (0x00000008);
                    }
                    else if (propVal == ":Rate96")
                    {
                        bankCntrlRegister |= (0x00000004);
                    }
                    else if (propVal == ":Rate176")
                    {
                        bankCntrlRegister |= (0x00000002);
                    }
                    else if (propVal == ":Rate192")
                    {
                        bankCntrlRegister |= (0x00000001);
                    }

                }

                if (bankPropMapping.ContainsKey("Bank3"))//coef rate
                {
                    propVal = bankPropMapping["Bank3"];
                }

            }
            else
            {
                // Banking off gives 0x0000FF00 here too, so both overloads produce 00 00 FF 00 in
                // that case.
                bankCntrlRegister = 0x00FF00;
            }

            int size = 4;
            byte[] arrData = new byte[size];

            // Uses the same most-significant-first packing. The top byte is zero here as well,
            // because no bit above 0x00030000 is ever set.
            arrData[0] = (byte)((bankCntrlRegister & 0xff000000) >> 24);
            arrData[1] = (byte)((bankCntrlRegister & 0x00ff0000) >> 16);
            arrData[2] = (byte)((bankCntrlRegister & 0x0000ff00) >> 8);
            arrData[3] = (byte)((bankCntrlRegister & 0x000000ff));
              
            return arrData;
        }
    }
}
