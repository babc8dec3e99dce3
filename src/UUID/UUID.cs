/*
 * Generates document numbers of the form type code + 5-character store id + scaleId + yyMMdd + a
 * 6-digit counter. The counter is kept per type code per day in the TAKE_NO table, the same table
 * and keys SetUpUUID uses, so codes used by both classes ("E", "T", "P") share one row per day.
 * getUUID reads the row, creates it at 0 or increments it, and writes it back. updateSyncId and
 * updateAllUUID add 10000 to the counters, and the getters only choose the type code.
 */
using System.Data.SqlClient;
using PosCommons.Database;
using PosCommons.Module;
using System;
using System.Collections.Generic;
namespace PosCommons.UUID
{
    /// <summary>
    /// getReturnCode, getReceiveCode and getStocktakingCode are instance methods; the other getters
    /// are static.
    /// </summary>
    public class UUID
    {
        private static string getUUID(string typeId)
        {

            string scaleId = UtilCommons.iniReadValue("System", "scaleId");
            string marketid = UtilCommons.iniReadValue("System", "marketid");
            DateTime startTime = DateTime.Now;
            DataBase dbSQLite = new DataBase();
            // A store id longer than 5 characters keeps its last 5, and a shorter one goes through
            // UtilCommons.getJointStr with a target length of 5.
            if (marketid.Length > 5)
            {
                marketid = marketid.Substring(marketid.Length - 5);
            }
            else if (marketid.Length < 5)
            {
                marketid = UtilCommons.getJointStr(marketid.Length, marketid, 5);
            }
            scaleId = UtilCommons.iniReadValue("System", "scaleId");
            // Only the date is included here, so uniqueness within a day rests entirely on the
            // counter.
            string dateStr = startTime.ToString("yyMMdd");
            string qcrq = startTime.ToString("yyyy-MM-dd");
            string selectSql = "SELECT SERIAL_NO FROM TAKE_NO where TYPE_ID = '" + typeId + "' AND CREATE_TIME = '" + qcrq + "';";
            List<Dictionary<string, object>> dlist = dbSQLite.getDictionaryList(selectSql);
            if (dlist.Count == 0)
            {
                string insertSql = "INSERT INTO TAKE_NO(TYPE_ID,SERIAL_NO,CREATE_TIME) VALUES (@TYPE_ID,@SERIAL_NO,@CREATE_TIME);";
               
                SqlParameter[] src = new SqlParameter[] {
                            new SqlParameter("@TYPE_ID",typeId),
                            new SqlParameter("@SERIAL_NO","0"),
                            new SqlParameter("@CREATE_TIME",qcrq)
                        };
                dbSQLite.updateData(insertSql, src);
                // The day's first number ends in "000000", and the row is stored as 0 so the next
                // call yields 000001.
                return typeId + marketid + scaleId + dateStr + "000000";
            }
            else
            {
                int serialNo = 0;
                foreach (Dictionary<string, object> d in dlist)
                {
                    serialNo = Convert.ToInt32(d["SERIAL_NO"]);
                    // There is no upper wrap: a stored 41 returns "000042", and past 999999 the
                    // serial grows to 7 digits because PadLeft does not truncate.
                    serialNo++;
                }
                string updateSql = " UPDATE TAKE_NO SET SERIAL_NO=@SERIAL_NO WHERE TYPE_ID=@TYPE_ID AND CREATE_TIME=@CREATE_TIME;";
                
                SqlParameter[] src = new SqlParameter[] {
                            new SqlParameter("@TYPE_ID",typeId),
                            new SqlParameter("@SERIAL_NO",serialNo),
                            new SqlParameter("@CREATE_TIME",qcrq)
                        };
                dbSQLite.updateData(updateSql, src);
                return typeId + marketid + scaleId + dateStr + serialNo.ToString().PadLeft(6, '0');
            }
        }


        public static string getSyncId()
        {
            return System.Guid.NewGuid().ToString("N");
        }

        public static void updateSyncId(string typeId)
        {
            DateTime startTime = DateTime.Now;
            DataBase dbSQLite = new DataBase();
            string qcrq = startTime.ToString("yyyy-MM-dd");
            // Quotes are doubled and null becomes empty only in this query text; the insert and
            // update use parameters.
            string selectSql = "SELECT SERIAL_NO FROM TAKE_NO where TYPE_ID = '" + (typeId ?? "").Replace("'", "''") + "' AND CREATE_TIME = '" + qcrq + "';";
            List<Dictionary<string, object>> dlist = dbSQLite.getDictionaryList(selectSql);
            if (dlist.Count == 0)
            {
                string insertSql = "INSERT INTO TAKE_NO(TYPE_ID,SERIAL_NO,CREATE_TIME) VALUES (@TYPE_ID,@SERIAL_NO,@CREATE_TIME);";
              
                SqlParameter[] src = new SqlParameter[] {
                            new SqlParameter("@TYPE_ID",typeId),
                            new SqlParameter("@SERIAL_NO","10000"),
                            new SqlParameter("@CREATE_TIME",qcrq)
                        };
                dbSQLite.updateData(insertSql, src);
            }
            else
            {
                int serialNo = 0;
                foreach (Dictionary<string, object> d in dlist)
                {
                    serialNo = Convert.ToInt32(d["SERIAL_NO"]);
                    // Adds 10000, so after a bump a stored 12 becomes 10012 and the next getUUID
                    // returns "010013".
                    serialNo += 10000;
                }
                string updateSql = " UPDATE TAKE_NO SET SERIAL_NO=@SERIAL_NO WHERE TYPE_ID=@TYPE_ID AND CREATE_TIME=@CREATE_TIME;";
               
                SqlParameter[] src = new SqlParameter[] {
                            new SqlParameter("@TYPE_ID",typeId),
                            new SqlParameter("@SERIAL_NO",serialNo),
                            new SqlParameter("@CREATE_TIME",qcrq)
                        };
                dbSQLite.updateData(updateSql, src);
            }
        }

        /// <summary>
        /// Bumps 11 type codes one by one. "E", "T" and "P" also appear in SetUpUUID.updateAllUUID,
        /// and that method adds 1000 to the same rows.
        /// </summary>
        public static void updateAllUUID()
        {
            updateSyncId("S");
            updateSyncId("R");
            updateSyncId("A");
            updateSyncId("H");
            updateSyncId("B");
            updateSyncId("C");
            updateSyncId("D");
            updateSyncId("E");
            updateSyncId("I");
            updateSyncId("T");
            updateSyncId("P");
        }
        public static string getSaleUUID()
        {
            return getUUID("S");
        }


        public string getReturnCode()
        {
            return getUUID("R");
        }


        public string getReceiveCode()
        {
            return getUUID("A");
        }


        public string getStocktakingCode()
        {
            return getUUID("H");
        }


        public static string getCheckoutCode()
        {
            return getUUID("B");
        }

        public static string getCallGoodsUUID()
        {
            return getUUID("C");
        }


        public static string getDeliveryUUID()
        {
            return getUUID("D");
        }


        public static string getReceiveUUID()
        {
            return getUUID("E");
        }


        public static string getReceiveCommandUUID()
        {
            return getUUID("I");
        }


        public static string getTransferUUID()
        {
            return getUUID("T");
        }


        public static string getPaymentUUID()
        {
            return getUUID("P");
        }
    }
}
