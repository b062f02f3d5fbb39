/*
 * Expands an inclusive numeric range into formatted strings, counting up or down from m_from to
 * m_to; IndexInAString keeps the position given by the caller.
 */
using System;
using System.Collections.Generic;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class NumericPatterns : IIdentifierPatterns
    {
        private readonly long m_from;
        private readonly long m_to;
        private readonly string m_format;

        public NumericPatterns(int indexinString, long from, long to, string format)
        {
            IndexInAString = indexinString;
            m_from = from;
            m_to = to;
            m_format = format;
        }

        public int IndexInAString { get; private set; }

        public string[] GetIncrementStrings(int maxCount)
        {
            var result = new List<string>();
            // Equal bounds give one string whatever maxCount is. From 1 to 3 with format "00"
            // gives "01","02","03", and from 3 to 1 gives "03","02","01". Each loop keeps adding
            // while the list holds no more than maxCount entries.
            if (m_from == m_to)
            {
                result.Add(m_from.ToString(m_format));
            }
            else if (m_from < m_to)
            {
                for (long i = m_from; i <= m_to && result.Count <= maxCount; i++)
                {
                    result.Add(i.ToString(m_format));
                }
            }
            else
            {
                for (long i = m_from; i >= m_to && result.Count <= maxCount; i--)
                {
                    result.Add(i.ToString(m_format));
                }
            }

            return result.ToArray();
        }
    }
}
