using NHibernate.Criterion;

namespace Ixdalin.VALMEMEX.Persistence
{
    /// <summary>
    /// A like criterion whose value was escaped with SqlHelper.EscapeSqlString and a backslash, so
    /// % and _ in it match literally.
    /// </summary>
    public class EscapedLikeExpression : LikeExpression
    {
        public EscapedLikeExpression(string propertyName, string value, MatchMode matchMode)
            : base(propertyName, value, matchMode, '\\', false)
        {
        }
    }
}
