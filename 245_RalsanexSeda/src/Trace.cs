/*
 * Holds one acquired trace: two float sample arrays, Apd1 and Apd2, plus the settings it was taken
 * with. The constructors copy the caller's samples into new arrays, store the wavelength and
 * derive the frequency from it; Sop, MotorStep, PhaseNumber and NumberAverage are set afterwards
 * through properties. Clone copies the object and then gives the copy its own sample arrays, so
 * changing one trace's samples never reaches the other.
 */
namespace Ralsanex.Seda
{
   using System.Linq;

   [System.Serializable()]
   public class Trace : System.ICloneable
   {
      #region Data members

      /// <summary>
      /// Both arrays are null after the parameterless constructor, and the property setters store
      /// the array given without copying it.
      /// </summary>
      private float[] samplesApd1;
      private float[] samplesApd2;

      // info about the traces
      private int sop;
      private double frequency;
      private double wavelength;
      private int motorStep;
      private int phaseNumber;
      private int numberAverage;

      #endregion

      public Trace()
      { }

      [System.CLSCompliant(false)]
      public Trace(uint[] samplesApd1, uint[] samplesApd2, double currentWavelength, double pulse, GainProfile GainProfile, string Id = null)
      {
         // New arrays, so later changes to the caller's arrays don't reach this trace.
         this.samplesApd1 = new float[samplesApd1.Length];
         this.samplesApd2 = new float[samplesApd2.Length];

         wavelength = currentWavelength;

         // Id has no setter, so it can only be given here; the parameterless constructor leaves it
         // null.
         this.Id = Id;

         // Frequency is the speed of light in m/s divided by the given wavelength, e.g. 2.99792458e8 /
         // 1.55e-6 gives about 1.93e14.
         frequency = 2.99792458e+08 / currentWavelength;

         for (int i = 0; i < samplesApd1.Length; i++)
         {
            // Each uint becomes a float, which holds integers exactly only up to 16777216;
            // 16777217 is stored as 16777216.
            this.samplesApd1[i] = samplesApd1[i];
         }

         for (int i = 0; i < samplesApd2.Length; i++)
         {
            this.samplesApd2[i] = samplesApd2[i];
         }
      }

      [System.CLSCompliant(false)]
      public Trace(float[] samplesApd1, float[] samplesApd2, double currentWavelength, double pulse, GainProfile GainProfile, string Id = null)
      {
         this.samplesApd1 = new float[samplesApd1.Length];
         this.samplesApd2 = new float[samplesApd2.Length];

         wavelength = currentWavelength;

         this.Id = Id;

         // This is double division, so a wavelength of 0 gives positive infinity rather than
         // throwing.
         frequency = 2.99792458e+08 / currentWavelength;

         for (int i = 0; i < samplesApd1.Length; i++)
         {
            this.samplesApd1[i] = samplesApd1[i];
         }
         for (int i = 0; i < samplesApd2.Length; i++)
         {
            this.samplesApd2[i] = samplesApd2[i];
         }
      }

      #region ICloneable Members

      public virtual System.Object Clone()
      {
         // MemberwiseClone copies the value fields and the Id reference, but the sample arrays
         // stay shared until CloneReferenceMembers runs on the copy.
         Trace myClone = (Trace)MemberwiseClone();

         myClone.CloneReferenceMembers();
         return myClone;
      }

      /// <summary>
      /// Runs on the clone and replaces its shared arrays with copies; a subclass with more
      /// reference fields can override it and call the base.
      /// </summary>
      protected virtual void CloneReferenceMembers()
      {
         if (samplesApd1 != null)
         {
            samplesApd1 = (float[])samplesApd1.Clone();
         }
         if (samplesApd2 != null)
         {
            samplesApd2 = (float[])samplesApd2.Clone();
         }
      }
      #endregion

      #region Methods extended

      public override string ToString()
      {
         // The wavelength is multiplied by 1e9, so metres show as nanometres: 1.55e-6 prints as
         // 1550.0000. NbSamples counts only the first array.
         return string.Format(string.Format("Sop:{0}, Frequency:{1:0.0}, Wavelength:{2:0.0000}, MotorStep:{3}, PhaseNumber: {4}, NumberAvg: {5}, NbSamples: {6}",
                                            this.sop, this.frequency, this.wavelength * 1e9, this.motorStep, this.phaseNumber, this.numberAverage, this.NormalizedSamplesApd1.Count()));
      }

      #endregion

      #region Properties

      public int Sop
      {
         get
         {
            return sop;
         }
         set
         {
            sop = value;
         }
      }

      public float[] NormalizedSamplesApd1
      {
         get
         {
            return samplesApd1;
         }
         set
         {
            samplesApd1 = value;
         }
      }

      public float[] NormalizedSamplesApd2
      {
         get
         {
            return samplesApd2;
         }
         set
         {
            samplesApd2 = value;
         }
      }

      /// <summary>
      /// Setting Frequency or Wavelength leaves the other unchanged; only the constructors derive
      /// one from the other.
      /// </summary>
      public double Frequency
      {
         get
         {
            return frequency;
         }
         set
         {
            frequency = value;
         }
      }

      public double Wavelength
      {
         get
         {
            return wavelength;
         }
         set
         {
            wavelength = value;
         }
      }

      public int MotorStep
      {
         get
         {
            return motorStep;
         }
         set
         {
            motorStep = value;
         }
      }

      public int PhaseNumber
      {
         get
         {
            return this.phaseNumber;
         }
         set
         {
            this.phaseNumber = value;
         }
      }

      public int NumberAverage
      {
         get
         {
            return this.numberAverage;
         }
         set
         {
            this.numberAverage = value;
         }
      }
      #endregion
      public string Id
      {
         get;
      }

   }
}
