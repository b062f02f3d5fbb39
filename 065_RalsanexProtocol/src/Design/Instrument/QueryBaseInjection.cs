using System;
using System.Xml;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// querry of the BaseInjection object that contains the common properties for the Injection test objects.
	/// </summary>
	public abstract class QueryBaseInjection : QueryBaseObject, IBaseInjection
	{
		/// <summary>
		/// Clone value of the alarm generationx Status
		/// </summary>
		private bool			 m_alarmGenerationStatus;
		/// <summary>
		/// Clone value of the amout of manual errors
		/// </summary>
		private int				 m_amoutOfManualErrors;
		/// <summary>
		/// Clone value of the automated continuous mode status
		/// </summary>
		private bool			 m_automatedContinuousStatus;
		/// <summary>
		/// Clone value of the automated error generation status
		/// </summary>
		private bool			 m_automatedErrorGenerationStatus;
		/// <summary>
		/// Clone value of the autmated error rate
		/// </summary>
		private double			 m_automatedErrorRate;

		/// <summary>
		/// XML mode: values are read from the document on each access and no copy fields are set.
		/// </summary>
		protected QueryBaseInjection(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
		}

		protected QueryBaseInjection(IBaseObject changedObject) : base(changedObject)
		{
			// Objects that are unselected or unsupported keep default copy values and no min/max
			// tables, so lookups on them find nothing.
			if (GetObjectState() != EObjectState.ObjectStateUnapplicable && GetObjectState() != EObjectState.ObjectStateUnsupported)
			{
				IBaseInjection changedBaseInjection = (IBaseInjection)changedObject;
				this.m_alarmGenerationStatus		= changedBaseInjection.AlarmGenerationStatus;
				this.m_amoutOfManualErrors			= changedBaseInjection.AmountOfManualErrors;
				this.m_automatedContinuousStatus	= changedBaseInjection.AutomatedErrorContinuousModeStatus;
				this.m_automatedErrorGenerationStatus = changedBaseInjection.AutomatedErrorGenerationStatus;
				this.m_automatedErrorRate			= changedBaseInjection.AutomatedErrorRate;

				// The tables are created here, so derived constructors that add entries depend on
				// this block having run for the same state.
				this.m_membersMaxValueList          = new System.Collections.Hashtable(2);
				this.m_membersMinValueList          = new System.Collections.Hashtable(2);
 
				// Min and max values are converted now to int or double so later lookups return
				// the same types the XML path produces.
				this.m_membersMaxValueList.Add("AmountOfManualErrors", Convert.ToInt32(changedBaseInjection.GetMemberMaxValue("AmountOfManualErrors")));
				this.m_membersMaxValueList.Add("AutomatedErrorRate",   Convert.ToDouble(changedBaseInjection.GetMemberMaxValue("AutomatedErrorRate")));
				this.m_membersMinValueList.Add("AmountOfManualErrors", Convert.ToInt32(changedBaseInjection.GetMemberMinValue("AmountOfManualErrors")));
				this.m_membersMinValueList.Add("AutomatedErrorRate",   Convert.ToDouble(changedBaseInjection.GetMemberMinValue("AutomatedErrorRate")));	
			}
		}

		/// <summary>
		/// Gets or sets the stream activity alarming activation status.
		/// When activated, the generation of an alarm occurs immediately upon a settable error threshold has been reached.
		/// </summary>
		public bool AlarmGenerationStatus
		{
			get 
			{
				if (this.UseObjectCopy)
					return this.m_alarmGenerationStatus;
				else
					return this.GetSingleXmlBoolValue(XPath + @"/AlarmGenerationStatus/Value");
			}
			// Report objects are read-only, so every setter throws.
			set { throw new QueryException("QueryBaseInjection", "The specify fonction are not suppesed to be called  : AlarmGenerationStatus");}
		}

		/// <summary>
		/// Gets or sets and enable or disable the automated error generation mode.
		/// </summary>
		public bool AutomatedErrorGenerationStatus
		{
			get 
			{
				if (this.UseObjectCopy)
					return this.m_automatedErrorGenerationStatus;
				else
					return this.GetSingleXmlBoolValue(XPath + @"/AutomatedErrorGenerationStatus/Value");
			}
			set { throw new QueryException("QueryBaseInjection", "The specify fonction are not suppesed to be called  : AutomatedErrorGenerationStatus");}
		}

		/// <summary>
		/// Gets or sets the automated error generation mode status, if the
		/// automated error generation is enabled, the continuous mode will generate infinite errors.
		/// The continuous mode will stop on a request to stop error generation or if the number of
		/// errors reach the specified amount of errors.
		/// </summary>
		public bool AutomatedErrorContinuousModeStatus
		{
			get 
			{
				if (this.UseObjectCopy)
					return this.m_automatedContinuousStatus;
				else
					return this.GetSingleXmlBoolValue(XPath + @"/AutomatedErrorContinuousModeStatus/Value");
			}
			set { throw new QueryException("QueryBaseInjection", "The specify fonction are not suppesed to be called  : AutomatedErrorContinuousModeStatus");}
		}

		/// <summary>
		/// Gets or sets the amount of manual errors.  
		/// The valeur can't be modified when automated error rate generation is
		/// enabled.
		/// </summary>
		public int AmountOfManualErrors
		{
			get 
			{
				if (this.UseObjectCopy)
					return this.m_amoutOfManualErrors;
				else
					return this.GetSingleXmlIntValue(XPath + @"/AmountOfManualErrors/Value");
			}
			set { throw new QueryException("QueryBaseInjection", "The specify fonction are not suppesed to be called  : AmountOfManualErrors");}
		}

		/// <summary>
		/// Gets and sets the automated error rate.
		/// </summary>
		public double AutomatedErrorRate
		{
			get 
			{
				if (this.UseObjectCopy)
					return this.m_automatedErrorRate;
				else
					return this.GetSingleXmlDoubleValue(XPath + @"/AutomatedErrorRate/Value");
			}
			set { throw new QueryException("QueryBaseInjection", "The specify fonction are not suppesed to be called  : AutomatedErrorRate");}
		}

		/// <summary>
		/// Sends a manual error.
		/// </summary>
		public void SendManualError()
		{
			// Sending errors is not possible on a report object, so this always throws.
			throw new QueryException("QueryBaseInjection", "The specify fonction are not suppesed to be called  : GetMemberMinValue"); 
		}

		/// <summary>
		/// Gets the minimum value for a given member identified by an Id.
		/// Because the basic data typing from XML document might not be the same as the 
		/// ones used in C#, special treatment for the referenced member id has to be done.
		/// </summary>
		/// <param name="memberId">Id of the member considered</param>
		/// <returns>The minimum value of the parameter</returns>
		public override object GetMemberMinValue(string memberId)
		{
			// In XML mode the rate is read as a double because the base lookup does not give this
			// member its C# type.
			if(!this.UseObjectCopy && memberId.Equals("AutomatedErrorRate")) 
			{
				return this.GetSingleXmlDoubleValue(this.XPath + @"/" + memberId + @"/Min/Value");
			}

			return base.GetMemberMinValue(memberId);
		}

		/// <summary>
		/// Gets the maximum value for a given member identified by an Id.
		/// Because the basic data typing from XML document might not be the same as the 
		/// ones used in C#, special treatment for the referenced member id has to be done.
		/// </summary>
		/// <param name="memberId">Id of the member considered</param>
		/// <returns>The maximum value of the parameter</returns>
		public override object GetMemberMaxValue(string memberId)
		{
			if(!this.UseObjectCopy && memberId.Equals("AutomatedErrorRate")) 
			{
				return this.GetSingleXmlDoubleValue(this.XPath + @"/" + memberId + @"/Max/Value"); 
			}

			return base.GetMemberMaxValue(memberId);
		}
	}
}
