/*
 * Registers and unregisters validators under a unique id string and answers IsActivated for an id.
 * ICustomSolutionValidator offers the same IsActivated check. RegisterValidator takes the concrete
 * CustomSolutionValidator class, while UnregisterValidator needs only the id.
 */
namespace Ralsanex.Catalog.Olm.Services.CustomSolution
{
    #region ----------- ICustomSolutionService -----------
    public interface ICustomSolutionService
    {
        bool IsActivated(string uniqueId);
        void RegisterValidator(string uniqueId, CustomSolutionValidator validator);
        void UnregisterValidator(string uniqueId);
    }
    #endregion
    #region ----------- ICustomSolutionValidator -----------
    public interface ICustomSolutionValidator
    {
        bool IsActivated(string uniqueId);
    }
    #endregion
}
