using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using Mono.Data.Sqlite;
using PosCommons.Module;

namespace PosCommons.Database
{
    /// <summary>
    /// 本地数据库(SQLite)的访问类。文件位置取自 pos.ini 的 [System] database，
    /// 文件不存在时按程序目录(AppDomain 的 BaseDirectory)下的 schema.sql 建库。每次调用单独打开、关闭连接。
    /// </summary>
    public class DataBase
    {
        /// <summary>
        /// 打开连接；新库先执行 schema.sql
        /// </summary>
        private SqliteConnection open()
        {
            string file = Path.GetFullPath(UtilCommons.iniReadValue("System", "database"));
            bool isNew = !File.Exists(file);
            SqliteConnection conn = new SqliteConnection("Data Source=" + file + ";Version=3;");
            conn.Open();
            if (isNew)
            {
                string schemaFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql");
                using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(schemaFile), conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            return conn;
        }

        /// <summary>
        /// 参数按名字绑定，没有'@'的名字补上'@'；DateTime 存成 yyyy-MM-dd HH:mm:ss
        /// </summary>
        private static void addParam(SqliteCommand cmd, string name, object value)
        {
            if (!name.StartsWith("@"))
            {
                name = "@" + name;
            }
            if (value is DateTime)
            {
                value = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
            }
            cmd.Parameters.Add(new SqliteParameter(name, value ?? DBNull.Value));
        }

        private static SqliteCommand command(SqliteConnection conn, string sql, Dictionary<string, object> p, SqlParameter[] ps)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            if (p != null)
            {
                foreach (KeyValuePair<string, object> kv in p)
                {
                    addParam(cmd, kv.Key, kv.Value);
                }
            }
            if (ps != null)
            {
                foreach (SqlParameter sp in ps)
                {
                    addParam(cmd, sp.ParameterName, sp.Value);
                }
            }
            return cmd;
        }

        private DataTable query(string sql, Dictionary<string, object> p, SqlParameter[] ps)
        {
            using (SqliteConnection conn = open())
            using (SqliteCommand cmd = command(conn, sql, p, ps))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                List<object[]> rows = new List<object[]>();
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    rows.Add(values);
                }
                // 列类型取该列非空值的共同类型，类型不一致时用object
                DataTable dt = new DataTable();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    Type type = null;
                    foreach (object[] values in rows)
                    {
                        if (values[i] == DBNull.Value)
                        {
                            continue;
                        }
                        type = type == null || type == values[i].GetType() ? values[i].GetType() : typeof(object);
                    }
                    dt.Columns.Add(reader.GetName(i), type ?? typeof(string));
                }
                foreach (object[] values in rows)
                {
                    dt.Rows.Add(values);
                }
                return dt;
            }
        }

        private int execute(string sql, Dictionary<string, object> p, SqlParameter[] ps)
        {
            using (SqliteConnection conn = open())
            using (SqliteCommand cmd = command(conn, sql, p, ps))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 查询第一行，没有数据时返回null
        /// </summary>
        public DataRow GetDataRow(string sql)
        {
            return GetDataRow(sql, null);
        }

        public DataRow GetDataRow(string sql, Dictionary<string, object> p)
        {
            DataTable dt = query(sql, p, null);
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        public DataTable GetDataTable(string sql)
        {
            return query(sql, null, null);
        }

        public DataTable GetDataTable(string sql, Dictionary<string, object> p)
        {
            return query(sql, p, null);
        }

        /// <summary>
        /// 每行转成 列名-值 的字典，DBNull 转成 null；没有数据时返回空列表
        /// </summary>
        public List<Dictionary<string, object>> getDictionaryList(string sql)
        {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            DataTable dt = query(sql, null, null);
            foreach (DataRow row in dt.Rows)
            {
                Dictionary<string, object> d = new Dictionary<string, object>();
                foreach (DataColumn col in dt.Columns)
                {
                    d[col.ColumnName] = row[col] == DBNull.Value ? null : row[col];
                }
                list.Add(d);
            }
            return list;
        }

        public List<T> GetDataSql<T>(string sql)
        {
            return GetDataSql<T>(sql, null);
        }

        /// <summary>
        /// 每行生成一个T，列按名字(不分大小写)填入同名的公共属性
        /// </summary>
        public List<T> GetDataSql<T>(string sql, SqlParameter[] ps)
        {
            List<T> list = new List<T>();
            DataTable dt = query(sql, null, ps);
            foreach (DataRow row in dt.Rows)
            {
                T t = Activator.CreateInstance<T>();
                foreach (PropertyInfo pi in typeof(T).GetProperties())
                {
                    if (!pi.CanWrite || !dt.Columns.Contains(pi.Name) || row[pi.Name] == DBNull.Value)
                    {
                        continue;
                    }
                    Type type = Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType;
                    pi.SetValue(t, Convert.ChangeType(row[pi.Name], type), null);
                }
                list.Add(t);
            }
            return list;
        }

        /// <summary>
        /// 执行增删改，返回影响行数
        /// </summary>
        public int update(string sql)
        {
            return execute(sql, null, null);
        }

        public int update(string sql, Dictionary<string, object> p)
        {
            return execute(sql, p, null);
        }

        public int updateData(string sql, SqlParameter[] ps)
        {
            return execute(sql, null, ps);
        }

        /// <summary>
        /// 在一个事务里依次执行各条语句(参数可为null)，任何一条出错则全部回滚并抛出异常
        /// </summary>
        public void updateTran(List<string> sqls, List<SqlParameter[]> ps)
        {
            using (SqliteConnection conn = open())
            using (SqliteTransaction tran = conn.BeginTransaction())
            {
                for (int i = 0; i < sqls.Count; i++)
                {
                    using (SqliteCommand cmd = command(conn, sqls[i], null, ps[i]))
                    {
                        cmd.Transaction = tran;
                        cmd.ExecuteNonQuery();
                    }
                }
                tran.Commit();
            }
        }
    }
}
