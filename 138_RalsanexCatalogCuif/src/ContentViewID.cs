/*
 * Gives a view an ID whose identity is a string, either the View's ViewId text or a given string,
 * passing typeof(Control) and 0 to the base ViewID.
 */
using System;
using Ralsanex.Kernos.UI.Framework;
using System.Windows.Forms;


namespace Ralsanex.Catalog.Cuif
{
    internal class ContentViewID : ViewID
    {
        private readonly string id;

        public ContentViewID(View view) : this(view.ViewId.ToString())
        {

        }

        public ContentViewID(string id) : base(typeof(Control), 0)
        {
            this.id = id;
        }

        /// <summary>
        /// Compares the id with obj.ToString(), so any object with matching text counts as equal;
        /// the hash uses the same string.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return id.Equals(obj.ToString());
        }

        public override int GetHashCode()
        {
            return id.GetHashCode();
        }

        public override string ToString()
        {
            return id;
        }
    }
}
