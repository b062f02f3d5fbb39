/*
 * Holds the application's current ApplicationView and whether it is bidirectional and online, with
 * setters that store any value. Deriving from MarshalByRefObject means a caller in another
 * application domain works on this instance through a proxy instead of a copy.
 */
using System;

namespace Ralsanex.Otdr.F200.UI.Service
{
    public class ApplicationMode : MarshalByRefObject
    {
        private ApplicationView applicationView;
        /// <summary>
        /// Both flags start false.
        /// </summary>
        private bool bidirectional;
        private bool online;

        public ApplicationMode()
        {
        }

        public ApplicationView ApplicationView
        {
            get
            {
                return applicationView;
            }
            set
            {
                applicationView = value;
            }
        }

        public bool IsBidirectional
        {
            get
            {
                return bidirectional;
            }
            set
            {
                bidirectional = value;
            }
        }

        public bool IsOnline
        {
            get
            {
                return online;
            }
            set
            {
                online = value;
            }
        }
    }
}
