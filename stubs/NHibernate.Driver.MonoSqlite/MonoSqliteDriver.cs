// Replacement: NHibernate 5.2.5 has no driver for Debian's Mono.Data.Sqlite, which stands in for the
// Access (ACE OLEDB) database of the desktop program and serves the portal too. This small driver
// loads Mono.Data.Sqlite by its full name from the Mono GAC; it pairs with NHibernate's SQLiteDialect.
namespace NHibernate.Driver.MonoSqlite
{
    public class MonoSqliteDriver : ReflectionBasedDriver
    {
        public MonoSqliteDriver()
            : base("Mono.Data.Sqlite, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756",
                   "Mono.Data.Sqlite.SqliteConnection", "Mono.Data.Sqlite.SqliteCommand")
        {
        }

        public override bool UseNamedPrefixInSql { get { return true; } }
        public override bool UseNamedPrefixInParameter { get { return true; } }
        public override string NamedPrefix { get { return "@"; } }
        public override bool SupportsMultipleOpenReaders { get { return false; } }
    }
}
