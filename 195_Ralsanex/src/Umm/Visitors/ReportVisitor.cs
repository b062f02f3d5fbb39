using System;
using Ralsanex.Kernos;

namespace Ralsanex.Umm.Visitors {
    /// <summary>
    /// Walks an optical file, its measures and their parts, and writes each element as a block of
    /// fields to <see cref="Reporter"/> (TextReporter, XmlReporter...). Subclasses add the fields
    /// of their kind of measure by overriding the Process...Properties methods. An element met
    /// twice at the same level (a unit and its operator point at each other) is written once.
    /// </summary>
    public class ReportVisitor : OpticalVisitorBase, IOpticalVisitor {

        public const String BlockOpticalFile = "OpticalFile";
        public const String CollectionMeasure = "MeasureCollection";
        public const String BlockMeasure = "Measure";
        public const String CollectionMeasureData = "MeasureDataCollection";
        public const String BlockMeasureData = "MeasureData";
        public const String BlockJobInformation = "JobInformation";
        public const String BlockCableInformation = "CableInformation";
        public const String BlockFiberInformation = "FiberInformation";
        public const String BlockUnitInformation = "UnitInformation";
        public const String BlockUnitOperator = "UnitOperator";
        public const String CollectionThresholdGroup = "ThresholdGroupCollection";
        public const String BlockThresholdGroup = "ThresholdGroup";
        public const String BlockThresholdElement = "ThresholdElement";
        public const String BlockThresholdValue = "ThresholdValue";

        public const String FieldId = "Id";
        public const String FieldComment = "Comment";
        public const String FieldMeasureType = "MeasureType";
        public const String FieldMeasureState = "MeasureState";
        public const String FieldDate = "Date";
        public const String FieldTimezone = "Timezone";
        public const String FieldDuration = "Duration";
        public const String FieldOriginalFormat = "OriginalFormat";
        public const String FieldConverter = "Converter";
        public const String FieldConverterVersion = "ConverterVersion";
        public const String FieldWavelength = "Wavelength";
        public const String FieldFormattedWavelength = "FormattedWavelength";
        public const String FieldPowerUnit = "PowerUnit";
        public const String FieldCompanyName = "CompanyName";
        public const String FieldCustomerName = "CustomerName";
        public const String FieldMaintenanceReason = "MaintenanceReason";
        public const String FieldManufacturer = "Manufacturer";
        public const String FieldType = "Type";
        public const String FieldColor = "Color";
        public const String FieldRibbon = "Ribbon";
        public const String FieldCode = "Code";
        public const String FieldLength = "Length";
        public const String FieldLengthMode = "LengthMode";
        public const String FieldModelName = "ModelName";
        public const String FieldSerialNumber = "SerialNumber";
        public const String FieldUnitA = "UnitA";
        public const String FieldLocation = "Location";
        public const String FieldOperator = "Operator";
        public const String FieldCloserToCO = "CloserToCO";
        public const String FieldReadOnly = "ReadOnly";
        public const String FieldGroupId = "GroupId";
        public const String FieldApplicable = "Applicable";
        public const String FieldWarning = "Warning";
        public const String FieldFail = "Fail";

        private IOpticalReporter reporter;

        public ReportVisitor() {
        }

        /// <summary>Where the report is written; set before visiting.</summary>
        public IOpticalReporter Reporter {
            get { return reporter; }
            set { reporter = value; }
        }

        public OpticalVisitorType OpticalVisitorType {
            get { return OpticalVisitorType.Report; }
        }

        public void Visit(IOpticalFile pObj) {
            if (!CanVisit(pObj, typeof(IOpticalFile))) return;
            Enter();
            Reporter.Header();
            Reporter.BlockOpen(BlockOpticalFile);
            Reporter.CollectionOpen(CollectionMeasure);
            foreach (IMeasure measure in pObj.Measures) {
                measure.Accept(this);
            }
            Reporter.CollectionClose(CollectionMeasure);
            Reporter.BlockClose(BlockOpticalFile);
            Visited(pObj, typeof(IOpticalFile));
        }

        public void Visit(IMeasure pObj) {
            if (!CanVisit(pObj, typeof(IMeasure))) return;
            Enter();
            Reporter.BlockOpen(BlockMeasure);
            ProcessMeasureProperties(pObj);
            VisitPart(pObj.JobInformation, BlockJobInformation);
            VisitPart(pObj.CableInformation, BlockCableInformation);
            VisitPart(pObj.FiberInformation, BlockFiberInformation);
            VisitPart(pObj.UnitInformation, BlockUnitInformation);
            VisitPart(pObj.UnitInformationB, BlockUnitInformation);
            Reporter.CollectionOpen(CollectionMeasureData);
            foreach (IMeasureData data in pObj.MeasureData) {
                data.Accept(this);
            }
            Reporter.CollectionClose(CollectionMeasureData);
            Reporter.CollectionOpen(CollectionThresholdGroup);
            foreach (IThresholdGroup group in pObj.ThresholdGroups) {
                group.Accept(this);
            }
            Reporter.CollectionClose(CollectionThresholdGroup);
            Reporter.BlockClose(BlockMeasure);
            Visited(pObj, typeof(IMeasure));
        }

        // A missing part is written as an empty block.
        private void VisitPart(IOpticalElement pPart, String pBlock) {
            if (pPart == null) {
                Reporter.EmptyBlock(pBlock);
            }
            else {
                pPart.Accept(this);
            }
        }

        public void Visit(IMeasureData pObj) {
            if (!CanVisit(pObj, typeof(IMeasureData))) return;
            Enter();
            Reporter.BlockOpen(BlockMeasureData);
            ProcessMeasureDataProperties(pObj);
            Reporter.BlockClose(BlockMeasureData);
            Visited(pObj, typeof(IMeasureData));
        }

        public void Visit(ICableInformation pObj) {
            if (!CanVisit(pObj, typeof(ICableInformation))) return;
            Enter();
            Reporter.BlockOpen(BlockCableInformation);
            ProcessCableInformationProperties(pObj);
            Reporter.BlockClose(BlockCableInformation);
            Visited(pObj, typeof(ICableInformation));
        }

        public void Visit(IJobInformation pObj) {
            if (!CanVisit(pObj, typeof(IJobInformation))) return;
            Enter();
            Reporter.BlockOpen(BlockJobInformation);
            ProcessJobInformationProperties(pObj);
            Reporter.BlockClose(BlockJobInformation);
            Visited(pObj, typeof(IJobInformation));
        }

        public void Visit(IFiberInformation pObj) {
            if (!CanVisit(pObj, typeof(IFiberInformation))) return;
            Enter();
            Reporter.BlockOpen(BlockFiberInformation);
            ProcessFiberInformationProperties(pObj);
            Reporter.BlockClose(BlockFiberInformation);
            Visited(pObj, typeof(IFiberInformation));
        }

        public void Visit(IUnitInformation pObj) {
            if (!CanVisit(pObj, typeof(IUnitInformation))) return;
            Enter();
            Reporter.BlockOpen(BlockUnitInformation);
            ProcessUnitInformationProperties(pObj);
            Reporter.BlockClose(BlockUnitInformation);
            Visited(pObj, typeof(IUnitInformation));
        }

        public void Visit(IUnitOperator pObj) {
            if (!CanVisit(pObj, typeof(IUnitOperator))) return;
            Enter();
            Reporter.BlockOpen(BlockUnitOperator);
            ProcessUnitOperatorProperties(pObj);
            Reporter.BlockClose(BlockUnitOperator);
            Visited(pObj, typeof(IUnitOperator));
        }

        public void Visit(IThresholdGroup pObj) {
            if (!CanVisit(pObj, typeof(IThresholdGroup))) return;
            Enter();
            Reporter.BlockOpen(BlockThresholdGroup);
            ProcessThresholdGroupProperties(pObj);
            foreach (IThresholdElement element in pObj.Elements) {
                Reporter.BlockOpen(BlockThresholdElement);
                ProcessThresholdElementProperties(element);
                foreach (IThresholdValue value in element.Values) {
                    Reporter.BlockOpen(BlockThresholdValue);
                    ProcessThresholdValueProperties(value);
                    Reporter.BlockClose(BlockThresholdValue);
                }
                Reporter.BlockClose(BlockThresholdElement);
            }
            Reporter.BlockClose(BlockThresholdGroup);
            Visited(pObj, typeof(IThresholdGroup));
        }

        protected virtual void ProcessMeasureProperties(IMeasure pObj) {
            Reporter.FieldValue(FieldMeasureType, pObj.MeasureType);
            Reporter.FieldValue(FieldMeasureState, pObj.State);
            Reporter.FieldValue(FieldDate, pObj.Date);
            Reporter.FieldValue(FieldTimezone, pObj.Timezone);
            Reporter.FieldValue(FieldDuration, pObj.Duration);
            Reporter.FieldValue(FieldComment, pObj.Comment);
            Reporter.FieldValue(FieldOriginalFormat, pObj.OriginalFormat);
            Reporter.FieldValue(FieldConverter, pObj.Converter);
            Reporter.FieldValue(FieldConverterVersion, pObj.ConverterVersion);
        }

        protected virtual void ProcessMeasureDataProperties(IMeasureData pObj) {
            Reporter.FieldValue(FieldWavelength, pObj.Wavelength);
        }

        protected virtual void ProcessJobInformationProperties(IJobInformation pObj) {
            Reporter.FieldValue(FieldId, pObj.Id);
            Reporter.FieldValue(FieldCompanyName, pObj.CompanyName);
            Reporter.FieldValue(FieldCustomerName, pObj.CustomerName);
            Reporter.FieldValue(FieldMaintenanceReason, pObj.MaintenanceReason);
            Reporter.FieldValue(FieldComment, pObj.Comment);
        }

        protected virtual void ProcessCableInformationProperties(ICableInformation pObj) {
            Reporter.FieldValue(FieldId, pObj.Id);
            Reporter.FieldValue(FieldManufacturer, pObj.Manufacturer);
            Reporter.FieldValue(FieldType, pObj.Type);
            Reporter.FieldValue(FieldComment, pObj.Comment);
        }

        protected virtual void ProcessFiberInformationProperties(IFiberInformation pObj) {
            Reporter.FieldValue(FieldId, pObj.Id);
            Reporter.FieldValue(FieldColor, pObj.Color);
            Reporter.FieldValue(FieldRibbon, pObj.Ribbon);
            Reporter.FieldValue(FieldCode, pObj.Code);
            Reporter.FieldValue(FieldType, pObj.Type);
            Reporter.FieldValue(FieldLength, pObj.Length);
            Reporter.FieldValue(FieldLengthMode, pObj.LengthMode);
        }

        protected virtual void ProcessUnitInformationProperties(IUnitInformation pObj) {
            Reporter.FieldValue(FieldUnitA, pObj.UnitA);
            Reporter.FieldValue(FieldModelName, pObj.ModelName);
            Reporter.FieldValue(FieldSerialNumber, pObj.SerialNumber);
        }

        protected virtual void ProcessUnitOperatorProperties(IUnitOperator pObj) {
            Reporter.FieldValue(FieldLocation, pObj.Location);
            Reporter.FieldValue(FieldOperator, pObj.Operator);
            Reporter.FieldValue(FieldCloserToCO, pObj.CloserToCO);
        }

        protected virtual void ProcessThresholdGroupProperties(IThresholdGroup pObj) {
            Reporter.FieldValue(FieldId, pObj.Id);
            Reporter.FieldValue(FieldReadOnly, pObj.ReadOnly);
        }

        protected virtual void ProcessThresholdElementProperties(IThresholdElement pObj) {
            Reporter.FieldValue(FieldId, pObj.Id);
            Reporter.FieldValue(FieldGroupId, pObj.GroupId);
        }

        protected virtual void ProcessThresholdValueProperties(IThresholdValue pObj) {
            Reporter.FieldValue(FieldId, pObj.Id);
            Reporter.FieldValue(FieldApplicable, pObj.Applicable);
            Reporter.FieldValue(FieldWarning, pObj.Warning);
            Reporter.FieldValue(FieldFail, pObj.Fail);
        }
    }
}
