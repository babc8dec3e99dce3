/*
 * Static helpers that administer databases on the local default SQL Server instance through the
 * master catalog with Windows authentication. Most methods first launch "net start mssqlserver"
 * without waiting, then open a new connection, run one batch, close it and return true. Every
 * catch rethrows, so each call either returns true or throws: ApplicationException in most
 * methods, and a plain Exception carrying only the message in ChangeDataBase. Names and paths go
 * in as SQL parameters, except in UpdateDataBase, which quotes the name into the text.
 * ChangeDataBase ends other sessions on a database, which detaching and restoring need.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net;

namespace PosCommons.Model
{
    public class OperDBforSqlServer
    {

        /// <summary>
        /// Built once when the type is first used: "." targets the default instance on this
        /// machine, integrated security logs in as the current Windows account, and the workstation
        /// id reports this host name.
        /// </summary>
        static string ConnectionString = "workstation id=\"" + Dns.GetHostName() + "\";integrated security=SSPI;" +
                                     "data source=\".\";persist security info=False;" +
                                     "Initial Catalog=master";

        /// <summary>
        /// 启动MSSQLSERVER
        /// </summary>
        private static void StartSqlServer()
        {
            // Process.Start returns at once; nothing waits for net.exe or checks its exit code, so
            // a failed start, such as on a service already running, goes unnoticed and the
            // caller's connection is attempted right away.
            ProcessStartInfo info = new ProcessStartInfo("net.exe", "start mssqlserver");
            info.CreateNoWindow = true;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            var pro = Process.Start(info);
        }

        /// <summary>
        /// 停止MSSQLSERVER
        /// </summary>
        private static void EndSqlServer()
        {
            // Launched the same way as StartSqlServer, without waiting for the service to stop.
            ProcessStartInfo info = new ProcessStartInfo("net.exe", "stop mssqlserver");
            info.CreateNoWindow = true;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            var pro = Process.Start(info);
            
        }
        

        /// <summary>
        /// 附加一个数据库
        /// </summary>
        /// <param name="DbName">数据库名</param>
        /// <param name="path_Mdf">文件名</param>
        /// <param name="path_Ldf">日志名</param>
        /// <returns></returns>
        public static bool AddDataBase(string DbName, string path_Mdf, string path_Ldf)
        {
            bool rBool = false;
            StartSqlServer();
            try
            {
                SqlConnection sqlConn = new SqlConnection(ConnectionString);
                sqlConn.Open();
                // If a database with this name is already listed in sysdatabases it is detached
                // first, then the data and log files are attached under that name, all in one
                // batch.
                string sqlstr = "IF EXISTS (SELECT name FROM master.dbo.sysdatabases " +
                                "WHERE name = @database)" +
                                "begin"+
                                "\tEXEC sp_detach_db @database" +
                                " end " +
                                " EXEC sp_attach_db @dbname = @database,@filename1 = @pathMdf,"+
                                "@filename2 = @pathLdf";

                SqlCommand sqlcmd = new SqlCommand(sqlstr, sqlConn);
                // A null argument is sent as SQL NULL.
                sqlcmd.Parameters.AddWithValue("@database", (object)DbName ?? DBNull.Value);
                sqlcmd.Parameters.AddWithValue("@pathMdf", (object)path_Mdf ?? DBNull.Value);
                sqlcmd.Parameters.AddWithValue("@pathLdf", (object)path_Ldf ?? DBNull.Value);

                sqlcmd.ExecuteNonQuery();
                sqlConn.Close();
                rBool = true;
            }
            catch (Exception ex)
            {
                // Keeps the original exception as the inner exception.
                throw new ApplicationException("附加数据库失败", ex);
            }
            return rBool;
        }
        /// <summary>
        /// 数据库修复
        /// </summary>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public static bool UpdateDataBase(string DbName)
        {
            // Repairs a database in place by setting EMERGENCY and SINGLE_USER, running CHECKDB
            // with REPAIR_ALLOW_DATA_LOSS and then REPAIR_REBUILD, setting MULTI_USER again and
            // restarting the service. Unlike the other methods, it does not start the service
            // first.
            bool bDb = false; 
            try
            {
                SqlConnection sqlConn = new SqlConnection(ConnectionString);
                sqlConn.Open();

              // ALTER DATABASE and DBCC take a name, not a parameter, so the name is
              // bracket-quoted with any "]" doubled: a]b becomes [a]]b]. A null DbName throws here
              // and is wrapped by the outer catch.
              string dbIdent = "[" + DbName.Replace("]", "]]") + "]";
              // The repair options of DBCC CHECKDB need the database in single-user mode; setting
              // EMERGENCY first lets a database that cannot open normally still be altered and
              // checked.
              string SqlStrA = "ALTER DATABASE " + dbIdent + " SET EMERGENCY";

              SqlCommand sqlCmdA = new SqlCommand(SqlStrA, sqlConn);
              try
              {
              sqlCmdA.ExecuteNonQuery();

              string SqlStrB = "ALTER DATABASE " + dbIdent + " SET SINGLE_USER";

              SqlCommand sqlCmdB = new SqlCommand(SqlStrB, sqlConn);
              sqlCmdB.ExecuteNonQuery();

              string SqlStrC = "DBCC CHECKDB (" + dbIdent + " , REPAIR_ALLOW_DATA_LOSS)";

              SqlCommand sqlCmdC = new SqlCommand(SqlStrC, sqlConn);
              sqlCmdC.ExecuteNonQuery();

              string SqlStrD = "DBCC CHECKDB (" + dbIdent + ",REPAIR_REBUILD)";

              SqlCommand sqlCmdD = new SqlCommand(SqlStrD, sqlConn);
              sqlCmdD.ExecuteNonQuery();
              }
              finally
              {
              // Placed in finally so the database goes back to multi-user even when a repair step
              // throws; if this statement also throws, its exception replaces the earlier one.
              string SqlStrE = "ALTER DATABASE " + dbIdent + " SET MULTI_USER";

              SqlCommand sqlCmdE = new SqlCommand(SqlStrE, sqlConn);
              sqlCmdE.ExecuteNonQuery();
              }

                sqlConn.Close();
                // Both net.exe runs start without waiting, so the stop and the start are not
                // sequenced with each other or with the return.
                EndSqlServer();
                StartSqlServer();
                bDb = true;
            }
            catch (Exception ex)
            {
                // Shows the message in a blocking dialog, then wraps and rethrows it, so the
                // caller still receives the exception.
                MessageBox.Show(ex.Message);
                throw new ApplicationException("修复数据库失败", ex);
            }
            return bDb;
        }

        /// <summary>
        /// 断开数据库的连接
        /// </summary>
        /// <param name="DbName">数据库名</param>
        /// <returns></returns>
        public static bool ChangeDataBase(string DbName)
        {
            bool bDB = false;
            try
            {
                SqlConnection sqlConn = new SqlConnection(ConnectionString);
                sqlConn.Open();

                // Builds one ";KILL n" for every session above 50 connected to the database and
                // runs them as a single dynamic batch: sessions 53 and 61 give ";KILL 53;KILL 61".
                // Ids of 50 and below belong to system sessions and are skipped.
                string sqlStr = "USE master;DECLARE @s varchar(8000);SET @s = '';\r"+
                                  "\n                                SELECT\r\n" +
                                "                                    @s = @s + ';KILL ' + RTRIM(spid)\r\n" +
                                "                                FROM(\r\n" +
                                "                                SELECT DISTINCT\r\n" +
                                "                                spid\r\n" +
                                "                                FROM master.dbo.sysprocesses\r\n" +
                                "                                WHERE spid > 50\r\n" +
                                "                                AND dbid = DB_ID(@database))A; EXEC(@s);";

                SqlCommand sqlCmd = new SqlCommand(sqlStr, sqlConn);
                // Unlike the other methods, a null name is passed as an empty string, not as SQL
                // NULL.
                sqlCmd.Parameters.AddWithValue("@database", (object)DbName ?? string.Empty);
                sqlCmd.ExecuteNonQuery();
                sqlConn.Close();
                bDB = true;
            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception type and stack trace are not
                // attached.
                throw new Exception(ex.Message);
            }
            return bDB;
        }

        /// <summary>
        /// 分离一个数据库
        /// </summary>
        /// <param name="DbName">数据库名</param>
        /// <returns></returns>
        public static bool SeverDataBase(string DbName)
        {
            bool rBool = false;
            StartSqlServer();
            try
            {
                SqlConnection sqlConn = new SqlConnection(ConnectionString);
                sqlConn.Open();
                // sp_detach_db fails while other sessions use the database; ChangeDataBase can end
                // them beforehand.
                string sqlstr = "use master; EXEC sp_detach_db @database";
                SqlCommand sqlcmd = new SqlCommand(sqlstr, sqlConn);
                sqlcmd.Parameters.AddWithValue("@database", (object)DbName ?? DBNull.Value);
                sqlcmd.ExecuteNonQuery();
                sqlConn.Close();
                rBool = true;
            }
            catch (Exception exception)
            {
                throw new ApplicationException(exception.Message);
            }
            return rBool;
        }
        /// <summary>
        /// 获取所有系统数据库
        /// </summary>
        /// <returns></returns>
        public static DataSet GetSysDataBase()
        {
            DataSet rDT = new DataSet();
            try
            {
                // Returns the names of all databases except the four system ones and the two
                // report-server ones, as one table with a single name column. The adapter opens
                // and closes the connection itself, and the service is not started first.
                string sqlString = @"select  name from sys.databases where name not in
                          ('master','tempdb','model','msdb','ReportServer','ReportServerTempDB')";
                SqlConnection sqlConn = new SqlConnection(ConnectionString);
                SqlDataAdapter da = new SqlDataAdapter(sqlString, sqlConn);
                da.Fill(rDT);
            }
            catch (Exception exception)
            {

                throw new ApplicationException(exception.Message);
            }
            return rDT;

        }
        /// <summary>
        /// 数据库数据备份
        /// </summary>
        /// <param name="DbName">数据库名</param>
        /// <param name="BackupPath_name">备份后文件存放的路径。</param>
        /// <returns></returns>
        public static bool BackupDataBase(string DbName, string BackupPath_name)
        {
            bool rBool = false;
            StartSqlServer();
            try
            {
                SqlConnection sqlConn = new SqlConnection(ConnectionString);
                sqlConn.Open();
                // BACKUP DATABASE accepts variables for both the name and the disk path, so both
                // are passed as parameters.
                string sqlstr = "use master;backup database @database to disk = @backupPath";
                SqlCommand sqlcmd = new SqlCommand(sqlstr, sqlConn);
                sqlcmd.Parameters.AddWithValue("@database", (object)DbName ?? DBNull.Value);
                sqlcmd.Parameters.AddWithValue("@backupPath", (object)BackupPath_name ?? DBNull.Value);

                sqlcmd.ExecuteNonQuery();
                sqlConn.Close();
                rBool = true;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("备份数据库失败", ex);
            }
            return rBool;
        }

        /// <summary>
        /// 数据还原
        /// </summary>
        /// <param name="DBName">数据库名</param>
        /// <param name="BackupPath_name">还原后的路径文件名</param>
        /// <returns></returns>
        public static bool ReplaceDataBase(string DBName, string BackupPath_name)
        {
            bool rBool = false;
            StartSqlServer();
            try
            {
                SqlConnection sqlConn = new SqlConnection(ConnectionString);
                sqlConn.Open();
                // WITH REPLACE lets the restore overwrite an existing database of that name, even
                // one not created from this backup; the restore cannot run while other sessions
                // use that database.
                string sqlstr = "use master;restore database @database From disk = @backupPath with replace;";
                SqlCommand sqlcmd = new SqlCommand(sqlstr, sqlConn);
                sqlcmd.Parameters.AddWithValue("@database", (object)DBName ?? DBNull.Value);
                sqlcmd.Parameters.AddWithValue("@backupPath", (object)BackupPath_name ?? DBNull.Value);
                sqlcmd.ExecuteNonQuery();
                sqlConn.Close();
                rBool = true;
            }
            catch (Exception exception)
            {
                throw new ApplicationException("还原数据库失败",exception);
            }
            return rBool;
        }
    }
}
