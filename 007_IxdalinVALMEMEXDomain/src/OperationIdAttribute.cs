/*
 * Attribute carrying a single integer operation id, read through Id; each permission flag property
 * of the category operation sets is tagged with one.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Class OperationIdAttribute.
    /// </summary>
    internal class OperationIdAttribute : Attribute
    {
        #region Fields

        private int m_Id;

        #endregion

        #region Constructors

        public OperationIdAttribute(int id)
        {
            m_Id = id;
        }

        #endregion

        #region Properties

        public virtual int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// Lets subclasses change the id after construction.
        /// </summary>
        protected int IdValue
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        #endregion

    }
}
