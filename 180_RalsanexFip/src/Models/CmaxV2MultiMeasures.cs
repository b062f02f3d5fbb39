/*
 * Groups several CmaxV2Measure entries inside an OpticalData container and keeps a parallel
 * MultiMeasureInfo list that pairs an identifier with each measure's Link. AddMeasure and
 * ReplaceMeasure update Measures and that list together. SynchroniseMeasuresInfo rebuilds or
 * refreshes the list, but only while no Connector is set. Binary serialization goes through the
 * ISerializationInfo constructor and GetObjectData, and the SerializationInfo overloads wrap the
 * raw info and forward to them. Dispose disposes the CmaxV2Measure entries returned by
 * GetAllCmaxV2.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Ralsanex.Fip.Extensions;
using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class CmaxV2MultiMeasures : OpticalData, IDisposable, ISerializable
    {
        private const string MeasuresInfoName = "info";
        private const string IdentifierFieldIDName = "identFieldID";
        private const string MfConnectorFieldIDName = "mfConnector";

        /// <summary>
        /// Indexed in step with the CmaxV2Measure entries of Measures: ReplaceMeasure and the
        /// count-matching branch of SynchroniseMeasuresInfo both use the same position in this list
        /// and among those measures.
        /// </summary>
        private readonly List<MultiMeasureInfo> _measuresInfo;

        /// <summary>
        /// Custom ID field whose value SynchroniseMeasuresInfo copies into each identifier; records
        /// saved without the field load with this default.
        /// </summary>
        private const int DefaultIdentifierFieldID = 7;
        private int _identifierFieldID = DefaultIdentifierFieldID;
        
        public CmaxV2MultiMeasures()
        {
            _measuresInfo = new List<MultiMeasureInfo>();
        }

        [SuppressMessage("Gendarme.Rules.Security", "LinkDemandOrInheritanceDemandSecurityRule")]
        protected CmaxV2MultiMeasures(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // TryGet yields null when the list is absent, so the fallback below keeps MeasuresInfo
            // non-null.
            _measuresInfo = info.TryGet<List<MultiMeasureInfo>>(MeasuresInfoName);
            if (_measuresInfo == null)
            {
                _measuresInfo = new List<MultiMeasureInfo>();
            }
            
            _identifierFieldID = info.TryGet(IdentifierFieldIDName, DefaultIdentifierFieldID);
            // A record without a connector leaves Connector null, which makes the object count as
            // legacy.
            Connector = info.TryGet<MFConnectorInfo>(MfConnectorFieldIDName);
        }

        [SuppressMessage("Gendarme.Rules.Security", "LinkDemandOrInheritanceDemandSecurityRule")]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue(MeasuresInfoName, _measuresInfo);
            info.AddValue(IdentifierFieldIDName, _identifierFieldID);
            // Connector is written only when set, so a legacy object deserializes with a null
            // Connector again and stays legacy.
            if (Connector != null)
            {
                info.AddValue(MfConnectorFieldIDName, Connector);
            }
        }

        /// <summary>
        /// Setting a non-null Connector turns SynchroniseMeasuresInfo into a no-op.
        /// </summary>
        public MFConnectorInfo Connector { get; set; }

        public List<MultiMeasureInfo> MeasuresInfo
        {
            get
            {
                return _measuresInfo;
            }
        }

        public int IdentifierFieldID
        {
            get
            {
                return _identifierFieldID;
            }
            set
            {
                _identifierFieldID = value;
            }
        }

        /// <summary>
        /// Drives SynchroniseMeasuresInfo: only objects without a Connector have their info list
        /// rebuilt or refreshed.
        /// </summary>
        private bool IsLegacy
        {
            get
            {
                return Connector == null;
            }
        }        

        /// <summary>
        /// Appends to Measures and to MultiMeasureInfo in the same call so both lists keep matching
        /// positions. The info records the Link the measure has at call time.
        /// </summary>
        public void AddMeasure(CmaxV2Measure measure, string identifier, PMMeasureCollection pmMeasures = null)
        {
            Measures.Add(measure);

            MultiMeasureInfo measureInfo = new MultiMeasureInfo(identifier, measure.Link);
            _measuresInfo.Add(measureInfo);

            this.AssociatePmMeasures(measure, pmMeasures);
        }

        /// <summary>
        /// measureIndex counts only CmaxV2Measure entries of Measures and skips other types.
        /// Example: with Measures = [other, A, B] and measureIndex 1, B at position 2 is replaced.
        /// The new measure takes B's identification, Link and custom ID lists, and MeasuresInfo[1]
        /// gets that Link. An index past the last CmaxV2Measure changes nothing.
        /// </summary>
        public void ReplaceMeasure(CmaxV2Measure measure, int measureIndex, PMMeasureCollection pmMeasures)
        {
            int count = 0;
            for (int index = 0; index < Measures.Count; index++)
            {
                CmaxV2Measure row = Measures[index] as CmaxV2Measure;
                if (row != null)
                {
                    if (count == measureIndex)
                    {
                        measure.CopyIdentification(row);

                        // Reusing the old Link keeps the matching MeasuresInfo entry pointing at
                        // the measure that now sits in this slot.
                        measure.Link = Measures[index].Link;
                        Measures[index] = measure;

                        _measuresInfo[measureIndex].Link = measure.Link;

                        this.AssociatePmMeasures(measure, pmMeasures);

                        // Set after AssociatePmMeasures, carrying the replaced row's custom ID
                        // lists onto the new measure.
                        measure.FipCustomIDList = row.FipCustomIDList;
                        measure.FipCustomIDConfigurationList = row.FipCustomIDConfigurationList;

                        return;
                    }

                    count++;
                }
            }
        }

        /// <summary>
        /// Does nothing once a Connector is set. With equal counts, for example 3 infos and 3
        /// measures, each identifier is overwritten in place from custom ID field IdentifierFieldID
        /// and the Links stay as they are. With different counts, for example 2 infos and 3
        /// measures, the list is cleared and rebuilt with 3 entries from GetIdentifier and each
        /// measure's Link.
        /// </summary>
        public void SynchroniseMeasuresInfo()
        {
            List<CmaxV2Measure> cmaxV2Measures = this.GetAllCmaxV2();

            if (IsLegacy)
            {
                if (_measuresInfo.Count == cmaxV2Measures.Count)
                {
                    for (int i = 0; i < cmaxV2Measures.Count; i++)
                    {
                        _measuresInfo[i].Identifier = cmaxV2Measures[i].GetCustomIDValue(_identifierFieldID);
                    }
                }
                else
                {
                    _measuresInfo.Clear();
                    foreach (CmaxV2Measure measure in cmaxV2Measures)
                    {
                        _measuresInfo.Add(new MultiMeasureInfo(GetIdentifier(measure), measure.Link));
                    }
                }
            }
        }

        /// <summary>
        /// Only Probe400 measures yield an identifier, taken from FiberInformation.Id; every other
        /// probe gives an empty string.
        /// </summary>
        public static string GetIdentifier(CmaxV2Measure measure)
        {
            if (measure.GetProbe() == ProbeType.Probe400)
            {
                return measure.FiberInformation.Id;
            }

            return string.Empty;
        }

        /// <summary>
        /// Only CmaxV2Measure entries are disposed; other entries in Measures are left as they are.
        /// </summary>
        public void Dispose()
        {
            List<CmaxV2Measure> cmaxV2Measures = this.GetAllCmaxV2();
            foreach (CmaxV2Measure measure in cmaxV2Measures)
            {
                measure.Dispose();
            }
        }

        [SuppressMessage("Gendarme.Rules.Serialization", "SerializableTypesShouldCallBaseClassGetObjectDataRule")]
        [DebuggerNonUserCode]
        protected CmaxV2MultiMeasures(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper(info), context)
        {
        }

        [SuppressMessage("Gendarme.Rules.Security", "LinkDemandOrInheritanceDemandSecurityRule")]
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }
    }
}
