/*
 * Generic base DAO that reads and writes one mapped entity type T through NHibernate. Every
 * operation fetches the current session from NHibernateHelper when it runs, so DAO objects hold no
 * session and all DAOs used in one web request or thread share the same session. Lookups and
 * filtered, paged lists go through ICriteria, and counts go through HQL. Save, SaveOrUpdate and
 * Delete each open and commit their own transaction. Filters come as parallel lists whose
 * same-index entries form one condition, and the conditions are ANDed. A few methods run stored
 * procedures or raw SQL and copy the rows into a DataTable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using NHibernate;
using NHibernate.Criterion;
using AlleFen.Framework.Dao;
using AlleFen.Framework.Dao.Interface;
using AlleFen.Framework;
using AlleFen.Helper;
namespace AlleFen.Framework.Dao
{
    /// <summary>
    /// Root DAO.
    /// Base abstract DAO which holds common methods for NHibernate CRUD operations.
    /// </summary>
    [Serializable]
    public abstract class AlleFenAbstractNHibernateDao<T> : IAlleFenDao<T>
    {
        /// <summary>
        /// typeof(T), passed to Get and CreateCriteria; its ToString gives the full type name,
        /// which the count queries use as the HQL entity name.
        /// </summary>
        private Type persitentType = typeof(T);
        /// <summary>
        /// Static inside a generic class, so each closed DAO type, one per entity, keeps its own
        /// flag, false until set.
        /// </summary>
        private static bool _ConnectMultipleDatabase = false;
        public static bool ConnectMultipleDatabase
        {
            get { return _ConnectMultipleDatabase; }
            set { _ConnectMultipleDatabase = value; }
        }

        #region IAlleFenDAO<T> Members



        /// <summary>
        /// Get By Id
        /// </summary>
        /// <param name="id">ID.</param>
        /// <returns>Return one generic object.</returns>
        public T GetById(object id)
        {
            // Get returns null when no row has this id, so a missing id yields null rather than an
            // exception.
            return (T)NHibernateSession.Get(persitentType, id);
        }

        /// <summary>
        /// Get a value by a property with some of its value
        /// </summary>
        /// <param name="Key">The property name</param>
        /// <param name="Value">The property Value</param>
        /// <returns>Return one generic object.</returns>
        public T GetByKey(string Key, object Value)
        {
            ICriteria ct = NHibernateSession.CreateCriteria(persitentType);
            ct.Add(Restrictions.Eq(Key, Value));
            // The one-row cap keeps UniqueResult from throwing when several rows match. No order
            // is set, so the database decides which match comes back, and no match gives null.
            ct.SetMaxResults(1);
            return ct.UniqueResult<T>();
        }

        /// <summary>
        /// Counts rows that meet every condition built from same-index entries of Props,
        /// Expressions and Values. Expressions needs an entry at each index of Props and of Values,
        /// and each placeholder needs a value, or the query fails.
        /// </summary>
        public int GetCount(IList Props, IList Values, IList Expressions)
        {
            // The full type name becomes the HQL entity name, so the mapping must accept it, e.g.
            // "select count(*) from  Ns.AlleFenRoles a".
            string sqlQuery = "select count(*) from  " + persitentType.ToString() + " a";
            // Null or empty Props adds no where clause, so every row is counted.
            if (Props != null && Props.Count > 0)
            {
                sqlQuery = sqlQuery + " where ";
                for (int i = 0; i < Props.Count; i++)
                {
                    if (i != 0)
                        sqlQuery = sqlQuery + " and ";
                    // Names and operators are spliced into the query text, so both pass through
                    // the whitelist checks first; each value becomes a named parameter, e.g.
                    // "a.RoleId = (:p0)".
                    sqlQuery = sqlQuery + CheckPropertyPath(Props[i]) + " " + CheckOperator(Expressions[i]) + " (:p" + i + ")";
                }
            }
            IQuery sqlQ = NHibernateSession.CreateQuery(sqlQuery);
            // Loops over Values, not Props, so a Values list longer than the number of
            // placeholders makes SetParameter fail; no Values means no filter.
            for (int i = 0; Values != null && i < Values.Count; i++)
            {
                // For "in", a list value is bound as a parameter list, e.g. {1,2,3} becomes
                // "(?, ?, ?)"; an empty list matches no row.
                if (Expressions[i].ToString().Equals("in"))
                {
                    try
                    {
                        IList lst = (IList)Values[i];
                        if (lst.Count == 0)
                            return 0;
                        sqlQ.SetParameterList("p" + i, lst);
                    }
                    catch (InvalidCastException)
                    {
                        // A value that is not an IList fails the cast, and is bound as one value.
                        sqlQ.SetParameter("p" + i, Values[i]);
                    }
                }
                else
                    sqlQ.SetParameter("p" + i, Values[i]);
            }
            // The HQL count comes back as a long and is narrowed to int.
            long cnt = (long)sqlQ.UniqueResult();
            return (int)cnt;
        }

        /// <summary>
        /// Operators GetCount accepts, compared after CheckOperator trims and lower-cases the
        /// input.
        /// </summary>
        private static readonly string[] CountOperators = { "=", "<>", "!=", "in", "like", ">", ">=", "<", "<=" };

        /// <summary>
        /// Returns the trimmed name if it has only letters, digits, underscores and single inner
        /// dots. For example "Role.Name" passes, while null, "Name desc" (a space), ".Name" or
        /// "Role..Name" throw ArgumentException. char.IsLetterOrDigit also accepts non-ASCII
        /// letters.
        /// </summary>
        private static string CheckPropertyPath(object prop)
        {
            string name = prop == null ? null : prop.ToString().Trim();
            if (string.IsNullOrEmpty(name) || name.StartsWith(".") || name.EndsWith(".") || name.Contains(".."))
                throw new ArgumentException("Invalid property name.");
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                    throw new ArgumentException("Invalid property name.");
            }
            return name;
        }

        /// <summary>
        /// Trims and lower-cases, so " LIKE " becomes "like"; null, or any result not in
        /// CountOperators, throws ArgumentException.
        /// </summary>
        private static string CheckOperator(object expression)
        {
            string op = expression == null ? null : expression.ToString().Trim().ToLowerInvariant();
            if (op == null || Array.IndexOf(CountOperators, op) < 0)
                throw new ArgumentException("Invalid expression operator.");
            return op;
        }

        /// <summary>
        /// Loads one page of T matching every same-index condition from props, values and
        /// expressions, sorted by orders. Names and operators go to the Criteria API as given,
        /// without the checks GetCount applies.
        /// </summary>
        public List<T> List(int pageIndex, int numberResultPerPage, IList props, IList values, IList expressions, params AlleFen.Framework.Entities.Order[] orders)
        {
            ICriteria ct = NHibernateSession.CreateCriteria(persitentType);
            int iFirstRecord = 0;
            // Pages are 1-based: pageIndex 3 with 20 per page starts at record (3-1)*20 = 40, and
            // pageIndex 0 or less starts at the first record.
            if (pageIndex >= 1)
            {
                iFirstRecord = (pageIndex - 1) * numberResultPerPage;
            }
            if (props != null && values != null)
            {

                for (int i = 0; i < props.Count; i++)
                {
                    // An index counts only if both a value and an operator exist for it, and extra
                    // names are skipped. When props and values are set, expressions must not be
                    // null.
                    if (values.Count > i && expressions.Count > i)
                    {
                        // The match is exact and case-sensitive, so "LIKE" or " in" fall to the
                        // default equality.
                        switch (expressions[i].ToString())
                        {
                            case "<>":
                            case "!=":
                                ct.Add(Expression.Not(Expression.Eq(props[i].ToString(), values[i])));
                                break;
                            case "in":
                                // The value must be an ICollection, or the cast throws
                                // InvalidCastException.
                                ct.Add(Expression.In(props[i].ToString(), ((ICollection)values[i])));
                                break;
                            case "like":
                                ct.Add(Expression.Like(props[i].ToString(), values[i]));
                                break;
                            case ">":
                                ct.Add(Expression.Gt(props[i].ToString(), values[i]));
                                break;
                            case ">=":
                                ct.Add(Expression.Ge(props[i].ToString(), values[i]));
                                break;
                            case "<":
                                ct.Add(Expression.Lt(props[i].ToString(), values[i]));
                                break;
                            case "<=":
                                ct.Add(Expression.Le(props[i].ToString(), values[i]));
                                break;
                            // Any unknown operator, including "=", falls back to equality.
                            default:
                                ct.Add(Expression.Eq(props[i].ToString(), values[i]));
                                break;
                        }


                    }
                }
            }
            if (orders != null)
            {
                // Orders are added in array order, so the first is the primary sort key.
                for (int j = 0; j < orders.Length; j++)
                {
                    Order o;
                    AlleFen.Framework.Entities.Order order = orders[j];
                    if (order.Ascending)
                    {
                        o = Order.Asc(order.PropertyName);
                    }
                    else
                    {
                        o = Order.Desc(order.PropertyName);
                    }
                    ct.AddOrder(o);
                }
            }
            ct.SetFirstResult(iFirstRecord);
            // A negative page size leaves the row count unlimited.
            if (numberResultPerPage >= 0)
            {
                ct.SetMaxResults(numberResultPerPage);
            }
            // Converted with as, so the result is null if the list NHibernate returns is not a
            // List<T>.
            return ct.List<T>() as List<T>;
        }

        /// <summary>
        /// Get all
        /// </summary>
        /// <returns>Return the list generic object.</returns>
        public List<T> GetAll()
        {
            // With no criteria, every row of T is loaded.
            return GetByCriteria();
        }

        /// <summary>
        /// Same paging and ordering as the overload above, but every condition is equality between
        /// props[i] and values[i]; names beyond the end of values are skipped.
        /// </summary>
        public List<T> List(int pageIndex, int numberResultPerPage, IList props, IList values, params AlleFen.Framework.Entities.Order[] orders)
        {
            ICriteria ct = NHibernateSession.CreateCriteria(persitentType);
            int iFirstRecord = 0;
            if (pageIndex >= 1)
            {
                iFirstRecord = (pageIndex - 1) * numberResultPerPage;
            }
            if (props != null && values != null)
            {

                for (int i = 0; i < props.Count; i++)
                {
                    if (values.Count > i)
                    {
                        ct.Add(Expression.Eq(props[i].ToString(), values[i]));
                    }
                }
            }
            if (orders != null)
            {
                for (int j = 0; j < orders.Length; j++)
                {
                    Order o;
                    AlleFen.Framework.Entities.Order order = orders[j];
                    if (order.Ascending)
                    {
                        o = Order.Asc(order.PropertyName);
                    }
                    else
                    {
                        o = Order.Desc(order.PropertyName);
                    }

                    ct.AddOrder(o);
                }
            }
            ct.SetFirstResult(iFirstRecord);
            if (numberResultPerPage >= 0)
            {
                ct.SetMaxResults(numberResultPerPage);
            }
            return ct.List<T>() as List<T>;
        }

        /// <summary>
        /// Get by criteria
        /// </summary>
        /// <param name="criterion"></param>
        /// <returns>Return the list generic object.</returns>
        public List<T> GetByCriteria(params ICriterion[] criterion)
        {
            ICriteria ret = NHibernateSession.CreateCriteria(persitentType);
            // NHibernate ANDs the added criteria; an empty array adds none and loads every row.
            foreach (ICriterion cri in criterion)
            {
                ret.Add(cri);
            }
            return ret.List<T>() as List<T>;
        }
        /// <summary>
        /// Execute store procedure
        /// </summary>
        /// <param name="spName">Storeprocedure name.</param>
        /// <param name="parameterValues">Parameters</param>
        public int ExecuteNonQuery(string spName, params object[] parameterValues)
        {
            // Builds a positional call, e.g. spName "P" with two values gives "exec P ?, ?", then
            // binds the values to the markers by index.
            string sqlCommand = "exec " + spName;

            if (parameterValues != null && parameterValues.Length > 0)
            {
                for (int i = 0; i < parameterValues.Length; i++)
                {
                    if (i > 0)
                    {
                        sqlCommand = sqlCommand + ", ?";
                    }
                    else
                    {
                        sqlCommand = sqlCommand + " ?";
                    }
                }
            }
            IQuery query = NHibernateSession.CreateSQLQuery(sqlCommand);
            if (parameterValues != null)
            {
                for (int i = 0; i < parameterValues.Length; i++)
                {
                    query.SetParameter(i, parameterValues[i]);
                }
            }
            // Runs the call and returns the number of rows it changed.
            return query.ExecuteUpdate();

        }

        /// <summary>
        /// Execute store procedure
        /// </summary>
        /// <param name="spName">Storeprocedure name.</param>
        /// <param name="parameterValues">Parameters</param>
        public DataTable ExecuteReader(string spName, params object[] parameterValues)
        {
            // Uses named markers instead: two values give "exec P @p0, @p1", and each is matched
            // by a provider parameter of that name.
            string sqlCommand = "exec " + spName;

            if (parameterValues != null && parameterValues.Length > 0)
            {
                for (int i = 0; i < parameterValues.Length; i++)
                {
                    if (i > 0)
                    {
                        sqlCommand = sqlCommand + ", @p" + i;
                    }
                    else
                    {
                        sqlCommand = sqlCommand + " @p" + i;
                    }
                }
            }
            // Runs as a plain ADO.NET command on the session's connection instead of through an
            // NHibernate query.
            System.Data.IDbConnection cn = NHibernateSession.Connection;
            System.Data.IDbCommand cmd = cn.CreateCommand();
            cmd.CommandText = sqlCommand;
            if (parameterValues != null)
            {
                for (int i = 0; i < parameterValues.Length; i++)
                {
                    System.Data.IDbDataParameter p = cmd.CreateParameter();
                    p.ParameterName = "@p" + i;
                    // A null argument is sent as DBNull.Value.
                    p.Value = parameterValues[i] ?? DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
            System.Data.IDataReader rd = cmd.ExecuteReader();
            int FieldCount = rd.FieldCount;
            DataTable result = new DataTable();
            DataTable tbl = rd.GetSchemaTable();
            // One column per field. The columns get no names here, so DataTable names them
            // Column1, Column2 and so on in field order.
            for (int index = 0; index < FieldCount; index++)
            {
                DataRow r = tbl.Rows[index];
                DataColumn col = new DataColumn();
                result.Columns.Add(col);
            }
            // Every value is copied by position, and all rows are held in memory before the reader
            // is closed.
            while (rd.Read())
            {
                DataRow r = result.NewRow();
                for (int index = 0; index < FieldCount; index++)
                {
                    r[index] = rd.GetValue(index);
                }
                result.Rows.Add(r);
            }
            rd.Close();
            return result;

        }

        /// <summary>
        /// Runs query as given on the session's connection and copies the result into a DataTable
        /// the same way ExecuteReader does.
        /// </summary>
        public DataTable ExecuteSQLQuery(string query)
        {
            System.Data.IDbConnection cn = NHibernateSession.Connection;
            System.Data.IDbCommand cmd = cn.CreateCommand();

            cmd.CommandText = query;
            System.Data.IDataReader rd = cmd.ExecuteReader();
            int FieldCount = rd.FieldCount;
            DataTable result = new DataTable();
            DataTable tbl = rd.GetSchemaTable();
            for (int index = 0; index < FieldCount; index++)
            {
                DataRow r = tbl.Rows[index];
                DataColumn col = new DataColumn();
                result.Columns.Add(col);
            }
            while (rd.Read())
            {
                DataRow r = result.NewRow();
                for (int index = 0; index < FieldCount; index++)
                {
                    r[index] = rd.GetValue(index);
                }
                result.Rows.Add(r);
            }
            rd.Close();
            return result;
        }

        public List<T> GetBySQLQuery(string sqlQuery)
        {
            // AddEntity maps each native SQL row to T, so the query must return the columns T's
            // mapping expects.
            return NHibernateSession.CreateSQLQuery(sqlQuery).AddEntity(persitentType).List<T>() as List<T>;
        }
        /// <summary>
        /// Save 
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <returns>Return one generic object.</returns> 
        public T Save(T entity)
        {
            // Opens a transaction on the shared session for this one write; Commit flushes the
            // insert to the database.
            ITransaction transaction = NHibernateSession.BeginTransaction();
            NHibernateSession.Save(entity);
            transaction.Commit();
            // Returns the instance given, which Save has given its identifier.
            return entity;
        }

        /// <summary>
        /// SaveOrUpdate 
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <returns>Return one generic object.</returns>
        public T SaveOrUpdate(T entity)
        {
            // SaveOrUpdate inserts or updates according to whether NHibernate sees the entity as
            // new from its identifier.
            ITransaction transaction = NHibernateSession.BeginTransaction();
            NHibernateSession.SaveOrUpdate(entity);
            transaction.Commit();
            return entity;
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="entity">Entity.</param>
        public void Delete(T entity)
        {
            // The delete reaches the database when Commit flushes it.
            ITransaction transaction = NHibernateSession.BeginTransaction();
            NHibernateSession.Delete(entity);
            transaction.Commit();
        }

        #endregion

        public int GetCount()
        {
            // (1=1) is always true, so every row of T is counted.
            string sqlQuery = "select count(*) from " + persitentType.ToString() + " a where (1=1) ";
            IQuery sqlQ = NHibernateSession.CreateQuery(sqlQuery);
            long cnt = (long)sqlQ.UniqueResult();
            return (int)cnt;
        }

        /// <summary>
        /// Get NHibernate Session
        /// </summary>
        public ISession NHibernateSession
        {
            // Resolved on every access, so the DAO holds no session and shares whatever
            // NHibernateHelper returns for this request or thread.
            get
            {
                return NHibernateHelper.GetCurrentSession();
            }
        }

    }
}
