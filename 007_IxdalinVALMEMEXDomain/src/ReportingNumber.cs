/*
 * Wraps a reporting number whose text is checked on construction and then used for comparison and
 * hashing.
 */
using System;
using System.Text.RegularExpressions;

namespace Ixdalin.VALMEMEX.Domain
{
    public class ReportingNumber
    {
        #region Private Class Variables

        private string m_ReportingNumber;

        #endregion

        #region Constructors

        //=====================================================
        /// <summary>
        /// Bare-bones constructor
        /// </summary>
        /// <remarks>
        /// VH SPG requirement: Constructor must be protected.
        /// </remarks>
        protected ReportingNumber()
        {
        }

        //=====================================================
        /// <summary>
        /// Constructor of Reporting Number.
        /// </summary>
        /// <param name="reportingNumber">Reporting number.</param>
        public ReportingNumber(string reportingNumber)
        {
            // Accepts 4 to 10 characters, each a digit or an uppercase letter from B to F. "12B4"
            // passes, while "123", "12A4" and "12b4" throw ArgumentException. A null argument
            // makes IsMatch throw ArgumentNullException.
            Regex regEx = new Regex("^[B-F0-9]{4,10}$");
            if (regEx.IsMatch(reportingNumber))
            {
                m_ReportingNumber = reportingNumber;
            }
            else
            {
                throw new ArgumentException("Reporting number must have length between 4 and 10 characters and contain only digits 0-9 and characters B-F");
            }
        }

        #endregion

        #region Public Properties / Functions

        /// <summary>
        /// Read-only, so the text cannot change after construction and the hash code stays stable.
        /// </summary>
        public virtual string Value
        {
            get
            {
                return m_ReportingNumber;
            }
        }

        public override string ToString()
        {
            return m_ReportingNumber;
        }

        /// <summary>
        /// Two reporting numbers are equal when their strings are equal, compared case-sensitively;
        /// null or any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;
            ReportingNumber reportingNumber = obj as ReportingNumber;
            if (reportingNumber != null)
            {
                result = m_ReportingNumber == reportingNumber.Value;
            }
            return result;
        }

        public override int GetHashCode()
        {
            // Uses the string's hash code, so values that are equal under Equals also hash alike,
            // as dictionaries and hash sets require.
            return m_ReportingNumber.GetHashCode();
        }

        #endregion
    }
}
