/*
 * Holds one summary row for a report as a plain mutable record: the Section and ObjectName it
 * belongs to, plus four column names and four column values. ColumnN name and value are linked
 * only by the shared number in their names. Nothing checks that a name and its value are filled
 * together.
 */
using System;

namespace Ixdalin.VALMEMEX.Reporting
{
    public class ReportingSummary
    {
		/// <summary>
		/// All ten fields start as empty strings, so an unset column reads as an empty string
		/// rather than null. A null assigned through a setter is stored as is.
		/// </summary>
		String m_Section = String.Empty;
        public String Section
        {
            get { return m_Section; }
            set { m_Section = value; }
        }

		String m_ObjectName = String.Empty;
        public String ObjectName
        {
            get { return m_ObjectName; }
            set { m_ObjectName = value; }
        }

        String m_Column1Name = String.Empty;
        public String Column1Name
        {
            get { return m_Column1Name; }
            set { m_Column1Name = value; }
        }

        String m_Column2Name = String.Empty;
        public String Column2Name
        {
            get { return m_Column2Name; }
            set { m_Column2Name = value; }
        }

        String m_Column3Name = String.Empty;
        public String Column3Name
        {
            get { return m_Column3Name; }
            set { m_Column3Name = value; }
        }

        String m_Column4Name = String.Empty;
        public String Column4Name
        {
            get { return m_Column4Name; }
            set { m_Column4Name = value; }
        }


        /// <summary>
        /// Values are kept as strings, so any number or date meant for a column must be formatted
        /// before it is assigned.
        /// </summary>
        String m_Column1Value = String.Empty;
        public String Column1Value
        {
            get { return m_Column1Value; }
            set { m_Column1Value = value; }
        }

        String m_Column2Value = String.Empty;
        public String Column2Value
        {
            get { return m_Column2Value; }
            set { m_Column2Value = value; }
        }

        String m_Column3Value = String.Empty;
        public String Column3Value
        {
            get { return m_Column3Value; }
            set { m_Column3Value = value; }
        }

        String m_Column4Value = String.Empty;
        public String Column4Value
        {
            get { return m_Column4Value; }
            set { m_Column4Value = value; }
        }
    }
}
