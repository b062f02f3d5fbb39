/*
 * Event arguments for a finished UI block: its manager, name, type, start and end times and an
 * untyped payload. Every value is fixed at construction and exposed read-only.
 */
using System;

namespace Ralsanex.Cfw.UI
{
    public class UIBlockCompletedArgs : CfwEventArgs
    {
        private UIManager manager;
        private string blockName;
        private UIBlockType blockType;
        private DateTime startTime;
        private DateTime endTime;
        private object data;

        /// <summary>
        /// Internal, so only code in this assembly can create these arguments; no argument is
        /// checked, so null manager, name or data pass through as given.
        /// </summary>
        internal UIBlockCompletedArgs(IContext context, UIManager pManager, string pBlockName, UIBlockType pBlockType, DateTime pStartTime, DateTime pEndTime, object pData)
            : base(context)
        {
            manager = pManager;
            blockName = pBlockName;
            blockType = pBlockType;
            startTime = pStartTime;
            endTime = pEndTime;
            data = pData;
        }

        public UIManager Manager
        {
            get
            {
                return manager;
            }
        }

        public string BlockName
        {
            get
            {
                return blockName;
            }
        }

        public UIBlockType BlockType
        {
            get
            {
                return blockType;
            }
        }

        public DateTime StartTime
        {
            get
            {
                return startTime;
            }
        }

        public DateTime EndTime
        {
            get
            {
                return endTime;
            }
        }

        /// <summary>
        /// Computed on each read as end minus start, e.g. a start of 10:00:00 and an end of
        /// 10:00:02.5 give 2.5 seconds; an end before the start gives a negative span.
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                return endTime.Subtract(startTime);
            }
        }

        public object Data
        {
            get
            {
                return data;
            }
        }
    }
}
