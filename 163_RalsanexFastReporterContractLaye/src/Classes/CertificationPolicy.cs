using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Ralsanex.FastReporter.ContractLayer.Classes
{
	/// <summary>
	/// Certificate check used by WebRequestHelper. A request passes only when the reported problem
	/// code is 0.
	/// </summary>
	public class CertificationPolicy : ICertificatePolicy
	{
		#region ICertificatePolicy Members

		/// <summary>
		/// certificateProblem is 0 when validation reported no problem.
		/// </summary>
		public bool CheckValidationResult(ServicePoint srvPoint, X509Certificate certificate, WebRequest request, int certificateProblem)
		{
			// return true if the certificate is valid, otherwise return false
			return certificateProblem == 0;
		}

		#endregion
	}
}
