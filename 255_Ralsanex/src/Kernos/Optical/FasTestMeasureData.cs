 /*
  * Keeps one FAS test result: the direction, the emitted, received and offset power values, and
  * flags for loss and ORL data. It extends the ORL measure data with two computed values,
  * insertion loss and reference. SetupFasTestUnifiedMeasureModelApi ties everything together. It
  * points each power value back to this object, stamps its FasTestIds id, creates fresh computed
  * values and rebuilds PowerValues. The constructors, the clone step and every power setter call
  * it, so it has to run again whenever a power field is replaced. The id indexer is how the static
  * compute functions reach the measured values.
  */
 using System;
 using System.Collections.Generic;
 using System.Collections.ObjectModel;
 using System.Runtime.Serialization;

 using Ralsanex.Umm;
 using Ralsanex.Umm.FasTest;
 using Ralsanex.Umm.Orl;
 using Ralsanex.Umm.Olts;
 using Ralsanex.Umm.PM;

 namespace Ralsanex.Kernos.Optical
 {
     /// <summary>
     /// FAS Test measure data.
     /// </summary>
     public class FasTestMeasureData : ORLMeasureData, IFasTestMeasureData
     {
         #region - Ctors -

         public FasTestMeasureData()
         {
             this.SetupFasTestUnifiedMeasureModelApi();
         }

         protected FasTestMeasureData( ISerializationInfo info, StreamingContext context )
             : base( info, context )
         {
             // If any read below throws SerializationException, the exception is swallowed. That
             // field and every later field in the block then keep their initializer values.
             if ( info == null ) { throw new ArgumentNullException( "info" ); }

             try
             {
                 this.direction = (MeasureDirection) info.GetInt32( "direction" );

                 this.emittedPower = (PMMeasureValue) info.GetValue( "emittedPower", typeof( PMMeasureValue ) );
                 this.receivedPower = (PMMeasureValue) info.GetValue( "receivedPower", typeof( PMMeasureValue ) );
                 this.offset = (PMMeasureValue) info.GetValue( "offset", typeof( PMMeasureValue ) );

                 this.hasOrl = info.GetBoolean( "hasOrl" );
                 this.hasLoss = info.GetBoolean( "hasLoss" );
             }
             catch ( SerializationException ) { }

             // The computed values are NonSerialized and are null at this point. This call
             // recreates them and re-stamps ids and back-references on the restored power values.
             this.SetupFasTestUnifiedMeasureModelApi();
         }

         #endregion
         #region - ISerializable methods -

         public override void GetObjectData( ISerializationInfo info, StreamingContext context )
         {
             if ( info == null ) { throw new ArgumentNullException( "info" ); }

             base.GetObjectData( info, context );

             // The direction is stored as an int to match the GetInt32 cast in the deserialization
             // constructor.
             info.AddValue( "direction", (int) this.direction );

             info.AddValue( "emittedPower", this.emittedPower );
             info.AddValue( "receivedPower", this.receivedPower );
             info.AddValue( "offset", this.offset );

             info.AddValue( "hasOrl", this.hasOrl );
             info.AddValue( "hasLoss", this.hasLoss );
         }

         #endregion
         #region - CloneReferenceMembers -

         protected override void CloneReferenceMembers()
         {
             // Each PMMeasureValue that is not null is replaced by its own clone, so the copy
             // stops sharing power objects with its source.
             base.CloneReferenceMembers();

             ICloneable value = this.emittedPower;
             if ( value != null )
             {
                 this.emittedPower = (PMMeasureValue) value.Clone();
             }
             value = this.receivedPower;
             if ( value != null )
             {
                 this.receivedPower = (PMMeasureValue) value.Clone();
             }
             value = this.offset;
             if ( value != null )
             {
                 this.offset = (PMMeasureValue) value.Clone();
             }
             // Without this call the cloned values would still point at the original object's
             // MeasureData, and the computed values would compute from the original.
             this.SetupFasTestUnifiedMeasureModelApi();
         }

         #endregion
         #region - SetupFasTestUnifiedMeasureModelApi

         protected void SetupFasTestUnifiedMeasureModelApi()
         {
             this.SetupOrlUnifiedMeasureModelApi();

             // This starts from whatever PowerValues holds after the ORL setup call, then appends
             // to it. Measured values are added only when not null; the two computed values are
             // always added.
             List<IPowerValue> pwrValues = new List<IPowerValue>( this.PowerValues );
             if ( this.emittedPower != null )
             {
                 this.emittedPower.MeasureData = this;
                 this.emittedPower.Id = FasTestIds.EmittedPowerId;
                 pwrValues.Add( this.emittedPower );
             }
             if ( this.receivedPower != null )
             {
                 this.receivedPower.MeasureData = this;
                 this.receivedPower.Id = FasTestIds.ReceivedPowerId;
                 pwrValues.Add( this.receivedPower );
             }
             if ( this.offset != null )
             {
                 this.offset.MeasureData = this;
                 this.offset.Id = FasTestIds.OffsetId;
                 pwrValues.Add( this.offset );
             }
             // A new ComputedValue is created on every call. A reference taken earlier through
             // FasTestInsertionLoss therefore goes stale once a power setter runs.
             this.insertionLoss = new ComputedValue();
             this.insertionLoss.MeasureData = this;
             this.insertionLoss.ChangeSign = true;
             this.insertionLoss.Id = FasTestIds.InsertionLossId;
             this.insertionLoss.Function = new ComputedValue.ComputeValue( FasTestMeasureData.ComputeInsertionLoss );
             this.insertionLoss.ResolutionDB = 0.01m;
             pwrValues.Add( this.insertionLoss );

             this.reference = new ComputedValue();
             this.reference.MeasureData = this;
             this.reference.ChangeSign = true;
             this.reference.Id = FasTestIds.ReferenceId;
             this.reference.Function = new ComputedValue.ComputeValue( FasTestMeasureData.ComputeReference );
             this.reference.ResolutionDB = 0.01m;
             pwrValues.Add( this.reference );

             this.PowerValues = new ReadOnlyCollection<IPowerValue>( pwrValues );
         }

         #endregion
         #region - ApplyCorrectionFactor -

         public override void ApplyCorrectionFactor()
         {
             base.ApplyCorrectionFactor();

             // Only values that are not NaN are corrected, as Value × CorrectionFactor; for
             // example, 2.0 × 0.5 gives a CorrectedValue of 1.0. The compute functions read
             // CorrectedValue, so insertion loss and reference reflect this step.
             double corr = this.CorrectionFactor;
             if ( this.emittedPower != null && !Double.IsNaN( this.emittedPower.Value ) )
             {
                 this.emittedPower.CorrectedValue = this.emittedPower.Value * corr;
             }
             if ( this.receivedPower != null && !Double.IsNaN( this.receivedPower.Value ) )
             {
                 this.receivedPower.CorrectedValue = this.receivedPower.Value * corr;
             }
             if ( this.offset != null && !Double.IsNaN( this.offset.Value ) )
             {
                 this.offset.CorrectedValue = this.offset.Value * corr;
             }
         }

         #endregion
         #region - Public properties -

         public MeasureDirection MeasureDirection
         {
             get { return this.direction; }
             set { this.direction = value; }
         }

         public PMMeasureValue FasTestEmittedPower
         {
             get { return this.emittedPower; }
             // Replacing a value reruns setup, so the new object gets its id and back-reference
             // and appears in PowerValues.
             set { this.emittedPower = value; this.SetupFasTestUnifiedMeasureModelApi(); }
         }

         public PMMeasureValue FasTestReceivedPower
         {
             get { return this.receivedPower; }
             set { this.receivedPower = value; this.SetupFasTestUnifiedMeasureModelApi(); }
         }

         public PMMeasureValue FasTestOffset
         {
             get { return this.offset; }
             set { this.offset = value; this.SetupFasTestUnifiedMeasureModelApi(); }
         }

         public ComputedValue FasTestInsertionLoss
         {
             get { return this.insertionLoss; }
         }

         public ComputedValue FasTestReference
         {
             get { return this.reference; }
         }

         #endregion
         #region - IFasTestMeasureData -

         /// <summary>
         /// Gets the MeasureDirection.
         /// </summary>
         public MeasureDirection Direction { get { return this.direction; } }

         /// <summary>
         /// Gets the emitted power value.
         /// </summary>
         public IPowerValue Emitted { get { return this.emittedPower; } }

         /// <summary>
         /// Gets the received power value.
         /// </summary>
         public IPowerValue Received { get { return this.receivedPower; } }

         /// <summary>
         /// Gets the offset value.
         /// </summary>
         public IPowerValue Offset { get { return this.offset; } }

         /// <summary>
         /// Gets the insertion loss value.
         /// </summary>
         public IPowerValue InsertionLoss { get { return this.insertionLoss; } }

         /// <summary>
         /// Gets the reference value.
         /// </summary>
         IPowerValue IFasTestMeasureData.Reference { get { return this.reference; } }

         /// <summary>
         /// Plain flags that are serialized with the object; nothing in this class sets them from
         /// the power values.
         /// </summary>
         public bool HasLossData
         {
             get { return this.hasLoss; }
             set { this.hasLoss = value; }
         }

         public bool HasOrlData
         {
             get { return this.hasOrl; }
             set { this.hasOrl = value; }
         }

         #endregion
         #region - Private members -

         /// <summary>
         /// Gets power value by id.
         /// </summary>
         public override IPowerValue this[string pPowerValueId]
         {
             get
             {
                 // The FAS test ids are matched first; any other id falls through to the base
                 // indexer.
                 switch ( pPowerValueId )
                 {
                     case FasTestIds.EmittedPowerId:
                         return this.emittedPower;
                     case FasTestIds.ReceivedPowerId:
                         return this.receivedPower;
                     case FasTestIds.OffsetId:
                         return this.offset;
                     case FasTestIds.InsertionLossId:
                         return this.insertionLoss;
                     case FasTestIds.ReferenceId:
                         return this.reference;
                 }

                 return base[pPowerValueId];
             }
         }

         public override MeasureState ValidatePowerValue( IPowerValue pValue, IThresholdElement pElement )
         {
             MeasureState ms = base.ValidatePowerValue( pValue, pElement );
             // A non-default result from the base wins. Only insertion loss checked against an
             // IPMThresholdElement gets its own verdict here.
             if ( ms != default( MeasureState ) ) { return ms; }

             IPMThresholdElement ltElement = pElement as IPMThresholdElement;
             if ( ltElement != null )
             {
                 if ( pValue == this.insertionLoss )
                 {
                     double value = this.insertionLoss.Value;
                     IThresholdValue loss = ltElement.MaximumLoss;

                     // If the loss threshold is null or not applicable, or the value is NaN, ms
                     // stays at the base's default result.
                     if ( loss != null && !Double.IsNaN( value ) && loss.Applicable )
                     {
                         double andLimit = loss.Fail;
                         double orLimit =  loss.Warning;
                         // Each limit is converted from a watt ratio to dB and negated; a NaN
                         // limit stays NaN, and that check is skipped.
                         andLimit = Double.IsNaN( andLimit ) ? andLimit : -MeasureUtils.ConvertWattRatioTodB( andLimit );
                         orLimit =  Double.IsNaN( orLimit ) ? orLimit : -MeasureUtils.ConvertWattRatioTodB( orLimit );

                         // The fail limit is tested before the warning limit. For example, with
                         // converted limits of 3 (fail) and 2 (warning), a value of 3.5 gives
                         // Fail, 2.5 gives Warning and 1.0 gives Pass. If both limits are NaN, the
                         // result is Pass.
                         if ( !Double.IsNaN( andLimit ) && value > andLimit )
                         {
                             ms = MeasureState.Fail;
                         }
                         else if ( !Double.IsNaN( orLimit ) && value > orLimit )
                         {
                             ms = MeasureState.Warning;
                         }
                         else
                         {
                             ms = MeasureState.Pass;
                         }
                     }
                 }
             }

             return ms;
         }

         private static double ComputeInsertionLoss( IPowerValue pValue )
         {
             // The measured values are looked up by id through the owning measure data's indexer,
             // not read from the fields directly.
             IOltsMeasureData md = pValue.MeasureData;
             IPowerValue emitted = md[ FasTestIds.EmittedPowerId ];
             IPowerValue received = md[ FasTestIds.ReceivedPowerId ];
             IPowerValue offset = md[ FasTestIds.OffsetId ];
             if ( emitted == null || received == null || offset == null ) { return Double.NaN; }

             double e = emitted.CorrectedValue;
             double r = received.CorrectedValue;
             double o = offset.CorrectedValue;
             // A zero emitted power returns 0 before the division is reached.
             if ( e==0 ) { return 0; }

             // The result is a ratio, not a dB value. For example, e=2, r=1 and o=0.5 give
             // (1/2)/0.5 = 1.
             double k = ( r / e ) / o;
             return k;
         }

         private static double ComputeReference( IPowerValue pValue )
         {
             IOltsMeasureData md = pValue.MeasureData;
             IPowerValue offset = md[ FasTestIds.OffsetId ];
             if ( offset == null ) { return Double.NaN; }

             // The reference simply mirrors the corrected offset, or is NaN when no offset value
             // exists.
             return offset.CorrectedValue;
         }

         #endregion
         #region - Member variables -

         /// <summary>
         /// AtoB is the direction used when nothing sets it, and it is also what remains if
         /// deserialization stops before the direction is read.
         /// </summary>
         private MeasureDirection direction = MeasureDirection.AtoB;

         private PMMeasureValue emittedPower = null;
         private PMMeasureValue receivedPower = null;
         private PMMeasureValue offset = null;

         private bool hasLoss = false;
         private bool hasOrl = false;

         /// <summary>
         /// The computed values are not stored; SetupFasTestUnifiedMeasureModelApi rebuilds them
         /// after construction, deserialization and cloning.
         /// </summary>
         [NonSerialized()]
         private ComputedValue insertionLoss = null;
         [NonSerialized()]
         private ComputedValue reference = null;

         #endregion
     }
 }
