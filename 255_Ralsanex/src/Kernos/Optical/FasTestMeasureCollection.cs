 /*
  * Holds FasTestMeasure items in an ordered collection and adds serialization, cloning, sorting
  * and lookup by each item's Index. Serialization writes the items as one array under "items".
  * Deserialization parks that array in loadedItems, and OnDeserialization adds the items to the
  * collection later.
  */
 using System;
 using System.Collections.Generic;
 using System.Collections.ObjectModel;
 using System.ComponentModel;

 namespace Ralsanex.Kernos.Optical
 {
     /// <summary>
     /// Collection of FasTestMeasure items.
     /// </summary>
     public class FasTestMeasureCollection : Collection<FasTestMeasure>, ICloneable, ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
     {
         /// <summary>
         /// Ctor.
         /// </summary>
         public FasTestMeasureCollection() { }

         /// <summary>
         /// Initializes a new instance of the FasTestMeasureCollection class
         /// that contains elements copied from the specified list.
         /// </summary>
         public FasTestMeasureCollection( IList<FasTestMeasure> list ) : base( list ) { }

         #region - ISerializable -

         /// <summary>
         /// Deserialization ctor.
         /// </summary>
         protected FasTestMeasureCollection( ISerializationInfo info, System.Runtime.Serialization.StreamingContext context )
         {
             if ( info == null ) { throw new ArgumentNullException( "info" ); }

             // The items are only stored here; adding them is left to OnDeserialization, which
             // runs after this constructor.
             this.loadedItems = (FasTestMeasure[]) info.GetValue( "items", typeof( FasTestMeasure[] ) );
         }

         [EditorBrowsableAttribute( EditorBrowsableState.Never )]
         public virtual void OnDeserialization( object sender )
         {
             if ( this.loadedItems != null )
             {
                 foreach ( FasTestMeasure fm in this.loadedItems )
                 {
                     this.Add( fm );
                 }
                 // Clearing the field makes a second OnDeserialization call a no-op, so items are
                 // never added twice.
                 this.loadedItems = null;
             }
         }

         public virtual void GetObjectData( ISerializationInfo info, System.Runtime.Serialization.StreamingContext context )
         {
             if ( info == null ) { throw new ArgumentNullException( "info" ); }

             // The collection is copied into a plain array, so the stored value under "items" is
             // the array the deserialization constructor reads back.
             FasTestMeasure[] tmp = new FasTestMeasure[ this.Count ];
             this.CopyTo( tmp, 0 );
             info.AddValue( "items", tmp );
         }

         #endregion
         #region - ICloneable -

         public virtual object Clone()
         {
             FasTestMeasureCollection clone = new FasTestMeasureCollection();

             foreach ( FasTestMeasure fm in this.Items )
             {
                 // Items that implement ICloneable are copied; any other item is the same object
                 // in both the original and the clone.
                 ICloneable c = fm as ICloneable;
                 if ( c != null )
                 {
                     clone.Add( (FasTestMeasure) c.Clone() );
                 }
                 else
                 {
                     clone.Add( fm );
                 }
             }

             return clone;
         }

         #endregion

         #region - Sort - 

         public void Sort()
         {
             // The default comparer of FasTestMeasure decides the order. The sorted items are
             // written back through Items, the inner list, so the InsertItem/ClearItems hooks of
             // Collection<T> are not called.
             List<FasTestMeasure> fmList = new List<FasTestMeasure>( this.Items );
             fmList.Sort();
             this.Items.Clear();

             foreach ( FasTestMeasure fm in fmList )
             {
                 this.Items.Add( fm );
             }
         }

         #endregion
         #region - FindByIndex -

         /// <summary>
         /// This is a linear scan that returns the first item whose Index matches, not a positional
         /// lookup. When several items share an Index, the earliest one wins; if none match, the
         /// result is null.
         /// </summary>
         public FasTestMeasure FindByIndex( int index )
         {
             foreach ( FasTestMeasure fm in this.Items )
             {
                 if ( fm.Index == index )
                 {
                     return fm;
                 }
             }
             return null;
         }

         #endregion

         #region - Member variables -

         /// <summary>
         /// Set only between the deserialization constructor and OnDeserialization; null at all
         /// other times.
         /// </summary>
         private FasTestMeasure[] loadedItems = null;

         #endregion
     }
 }
