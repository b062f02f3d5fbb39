using System;
using System.Globalization;

using Ralsanex.Kernos.Optical;

namespace Ralsanex.Mxp.Module.Common.Summary
{
    /// <summary>
    /// Class used to get some specific values from different sources.
    /// </summary>
    public static class TestInfoData
    {
        #region Private Member Variables
        /// <summary>
        /// Limit for a single field and for the combined length that triggers trimming in the
        /// two-end merge.
        /// </summary>
        private const int MAX_NUMBER_OF_CHARACTERS = 256;
        /// <summary>
        /// Per-end limit used when a merged value would exceed MAX_NUMBER_OF_CHARACTERS. Two halves
        /// plus the ";" separator give at most 123 + 1 + 123 = 247 characters.
        /// </summary>
        private const int MAX_NUMBER_OF_CHARACTERS_BY_HALF = 123;
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets a string with no more letter then maxNumberOfCharacters.
        /// </summary>
        /// <param name="info">The string to restrict.</param>
        /// <returns>The restrict string.</returns>
        public static string RestrictNumberOfCharaters(string info)
        {
            return RestrictNumberOfCharaters(info, MAX_NUMBER_OF_CHARACTERS);
        }

        /// <summary>
        /// Gets a string with no more letter then maxNumberOfCharacters.
        /// </summary>
        /// <param name="info">The string to restrict.</param>
        /// <param name="maxNumberOfCharacters">The maximum number of characters allowed in the string.</param>
        /// <returns>The restrict string.</returns>
        public static string RestrictNumberOfCharaters(string info, int maxNumberOfCharacters)
        {
            // A string of exactly maxNumberOfCharacters characters takes this branch, but
            // Substring returns it unchanged. Only longer strings are shortened, e.g. 300
            // characters with a limit of 256 become the first 256.
            if (info.Length >= maxNumberOfCharacters)
            {
                return info.Substring(0, maxNumberOfCharacters);
            }

            return info;
        }

        /// <summary>
        /// Gets a string with no more letter then MAX_NUMBER_OF_CHARACTERS. This method is used when infos need to be concatenated.
        /// </summary>
        /// <param name="infoA">A string to restrict.</param>
        /// <param name="infoB">A string to restrict.</param>
        /// <returns>The restrict string.</returns>
        public static string RestrictNumberOfCharaters(string infoA, string infoB)
        {
            // Trimming starts when the two raw lengths add up to more than 256, or when the merged
            // text with the ";" added by ConcatInfo would be longer than 256 characters.
            if (((infoA.Length + infoB.Length)) > MAX_NUMBER_OF_CHARACTERS || ConcatInfo(infoA, infoB).Length > MAX_NUMBER_OF_CHARACTERS)
            {
                // Each end is cut to 123 characters on its own, so a short end keeps its full
                // text, e.g. 10 + 300 becomes 10 + 123. The trimmed pair is then merged, so equal
                // or empty values still collapse to a single value.
                return ConcatInfo(RestrictNumberOfCharaters(infoA, MAX_NUMBER_OF_CHARACTERS_BY_HALF), RestrictNumberOfCharaters(infoB, MAX_NUMBER_OF_CHARACTERS_BY_HALF));
            }

            // Below the limit the values are only merged. Identical or empty values do not produce
            // a separator.
            return ConcatInfo(infoA, infoB);
        }

        /// <summary>
        /// Gets the serial number info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="unit">A UnitInformation object.</param>
        /// <returns>The serial number.</returns>
        public static string GetSerialNumber(UnitInformation unit)
        {
            if (unit == null)
            {
                return string.Empty;
            }
            return unit.SerialNumber;
        }

        /// <summary>
        /// Gets the model info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="unit">A UnitInformation object.</param>
        /// <returns>The model name.</returns>
        public static string GetModel(UnitInformation unit)
        {
            if (unit == null)
            {
                return string.Empty;
            }
            return unit.ModelName;
        }

        /// <summary>
        /// Gets the customer name to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="jobInfo">A JobInformation object.</param>
        /// <returns>The customer name.</returns>
        public static string GetCustomerName(JobInformation jobInfo)
        {
            return GetCustomerName(jobInfo, null);
        }

        /// <summary>
        /// Gets the customer name to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="jobInfoA">A JobInformation object.</param>
        /// <param name="jobInfoB">A JobInformation object.</param>
        /// <returns>The customer name.</returns>
        public static string GetCustomerName(JobInformation jobInfoA, JobInformation jobInfoB)
        {
            // This is the merge pattern shared by the job, cable and fibre getters. A lone end is
            // returned as it is, untrimmed. Two ends are merged A first, then B, and trimmed. No
            // ends gives an empty string.
            if ((jobInfoA != null) || (jobInfoB != null))
            {
                if (jobInfoA == null)
                {
                    // A value from a single end is returned without any length limit, even when it
                    // is longer than 256 characters.
                    return jobInfoB.CustomerName;
                }

                if (jobInfoB != null)
                {
                    return RestrictNumberOfCharaters(jobInfoA.CustomerName, jobInfoB.CustomerName);
                }

                return jobInfoA.CustomerName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the job id info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="jobInfo">A JobInformation object.</param>
        /// <returns>The job id.</returns>
        public static string GetJobId(JobInformation jobInfo)
        {
            return GetJobId(jobInfo, null);
        }

        /// <summary>
        /// Gets the job id info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="jobInfoA">A JobInformation object.</param>
        /// <param name="jobInfoB">A JobInformation object.</param>
        /// <returns>The job id.</returns>
        public static string GetJobId(JobInformation jobInfoA, JobInformation jobInfoB)
        {
            if ((jobInfoA != null) || (jobInfoB != null))
            {
                if (jobInfoA == null)
                {
                    return jobInfoB.Id;
                }

                if (jobInfoB != null)
                {
                    return RestrictNumberOfCharaters(jobInfoA.Id, jobInfoB.Id);
                }

                return jobInfoA.Id;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the company name info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="jobInfo">A JobInformation object.</param>
        /// <returns>The company name.</returns>
        public static string GetCompanyName(JobInformation jobInfo)
        {
            return GetCompanyName(jobInfo, null);
        }

        /// <summary>
        /// Gets the company name info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="jobInfoA">A JobInformation object.</param>
        /// <param name="jobInfoB">A JobInformation object.</param>
        /// <returns>The company name.</returns>
        public static string GetCompanyName(JobInformation jobInfoA, JobInformation jobInfoB)
        {
            if ((jobInfoA != null) || (jobInfoB != null))
            {
                if (jobInfoA == null)
                {
                    return jobInfoB.CompanyName;
                }

                if (jobInfoB != null)
                {
                    return RestrictNumberOfCharaters(jobInfoA.CompanyName, jobInfoB.CompanyName);
                }

                return jobInfoA.CompanyName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the maintenance reason info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="jobInfo">A JobInformation object.</param>
        /// <returns>The maintenance reason.</returns>
        public static string GetMaintenanceReason(JobInformation jobInfo)
        {
            return GetMaintenanceReason(jobInfo, null);
        }

        /// <summary>
        /// Gets the maintenance reason info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="jobInfoA">A JobInformation object.</param>
        /// <param name="jobInfoB">A JobInformation object.</param>
        /// <returns>The maintenance reason.</returns>
        public static string GetMaintenanceReason(JobInformation jobInfoA, JobInformation jobInfoB)
        {
            if ((jobInfoA != null) || (jobInfoB != null))
            {
                if (jobInfoA == null)
                {
                    return jobInfoB.MaintenanceReason;
                }

                if (jobInfoB != null)
                {
                    return RestrictNumberOfCharaters(jobInfoA.MaintenanceReason, jobInfoB.MaintenanceReason);
                }

                return jobInfoA.MaintenanceReason;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the cable for the Mxp test recipe file.
        /// </summary>
        /// <param name="cableInfo">A CableInformation object.</param>
        /// <param name="customIds">A CustomIDCollection object.</param>
        /// <returns>The cable id.</returns>
        public static string GetCableId(CableInformation cableInfo, CustomIDCollection customIds)
        {
            // The Id from the information object takes priority. The custom IDs are searched only
            // when that Id is empty or the object is absent.
            if ((cableInfo != null) && !string.IsNullOrEmpty(cableInfo.Id))
            {
                return cableInfo.Id;
            }
            else if (customIds != null && customIds.Count > 0)
            {
                foreach (CustomID customId in customIds)
                {
                    // The name is matched without regard to case, in two spellings: "CABLEID" and
                    // "CABLE ID". The first matching entry wins, so later duplicates are ignored.
                    if (!string.IsNullOrEmpty(customId.Name) && ((string.Compare("CABLEID", customId.Name, StringComparison.InvariantCultureIgnoreCase) == 0) || (string.Compare("CABLE ID", customId.Name, StringComparison.InvariantCultureIgnoreCase) == 0)))
                    {
                        return customId.Value;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the cable info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="cableInfoA">A CableInformation object.</param>
        /// <param name="customIdsA">A CustomIDCollection object.</param>
        /// <param name="cableInfoB">A CableInformation object.</param>
        /// <param name="customIdsB">A CustomIDCollection object.</param>
        /// <returns>The cable id.</returns>
        public static string GetCableId(CableInformation cableInfoA, CustomIDCollection customIdsA, CableInformation cableInfoB, CustomIDCollection customIdsB)
        {
            // An end counts as present only when both its information object and its custom ID
            // collection are non-null. If neither end meets this, the result is empty.
            if ((cableInfoA != null && customIdsA != null) || (cableInfoB != null && customIdsB != null))
            {
                // End B supplies nothing here, so end A alone is used: its Id first, then its
                // first matching custom ID.
                if (cableInfoB == null && customIdsB == null)
                {
                    if (!string.IsNullOrEmpty(cableInfoA.Id))
                    {
                        return cableInfoA.Id;
                    }
                    else if (customIdsA.Count > 0)
                    {
                        foreach (CustomID customId in customIdsA)
                        {
                            if (!string.IsNullOrEmpty(customId.Name) && ((string.Compare("CABLEID", customId.Name, StringComparison.InvariantCultureIgnoreCase) == 0) || (string.Compare("CABLE ID", customId.Name, StringComparison.InvariantCultureIgnoreCase) == 0)))
                            {
                                return customId.Value;
                            }
                        }
                    }

                    return string.Empty;
                }

                // This is the mirror case. End A supplies nothing, so end B alone is used in the
                // same order.
                if (cableInfoA == null && customIdsA == null)
                {
                    if (!string.IsNullOrEmpty(cableInfoB.Id))
                    {
                        return cableInfoB.Id;
                    }
                    else if (customIdsB.Count > 0)
                    {
                        foreach (CustomID customId in customIdsB)
                        {
                            if (!string.IsNullOrEmpty(customId.Name) && ((string.Compare("CABLEID", customId.Name, StringComparison.InvariantCultureIgnoreCase) == 0) || (string.Compare("CABLE ID", customId.Name, StringComparison.InvariantCultureIgnoreCase) == 0)))
                            {
                                return customId.Value;
                            }
                        }
                    }

                    return string.Empty;
                }

                // A non-empty Id on either end is enough to settle the result from the Ids alone.
                // The merge drops an empty side, and the custom IDs are not consulted.
                if (!string.IsNullOrEmpty(cableInfoA.Id) || !string.IsNullOrEmpty(cableInfoB.Id))
                {
                    return RestrictNumberOfCharaters(cableInfoA.Id, cableInfoB.Id);
                }

                // End B has no custom IDs, so only the first match in end A can give a value.
                if (customIdsB.Count == 0)
                {
                    foreach (CustomID idA in customIdsA)
                    {
                        if (!string.IsNullOrEmpty(idA.Name) && ((string.Compare("CABLEID", idA.Name, StringComparison.InvariantCultureIgnoreCase) == 0) || (string.Compare("CABLE ID", idA.Name, StringComparison.InvariantCultureIgnoreCase) == 0)))
                        {
                            return idA.Value;
                        }
                    }

                    return string.Empty;
                }

                // Only a match in end A starts the merge. That match is combined with the first
                // match in end B, or returned alone if end B has none. When end A has no match,
                // end B's custom IDs are not searched.
                foreach (CustomID idA in customIdsA)
                {
                    if (!string.IsNullOrEmpty(idA.Name) && ((string.Compare("CABLEID", idA.Name, StringComparison.InvariantCultureIgnoreCase) == 0) || (string.Compare("CABLE ID", idA.Name, StringComparison.InvariantCultureIgnoreCase) == 0)))
                    {
                        foreach (CustomID idB in customIdsB)
                        {
                            if (!string.IsNullOrEmpty(idB.Name) && ((string.Compare("CABLEID", idB.Name, StringComparison.InvariantCultureIgnoreCase) == 0) || (string.Compare("CABLE ID", idB.Name, StringComparison.InvariantCultureIgnoreCase) == 0)))
                            {
                                return RestrictNumberOfCharaters(idA.Value, idB.Value);
                            }
                        }

                        return idA.Value;
                    }
                }

                return string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the cable manufacturer info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="cableInfo">A CableInformation object.</param>
        /// <returns>The cable manufacturer.</returns>
        public static string GetCableManufacturer(CableInformation cableInfo)
        {
            return GetCableManufacturer(cableInfo, null);
        }

        /// <summary>
        /// Gets the cable manufacturer info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="cableInfoA">A CableInformation object.</param>
        /// <param name="cableInfoB">A CableInformation object.</param>
        /// <returns>The cable manufacturer.</returns>
        public static string GetCableManufacturer(CableInformation cableInfoA, CableInformation cableInfoB)
        {
            if ((cableInfoA != null) || (cableInfoB != null))
            {
                if (cableInfoA == null)
                {
                    return cableInfoB.Manufacturer;
                }

                if (cableInfoB != null)
                {
                    return RestrictNumberOfCharaters(cableInfoA.Manufacturer, cableInfoB.Manufacturer);
                }

                return cableInfoA.Manufacturer;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the cable type info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="cableInfo">A CableInformation object.</param>
        /// <returns>The cable type.</returns>
        public static string GetCableType(CableInformation cableInfo)
        {
            return GetCableType(cableInfo, null);
        }

        /// <summary>
        /// Gets the cable type info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="cableInfoA">A CableInformation object.</param>
        /// <param name="cableInfoB">A CableInformation object.</param>
        /// <returns>The cable type.</returns>
        public static string GetCableType(CableInformation cableInfoA, CableInformation cableInfoB)
        {
            if ((cableInfoA != null) || (cableInfoB != null))
            {
                if (cableInfoA == null)
                {
                    return cableInfoB.Type;
                }

                if (cableInfoB != null)
                {
                    return RestrictNumberOfCharaters(cableInfoA.Type, cableInfoB.Type);
                }

                return cableInfoA.Type;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the fiber id info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="fiberInfo">A FiberInformation object.</param>
        /// <param name="customIds">A CustomIDCollection object.</param>
        /// <returns>The fiber id.</returns>
        public static string GetFiberId(FiberInformation fiberInfo, CustomIDCollection customIds)
        {
            // The same priority applies as for the cable: the object's Id first, then the custom
            // IDs.
            if ((fiberInfo != null) && !string.IsNullOrEmpty(fiberInfo.Id))
            {
                return fiberInfo.Id;
            }
            else if (customIds != null && customIds.Count > 0)
            {
                foreach (CustomID customId in customIds)
                {
                    // The fibre names accepted are "FiberID" and "Fiber ID", compared without
                    // regard to case.
                    if (!string.IsNullOrEmpty(customId.Name) && ((string.Compare("FiberID", customId.Name, StringComparison.InvariantCultureIgnoreCase) == 0) || (string.Compare("Fiber ID", customId.Name, StringComparison.InvariantCultureIgnoreCase) == 0)))
                    {
                        return customId.Value;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the fiber id info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="fiberInfoA">A FiberInformation object.</param>
        /// <param name="customIdsA">A CustomIDCollection object.</param>
        /// <param name="fiberInfoB">A FiberInformation object.</param>
        /// <param name="customIdsB">A CustomIDCollection object.</param>
        /// <returns>The fiber id.</returns>
        public static string GetFiberId(FiberInformation fiberInfoA, CustomIDCollection customIdsA, FiberInformation fiberInfoB, CustomIDCollection customIdsB)
        {
            // The branch structure mirrors the two-end GetCableId. Only the Id property and the
            // accepted custom ID names differ.
            if ((fiberInfoA != null && customIdsA != null) || (fiberInfoB != null && customIdsB != null))
            {
                if (fiberInfoB == null && customIdsB == null)
                {
                    if (!string.IsNullOrEmpty(fiberInfoA.Id))
                    {
                        return fiberInfoA.Id;
                    }
                    else if (customIdsA.Count > 0)
                    {
                        foreach (CustomID customId in customIdsA)
                        {
                            if (!string.IsNullOrEmpty(customId.Name) && ((string.Compare("FiberID", customId.Name, StringComparison.InvariantCultureIgnoreCase) == 0) || (string.Compare("Fiber ID", customId.Name, StringComparison.InvariantCultureIgnoreCase) == 0)))
                            {
                                return customId.Value;
                            }
                        }
                    }

                    return string.Empty;
                }

                if (fiberInfoA == null && customIdsA == null)
                {
                    if (!string.IsNullOrEmpty(fiberInfoB.Id))
                    {
                        return fiberInfoB.Id;
                    }
                    else if (customIdsB.Count > 0)
                    {
                        foreach (CustomID customId in customIdsB)
                        {
                            if (!string.IsNullOrEmpty(customId.Name) && ((string.Compare("FiberID", customId.Name, StringComparison.InvariantCultureIgnoreCase) == 0) || (string.Compare("Fiber ID", customId.Name, StringComparison.InvariantCultureIgnoreCase) == 0)))
                            {
                                return customId.Value;
                            }
                        }
                    }

                    return string.Empty;
                }

                if (!string.IsNullOrEmpty(fiberInfoA.Id) || !string.IsNullOrEmpty(fiberInfoB.Id))
                {
                    return RestrictNumberOfCharaters(fiberInfoA.Id, fiberInfoB.Id);
                }

                if (customIdsB.Count == 0)
                {
                    foreach (CustomID idA in customIdsA)
                    {
                        if (!string.IsNullOrEmpty(idA.Name) && ((string.Compare("FiberID", idA.Name, StringComparison.InvariantCultureIgnoreCase) == 0) || (string.Compare("Fiber ID", idA.Name, StringComparison.InvariantCultureIgnoreCase) == 0)))
                        {
                            return idA.Value;
                        }
                    }

                    return string.Empty;
                }

                foreach (CustomID idA in customIdsA)
                {
                    // Only a match in end A starts the merge with end B's first match. When end A
                    // has none, the result is empty.
                    if (!string.IsNullOrEmpty(idA.Name) && ((string.Compare("FiberID", idA.Name, StringComparison.InvariantCultureIgnoreCase) == 0) || (string.Compare("Fiber ID", idA.Name, StringComparison.InvariantCultureIgnoreCase) == 0)))
                    {
                        foreach (CustomID idB in customIdsB)
                        {
                            if (!string.IsNullOrEmpty(idB.Name) && ((string.Compare("FiberID", idB.Name, StringComparison.InvariantCultureIgnoreCase) == 0) || (string.Compare("Fiber ID", idB.Name, StringComparison.InvariantCultureIgnoreCase) == 0)))
                            {
                                return RestrictNumberOfCharaters(idA.Value, idB.Value);
                            }
                        }

                        return idA.Value;
                    }
                }

                return string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the fiber color id info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="fiberInfo">A FiberInformation object.</param>
        /// <returns>The fiber color.</returns>
        public static string GetColorId(FiberInformation fiberInfo)
        {
            return GetColorId(fiberInfo, null);
        }

        /// <summary>
        /// Gets the fiber color id info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="fiberInfoA">A FiberInformation object.</param>
        /// <param name="fiberInfoB">A FiberInformation object.</param>
        /// <returns>The fiber color.</returns>
        public static string GetColorId(FiberInformation fiberInfoA, FiberInformation fiberInfoB)
        {
            if ((fiberInfoA != null) || (fiberInfoB != null))
            {
                if (fiberInfoA == null)
                {
                    return fiberInfoB.Color;
                }

                if (fiberInfoB != null)
                {
                    return RestrictNumberOfCharaters(fiberInfoA.Color, fiberInfoB.Color);
                }

                return fiberInfoA.Color;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the fiber subset id info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="fiberInfo">A FiberInformation object.</param>
        /// <returns>The fiber ribbon.</returns>
        public static string GetSubsetId(FiberInformation fiberInfo)
        {
            // Unlike the two-argument overload, this one reads Ribbon directly instead of
            // delegating with a null second end. The result is the same.
            if (fiberInfo == null)
            {
                return string.Empty;
            }
            return fiberInfo.Ribbon;
        }

        /// <summary>
        /// Gets the fiber subset id info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="fiberInfoA">A FiberInformation object.</param>
        /// <param name="fiberInfoB">A FiberInformation object.</param>
        /// <returns>The fiber ribbon.</returns>
        public static string GetSubsetId(FiberInformation fiberInfoA, FiberInformation fiberInfoB)
        {
            if ((fiberInfoA != null) || (fiberInfoB != null))
            {
                if (fiberInfoA == null)
                {
                    return fiberInfoB.Ribbon;
                }

                if (fiberInfoB != null)
                {
                    return RestrictNumberOfCharaters(fiberInfoA.Ribbon, fiberInfoB.Ribbon);
                }

                return fiberInfoA.Ribbon;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the fiber location A info to be stored in the Mxp test recipe file.
        /// </summary>
        public static string GetLocation(FiberInformation fiberInfo, CustomIDCollection customIds)
        {
            return GetLocation(fiberInfo, customIds, true);
        }

        /// <summary>
        /// Gets the fiber location info (A or B) to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="fiberInfo">A FiberInformation object.</param>
        /// <param name="customIds">A CustomIDCollection object.</param>
        /// <param name="isLocationA">If the test was made at location A.</param>
        /// <returns>The fiber location.</returns>
        public static string GetLocation(FiberInformation fiberInfo, CustomIDCollection customIds, bool isLocationA)
        {
            // The letter "A" or "B" chosen here controls which custom ID names GetCustomIdName
            // accepts, e.g. "LocA" or "Location B".
            string location = GetLocation(isLocationA);

            // The property for the requested end (LocationA or LocationB) takes priority. The
            // custom IDs are searched only when it is empty.
            if ((fiberInfo != null) && isLocationA && !string.IsNullOrEmpty(fiberInfo.LocationA))
            {
                return fiberInfo.LocationA;
            }
            else if ((fiberInfo != null) && !isLocationA && !string.IsNullOrEmpty(fiberInfo.LocationB))
            {
                return fiberInfo.LocationB;
            }
            else if (customIds != null && customIds.Count > 0)
            {
                foreach (CustomID customId in customIds)
                {
                    // GetCustomIdName returns an empty string for non-matching names, so the first
                    // non-empty value wins. A matching entry with an empty value is skipped.
                    string buffer = GetCustomIdName(location, customId);
                    if (!string.IsNullOrEmpty(buffer))
                    {
                        return buffer;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the fiber location info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="fiberInfoA">A FiberInformation object.</param>
        /// <param name="customIdsA">A CustomIDCollection object.</param>
        /// <param name="fiberInfoB">A FiberInformation object.</param>
        /// <param name="customIdsB">A CustomIDCollection object.</param>
        /// <param name="isLocationA">If the test was made at location A.</param>
        /// <returns>The fiber location.</returns>
        public static string GetLocation(FiberInformation fiberInfoA, CustomIDCollection customIdsA, FiberInformation fiberInfoB, CustomIDCollection customIdsB, bool isLocationA)
        {
            // Both ends use the same letter, because isLocationA picks the end being described and
            // not the source record.
            string location = GetLocation(isLocationA);

            if ((fiberInfoA != null && customIdsA != null) || (fiberInfoB != null && customIdsB != null))
            {
                if (fiberInfoB == null && customIdsB == null)
                {
                    if (isLocationA && !string.IsNullOrEmpty(fiberInfoA.LocationA))
                    {
                        return fiberInfoA.LocationA;
                    }
                    else if (!isLocationA && !string.IsNullOrEmpty(fiberInfoA.LocationB))
                    {
                        return fiberInfoA.LocationB;
                    }
                    else if (customIdsA.Count > 0)
                    {
                        foreach (CustomID customId in customIdsA)
                        {
                            string buffer = GetCustomIdName(location, customId);
                            if (!string.IsNullOrEmpty(buffer))
                            {
                                return buffer;
                            }
                        }
                    }

                    return string.Empty;
                }

                if (fiberInfoA == null && customIdsA == null)
                {
                    if (isLocationA && !string.IsNullOrEmpty(fiberInfoB.LocationA))
                    {
                        return fiberInfoB.LocationA;
                    }
                    else if (!isLocationA && !string.IsNullOrEmpty(fiberInfoB.LocationB))
                    {
                        return fiberInfoB.LocationB;
                    }
                    else if (customIdsB.Count > 0)
                    {
                        foreach (CustomID customId in customIdsB)
                        {
                            string buffer = GetCustomIdName(location, customId);
                            if (!string.IsNullOrEmpty(buffer))
                            {
                                return buffer;
                            }
                        }
                    }

                    return string.Empty;
                }

                // When both ends are present and either has text for the requested location, the
                // two are merged and trimmed, and the custom IDs are not consulted.
                if (isLocationA)
                {
                    if (!string.IsNullOrEmpty(fiberInfoA.LocationA) || !string.IsNullOrEmpty(fiberInfoB.LocationA))
                    {
                        return RestrictNumberOfCharaters(fiberInfoA.LocationA, fiberInfoB.LocationA);
                    }
                }

                if (!isLocationA)
                {
                    if (!string.IsNullOrEmpty(fiberInfoA.LocationB) || !string.IsNullOrEmpty(fiberInfoB.LocationB))
                    {
                        return RestrictNumberOfCharaters(fiberInfoA.LocationB, fiberInfoB.LocationB);
                    }
                }

                // End B has no custom IDs, so the result comes only from end A's first matching
                // custom ID.
                if (customIdsB.Count == 0)
                {
                    foreach (CustomID cIdA in customIdsA)
                    {
                        string buffer = GetCustomIdName(location, cIdA);
                        if (!string.IsNullOrEmpty(buffer))
                        {
                            return buffer;
                        }
                    }

                    return string.Empty;
                }

                // A merge happens only when end A has a matching custom ID. If it does, that value
                // is combined with end B's first match, or returned alone.
                foreach (CustomID cIdA in customIdsA)
                {
                    string bufferA = GetCustomIdName(location, cIdA);

                    if (!string.IsNullOrEmpty(bufferA))
                    {
                        foreach (CustomID cIdB in customIdsB)
                        {
                            string bufferB = GetCustomIdName(location, cIdB);

                            if (!string.IsNullOrEmpty(bufferB))
                            {
                                return RestrictNumberOfCharaters(bufferA, bufferB);
                            }
                        }

                        return bufferA;
                    }
                }

                return string.Empty;
            }

            return string.Empty;
        }


        /// <summary>
        /// Gets the location (A or B) wherer the test was made.
        /// </summary>
        /// <param name="isLocationA">If the test was mase at location A.</param>
        /// <returns>The location.</returns>
        private static string GetLocation(bool isLocationA)
        {
            // Any value other than true maps to "B", so a caller that leaves the flag false gets
            // location B.
            if (!isLocationA)
            {
                return "B";
            }

            return "A";
        }

        /// <summary>
        /// Gets the value associated to the name in a CustomID if the names associated validate certain rules.
        /// </summary>
        /// <param name="itemToValidate">The location (A or B) to look for in the name.</param>
        /// <param name="customId">The CustomID to validate.</param>
        /// <returns>The value of the custom id.</returns>
        private static string GetCustomIdName(string itemToValidate, CustomID customId)
        {
            // Names are accepted without regard to case: "Loc", "Location", "Loc"+X, "Loc "+X,
            // "Location"+X and "Location "+X, where X is "A" or "B". The bare "Loc" and "Location"
            // match for either end, so they can supply a value for A and for B alike.
            if (string.IsNullOrEmpty(customId.Name) || ((string.Compare("Loc", customId.Name, StringComparison.InvariantCultureIgnoreCase) != 0) && (string.Compare("Location", customId.Name, StringComparison.InvariantCultureIgnoreCase) != 0) && (string.Compare("Loc" + itemToValidate, customId.Name, StringComparison.InvariantCultureIgnoreCase) != 0) && (string.Compare("Loc" + " " + itemToValidate, customId.Name, StringComparison.InvariantCultureIgnoreCase) != 0) && (string.Compare("Location" + itemToValidate, customId.Name, StringComparison.InvariantCultureIgnoreCase) != 0) && (string.Compare("Location" + " " + itemToValidate, customId.Name, StringComparison.InvariantCultureIgnoreCase) != 0)))
            {
                return string.Empty;
            }

            return customId.Value;
        }

        /// <summary>
        /// Gets the date time info as a time stamp currently since 1970.
        /// </summary>
        /// <param name="dateTime">A DateTime object.</param>
        /// <returns>The time stamp.</returns>
        public static string GetTimeStamp(DateTime dateTime)
        {
            // This is the reference instant built from the date alone, with Kind left unspecified.
            DateTime dateTimeAt1970 = new DateTime(1970, 1, 1);

            // Dates at or before 1970-01-01 are clamped to that instant, so no negative period is
            // passed on. The comparison uses raw ticks, regardless of DateTime Kind.
            return Services.GetPeriodNsFrom1970(dateTime.Subtract(dateTimeAt1970).Ticks > 0 ? dateTime : dateTimeAt1970);
        }

        /// <summary>
        /// Gets the test date info to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="dateTime">A DateTime object.</param>
        /// <param name="metadata">A Metadata object.</param>
        /// <returns>The test date.</returns>
        public static string GetTestDate(DateTime dateTime, Metadata metadata)
        {
            // The date and the time are joined with ";". If both formatted parts are the same
            // text, only one copy is kept.
            return ConcatInfo(Services.FormatDate(dateTime, metadata), Services.FormatTime(dateTime, metadata));
        }

        /// <summary>
        /// Concates a name and a value to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="name">The identifier name.</param>
        /// <param name="value">The value.</param>
        /// <returns>The concatenated identifier.</returns>
        public static string ConcatIdentifier(string name, string value)
        {
            // If both are empty the result is empty. Otherwise a missing value gives the bare
            // name, e.g. ("Port", "") gives "Port" and ("Port", "3") gives "Port:3". A name that
            // is empty when the value is set gives ":3".
            if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(value))
            {
                return name + ":" + value;
            }

            return name;
        }

        /// <summary>
        /// Concates a name and along with two values to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="name">The identifier name.</param>
        /// <param name="firstValue">The first value.</param>
        /// <param name="lastValue">The last value.</param>
        /// <returns>The concatenated identifier.</returns>
        public static string ConcatIdentifier(string name, string firstValue, string lastValue)
        {
            // All three empty gives an empty string.
            if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(firstValue) && string.IsNullOrEmpty(lastValue))
            {
                return string.Empty;
            }

            // Both values are needed for the "name:first|last" form, e.g. ("Range", "1", "12")
            // gives "Range:1|12". If either value is missing, only the name is returned.
            if (!string.IsNullOrEmpty(firstValue) && !string.IsNullOrEmpty(lastValue))
            {
                return name + ":" + firstValue + "|" + lastValue;
            }

            return name;
        }

        /// <summary>
        /// Formats a time span to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="ts">The TimeSpan to format</param>
        /// <returns>The formatted TimeSpan.</returns>
        public static string FormatTimeSpan(TimeSpan ts)
        {
            string fts = string.Empty;

            // Whole days are folded into the hours, so the field can exceed 23 and take more than
            // two digits. For example, 1 day 2:03:04 gives "26:03:04", and 4 days 5 hours gives
            // "101:00:00".
            int hours = ts.Days * 24 + ts.Hours;

            // Values below 10 are padded to two digits. Invariant culture keeps the digits
            // independent of the machine's regional settings.
            if (hours < 10)
            {
                fts += "0";
            }
            fts += hours.ToString(CultureInfo.InvariantCulture) + ":";

            if (ts.Minutes < 10)
            {
                fts += "0";
            }
            fts += ts.Minutes.ToString(CultureInfo.InvariantCulture) + ":";

            if (ts.Seconds < 10)
            {
                fts += "0";
            }
            // Milliseconds are dropped, not rounded, so 59.9 seconds prints as "59".
            fts += ts.Seconds.ToString(CultureInfo.InvariantCulture);

            return fts;
        }

        /// <summary>
        /// Concats two infos to be stored in the Mxp test recipe file.
        /// </summary>
        /// <param name="infoA">The first info.</param>
        /// <param name="infoB">The second info.</param>
        /// <returns>The concated infos.</returns>
        public static string ConcatInfo(string infoA, string infoB)
        {
            // Empty and null are treated alike. Two empty inputs give an empty string, never null.
            if (string.IsNullOrEmpty(infoA) && string.IsNullOrEmpty(infoB))
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(infoA))
            {
                return infoB;
            }

            // Ordinal equality keeps identical values from being written twice. Values differing
            // only in case are still both kept, e.g. "abc" and "ABC" give "abc;ABC".
            if (string.IsNullOrEmpty(infoB) || (string.CompareOrdinal(infoA, infoB) == 0))
            {
                return infoA;
            }

            // A comes before B with ";" between them. That order is what lets a reader tell the
            // two test ends apart.
            return infoA + ";" + infoB;
        }
        #endregion
    }
}
