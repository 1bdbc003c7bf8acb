using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using AlleFen.Framework.Entities;

namespace AlleFen.Framework.Dao
{
    /// <summary>
    /// Generic data-access contract. Entity-specific interfaces extend it with extra queries.
    /// </summary>
    public interface IAlleFenDao<T>
    {
        T GetById(object id);
        T GetByKey(string Key, object Value);

        List<T> GetBySQLQuery(string sqlQuery);
        /// <summary>
        /// Takes a stored procedure named by spName, with positional parameter values.
        /// </summary>
        int ExecuteNonQuery(string spName, params object[] parameterValues);
        DataTable ExecuteSQLQuery(string query);
        System.Data.DataTable ExecuteReader(string spName, params object[] parameterValues);

        /// <summary>
        /// Gets all records.
        /// </summary>
        List<T> GetAll();

        /// <summary>
        /// Gets records with paging
        /// </summary>        
        List<T> List(int pageIndex, int numberResultPerPage, System.Collections.IList props, System.Collections.IList values, System.Collections.IList expressions, params AlleFen.Framework.Entities.Order[] orders);
        /// <summary>
        /// Gets records with paging
        /// </summary>         
        List<T> List(int pageIndex, int numberResultPerPage, System.Collections.IList props, System.Collections.IList values, params AlleFen.Framework.Entities.Order[] orders);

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

        int GetCount();
        /// <summary>
        /// Takes the same props, values and expressions lists as the six-argument List.
        /// </summary>
        int GetCount(System.Collections.IList props, System.Collections.IList values, System.Collections.IList expressions);
    }
}
