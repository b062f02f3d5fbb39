/*
 * Declares a typed factory for the three pointer adjustment presenters: receive, manual transmit
 * and transmit sequence graph. Each method takes a view interface together with a
 * PointerAdjustControlOrderPathPresenterMode, so one presenter class can serve either order path,
 * depending on the mode passed.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Application.FrameworkTypes;

    // Defines a Factory that creates only pointer adjustment presenters.
    public interface IPointerAdjustmentPresenterFactory : ITypedFactory
    {       
        /// <summary>
        /// IPointerAdjustView holds separate HoRx and LoRx views. The mode argument tells the
        /// presenter which of the two it serves.
        /// </summary>
        PointerAdjustControlRxPresenter CreatePointerAdjustControlRxPresenter(IPointerAdjustControlRxView view, 
                                                                              PointerAdjustControlOrderPathPresenterMode pointerAdjustControlOrderPathPresenterMode);
        PointerAdjustControlTxManualPresenter CreatePointerAdjustControlTxManualPresenter(IPointerAdjustControlTxManualView view, 
                                                                                           PointerAdjustControlOrderPathPresenterMode pointerAdjustControlOrderPathPresenterMode);
        /// <summary>
        /// The method name leaves out "Graph", yet it returns the sequence graph presenter.
        /// </summary>
        PointerAdjustControlTxSequenceGraphPresenter CreatePointerAdjustControlTxSequencePresenter(IPointerAdjustControlTxSequenceGraphView view, 
                                                                                                    PointerAdjustControlOrderPathPresenterMode pointerAdjustControlOrderPathPresenterMode);
    }
}
