/*
 * Session-scoped persistence contract in which every operation takes the caller's NHibernate
 * ISession first, so session lifetime and any transaction belong to the caller; GetByCriteria also
 * accepts NHibernate ICriterion filters.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;


namespace Ixdalin.VALMEMEX.Domain.DataInterfaces
{
	/// <summary>Base Data Access Object interface for NHibernate Sessions.</summary>
	public interface IGenericDao<T, IdT>
	{
		T GetById(ISession session, IdT id, bool shouldLock);

		List<T> GetAll(ISession session);

		List<T> GetByCriteria(ISession session, params ICriterion[] criterion);

		List<T> GetByExample(ISession session, T exampleInstance, params string[] propertiesToExclude);

		T GetUniqueByExample(ISession session, T exampleInstance, params string[] propertiesToExclude);

		T Save(ISession session, T entity);

		T SaveOrUpdate(ISession session, T entity);

		void Delete(ISession session, T entity);
	}
}
