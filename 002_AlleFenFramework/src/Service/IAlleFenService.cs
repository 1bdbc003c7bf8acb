using System.Collections.Generic;
using System.Collections;
using AlleFen.Framework.Entities;

namespace AlleFen.Framework.Service
{
    /// <summary>
    /// Service-level counterpart of IAlleFenDao. It leaves out the raw SQL and stored procedure
    /// members, so callers at this layer work with entities only.
    /// </summary>
    public interface IAlleFenService<T>
    {
        T GetById(object id);
        T GetByKey(string Key, object Value);

        /// <summary>
        /// Gets all records.
        /// </summary>
        List<T> GetAll();

        /// <summary>
        /// Saves a record.
        /// </summary>
        /// <param name="entity">entity to save</param>
        T Save(T entity);

        /// <summary>
        /// Saves or Updates a record.
        /// </summary>
        /// <param name="entity">entity to save/update</param>
        T SaveOrUpdate(T entity);

        /// <summary>
        /// Delete a record.
        /// </summary>
        /// <param name="entity">entity to delete</param>
        void Delete(T entity);

        /// <summary>
        /// Paging and filter arguments mirror the matching IAlleFenDao List overloads.
        /// </summary>
        List<T> List(int pageIndex, int numberResultPerPage, IList props, IList values, IList expressions, params Order[] orders);
        List<T> List(int pageIndex, int numberResultPerPage, IList props, IList values, params Order[] orders);       

        int GetCount();
        int GetCount(IList props, IList values, IList expressions);
    }
}
