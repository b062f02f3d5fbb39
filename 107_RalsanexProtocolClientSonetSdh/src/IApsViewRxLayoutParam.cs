using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	/// <summary>
	/// Parameter class required to parameterize an instance of <see cref="ApsViewRx"/>.
	///<para>
	/// Used during smart ascendance layout instance creation.
	///</para>
	///</summary>
	/// <remarks>
	///<para>
	///As the layout class is instantiated through reflection, the class must provide a default constructor.
	///This default constructor is not directly used by the MVP system, but is required to successfully perform
	///such instantiation.
	///</para>
	/// <para>
	///During <see cref="ApsViewRx"/> creation, the smart ascendance algorithm fetches, amongst others,
	/// the <see cref="IApsViewRxLayoutParam"/>, sees if it can provide such a parameter, and if so
	/// create an instance of <see cref="ApsViewRx"/> by passing that parameter.
	///</para>
	/// </remarks>
	public interface IApsViewRxLayoutParam : ILayoutParameterProvider
	{
        /// <summary>
        /// This is the SONET/SDH mode the Rx layout is created for, and layout creation uses it to
        /// choose the layout.
        /// </summary>
        SonetSdhMode SonetSdhModeRx { get; }
	}
}
