using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Used internally for testing
    /// </summary>
    [Serializable]
    public class PolymorphicObjectForTest: DbObject,
        IPolymorphicObjectForTest
    {
        /// <summary>
        /// Reference to the data object.
        /// </summary>
        DbDataContainer<BaseContainerForTest, IBaseContainerForTest> m_polymorphicDbData;
        /// <summary>
        /// Reference to the data object.
        /// </summary>
        DbDataListContainer<BaseContainerForTest,IBaseContainerForTest> m_polymorphicList;
        /// <summary>
        /// Reference to the data object.
        /// </summary>
        DictionaryContainer<uint,BaseContainerForTest, IBaseContainerForTest> m_polymorphicDictionary;
        #region Constructor
        /// <summary>
        /// Construct object
        /// </summary>
        public PolymorphicObjectForTest()
        {
            // All three containers are created up front, so the properties never return null.
            m_polymorphicDbData = new DbDataContainer<BaseContainerForTest, IBaseContainerForTest>();
            m_polymorphicList = new DbDataListContainer<BaseContainerForTest,IBaseContainerForTest>();
            m_polymorphicDictionary = new DictionaryContainer<uint,BaseContainerForTest, IBaseContainerForTest>();
        }
        #endregion
		#region IDataContainer Properties

        /// <summary>
        /// Same container as the explicit interface property below, exposed under its concrete
        /// type.
        /// </summary>
        public DbData<BaseContainerForTest> PolymorphicDbData
        {
            get 
            { 
                return m_polymorphicDbData; 
            }
        }

        public DbData<List<BaseContainerForTest>> PolymorphicList
        {
            get 
            { 
                return m_polymorphicList; 
            }
        }

        /// <summary>
        /// The Dictionary returned here is the stored instance, so changes made through it are
        /// kept.
        /// </summary>
        public Dictionary<uint,BaseContainerForTest> PolymorphicDictionary
        {
            get 
            { 
                return m_polymorphicDictionary; 
            }
        }

		#endregion
        #region IKernosDataTest Properties
        /// <summary>
        /// Access the db data through a IDbData view
        /// </summary>
        IDbData<IBaseContainerForTest> IPolymorphicObjectForTest.PolymorphicDbData
        {
            get 
            { 
                return m_polymorphicDbData; 
            }
        }       
        /// <summary>
        /// Access the db data through a IDbData view
        /// </summary>
        IDbData<IList<IBaseContainerForTest>> IPolymorphicObjectForTest.PolymorphicList
        {
            get
            { 
                return m_polymorphicList; 
            }
        } 
        /// <summary>
        /// Access the db data dictionary through a IDictionary view
        /// </summary>
        IDictionary<uint,IBaseContainerForTest> IPolymorphicObjectForTest.PolymorphicDictionary
        {
            // The interface view returns the result of AsReadOnly rather than the stored
            // dictionary.
            get 
            { 
               return m_polymorphicDictionary.AsReadOnly ();
            }
        } 
        #endregion
    }
}
