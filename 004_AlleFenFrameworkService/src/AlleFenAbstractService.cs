/*
 * Gives every entity service the same CRUD, paging and counting operations by forwarding each call
 * unchanged to the IAlleFenDao<T> held in Dao. The class adds no checks or logic of its own.
 * Concrete services set IDaoFactory and then Dao from that factory in their constructors. Until
 * Dao is set, each forwarding method throws a NullReferenceException, since dao is dereferenced
 * directly.
 */
using System;
using System.Collections.Generic;
using AlleFen.Framework.Dao;
using AlleFen.Framework.Data;

using AlleFen.Framework.Entities;



namespace AlleFen.Framework.Service
{
    public abstract class AlleFenAbstractService<T> : IAlleFenService<T>
    {
        private Type persitentType = typeof(T);
        private IAlleFenDao<T> dao;
        private IDaoFactory _IDaoFactory;
        public IDaoFactory IDaoFactory
        {
            get { return _IDaoFactory; }
            set { _IDaoFactory = value; }
        }

        /// <summary>
        /// Backs every operation below, so assigning a different DAO here redirects all of them at
        /// once. The typed DAO properties in some subclasses read and write this same value.
        /// </summary>
        public IAlleFenDao<T> Dao
        {
            get { return dao; }
            set { dao = value; }
        }

        #region IAlleFenService<T> Members

        public T GetById(object id)
        {
            return dao.GetById(id);
        }

        public T GetByKey(string Key, object Value)
        {
            return dao.GetByKey(Key, Value);
        }

        public List<T> GetAll()
        {
            return dao.GetAll();
        }

        public T Save(T entity)
        {
            return dao.Save(entity);
        }

        public T SaveOrUpdate(T entity)
        {
            return dao.SaveOrUpdate(entity);
        }

        public void Delete(T entity)
        {
            dao.Delete(entity);
        }

        public void Test()
        {
            
        }

        /// <summary>
        /// Callers in these services build props and values as parallel lists, where entry i names
        /// a property and its value. Everything, the orders included, is passed through untouched.
        /// </summary>
        public List<T> List(int pageIndex, int numberResultPerPage, System.Collections.IList props, System.Collections.IList values, System.Collections.IList expressions, params Order[] orders)
        {
            return dao.List(pageIndex, numberResultPerPage, props, values, expressions, orders);
        }

        public List<T> List(int pageIndex, int numberResultPerPage, System.Collections.IList props, System.Collections.IList values, params Order[] orders)
        {
            return dao.List(pageIndex, numberResultPerPage, props, values, orders);
        }


        public int GetCount()
        {
            return dao.GetCount();
        }

        /// <summary>
        /// Filtered count that takes the same parallel lists as the filtered List overloads.
        /// </summary>
        public int GetCount(System.Collections.IList props, System.Collections.IList values, System.Collections.IList expressions)
        {
            return dao.GetCount(props, values, expressions);
        }

        #endregion

    }
}
