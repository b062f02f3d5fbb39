using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    ///<summary>
    /// This interface provides the public factory methods for DS1AlarmsDetailedPresenter and DS1ErrorsDetailedPresenter
    ///</summary>
    public interface IDS1AlarmsErrorsPresenterFactory : ITypedFactory
    {
        /// <summary>
        /// Creates a DS1AlarmsDetailedPresenter
        /// </summary>
        /// <param name="view">the view to be injected in the DS1AlarmsDetailedPresenter</param>
        /// <returns>the DS1AlarmsDetailedPresenter based on the specified view</returns>
        DS1AlarmsDetailedPresenter CreateDS1AlarmsDetailedPresenter(IDS1AlarmsView view);

        /// <summary>
        /// Creates a DS1ErrorsDetailedPresenter
        /// </summary>
        /// <param name="view">the view to be injected in the DS1ErrorsDetailedPresenter</param>
        /// <returns>the DS1ErrorsDetailedPresenter based on the specified view</returns>
        DS1ErrorsDetailedPresenter CreateDS1ErrorsDetailedPresenter(IDS1ErrorsView view);
    }

    ///<summary>
    /// This interface provides the public factory methods for DS3AlarmsDetailedPresenter and DS3ErrorsDetailedPresenter
    ///</summary>
    public interface IDS3AlarmsErrorsPresenterFactory : ITypedFactory
    {
        /// <summary>
        /// Creates a DS3AlarmsDetailedPresenter
        /// </summary>
        /// <param name="view">the view to be injected in the DS3AlarmsDetailedPresenter</param>
        /// <returns>the DS3AlarmsDetailedPresenter based on the specified view</returns>
        DS3AlarmsDetailedPresenter CreateDS3AlarmsDetailedPresenter(IDS3AlarmsView view);

        /// <summary>
        /// Creates a DS3ErrorsDetailedPresenter
        /// </summary>
        /// <param name="view">the view to be injected in the DS3ErrorsDetailedPresenter</param>
        /// <returns>the DS3ErrorsDetailedPresenter based on the specified view</returns>
        DS3ErrorsDetailedPresenter CreateDS3ErrorsDetailedPresenter(IDS3ErrorsView view);
    }
}
