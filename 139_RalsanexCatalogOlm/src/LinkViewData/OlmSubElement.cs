using System;
using System.Collections.Generic;

namespace Ralsanex.Catalog.Olm.LinkViewData
{
    /// <summary>
    /// Sub element view that forwards every property to the wrapped element; only the container
    /// list is owned here.
    /// </summary>
    public class OlmSubElement : ISubElement
    {
        private readonly List<ISubElement> container;
        private readonly IElement element;

        /// <summary>
        /// Gets or sets the element location.
        /// </summary>
        /// <value>
        /// The element location.
        /// </value>
        public ElementLocation ElementLocation
        {
            get { return this.element.ElementLocation; }
            set { this.element.ElementLocation = value; }
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public Status Status
        {
            get { return this.element.Status; }
            set { this.element.Status = value; }
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public ElementType Type
        {
            get { return this.element.Type; }
            set { this.element.Type = value; }
        }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>
        /// The position.
        /// </value>
        public DataEntity Position
        {
            get { return this.element.Position; }
            set
            {
                // A null position is ignored, so the element keeps its last position.
                if (value != null)
                {
                    this.element.Position = value;
                }
            }
        }

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        public int Index
        {
            // Returns -1 until this instance is added to the container.
            get { return this.container.IndexOf(this); }
        }

        /// <summary>
        /// Gets or sets the custom version.
        /// </summary>
        /// <value>
        /// The custom version.
        /// </value>
        public bool CustomVersion
        {
            get { return this.element.CustomVersion; }
            set { this.element.CustomVersion = value; }
        }

        /// <summary>
        /// Gets the element.
        /// </summary>
        /// <value>
        /// The element.
        /// </value>
        public IElement Element
        {
            get { return this.element; }
        }

        /// <summary>
        /// Gets or sets the span information.
        /// </summary>
        /// <value>
        /// The span information.
        /// </value>
        public SpanInfo SpanInfo
        {
            get { return this.element.SpanInfo; }
            set { this.element.SpanInfo = value; }
        }

        /// <summary>
        /// Gets or sets the splitter ratio.
        /// </summary>
        /// <value>
        /// The splitter ratio.
        /// </value>
        public int SplitterRatio
        {
            get { return this.element.SplitterRatio; }
            set { this.element.SplitterRatio = value; }
        }

        /// <summary>
        /// Only container is checked; a null element makes every forwarding property throw on use.
        /// </summary>
        public OlmSubElement(List<ISubElement> container, IElement element)
        {
            if (container == null)
            {
                throw new ArgumentNullException();
            }

            this.container = container;
            this.element = element;
        }
    }
}
