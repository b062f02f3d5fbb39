using System;
using System.Collections.Generic;

namespace Ralsanex.Olm.Cuif.MvpBase
{
	/// <summary>
	/// Enum for Kind of DataElement
	/// </summary>
	public enum EDataElementState
	{
		/// <summary>
		/// Data Element is Editable
		/// </summary>
		EDataElementStateEditable,

		/// <summary>
		/// Data Element is Readonly
		/// </summary>
		EDataElementStateReadonly,

		/// <summary>
		/// Data Element is Information
		/// </summary>
		EDataElementStateInformation,

		// The power meter plug-in (051) shows its quick-save button disabled while the instrument or module is not ready.
		InvisibleForInstrumentOrModuleNotReady,
		// The OLM application's (064) views tell Visible and FIXED (shown, enabled) apart from the editable state, Filtered
		// from the read-only state, and mark an element in ERROR and how a value was parsed, so those stand alone.
		Visible = InvisibleForInstrumentOrModuleNotReady + 1, FIXED, Filtered, ERROR, ESuccessfullyParsed, EFromFileDefaultUsed
	};

	public enum EDataElementEventArgs
	{
		EDataElementEventArgsNone,
		EDataElementEventArgsValue,
		EDataElementEventArgsState
	};

	/// <summary>
	/// DataElement Class that Contains a DataType Value
	/// </summary>
	/// <typeparam name="DataType">Type of Data</typeparam>
	public abstract class DataElement<DataType>
	{
		/// <summary>
		/// Data Element Name
		/// </summary>
		readonly string name;

		/// <summary>
		/// Validate And Save Data Method
		/// </summary>
		public ValidateAndSaveData<DataType> ValidateAndSaveData;

		/// <summary>
		/// Value Of DataElement
		/// </summary>
		private DataType value;

		/// <summary>
		/// State of DataElement
		/// </summary>
		private EDataElementState dataState;

		/// <summary>
		/// Format Value
		/// </summary>
		public FormatValue<DataType> ValueFormatter;

		/// <summary>
		/// Default Value of DataElement
		/// </summary>
		private readonly DataType defaultValue;

		/// <summary>
		/// Default State of DataElement
		/// </summary>
		private readonly EDataElementState defaultDataState;

		/// <summary>
		/// Name of Data Element
		/// </summary>
		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// Data Element Value
		/// </summary>
		public DataType Value
		{
			get { return value; }
			// Every assignment raises DataElementUpdated, even when the new value equals the old
			// one; use SilentValueSet to change the value without notifying listeners.
			set
			{
				this.value = value;
				OnDataElementUpdate(EDataElementEventArgs.EDataElementEventArgsValue);
			}
		}

		/// <summary>
		/// Data Element Default Value
		/// </summary>
		public DataType DefaultValue
		{
			get { return defaultValue; }
		}

		/// <summary>
		/// DataElement State
		/// </summary>
		public EDataElementState DataState
		{
			get { return dataState; }
			// Like Value, this always notifies listeners with EDataElementEventArgsState, whether
			// or not the state actually changed.
			set
			{
				dataState = value;
				OnDataElementUpdate(EDataElementEventArgs.EDataElementEventArgsState);
			}
		}

		/// <summary>
		/// Data Element Default Data State
		/// </summary>
		public EDataElementState DefaultDataState
		{
			get { return defaultDataState; }
		}

		/// <summary>
		/// Event raised after Update to DataElement
		/// </summary>
		EventHandler dataElementUpdated;

		/// <summary>
		/// Event raised after Data Element Update
		/// </summary>
		public event EventHandler DataElementUpdated
		{
			add
			{
				dataElementUpdated += value;
			}
			remove
			{
				dataElementUpdated -= value;
			}
		}

		/// <summary>
		/// Silent Update Value
		/// </summary>
		/// <param name="value">New Value</param>
		public void SilentValueSet(DataType value)
		{
			// Listeners are not told of this change, so a bound view keeps showing the old value
			// until another update is raised.
			this.value = value;
		}

		/// <summary>
		/// Silent Update State
		/// </summary>
		/// <param name="dataState">New State</param>
		public void SilentValueSet(EDataElementState dataState)
		{
			this.dataState = dataState;
		}

		/// <summary>
		/// DataElement Update
		/// </summary>
		/// <param name="eDataElementEventArgs">Kind of Update to be sent</param>
		protected virtual void OnDataElementUpdate(Object eDataElementEventArgs)
		{
			// Checking for null first means a raise with no subscribers does nothing instead of
			// throwing.
			if (dataElementUpdated != null)
				dataElementUpdated(this, new DataElementEventArgs(eDataElementEventArgs));
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">Name</param>
		/// <param name="value">Value</param>
		/// <param name="defaultValue">Default Value</param>
		/// <param name="dataState">Data State</param>
		protected DataElement(string name,
			DataType value,
			DataType defaultValue,
			EDataElementState dataState)
			: this(value, defaultValue, dataState)
		{
			this.name = name;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="value">Value</param>
		/// <param name="defaultValue">Default Value</param>
		/// <param name="dataState">Data State</param>
		protected DataElement(DataType value,
			DataType defaultValue,
			EDataElementState dataState)
		{
			this.value = value;
			this.dataState = dataState;
			this.defaultValue = defaultValue;
			// The starting state is kept as the default state, so DefaultDataState always equals
			// the state passed to the constructor.
			defaultDataState = dataState;
		}

		/// <summary>
		/// Tostring Method, Formats the DataElement
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Without a formatter the result is the type name from object.ToString, not the value.
			if (ValueFormatter != null)
				return ValueFormatter(value);
			return base.ToString();
		}
	}

	/// <summary>
	/// Delegate that Validates and Saves the Data
	/// </summary>
	/// <param name="dataElement">Data Element</param>
	/// <param name="newValue">New Value</param>
	/// <param name="message">Current Error Message</param>
	/// <returns>true for Valid else Invalid</returns>
	public delegate bool ValidateAndSaveData<DataType>(DataElement<DataType> dataElement, 
		Object newValue, out string message);

	/// <summary>
	/// Delegate that Formats the DataElement
	/// </summary>
	/// <param name="value">Value Of DataElement</param>
	/// <returns>String Representation of DataElement</returns>
	public delegate string FormatValue<DataType>(DataType value);

	/// <summary>
	/// Carries the kind of update as a boxed enum value; which enum it is depends on the class that
	/// raised the event.
	/// </summary>
	public class DataElementEventArgs : EventArgs
	{
		readonly Object value;

		public DataElementEventArgs(Object value)
		{
			this.value = value;
		}

		public Object EDataElementEventArgs
		{
			get  { return value; }
		}

	}

	public enum EFixedDataElementEventArgs
	{
		EFixedDataElementEventArgsNone,
		EFixedDataElementEventArgsOptons
	};

	/// <summary>
	/// DataElement Class that Contains a static List 
	/// of <DataType>Options</DataType> to Choose from
	/// </summary>
	/// <typeparam name="DataType">Type of Data</typeparam>
	public class FixedDataElement<DataType> : DataElement<DataType>
	{
		/// <summary>
		/// List Of Options
		/// </summary>
		List<DataType> options;

		/// <summary>
		/// Pair Of Options With Value
		/// </summary>
		Dictionary<DataType, object> optionsWithKeyValue;

		/// <summary>
		/// Event raised after Update to DataElement
		/// </summary>
		EventHandler fixedDataElementUpdated;

		/// <summary>
		/// List Of Options
		/// </summary>
		public List<DataType> Options
		{
			get { return options; }
			set
			{
				// Only a different list reference triggers a notification; changing items inside
				// the same list raises nothing.
				if (options != value)
				{
					options = value;
					// Options changes go through DataElementUpdated; the separate
					// FixedDataElementUpdated event is never raised in this class.
					OnDataElementUpdate(EFixedDataElementEventArgs.EFixedDataElementEventArgsOptons);
				}
			}
		}

		/// <summary>
		/// Pair Of Options With Value
		/// </summary>
		public Dictionary<DataType, object> OptionsWithKeyValue
		{
			get { return optionsWithKeyValue; }
			set 
			{
				// As with Options, the check compares references, so editing the same dictionary
				// in place is not reported.
				if (optionsWithKeyValue != value)
				{
					optionsWithKeyValue = value;
					OnDataElementUpdate(EFixedDataElementEventArgs.EFixedDataElementEventArgsOptons);
				}
			}
		}

		/// <summary>
		/// Event raised after Data Element Update
		/// </summary>
		public event EventHandler FixedDataElementUpdated
		{
			add
			{ fixedDataElementUpdated += value; }
			remove
			{ fixedDataElementUpdated -= value; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">Name</param>
		/// <param name="value">Value</param>
		/// <param name="defaultValue">Default Value</param>
		/// <param name="dataState">DataState</param>
		/// <param name="options">Options List</param>
		public FixedDataElement(string name,
			DataType value,
			DataType defaultValue,
			EDataElementState dataState,
			List<DataType> options)
			: base(name, value, defaultValue, dataState)
		{
			this.options = options;

			// The check runs after the base constructor, so a value that is not in the list throws
			// only after the element has already been built; a null list throws here instead.
			if (!options.Contains(value))
				throw (new ApplicationException(string.Format
					("{0} is not a part of the Options.", value)));
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="value">Value</param>
		/// <param name="defaultValue">Default Value</param>
		/// <param name="dataState">DataState</param>
		/// <param name="options">Options List</param>
		public FixedDataElement(DataType value,
			DataType defaultValue,
			EDataElementState dataState,
			List<DataType> options)
			: base(value, defaultValue, dataState)
		{
			this.options = options;

			// Same rule as the named constructor: the starting value must be one of the options.
			if (!options.Contains(value))
				throw (new ApplicationException(string.Format
					("{0} is not a part of the Options.", value)));
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">Name</param>
		/// <param name="value">Value</param>
		/// <param name="defaultValue">Default Value</param>
		/// <param name="dataState">DataState</param>
		/// <param name="optionsWithKeyValue">Dictionary Of Options And Value</param>
		public FixedDataElement(string name,
			DataType value,
			DataType defaultValue,
			EDataElementState dataState,
			Dictionary<DataType, object> optionsWithKeyValue)
			: base(name, value, defaultValue, dataState)
		{
			// Unlike the list constructors, a missing value is added to the caller's dictionary
			// with a null entry instead of throwing, so the caller's dictionary is changed. For
			// example, value 5 with keys {1, 2} leaves the keys as {1, 2, 5}.
			if (!optionsWithKeyValue.ContainsKey(value))
				optionsWithKeyValue.Add(value, null);

			this.optionsWithKeyValue = optionsWithKeyValue;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="value">Value</param>
		/// <param name="defaultValue">Default Value</param>
		/// <param name="dataState">DataState</param>
		/// <param name="optionsWithKeyValue">Dictionary Of Options And Value</param>
		public FixedDataElement(DataType value,
			DataType defaultValue,
			EDataElementState dataState,
			Dictionary<DataType, object> optionsWithKeyValue)
			: base(value, defaultValue, dataState)
		{
			// Same rule as the named dictionary constructor: a missing value is added with a null
			// entry, changing the dictionary passed in.
			if (!optionsWithKeyValue.ContainsKey(value))
				optionsWithKeyValue.Add(value, null);

			this.optionsWithKeyValue = optionsWithKeyValue;
		}

	}

	/// <summary>
	/// DataElement Class that Contains a DataType Value
	/// which can be set within Max and Min
	/// </summary>
	/// <typeparam name="DataType">Type of Data</typeparam>
	public class VariableDataElement<DataType> : DataElement<DataType>
	{
		/// <summary>
		/// Maximum Value That can be assigned
		/// to VariableDataElement Value
		/// </summary>
		private readonly DataType maxValue;

		/// <summary>
		/// Minimum Value That can be assigned
		/// to VariableDataElement Value
		/// </summary>
		private readonly DataType minValue;

		/// <summary>
		/// Minimum Value That can be assigned
		/// to VariableDataElement Value
		/// </summary>
		public DataType MinValue
		{
			get { return minValue; }
		}

		/// <summary>
		/// Maximum Value That can be assigned
		/// to VariableDataElement Value
		/// </summary>
		public DataType MaxValue
		{
			get { return maxValue; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">Name</param>
		/// <param name="value">Value</param>
		/// <param name="defaultValue">Default Value</param>
		/// <param name="dataState">Data State</param>
		/// <param name="minValue">Minimum Value</param>
		/// <param name="maxValue">Maximum Value</param>
		public VariableDataElement(string name,
			DataType value,
			DataType defaultValue,
			EDataElementState dataState,
			DataType minValue,
			DataType maxValue)
			: base(name, value, defaultValue, dataState)
		{
			// The bounds are only stored; neither the constructor nor the Value setter checks
			// value against them, and min is not checked to be at most max.
			this.minValue = minValue;
			this.maxValue = maxValue;
		}

		/// <summary>
		/// Constructor of an editable element with no bounds
		/// </summary>
		/// <param name="value">Value</param>
		/// <param name="defaultValue">Default Value</param>
		public VariableDataElement(DataType value, DataType defaultValue)
			: base(value, defaultValue, EDataElementState.EDataElementStateEditable)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="value">Value</param>
		/// <param name="defaultValue">Default Value</param>
		/// <param name="dataState">Data State</param>
		/// <param name="minValue">Minimum Value</param>
		/// <param name="maxValue">Maximum Value</param>
		public VariableDataElement(DataType value,
			DataType defaultValue,
			EDataElementState dataState,
			DataType minValue,
			DataType maxValue)
			: base(value, defaultValue, dataState)
		{
			this.minValue = minValue;
			this.maxValue = maxValue;
		}


	}

	/// <summary>
	/// Enum for EVerdict that can be added to a VerdcitDataElement
	/// </summary>
	public enum EVerdict
	{
		EVerdictNone,
		EVerdictPass,
		EVerdictFail,
		EVerdictWarning,
		EVerdictUnknown
	};

	/// <summary>
	/// Kind sent in DataElementEventArgs when a verdict changes; the member name is spelled this
	/// way in the code and must match.
	/// </summary>
	public enum EVerdictDataElemetArgs
	{
		EVerdictDataElemetArgsVerdcit
	}

	/// <summary>
	/// VerdcitDataElement Class that Combined the concept of DataElement Class and Verdict
	/// </summary>
	/// <typeparam name="DataType">Type Of DataElement Value</typeparam>
	public class VerdictDataElement<DataType> : DataElement<DataType>
	{
		/// <summary>
		/// Verdict of VerdictDataElement
		/// </summary>
		EVerdict verdict;

		/// <summary>
		/// Verdict 
		/// </summary>
		public EVerdict Verdict
		{
			get
			{ return verdict; }
			set
			{
				// Always notifies listeners, even if the verdict is unchanged.
				verdict = value;
				OnDataElementUpdate(EVerdictDataElemetArgs.EVerdictDataElemetArgsVerdcit);
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="value">Value</param>
		/// <param name="verdict">Verdict</param>
		public VerdictDataElement(DataType value, EVerdict verdict)
			: base(value, value, EDataElementState.EDataElementStateReadonly)
		{
			this.verdict = verdict;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">Name</param>
		/// <param name="value">Value</param>
		/// <param name="verdict">Verdict</param>
		public VerdictDataElement(string name, DataType value, EVerdict verdict)
			: base(name, value, value, EDataElementState.EDataElementStateReadonly)
		{
			this.verdict = verdict;
		}

	}

}
