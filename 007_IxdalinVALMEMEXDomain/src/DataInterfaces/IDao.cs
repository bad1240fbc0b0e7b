/*
 * Persistence contract for entities of T keyed by IdT that, unlike IGenericDao, takes no ISession
 * on any call and adds a CommitChanges step.
 */
using System.Collections.Generic;

namespace Ixdalin.VALMEMEX.Domain.DataInterfaces
{
	/// <summary>Base Data Access Object interface.</summary>
	public interface IDao<T, IdT>
	{
		T GetById(IdT id, bool shouldLock);

		List<T> GetAll();

		List<T> GetByExample(T exampleInstance, params string[] propertiesToExclude);

		T GetUniqueByExample(T exampleInstance, params string[] propertiesToExclude);

		T Save(T entity);

		T SaveOrUpdate(T entity);

		void Delete(T entity);

		void CommitChanges();
	}
}
