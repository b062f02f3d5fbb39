using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections.Generic;
using System.IO;

using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
	/// <summary>
	/// Stores the results for unidirectional OLTS measurements with three test cords by lengths.
	/// </summary>
    [Serializable()]
    public class UnidirSideBySideThreeCords : Reference
    {
        /// <summary>
        /// Each acquisition pair holds the lengths and losses for one cord setup: TC1 alone, TC1
        /// with TC2, and TC1 with TC3 and TC2.
        /// </summary>
        private TxRxCollection tc1Length;
        private TxRxCollection tc1Loss;

        private TxRxCollection tc1Tc2Length;
        private TxRxCollection tc1Tc2Loss;

        private TxRxCollection tc1Tc3Tc2Length;
        private TxRxCollection tc1Tc3Tc2Loss;

        private UnidirSideBySideThreeCordsResultsCollection results;

		/// <summary>
		/// NaN means the user has not entered a TC3 length.
		/// </summary>
		private double userTc3Length = Double.NaN;

		/// <summary>
		/// Initializes a new instance of the <see cref="UnidirSideBySideThreeCords"/> class.
		/// </summary>
		public UnidirSideBySideThreeCords() : base() {}

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [CLSCompliant(false)]
        protected UnidirSideBySideThreeCords(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null) throw new ArgumentNullException("info");
            // The versioned byte block holds the user TC3 length and the results. It is read in
            // the same order it is written in GetObjectData: the double first, then the results
            // collection.
            using (FsReader br = new FsReader((byte[])info.GetValue("fsUniThree", typeof(byte[])), 1, FieldsStreamVersion))
            {
                BinaryReader bw = br.BinaryReader;

                this.userTc3Length = bw.ReadDouble();
                this.results = UnidirSideBySideThreeCordsResultsCollection.CreateFrom(bw);
                
                // Align skips any fields that a newer stream version appended after the ones read
                // here.
                br.Align();
            }

            // When an acquisition key is missing, the formatter throws and the remaining fields
            // stay null. The lazy property getters replace them with empty collections on first
            // access.
            try
            {
                tc1Length = (TxRxCollection)info.GetValue("tc1Length", typeof(TxRxCollection));
                tc1Loss = (TxRxCollection)info.GetValue("tc1Loss", typeof(TxRxCollection));
                tc1Tc2Length = (TxRxCollection)info.GetValue("tc1Tc2Length", typeof(TxRxCollection));
                tc1Tc2Loss = (TxRxCollection)info.GetValue("tc1Tc2Loss", typeof(TxRxCollection));
                tc1Tc3Tc2Length = (TxRxCollection)info.GetValue("tc1Tc3Tc2Length", typeof(TxRxCollection));
                tc1Tc3Tc2Loss = (TxRxCollection)info.GetValue("tc1Tc3Tc2Loss", typeof(TxRxCollection));
            }
            catch (SerializationException) { }
        }

		/// <summary>
		/// Method for <see cref="ISerializable"/>.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            base.GetObjectData(info, context);

            using (MemoryStream m = new MemoryStream())
            using (BinaryWriter bw = new BinaryWriter(m))
            {
                // This version byte is checked by the FsReader in the deserialization constructor,
                // so it must be written first and must stay in step with the read order.
                bw.Write(FieldsStreamVersion);

                bw.Write(this.userTc3Length);

                // A null results collection is written as a single zero byte and reads back as
                // null.
                UnidirSideBySideThreeCordsResultsCollection.WriteTo(this.results, bw);

                info.AddValue("fsUniThree", m.ToArray());
            }

            info.AddValue("tc1Length", tc1Length);
            info.AddValue("tc1Loss", tc1Loss);

            info.AddValue("tc1Tc2Length", tc1Tc2Length);
            info.AddValue("tc1Tc2Loss", tc1Tc2Loss);

            info.AddValue("tc1Tc3Tc2Length", tc1Tc3Tc2Length);
            info.AddValue("tc1Tc3Tc2Loss", tc1Tc3Tc2Loss);
        }

        #region Cloning

        /// <summary>
        /// Clones each member of the <see cref="Reference"/> base class that is 
        /// a reference type and overwrites the cloned reference with the copy.
        /// </summary>
        /// <remarks>
        /// When overriding this method first call the base implementation.
        /// </remarks>
        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();

            // Only non-null members are cloned; a null member stays null in the clone and is
            // created lazily on first access.
            if (tc1Length != null) tc1Length = (TxRxCollection)tc1Length.Clone();
            if (tc1Loss != null) tc1Loss = (TxRxCollection)tc1Loss.Clone();
            if (tc1Tc2Length != null) tc1Tc2Length = (TxRxCollection)tc1Tc2Length.Clone();
            if (tc1Tc2Loss != null) tc1Tc2Loss = (TxRxCollection)tc1Tc2Loss.Clone();
            if (tc1Tc3Tc2Length != null) tc1Tc3Tc2Length = (TxRxCollection)tc1Tc3Tc2Length.Clone();
            if (tc1Tc3Tc2Loss != null) tc1Tc3Tc2Loss = (TxRxCollection)tc1Tc3Tc2Loss.Clone();
            if (results != null) results = (UnidirSideBySideThreeCordsResultsCollection)results.Clone();
        }

        #endregion Cloning

		/// <summary>
		/// Clears all acquired values of the reference result.
		/// </summary>
		internal override void ClearAllAcquisitions()
		{
			base.ClearAllAcquisitions();

            // Only the acquisitions are cleared. The computed results and the user TC3 length are
            // left untouched, and ClearResults handles the results.
            if (tc1Length != null) tc1Length.Clear();
            if (tc1Loss != null) tc1Loss.Clear();
            if (tc1Tc2Length != null) tc1Tc2Length.Clear();
            if (tc1Tc2Loss != null) tc1Tc2Loss.Clear();
            if (tc1Tc3Tc2Length != null) tc1Tc3Tc2Length.Clear();
            if (tc1Tc3Tc2Loss != null) tc1Tc3Tc2Loss.Clear();
		}

		/// <summary>
		/// Returns a <see cref="String"/> that represents the current <see cref="UnidirSideBySideThreeCords"/>
		/// object for debug purposes.
		/// </summary>
		/// <returns>A <see cref="String"/> that represents the current 
		///	<see cref="UnidirSideBySideThreeCords"/> object for debug purposes.</returns>
		public override string ToString()
		{
			// The properties are used here rather than the fields, so calling ToString creates any
			// missing acquisition collections.
			return String.Format("Tc1Length:{0} Tc1Loss:{1} Tc1Tc2Length:{2} Tc1Tc2Loss:{3} Tc1Tc3Tc2Length:{4} Tc1Tc3Tc2Loss:{5}",
				this.Tc1Length.DebugStatus, this.Tc1Loss.DebugStatus,
				this.Tc1Tc2Length.DebugStatus, this.Tc1Tc2Loss.DebugStatus,
				this.Tc1Tc3Tc2Length.DebugStatus, this.Tc1Tc3Tc2Loss.DebugStatus);
		}

		
		#region Public Properties

        /// <summary>
        /// Gets or sets the value of the <c>tc1Length</c> field.
        /// </summary>
        /// <value>The value of the <c>tc1Length</c> field.</value>
        public TxRxCollection Tc1Length
        {
            get
            {
                // The getter never returns null: it creates an empty collection on first access,
                // which also makes that collection be serialized afterwards.
                if (tc1Length == null) tc1Length = new TxRxCollection();
                return tc1Length;
            }
            set { tc1Length = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>tc1Loss</c> field.
        /// </summary>
        /// <value>The value of the <c>tc1Loss</c> field.</value>
        public TxRxCollection Tc1Loss
        {
            get
            {
                if (tc1Loss == null) tc1Loss = new TxRxCollection();
                return tc1Loss;
            }
            set { tc1Loss = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>tc1Tc2Length</c> field.
        /// </summary>
        /// <value>The value of the <c>tc1Tc2Length</c> field.</value>
        public TxRxCollection Tc1Tc2Length
        {
            get
            {
                if (tc1Tc2Length == null) tc1Tc2Length = new TxRxCollection();
                return tc1Tc2Length;
            }
            set { tc1Tc2Length = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>tc1Tc2Loss</c> field.
        /// </summary>
        /// <value>The value of the <c>tc1Tc2Loss</c> field.</value>
        public TxRxCollection Tc1Tc2Loss
        {
            get
            {
                if (tc1Tc2Loss == null) tc1Tc2Loss = new TxRxCollection();
                return tc1Tc2Loss;
            }
            set { tc1Tc2Loss = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>tc1Tc3Tc2Length</c> field.
        /// </summary>
        /// <value>The value of the <c>tc1Tc3Tc2Length</c> field.</value>
        public TxRxCollection Tc1Tc3Tc2Length
        {
            get
            {
                if (tc1Tc3Tc2Length == null) tc1Tc3Tc2Length = new TxRxCollection();
                return tc1Tc3Tc2Length;
            }
            set { tc1Tc3Tc2Length = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>tc1Tc3Tc2Loss</c> field.
        /// </summary>
        /// <value>The value of the <c>tc1Tc3Tc2Loss</c> field.</value>
        public TxRxCollection Tc1Tc3Tc2Loss
        {
            get
            {
                if (tc1Tc3Tc2Loss == null) tc1Tc3Tc2Loss = new TxRxCollection();
                return tc1Tc3Tc2Loss;
            }
            set { tc1Tc3Tc2Loss = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>Results</c> field.
        /// </summary>
        /// <value>The value of the <c>Results</c> field.</value>
        public UnidirSideBySideThreeCordsResultsCollection Results
        {
            get
            {
                if (results == null) results = new UnidirSideBySideThreeCordsResultsCollection();
                return results;
            }
            set { results = value; }
        }

		/// <summary>
		/// Gets/Sets the user entered value for Tc3Length.
		/// </summary>
		[Unit(Unit.m)]
		public double UserTc3Length
		{
			// No range check is done; the value is stored as given, including NaN.
			get { return this.userTc3Length; }
			set { this.userTc3Length = value; }
		}

        #endregion Public Properties
		
		/// <summary>
		/// Indicates whether the first test cord loss is processed.
		/// </summary>
		/// <value><c>true</c> if [is TC1 processed]; otherwise, <c>false</c>.</value>
		public override bool IsTC1Processed
		{
			get
			{
                // TC1 counts as processed as soon as either its loss or its length holds data.
                if (!this.Tc1Loss.IsEmpty || !this.Tc1Length.IsEmpty)
					return true;

				return false;
			}
		}

        /// <summary>
        /// Indicates whether the measurement process is completed.
        /// </summary>
        public override bool IsCompleted
        {
            get
            {
                // Completion is judged only from the final TC1-TC3-TC2 acquisition; the earlier
                // steps are not checked.
                if (!this.Tc1Tc3Tc2Loss.IsEmpty || !this.Tc1Tc3Tc2Length.IsEmpty)
                    return true;

                return false;
            }
        }

		/// <summary>
		/// Gets all acquisitions of the reference with their related name.
		/// </summary>
		public override KeyValuePair<string, TxRxCollection>[] Acquisitions
		{
			get
			{
				// These names match the serialization keys of the acquisition fields. Reading
				// through the properties creates any missing collections.
				return new List<KeyValuePair<string, TxRxCollection>>() 
                {
                    new KeyValuePair<string, TxRxCollection> ("tc1Length", this.Tc1Length),
					new KeyValuePair<string, TxRxCollection> ("tc1Loss", this.Tc1Loss),
					
                    new KeyValuePair<string, TxRxCollection> ("tc1Tc2Length", this.Tc1Tc2Length),
					new KeyValuePair<string, TxRxCollection> ("tc1Tc2Loss", this.Tc1Tc2Loss),
					
                    new KeyValuePair<string, TxRxCollection> ("tc1Tc3Tc2Length", this.Tc1Tc3Tc2Length),
					new KeyValuePair<string, TxRxCollection> ("tc1Tc3Tc2Loss", this.Tc1Tc3Tc2Loss),
				}.ToArray();
			}
		}

		/// <summary>
		/// Clears all related computed results.
		/// </summary>
        public override void ClearResults()
        {
            base.ClearResults();
            // Only the per-wavelength results are cleared here; the acquisitions are kept.
            if (results != null) results.Clear();
        }

        #region Serialization Version

		private const byte FieldsStreamVersion = 1;

        #endregion Serialization Version
	}
}
