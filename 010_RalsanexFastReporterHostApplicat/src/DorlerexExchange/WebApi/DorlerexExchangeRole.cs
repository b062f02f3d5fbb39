/*
 * An internal enum of three roles: Member is 0, ContractorAdmin is 1 and Admin is 2.
 */
namespace Ralsanex.FastReporter.HostApplication.DorlerexExchange.WebApi
{
    enum DorlerexExchangeRole { Member, ContractorAdmin, Admin }
}
