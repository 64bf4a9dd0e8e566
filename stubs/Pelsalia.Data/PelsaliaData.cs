// Stand-in for Pelsalia.Data, the program's renamed SQLite ADO.NET provider (not available here): thin
// classes over Mono.Data.Sqlite. The provider's files carry the header "Alvolix SAFS 31" where SQLite
// writes "SQLite format 3"; such a file gets SQLite's header while open and its own back on close.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using Mono.Unix;
using Mono.Unix.Native;

namespace Pelsalia.Data
{
    /// <summary>
    /// Each public class wraps one Mono.Data.Sqlite object and passes its calls straight through,
    /// so the data path is connection, then command, then reader. The connection reads its file
    /// path from "Data Source" and calls SafsHeader.Acquire before the inner Open, and releases it
    /// again if Open throws; Close releases every attached file and then its own, even when the
    /// inner Close throws. ExecuteNonQuery matches ATTACH before running it and DETACH after, so
    /// the header count follows the schema name. The Update event hooks the inner event only while
    /// it has handlers, and passes an UpdateEventArgs that carries no data.
    /// </summary>
    public delegate void SQLiteUpdateEventHandler(object sender, UpdateEventArgs e);

    /// <summary>Raised once for each row inserted, updated or deleted.</summary>
    public class UpdateEventArgs : EventArgs
    {
    }

    public class PelsaliaDBException : Exception
    {
        public PelsaliaDBException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Swaps the header of the program's database files while SQLite has them open. A file is known
    /// by its device and inode, not by its path: a file moved away while open (Re-download moves it
    /// to .bak) stays its own file, and a new file at its path is opened by the header it has. Each
    /// swapped file is held open, and its header goes back through that handle wherever it now
    /// stands; a file opened twice (or attached) keeps SQLite's header until the last user closes it.
    /// A file that is new or empty when opened gets the program's header too.
    /// </summary>
    internal static class SafsHeader
    {
        private static readonly byte[] Program = Encoding.ASCII.GetBytes("Alvolix SAFS 31");
        private static readonly byte[] Sqlite = Encoding.ASCII.GetBytes("SQLite format 3");
        private static readonly Dictionary<string, Held> users = new Dictionary<string, Held>();

        private sealed class Held
        {
            internal UnixStream File;
            internal int Users;
        }

        /// <summary>Returns the key to pass to Release, or null when the file is left alone.</summary>
        internal static string Acquire(string path)
        {
            if (string.IsNullOrEmpty(path) || path.Trim().ToLower() == ":memory:")
                return null;
            UnixStream file;
            try
            {
                file = new UnixFileInfo(Path.GetFullPath(path)).Open(FileMode.OpenOrCreate, FileAccess.ReadWrite, FilePermissions.DEFFILEMODE);
            }
            catch (Exception)
            {
                return null;
            }
            lock (users)
            {
                Stat st;
                Syscall.fstat(file.Handle, out st);
                string key = st.st_dev + ":" + st.st_ino;
                Held held;
                if (users.TryGetValue(key, out held))
                    held.Users++;
                else if (file.Length == 0 || Swap(file, Program, Sqlite))
                    users[key] = new Held { File = file, Users = 1 };
                else
                    key = null;
                if (held != null || key == null)
                    file.Dispose();
                return key;
            }
        }

        internal static void Release(string key)
        {
            if (key == null)
                return;
            lock (users)
            {
                Held held = users[key];
                if (--held.Users > 0)
                    return;
                users.Remove(key);
                Swap(held.File, Sqlite, Program);
                held.File.Dispose();
            }
        }

        private static bool Swap(UnixStream file, byte[] from, byte[] to)
        {
            byte[] head = new byte[from.Length];
            if (file.ReadAtOffset(head, 0, head.Length, 0) != head.Length || !head.SequenceEqual(from))
                return false;
            // The swap is no change to the data: the file keeps its time of last write.
            Stat st;
            Syscall.fstat(file.Handle, out st);
            file.WriteAtOffset(to, 0, to.Length, 0);
            Syscall.futimens(file.Handle, new[] { new Timespec { tv_sec = st.st_atime, tv_nsec = st.st_atime_nsec },
                new Timespec { tv_sec = st.st_mtime, tv_nsec = st.st_mtime_nsec } });
            return true;
        }
    }

    public class PelsaliaDBConnection
    {
        internal readonly SqliteConnection Inner;
        private readonly string dataSource;
        private string heldFile;
        // Attached files by schema name, held until DETACH or Close.
        internal readonly Dictionary<string, string> Attached = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private SQLiteUpdateEventHandler update;

        public PelsaliaDBConnection(string connectionString)
        {
            Inner = new SqliteConnection(connectionString);
            object ds;
            DbConnectionStringBuilder csb = new DbConnectionStringBuilder { ConnectionString = connectionString };
            dataSource = csb.TryGetValue("Data Source", out ds) ? ds as string : null;
        }

        public void Open()
        {
            string held = SafsHeader.Acquire(dataSource);
            try
            {
                Inner.Open();
                heldFile = held;
            }
            catch
            {
                SafsHeader.Release(held);
                throw;
            }
        }

        public void Close()
        {
            try
            {
                Inner.Close();
            }
            finally
            {
                foreach (string file in Attached.Values)
                    SafsHeader.Release(file);
                Attached.Clear();
                SafsHeader.Release(heldFile);
                heldFile = null;
            }
        }

        public PelsaliaDBCommand CreateCommand()
        {
            return new PelsaliaDBCommand(null) { Connection = this };
        }

        public PelsaliaDBTransaction BeginTransaction()
        {
            return new PelsaliaDBTransaction(Inner.BeginTransaction());
        }

        public PelsaliaDBTransaction BeginTransaction(bool deferredLock)
        {
#pragma warning disable 618
            return new PelsaliaDBTransaction(Inner.BeginTransaction(deferredLock));
#pragma warning restore 618
        }

        public DataTable GetSchema(string collectionName)
        {
            return Inner.GetSchema(collectionName);
        }

        public DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            return Inner.GetSchema(collectionName, restrictionValues);
        }

        public event SQLiteUpdateEventHandler Update
        {
            add
            {
                if (update == null)
                    Inner.Update += OnUpdate;
                update += value;
            }
            remove
            {
                update -= value;
                if (update == null)
                    Inner.Update -= OnUpdate;
            }
        }

        private void OnUpdate(object sender, Mono.Data.Sqlite.UpdateEventArgs e)
        {
            SQLiteUpdateEventHandler handler = update;
            if (handler != null)
                handler(this, new UpdateEventArgs());
        }
    }

    public class PelsaliaDBTransaction
    {
        private readonly SqliteTransaction inner;

        internal PelsaliaDBTransaction(SqliteTransaction inner)
        {
            this.inner = inner;
        }

        public void Commit()
        {
            inner.Commit();
        }

        public void Rollback()
        {
            inner.Rollback();
        }
    }

    public class PelsaliaDBParameter
    {
        internal readonly SqliteParameter Inner = new SqliteParameter();

        public string ParameterName
        {
            get { return Inner.ParameterName; }
            set { Inner.ParameterName = value; }
        }

        public object Value
        {
            get { return Inner.Value; }
            set { Inner.Value = value; }
        }

        public DbType DbType
        {
            get { return Inner.DbType; }
            set { Inner.DbType = value; }
        }
    }

    public class PelsaliaDBParameterCollection
    {
        private readonly SqliteParameterCollection inner;

        internal PelsaliaDBParameterCollection(SqliteParameterCollection inner)
        {
            this.inner = inner;
        }

        public int Add(PelsaliaDBParameter parameter)
        {
            return inner.Add(parameter.Inner);
        }
    }

    public class PelsaliaDBCommand : IDisposable
    {
        private static readonly Regex attach = new Regex(@"^\s*ATTACH\s+(?:DATABASE\s+)?([""'])(.*?)\1\s+AS\s+([\w""'\[\]]+)", RegexOptions.IgnoreCase);
        private static readonly Regex detach = new Regex(@"^\s*DETACH\s+(?:DATABASE\s+)?([\w""'\[\]]+)\s*;?\s*$", RegexOptions.IgnoreCase);
        private readonly SqliteCommand inner = new SqliteCommand();
        private PelsaliaDBConnection connection;

        public PelsaliaDBCommand(string commandText)
        {
            inner.CommandText = commandText;
            Parameters = new PelsaliaDBParameterCollection(inner.Parameters);
        }

        public string CommandText
        {
            get { return inner.CommandText; }
            set { inner.CommandText = value; }
        }

        public PelsaliaDBConnection Connection
        {
            get { return connection; }
            set
            {
                connection = value;
                inner.Connection = value == null ? null : value.Inner;
            }
        }

        public PelsaliaDBParameterCollection Parameters { get; private set; }

        /// <summary>
        /// ATTACH and DETACH of a file with the program's header swap it like the connection's own file.
        /// </summary>
        public int ExecuteNonQuery()
        {
            Match m = attach.Match(CommandText ?? "");
            if (!m.Success)
            {
                int rows = inner.ExecuteNonQuery();
                m = detach.Match(CommandText ?? "");
                string file;
                if (m.Success && connection.Attached.TryGetValue(Unquote(m.Groups[1].Value), out file))
                {
                    connection.Attached.Remove(Unquote(m.Groups[1].Value));
                    SafsHeader.Release(file);
                }
                return rows;
            }
            // SQLite takes the attached path as it is: give it this system's separators.
            string path = Path.GetFullPath(m.Groups[2].Value.Replace('\\', Path.DirectorySeparatorChar));
            CommandText = CommandText.Replace(m.Groups[2].Value, path);
            string held = SafsHeader.Acquire(path);
            try
            {
                int rows = inner.ExecuteNonQuery();
                if (held != null)
                    connection.Attached[Unquote(m.Groups[3].Value)] = held;
                return rows;
            }
            catch
            {
                SafsHeader.Release(held);
                throw;
            }
        }

        private static string Unquote(string name)
        {
            return name.Trim('"', '\'', '[', ']');
        }

        public PelsaliaDBDataReader ExecuteReader()
        {
            return new PelsaliaDBDataReader(inner.ExecuteReader());
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }

    public class PelsaliaDBDataReader
    {
        private readonly SqliteDataReader inner;

        internal PelsaliaDBDataReader(SqliteDataReader inner)
        {
            this.inner = inner;
        }

        public int FieldCount
        {
            get { return inner.FieldCount; }
        }

        public bool Read()
        {
            return inner.Read();
        }

        public void Close()
        {
            inner.Close();
        }

        public string GetName(int i)
        {
            return inner.GetName(i);
        }

        public bool IsDBNull(int i)
        {
            return inner.IsDBNull(i);
        }

        public int GetInt32(int i)
        {
            return inner.GetInt32(i);
        }

        public long GetInt64(int i)
        {
            return inner.GetInt64(i);
        }

        public double GetDouble(int i)
        {
            return inner.GetDouble(i);
        }

        public bool GetBoolean(int i)
        {
            return inner.GetBoolean(i);
        }

        public string GetString(int i)
        {
            return inner.GetString(i);
        }

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferOffset, int length)
        {
            return inner.GetBytes(i, fieldOffset, buffer, bufferOffset, length);
        }
    }
}
