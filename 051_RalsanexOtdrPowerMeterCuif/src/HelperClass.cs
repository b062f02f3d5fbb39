/*
 * Static helpers that turn the power meter instrument's wavelength lists into entries for
 * selection lists, and parse a chosen entry back into wavelength strings. Both list builders
 * choose their source the same way. When the instrument manager reports CanCombinePONWavelengths
 * and the ShowCWDMWavelengths setting is off, they read PONWavelengths; otherwise they read
 * AllWavelengths. CreatePowerMeterWavelengthsdataSource formats entries as "{wavelength} {unit}"
 * or "{first} + {second} {unit}", and GetWavelngths reverses exactly that format.
 * GetMultilingualText supplies the unit texts, and Constant.POWER_UNIT reads the power unit once
 * from it.
 */
namespace Ralsanex.Otdr.PowerMeter.Cuif
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Ralsanex.Kernos;
    using OLM.Framework;
    using Ralsanex.Umm;
   

    /// <summary>
    /// Class to keep static method
    /// </summary>
    internal static class HelperClass
    {
        #region Constants

        /// <summary>
        /// Plus Symbol
        /// </summary>
        private const string PlUS = "+";
        #endregion

        #region Public Methods
        /// <summary>
        /// Method to set label font
        /// </summary>
        /// <returns>Label Font</returns>
        public static System.Drawing.Font GetLabelFont()
        {
            // Each call creates a new Font, which the caller owns and may dispose.
            return new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        }
   
        /// <summary>
        /// Method to convert the ports to combinations,
        /// if there are selected ports
        /// </summary>
        /// <param name="wavelengthsColllection"></param>
        /// <returns></returns>
        public static void CreatePowerMeterWavelengthsdataSource(Dictionary<string, object> wavelengthsColllection)
        {
            // Entries are added with Dictionary.Add, so the caller must pass a dictionary that
            // holds none of these keys yet; a second call on the same dictionary throws
            // ArgumentException at the first repeated entry. Key and value are the same display
            // string for every entry except No wavelength.
            if (ServiceRepository.PowermeterInstrumentManager.CanCombinePONWavelengths == true)
            {
                // With ShowCWDMWavelengths on, no combinations are offered and the full
                // AllWavelengths list is shown, the same as in the non-combining branch.
                if (Properties.PowerMeter.Default.ShowCWDMWavelengths)
                //if shows all
                {
                    foreach (string wavelength in ServiceRepository.PowermeterInstrumentManager.AllWavelengths.Values)
                    {
                        string wavelengthForCombo = string.Format("{0} {1}", wavelength, Properties.Resources.nm);
                        wavelengthsColllection.Add(wavelengthForCombo, wavelengthForCombo);
                    }
                }
                    //if supports combinations
                else
                {
                    // No reset is needed between pairs, because every TryGetValue below uses a key
                    // taken from the same collection and so always finds it.
                    string first = string.Empty;
                    string second = string.Empty;
                    foreach (string wavelength in ServiceRepository.PowermeterInstrumentManager.PONWavelengths.Values)
                    {
                        string wavelengthForCombo = string.Format("{0} {1}", wavelength, Properties.Resources.nm);
                        wavelengthsColllection.Add(wavelengthForCombo, wavelengthForCombo);
                    }
                    // j starts at i + 1, so each unordered pair appears once and no wavelength is
                    // paired with itself. For three PON wavelengths A, B and C this adds A + B, A
                    // + C and B + C after the three single entries, six entries before No
                    // wavelength.
                    for (int i = 0; i < ServiceRepository.PowermeterInstrumentManager.PONWavelengths.Keys.Count; i++)
                    {
                        for (int j = i + 1; j < ServiceRepository.PowermeterInstrumentManager.PONWavelengths.Keys.Count; j++)
                        {

                            ServiceRepository.PowermeterInstrumentManager.PONWavelengths.TryGetValue(ServiceRepository.PowermeterInstrumentManager.PONWavelengths.Keys[i], out first);
                            ServiceRepository.PowermeterInstrumentManager.PONWavelengths.TryGetValue(ServiceRepository.PowermeterInstrumentManager.PONWavelengths.Keys[j], out second);
                            // The unit text follows only the second value; GetWavelngths relies on
                            // this when it keeps the part before the plus sign unchanged.
                            string wavelengthForCombo = string.Format("{0} + {1} {2}", first, second, Properties.Resources.nm);
                            wavelengthsColllection.Add(wavelengthForCombo, wavelengthForCombo);
                        }
                    }
                }

            }
            else
            {
                foreach (string wavelength in ServiceRepository.PowermeterInstrumentManager.AllWavelengths.Values)
                {
                    string wavelengthForCombo = string.Format("{0} {1}", wavelength, Properties.Resources.nm);
                    wavelengthsColllection.Add(wavelengthForCombo, wavelengthForCombo);
                }
            }

            // The ContainsKey check keeps a caller's existing No wavelength entry from throwing
            // here; its key is the constant while its value is the localized text.
            if (!wavelengthsColllection.ContainsKey(Constant.NO_WAVELENGTH))
            {
                wavelengthsColllection.Add(Constant.NO_WAVELENGTH, Properties.Resources.NoWavelength);
            }
        }





        /// <summary>
        /// returns the list of wavelengths to be accquried from the user selection of wavelength
        /// </summary>
        /// <param name="wavelength"></param>
        /// <returns></returns>
        public static List<string> GetWavelngths(string wavelength)
        {
            string[] strsplit = new string[2];
            List<string> selectedWavelengths = new List<string>();
            // The input must not be null, since Contains is called on it. In a combined entry only
            // the second part carries the unit, so the first part is kept as split, including its
            // trailing space.
            if (wavelength.Contains(PlUS))
            {
                // A string that contains '+' always splits into at least two parts; with more than
                // one '+', parts after the second are ignored.
                strsplit = wavelength.Split(PlUS.ToCharArray());
                if (strsplit.Length > 1)
                {
                    selectedWavelengths.Add(strsplit[0]);
                    GetFinalWavelengthForAcquistion(strsplit[1], ref selectedWavelengths); 
                }
            }
            else
            { 
                // A single entry that lacks the unit text adds nothing, so the caller gets an
                // empty list.
                GetFinalWavelengthForAcquistion(wavelength, ref selectedWavelengths);
            }
            return selectedWavelengths;
        }

        /// <summary>
        /// Method to remove the string "nm" from wavelength
        /// </summary>
        /// <param name="wavelength"></param>
        private static void GetFinalWavelengthForAcquistion(string wavelength, ref List<string> selectedWavelengths)
        {
            // Split treats the unit text as a set of separator characters, not as a substring, and
            // index 0 is everything before the first of them. With a unit text of "nm", " 1550 nm"
            // yields " 1550 ", spaces kept, because nothing here trims.
            if (wavelength.Contains(Properties.Resources.nm))
            {
                selectedWavelengths.Add(wavelength.Split(Properties.Resources.nm.ToCharArray())[0]);
            }
        }
        /// <summary>
        /// Method to Create the powermetersupported wavelength list
        /// </summary>
        public static void CreatePowerMeterWavelengthList(Dictionary<string, object> waveLengthList, out string firstWavelength)
        {
            // Same source choice as CreatePowerMeterWavelengthsdataSource, but the entries are
            // bare values with no unit and no combinations. firstWavelength is the first value of
            // the chosen collection, or stays empty when that collection is empty. Add throws on a
            // key already in waveLengthList.
            firstWavelength = string.Empty;

            if (ServiceRepository.PowermeterInstrumentManager.CanCombinePONWavelengths == true)
            {
                if (Properties.PowerMeter.Default.ShowCWDMWavelengths)
                //if shows all
                {
                    foreach (string wavelength in ServiceRepository.PowermeterInstrumentManager.AllWavelengths.Values)
                    {
                            waveLengthList.Add(wavelength, wavelength);
                        
                   }
                    if (ServiceRepository.PowermeterInstrumentManager.AllWavelengths.Values.Count > 0)
                    {
                        firstWavelength = ServiceRepository.PowermeterInstrumentManager.AllWavelengths.Values[0];
                    }
                }
                    //if supports combinations
                else
                {
                    foreach (string wavelength in ServiceRepository.PowermeterInstrumentManager.PONWavelengths.Values)
                    {
                        waveLengthList.Add(wavelength, wavelength);
                    }
                    if (ServiceRepository.PowermeterInstrumentManager.PONWavelengths.Values.Count >0)
                    {
                        firstWavelength = ServiceRepository.PowermeterInstrumentManager.PONWavelengths.Values[0];
                    }
                }

            }
            else
            {
                foreach (string value in ServiceRepository.PowermeterInstrumentManager.AllWavelengths.Values)
                {
                    waveLengthList.Add(value, value);
                }
                if (ServiceRepository.PowermeterInstrumentManager.AllWavelengths.Values.Count > 0)
                {
                    firstWavelength = ServiceRepository.PowermeterInstrumentManager.AllWavelengths.Values[0];
                }
            }
            
        }

        
        /// <summary>
        /// Method to create the powermeter supported wavelength list
        /// </summary>
        /// <returns>Supported wavelength list</returns>
         public static Hashtable CreateSupportedPowerMeterWavelengthList()
         {
             // Unlike the two list builders, this always reads AllWavelengths whatever the
             // combination setting is; Hashtable.Add throws if two values are equal.
             Hashtable selectedList = new Hashtable();
            
             foreach (string value in ServiceRepository.PowermeterInstrumentManager.AllWavelengths.Values)
             {
                 selectedList.Add(value, value);
             }
             return selectedList;
         }

        /// <summary>
         /// Method to return General wavelength
         //Eg 1550+1310,1550+1490 Format - as expected by the powermeter
        /// </summary>
        /// <param name="waveLength"></param>
        /// <returns></returns>
         public static double GetOriginalWavelength(string waveLength)
         {
             // The lookup is by exact key, so spacing or unit text in the argument must match the
             // keys of WavelengthsinOriginalFormat.
             return ServiceRepository.PowermeterInstrumentManager.WavelengthsinOriginalFormat[waveLength];
         }

        /// <summary>
        /// Method to convert the different unit to multilingual in the manner required like dBm displayed as dBm
        /// nm instead of NM
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
         public static String GetMultilingualText(Unit unit)
         {
             String text = String.Empty;
             // Only Unit.W and Unit.m are mapped, to the dBm and nm resource texts; any other unit
             // yields an empty string. The trim strips padding in the resource text.
             switch (unit)
             {
                 case Unit.W:
                     text = Properties.Resources.dBm;
                     break;

                 case Unit.m:
                     text = Properties.Resources.nm;
                     break;
             }
             return text.Trim();
         }
        #endregion Public Methods



     
    }
}
