/*
 * Holds a five-level position in a test tree, read either from an XML document or copied from
 * another ITestTreeNodePosition, and unchanged after construction. Equals compares all five level
 * numbers against any ComTestTreeNodePosition, and GetHashCode XORs the same five values so equal
 * positions hash alike.
 */
using System;
using System.Xml;

namespace Ralsanex.Protocol.TestManager.Instrument
{
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;

    public class QueryTestTreeNodePosition : Query, ComTestTreeNodePosition
    {
        /// <summary>
        /// The base gets xPath with /Position appended, and each level is read from a child of that
        /// node: for xPath "/Tree/Node", FirstLevel comes from "/Tree/Node/Position/FirstLevel".
        /// </summary>
        public QueryTestTreeNodePosition(XmlDocument inputData, string xPath)
            : base(inputData, xPath + "/Position")
        {
            this.m_firstLevelNumber = GetSingleXmlIntValue(this.XPath + "/FirstLevel");
            this.m_secondLevelNumber = GetSingleXmlIntValue(this.XPath + "/SecondLevel");
            this.m_thirdLevelNumber = GetSingleXmlIntValue(this.XPath + "/ThirdLevel");
            this.m_fourthLevelNumber = GetSingleXmlIntValue(this.XPath + "/FourthLevel");
            this.m_fifthLevelNumber = GetSingleXmlIntValue(this.XPath + "/FifthLevel");
            // set to null to conserve memory. To retreive use this.XPath
            this.m_inputData = null;
        }

        /// <summary>
        /// Values are copied once at construction, so later changes to nodePosition are not
        /// reflected here.
        /// </summary>
        public QueryTestTreeNodePosition(ITestTreeNodePosition nodePosition)
            : base(true)
        {
            this.m_firstLevelNumber = nodePosition.FirstLevelNumber;
            this.m_secondLevelNumber = nodePosition.SecondLevelNumber;
            this.m_thirdLevelNumber = nodePosition.ThirdLevelNumber;
            this.m_fourthLevelNumber = nodePosition.FourthLevelNumber;
            this.m_fifthLevelNumber = nodePosition.FifthLevelNumber;
        }

        #region ITestTreeNodePosition
        public int FirstLevelNumber
        {
            get { return this.m_firstLevelNumber; }
        }

        public int SecondLevelNumber
        {
            get { return this.m_secondLevelNumber; }
        }

        public int ThirdLevelNumber
        {
            get { return this.m_thirdLevelNumber; }
        }

        public int FourthLevelNumber
        {
            get { return this.m_fourthLevelNumber; }
        }

        public int FifthLevelNumber
        {
            get { return this.m_fifthLevelNumber; }
        }
        #endregion ITestTreeNodePosition

        #region Overrides
        /// <summary>
        /// XOR lets different positions collide: (1,2,0,0,0) and (2,1,0,0,0) both give 3, and
        /// Equals still tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            return this.FirstLevelNumber ^ this.SecondLevelNumber ^ this.ThirdLevelNumber ^ this.FourthLevelNumber ^ this.FifthLevelNumber;
        }

        /// <summary>
        /// Query's Equals is consulted first and a true result ends the check; otherwise obj must
        /// implement ComTestTreeNodePosition and match all five levels, and null or other types
        /// give false.
        /// </summary>
        public override bool Equals(object obj)
        {
            ComTestTreeNodePosition testNodePosition = obj as ComTestTreeNodePosition;
            bool isEqual = false;

            if (base.Equals(obj))
            {
                isEqual = true;
            }
            else if (null != testNodePosition)
            {
                if ((FirstLevelNumber == testNodePosition.FirstLevelNumber) &&
                    (SecondLevelNumber == testNodePosition.SecondLevelNumber) &&
                    (ThirdLevelNumber == testNodePosition.ThirdLevelNumber) &&
                    (FourthLevelNumber == testNodePosition.FourthLevelNumber) &&
                    (FifthLevelNumber == testNodePosition.FifthLevelNumber))
                {
                    isEqual = true;
                }
            }

            return isEqual;
        }

        /// <summary>
        /// A null left operand equals only a null right operand; otherwise the result is
        /// obj1.Equals(obj2), so the five-level comparison applies.
        /// </summary>
        public static bool operator ==(QueryTestTreeNodePosition obj1, ComTestTreeNodePosition obj2)
        {
            if (ReferenceEquals(null, obj1))
            {
                return ReferenceEquals(null, obj2);
            }

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Exact negation of the == operator, including its handling of a null left operand.
        /// </summary>
        public static bool operator !=(QueryTestTreeNodePosition obj1, ComTestTreeNodePosition obj2)
        {
            if (ReferenceEquals(null, obj1))
            {
                return !ReferenceEquals(null, obj2);
            }

            return (!obj1.Equals(obj2));
        }
        #endregion Overrides


        #region Member variables
        private readonly int m_firstLevelNumber;
        private readonly int m_thirdLevelNumber;
        private readonly int m_secondLevelNumber;
        private readonly int m_fourthLevelNumber;
        private readonly int m_fifthLevelNumber;
        #endregion
    }
}
