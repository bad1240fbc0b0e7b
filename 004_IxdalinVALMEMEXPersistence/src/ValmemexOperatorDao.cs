/*
 * Authenticates an operator. It loads the single operator for the login name through a named
 * NHibernate query, appends that operator's stored salt to the supplied password and hashes the
 * result with CryptoHelper. The operator is returned only when this hash equals the stored hash;
 * otherwise the method returns null.
 */
using NHibernate;
using NHibernate.Criterion;

using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities.Cryptography;

namespace Ixdalin.VALMEMEX.Persistence
{
	public class ValmemexOperatorDao : GenericDao<Domain.ValmemexOperator, int>, Domain.DataInterfaces.IValmemexOperatorDao
	{
        #region IValmemexOperatorDao Members
        public ValmemexOperator GetOperatorByLoginnamePassword(ISession session, string loginName, string password)
        {
            ValmemexOperator ResultValmemexOperator = null;
            // If no operator matches, UniqueResult yields null and the method returns null without
            // hashing.
            IQuery query = session.GetNamedQuery("ValmemexOperator.GetByLoginname").SetString("LoginName", loginName);
            ResultValmemexOperator = query.UniqueResult() as ValmemexOperator;
            string salt = string.Empty;
            string hash = string.Empty;            
            string sourcePwd = string.Empty;
            string generateHash = string.Empty;

            if (ResultValmemexOperator != null)
            {
                salt = ResultValmemexOperator.Salt;
                hash = ResultValmemexOperator.Hash;
                // The salt goes after the password, so stored hashes must have been generated from
                // the password followed by the salt.
                sourcePwd = password + salt;
                generateHash = CryptoHelper.GenerateHash(sourcePwd);
            }
            else
            {
                return null;
            }

            // Any mismatch between the stored and generated hash returns null, the same result as
            // an unknown login name.
            if (ResultValmemexOperator != null && hash == generateHash)
            {
                return ResultValmemexOperator;
            }
            else
            {
                return null;
            }
        }
		#endregion
    }
}
