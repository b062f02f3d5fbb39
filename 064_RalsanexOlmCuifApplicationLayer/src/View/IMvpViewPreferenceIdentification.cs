/*
 * Internal view contract for identification preferences. Job ID, company, customer, operator and
 * comments each arrive as a wrapped string, and a wrapped list of PreferenceIdentifiers fills the
 * identifier entries. Read-only, restore-default and Apply states are set separately.
 */
using System.Collections.Generic;
using Ralsanex.Olm.Cuif.MvpBase;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    interface IMvpViewPreferenceIdentification : IMvpView
    {
        void SetRestoreDefaultVisibilty(bool visible);

        void SetReadOnly(bool readOnly);

        void SetJobID(VariableDataElement<string> jobId);
        void SetCompany(VariableDataElement<string> company);
        void SetCustomer(VariableDataElement<string> customer);
        void SetOperator(VariableDataElement<string> operatorValue);
        void SetComments(VariableDataElement<string> comments);
        void SetPreferenceIdentifiers(VariableDataElement<List<PreferenceIdentifiers>> preferenceIdentifiersList);
        void SetEnableStateOfApply(bool isEnable);
    }
}
