/*
 * Fills the job information report view with six text fields taken from one database model. The
 * constructor keeps the view and model provider. The base lifecycle then calls
 * OnRegisterViewItemPresenter to create one string presenter per view text item, and
 * OnApplicationConnectModels to subscribe to the report job information model. Each delivered
 * model is split field by field into those presenters. OnApplicationDisconnectView drops the
 * presenters, so the handler depends on registration having run before a model is delivered.
 */
using System;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.UI.Converter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.Framework
{
    /// <summary>
    /// The JobInformation view presenter.
    /// </summary>
    public class JobInformationReportPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// One presenter per view field; created at registration and set to null on disconnect.
        /// </summary>
        private IDbDataValueTextViewItemPresenter m_jobIdPresenter;
        private IDbDataValueTextViewItemPresenter m_circuitIdPresenter;
        private IDbDataValueTextViewItemPresenter m_contractorNamePresenter;
        private IDbDataValueTextViewItemPresenter m_customerNamePresenter;
        private IDbDataValueTextViewItemPresenter m_operatorNamePresenter;
        private IDbDataValueTextViewItemPresenter m_commentPresenter;    

        /// <summary>
        /// Set once in the constructor.
        /// </summary>
        private IJobInformationReportView View { get; set; }
        private IJobInformationReportModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Constructor of the JobInformationReport presenter.
        /// </summary>
        /// <param name="view">the test record job section view</param>
        /// <param name="modelProvider">the job information model provider</param>
        /// <param name="modelDistributionManagerFactory">the model distribution manager factory</param>
        /// <param name="viewItemPresenterFactory">the view item presenter factory</param>
        public JobInformationReportPresenter(IJobInformationReportView view,
            IJobInformationReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory

            )  : base(view,modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            // The base constructor has already received the view before these checks run.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            this.View = view;
            this.ModelProvider = modelProvider;
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // A single string translator is shared by all six presenters.
            ValueTranslatorString valueTranslatorString = new ValueTranslatorString();
            m_jobIdPresenter = this.ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<String>(View.JobID, valueTranslatorString);
            m_circuitIdPresenter = this.ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<String>(View.CircuitID, valueTranslatorString);
            m_contractorNamePresenter = this.ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<String>(View.ContractorName, valueTranslatorString);
            m_customerNamePresenter = this.ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<String>(View.CustomerName, valueTranslatorString);
            m_operatorNamePresenter = this.ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<String>(View.OperatorName, valueTranslatorString);
            m_commentPresenter = this.ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<String>(View.Comment, valueTranslatorString);

            // Registering hands each presenter to the base class; the order follows the rows of
            // the view.
            RegisterViewItemPresenter(m_jobIdPresenter);
            RegisterViewItemPresenter(m_circuitIdPresenter);
            RegisterViewItemPresenter(m_contractorNamePresenter);
            RegisterViewItemPresenter(m_customerNamePresenter);
            RegisterViewItemPresenter(m_operatorNamePresenter);
            RegisterViewItemPresenter(m_commentPresenter);
        }

        /// <summary>
        /// Clearing the references means a disconnected view's presenters are not reused; the next
        /// registration creates new ones.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            m_jobIdPresenter = null;
            m_circuitIdPresenter = null;
            m_contractorNamePresenter = null;
            m_customerNamePresenter = null;
            m_operatorNamePresenter = null;
            m_commentPresenter = null;         
        }

        protected sealed override void OnApplicationConnectModels()
        {                                   
            // Delivers the model identified by the provider to the handler as soon as it is
            // available.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.ReportJobInformationModelID).To(ReportJobInformationModelReceivedHandler).At(DeliveryRate.Instant));            
        }

        private void ReportJobInformationModelReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // A direct cast, so a delivered object that is not an IDbReportJobInformationModel
            // throws InvalidCastException.
            IDbReportJobInformationModel reportJobInformationModel = (IDbReportJobInformationModel)dataModel;

            // Each model field goes to the presenter bound to the matching view cell.
            m_jobIdPresenter.SetDbData(reportJobInformationModel.JobId);
            m_circuitIdPresenter.SetDbData(reportJobInformationModel.CircuitId);
            m_contractorNamePresenter.SetDbData(reportJobInformationModel.ContractorName);
            m_customerNamePresenter.SetDbData(reportJobInformationModel.CustomerName);
            m_operatorNamePresenter.SetDbData(reportJobInformationModel.OperatorName);
            m_commentPresenter.SetDbData(reportJobInformationModel.Comment);
        }            
    }
}
