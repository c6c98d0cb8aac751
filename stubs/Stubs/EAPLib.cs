// Stand-in for the PLM system's client library (Interop.EAPLib), which can't be had here: the calls
// PMEapControl makes, working on the SQLite file named by EAP_DB (default eap.db) through
// Mono.Data.Sqlite, and document objects built over files on disk.
using System;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

namespace Interop.EAPLib
{
    public interface ICxDalDatabase
    {
        void initialize_sql(string sql);
        void execute_sql();
        bool is_eof();
        int get_record_count();
        object get_field(string name);
        void move_next();
    }

    public interface ICxDalDatabaseMgr
    {
        ICxDalDatabase create_database();
    }

    public interface ICxPlmSessionMgr
    {
        ICxPlmSession create_session();
    }

    public interface ICxPlmSession
    {
        ICxPlmConnection get_connection();
    }

    public interface ICxPlmConnection
    {
        object current_user { get; }
    }

    public interface ICxOtlAttribute
    {
        ICxOtlAttributeInfo get_info();
    }

    public interface ICxOtlAttributeInfo
    {
        string get_property_value_string(string name);
    }

    public interface ICxOtlObject
    {
    }

    public interface ICxOtlIdentifierObject
    {
        string get_class_name();
    }

    public interface ICxOtlMaster
    {
        ICxOtlIteration get_current_iteration();
    }

    public interface ICxOtlIteration
    {
    }

    public interface ICxOtlNode
    {
        ICxOtlRole query_role(string roleName);
    }

    public interface ICxOtlRole
    {
        void get_related_object(out object key, out object attrs);
    }

    public interface ICxOtlFile
    {
        void get_file(string localFileName);
    }

    /// <summary>
    /// The database file and its tables, created when missing. Values go in as parameters @p0, @p1, ...
    /// </summary>
    public static class EapDb
    {
        private const string Schema =
            "create table if not exists T_ProductClassification(OBJ_ID integer primary key, CLASS_ID text, name text, ClassificationNo text);"
            + "create table if not exists T_ProductClassHierarchy(OBJ_ID integer primary key, roleA_id integer, roleB_id integer, ROLEB_CLASS_ID text);"
            + "create table if not exists T_Product(OBJ_ID integer primary key, CLASS_ID text, name text, IdentityNo text, state text);"
            + "create table if not exists T_PrdClassPrdBase(OBJ_ID integer primary key, roleA_id integer, roleB_id integer, ROLEB_CLASS_ID text);"
            + "create table if not exists T_Part(OBJ_ID integer primary key, CLASS_ID text, name text, IdentityNo text, state text);"
            + "create table if not exists T_ProductPartLink(OBJ_ID integer primary key, roleA_id integer, roleB_id integer, ROLEB_CLASS_ID text, AssemblyQuantity numeric, reference text);"
            + "create table if not exists T_PartPartLink(OBJ_ID integer primary key, roleA_id integer, roleB_id integer, ROLEB_CLASS_ID text, AssemblyQuantity numeric, reference text);"
            + "create table if not exists T_Process(OBJ_ID integer primary key, CLASS_ID text, name text, REGU text, ReguType text, ObjState text, EditUser text, state text);"
            + "create table if not exists T_PartProcess(OBJ_ID integer primary key, roleA_id integer, ROLEA_CLASS_ID text, roleB_id integer, ROLEB_CLASS_ID text, OrderNo integer);"
            + "create table if not exists T_document(OBJ_ID integer primary key, CLASS_ID text, filetype text, name text, state text);"
            + "create table if not exists T_ProductDocument(OBJ_ID integer primary key, roleA_id integer, ROLEA_CLASS_ID text, roleB_id integer, ROLEB_CLASS_ID text);"
            + "create table if not exists T_PartDrawing(OBJ_ID integer primary key, roleA_id integer, ROLEA_CLASS_ID text, roleB_id integer, ROLEB_CLASS_ID text);"
            + "create table if not exists TI_DocumentMascmp1001(OBJ_ID integer primary key, roleA_id integer, roleB_id integer, CURRENT_REVISION text);"
            + "create table if not exists TI_DocumentRevcmp3212(OBJ_ID integer primary key, roleA_id integer, roleB_id integer, CURRENT_ITERATION text);"
            + "create table if not exists TI_DocumentItr1001(OBJ_ID integer primary key, filetype text, name text, ITERATION_NO text);";

        internal static SqliteConnection Open()
        {
            string path = Environment.GetEnvironmentVariable("EAP_DB");
            if (String.IsNullOrEmpty(path))
                path = "eap.db";
            SqliteConnection conn = new SqliteConnection("Data Source=" + path);
            conn.Open();
            using (SqliteCommand cmd = new SqliteCommand(Schema, conn))
                cmd.ExecuteNonQuery();
            return conn;
        }

        private static SqliteCommand Command(SqliteConnection conn, string sql, object[] values)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            return cmd;
        }

        /// <summary>
        /// Rows as column name to value, any case; NULL reads as null.
        /// </summary>
        public static List<Dictionary<string, object>> Query(string sql, params object[] values)
        {
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = Command(conn, sql, values))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < reader.FieldCount; i++)
                        row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>
        /// Runs a statement and returns the row id it inserted last.
        /// </summary>
        public static int Execute(string sql, params object[] values)
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = Command(conn, sql, values))
            {
                cmd.ExecuteNonQuery();
                cmd.CommandText = "select last_insert_rowid()";
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }
    }

    public class CxDalDatabase : ICxDalDatabase
    {
        private string _Sql = "";
        private List<Dictionary<string, object>> _Rows = new List<Dictionary<string, object>>();
        private int _Index = 0;

        public void initialize_sql(string sql)
        {
            _Sql = sql;
        }

        public void execute_sql()
        {
            _Rows = EapDb.Query(_Sql);
            _Index = 0;
        }

        public bool is_eof()
        {
            return _Index >= _Rows.Count;
        }

        public int get_record_count()
        {
            return _Rows.Count;
        }

        public object get_field(string name)
        {
            object value = null;
            if (!is_eof())
                _Rows[_Index].TryGetValue(name, out value);
            return value;
        }

        public void move_next()
        {
            _Index++;
        }
    }

    public class CxPlmSessionMgr : ICxPlmSessionMgr, ICxDalDatabaseMgr
    {
        public ICxDalDatabase create_database()
        {
            EapDb.Open().Dispose();
            return new CxDalDatabase();
        }

        public ICxPlmSession create_session()
        {
            return new CxPlmSession();
        }
    }

    public class CxPlmSession : ICxPlmSession, ICxPlmConnection
    {
        public ICxPlmConnection get_connection()
        {
            return this;
        }

        /// <summary>
        /// The user running the program.
        /// </summary>
        public object current_user
        {
            get { return new CxOtlAttribute("name", Environment.UserName); }
        }
    }

    public class CxOtlAttribute : ICxOtlAttribute, ICxOtlAttributeInfo
    {
        private Dictionary<string, string> _Properties = new Dictionary<string, string>();

        public CxOtlAttribute(string name, string value)
        {
            _Properties[name] = value;
        }

        public ICxOtlAttributeInfo get_info()
        {
            return this;
        }

        public string get_property_value_string(string name)
        {
            string value;
            _Properties.TryGetValue(name, out value);
            return value;
        }
    }

    /// <summary>
    /// A document master; its current iteration is the one it was built with.
    /// </summary>
    public class CxOtlMaster : ICxOtlObject, ICxOtlIdentifierObject, ICxOtlMaster
    {
        private ICxOtlIteration _Current;

        public CxOtlMaster(ICxOtlIteration current)
        {
            _Current = current;
        }

        public string get_class_name()
        {
            return "Document";
        }

        public ICxOtlIteration get_current_iteration()
        {
            return _Current;
        }
    }

    /// <summary>
    /// A document iteration whose role "DocumentItrForFile" relates it to the given objects; with
    /// none it has no such role.
    /// </summary>
    public class CxOtlIteration : ICxOtlObject, ICxOtlIdentifierObject, ICxOtlIteration, ICxOtlNode, ICxOtlRole
    {
        private object[] _Related;

        public CxOtlIteration(params object[] related)
        {
            _Related = related;
        }

        public string get_class_name()
        {
            return "DocumentItr";
        }

        public ICxOtlRole query_role(string roleName)
        {
            if (roleName != "DocumentItrForFile" || _Related.Length == 0)
                return null;
            return this;
        }

        public void get_related_object(out object key, out object attrs)
        {
            key = null;
            attrs = _Related;
        }
    }

    /// <summary>
    /// A stored file; get_file copies it to the local path.
    /// </summary>
    public class CxOtlFile : ICxOtlObject, ICxOtlIdentifierObject, ICxOtlFile
    {
        private string _FileName;

        public CxOtlFile(string fileName)
        {
            _FileName = fileName;
        }

        public string get_class_name()
        {
            return "File";
        }

        public void get_file(string localFileName)
        {
            File.Copy(_FileName, localFileName, true);
        }
    }
}
