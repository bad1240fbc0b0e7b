using System.Collections.Generic;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class is an editor of non-empty List Management.
    /// </summary>
    class NonEmptyListManagementEditor : ListManagementEditor
    {
        /// <summary>
        /// Initializes a new instance of the NonEmptyListManagementEditor class.
        /// </summary>
        public NonEmptyListManagementEditor():base(1)
        {
        }
    }
}
