/*
 * Holds one fiber's optical parameters and uses them to convert between distance and time of
 * flight. The parameters are refraction index, backscatter level in dB, helix factor, start
 * position, three attenuation figures and fiber type. The wavelength constructor picks one of
 * three sets of static tables by fiber type, loads that set on first use, and fills every
 * parameter by linear interpolation over wavelength. A read-only flag freezes an instance: setters
 * then throw, Clone hands back a writable copy, ReadOnly hands back a frozen one, and the shared
 * InvariantFiber is frozen from the start. State is saved either as named values through
 * ISerializationInfo or as a versioned binary record through WriteTo and CreateFrom, and neither
 * stores the read-only flag or the cached linear backscatter.
 */
#region Using Directives
using System;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;

using Ralsanex.Kernos;
#endregion

namespace Ralsanex.Oltsx {
  /// <summary>
  /// Represents the physical characteristics of a fiber.
  /// </summary>
  [Serializable]
  public class PhysicalFiberCharacteristics : ICloneable, ISerializableInfo {

    #region Static fields        

    /// <summary>
    /// Version byte that WriteTo puts before the fields; CreateFrom passes it to FsReader as both
    /// the lowest and the highest version, so any change to the binary layout needs a new value
    /// here.
    /// </summary>
    private const byte FieldsStreamVersion = 1;

    /// <summary>
    /// True only for the invariant fiber and for copies made by ReadOnly; while it is set, every
    /// setter and ChangeFiberAttenuation throw InvalidOperationException. No save path stores it,
    /// so restored instances are writable.
    /// </summary>
    [NonSerialized]
    bool readOnly;

    /// <summary>
    /// Meters per second; both time-of-flight conversions divide it by the index of refraction and
    /// scale it down by the helix percentage.
    /// </summary>
    public const double LightSpeedInVaccum = 299792458;

    double startPosition;

    double ior;

    /// <summary>
    /// Backscatter level in dB; RbsLinear keeps its linear form in rbsLinear, which must be reset
    /// whenever this value changes.
    /// </summary>
    double rbs;

    /// <summary>
    /// A percentage: the propagation speed is multiplied by (100 - helixFactor) / 100, so a value
    /// of 2 gives a factor of 0.98.
    /// </summary>
    double helixFactor;

    double typicalFiberAttenuation;

    double minimumFiberAttenuation;

    double maximumFiberAttenuation;

    FiberTypes fiberTypes;

    /// <summary>
    /// Each lookup table has rows of {wavelength in meters, value} in ascending wavelength order,
    /// which GetInterpolateValue relies on; the tables stay null until their loader runs and are
    /// then shared by every instance.
    /// </summary>
    static double[,] iorFiberOs1;

    static double[,] rbsFiberOs1;

    static double[,] minAttenuationFiberOs1;

    static double[,] maxAttenuationFiberOs1;

    static double[,] typicalAttenuationFiberOs1;

    static double[,] iorFiberOm2;

    static double[,] rbsFiberOm2;

    static double[,] minAttenuationFiberOm2;

    static double[,] maxAttenuationFiberOm2;

    static double[,] typicalAttenuationFiberOm2;

    static double[,] iorFiberOm1;

    static double[,] rbsFiberOm1;

    static double[,] minAttenuationFiberOm1;

    static double[,] maxAttenuationFiberOm1;

    static double[,] typicalAttenuationFiberOm1;

    /// <summary>
    /// Built once by the static constructor and frozen; callers that need to edit it work on a
    /// Clone.
    /// </summary>
    static readonly PhysicalFiberCharacteristics invariantFiber;

    /// <summary>
    /// Fills all five OS1 tables, assigning the typical table last. The attenuation tables have a
    /// 1.370E-6 row that the index and backscatter tables lack, so each table is interpolated over
    /// its own wavelengths.
    /// </summary>
    static void LazyLoadFiberOs1() {
      iorFiberOs1 = new double[,] {
            {1.250E-6  , 1.467751  },    
            {1.310E-6  , 1.4677    },
            {1.383E-6  , 1.467763  },
            {1.410E-6  , 1.467816  },
            {1.490E-6  , 1.468063  },
            {1.550E-6  , 1.468325  },
            {1.625E-6  , 1.468734  },
            {1.650E-6  , 1.46889   }
            };

      rbsFiberOs1 = new double[,] {
            {1.250E-6  , -78.802    },    
            {1.310E-6  , -79.445     },
            {1.383E-6  , -80.205     },
            {1.410E-6  , -80.48      },
            {1.490E-6  , -81.28      },
            {1.550E-6  , -81.866     },
            {1.625E-6  , -82.585     },
            {1.650E-6  , -82.821     }
            };

      minAttenuationFiberOs1 = new double[,] {
            {1.250E-6  , 0.0003     },   
            {1.310E-6  , 0.00025    },
            {1.370E-6  , 0.0002     },
            {1.383E-6  , 0.0002     },
            {1.410E-6  , 0.00015    },
            {1.490E-6  , 0.0001     },
            {1.550E-6  , 0.0001     },
            {1.625E-6  , 0.0001     },
            {1.650E-6  , 0.00015    },
            };

      maxAttenuationFiberOs1 = new double[,] {
            {1.250E-6  , 0.001     },   
            {1.310E-6  , 0.0007    },
            {1.370E-6  , 0.001     },
            {1.383E-6  , 0.01      },
            {1.410E-6  , 0.005     },
            {1.490E-6  , 0.00055   },
            {1.550E-6  , 0.0005    },
            {1.625E-6  , 0.0009    },
            {1.650E-6  , 0.0011    },
            };

      typicalAttenuationFiberOs1 = new double[,] {
            {1.250E-6  , 0.0004    },   
            {1.310E-6  , 0.00035   },
            {1.370E-6  , 0.0004    },
            {1.383E-6  , 0.0007    },
            {1.410E-6  , 0.00045   },
            {1.490E-6  , 0.00025   },
            {1.550E-6  , 0.0002    },
            {1.625E-6  , 0.0002    },
            {1.650E-6  , 0.00025   },
            };
    }

    /// <summary>
    /// Two-row OM2 tables at 8.50E-7 and 1.300E-6 m: between these wavelengths the value follows a
    /// straight line, and outside them the nearer end value is returned.
    /// </summary>
    static void LazyLoadFiberOm2() {
      iorFiberOm2 = new double[,] {
            {8.50E-7   , 1.482     },    
            {1.300E-6  , 1.477     }

            };

      rbsFiberOm2 = new double[,] {
            {8.50E-7   , -66.3    },    
            {1.300E-6  , -73.7    }    
            };

      minAttenuationFiberOm2 = new double[,] {
            {8.50E-7   , 0.0015   },   
            {1.300E-6  , 0.00025  },
            };

      maxAttenuationFiberOm2 = new double[,] {
            {8.5E-7   , 0.004    },   
            {1.300E-6 , 0.0012   },
            };

      typicalAttenuationFiberOm2 = new double[,] {
            {8.50E-7   , 0.0024  },   
            {1.300E-6  , 0.0007  },
            };
    }

    /// <summary>
    /// OM1 counterpart of the OM2 loader, with the same two wavelengths and its own values.
    /// </summary>
    static void LazyLoadFiberOm1() {
      iorFiberOm1 = new double[,] {
            {8.50E-7   , 1.496   },    
            {1.300E-6  , 1.491   }

            };

      rbsFiberOm1 = new double[,] {
            {8.50E-7   , -63.1    },    
            {1.300E-6  , -70.3    }    
            };

      minAttenuationFiberOm1 = new double[,] {
            {8.50E-7   , 0.0015   },   
            {1.300E-6  , 0.00025  },
            };

      maxAttenuationFiberOm1 = new double[,] {
            {8.5E-7   , 0.0045    },   
            {1.300E-6 , 0.0012   },
            };

      typicalAttenuationFiberOm1 = new double[,] {
            {8.50E-7   , 0.0027  },   
            {1.300E-6  , 0.0007  },
            };
    }

    /// <summary>
    /// True when value1 lies in the closed band from value2 - epsilon to value2 + epsilon.
    /// </summary>
    static bool IsEquivalent(double value1, double value2, double epsilon) {
      return (value1 >= value2 - epsilon) && (value1 <= value2 + epsilon);
    }

    /// <summary>
    /// Scans rows in order for the first wavelength at or above lambda and blends it linearly with
    /// the row before. Example on the OM2 index table at 1.075E-6: the upper row is 1.300E-6,
    /// percent = (1.075 - 1.3) / (0.85 - 1.3) = 0.5, and the result is 1.482 * 0.5 + 1.477 * 0.5 =
    /// 1.4795.
    /// </summary>
    static double GetInterpolateValue(double[,] values, double lambda) {
      double result = 0;
      int i;
      int k = values.GetLength(0);
      for (i = 0; i < k; i++) {
        // Wavelengths are in meters, so the 1E-9 tolerance lets a lambda within 1 nm of a row
        // count as reaching it.
        if (IsEquivalent(values[i, 0], lambda, 1E-9) || values[i, 0] > lambda) {
          // At or below the first wavelength there is no lower row to blend with, so the first
          // value is used and the scan stops here.
          if (i == 0) {
            result = values[i, 1];
            break;
          }
          else {
            double upperLambda = values[i, 0];
            double lowerLambda = values[i - 1, 0];
            // percent is the weight of the lower row: 1 when lambda equals lowerLambda and 0 when
            // it equals upperLambda.
            double percent = ((lambda - upperLambda) / (lowerLambda - upperLambda));
            double lowerValue = values[i - 1, 1];
            double upperValue = values[i, 1];
            result = (lowerValue * percent) + (upperValue * (1 - percent));
            break;
          }
        }
      }
      // Reached when no row matched: a lambda beyond the last wavelength, or NaN, which fails
      // every comparison, takes the last row's value.
      if (i >= k) {
        result = values[k - 1, 1];
      }
      return result;
    }

    /// <summary>
    /// Runs before any static member is used, so InvariantFiber is never null.
    /// </summary>
    static PhysicalFiberCharacteristics() {
      invariantFiber = new PhysicalFiberCharacteristics(true);
    }

    #endregion

    #region Static properties

    /// <summary>
    /// Gets the readonly invariant fiber.
    /// </summary>
    public static PhysicalFiberCharacteristics InvariantFiber {
      get {
        return invariantFiber;
      }
    }

    #endregion

    #region Fields

    /// <summary>
    /// Cache of 10^(rbs/10), with NaN meaning not yet computed. It is excluded from serialization
    /// and is reset by the Rbs setter and by OnDeserializing.
    /// </summary>
    [NonSerialized]
    double rbsLinear = Double.NaN;

    #endregion

    #region Constructors

    /// <summary>
    /// Sets fixed values instead of interpolating: backscatter and the three attenuations equal the
    /// OS1 rows at 1.550E-6, start position and helix factor stay 0, and the instance starts
    /// read-only.
    /// </summary>
    PhysicalFiberCharacteristics(bool invariantFiber) {
      this.fiberTypes = FiberTypes.OS1;
      this.ior = 1.468;
      this.rbs = -81.866;
      this.minimumFiberAttenuation = 0.0001;
      this.maximumFiberAttenuation = 0.0005;
      this.typicalFiberAttenuation = 0.0002;
      this.readOnly = true;
    }

    /// <summary>
    /// Initializes a new instance of the PhysicalFiberCharacteristics class.
    /// </summary>
    public PhysicalFiberCharacteristics()
 : this(1550.0E-9, FiberTypes.None) {
    }

    /// <summary>
    /// Initializes a new instance of the PhysicalFiberCharacteristics class.
    /// </summary>
    /// <param name="wavelength">The wavelength in meters</param>
    /// <param name="fiberTypes">The fiber types.</param>
    public PhysicalFiberCharacteristics([Unit(Unit.m)] double wavelength, FiberTypes fiberTypes) {
      // Chooses the table set by fiber type, loads it if needed, then interpolates all five values
      // at the given wavelength; startPosition and helixFactor are left at 0.
      this.fiberTypes = fiberTypes;
      if (fiberTypes.IsMultiMode()) {
        // A multimode type with none of the OM2, OM3, OM4 or OM5 flags uses the OM1 tables; any of
        // those flags selects the OM2 tables.
        if ((fiberTypes & (FiberTypes.OM2 | FiberTypes.OM3 | FiberTypes.OM4 | FiberTypes.OM5)) == FiberTypes.None) {
          // Each loader assigns the typical attenuation table last, so a non-null value here means
          // that loader has run through to the end.
          if (PhysicalFiberCharacteristics.typicalAttenuationFiberOm1 == null)
            LazyLoadFiberOm1();
          this.ior = GetInterpolateValue(PhysicalFiberCharacteristics.iorFiberOm1, wavelength);
          this.rbs = GetInterpolateValue(PhysicalFiberCharacteristics.rbsFiberOm1, wavelength);
          this.minimumFiberAttenuation = GetInterpolateValue(PhysicalFiberCharacteristics.minAttenuationFiberOm1, wavelength);
          this.maximumFiberAttenuation = GetInterpolateValue(PhysicalFiberCharacteristics.maxAttenuationFiberOm1, wavelength);
          this.typicalFiberAttenuation = GetInterpolateValue(PhysicalFiberCharacteristics.typicalAttenuationFiberOm1, wavelength);
        }
        else {
          if (PhysicalFiberCharacteristics.typicalAttenuationFiberOm2 == null)
            LazyLoadFiberOm2();
          this.ior = GetInterpolateValue(PhysicalFiberCharacteristics.iorFiberOm2, wavelength);
          this.rbs = GetInterpolateValue(PhysicalFiberCharacteristics.rbsFiberOm2, wavelength);
          this.minimumFiberAttenuation = GetInterpolateValue(PhysicalFiberCharacteristics.minAttenuationFiberOm2, wavelength);
          this.maximumFiberAttenuation = GetInterpolateValue(PhysicalFiberCharacteristics.maxAttenuationFiberOm2, wavelength);
          this.typicalFiberAttenuation = GetInterpolateValue(PhysicalFiberCharacteristics.typicalAttenuationFiberOm2, wavelength);
        }
      }
      else {
        // Every type not reported as multimode uses the OS1 tables.
        if (PhysicalFiberCharacteristics.typicalAttenuationFiberOs1 == null)
          LazyLoadFiberOs1();
        this.ior = GetInterpolateValue(PhysicalFiberCharacteristics.iorFiberOs1, wavelength);
        this.rbs = GetInterpolateValue(PhysicalFiberCharacteristics.rbsFiberOs1, wavelength);
        this.minimumFiberAttenuation = GetInterpolateValue(PhysicalFiberCharacteristics.minAttenuationFiberOs1, wavelength);
        this.maximumFiberAttenuation = GetInterpolateValue(PhysicalFiberCharacteristics.maxAttenuationFiberOs1, wavelength);
        this.typicalFiberAttenuation = GetInterpolateValue(PhysicalFiberCharacteristics.typicalAttenuationFiberOs1, wavelength);
      }
    }

    /// <summary>
    /// Initializes a new instance of the PhysicalFiberCharacteristics class.
    /// </summary>
    /// <param name="fiberTypes">The fiber types.</param>
    /// <param name="startPosition"></param>
    /// <param name="ior">The index of refraction.</param>
    /// <param name="rbs">The rayleigh backscattered light: RBS.</param>
    /// <param name="helixfactor"></param>
    /// <param name="typicalFiberAttenuation"></param>
    /// <param name="minimumFiberAttenuation"></param>
    /// <param name="maximumFiberAttenuation"></param>
    public PhysicalFiberCharacteristics([Unit(Unit.m)] FiberTypes fiberTypes, double startPosition, double ior, double rbs, double helixfactor, double typicalFiberAttenuation, double minimumFiberAttenuation, double maximumFiberAttenuation) {
      // Stores each value as given: the ordering checks of ChangeFiberAttenuation are not applied
      // here, and the new instance is writable.
      this.startPosition = startPosition;
      this.ior = ior;
      this.rbs = rbs;
      this.helixFactor = helixfactor;
      this.typicalFiberAttenuation = typicalFiberAttenuation;
      this.minimumFiberAttenuation = minimumFiberAttenuation;
      this.maximumFiberAttenuation = maximumFiberAttenuation;
      this.fiberTypes = fiberTypes;
    }

    [CLSCompliant(false)]
    protected PhysicalFiberCharacteristics(ISerializationInfo info, StreamingContext context) {
      // Reads the keys that GetObjectData writes. If any read throws SerializationException, the
      // error is swallowed: fields read before it keep their values and the rest stay 0.
      if (info == null)
        throw new ArgumentNullException("info");
      try {
        this.startPosition = info.GetDouble("startPosition");
        this.ior = info.GetDouble("ior");
        this.rbs = info.GetDouble("rbs");
        this.helixFactor = info.GetDouble("helixFactor");
        this.typicalFiberAttenuation = info.GetDouble("typicalFiberAttenuation");
        this.minimumFiberAttenuation = info.GetDouble("minimumFiberAttenuation");
        this.maximumFiberAttenuation = info.GetDouble("maximumFiberAttenuation");
        this.fiberTypes = (FiberTypes)info.GetInt32("fiberTypes");
      }
      catch (SerializationException) {
        // intentionally suppress this error
      } 
    }

    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
      if (info == null)
        throw new ArgumentNullException("info");
      // Key names and the int form of fiberTypes must match the reads in the deserialization
      // constructor; rbsLinear and readOnly are not written.
      info.AddValue("startPosition", this.startPosition);
      info.AddValue("ior", this.ior);
      info.AddValue("rbs", this.rbs);
      info.AddValue("helixFactor", this.helixFactor);
      info.AddValue("typicalFiberAttenuation", this.typicalFiberAttenuation);
      info.AddValue("minimumFiberAttenuation", this.minimumFiberAttenuation);
      info.AddValue("maximumFiberAttenuation", this.maximumFiberAttenuation);
      info.AddValue("fiberTypes", (int)this.fiberTypes);
    }

    /// <summary>
    /// A formatter that creates the object without running a constructor skips the field
    /// initializer, leaving rbsLinear at 0, which RbsLinear would return as if cached; setting NaN
    /// forces it to be recomputed from rbs.
    /// </summary>
    [OnDeserializing, EditorBrowsable(EditorBrowsableState.Never)]
    internal void OnDeserializing(StreamingContext context) {
      this.rbsLinear = Double.NaN;
    }

    /// <summary>
    /// Writes either a single 0 byte for null, or the version byte, seven doubles and a 16-bit
    /// fiber type: 1 + 7 * 8 + 2 = 59 bytes. The field order must match CreateFrom exactly.
    /// </summary>
    internal static void WriteTo(PhysicalFiberCharacteristics pfc, BinaryWriter bw) {
      if (pfc != null) {
        bw.Write(FieldsStreamVersion);
        bw.Write(pfc.startPosition);
        bw.Write(pfc.ior);
        bw.Write(pfc.rbs);
        bw.Write(pfc.helixFactor);
        bw.Write(pfc.typicalFiberAttenuation);
        bw.Write(pfc.minimumFiberAttenuation);
        bw.Write(pfc.maximumFiberAttenuation);
        // Cast to short, so only fiber type values that fit in 16 bits come back unchanged through
        // CreateFrom's ReadInt16.
        bw.Write((short)pfc.fiberTypes);
      }
      else {
        bw.Write((byte)0);
      }
    }

    internal static PhysicalFiberCharacteristics CreateFrom(BinaryReader br) {
      PhysicalFiberCharacteristics pfc = null;
      using (FsReader fsr = new FsReader(br, FieldsStreamVersion, FieldsStreamVersion)) {
        // A version of 0, which WriteTo writes for a null instance, leaves pfc null and nothing
        // more is read.
        if (fsr.Version > 0) {
          // The default constructor interpolates 1550 nm values, which the reads below overwrite;
          // fields are set directly, so neither readOnly nor the attenuation ordering checks come
          // into play.
          pfc = new PhysicalFiberCharacteristics();
          pfc.startPosition = br.ReadDouble();
          pfc.ior = br.ReadDouble();
          // Written to the field rather than through the Rbs setter; rbsLinear is still NaN here
          // because nothing has read RbsLinear on the new object.
          pfc.rbs = br.ReadDouble();
          pfc.helixFactor = br.ReadDouble();
          pfc.typicalFiberAttenuation = br.ReadDouble();
          pfc.minimumFiberAttenuation = br.ReadDouble();
          pfc.maximumFiberAttenuation = br.ReadDouble();
          pfc.fiberTypes = (FiberTypes)br.ReadInt16();

          fsr.Align();
        }
      }
      return pfc;
    }

    #endregion

    #region ICloneable members

    public virtual object Clone() {
      // MemberwiseClone copies every field, including the readOnly flag and the rbsLinear cache,
      // which stays consistent because rbs is copied as well.
      PhysicalFiberCharacteristics clone = (PhysicalFiberCharacteristics)this.MemberwiseClone();
      clone.CloneReferenceMembers();
      // Cleared so that a clone of a frozen instance, such as InvariantFiber, can be edited.
      clone.readOnly = false;
      return clone;
    }

    /// <summary>
    /// Hook called after MemberwiseClone; the base class holds no reference fields, so a derived
    /// class that has them overrides this to copy them.
    /// </summary>
    protected virtual void CloneReferenceMembers() {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets a boolean saying whether this physical fiber is read only
    /// </summary>
    public bool IsReadOnly {
      get {
        return this.readOnly;
      }
    }

    /// <summary>
    /// Returns the argument itself when it is already frozen; otherwise returns a frozen clone and
    /// leaves the original writable.
    /// </summary>
    public static PhysicalFiberCharacteristics ReadOnly(PhysicalFiberCharacteristics physicalFiber) {
      if (physicalFiber == null)
        throw new ArgumentNullException("physicalFiber");
      if (physicalFiber.readOnly)
        return physicalFiber;

      PhysicalFiberCharacteristics readOnlyPhysicalFiber = (PhysicalFiberCharacteristics)physicalFiber.Clone();
      readOnlyPhysicalFiber.readOnly = true;

      return readOnlyPhysicalFiber;
    }

    /// <summary>
    /// Gets or sets the start position of the fiber in meters.
    /// </summary>
    [Unit(Unit.m)]
    public double StartPosition {
      get {
        return this.startPosition;
      }
      set {
        if (this.readOnly)
          throw new InvalidOperationException();
        this.startPosition = value;
      }
    }

    /// <summary>
    /// Gets or sets the index of refraction (IOR).
    /// </summary>
    public double Ior {
      get {
        return this.ior;
      }
      set {
        if (this.readOnly)
          throw new InvalidOperationException();
        this.ior = value;
      }
    }

    /// <summary>
    /// Gets the minimum (default) IOR.
    /// </summary>
    public static double MinimumIor {
      // Fixed bounds that are only reported to callers; the Ior setter accepts any value.
      get {
        return 1.0;
      }
    }

    /// <summary>
    /// Gets the maximum (default) IOR.
    /// </summary>
    public static double MaximumIor {
      get {
        return 2.0;
      }
    }

    /// <summary>
    /// Gets or sets the RBS in DB for this fiber.
    /// </summary>
    [Unit(Unit.Ratio)]
    public double Rbs {
      get {
        return this.rbs;
      }
      set {
        if (this.readOnly)
          throw new InvalidOperationException();
        this.rbs = value;
        // Invalidates the cached linear value so that RbsLinear recomputes it from the new rbs.
        this.rbsLinear = Double.NaN;
      }
    }

    /// <summary>
    /// Gets the RBS in linear terms for this fiber.
    /// </summary>
    [XmlIgnore]
    public double RbsLinear {
      // Computed on first read and then cached. Example: rbs = -81.866 dB gives 10^(-8.1866) ≈
      // 6.51E-9.
      get {
        if (Double.IsNaN(this.rbsLinear))
          this.rbsLinear = Math.Pow(10, this.rbs / 10);
        return this.rbsLinear;
      }
    }

    /// <summary>
    /// Get the minimum RBS for the given wavelength
    /// </summary>
    /// <param name="wavelength">The wavelength in meters</param>
    /// <returns></returns>
    [return: Unit(Unit.Ratio)]
    public double GetMinimumRbs(double wavelength) {
      // Ignores this instance's own rbs: it builds a fresh instance for the wavelength and this
      // fiber type, then subtracts 10 dB from the table value. For example, OS1 at 1.550E-6 gives
      // -81.866 - 10 = -91.866.
      PhysicalFiberCharacteristics pfc = new PhysicalFiberCharacteristics(wavelength, fiberTypes);
      return pfc.Rbs - 10.0;
    }

    /// <summary>
    /// Get the minimum RBS for the given fiber type 
    /// </summary>
    /// <param name="wavelength">The wavelength in meters</param>
    [return: Unit(Unit.Ratio)]
    public static double GetMinimumRbs(double wavelength, FiberTypes fiberTypes) {
      // Same as the instance overload, but the fiber type is given by the caller.
      PhysicalFiberCharacteristics pfc = new PhysicalFiberCharacteristics(wavelength, fiberTypes);
      return pfc.Rbs - 10.0;
    }

    /// <summary>
    /// Gets the maximum RBS for the given wavelength
    /// </summary>
    /// <param name="wavelength">The wavelength in meters</param>
    [return: Unit(Unit.Ratio)]
    public double GetMaximumRbs(double wavelength) {
      // Table value plus 10 dB; for example, OS1 at 1.550E-6 gives -71.866.
      PhysicalFiberCharacteristics pfc = new PhysicalFiberCharacteristics(wavelength, fiberTypes);
      return pfc.Rbs + 10.0;
    }

    /// <summary>
    /// Gets the maximum RBS for the given wavelength
    /// </summary>
    /// <param name="wavelength">The wavelength in meters</param>
    [return: Unit(Unit.Ratio)]
    public static double GetMaximumRbs(double wavelength, FiberTypes fiberTypes) {
      PhysicalFiberCharacteristics pfc = new PhysicalFiberCharacteristics(wavelength, fiberTypes);
      return pfc.Rbs + 10.0;
    }

    /// <summary>
    /// Gets or sets the helix factor. 
    /// </summary>    
    [Unit(Unit.Percent)]
    public double HelixFactor {
      get {
        return this.helixFactor;
      }
      set {
        if (this.readOnly)
          throw new InvalidOperationException();
        this.helixFactor = value;
      }
    }

    /// <summary>
    /// Gets the minimum (default) helix factor.
    /// </summary>  
    [Unit(Unit.Percent)]
    public static double MinimumHelixFactor {
      // Like MinimumIor, these bounds are only reported; the HelixFactor setter accepts any value.
      get {
        return 0;
      }
    }

    /// <summary>
    /// Gets the maximum (default) helix factor. 
    /// </summary>
    [Unit(Unit.Percent)]
    public static double MaximumHelixFactor {
      get {
        return 10;
      }
    }

    /// <summary>
    /// Gets or sets the FiberAttenution of the physical fiber.
    /// </summary>
    public FiberAttenuation FiberAttenution {
      get {
        // Builds a new struct on every read, so editing the returned copy leaves this fiber
        // unchanged; assign it back through the setter instead.
        return new FiberAttenuation { Minimum = this.minimumFiberAttenuation, Maximum = this.maximumFiberAttenuation, Typical = this.typicalFiberAttenuation };
      }
      set {
        // Goes through ChangeFiberAttenuation, so both the ordering checks and the read-only check
        // apply.
        this.ChangeFiberAttenuation(value.Minimum, value.Maximum, value.Typical);
      }
    }

    /// <summary>
    /// These three getters expose the values last set by a constructor or by
    /// ChangeFiberAttenuation.
    /// </summary>
    public double TypicalFiberAttenuation {
      get {
        return this.typicalFiberAttenuation;
      }
    }

    public double MinimumFiberAttenuation {
      get {
        return this.minimumFiberAttenuation;
      }
    }

    public double MaximumFiberAttenuation {
      get {
        return this.maximumFiberAttenuation;
      }
    }

    /// <summary>
    /// Changes the fiber attenuation of the physicalfiber once
    /// </summary>
    /// <param name="minimum">The minimum attenuation of the fiber</param>
    /// <param name="maximum">The maximum attenuation of the fiber</param>
    /// <param name="typical">The typical attenuation of the fiber</param>
    public void ChangeFiberAttenuation(double minimum, double maximum, double typical) {
      // The three ordering checks run before the read-only check, so bad arguments raise
      // ArgumentException even on a frozen instance. Example: minimum 0.0001, maximum 0.0005 and
      // typical 0.0002 pass; typical 0.0006 fails the last check.
      if (minimum > maximum)
        throw new System.ArgumentException("Minimum is higher than maximum.", "minimum");
      if (typical < minimum)
        throw new System.ArgumentException("Typical is lower than minimum.", "typical");
      if (typical > maximum)
        throw new System.ArgumentException("Typical is higher than maximum.", "typical");
      if (this.readOnly)
        throw new InvalidOperationException();
      // Assigned only after every check passes, so a failed call changes nothing.
      this.typicalFiberAttenuation = typical;
      this.minimumFiberAttenuation = minimum;
      this.maximumFiberAttenuation = maximum;
    }

    /// <summary>
    /// Gets or sets the fiber types.
    /// </summary>
    public FiberTypes FiberTypes {
      get {
        return this.fiberTypes;
      }
      set {
        // Changing the type does not re-interpolate the other values; they keep whatever the
        // constructor or setters put there.
        if (this.readOnly)
          throw new InvalidOperationException();
        this.fiberTypes = value;
      }
    }

    /// <summary>
    /// Gets whether this fiber type is single-mode or not.
    /// </summary>
    public bool IsSingleMode {
      get {
        return this.fiberTypes.IsSingleMode();
      }
    }

    /// <summary>
    /// Gets wheter this fiber type is multi-mode or not.
    /// </summary>
    public bool IsMultiMode {
      get {
        return this.fiberTypes.IsMultiMode();
      }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Converts a distance to a time-of-flight.
    /// </summary>
    /// <param name="distance">The distance in meters.</param>
    /// <returns>The time-of-flight in seconds.</returns>
    [return: Unit(Unit.s)]
    public double ConvertDistanceToTimeOfFlight([Unit(Unit.m)] double distance) {
      // Propagation speed is c * (100 - helix) / (100 * ior). Example: ior 1.468 and helix 0 give
      // about 2.0422E8 m/s, so 1000 m takes about 4.897E-6 s.
      double speed = PhysicalFiberCharacteristics.LightSpeedInVaccum * (100 - this.helixFactor) / (100 * this.ior);
      return distance / speed;
    }

    /// <summary>
    /// Converts a time-of-flight to a distance.
    /// </summary>
    /// <param name="timeOfFlight">The time-of-flight in seconds.</param>
    /// <returns>The distance in meters.</returns>
    [return: Unit(Unit.m)]
    public double ConvertTimeOfFlightToDistance([Unit(Unit.s)] double timeOfFlight) {
      double speed = PhysicalFiberCharacteristics.LightSpeedInVaccum * (100 - this.helixFactor) / (100 * this.ior);
      // Uses the same speed formula, so it is the inverse of ConvertDistanceToTimeOfFlight for the
      // same ior and helix factor.
      return timeOfFlight * speed;
    }

    #endregion

    #region Helper struct: FiberAttenuation
    /// <summary>
    /// Helper struct for adding/removing the contained data in one single instance.
    /// </summary>
    public struct FiberAttenuation {

      private double minimum;
      private double typical;
      private double maximum;

      public double Minimum {
        get {
          return this.minimum;
        }
        set {
          this.minimum = value;
        }

      }

      public double Typical {
        get {
          return this.typical;
        }
        set {
          this.typical = value;
        }
      }

      public double Maximum {
        get {
          return this.maximum;
        }
        set {
          this.maximum = value;
        }
      }


      /// <summary>
      /// Equal only to another boxed FiberAttenuation with exactly the same three values; the
      /// comparison is exact, with no tolerance.
      /// </summary>
      public override bool Equals(object obj) {
        if (obj is FiberAttenuation) {
          FiberAttenuation objAsFiberAttenuation = (FiberAttenuation)obj;
          if (this.typical == objAsFiberAttenuation.typical &&
            this.minimum == objAsFiberAttenuation.minimum &&
            this.maximum == objAsFiberAttenuation.maximum) {
            return true;
          }
        }
        return false;
      }

      public static bool operator ==(FiberAttenuation left, FiberAttenuation right) {
        return (left.typical == right.typical) && (left.minimum == right.minimum) && (left.maximum == right.maximum);
      }

      public static bool operator !=(FiberAttenuation left, FiberAttenuation right) {
        return !(left == right);
      }

      /// <summary>
      /// Uses typical alone; values that compare equal share the same typical, so equal values
      /// still get equal hash codes.
      /// </summary>
      public override int GetHashCode() {
        return this.typical.GetHashCode();
      }
    }
    #endregion
  }
}
