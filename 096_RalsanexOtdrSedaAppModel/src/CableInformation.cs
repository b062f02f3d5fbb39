using System;
using System.Runtime.CompilerServices;

namespace Ralsanex.Otdr.Seda.AppModel
{
    /// <summary>
    /// Cloneable cable details. The fields are public and setting them raises no event, so callers
    /// raise CableInformationChanged themselves.
    /// </summary>
    public class CableInformation: ICloneable, IComparable
    {
        public string cableID;
        public string jobID;
        public string company;
        public string customer;
        public string operatorA;
        public string locationA;
        public string locationB;
        public string comments;
        public bool cancel;

        public event EventHandler CableInformationChanged;

        /// <summary>
        /// Déclenche l'évenement CableInformationChanged.
        /// </summary>
        /// <param name="e"></param>
        public virtual void OnCableInformationChanged(EventArgs e)
        {
            if (CableInformationChanged != null)
            {
                CableInformationChanged(this, e);
            }
        }

        /// <summary>
        /// Initialise tous les paramètres à string.Empty
        /// </summary>
        public CableInformation()
        {
            // Fields start empty rather than null so CompareTo can call CompareTo on every field
            // it compares.
            cableID = string.Empty;
            jobID = string.Empty;
            company = string.Empty;
            customer = string.Empty;
            operatorA = string.Empty;
            locationA = string.Empty;
            locationB = string.Empty;
            comments = string.Empty;
            // cancel starts true and stays so until a caller sets it false.
            cancel = true;
        }

        /// <summary>
        /// Retourne true.
        /// </summary>
        /// <returns></returns>
        public bool HasValidValue()
        {
            return true;
        }

        /// <summary>
        /// Retourne une clone
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // A shallow copy also copies the CableInformationChanged delegate, so the clone
            // notifies the same subscribers.
            return this.MemberwiseClone();
        }
        /// <summary>
        /// Compare un cableInformation à cableInformation actuel. Cette méthode retourne 0 si les deux objets sont équivalents.
        /// </summary>
        /// <param name="obj">Un cableInformation</param>
        /// <returns>Retour 0 si les deux objets sont équivalens sinon un int différent de 0 est retourné</returns>
        public int CompareTo(object obj)
        {
            if (obj is CableInformation)
            {
                CableInformation cableInformation = (CableInformation)obj;
                // Fields are compared in this order and the first difference decides. The argument
                // is on the left, so a positive result means this instance orders before obj.
                int n = cableInformation.cableID.CompareTo(cableID);

                if (n != 0)
                    return n;
                n = cableInformation.jobID.CompareTo(jobID);

                if (n != 0)
                    return n;
                n = cableInformation.company.CompareTo(company);

                if (n != 0)
                    return n;
                n = cableInformation.customer.CompareTo(customer);

                if (n != 0)
                    return n;
                n = cableInformation.operatorA.CompareTo(operatorA);

                if (n != 0)
                    return n;
                n = cableInformation.locationA.CompareTo(locationA);

                if (n != 0)
                    return n;
                n = cableInformation.locationB.CompareTo(locationB);

                if (n != 0)
                    return n;
                n = cableInformation.comments.CompareTo(comments);

                if (n != 0)
                    return n;

            }

            // Also reached for null or for an object of another type, which therefore compares as
            // equal.
            return 0;
        }
    }
}
