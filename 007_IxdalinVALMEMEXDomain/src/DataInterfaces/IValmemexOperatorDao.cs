/*
 * Adds a lookup by login name and password to the generic operator operations.
 */
using NHibernate;

namespace Ixdalin.VALMEMEX.Domain.DataInterfaces
{
	public interface IValmemexOperatorDao : IGenericDao<ValmemexOperator, int>
	{
		ValmemexOperator GetOperatorByLoginnamePassword(ISession session, string loginName, string password);
	}
}
