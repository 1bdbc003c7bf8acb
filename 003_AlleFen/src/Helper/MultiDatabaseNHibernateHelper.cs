/*
 * Keeps NHibernate sessions per web request in HttpContext.Items, or per call context otherwise in
 * a Hashtable stored in the CallContext. Sessions come from several session factories registered
 * in ListFactory under string keys. AddFactory registers a factory from its own configuration
 * file. GetCurrentSession(factoryName) selects one by setting the process-wide FactoryName, which
 * decides the factory only when a web request's first session is opened. CloseSession flushes,
 * closes and forgets the current session.
 */
namespace AlleFen.Helper
{
    using System.Collections;
    using System.Data;
    using System.Runtime.Remoting.Messaging;
    using System.Web;
    using NHibernate;
    using NHibernate.Cfg;

    public class MultiDatabaseNHibernateHelper
    {
        private const string CurrentSessionKey = "nhibernate.current_session";
        /// <summary>
        /// Factory that opened the latest web session, reassigned from ListFactory at that moment;
        /// non-web sessions and CloseSessionFactory use it too.
        /// </summary>
        public static ISessionFactory sessionFactory;

        public static string DefaultKey = "ABC";
        public static Hashtable ListFactory = new Hashtable();
        private static string _FactoryName;
        /// <summary>
        /// ThreadStatic: only the thread that ran the static constructor starts with a session, and
        /// every other thread sees null.
        /// </summary>
        [System.ThreadStatic]
        private static ISession session = null;

        public static string FactoryName
        {
            get { return _FactoryName; }
            set { _FactoryName = value; }
        }

        static MultiDatabaseNHibernateHelper()
        {
            _FactoryName = DefaultKey;
            sessionFactory = new Configuration().Configure().BuildSessionFactory();
            ListFactory[DefaultKey] = sessionFactory;
            // Session used by the loading thread outside a web request; other threads open their
            // own.
            session = sessionFactory.OpenSession();
        }

        /// <summary>
        /// Registers a factory only under a free key; a taken key keeps its factory and configFile
        /// is not read.
        /// </summary>
        public static void AddFactory(string configFile, string Key)
        {
            if (ListFactory[Key] == null)
            {
                ListFactory[Key] = new Configuration().Configure(configFile).BuildSessionFactory();
            }
        }

        /// <summary>
        /// Opens the session on first use and tries to reopen a closed connection; an exception
        /// from that attempt is caught and the session is returned regardless.
        /// </summary>
        public static ISession GetCurrentSession()
        {
            ISession currentSession = (ISession)ContextSessions[CurrentSessionKey];
            try
            {
                if (currentSession.Connection.State != ConnectionState.Open)
                {
                    currentSession.Connection.Open();
                }
            }
            catch
            { }
            return currentSession;
        }

        public static ISession GetCurrentSession(string factoryName)
        {
            // Selects the factory for this process, which matters only while this request has no
            // session yet; the lock keeps another request from changing it before the session opens.
            ISession currentSession;
            lock (ListFactory)
            {
                FactoryName = factoryName;
                currentSession = (ISession)ContextSessions[CurrentSessionKey];
            }
            try
            {
                if (currentSession.Connection.State != ConnectionState.Open)
                {
                    currentSession.Connection.Open();
                }
            }
            catch
            { }
            return currentSession;
        }

        public static void CloseSession()
        {
            ISession currentSession = (ISession)ContextSessions[CurrentSessionKey];

            if (currentSession != null && currentSession.IsOpen)
            {
                // Close runs even if Flush throws.
                try { currentSession.Flush(); }
                finally { currentSession.Close(); }
            }

            ContextSessions.Remove(CurrentSessionKey);
            // Outside the web the next call opens a new session for this thread.
            if (currentSession == session)
                session = null;
            // Freeing the slot lets the next non-web access build a new Hashtable.
            if (!IsInWebContext())
                CallContext.FreeNamedDataSlot(CurrentSessionKey);
        }

        /// <summary>
        /// Closes only the factory last held in sessionFactory; others in ListFactory stay open.
        /// </summary>
        public static void CloseSessionFactory()
        {
            if (sessionFactory != null)
            {
                sessionFactory.Close();
            }
        }

        private static bool IsInWebContext()
        {
            return (HttpContext.Current != null);
        }

        /// <summary>
        /// Opens the session lazily. On the web, the first access in a request uses the factory
        /// FactoryName names. Elsewhere, the first access in a call context wraps the thread's
        /// static session, or a new one from sessionFactory, in a Hashtable.
        /// </summary>
        private static Hashtable ContextSessions
        {
            get
            {
                if (IsInWebContext())
                {
                    if (HttpContext.Current.Items[CurrentSessionKey] == null)
                    {
                        // FactoryName is static and shared by all threads, so this uses whichever
                        // factory any caller selected last.
                        sessionFactory = (ISessionFactory)ListFactory[FactoryName];
                        HttpContext.Current.Items[CurrentSessionKey] = sessionFactory.OpenSession();
                    }
                    return (Hashtable)HttpContext.Current.Items;
                }
                else
                {
                    if (CallContext.GetData(CurrentSessionKey) == null)
                    {

                        Hashtable ht = new Hashtable();
                        if (session != null)
                        {
                            // Outside the web, this thread's static session is used while it is
                            // set, so a new session opens only when it is null.
                            ht.Add(CurrentSessionKey, session);
                        }
                        else
                        {
                            ht.Add(CurrentSessionKey, sessionFactory.OpenSession());
                        }


                        CallContext.SetData(CurrentSessionKey, ht);
                    }
                    return (Hashtable)CallContext.GetData(CurrentSessionKey);
                }
            }
        }

        private static Hashtable ContextTransactions
        {
            get
            {
                if (IsInWebContext())
                {
                    if (HttpContext.Current.Items[CurrentSessionKey] == null)
                        HttpContext.Current.Items[CurrentSessionKey] = new Hashtable();
                    return (Hashtable)HttpContext.Current.Items[CurrentSessionKey];
                }
                else
                {
                    if (CallContext.GetData(CurrentSessionKey) == null)
                        CallContext.SetData(CurrentSessionKey, new Hashtable());
                    return (Hashtable)CallContext.GetData(CurrentSessionKey);
                }
            }
        }
    }
}
