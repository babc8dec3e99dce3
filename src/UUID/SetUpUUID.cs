/*
 * Builds document numbers from a two-letter (or one-letter) type code and a per-day counter kept
 * in the TAKE_NO table, keyed by TYPE_ID and the date as yyyy-MM-dd. Every generator reads today's
 * row for its code, inserts a starting value when the row is absent, and otherwise advances the
 * value within a fixed range and writes it back. It then returns the code, store and scale ids, a
 * timestamp and the padded counter. getTakeNoUUID uses a different layout, and its range comes
 * from the ORDER_SORT table via the shared static startNum/endNum. updateSyncId and updateAllUUID
 * bump today's counters by 1000, and the public getters only pick which type code to use.
 */
using System.Data.SqlClient;
using PosCommons.Database;
using PosCommons.Module;
using System;
using System.Collections.Generic;
using System.Linq;
namespace PosCommons.UUID
{
    /// <summary>
    /// Most getters are static, but getSaleReceiveCode, getSaleReturnCode, getStocktakingCode and
    /// getOnLineStocktakingCode are instance methods and need a SetUpUUID object.
    /// </summary>
    public class SetUpUUID
    {
        /// <summary>
        /// Both fields are public static and are overwritten by getSort on every getTakeNoUUID call
        /// that finds an existing row, so other code sees whatever values ORDER_SORT last supplied.
        /// </summary>
        public static int startNum = 201;
        public static int endNum = 9999;

        /// <summary>
        /// The result has the form typeId + 5-character store id + scaleId + yyMMddHHmmss + a
        /// 2-digit serial that runs from 01 to 99 and then wraps, with one counter per type code
        /// per day.
        /// </summary>
        private static string getUUID(string typeId)
        {

            string scaleId = UtilCommons.iniReadValue("System", "scaleId");
            string marketid = UtilCommons.iniReadValue("System", "marketid");
            DateTime startTime = DateTime.Now;
            DataBase dbSQLite = new DataBase();
            // A longer store id keeps only its last 5 characters, e.g. "12345678" becomes "45678";
            // a shorter one is passed to UtilCommons.getJointStr with a target length of 5.
            if (marketid.Length > 5)
            {
                marketid = marketid.Substring(marketid.Length - 5);
            }
            else if (marketid.Length < 5)
            {
                marketid = UtilCommons.getJointStr(marketid.Length, marketid, 5);
            }
            scaleId = UtilCommons.iniReadValue("System", "scaleId");
            string dateStr = startTime.ToString("yyMMddHHmmss");
            // qcrq is only the counter key, so the counter restarts each day while the timestamp
            // above keeps seconds.
            string qcrq = startTime.ToString("yyyy-MM-dd");
            // typeId is concatenated straight into this query, unlike the parameterized insert and
            // update below.
            string selectSql = "SELECT SERIAL_NO FROM TAKE_NO where TYPE_ID = '" + typeId + "' AND CREATE_TIME = '" + qcrq + "';";
            List<Dictionary<string, object>> dlist = dbSQLite.getDictionaryList(selectSql);
            // No row yet today, so the counter is created at 1 and "01" is returned without any
            // further read.
            if (dlist.Count == 0)
            {
                string insertSql = "INSERT INTO TAKE_NO(TYPE_ID,SERIAL_NO,CREATE_TIME) VALUES (@TYPE_ID,@SERIAL_NO,@CREATE_TIME);";
                SqlParameter[] src = new SqlParameter[] {
                            new SqlParameter("@TYPE_ID",typeId),
                            new SqlParameter("@SERIAL_NO","1"),
                            new SqlParameter("@CREATE_TIME",qcrq)
                        };
                dbSQLite.updateData(insertSql, src);
                return typeId + marketid + scaleId + dateStr + "01";
            }
            else
            {
                int serialNo = 0;
                // If several rows matched, only the last row's value survives the loop.
                foreach (Dictionary<string, object> d in dlist)
                {
                    serialNo = Convert.ToInt32(d["SERIAL_NO"]);
                    // The counter stays in 1..99: a stored 41 becomes 42, a stored 99 becomes 1,
                    // and any value of 99 or more also becomes 1. That last case includes the 1000
                    // written by updateSyncId.
                    if (serialNo < 99)
                    {
                        serialNo++;
                    }
                    else
                    {
                        serialNo = 0;
                        serialNo++;
                    }
                }
                string updateSql = " UPDATE TAKE_NO SET SERIAL_NO=@SERIAL_NO WHERE TYPE_ID=@TYPE_ID AND CREATE_TIME=@CREATE_TIME;";
                SqlParameter[] src = new SqlParameter[] {
                            new SqlParameter("@TYPE_ID",typeId),
                            new SqlParameter("@SERIAL_NO",serialNo),
                            new SqlParameter("@CREATE_TIME",qcrq)
                        };
                dbSQLite.updateData(updateSql, src);
                // PadLeft(2) turns 7 into "07" and does not shorten longer values.
                return typeId + marketid + scaleId + dateStr + serialNo.ToString().PadLeft(2, '0');
            }
        }
        /// <summary>
        /// Same scheme as getUUID, except that the store id comes from the logged-in user's
        /// PRODUCT_STORE_ID instead of the ini file.
        /// </summary>
        private static string getSaleOrderUUID(string typeId)
        {

            string scaleId = UtilCommons.iniReadValue("System", "scaleId");
            string marketid = Model.UserModel.UserLoginModel.PRODUCT_STORE_ID;
            DateTime startTime = DateTime.Now;
            DataBase dbSQLite = new DataBase();
            if (marketid.Length > 5)
            {
                marketid = marketid.Substring(marketid.Length - 5);
            }
            else if (marketid.Length < 5)
            {
                marketid = UtilCommons.getJointStr(marketid.Length, marketid, 5);
            }
            scaleId = UtilCommons.iniReadValue("System", "scaleId");
            string dateStr = startTime.ToString("yyMMddHHmmss");
            string qcrq = startTime.ToString("yyyy-MM-dd");
            string selectSql = "SELECT SERIAL_NO FROM TAKE_NO where TYPE_ID = '" + typeId + "' AND CREATE_TIME = '" + qcrq + "';";
            List<Dictionary<string, object>> dlist = dbSQLite.getDictionaryList(selectSql);
            if (dlist.Count == 0)
            {
                string insertSql = "INSERT INTO TAKE_NO(TYPE_ID,SERIAL_NO,CREATE_TIME) VALUES (@TYPE_ID,@SERIAL_NO,@CREATE_TIME);";
                SqlParameter[] src = new SqlParameter[] {
                            new SqlParameter("@TYPE_ID",typeId),
                            new SqlParameter("@SERIAL_NO","1"),
                            new SqlParameter("@CREATE_TIME",qcrq)
                        };
                dbSQLite.updateData(insertSql, src);
                return typeId + marketid + scaleId + dateStr + "01";
            }
            else
            {
                int serialNo = 0;
                foreach (Dictionary<string, object> d in dlist)
                {
                    serialNo = Convert.ToInt32(d["SERIAL_NO"]);
                    // Here the counter wraps after 30 instead of 99, so it cycles 1..30: a stored
                    // 30 (or more) yields "01".
                    if (serialNo < 30)
                    {
                        serialNo++;
                    }
                    else
                    {
                        serialNo = 0;
                        serialNo++;
                    }
                }
                string updateSql = " UPDATE TAKE_NO SET SERIAL_NO=@SERIAL_NO WHERE TYPE_ID=@TYPE_ID AND CREATE_TIME=@CREATE_TIME;";
                SqlParameter[] src = new SqlParameter[] {
                            new SqlParameter("@TYPE_ID",typeId),
                            new SqlParameter("@SERIAL_NO",serialNo),
                            new SqlParameter("@CREATE_TIME",qcrq)
                        };
                dbSQLite.updateData(updateSql, src);
                return typeId + marketid + scaleId + dateStr + serialNo.ToString().PadLeft(2, '0');
            }
        }
        /// <summary>
        /// Produces a date-prefixed ticket number: yyyyMMdd followed by a 4-digit counter, with no
        /// store or scale part.
        /// </summary>
        private static string getTakeNoUUID(string typeId)
        {
            DateTime startTime = DateTime.Now;
            DataBase dbSQLite = new DataBase();
            string dateStr = startTime.ToString("yyyyMMdd");
            string qcrq = startTime.ToString("yyyy-MM-dd");
            string selectSql = "SELECT SERIAL_NO FROM TAKE_NO where TYPE_ID = '" + typeId + "' AND CREATE_TIME = '" + qcrq + "';";
            List<Dictionary<string, object>> dlist = dbSQLite.getDictionaryList(selectSql);
            if (dlist.Count == 0)
            {
                string insertSql = "INSERT INTO TAKE_NO(TYPE_ID,SERIAL_NO,CREATE_TIME) VALUES (@TYPE_ID,@SERIAL_NO,@CREATE_TIME);";
                // Codes containing "SX" start the day at 201 and others at 1. The check is a
                // substring match, so any code that includes "SX" takes the 201 path.
                if (typeId.Contains("SX"))
                {
                    SqlParameter[] src = new SqlParameter[] {
                            new SqlParameter("@TYPE_ID",typeId),
                            new SqlParameter("@SERIAL_NO","201"), new SqlParameter("@CREATE_TIME",qcrq) };
                    dbSQLite.updateData(insertSql, src);
                }
                else
                {
                    SqlParameter[] src = new SqlParameter[] {
                            new SqlParameter("@TYPE_ID",typeId),
                            new SqlParameter("@SERIAL_NO","1"),
                            new SqlParameter("@CREATE_TIME",qcrq) };
                    dbSQLite.updateData(insertSql, src);
                }

                if (typeId.Contains("SX"))
                {
                    // The day's first number is fixed at 0201 for SX codes even if ORDER_SORT sets
                    // a different SERIAL_START.
                    return dateStr + "0201";
                }
                else
                {
                    return dateStr + "0001";
                }


            }
            else
            {
                int serialNo = 0;
                foreach (Dictionary<string, object> d in dlist)
                {
                    serialNo = Convert.ToInt32(d["SERIAL_NO"]);
                    // Refreshes startNum and endNum from ORDER_SORT before the comparison, so a
                    // range changed in that table takes effect on the next call.
                    getSort();
                    // With the default range 201..9999, a stored 9998 becomes 9999, and a stored
                    // 9999 restarts at 201 and is returned as "0201".
                    if (serialNo < endNum)
                    {
                        serialNo++;
                    }
                    else
                    {
                        serialNo = startNum;
                    }
                }
                string updateSql = " UPDATE TAKE_NO SET SERIAL_NO=@SERIAL_NO WHERE TYPE_ID=@TYPE_ID AND CREATE_TIME=@CREATE_TIME;";
                SqlParameter[] src = new SqlParameter[] {
                            new SqlParameter("@TYPE_ID",typeId),
                            new SqlParameter("@SERIAL_NO",serialNo),
                            new SqlParameter("@CREATE_TIME",qcrq)
                        };
                dbSQLite.updateData(updateSql, src);


                // PadLeft(4) only adds zeros, so an endNum above 9999 can produce a five-digit
                // serial.
                return dateStr + serialNo.ToString().PadLeft(4, '0');
            }
        }

        /// <summary>
        /// Uses only the first row for TYPE_ID 'SX' and falls back to 201..9999 when that row is
        /// absent. A non-numeric value makes Convert.ToInt32 throw.
        /// </summary>
        private static void getSort()
        {
            DataBase dbSQLite = new DataBase();
            string selectSql = "SELECT SERIAL_START,SERIAL_END FROM ORDER_SORT where TYPE_ID = 'SX';";
            List<Dictionary<string, object>> dlist = dbSQLite.getDictionaryList(selectSql);
            if (dlist.Count > 0)
            {
                startNum = Convert.ToInt32(dlist[0]["SERIAL_START"].ToString());
                endNum = Convert.ToInt32(dlist[0]["SERIAL_END"].ToString());
            }
            else
            {
                startNum = 201;
                endNum = 9999;
            }
        }

        public static string getSyncId()
        {
            // The "N" format gives 32 hex digits with no hyphens. It is independent of the TAKE_NO
            // counters.
            return System.Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Moves today's counter for typeId up by 1000, or creates it at 1000. The generators with
        /// a low wrap limit then restart at 1 on their next call, while getTakeNoUUID continues
        /// from 1001 under the default range.
        /// </summary>
        public static void updateSyncId(string typeId)
        {
            DateTime startTime = DateTime.Now;
            DataBase dbSQLite = new DataBase();
            string qcrq = startTime.ToString("yyyy-MM-dd");
            // Quotes are doubled and null becomes an empty string for this query only; the insert
            // and update pass typeId as a parameter unchanged.
            string selectSql = "SELECT SERIAL_NO FROM TAKE_NO where TYPE_ID = '" + (typeId ?? "").Replace("'", "''") + "' AND CREATE_TIME = '" + qcrq + "';";
            List<Dictionary<string, object>> dlist = dbSQLite.getDictionaryList(selectSql);
            if (dlist.Count == 0)
            {
                string insertSql = "INSERT INTO TAKE_NO(TYPE_ID,SERIAL_NO,CREATE_TIME) VALUES (@TYPE_ID,@SERIAL_NO,@CREATE_TIME);";
                SqlParameter[] src = new SqlParameter[] {
                            new SqlParameter("@TYPE_ID",typeId),
                            new SqlParameter("@SERIAL_NO","1000"),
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
                    // A stored 57 becomes 1057.
                    serialNo += 1000;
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
        /// Returns typeId + up to the last 8 characters of the ini "marketid" value (held in
        /// scaleId) + yyMMddHHmmss + a 2-digit serial from 1 to 99. Shorter ids are kept as they
        /// are, so the length of the result varies.
        /// </summary>
        private static string getStockUUID(string typeId)
        {

            string scaleId = UtilCommons.iniReadValue("System", "marketid");
            DateTime startTime = DateTime.Now;
            DataBase dbSQLite = new DataBase();
            // Only trimming is applied here; unlike getUUID, no value is padded or fixed to a set
            // length.
            if (scaleId.Length > 8)
            {
                scaleId = scaleId.Substring(scaleId.Length - 8);
            }
            string dateStr = startTime.ToString("yyMMddHHmmss");
            string qcrq = startTime.ToString("yyyy-MM-dd");
            string selectSql = "SELECT SERIAL_NO FROM TAKE_NO where TYPE_ID = '" + typeId + "' AND CREATE_TIME = '" + qcrq + "';";
            List<Dictionary<string, object>> dlist = dbSQLite.getDictionaryList(selectSql);
            if (dlist.Count == 0)
            {
                string insertSql = "INSERT INTO TAKE_NO(TYPE_ID,SERIAL_NO,CREATE_TIME) VALUES (@TYPE_ID,@SERIAL_NO,@CREATE_TIME);";
                SqlParameter[] src = new SqlParameter[] {
                            new SqlParameter("@TYPE_ID",typeId),
                            new SqlParameter("@SERIAL_NO","1"),
                            new SqlParameter("@CREATE_TIME",qcrq)
                        };
                dbSQLite.updateData(insertSql, src);
                return typeId + scaleId + dateStr + "01";
            }
            else
            {
                int serialNo = 0;
                foreach (Dictionary<string, object> d in dlist)
                {
                    serialNo = Convert.ToInt32(d["SERIAL_NO"]);
                    if (serialNo < 99)
                    {
                        serialNo++;
                    }
                    else
                    {
                        serialNo = 0;
                        serialNo++;
                    }
                }
                string updateSql = " UPDATE TAKE_NO SET SERIAL_NO=@SERIAL_NO WHERE TYPE_ID=@TYPE_ID AND CREATE_TIME=@CREATE_TIME;";
                SqlParameter[] src = new SqlParameter[] {
                            new SqlParameter("@TYPE_ID",typeId),
                            new SqlParameter("@SERIAL_NO",serialNo),
                            new SqlParameter("@CREATE_TIME",qcrq)
                        };
                dbSQLite.updateData(updateSql, src);
                return typeId + scaleId + dateStr + serialNo.ToString().PadLeft(2, '0');
            }
        }
        /// <summary>
        /// Bumps 24 type codes in order, and each call is a separate read and write. RB, used by
        /// getReportedLossCode, is not in this list, so its counter is left unchanged.
        /// </summary>
        public static void updateAllUUID()
        {
            updateSyncId("YC");
            updateSyncId("YD");
            updateSyncId("YZ");
            updateSyncId("SA");
            updateSyncId("IA");
            updateSyncId("RA");
            updateSyncId("FA");
            updateSyncId("AB");
            updateSyncId("AA");
            updateSyncId("DA");
            updateSyncId("IC");
            updateSyncId("WA");
            updateSyncId("LA");
            updateSyncId("CA");
            updateSyncId("BA");
            updateSyncId("E");
            updateSyncId("IB");
            updateSyncId("T");
            updateSyncId("P");
            updateSyncId("GA");
            updateSyncId("SX");
            updateSyncId("RQ");
            updateSyncId("PR");
            updateSyncId("PD");
        }
        public static string getSaleCancelJK()
        {
            return getUUID("YC");
        }
        public static string getSingleCancelJK()
        {
            return getUUID("YD");
        }
        public static string getWholeCancelJK()
        {
            return getUUID("YZ");
        }
        public static string getSaleOrderJK()
        {
            // This uses the general getUUID layout with code "GA", not getSaleOrderUUID's 1..30
            // counter.
            return getUUID("GA");
        }
        /// <summary>
        /// 订单单号
        /// </summary>
        /// <returns></returns>
        public static string getSaleOrderUUID()
        {
            // The "SA" counter wraps at 30, unlike the 99 used by the getUUID-based getters.
            return getSaleOrderUUID("SA");
        }

        public static string getTakeNoUUID()
        {
            // Always passes "SX", so the first number of each day is 0201 and later numbers follow
            // the ORDER_SORT range.
            return getTakeNoUUID("SX");
        }
        public string getSaleReceiveCode()
        {
            return getUUID("IA");
        }

        public string getSaleReturnCode()
        {
            return getUUID("RA");
        }

        public static string getReportedLossCode()
        {
            return getUUID("RB");
        }

        public static string getSaleDeliveryUUID()
        {
            return getUUID("FA");
        }
        public static string getAllocationUUID()
        {
            return getUUID("AB");
        }

        public static string getAllocationRequestUUID()
        {
            return getUUID("AA");
        }


        public static string getAllDeliveryUUID()
        {
            return getUUID("DA");
        }



        public static string getSaleReceiveCommandUUID()
        {
            return getUUID("IC");
        }



        public static string getCallGoodsUUID()
        {
            return getUUID("WA");
        }
        public static string getStoreLossUUID()
        {
            return getUUID("LA");
        }

        public static string getStoreReturnUUID()
        {
            return getUUID("RQ");
        }


        public string getStocktakingCode()
        {
            return getUUID("CA");
        }


        public string getOnLineStocktakingCode()
        {
            // The only getter that uses getStockUUID, so its result has no scaleId and carries up
            // to 8 store-id characters.
            return getStockUUID("PD");
        }


        public static string getCheckoutCode()
        {
            return getUUID("BA");
        }


        public static string getReceiveUUID()
        {
            return getUUID("E");
        }



        public static string getTransferUUID()
        {
            return getUUID("T");
        }

        public static string getReceiveCommandUUID()
        {
            return getUUID("IB");
        }


        public static string getPaymentUUID()
        {
            return getUUID("P");
        }

        public static string getCXRequestUUID()
        {
            return getUUID("PR");
        }

        public static string getRandomUUID()
        {
            Random ran = new Random();
            // The upper bound is exclusive, so results run from 0 to 9999998. They are not padded,
            // so the length varies from 1 to 7 digits, and nothing is written to TAKE_NO.
            return ran.Next(0, 9999999).ToString();
        }
    }
}
