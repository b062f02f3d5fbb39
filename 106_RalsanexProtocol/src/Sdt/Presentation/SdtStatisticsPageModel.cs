#region Using Directives

using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;

#endregion Using Directives

namespace Ralsanex.Protocol.Sdt.Presentation
{
    /// <summary>
    /// Sdt page model.
    /// </summary>
    public class SdtStatisticsPageModel
        :
            InstrumentPageModel<
                ISdtStringLoader,
                ISdtStatisticsInterfaceLoader
            >
    {
        
        private DoubleModelElement m_sdtPassFail;
        private DoubleModelElement m_sdtLongestTime;
        private DoubleModelElement m_sdtShortestTime;
        private DoubleModelElement m_sdtLastTime;
        private DoubleModelElement m_sdtAverageTime;
        private DoubleModelElement m_sdtTotalTime;
        private DoubleModelElement m_sdtCount;
        private DoubleModelElement m_sdtTime;
        private ValueModelElement<ResultStatus> m_longestTimeVerdict;
        private DoubleModelElement m_utilization;
        private DoubleModelElement m_utilizationBps;

        /// <summary>
		/// Initializes a new instance of the <see cref="SdtStatisticsPageModel"/> class.
		/// </summary>
		/// <param name="exceptionObserver">The exception observer.</param>
		/// <param name="pageModelID">The page model ID.</param>
		/// <param name="stringLoader">The string loader.</param>
		/// <param name="configurationLoader">The configuration loader.</param>
		/// <param name="interfaceLoader">The interface loader.</param>
        public SdtStatisticsPageModel(
            IExceptionObserver exceptionObserver,
            PageModelID pageModelID,
            ISdtStringLoader stringLoader,
            IConfigurationLoader<SdtStatisticsPageModel, Ralsanex.Protocol.Design.Instrument.ProtocolInstrument> configurationLoader,
            ISdtStatisticsInterfaceLoader interfaceLoader
        )
            :
            base(
                exceptionObserver,
                pageModelID,
                stringLoader,
                interfaceLoader
            )
        {
            
            // The pass/fail element is given a label but no value or state callbacks in
            // OnInitialize.
            m_sdtPassFail = new DoubleModelElement(true, m_cloneAccessKey);
            m_sdtAverageTime = new DoubleModelElement(true, m_cloneAccessKey);
			m_sdtCount = new DoubleModelElement(true, m_cloneAccessKey);
			m_sdtLastTime = new DoubleModelElement(true, m_cloneAccessKey);
			m_sdtLongestTime = new DoubleModelElement(true, m_cloneAccessKey);
			m_sdtShortestTime = new DoubleModelElement(true, m_cloneAccessKey);
			m_sdtTotalTime = new DoubleModelElement(true, m_cloneAccessKey);
            // The times element is given a label only; OnInitialize attaches no callbacks to it.
            m_sdtTime = new DoubleModelElement(true, m_cloneAccessKey);
            m_longestTimeVerdict = new ValueModelElement<ResultStatus>(true, m_cloneAccessKey);
            m_utilization = new DoubleModelElement(true, m_cloneAccessKey);
            // Only the percentage utilization gets a formatter; the Bps element keeps the default
            // formatting.
            m_utilization.Formatter = new DoubleFormatter(3, true);
            m_utilizationBps = new DoubleModelElement(true, m_cloneAccessKey);

            // The configuration loader is optional; when it is null the elements keep the settings
            // made above.
            if (configurationLoader != null)
            {
                // Runs after every element is created, so the loaded configuration can reach all
                // of them.
                configurationLoader.LoadConfiguration(this);
            }
            
        }

        #region Model presentation properties

        ///<summary>
        /// The sdt Pass Fail label.
        ///</summary>        
		public IRangeValueModelElement<string> SdtPassFailLabel
		{
			get { return m_sdtPassFail; }
		}

		///<summary>
        /// Sdt times.
        ///</summary>        
        public IValueModelElement<string> SdtTime
		{
			get { return m_sdtTime; }
		}
		

        ///<summary>
        /// Sdt count.
        ///</summary>        
        public IValueModelElement<string> SdtCount
		{
			get { return m_sdtCount; }
		}
		

        ///<summary>
        /// The Sdt total time label.
        ///</summary>        
        public IValueModelElement<string> SdtTotalTime
		{
			get { return m_sdtTotalTime; }
		}
		

        ///<summary>
        /// The average time label.
        ///</summary>        
        public IRangeValueModelElement<string> SdtAverageTime
		{
			get { return m_sdtAverageTime; }
		}

        ///<summary>
        /// The last time label.
        ///</summary>        
        public IValueModelElement<string> SdtLastTime
        {
        	get { return m_sdtLastTime; }
        }

        ///<summary>
        /// The shortest time label.
        ///</summary>        
        public IValueModelElement<string> SdtShortestTime
        {
        	get { return m_sdtShortestTime; }
        }

        ///<summary>
        /// The longest time label.
        ///</summary>        
        public IValueModelElement<string> SdtLongestTime
        {
        	get { return m_sdtLongestTime; }
        }

        ///<summary>
        /// The longest time verdict status.
        ///</summary>
        public IValueModelElement<ResultStatus> LongestTimeVerdict
        {
        	get { return m_longestTimeVerdict; }
        }

        ///<summary>
        /// Utilization.
        ///</summary>
        public IValueModelElement<string> Utilization
        {
        	get { return m_utilization; }
        }

        /// <summary>
        /// The utilization (in Bps)
        /// </summary>
        public IValueModelElement<double> UtilizationBpsTyped
        {
            get { return m_utilizationBps; }
        }
        #endregion Model presentation properties

        /// <seealso cref="StringLoader.LoadStrings"/>
        protected override void LoadStrings()
        {
            // Base labels are loaded first, so the labels set below are applied after them.
            base.LoadStrings();

			m_sdtPassFail.SetLabel(StringLoader.SdtPassFailLabel);
			m_sdtAverageTime.SetLabel(StringLoader.SdtAverageTimeLabel);
			m_sdtCount.SetLabel(StringLoader.SdtCountLabel);
			m_sdtLastTime.SetLabel(StringLoader.SdtLastTimeLabel);
			m_sdtLongestTime.SetLabel(StringLoader.SdtLongestTimeLabel);
			m_sdtShortestTime.SetLabel(StringLoader.SdtShortestTimeLabel);
			m_sdtTotalTime.SetLabel(StringLoader.SdtTotalTimeLabel);
            m_sdtTime.SetLabel(StringLoader.SdtTimeLabel);
            m_utilization.SetLabel(StringLoader.Utilization);
            // Both utilization elements use the same label, so they show the same text.
            m_utilizationBps.SetLabel(StringLoader.Utilization);
        }

	
		
		/// <summary>
		/// Gets the thresholdStatisticRx clone.
		/// </summary>
		/// <returns>The clone.</returns>		
		private ISdtThresholdStatisticRx GetSdtThresholdStatisticRxClone()
		{
			// Uses the clone registered for this wrapper when one exists, otherwise falls back to
			// the live instance, so reads before OnConnect or without a clone still return data.
			return GetCloneForWrapper(InterfaceLoader.SdtThresholdStatisticRxInstance) ?? InterfaceLoader.SdtThresholdStatisticRxInstance;
		}

        /// <summary>
        /// Gets the statisticRx clone.
        /// </summary>
        /// <returns>The clone.</returns>
        private ISdtStatisticRx GetSdtStatisticRxClone()
        {
            // Same clone-or-live fallback as the threshold wrapper; every SDT time and count
            // getter reads through this, so all of them see the same snapshot.
            return GetCloneForWrapper(InterfaceLoader.SdtStatisticRxInstance) ?? InterfaceLoader.SdtStatisticRxInstance;
        }
		
		/// <summary>
		/// Gets the macStatisticRx clone.
		/// </summary>
		/// <returns>The clone.</returns>		
		private IMacStatisticRx GetMacStatisticRxClone()
		{
			// Same clone-or-live fallback, used by both utilization elements so percent and Bps
			// stay consistent.
			return GetCloneForWrapper(InterfaceLoader.MacStatisticRxInstance) ?? InterfaceLoader.MacStatisticRxInstance;
		}


        #region Init/Connect
       
        /// <seealso cref="InstrumentPageModel{TStringPageLoader,TInterfaceLoader}.OnInitialize"/>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Callbacks are attached here rather than in the constructor, so an element has no
            // value source until initialization has run.
            m_sdtAverageTime.ValueGetterCallback = GetAverageTime;
            // Average time is the only element given min and max getters, matching its range-typed
            // SdtAverageTime property.
            m_sdtAverageTime.MaxGetterCallback = GetAverageTimeMax;
            m_sdtAverageTime.MinGetterCallback = GetAverageTimeMin;
            m_sdtAverageTime.DisplayStateCallback = GetAverageTimeDisplayState;

            m_sdtLastTime.ValueGetterCallback = GetLastTime;
            m_sdtLongestTime.ValueGetterCallback = GetLongestTime;
            m_sdtShortestTime.ValueGetterCallback = GetShortestTime;
            m_sdtTotalTime.ValueGetterCallback = GetTotalTime;
            m_sdtCount.ValueGetterCallback = GetSdtCount;
            // The verdict reads the threshold wrapper, not the statistics wrapper that supplies
            // the longest time value itself.
            m_longestTimeVerdict.DisplayStateCallback = GetLongTimeVerdictDisplayState;
            m_longestTimeVerdict.ValueGetterCallback = GetLongTimeVerdict;
            m_utilization.DisplayStateCallback = GetUtilizationDisplayState;
            m_utilization.ValueGetterCallback = GetUtilization;
            // Both utilization elements share one display state, so they are always shown or
            // hidden together.
            m_utilizationBps.DisplayStateCallback = GetUtilizationDisplayState;
            m_utilizationBps.ValueGetterCallback = GetUtilizationBps;
		}

		
		/// <seealso cref="InstrumentPageModel{TStringPageLoader,TInterfaceLoader}.OnConnect"/>
		protected override void OnConnect()
		{
			base.OnConnect();			
			
			// The wrappers must be registered here so GetCloneForWrapper can find their clones; an
			// instance left unregistered is always read live.
			RegisterWrapperInstance(InterfaceLoader.SdtThresholdStatisticRxInstance);
            RegisterWrapperInstance(InterfaceLoader.SdtStatisticRxInstance);
            RegisterWrapperInstance(InterfaceLoader.MacStatisticRxInstance);
		}

		/// <summary>
		/// Gets the average time.
		/// </summary>
		/// <returns>The average time.</returns>
		private double GetAverageTime()
		{
            // The raw AverageTime is turned into a double so the element's numeric formatting
            // applies.
            return Convert.ToDouble(GetSdtStatisticRxClone().AverageTime);
		}

		/// <summary>
		/// Gets the average time max value.
		/// </summary>
		/// <returns>The max value.</returns>
		private double GetAverageTimeMax()
		{
            // The range is read by member name, so "AverageTime" must match the wrapper's member
            // exactly; the cast assumes the value is boxed as a double.
            return (double)GetSdtStatisticRxClone().GetMemberMaxValue("AverageTime");
		}

		/// <summary>
		/// Gets the average time min value.
		/// </summary>
		/// <returns>The min value.</returns>
		private double GetAverageTimeMin()
		{
			return (double)GetSdtStatisticRxClone().GetMemberMinValue("AverageTime");
		}

		/// <summary>
		/// Gets the average time display state.
		/// </summary>
		/// <returns>The display state.</returns>
		private DisplayState GetAverageTimeDisplayState()
		{
            // The display state also comes by member name and follows the same naming rule as the
            // range getters.
            return (DisplayState)(GetSdtStatisticRxClone().GetMemberState("AverageTime"));
		}


		/// <summary>
		/// Gets the last time.
		/// </summary>
		/// <returns>The last time.</returns>
		private double GetLastTime()
		{
			return Convert.ToDouble(GetSdtStatisticRxClone().LastTime);
		}

		/// <summary>
		/// Gets the longest time.
		/// </summary>
		/// <returns>The longest time.</returns>
		private double GetLongestTime()
		{
			return Convert.ToDouble(GetSdtStatisticRxClone().LongestTime);
		}

		/// <summary>
		/// Gets the shortest time.
		/// </summary>
		/// <returns>The shortest time.</returns>
		private double GetShortestTime()
		{
            return Convert.ToDouble(GetSdtStatisticRxClone().ShortestTime);
		}

		/// <summary>
		/// Gets the total time.
		/// </summary>
		/// <returns>The total time.</returns>
		private double GetTotalTime()
		{
			return Convert.ToDouble(GetSdtStatisticRxClone().TotalTime);
		}

        /// <summary>
        /// Gets the Sdt count.
        /// </summary>
        /// <returns>The Sdt count.</returns>
        private double GetSdtCount()
        {
            // The count is shown through a double element, so TotalCount is converted to a double
            // here as well.
            return Convert.ToDouble(GetSdtStatisticRxClone().TotalCount);
        }

        /// <summary>
        /// Gets the longest time verdict.
        /// </summary>
        /// <returns>The longest time verdict.</returns>
        private ResultStatus GetLongTimeVerdict()
        {
            // The verdict is the threshold crossing indication for the "LongestTime" member, so it
            // must use that exact member name.
            return (global::Ralsanex.Protocol.Services.UI.Controls.ResultStatus)(GetSdtThresholdStatisticRxClone().GetThresholdCrossingIndication("LongestTime"));
        }   

        /// <summary>
        /// Gets the longest time verdict display state.
        /// </summary>
        private DisplayState GetLongTimeVerdictDisplayState()
        {
            return (DisplayState)(GetSdtThresholdStatisticRxClone().GetMemberState("LongestTime"));
        }

		/// <summary>
		/// Gets the utilization display state.
		/// </summary>
		/// <returns>The display state.</returns>
		private DisplayState GetUtilizationDisplayState()
		{
			return (DisplayState)(GetMacStatisticRxClone().GetMemberState("Utilization"));
		}

		/// <summary>
		/// Gets the utilization value.
		/// </summary>
		/// <returns>The utilization value.</returns>
		private double GetUtilization()
		{
			// The utilization comes back already as a double, so it needs no conversion.
			return GetMacStatisticRxClone().Utilization;
		}

        /// <summary>
        /// Gets the utilization value.
        /// </summary>
        /// <returns>The utilization value.</returns>
        private double GetUtilizationBps()
        {
            return GetMacStatisticRxClone().UtilizationInBps;
        }
		#endregion
    }
}
