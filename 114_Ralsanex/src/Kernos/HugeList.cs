using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Ralsanex.Cfw.Properties;

namespace Ralsanex.Kernos{
    /// <summary>
    /// A generic serializable object list able to work with a string stream (HugeListStreamContext).
    /// It serializes the elements in binary and store them in a temporary file : efficient with objects that are too big to be kept in memory (memory efficient)
    /// Read efficiency mostly relies on the principle of locality
    /// </summary>
    [Serializable]
    public class HugeList<T>: IList<T>, IDisposable, ISerializable, IHugeList where T : class{
        #region internal classes
        /// <summary>
        /// Private class used as a kind of smart pointer (storage type abstraction) around the cached or out of cache T objects
        /// </summary>
        internal class HugeElement<ElementType> where ElementType : class{
            internal HugeElement( ElementType pElement){
                if (pElement == null) throw new ArgumentNullException("pElement");
                this.element = pElement;
                this.sourceFile = false;
                this.storeBegin = -1;
                this.storeEnd = -1;
                this.node = new LinkedListNode<HugeElement<ElementType>>(this);
            }

            internal HugeElement(bool pSourceFile, long pStoreBegin, long pStoreEnd){
                this.element = null;
                this.sourceFile = pSourceFile;
                this.storeBegin = pStoreBegin;
                this.storeEnd = pStoreEnd;
                this.node = new LinkedListNode<HugeElement<ElementType>>(this);
            }

            internal LinkedListNode<HugeElement<ElementType>> Node{
                get{
                    return this.node;
                }
            }

            internal  ElementType Element{
                get{
                    return this.element;
                }
            }


            internal ElementType GetElement(HugeStore pStore){
                ElementType tmpElement;
                lock (this){
                    if (this.element == null) this.element = (ElementType)pStore.Read(this.sourceFile, this.storeBegin, this.storeEnd);
                    tmpElement = this.element;
                }
                return tmpElement;
            }

            internal void SetElement(ElementType pElement){
                lock (this) {
                    this.element = pElement;
                }
            }

            internal bool SourceFile{
                get{
                    return this.sourceFile;
                }
            }

            internal long StoreBegin{
                get{
                    return this.storeBegin;
                }
            }

            internal long StoreEnd{
                get{
                    return this.storeEnd;
                }
            }

            internal bool IsInStore{
            	  get{
            	      return this.sourceFile && this.element == null || this.storeBegin >=0 && this.storeEnd >= this.storeBegin;
            	  }
            }

            internal bool UpdateStore(HugeStore pSourceStore, HugeStore pDestinationStore, int pElemIndex, bool keepInMemory){
                bool rv = false;
                lock (this){
                    if (pSourceStore == pDestinationStore){
                        if (this.element != null){
                            if (this.sourceFile || !IsInStore ) {
                                pDestinationStore.Append(this.element, out this.storeBegin, out this.storeEnd);
                            } else {
                                if (!keepInMemory) pDestinationStore.Update(this.element, ref this.storeBegin, ref this.storeEnd);
                            }
                            rv = true;
                        }
                        else if (this.sourceFile) {
                            pSourceStore.CopySourceTo(pDestinationStore, ref this.storeBegin, ref this.storeEnd);
                            rv = true;
                        }
                    }
                    else if (this.element != null){
                            pDestinationStore.Append(this.element, out this.storeBegin, out this.storeEnd);
                            rv = true;
                    }
                    else if (this.sourceFile) {
                        pSourceStore.CopySourceTo(pDestinationStore, ref this.storeBegin, ref this.storeEnd);
                        rv = true;
                    }
                    else {
                        pSourceStore.CopyTo(pDestinationStore, ref this.storeBegin, ref this.storeEnd);
                        rv = true;
                    }
                    if (rv) {
                        this.sourceFile = false;
                        if (!keepInMemory)this.element = null;
                    }
                }
                return rv;
            }

            private LinkedListNode<HugeElement<ElementType>> node;
            private ElementType element;
            private bool sourceFile;
            private long storeBegin = -1;
            private long storeEnd = -1;
        }
        #endregion

        public HugeList() : this(10){
        }

        ~HugeList(){
            this.Dispose();
        }

        /// <summary>
        /// Constructs a HugeList initialized with a set of elements
        /// </summary>
        /// <param name="enumerable">Element provider (read only method can be used). There is a @remak attached to this method</param>
        /// <remarks>
        /// The key point is that the enumerable can be a HugeList. In that case the element access throught the elements of this HugeList are quick (only one or a couple of elements are deserialized at a time)
        /// <br/>
        /// The ouitput HugeList has one element in memory at any moment.
        /// </remarks>
        public HugeList(System.Collections.Generic.IEnumerable<T> enumerable)
            : this(1){
            foreach (T tmpElem in enumerable) Add(tmpElem);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HugeList{T}"/> class.
        /// </summary>
        /// <param name="pMaxElementsInMemory">The p max elements in memory.</param>
        public HugeList(int pMaxElementsInMemory){
            this.maxElementsInMemory = pMaxElementsInMemory;
            this.store = HugeStore.CreateHugeStore(false);
            this.activity = new LinkedList<HugeElement<T>>();
            this.hugeElements = new List<HugeElement<T>>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HugeList{T}"/> class, from a serialized stream.
        /// Required by the ISerializable interface
        /// </summary>
        /// <param name="pInfo">The serialized info.</param>
        /// <param name="context">The context.</param>
        protected HugeList(SerializationInfo pInfo, StreamingContext context){
            this.maxElementsInMemory = pInfo.GetInt32("maxElementsInMemory");
            this.store = HugeStore.CreateHugeStore(false);
            this.activity = new LinkedList<HugeElement<T>>();
            this.hugeElements = new List<HugeElement<T>>();
            Type elementType = typeof(T);
            int count = pInfo.GetInt32("count");
            HugeListStreamContext c = context.Context as HugeListStreamContext;
            if (c != null) c.AddHugeList(this, true);
            else{
                for (int i = 0; i < count; i++){
                    T elem = (T)pInfo.GetValue("elem" + i, elementType);
                    HugeElement<T> huge = new HugeElement<T>(elem);
                    this.hugeElements.Add(huge);
                    this.activity.AddLast(huge.Node);
                    if (i > this.maxElementsInMemory) huge.UpdateStore(this.store, this.store, i, false);
                }
            }
        }

        /// <summary>
        /// Determines whether this instance is disposed.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is disposed; otherwise, <c>false</c>.
        /// </returns>
        public bool Disposed { get{return this.disposed;} }

        /// <summary>
        /// Wipe out the Hugelist to fee space.
        /// </summary>
        /// <remarks>
        /// Needs to be explicitly called if the file locking is not acceptable. This method is usefull to free the locked storage file (caused by the use of a HugeStore as a strorage system).
        /// </remarks>
        public void Dispose(){
            if (!this.disposed){
                this.disposed = true;
                HugeStore tmpStore = this.store;
                this.store = null;
                HugeListStreamContext.DisposeHugeList(this);
                if (tmpStore != null) tmpStore.Dispose();
            }
        }

        /// <summary>
        /// Required by the ISerializable interface
        /// </summary>
        /// <param name="pInfo">The serialized info to build.</param>
        /// <param name="context">The serial context.</param>
        public void GetObjectData(SerializationInfo pInfo, StreamingContext context){
            lock (this){
                pInfo.AddValue("maxElementsInMemory", this.maxElementsInMemory);
                pInfo.AddValue("count", this.hugeElements.Count);
                HugeListStreamContext c = context.Context as HugeListStreamContext;
                if (c != null) c.AddHugeList(this, false);
                else{
                    for (int i = 0; i < this.hugeElements.Count; i++){
                        HugeElement<T> tmpHuge = this.hugeElements[i];
                        pInfo.AddValue("elem" + i, tmpHuge.GetElement(this.store));
                    }
                }
            }
        }

        private object synchRoot = new object();        
        private object synchUpdateStore = new object();

        private void DoUpdateStore(bool pDoAll, HugeListProgress pProgress){
            int updatesDone;
            int count;
            lock (this.synchUpdateStore){
                updatesDone = 0;
                count = this.hugeElements.Count;
                for (LinkedListNode<HugeElement<T>> cLl = this.activity.Last ; cLl != null && (pDoAll || updatesDone < StoreUpdateCount) ; cLl = cLl.Previous){
                    HugeElement<T> huge = cLl.Value;
                    if (huge.UpdateStore(this.store, this.store, this.hugeElements.IndexOf(huge), count < this.maxElementsInMemory)) {
                        updatesDone++;
                        if (pProgress != null) pProgress.IncrementCurrentStep();
                    }
                    count--;
                    if (!pDoAll && this.storeUpdatePace == StoreUpdatePace.Fast && count <= this.maxElementsInMemory) break;
                }
                this.updateRemainingCount = count;
            }
        }

        /// <summary>
        /// Gets the max elements in memory.
        /// </summary>
        /// <value>The max elements in memory.</value>
        public int MaxElementsInMemory{
            get{
                return this.maxElementsInMemory;
            }
        }

        #region IHugeList implementation
        void IHugeList.GetStoreStatus(out int pNbElementTotal, out int pNbElementInSource, out int pNbElementInStore){
            lock (this) {
                if (this.Disposed) {
                    pNbElementTotal = 0;
                    pNbElementInSource = 0;
                    pNbElementInStore = 0;
                    return;
                }
                int total = this.hugeElements.Count;
                int source = 0;
                foreach (HugeElement<T> e in this.hugeElements) {
                    if (e.SourceFile) source++;
                }
                pNbElementTotal = total;
                pNbElementInSource = source;
                pNbElementInStore = total - source;
            }
        }

        void IHugeList.PreWriteStore(HugeListStreamContext context){
            lock (this) {
                if (this.Disposed) return;
                int count = this.hugeElements.Count;
                foreach (HugeElement<T> huge in this.hugeElements) {
                    if (huge.SourceFile || huge.Element != null) count++;
                }
                context.Progress.AddToTotal(count);
                this.DoUpdateStore(true, context.Progress);
            }
        }

        void IHugeList.PostWriteStore(HugeListStreamContext context, HugeStore pStore, List<long> pOffsets){
            lock (this) {
                if (context.Progress.TotalStep < this.hugeElements.Count) context.Progress.AddToTotal(this.hugeElements.Count);
                long begin = 0;
                long end = 0;
                foreach (HugeElement<T> huge in this.hugeElements) {
                    object obj = huge.Element;
                    if (obj != null) {
                        pStore.Append(obj, out begin, out end);
                    } else {
                        begin = huge.StoreBegin;
                        end = huge.StoreEnd;
                        if (huge.SourceFile) {
                            this.store.CopySourceTo(pStore, ref begin, ref end);
                        } else {
                            this.store.CopyTo(pStore, ref begin, ref end);
                        }
                    }
                    pOffsets.Add(begin);
                    context.Progress.IncrementCurrentStep();
                }
                if (pOffsets.Count > 0) pOffsets.Add(end);
            }
        }

        void IHugeList.PostReadStore(HugeListStreamContext context, HugeStore pStore, List<long> pOffsets){

            lock (this) {
                if (pOffsets.Count > 1) {
                    HugeStore tmpStore = this.store;
                    this.store = pStore;
                    if (tmpStore != null && tmpStore != pStore) tmpStore.Dispose();
                    for (int i = 0; i < pOffsets.Count - 1; i++) {
                        HugeElement<T> huge = new HugeElement<T>(true, pOffsets[i], pOffsets[i + 1]);
                        this.hugeElements.Add(huge);
                        this.activity.AddLast(huge.Node);
                    }
                }
            }
        }
        #endregion

        #region IList<T> implementation
        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// IList implementation
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly{
            get{
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the access to this list is synchronized.
        /// IList implementation
        /// </summary>
        /// <value>Always <c>true</c>.</value>
        public bool IsSynchronized{
            get{
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is fixed size.
        /// IList implementation
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is fixed size; otherwise, <c>false</c>.
        /// </value>
        public bool IsFixedSize{
            get{
                return false;
            }
        }

        /// <summary>
        /// Gets (read only) a container used to lock own this list
        /// IList implementation
        /// </summary>
        /// <value>The sync root.</value>
        public object SyncRoot{
            get{
                return this.synchRoot;
            }
        }

        /// <summary>
        /// Gets the count.
        /// IList implementation
        /// </summary>
        /// <value>The count.</value>
        public int Count{
            get{
                return this.hugeElements.Count;
            }
        }

        /// <summary>
        /// Gets the <see cref="T"/> with the specified index.
        /// IList implementation
        /// </summary>
        /// <value></value>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public T this[int pIndex]{
            get{
                HugeElement<T> huge = this.hugeElements[pIndex];
                T tmpT;
                lock (this){
                    if (this.activity.First != huge.Node){
                        this.activity.Remove(huge.Node);
                        this.activity.AddFirst(huge.Node);
                    }
                    tmpT = huge.GetElement(this.store);
                    this.updateRemainingCount++;
                    if (this.updateRemainingCount > 2 * this.maxElementsInMemory) this.DoUpdateStore(false, null);
                }
                return tmpT;
            }
            set{
                HugeElement<T> huge = this.hugeElements[pIndex];
                lock (this){
                    if (this.activity.First != huge.Node){
                        this.activity.Remove(huge.Node);
                        this.activity.AddFirst(huge.Node);
                    }
                    huge.SetElement(value);
                    this.updateRemainingCount++;
                    if (this.updateRemainingCount > 2 * this.maxElementsInMemory) this.DoUpdateStore(false, null);
                }
            }
        }

        /// <summary>
        /// Adds the specified element.
        /// IList implementation
        /// </summary>
        /// <param name="pElement">The element.</param>
        public void Add(T pElement){
            HugeElement<T> huge = new HugeElement<T>(pElement);
            lock (this){
                this.hugeElements.Add(huge);
                this.activity.AddFirst(huge.Node);
                this.updateRemainingCount++;
                if (this.updateRemainingCount > 2 * this.maxElementsInMemory) this.DoUpdateStore(false, null);
            }
        }

        /// <summary>
        /// Clears this instance of the collection.
        /// IList implementation
        /// </summary>
        public void Clear(){
            lock (this){
                this.storeFragmentationCount = 0;
                this.updateRemainingCount = 0;
                this.activity.Clear();
                this.hugeElements.Clear();
                this.store.Clear();
            }
        }

        /// <summary>
        /// Determines whether the list contains a specific value.
        /// IList implementation
        /// </summary>
        /// <param name="pItem">The specific value.</param>
        /// <returns>
        /// 	<c>true</c> if this instance contains the specified value; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(T pItem){
            throw new NotSupportedException();
        }

        /// <summary>
        /// Copies the elements of the list to an <see cref="T:System.Array"/>, starting at a particular <see cref="T:System.Array"/> index.
        /// IList implementation
        /// </summary>
        /// <param name="array">The one-dimensional <see cref="T:System.Array"/> that is the destination of the elements copied from the <see cref="T:System.Collections.ICollection"/>. The <see cref="T:System.Array"/> must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in <paramref name="array"/> at which copying begins.</param>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="array"/> is null.</exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="index"/> is less than zero.</exception>
        /// <exception cref="T:System.ArgumentException"><paramref name="array"/> is multidimensional.-or-The number of elements in the source <see cref="T:System.Collections.ICollection"/> is greater than the available space from <paramref name="index"/> to the end of the destination <paramref name="array"/>.</exception>
        /// <exception cref="T:System.ArgumentException">The type of the source <see cref="T:System.Collections.ICollection"/> cannot be cast automatically to the type of the destination <paramref name="array"/>.</exception>
        /// <exception cref="T:System.InvalidCastException">The type of the source <see cref="T:System.Collections.ICollection"/> cannot be cast automatically to the type of the destination <paramref name="array"/>.</exception>
        public void CopyTo(T[] array, int index){
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// IList implementation
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerator`1"></see> that can be used to iterate through the collection.
        /// </returns>
        ///<filterpriority>1</filterpriority>
        public IEnumerator<T> GetEnumerator(){
            return new Enumerator<T>(this);
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// IList implementation
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"></see> object that can be used to iterate through the collection.
        /// </returns>
        ///<filterpriority>2</filterpriority>
        IEnumerator IEnumerable.GetEnumerator(){
            return new Enumerator<T>(this);
        }

        internal sealed class Enumerator<ElementType> : IEnumerator<ElementType> where ElementType : class{
            private IList<ElementType> list;

            internal Enumerator( IList<ElementType> pList) {
                this.list = pList;
            }
            
            #region IEnumerator<ElementType> Membres

            ElementType IEnumerator<ElementType>.Current{
                get{
                    if (this.pos < 0 || this.pos >= this.list.Count) throw new InvalidOperationException();
                    return this.list[this.pos];
                }
            }

            public void Dispose(){
            }

            #endregion

            #region IEnumerator Membres

            object IEnumerator.Current{
                get{
                    if (this.pos < 0 || this.pos >= this.list.Count) throw new InvalidOperationException();
                    return this.list[pos];
                }
            }

            bool IEnumerator.MoveNext(){
                if (this.pos < this.list.Count - 1){
                    pos++;
                    return true;
                }
                return false;
            }

            void IEnumerator.Reset(){
                pos = -1;
            }

            #endregion

            private int pos = -1;
        }

        /// <summary>
        /// Returns the index of the first occurrence of the given element
        /// IList Implementation
        /// </summary>
        /// <param name="item">The element we are serching for</param>
        public int IndexOf(T item){
            throw new NotSupportedException();
        }

        /// <summary>
        /// Inserts the specified elem at the given position.
        /// IList implementation
        /// </summary>
        /// <param name="index">The posistion at whitch we insert the element.</param>
        /// <param name="elem">The element to insert.</param>
        public void Insert(int pIndex, T pElem){
            HugeElement<T> huge = new HugeElement<T>(pElem);
            lock (this){
                this.hugeElements.Insert(pIndex, huge);
                this.activity.AddFirst(huge.Node);
                this.updateRemainingCount++;
                if (this.updateRemainingCount > 2 * this.maxElementsInMemory) DoUpdateStore(false, null);
            }
        }

        /// <summary>
        /// Removes the specified item (the element that verifies equals(item, element)
        /// IList Implementation
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns><c>true</c> if the element has been removed; otherwise, <c>false</c>.</returns>
        public bool Remove(T item){
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes the element at the given position
        /// IList Implementation
        /// </summary>
        /// <param name="index">The index.</param>
        /// <remarks>
        /// Does not clean the document
        /// </remarks>
        public void RemoveAt(int pIndex){
            HugeElement<T> huge = this.hugeElements[pIndex];
            lock (this){
                if (huge.IsInStore && !huge.SourceFile) {
                    this.storeFragmentationCount++;
                    this.store.Free(huge.StoreBegin, huge.StoreEnd);
                }
                this.hugeElements.RemoveAt(pIndex);
                this.activity.Remove(huge.Node);
            }
        }
        #endregion

        #region other methods

        /// <summary>
        /// Transforms this list object into a more convinient list object. This convignient object is actually a CovarianceList whitch implements a covariance mechanicm of the method calls.
        /// </summary>
        /// <typeparam name="ElementType">The expected element type (a base for T)</typeparam>
        /// <returns>a list of elements whitch can be casted into ElementType</returns>
        public IList<ElementType> GetCovarList<ElementType>() where ElementType : class {
            return new CovarianceList<ElementType>(this.hugeElements, delegate(object pObj) {
                return (ElementType)(object)((HugeElement<T>)pObj).GetElement(this.store);
            });
        }
        #endregion


        private SynchronizedBool timerStillUpdating = new SynchronizedBool(false);
        private int maxElementsInMemory;
        private int storeFragmentationCount = 0;
        private int updateRemainingCount = 0;
        private StoreUpdatePace storeUpdatePace = StoreUpdatePace.Normal;
        private HugeStore store;
        private LinkedList<HugeElement<T>> activity;
        private List<HugeElement<T>> hugeElements;
        private bool disposed;

        internal enum StoreUpdatePace{
            Now = 0,
            Fast = 1000,
            Normal = 5000
        }

        private const int StoreUpdateCount = 20;
    }
}
