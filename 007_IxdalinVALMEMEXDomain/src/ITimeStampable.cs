/*
 * Exposes read-only creation and last update times as DateTime values.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    using System;

    public interface ITimeStampable
    {
        DateTime CreatedDate { get; }
        DateTime UpdatedDate { get; }
    }
}
