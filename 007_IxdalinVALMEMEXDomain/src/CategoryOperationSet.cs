/*
 * Base for the permission sets, giving each a virtual OperationChanged event that
 * SetUserDatabaseObjectsDirty raises, with an empty EventArgs, only when a handler is attached.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    public abstract class CategoryOperationSet
    {
        public delegate void OperationChangedHandler(
            object sender,
            EventArgs e);

        public virtual event OperationChangedHandler OperationChanged;

        protected void SetUserDatabaseObjectsDirty()
        {
            if (OperationChanged != null)
            {
                OperationChanged(this, new EventArgs());
            }
        }
    }
}
