/*
 * Holds up to one CD and one PMD acquisition for a fiber and derives the fiber's state, cable id
 * and fiber id from them. Each setter of AcquisitionCd or AcquisitionPmd calls UpdateField, which
 * recomputes the cached state and ids. When both acquisitions exist, the CD one supplies the date
 * and ids, and the state comes from ComputeThreshold.CheckState over both states. The read-only
 * helpers ToString, GetCableId and GetDateTime go through GetMeasure, which also prefers CD over
 * PMD.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.Seda.AppModel
{
    /// <summary>
    /// Classe contains CD and PMD acquisition data
    /// </summary>
    public class Fiber
    {
        private PmdMeasure acqPmd;
        private CDMeasure acqCd;
        private MeasureState measureState;
        /// <summary>
        /// Not derived from the acquisitions; Fibers.GetFileNames collects it from each fiber.
        /// </summary>
        private String fileName;
        private DateTime dateTime;
        /// <summary>
        /// fiberId and cableId are refreshed by UpdateField only when the chosen measure has
        /// CableInformation; otherwise they keep their previous values, which are null on a new
        /// Fiber.
        /// </summary>
        private string fiberId;
        private string cableId;


        public Fiber()
        {
            acqPmd = null;
            acqCd = null;
        }

	    /// <summary>
	    /// UpdateField overwrites this whenever either acquisition is assigned, so a value set here
	    /// lasts only until the next acquisition change.
	    /// </summary>
	    public MeasureState MeasureState
	    {
	        get { return measureState; }
	        set { measureState = value; }
	    }

	    public CDMeasure AcquisitionCd
        {
            get
            {
                return acqCd;
            }
            set
            {
                // Assigning null is allowed; UpdateField then derives the state from the remaining
                // acquisition, or changes nothing if none is left.
                acqCd = value;
                UpdateField();
            }

        }

	    public PmdMeasure AcquisitionPmd
        {
            get
            {
                return acqPmd;
            }
            set
            {
                acqPmd = value;
                UpdateField();
            }

        }


	    public String CableId
	    {
            get { return cableId; }
	    }

	    public String FiberId
	    {
            get { return fiberId; }
	    }

	    public Boolean HasCd
        {
            get
            {
                if (acqCd == null)
                {
                    return false;
                }
                return true;
            }
        }



	    public Boolean HasPmd
        {
            get
            {
                if (acqPmd == null)
                {
                    return false;
                }
                return true;
            }

        }

        public String FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }
        public void ResetHasChanged()
        {

        }


        /// <summary>
        /// True when at least one of the two acquisitions is set; UpdateField does nothing when
        /// this is false.
        /// </summary>
        public Boolean HasAcquisition()
        {
            if ((acqCd == null) && (acqPmd == null))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Appends a tag for each acquisition present to the ToString text, e.g. fiber id "F12"
        /// with both acquisitions gives "F12(CD) (PMD) ", and a fiber with none gives "empty".
        /// </summary>
        public String LongName()
        {
            String name = ToString();
            if (acqCd != null)
            {
                name = name + "(CD) ";
            }
            if (acqPmd != null)
            {
                name = name + "(PMD) ";
            }
            if (name == "")
            {
                name = "empty";
            }
            return name;
        }

        /// <summary>
        /// Returns the CD acquisition when set, else the PMD one, else null, so callers that
        /// dereference it need HasAcquisition to be true.
        /// </summary>
        private Measure GetMeasure()
        {
            if (acqCd != null)
            {
                return acqCd;
            }
            if (acqPmd != null)
            {
                return acqPmd;

            }

            return null;
        }

        /// <summary>
        /// With no acquisition GetMeasure returns null and this throws NullReferenceException, so
        /// call it only when HasAcquisition is true.
        /// </summary>
        public DateTime GetDateTime()
        {
            return GetMeasure().DateTime;
        }

        /// <summary>
        /// Reads the id from the preferred measure rather than the cached cableId field, returning
        /// "empty" when there is no measure or it carries no CableInformation.
        /// </summary>
        public String GetCableId()
        {
            if (GetMeasure() != null)
            {
                if (GetMeasure().CableInformation != null)
                {
                    return GetMeasure().CableInformation.Id;
                }
            }
            return "empty";
        }
        /// <summary>
        /// Returns the preferred measure's fiber id, or "empty" when there is no measure or its
        /// CableInformation is null.
        /// </summary>
        public override string ToString()
        {
            if (GetMeasure() != null)
            {
                    Measure measure = GetMeasure();
                    if (measure.CableInformation != null)
                    {
                        return measure.FiberInformation.Id;
                    }
            }
            return "empty";
        }



        /// <summary>
        /// Public so callers can force a refresh, although both acquisition setters already call
        /// it.
        /// </summary>
        public void UpdateField()
        {
            if (HasAcquisition())
            {
                Measure measure = null;
                // Both set: CD becomes the source of the date and ids while the state combines
                // both; only one set: that one supplies everything.
                if (acqPmd != null)
                {
                    if (acqCd != null)
                    {
                        measure = acqCd;
                        measureState = ComputeThreshold.CheckState(acqCd.State, acqPmd.State);
                    }
                    else
                    {
                        measure = acqPmd;
                        measureState = acqPmd.State;
                    }
                }
                else if (acqCd != null)
                {
                    measure = acqCd;
                    measureState = acqCd.State;
                }
                // measure is non-null here because HasAcquisition guaranteed that one of the
                // branches above assigned it.
                dateTime = measure.DateTime;
                if (measure.CableInformation != null)
                {
                    cableId = measure.CableInformation.Id;
                    fiberId = measure.FiberInformation.Id;
                }
            }
        }
    }
}
