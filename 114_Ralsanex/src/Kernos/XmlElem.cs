using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace Ralsanex.Kernos 
{
    /// <summary>
    /// XmlElem classes 
    /// </summary>
    public class XmlElem : ICollection<XmlElem>
    {
        readonly string        name = string.Empty;
        string                 value = string.Empty;

        List<XmlElem>          childs = new List<XmlElem>();
        Dictionary<string, string> attributes = new Dictionary<string, string>();
        int                           level;
        XmlElem                       parent;

        internal XmlElem(string          name, int level, XmlElem parent)
        {
            this.name = name;
            this.level = level;
            this.parent = parent;

            // if the parent is not null
            if (this.parent != null)
                this.parent.AddChild(this);
        }

        public string       Name
        {
            get { return name; }
        }

        public int          Level
        {
            get { return level; }
        }

        public string       Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public int          ParseInteger(int          pDefault, IFormatProvider pFormatProvider)
        { 
            try {
                if (string.IsNullOrEmpty(value)) return pDefault;
                return int.Parse(value,pFormatProvider);
            }
            catch (Exception) {
                return pDefault;
            }
        }

        public bool         ParseBool(bool pDefault)
        {
            try
            {
                if (string.IsNullOrEmpty(value)) return pDefault;
                return bool.Parse(value);
            }
            catch (Exception)
            {
                return pDefault;
            }
        }

        public long      ParseLong(long       pDefault, IFormatProvider pFormatProvider)
        {
            try
            {
                if (string.IsNullOrEmpty(value)) return pDefault;
                return long.Parse(value, pFormatProvider);
            }
            catch (Exception)
            {
                return pDefault;
            }
        }

        public double       ParseDouble(double       pDefault, IFormatProvider pFormatProvider)
        {
            try
            {
                if (string.IsNullOrEmpty(value)) return pDefault;
                return double.Parse(value, pFormatProvider);
            }
            catch (Exception)
            {
                return pDefault;
            }
        }

        public XmlElem      Parent
        {
            get { return parent; }
        }

        public XmlElem      Root
        {
            get
            {
                XmlElem result = this;

                // search for root element
                for(; result.parent != null; result = result.parent);

                return result;
            }
        }

        public XmlElem      this[string pElementName]
        {
            get
            {
                // return null if there is no children
                if (childs == null)
                    return null;

                return childs.Find(delegate(XmlElem pElement)
                {
                    // predicate look for the element with the name specified
                    return pElement.Name == pElementName;
                });
            }
        }

        public XmlElem      this[int pIndex]
        {
            get 
            {
                if (childs == null || childs.Count <= pIndex)
                    throw new IndexOutOfRangeException();

                return childs[pIndex];
            }
        }

        public IDictionary<string, string> Attributes
        {
            get { return attributes; }
        }

        // overrides the ToString() method so that using an ElementElem object in a sentence 
        // retrieves the element content
        public override string ToString()
        {
            return value;
        }
 
        // enumerate thoses actions on each childs
        public void         ForEach(Action<XmlElem> pAction)
        {
            if (childs != null)
                childs.ForEach(pAction);
        }

        // recursively enumerate thoses actions on each descendant childs with specific condition
        public void         ForEachDescendant(Action<XmlElem> pAction)
        {
            ForEachDescendant(pAction, false);
        }

        public void ForEachDescendant(Action<XmlElem> pAction, bool pIncludeThis)
        {
            if (pIncludeThis)
                pAction(this);

            if (childs != null)
                // enumerate in direct childs
                foreach (XmlElem child in childs)
                {
                    // perform the action
                    pAction(child);

                    // enumerate childs of element child
                    child.ForEachDescendant(pAction);
                }
        }

        public void ForEachAncestor(Action<XmlElem> pAction)
        {
            ForEachAncestor(pAction, false);
        }

        public void ForEachAncestor(Action<XmlElem> pAction, bool pIncludeThis)
        {
            if (pIncludeThis)
                pAction(this);

            for (XmlElem acestor = parent; acestor != null; acestor = acestor.parent)
                pAction(acestor);
        }

        // search for child element that satisfy condition
        public XmlElem      Find(Predicate<XmlElem> pPredicate)
        {
            if (childs == null)
                return null;

            return childs.Find(pPredicate);
        }

        public List<XmlElem> FindAll(Predicate<XmlElem> pPredicate)
        {
            if (childs == null)
                return EmptyList;

            return childs.FindAll(pPredicate);
        }

        public XmlElem      FindDescendant(Predicate<XmlElem> pPredicate)
        {
            return FindDescendant(pPredicate,false);
        }

        public XmlElem      FindDescendant(Predicate<XmlElem> pPredicate, bool pIncludeThis)
        {
            if (pIncludeThis && pPredicate(this))
                return this;

            if (childs != null)
                // search in direct childs
                foreach (XmlElem child in childs)
                {
                    // if found stop enumerating
                    if (pPredicate(child)) return child;

                    // search in descendants of element child
                    XmlElem result = child.FindDescendant(pPredicate);
                    if (result != null) return result;
                }

            // not found
            return null;
        }

        /// <summary>
        /// search from this element, then in descendants, then in ascendants and then from root
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public XmlElem      Search(string name)
        {
            Predicate<XmlElem> predicate = delegate(XmlElem pElem)
            {
                return pElem.Name == name;
            };

            int step = 0;
            XmlElem result = null;
            while (result == null)
            {
                switch (step++)
                {
                    case 0: result = predicate(this) ? this : null; break;
                    case 1: result = Find(predicate); break;
                    case 2: result = FindDescendant(predicate); break;
                    case 3: result = FindAncestor(predicate); break;
                    case 4: result = Root.FindDescendant(predicate); break;
                    default: return null;
                }
            }
            return result;
        }

        public List<XmlElem> FindAllDescendants(Predicate<XmlElem> pPredicate)
        {
            return FindAllDescendants(pPredicate, false);
        }

        public List<XmlElem> FindAllDescendants(Predicate<XmlElem> pPredicate, bool pIncludeThis)
        {
            List<XmlElem> founds = new List<XmlElem>();
            ForEachDescendant(delegate(XmlElem pElem)
            {
                if (pPredicate(pElem))
                    founds.Add(pElem);
            },pIncludeThis);
            return founds;
        }

        public XmlElem FindAncestor(Predicate<XmlElem> pPredicate)
        {
            for (XmlElem ancestor = parent; ancestor != null; ancestor = ancestor.parent)
                if (pPredicate(ancestor))
                    return ancestor;

            return null;
        }

        public List<XmlElem> FindAllAncestors(Predicate<XmlElem> pPredicate)
        {
            List<XmlElem> founds = new List<XmlElem>();
            for (XmlElem ancestor = parent; ancestor != null; ancestor = ancestor.parent)
                if (pPredicate(ancestor))
                    founds.Add(ancestor);

            return founds;
        }

        #region ICollection<T> Members

        /// <summary>
        /// Returns the childs count.
        /// </summary>
        public int Count
        {
            get 
            {
                if (childs == null) return 0;
                return childs.Count; 
            }
        }

        /// <summary>
        /// Always returns <b>true</b>.
        /// </summary>
        public bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Throws a <see cref="NotSupportedException"/>.
        /// </summary>
        /// <param name="item">Ignored.</param>
        public void Add(XmlElem item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws a <see cref="NotSupportedException"/>.
        /// </summary>
        public void Clear()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns true if the specified child is contained in 
        /// this object's direct childs.
        /// </summary>
        /// <param name="pChild">The <see cref="XmlElem"/> to look for.</param>
        /// <returns>
        /// <see langword="true"/> if <paramref name="pChild"/> is found within
        /// the direct children, otherwise <see langword="false"/>.
        /// </returns>
        public bool Contains(XmlElem pChild)
        {
            return (childs != null && childs.Contains(pChild));
        }

        /// <summary>
        /// Copies all the direct children contained in this object to 
        /// the specified array.
        /// </summary>
        /// <param name="pArray">The array to copy the childs to.</param>
        /// <param name="pArrayIndex">At which index to start copying.</param>
        public void CopyTo(XmlElem[] pArray, int pArrayIndex)
        {
            if (pArray == null) 
                throw new ArgumentNullException("pArray");

            int count = childs != null ? childs.Count : 0;

            if (pArrayIndex < 0 || pArrayIndex + count > pArray.Length)
                throw new ArgumentOutOfRangeException();

            for (int i = 0; i < count; i++)
                pArray[pArrayIndex + i] = childs[i];
        }

        /// <summary>
        /// Throws a <see cref="NotSupportedException"/>.
        /// </summary>
        /// <param name="pItem">Ignored.</param>
        public bool Remove(XmlElem pItem)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IEnumerable<T> Members

        public IEnumerator<XmlElem> GetEnumerator()
        {
            if (childs == null) return null;
            return childs.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            if (childs == null) return null;
            return ((System.Collections.IEnumerable)childs).GetEnumerator();
        }

        #endregion

        void AddChild(XmlElem pChildElement)
        {
            childs.Add(pChildElement);
        }

        void AddAttribute(string name, string value)
        {
            attributes.Add(name,value);
        }

        public static XmlElem CreateFromFile(string pConfigurationFilePath)
        {
            using (XmlReader reader = XmlReader.Create(pConfigurationFilePath))
            { 
                return CreateFromXmlReader(reader);
            }
        }

        public static XmlElem CreateFromXmlReader(XmlReader pXmlReader)
        {
            // create a new node stack
            Stack<XmlElem> elementStack = new Stack<XmlElem>();

            // create root element
            XmlElem rootElement = new XmlElem("Root", -1, null);
            elementStack.Push(rootElement);

            while (pXmlReader.Read())
            {
                // if we are on a Text chunck
                if (pXmlReader.NodeType == XmlNodeType.Text && pXmlReader.HasValue)
                {
                    // remove elements that are closed at this depth
                    while (elementStack.Peek().Level >= pXmlReader.Depth)
                        elementStack.Pop();

                    // set the value for the element on top of the stack
                    elementStack.Peek().value = pXmlReader.Value;
                }
                // if we are on a start element
                else if (pXmlReader.IsStartElement())
                {
                    // compute the depth
                    int currentDepth = pXmlReader.Depth;

                    // assert that there is enought elements in stack to create current element
                    while (elementStack.Peek().Level >= currentDepth)
                        // remove too deep elements on stack
                        elementStack.Pop();

                    // create a new element with the name in the stack and at the current depth
                    XmlElem newElement = new XmlElem(pXmlReader.Name, currentDepth, elementStack.Peek());

                    // retrieve  attributes
                    if (pXmlReader.MoveToFirstAttribute())
                    {
                        do
                        {
                            newElement.AddAttribute(pXmlReader.Name,pXmlReader.Value);
                        }
                        while (pXmlReader.MoveToNextAttribute());

                        // return to the element which as attributes
                        pXmlReader.MoveToElement();
                    }

                    // add the element in the stack, because value and other elements are child
                    elementStack.Push(newElement);
                }
            }

            // with a single top element, drop the "fake" root; otherwise keep it at level 0
            if (rootElement.Count == 1)
            {
                // delete "fake" created "Root" element
                rootElement = rootElement[0];
                // reset parent reference 
                rootElement.parent = null;
            }
            else
            {
                rootElement.level = 0;
                rootElement.ForEachDescendant(delegate(XmlElem pElement)
                {
                    // increase level by one
                    pElement.level++;
                });
            }

            return rootElement;
        }


        public static void WriteXmlToFile(string filePath, XmlElem xmlElem)
        {
            // assert that the file exists
            if (!File.Exists(filePath))
                throw new ArgumentException("filePath");

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite))
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                WriteXml(writer, xmlElem);
            }
        }

        public static void WriteXml(XmlWriter xmlWriter, XmlElem xmlElem)
        {
            xmlWriter.WriteStartDocument(true);
            RecursiveWrite(xmlWriter, xmlElem);
            xmlWriter.WriteEndDocument();
            xmlWriter.Flush();
        }

        private static void RecursiveWrite(XmlWriter xmlWriter, XmlElem xmlElem)
        {
            xmlWriter.WriteStartElement(xmlElem.Name);
            // write attributes
            foreach (string key in xmlElem.Attributes.Keys)
                xmlWriter.WriteAttributeString(key, xmlElem.Attributes[key]);

            if (xmlElem.childs.Count == 0)
                xmlWriter.WriteValue(xmlElem.Value);
            else
            {
                foreach (XmlElem child in xmlElem.childs)
                    RecursiveWrite(xmlWriter, child);
            }
            xmlWriter.WriteFullEndElement();
        }

        /// <summary>
        /// shared list among all those empty list that are returned when 0 XmlElem is directed contained
        /// in an element.
        /// </summary>
        private static readonly List<XmlElem> EmptyList = new List<XmlElem>(0);
    }
}
