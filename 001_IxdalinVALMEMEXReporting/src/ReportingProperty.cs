/*
 * Holds one report property entry as a plain mutable record. Section, ObjectName, Category and
 * SubCategory place the entry, DisplayName, Value and Description carry what is shown, and Depth
 * is an integer. No property checks or transforms its input.
 */
using System;

namespace Ixdalin.VALMEMEX.Reporting
{
    public class ReportingProperty
    {
        /// <summary>
        /// Every string field starts as an empty string rather than null, but the setters store
        /// null unchanged if it is assigned.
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

        String m_Category = String.Empty;
        public String Category
        {
            get { return m_Category; }
            set { m_Category = value; }
        }

        String m_SubCategory = String.Empty;
        public String SubCategory
        {
            get { return m_SubCategory; }
            set { m_SubCategory = value; }
        }

        String m_DisplayName = String.Empty;
        public String DisplayName
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value; }
        }

        String m_Value = String.Empty;
        public String Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        String m_Description = String.Empty;
        public String Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        /// <summary>
        /// Depth has no initializer, so it is 0 until set.
        /// </summary>
        Int32 m_Depth;
        public Int32 Depth
        {
            get { return m_Depth; }
            set { m_Depth = value; }
        }
    }
}
