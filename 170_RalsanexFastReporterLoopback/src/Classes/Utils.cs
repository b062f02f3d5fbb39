using Ralsanex.FastReporter.Common.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Loopback.Classes
{
    /// <summary>
    ///Contains different tools and utilities used by various loop back classes for  <br/>
    ///1.Loopback file name generator. <br/>
    ///2.Loopback header creation.<br/>
    ///3.Data validations.<br/>
    ///4.Indexing files with identical name.
    /// </summary>
    internal class Utils
    {
        /// <summary>
        /// Collection of loopback naming separators.
        /// </summary>
        internal static readonly Object[] Separators = { ServiceRepository.CommonResourceManager.GetString("None"), "-", Resources.Space, Constants.SEMI_COLON.ToString(), ",", "_" };

        /// <summary>
        /// Turns a separator entry picked from the list into the text placed in the name: "None"
        /// gives an empty string and the localized space entry gives " ".
        /// </summary>
        internal static string GetSeparator(string text)
        {
            String seperator = string.Empty;
            if (!text.Equals(ServiceRepository.CommonResourceManager.GetString("None")))
            {
                if (text.Equals(Resources.Space))
                {
                    seperator = " ";
                }
                else
                {
                    // Every other entry, such as "-" or "_", is used as it is.
                    seperator = text;
                }
            }
            return seperator;
        }

        /// <summary>
        /// To get indexed file name when an identical file exists with the same name.
        /// </summary>
        /// <param name="fileName">File name to be tested</param>
        /// <param name="extension">File extension</param>
        /// <param name="folderPath">Directory path</param>
        /// <param name="filesToBeCreated">Collection of file names(new loopback files names to be created)</param>
        internal static void GetIndexedFileNameIfFileExists(ref string fileName, string extension, string folderPath, List<String> filesToBeCreated)
        {
            int fileExtension = 0;
            // The extension must already include its dot, because it is appended directly to the
            // name.
            string newFilename = fileName + extension;
            string fileFullPath = Path.Combine(folderPath, newFilename);
            // A name is taken if it exists on disk or was already planned in this run; planned
            // names are compared without regard to case.
            if (File.Exists(fileFullPath) || filesToBeCreated.Contains(newFilename, StringComparer.OrdinalIgnoreCase))
            {
                do
                {
                    fileExtension++;
                    // A counter is added before the extension until the name is free, e.g. "L1"
                    // with ".sor" becomes "L1~1.sor", then "L1~2.sor".
                    newFilename = string.Format("{0}~{1}{2}", fileName, fileExtension, extension);
                    fileFullPath = Path.Combine(folderPath, newFilename);
                } while (File.Exists(fileFullPath) || filesToBeCreated.Contains(newFilename, StringComparer.OrdinalIgnoreCase));
            }
            // The returned name includes the extension.
            fileName = newFilename;
            // The chosen name is recorded, so later calls in the same batch won't pick it again.
            filesToBeCreated.Add(newFilename);
        }

        /// <summary>
        ///Checks whether string is a valid link identifier.
        /// </summary>
        /// <param name="identifier">Link identifier input</param>
        /// <param name="formattedString">Standardized value of input</param>
        /// <returns>boolean including validity</returns>
        internal static bool IsValidPairedIdentifierValue(string identifier, out string formattedString)
        {
            bool result = false;
            formattedString = string.Empty;
            // A null identifier throws here.
            string[] splitString = identifier.Split(Constants.SEMI_COLON);
            // Only two or four values are accepted, e.g. "A;B" or "A;B;C;D"; any other count is
            // rejected.
            if (splitString.Length == 2 || splitString.Length == 4)
            {
                if (splitString.Length == 2)
                {
                    string pair1 = splitString[0].Trim();
                    string pair2 = splitString[1].Trim();
                    // Both parts must be non-empty and different, e.g. " A ; B " gives "A;B",
                    // while "A;A" fails.
                    if (!String.IsNullOrEmpty(pair1) && !String.IsNullOrEmpty(pair2) && pair1 != pair2)
                    {
                        formattedString = pair1 + Constants.SEMI_COLON + pair2;
                        result = true;
                    }
                }
                else
                {
                    string pair11 = splitString[0].Trim();
                    string pair12 = splitString[1].Trim();
                    string pair21 = splitString[2].Trim();
                    string pair22 = splitString[3].Trim();
                    // Only these four pairs must differ, so values 1 and 4 may match, as may 2 and
                    // 3; "A;B;C;A" is accepted.
                    if (!String.IsNullOrEmpty(pair11) && !String.IsNullOrEmpty(pair12) && !String.IsNullOrEmpty(pair21) && !String.IsNullOrEmpty(pair22) && pair11 != pair12 && pair11 != pair21 && pair12 != pair22 && pair21 != pair22)
                    {
                        formattedString = pair11 + Constants.SEMI_COLON + pair12 + Constants.SEMI_COLON + pair21 + Constants.SEMI_COLON + pair22;
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Joins the wavelengths with commas, e.g. ["1310","1550"] gives "1310,1550"; a null or
        /// empty list gives an empty string.
        /// </summary>
        internal static string GetWavelengthToDisplay(List<string> list)
        {
            string groupWavelength = string.Empty;
            if (list != null && list.Count > 0)
            {
                string displayWavelength = string.Empty;
                if (list.Count > 0)
                {
                    foreach (string value in list)
                    {
                        displayWavelength += value;
                        displayWavelength += ",";
                    }
                }
                // Trim drops the last comma, and also any comma at the start of the first value or
                // the end of the last one.
                groupWavelength = displayWavelength.Trim(",".ToCharArray());
            }
            return groupWavelength;
        }
    }
}
