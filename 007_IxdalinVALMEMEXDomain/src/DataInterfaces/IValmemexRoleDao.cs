namespace Ixdalin.VALMEMEX.Domain.DataInterfaces
{
	/// <summary>
	/// Generic access to the operator roles.
	/// </summary>
	public interface IValmemexRoleDao : IGenericDao<ValmemexRole, int>
	{
	}
}
