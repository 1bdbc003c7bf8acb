/*
 * Keeps one NHibernate session per web request in HttpContext.Items, or per call context otherwise
 * in a Hashtable stored in the CallContext, opening it the first time GetCurrentSession asks. Web
 * sessions always come from the factory built from the default configuration. Outside the web, a
 * thread's static session, set by the static constructor or CreateNewSession, is used first.
 * CloseSession flushes, closes and forgets the session, so the next call sets up a new context
 * entry.
 */
namespace AlleFen.Helper
{
    using System.Collections;
    using System.Data;
    using System.Runtime.Remoting.Messaging;
    using System.Web;
    using NHibernate;
    using NHibernate.Cfg;

    /// <summary>
    /// One session factory from the default configuration; one session per web request, or one
    /// session per thread otherwise.
    /// </summary>
    public class NHibernateHelper
    {
        /// <summary>
        /// Key of the session in HttpContext.Items or in the CallContext Hashtable, and also the
        /// name of the CallContext slot.
        /// </summary>
        private const string CurrentSessionKey = "nhibernate.current_session";
        /// <summary>
        /// Built once in the static constructor; every session except those from CreateNewSession
        /// comes from it.
        /// </summary>
        private static readonly ISessionFactory sessionFactory;
        /// <summary>
        /// ThreadStatic: only the thread that ran the static constructor starts with a session, and
        /// other threads see null until CreateNewSession.
        /// </summary>
        [System.ThreadStatic]
        private static ISession session = null;
        static NHibernateHelper()
        {
            session = null;
            sessionFactory = new Configuration().Configure().BuildSessionFactory();
            // This session serves the loading thread's non-web calls until CreateNewSession replaces it.
            session = sessionFactory.OpenSession();
        }
        /// <summary>
        /// Replaces only this thread's non-web session; web requests still use the default factory,
        /// and a thread that already stored a session keeps it.
        /// </summary>
        public static void CreateNewSession(string configFile)
        {
            // Each call builds a new factory from configFile and keeps only the session it opens.
            session = new Configuration().Configure(configFile).BuildSessionFactory().OpenSession();
        }
        public static ISession GetCurrentSession()
        {
            ISession currentSession = (ISession)ContextSessions[CurrentSessionKey];
            // Reopens a connection that is not open; any exception from this is caught and the
            // session is returned regardless.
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

        private static Hashtable ContextSessions
        {
            get
            {
                if (IsInWebContext())
                {
                    // The first access in a request opens the session here, and later accesses
                    // reuse it until CloseSession removes it.
                    if (HttpContext.Current.Items[CurrentSessionKey] == null)
                    {
                        HttpContext.Current.Items[CurrentSessionKey] = sessionFactory.OpenSession();
                    }
                    return (Hashtable)HttpContext.Current.Items;
                }
                else
                {
                    if (CallContext.GetData(CurrentSessionKey) == null)
                    {

                        Hashtable ht = new Hashtable();
                        // Reuses this thread's static session while it is set, so one from
                        // CreateNewSession takes effect here.
                        if (session !=null)
                        {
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
