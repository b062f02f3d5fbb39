/*
 * Abstract base for factories that turn a Results3930 cable into an OpticalData holding one
 * Measure per fiber test. Subclasses supply LoadCable, NewMeasure and the threshold and per-result
 * handlers. CreateOpticalFile loads the cable and passes it to Convert. Convert fills each new
 * measure from the cable, its cable, fiber and job information, its threshold, the fiber test, and
 * then every result index in turn. Saving is not supported: SaveOpticalFile always returns false.
 * The location must be set through SetUri or SetFilePath before CreateOpticalFile runs.
 */
using System;
using System.Collections;
using System.Diagnostics.Contracts;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Serialization;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Umm.Olts;

namespace Ralsanex.Umm.Factory.Results3930
{
	[CLSCompliant(false)]
	public abstract class BaseResults3930Converter : IOpticalFileFactory
	{
		private Uri uri;

		protected BaseResults3930Converter()
		{
		}

		public void SetUri(Uri pUri)
		{
			uri = pUri;
		}

		public void SetFilePath(string pFilePath)
		{
			uri = new Uri("file://" + pFilePath);
		}

		public IOpticalFile CreateOpticalFile()
		{
			var cable = LoadCable(uri);
			var measures = new MeasureCollection();
			Convert(cable, measures);
			var file = new OpticalData() {Measures = measures};
			return file;
		}

		public bool SaveOpticalFile(IOpticalFile pFile)
		{
			return false;
		}

		protected abstract global::Results3930.ICable2 LoadCable(Uri pUri);
		protected abstract Measure NewMeasure(global::Results3930.IFiberTest5 pFiberTest);

		private void Convert(global::Results3930.ICable2 pObj, IList pMeasures)
		{
			Measure measure;
			foreach (global::Results3930.IFiberTest5 fiberTest in pObj) {
				// A null measure marks a test type the subclass does not handle. The test is
				// skipped and none of its properties are read.
				measure = NewMeasure(fiberTest);
				if (measure == null) {
					continue;
				}
				pMeasures.Add(measure);
				// Order matters because later handlers overwrite earlier ones. The job TestDate is
				// replaced by the fiber test Date when its year is above 1970. The job
				// SerialNumberA is replaced by a non-empty LocalSerialNumber.
				ProcessProperties(pObj, measure);
				ProcessProperties((global::Results3930.ICableInformation) pObj.CableInformation, measure);
				ProcessProperties((global::Results3930.IFiberInformation) pObj.FiberInformation, measure);
				ProcessProperties((global::Results3930.IJobInformation) pObj.JobInformation, measure);
				ProcessProperties(pObj.Threshold as global::Results3930.IThreshold3, measure);
				ProcessProperties(fiberTest, measure);
				// Result indexes run from 0 to ResultCount-1. Zero results leave the measure with
				// no per-result data.
				for (var i = 0; i < fiberTest.ResultCount; i++) {
					ProcessProperties(fiberTest, i, measure);
				}
			}
		}

		protected void ProcessProperties(global::Results3930.ICable2 pObj, Measure pMeasure)
		{
		}

		protected void ProcessProperties(global::Results3930.IJobInformation pObj, Measure pMeasure)
		{
			// Operators are always copied. The other targets are filled only when NewMeasure
			// created the matching information or unit objects.
			pMeasure.OperatorA = pObj.OperatorA;
			pMeasure.OperatorB = pObj.OperatorB;
			if (pMeasure.JobInformation != null) {
				pMeasure.DateTime = pObj.TestDate;
				pMeasure.JobInformation.Id = pObj.JobId;
				pMeasure.JobInformation.CompanyName = pObj.Contractor;
				pMeasure.JobInformation.CustomerName = pObj.Customer;
				pMeasure.JobInformation.MaintenanceReason = pObj.Reason;
				var infos = pMeasure.JobInformation;
				if (infos != null) {
					infos.CustomFieldTitle1 = pObj.CustomTitle3;
					infos.CustomFieldTitle2 = pObj.CustomTitle4;
					infos.CustomFieldValue1 = pObj.CustomField3;
					infos.CustomFieldValue2 = pObj.CustomField4;
				}
			}
			if (pMeasure.UnitA != null) {
				pMeasure.UnitA.ModelName = pObj.UnitA;
				pMeasure.UnitA.SerialNumber = pObj.SerialNumberA;
			}
			if (pMeasure.UnitB != null) {
				pMeasure.UnitB.ModelName = pObj.UnitB;
				pMeasure.UnitB.SerialNumber = pObj.SerialNumberB;
			}
		}

		protected void ProcessProperties(global::Results3930.IFiberInformation pObj, Measure pMeasure)
		{
			if (pMeasure.FiberInformation != null) {
				// The Results3930 type code is cast to FiberCode by its numeric value.
				pMeasure.FiberInformation.Code = (FiberCode) pObj.Type;
			}
		}

		protected void ProcessProperties(global::Results3930.ICableInformation pObj, Measure pMeasure)
		{
			if (pMeasure.CableInformation != null) {
				pMeasure.CableInformation.Id = pObj.CableId;
				pMeasure.CableInformation.Manufacturer = pObj.CableMfg;
				pMeasure.CableInformation.Type = pObj.CableType;
				pMeasure.CableInformation.Comment = pObj.Comment;
				var infos = pMeasure.CableInformation;
				if (infos != null) {
					infos.CustomFieldTitle1 = pObj.CustomTitle1;
					infos.CustomFieldTitle2 = pObj.CustomTitle2;
					infos.CustomFieldValue1 = pObj.CustomField1;
					infos.CustomFieldValue2 = pObj.CustomField2;
				}
			}
			if (pMeasure.FiberInformation != null) {
				pMeasure.FiberInformation.LocationA = pObj.LocationA;
				pMeasure.FiberInformation.LocationB = pObj.LocationB;
			}
		}

		protected void ProcessProperties(global::Results3930.IFiberTest5 pObj, Measure pMeasure)
		{
			// Dates in 1970 or earlier are ignored, so the job-level test date is kept.
			if (pObj.Date.Year > 1970) {
				pMeasure.DateTime = pObj.Date;
			}
			if (pMeasure.FiberInformation != null) {
				pMeasure.FiberInformation.Id = pObj.FiberId;
				pMeasure.FiberInformation.Comment = pObj.Comment;
			}
			if (pMeasure.UnitA != null) {
				// Empty or null local and remote names keep the values copied from the job
				// information.
				if (!string.IsNullOrEmpty(pObj.LocalSerialNumber)) {
					pMeasure.UnitA.SerialNumber = pObj.LocalSerialNumber;
				}
				if (!string.IsNullOrEmpty(pObj.LocalUnitName)) {
					pMeasure.UnitA.ModelName = pObj.LocalUnitName;
				}
			}
			if (pMeasure.UnitB != null) {
				if (!string.IsNullOrEmpty(pObj.RemoteSerialNumber)) {
					pMeasure.UnitB.SerialNumber = pObj.RemoteSerialNumber;
				}
				if (!string.IsNullOrEmpty(pObj.RemoteUnitName)) {
					pMeasure.UnitB.ModelName = pObj.RemoteUnitName;
				}
			}
		}

		protected abstract void ProcessProperties(global::Results3930.IThreshold3 pObj, Measure pMeasure);
		protected abstract void ProcessProperties(global::Results3930.IFiberTest5 pObj, int pKey, Measure pMeasure);
	}
}
