/*
 * Exposes the project settings through IProjectSettings, backed by the IGeneralProjectProperties
 * service. The constructor takes a snapshot of the auto-refresh flag and time, the matching rule
 * and the ignored expressions. Setting either auto-refresh value writes through to the service and
 * raises its change event. The matching rule and ignored expressions have no setters here.
 * ShowProjectProperties opens the properties dialog modally over the main form.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Ralsanex.FastReporter.HostApplication.Dialogs;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.Contracts.Interfaces;

namespace Ralsanex.FastReporter.HostApplication.Project_Control
{
    internal sealed class ProjectSettings : IProjectSettings
    {
        
        /// <summary>
        /// Local copies, read from the service in the constructor and updated only through the
        /// property setters.
        /// </summary>
        private bool ecAutoRefreshEnable;
        private int ecAutoRefreshTime;

        private static readonly FastReporterHaServices FastReporterHaServices = FastReporterHaServices.CreateInstance();

        /// <summary>
        /// This object stores the GeneralProjectProperties services object.
        /// </summary>
        private readonly IGeneralProjectProperties generalProjectProperties = 
           FastReporterHaServices
               .CreateInstance()
               .GetService<IGeneralProjectProperties>();


        public ProjectSettings()
        {
            this.ecAutoRefreshEnable = this.generalProjectProperties.EcAutoRefreshSelectedValue;
            this.ecAutoRefreshTime = this.generalProjectProperties.EcAutoRefreshTimeSelectedValue;
            // Captured once; later changes to the service's MatchingRule are not seen through this
            // property.
            this.CurrentFileMatchingRule = this.generalProjectProperties.MatchingRule;
            this.IgnoredExpressions = this.generalProjectProperties.IgnoredExpressions;
        }


        public ContractLayer.Enums.FileMatchingRule CurrentFileMatchingRule
        {
            get;
        }

        public bool ECAutoRefreshEnable
        {
            get
            {
                return this.ecAutoRefreshEnable;
            }
            set
            {
                this.ecAutoRefreshEnable = value;
                // Disabling stops the main form's timer at once; enabling only stores the value
                // and notifies, and nothing here starts the timer.
                if (!this.ecAutoRefreshEnable)
                {
                    FastReporterHaServices.GetService<MainForm>().EcAutoRefreshTimer.Stop();
                }
                this.generalProjectProperties.EcAutoRefreshSelectedValue = value;
                // Raised on every set, even when the value is unchanged.
                this.OnECAutoRefreshEnableChanged(new ECAutoRefreshEnableChangedEventArgs(value));
            }
        }

        private void OnECAutoRefreshEnableChanged(ECAutoRefreshEnableChangedEventArgs eCAutoRefreshEnableChangedEventArgs)
        {
            ECAutoRefreshEnableChanged?.Invoke(this, eCAutoRefreshEnableChangedEventArgs);
        }

        public event ECAutoRefreshEnableChangedEventHandler ECAutoRefreshEnableChanged;

        public int ECAutoRefreshTime
        {
            get
            {
                return this.ecAutoRefreshTime;
            }
            set
            {
                // No range check is made; the value is stored and forwarded as given.
                this.ecAutoRefreshTime = value;
                this.generalProjectProperties.EcAutoRefreshTimeSelectedValue = value;
                this.OnECAutoRefreshTimeChanged(new ECAutoRefreshTimeChangedEventArgs(value));
            }
        }

        private void OnECAutoRefreshTimeChanged(ECAutoRefreshTimeChangedEventArgs eCAutoRefreshTimeChangedEventArgs)
        {
            ECAutoRefreshTimeChanged?.Invoke(this, eCAutoRefreshTimeChangedEventArgs);
        }

        public event ECAutoRefreshTimeChangedEventHandler ECAutoRefreshTimeChanged;


        public List<string> IgnoredExpressions
        {
            get;
        }

        /// <summary>
        /// Display ShowProjectProperties dialog with General and Matchingg rule settngs
        /// </summary>
        public void ShowProjectProperties()
        {
            GeneralProperties generalProjectProperties = new(3);
            // The dialog result is discarded.
            _ = generalProjectProperties.ShowDialog(FastReporterHaServices.GetService<MainForm>());
        }
    }
}
