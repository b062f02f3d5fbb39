/*
 * Single-call view contract that receives a wrapped file name.
 */
namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public interface IMvpViewFileNameModify : MvpBase.IMvpView
    {
        void SetFileName(MvpBase.VariableDataElement<string> fileName);
    }
}
