using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;

namespace Ixdalin.VALMEMEX.Persistence
{
	/// <summary>
	/// Base data access for entity type T with identifier type IdT; every call works on the session
	/// supplied by the caller.
	/// </summary>
	public abstract class GenericDao<T, IdT> : IGenericDao<T, IdT>
	{
		private Type m_PersitentType = typeof(T);

		protected GenericDao()
        {
        }

		#region IDao Members

		/// <summary>
		/// Load entity of the presistent type and id
		/// </summary>
		/// <param name="id">The presistent id</param>
		/// <param name="shouldLock">Lock?</param>
		/// <returns>An entity instance laoded</returns>
		public virtual T GetById(ISession session, IdT id, bool shouldLock)
		{
			T entity;

			if (shouldLock)
			{
				// LockMode.Upgrade asks the database for a row lock (typically SELECT ... FOR
				// UPDATE or its equivalent), held until the transaction ends.
				entity = (T)session.Load(m_PersitentType, id, LockMode.Upgrade);
			}
			else
			{
				// Load may hand back a proxy without touching the database, and a missing row
				// surfaces on first access rather than here.
				entity = (T)session.Load(m_PersitentType, id);
			}
			return entity;
		}

		/// <summary>
		///  Load all entities of the presistent type
		/// </summary>
		public List<T> GetAll(ISession session)
		{
			return GetByCriteria(session, new ICriterion []{});
		}


		/// <summary>
		/// Load entity in cretirial
		/// </summary>
		/// <param name="criterion">An array of creiteria</param>
		public List<T> GetByCriteria(ISession session, params ICriterion[] criterion)
		{
			ICriteria criteria = session.CreateCriteria(m_PersitentType);

			foreach (ICriterion criterium in criterion)
			{
				criteria.Add(criterium);
			}
			// The cast through "as" yields null whenever the list NHibernate returns is not a
			// List<T>.
			return criteria.List<T>() as List<T>;
		}

		/// <summary>
		/// Get an instance of persistent type by example instance, make sure
		/// that the result in the search is unique.
		/// </summary>
		/// <param name="exampleInstance">An example instance</param>
		/// <param name="propertiesToExclude">Property name to exclude</param>
		public T GetUniqueByExample(ISession session, T exampleInstance, params string[] propertiesToExclude)
		{
			// Returns default(T) when nothing matches and throws NonUniqueResultException when
			// more than one does.
			List<T> resultList = GetByExample(session, exampleInstance, propertiesToExclude);

			if (resultList.Count > 1)
			{
				throw new NonUniqueResultException(resultList.Count);
			}
			else if (resultList.Count > 0)
			{
				return resultList[0];
			}
			else
			{
				return default(T);
			}
		}
		
		/// <summary>
		/// Get an instance of persistent type by example instance
		/// </summary>
		/// <param name="exampleInstance">An example instance</param>
		/// <param name="propertiesToExclude">Property name to exclude</param>
		public List<T> GetByExample(ISession session, T exampleInstance, params string[] propertiesToExclude)
		{
			ICriteria criteria = session.CreateCriteria(m_PersitentType);
            
            // Example matching uses the instance's non-null properties; the excluded names are
            // left out of the comparison.
            Example example = Example.Create(exampleInstance);

			foreach (string propertyToExcude in propertiesToExclude)
			{
				example.ExcludeProperty(propertyToExcude);
			}
			criteria.Add(example);
			return criteria.List<T>() as List<T>;
		}

		/// <summary>
		/// Persisit an entity into database
		/// </summary>
		/// <param name="entity">The persistent entity</param>
		public T Save(ISession session, T entity)
		{
			session.Save(entity);
			return entity;
		}
        
		/// <summary>
		/// Persisit an entity into database or update it if it's already exists.
		/// </summary>
		/// <param name="entity">The persistent entity</param>
		public virtual T SaveOrUpdate(ISession session, T entity)
		{
			// Whether the entity is inserted or updated depends on its identifier and mapping.
			session.SaveOrUpdate(entity);
			return entity;
		}

		/// <summary>
		/// Remove an entity from database
		/// </summary>
		/// <param name="entity">The persistent entity</param>
		public void Delete(ISession session, T entity)
		{
			session.Delete(entity);
		}
		#endregion
	}
}
