using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.TopologyFeature
{
    /// <summary>
    /// Base presenter of the topology change confirmation: the derived presenters set the rate and the primary
    /// (and, for a multiplexed structure, secondary) content of each direction from their models, and each change
    /// writes the direction's description, "rate, primary/secondary", to the view.
    /// </summary>
    // Declared nowhere; written from the DSn/PDH, SONET/SDH and SONET-DSn confirmation presenters of 052.
    public abstract class TopologyChangeConfirmationPresenter : DbModelApplicationViewPresenter
    {
        private readonly ITopologyChangeConfirmationView m_view;
        private string m_rateTx, m_primaryContentTx, m_secondaryContentTx;
        private string m_rateRx, m_primaryContentRx, m_secondaryContentRx;

        protected TopologyChangeConfirmationPresenter(ITopologyChangeConfirmationView view, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            m_view = view;
        }

        protected string RateTx { get { return m_rateTx; } set { m_rateTx = value; UpdateTx(); } }

        protected string PrimaryContentTx { get { return m_primaryContentTx; } set { m_primaryContentTx = value; UpdateTx(); } }

        protected string SecondaryContentTx { get { return m_secondaryContentTx; } set { m_secondaryContentTx = value; UpdateTx(); } }

        protected string RateRx { get { return m_rateRx; } set { m_rateRx = value; UpdateRx(); } }

        protected string PrimaryContentRx { get { return m_primaryContentRx; } set { m_primaryContentRx = value; UpdateRx(); } }

        protected string SecondaryContentRx { get { return m_secondaryContentRx; } set { m_secondaryContentRx = value; UpdateRx(); } }

        private void UpdateTx()
        {
            m_view.TxDescriptionText = Describe(m_rateTx, m_primaryContentTx, m_secondaryContentTx);
        }

        private void UpdateRx()
        {
            m_view.RxDescriptionText = Describe(m_rateRx, m_primaryContentRx, m_secondaryContentRx);
        }

        private static string Describe(string rate, string primary, string secondary)
        {
            string content = string.IsNullOrEmpty(secondary) ? primary : primary + "/" + secondary;
            if (string.IsNullOrEmpty(rate))
            {
                return content ?? string.Empty;
            }

            return string.IsNullOrEmpty(content) ? rate : rate + ", " + content;
        }
    }
}
