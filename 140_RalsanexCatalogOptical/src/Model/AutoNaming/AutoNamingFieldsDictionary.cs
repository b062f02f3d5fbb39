/*
 * Builds an ordered table of auto-naming field configurations keyed by integer ID, with one Add
 * method per field kind plus an entry point for application-specific fields. Each Add method
 * creates a configuration through an AutoNamingCustomIDConfiguration factory or directly, adjusts
 * a few flags, then passes it to the private int AddConfig, which stamps the ID and sets the level
 * to the number of fields already present. Levels therefore follow call order: the first field
 * added gets level 0 and the third gets level 2. SetFielCustomizable only changes an entry already
 * in Fields, so it has to run after that field's Add call.
 */
using System.Collections.Generic;

using Ralsanex.Kernos.Optical;
using Ralsanex.Catalog.Optical.Properties;

namespace Ralsanex.Catalog.Optical.Model.AutoNaming
{
    	public class AutoNamingFieldsDictionary
    	{
		/// <summary>
		/// Length limit passed to the factories of most text fields; Comment uses 256 instead, and
		/// the two location fields use 29.
		/// </summary>
		private readonly int _stringMaxLenght;

		/// <summary>
		/// Keys are either AutoNamingFields values cast to int or 100 plus an application field
		/// number; the setter is private, so the dictionary instance stays the same after
		/// construction.
		/// </summary>
		public Dictionary<int, AutoNamingCustomIDConfiguration> Fields { get; private set; }

		public AutoNamingFieldsDictionary(int stringMaxLenght)
		{
			_stringMaxLenght = stringMaxLenght;
			Fields = new Dictionary<int, AutoNamingCustomIDConfiguration>();
		}
		
		/// <summary>
		/// Does nothing when nameObjectData is null or fieldId is not yet in Fields. Otherwise it
		/// makes the name editable and stores a copy of the list, so later changes to the caller's
		/// list do not reach the configuration.
		/// </summary>
		public void SetFielCustomizable(int fieldId, List<object> nameObjectData, int maxNameLength)
		{
			AutoNamingCustomIDConfiguration config;
			if(nameObjectData != null && Fields.TryGetValue(fieldId, out config)){
				config.IsCustomizableNameField = true;
				config.ReadOnlyName = false;
				config.NameFieldObjectData = new List<object>(nameObjectData);
				config.MaxNameLength = maxNameLength;
			}
		}
		
		
		public void AddJobId()
		{
			AutoNamingCustomIDConfiguration appliedJobIdConfig =
				AutoNamingCustomIDConfiguration.CreateDefault(
				Resources.AutoNamingJobID, _stringMaxLenght);
			AddConfig(AutoNamingFields.JobId, appliedJobIdConfig);
		}

		public void AddCompany()
		{
			AutoNamingCustomIDConfiguration appliedCompanyConfig =
				AutoNamingCustomIDConfiguration.CreateDefault(
				Resources.AutoNamingCompany, _stringMaxLenght);
			AddConfig(AutoNamingFields.Company, appliedCompanyConfig);
		}

		public void AddCustomer()
		{
			AutoNamingCustomIDConfiguration appliedCustomerConfig =
				AutoNamingCustomIDConfiguration.CreateDefault(
				Resources.AutoNamingCustomer, _stringMaxLenght);
			AddConfig(AutoNamingFields.Customer, appliedCustomerConfig);
		}

		public void AddOperatorA()
		{
			AutoNamingCustomIDConfiguration appliedOperatorAConfig =
				AutoNamingCustomIDConfiguration.CreateDefault(
				Resources.AutoNamingOperatorA, _stringMaxLenght);
			AddConfig(AutoNamingFields.OperatorA, appliedOperatorAConfig);
		}

		public void AddOperatorB()
		{
			AutoNamingCustomIDConfiguration appliedOperatorBConfig =
				AutoNamingCustomIDConfiguration.CreateDefault(
				Resources.AutoNamingOperatorB, _stringMaxLenght);
			AddConfig(AutoNamingFields.OperatorB, appliedOperatorBConfig);
		}

		/// <summary>
		/// When allowInFileName is false, the include-in-filename flag is made read-only; the
		/// length limit is fixed at 256 whatever the constructor received.
		/// </summary>
		public void AddComment(bool allowInFileName)
		{
			AutoNamingCustomIDConfiguration appliedCommentConfig =
				AutoNamingCustomIDConfiguration.CreateDefault(
				Resources.AutoNamingComment, 256);
			appliedCommentConfig.ReadOnlyIncludeInFilename = !allowInFileName;
			AddConfig(AutoNamingFields.Comment, appliedCommentConfig);
		}
		
		public void AddCableId(string fieldName)
		{
			AutoNamingCustomIDConfiguration appliedCableIdConfig =
				AutoNamingCustomIDConfiguration.CreateWithDefaultIncrement(
				fieldName, _stringMaxLenght, false);
			AddConfig(AutoNamingFields.CableId, appliedCableIdConfig);
		}
		
		/// <summary>
		/// Differs from AddCableId in the boolean passed to the factory and in the preset value
		/// "Fiber".
		/// </summary>
		public void AddFiberId(string fieldName)
		{
			AutoNamingCustomIDConfiguration appliedFiberIdConfig =
				AutoNamingCustomIDConfiguration.CreateWithDefaultIncrement(
				fieldName, _stringMaxLenght, true);
			appliedFiberIdConfig.CustomIDConfiguration.Value = "Fiber";
			AddConfig(AutoNamingFields.FiberId, appliedFiberIdConfig);
		}

		/// <summary>
		/// Location fields use a fixed limit of 29 characters rather than the constructor's limit.
		/// </summary>
		public void AddLocationA(string fieldName)
		{
			AutoNamingCustomIDConfiguration appliedLocatonAConfig =
				AutoNamingCustomIDConfiguration.CreateWithDefaultIncrement(
				fieldName,
				29, false);
			AddConfig(AutoNamingFields.LocationA, appliedLocatonAConfig);
		}

		public void AddLocationB(string fieldName)
		{
			AutoNamingCustomIDConfiguration appliedLocatonBConfig =
				AutoNamingCustomIDConfiguration.CreateWithDefaultIncrement(
				fieldName,
				29, false);
			AddConfig(AutoNamingFields.LocationB, appliedLocatonBConfig);
		}

		/// <summary>
		/// Built directly rather than from a factory: increment is switched off and locked, and the
		/// value field becomes a combo box offering the A-to-B and B-to-A items.
		/// </summary>
		public void AddDirection()
		{
			AutoNamingCustomIDConfiguration appliedDirectionConfig =
				new AutoNamingCustomIDConfiguration(new CustomIDConfiguration { Name = Resources.AutoNamingDirection }, false);
			appliedDirectionConfig.ReadOnlyIncrement = true;
			appliedDirectionConfig.SupportIncrement = false;
			appliedDirectionConfig.UseComboBoxInValueField = true;
			appliedDirectionConfig.ValueFieldObjectData = new List<object>();
			appliedDirectionConfig.ValueFieldObjectData.Add(new TraceDirectionItems(LocationsDirection.AToB));
			appliedDirectionConfig.ValueFieldObjectData.Add(new TraceDirectionItems(LocationsDirection.BToA));
			// The initial value is the string form of an A-to-B item, the same direction as the
			// first combo entry.
			appliedDirectionConfig.CustomIDConfiguration.Value = (new TraceDirectionItems(LocationsDirection.AToB)).ToString();
			AddConfig(AutoNamingFields.Direction, appliedDirectionConfig);
		}
		
		public void AddCustom()
		{
			AutoNamingCustomIDConfiguration customAConfig = 
				AutoNamingCustomIDConfiguration.CreateDefault(
				Resources.AutoNamingCustom, _stringMaxLenght);
			AddConfig(AutoNamingFields.Custom, customAConfig);
		}

		/// <summary>
		/// Wavelength, pulse, duration and the module fields all come from CreateReadOnly and take
		/// no length limit.
		/// </summary>
		public void AddWavelenght()
		{
			AutoNamingCustomIDConfiguration appliedWavelenghtConfig =
				AutoNamingCustomIDConfiguration.CreateReadOnly(
				Resources.AutoNamingWavelength);
			AddConfig(AutoNamingFields.Wavelengths, appliedWavelenghtConfig);
		}

		public void AddPulse()
		{
			AutoNamingCustomIDConfiguration appliedPulseConfig =
				AutoNamingCustomIDConfiguration.CreateReadOnly(
				Resources.AutoNamingInfoPulse);
			AddConfig(AutoNamingFields.Pulse, appliedPulseConfig);
		}

		public void AddDuration()
		{
			AutoNamingCustomIDConfiguration appliedDurationConfig =
				AutoNamingCustomIDConfiguration.CreateReadOnly(
				Resources.AutoNamingDuration);
			AddConfig(AutoNamingFields.Duration, appliedDurationConfig);
		}
		
		public void AddModuleSerialNumber()
		{
			AutoNamingCustomIDConfiguration appliedModuleSerialNumberConfig =
				AutoNamingCustomIDConfiguration.CreateReadOnly(
				Resources.AutoNamingModuleSerialNumber);
			AddConfig(AutoNamingFields.ModuleSerialNumber, appliedModuleSerialNumberConfig);
		}

		public void AddModuleType()
		{
			AutoNamingCustomIDConfiguration appliedModuleTypeConfig =
				AutoNamingCustomIDConfiguration.CreateReadOnly(
				Resources.AutoNamingModuleType);
			AddConfig(AutoNamingFields.ModuleModelType, appliedModuleTypeConfig);
		}

		public void AddModuleCalibrationDate()
		{
			AutoNamingCustomIDConfiguration appliedCalibrationDateConfig =
				AutoNamingCustomIDConfiguration.CreateReadOnly(
				 Resources.AutoNamingCalibrationDate);
			AddConfig(AutoNamingFields.ModuleCalibrationDate, appliedCalibrationDateConfig);
		}
		
		/// <summary>
		/// Offsets an application field number by 100, so field 3 becomes ID 103. It is static so
		/// callers can compute the same key to look the entry up in Fields.
		/// </summary>
		public static int GetAppSpecificFieldId(int field)
		{
			return 100 + field;
		}

		public void AddAppSpecificConfig(int field, AutoNamingCustomIDConfiguration config)
		{
			AddAppSpecificConfig(field, config, false, null, 0);
		}

		/// <summary>
		/// The customizable step runs only when customizable is true and nameObjectData is
		/// non-null; the two-argument overload passes false, null and 0, so it never makes the name
		/// customizable.
		/// </summary>
		public void AddAppSpecificConfig(int field, AutoNamingCustomIDConfiguration config, bool customizable, List<object> nameObjectData, int maxNameLength)
		{
			int fieldId = GetAppSpecificFieldId(field);
			AddConfig(fieldId, config);
			if(customizable && nameObjectData != null)
			{
				SetFielCustomizable(fieldId, nameObjectData, maxNameLength);	
			}
		}

		private void AddConfig(AutoNamingFields key, AutoNamingCustomIDConfiguration config)
		{
			AddConfig((int)key, config);
		}
		
		/// <summary>
		/// Dictionary.Add throws ArgumentException on a key already present, so each field can be
		/// added only once; ID and Level are written to config before that call, so a rejected
		/// config has still been modified.
		/// </summary>
		private void AddConfig(int id, AutoNamingCustomIDConfiguration config)
		{
			config.ID = id;
			// Level is read before the Add, so it equals this field's zero-based position in
			// insertion order.
			config.CustomIDConfiguration.Level = Fields.Count;
			Fields.Add(id, config);
		}
	}
}
