using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections.Generic;
using System.IO;

using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
	/// <summary>
	/// Stores the results for unidirectional OLTS measurements with two test cords by lengths.
	/// </summary>
    [Serializable()]
    public class UnidirSideBySideTwoCords : Reference
    {
        /// <summary>
        /// The acquisitions are for TC1 alone and for TC1 with TC2, each with a length and a loss
        /// collection.
        /// </summary>
        private TxRxCollection tc1Length;
        private TxRxCollection tc1Loss;

        private TxRxCollection tc1Tc2Length;
        private TxRxCollection tc1Tc2Loss;

        private UnidirSideBySideTwoCordsResultsCollection results;

		/// <summary>
		/// Initializes a new instance of the <see cref="UnidirSideBySideTwoCords"/> class.
		/// </summary>
		public UnidirSideBySideTwoCords() : base() {}

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [CLSCompliant(false)]
        protected UnidirSideBySideTwoCords(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null) throw new ArgumentNullException("info");
            // The versioned block holds only the results collection; its layout must match
            // GetObjectData.
            using (FsReader br = new FsReader((byte[])info.GetValue("fsUniTwo", typeof(byte[])), 1, FieldsStreamVersion))
            {
                BinaryReader bw = br.BinaryReader;

                this.results = UnidirSideBySideTwoCordsResultsCollection.CreateFrom(bw);
                
                // Align skips any fields that a newer stream version appended to the block.
                br.Align();
            }

            // A missing acquisition key throws, and this and the following fields stay null. Each
            // property getter then creates an empty collection when it is first accessed.
            try
            {
                tc1Length = (TxRxCollection)info.GetValue("tc1Length", typeof(TxRxCollection));
                tc1Loss = (TxRxCollection)info.GetValue("tc1Loss", typeof(TxRxCollection));
                tc1Tc2Length = (TxRxCollection)info.GetValue("tc1Tc2Length", typeof(TxRxCollection));
                tc1Tc2Loss = (TxRxCollection)info.GetValue("tc1Tc2Loss", typeof(TxRxCollection));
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
                // This version byte is validated by the FsReader when reading and must be written
                // before the results.
                bw.Write(FieldsStreamVersion);

                // A null results collection is stored as a single zero byte and reloads as null.
                UnidirSideBySideTwoCordsResultsCollection.WriteTo(this.results, bw);

                info.AddValue("fsUniTwo", m.ToArray());
            }

            info.AddValue("tc1Length", tc1Length);
            info.AddValue("tc1Loss", tc1Loss);
            info.AddValue("tc1Tc2Length", tc1Tc2Length);
            info.AddValue("tc1Tc2Loss", tc1Tc2Loss);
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

            // Only non-null members are cloned; null members stay null and are created lazily
            // later.
            if (tc1Length != null) tc1Length = (TxRxCollection)tc1Length.Clone();
            if (tc1Loss != null) tc1Loss = (TxRxCollection)tc1Loss.Clone();
            if (tc1Tc2Length != null) tc1Tc2Length = (TxRxCollection)tc1Tc2Length.Clone();
            if (tc1Tc2Loss != null) tc1Tc2Loss = (TxRxCollection)tc1Tc2Loss.Clone();
            if (results != null) results = (UnidirSideBySideTwoCordsResultsCollection)results.Clone();
        }

        #endregion Cloning

		/// <summary>
		/// Clears all acquired values of the reference result.
		/// </summary>
		internal override void ClearAllAcquisitions()
		{
			base.ClearAllAcquisitions();

            // Only the acquisitions are cleared here; the computed results are cleared by
            // ClearResults.
            if (tc1Length != null) tc1Length.Clear();
            if (tc1Loss != null) tc1Loss.Clear();
            if (tc1Tc2Length != null) tc1Tc2Length.Clear();
            if (tc1Tc2Loss != null) tc1Tc2Loss.Clear();
		}

		/// <summary>
		/// Returns a <see cref="String"/> that represents the current <see cref="UnidirSideBySideTwoCords"/>
		/// object for debug purposes.
		/// </summary>
		/// <returns>A <see cref="String"/> that represents the current 
		///	<see cref="UnidirSideBySideTwoCords"/> object for debug purposes.</returns>
		public override string ToString()
		{
			// Using the properties here creates any missing acquisition collections as a side
			// effect.
			return String.Format("Tc1Length:{0} Tc1Loss:{1} Tc1Tc2Length:{2} Tc1Tc2Loss:{3}",
				this.Tc1Length.DebugStatus, this.Tc1Loss.DebugStatus,
				this.Tc1Tc2Length.DebugStatus, this.Tc1Tc2Loss.DebugStatus);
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
                // The getter never returns null; the collection created on first access is also
                // serialized afterwards.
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
        /// Gets or sets the value of the <c>Results</c> field.
        /// </summary>
        /// <value>The value of the <c>Results</c> field.</value>
        public UnidirSideBySideTwoCordsResultsCollection Results
        {
            get
            {
                if (results == null) results = new UnidirSideBySideTwoCordsResultsCollection();
                return results;
            }
            set { results = value; }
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
                // TC1 counts as processed once either its loss or its length holds data.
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
                // Completion depends only on the TC1-TC2 acquisition; TC1 itself is not checked.
                if (!this.Tc1Tc2Loss.IsEmpty || !this.Tc1Tc2Length.IsEmpty)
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
				// These names match the serialization keys of the fields. Reading through the
				// properties creates any missing collections.
				return new List<KeyValuePair<string, TxRxCollection>>() 
                {
                    new KeyValuePair<string, TxRxCollection> ("tc1Length", this.Tc1Length),
					new KeyValuePair<string, TxRxCollection> ("tc1Loss", this.Tc1Loss),
					
                    new KeyValuePair<string, TxRxCollection> ("tc1Tc2Length", this.Tc1Tc2Length),
					new KeyValuePair<string, TxRxCollection> ("tc1Tc2Loss", this.Tc1Tc2Loss),
				}.ToArray();
			}
		}

		/// <summary>
		/// Clears all related computed results.
		/// </summary>
        public override void ClearResults()
        {
            base.ClearResults();
            // Only the computed results are cleared; the acquisitions are kept.
            if (results != null) results.Clear();
        }

        #region Serialization Version

		private const byte FieldsStreamVersion = 1;

        #endregion Serialization Version
	}
}
