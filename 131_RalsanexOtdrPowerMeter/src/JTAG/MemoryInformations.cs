/*
 * Holds fixed descriptions of memory regions (type, start address and size) and a list of them
 * that answers two lookups: the first RAM region and the largest FLASH region. Each lookup gives
 * null when no region of that type is listed.
 */
using System.Collections.Generic;

namespace Ralsanex.Otdr.PowerMeter.JTAG
{
    internal class MemoryInformations
    {
        #region Private fields

        private readonly MemoryTypes type;
        private readonly uint address;
        private readonly uint size;

        #endregion // Private fields

        #region Constructors
        
        public MemoryInformations( MemoryTypes type, uint address, uint size )
        {
            this.type = type;
            this.address = address;
            this.size = size;
        }

        #endregion // Constructors
        
        #region Public Properties

        public MemoryTypes Type
        {
            get
            {
                return type;
            }
        }
        public uint Address
        {
            get
            {
                return address;
            }
        }
        public uint Size
        {
            get
            {
                return size;
            }
        }

        #endregion // Public Properties
    }

    internal class MemoryMap : List<MemoryInformations>
    {
        #region Public Properties

        /// <summary>
        /// Scans in list order and returns the first RAM entry, so later RAM entries are never
        /// reported.
        /// </summary>
        public MemoryInformations RAMInformations
        {
            get
            {
                foreach (MemoryInformations one in this)
                {
                    if (one.Type == MemoryTypes.RAM)
                    {
                        return one;
                    }
                }
                
                return null;
            }
        }

        /// <summary>
        /// The comparison is strict, so among equal sizes the earliest entry wins; FLASH entries of
        /// 0x1000 and 0x8000 bytes yield the 0x8000 one.
        /// </summary>
        public MemoryInformations MainMemoryInformation
        {
            get
            {
                MemoryInformations ret = null;
                foreach (MemoryInformations mem in this)
                {
                    if (mem.Type == MemoryTypes.FLASH)
                    {
                        if (ret == null || (ret.Size < mem.Size)) ret = mem; // we take the larger.
                    }
                }
                
                return ret;
            }
        }

        #endregion // Public Properties
    }
}
