using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;
using PosCommons.Database;
using PosCommons.Database.BLL;
using PosCommons.Database.DAL;
using PosCommons.Model;
using PosCommons.Model.ProductModel;
using PosCommons.Model.ProductStoreEvaluator;
using PosCommons.Model.Temp;
using Stocktaking;
using Xunit;

namespace PosCommons.Tests
{
    public class DbLookupTests
    {
        /// <summary>
        /// nameValues alternates name and value, so an odd count throws at nameValues[i + 1]. A
        /// null value is sent as DBNull.Value because ADO.NET reads a null Value as "no value
        /// supplied".
        /// </summary>
        private static void Insert(string sql, params object[] nameValues)
        {
            var ps = new List<SqlParameter>();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                ps.Add(new SqlParameter((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value));
            }
            new DataBase().updateData(sql, ps.ToArray());
        }

        /// <summary>
        /// The cast assumes COUNT(*) comes back as a 64-bit integer. Any other boxed type throws
        /// InvalidCastException.
        /// </summary>
        private static long Count(string table) => (long)new DataBase().GetDataRow("SELECT COUNT(*) AS N FROM " + table)["N"];

        [Fact]
        public void StoreProductAndReceiptLookUpsReadWhatWasStored()
        {
            using (new TempDb())
            {
                Insert("INSERT INTO PRODUCT_STORE(PRODUCT_STORE_ID,STORE_NAME,TELEPHONE,SEASONING_RATIO,PROMO_INTEGRAL,INTEGRAL_CONSUME_PERCENT,POSTING_DATE,DEAL_TYPE,CREATED_STAMP) VALUES (@id,@name,@tel,@ratio,@pi,@pct,@pd,@deal,@cs)",
                    "@id", "S1", "@name", "东店", "@tel", "0571", "@ratio", 3, "@pi", "Y", "@pct", "0.5", "@pd", "2024-03-05 00:00:00", "@deal", "ZG", "@cs", "2024-01-02 08:00:00");
                // S2 has only its id, so the lookups below can be checked against empty columns.
                Insert("INSERT INTO PRODUCT_STORE(PRODUCT_STORE_ID) VALUES (@id)", "@id", "S2");
                // The categories are inserted out of sequence order, so the ascending order
                // asserted below comes from the query, not from the insert.
                Insert("INSERT INTO PRODUCT_CATEGORY VALUES (2,'C2','T','Fish'),(1,'C1','T','Meat')");
                Insert("INSERT INTO PRODUCT(PRODUCT_ID,SALE_UNIT) VALUES ('P1','KG'),('P2','BOX')");
                Insert("INSERT INTO UOM VALUES ('KG','千克')");
                Insert("INSERT INTO PRINT_MESSAGE VALUES (@id,@t,@m,@m1)", "@id", "S1", "@t", "Title", "@m", "Thanks", "@m1", "Again");
                Insert("INSERT INTO DLL_CONSTANT(STORE_ID,DLL_NAME,CONSTANT_NAME,CONSTANT_VALUE) VALUES ('S1','SCALE','BRAND','IND'),('S1','PRINT','W','80'),('S2','SCALE','BRAND','X')");

                var cats = new List<ProductCategory>();
                Assert.Equal("S", DbBLL.getProductCategory(ref cats).flag);
                Assert.Equal(new[] { "C1", "C2" }, cats.ConvertAll(c => c.productCategoryId));   // by sequence
                Assert.Equal(1, cats[0].categorySequence);

                var stores = new List<ProductStore>();
                Assert.Equal("S", DbBLL.getProductStore("S1", ref stores).flag);
                Assert.Equal(new[] { "东店", "0571" }, new[] { Assert.Single(stores).storeName, stores[0].telephone });
                Assert.Equal(3, stores[0].SEASONING_RATIO);
                Assert.Equal(new DateTime(2024, 1, 2, 8, 0, 0), stores[0].createdStamp);

                DateTime posting = DateTime.MinValue;
                Assert.Equal("S", DbBLL.getPostingData("S1", ref posting).flag);
                Assert.Equal(new DateTime(2024, 3, 5), posting);
                DateTime p2 = DateTime.MinValue, p3 = DateTime.MinValue;                  // no date set / no store: today
                // A store without a posting date and a missing store both still return "S" and
                // fill in today.
                Assert.Equal("SS", DbBLL.getPostingData("S2", ref p2).flag + DbBLL.getPostingData("NONE", ref p3).flag);
                Assert.Equal(new[] { DateTime.Today, DateTime.Today }, new[] { p2, p3 });

                string unit = null;
                Assert.Equal("S", DbBLL.getProducUnit("P1", ref unit).flag);
                Assert.Equal("千克", unit);
                // P2's unit code has no UOM row, so the raw code comes back. Only an unknown
                // product gives "F".
                DbBLL.getProducUnit("P2", ref unit);                                 // not in UOM: the code
                Assert.Equal("BOX", unit);
                Assert.Equal("F", DbBLL.getProducUnit("P9", ref unit).flag);

                string promo = null, pct = null, brand = null;
                Assert.Equal("S", DbBLL.queryPromoIntegral("S1", ref promo, ref pct).flag);
                Assert.Equal("S", DbBLL.getStoreBrand("S1", ref brand).flag);
                Assert.Equal(new[] { "Y", "0.5", "ZG" }, new[] { promo, pct, brand });
                Assert.Equal("FF", DbBLL.queryPromoIntegral("NONE", ref promo, ref pct).flag + DbBLL.getStoreBrand("NONE", ref brand).flag);

                string msg = null, title = null, msg1 = null;
                DbBLL.getPrintMessage("S1", ref msg, ref title, ref msg1);
                Assert.Equal(new[] { "Thanks", "Title", "Again" }, new[] { msg, title, msg1 });
                // With no PRINT_MESSAGE row the call still succeeds, and it overwrites the
                // previous values with empty strings.
                Assert.Equal("S", DbBLL.getPrintMessage("S2", ref msg, ref title, ref msg1).flag);
                Assert.Equal(new[] { "", "", "" }, new[] { msg, title, msg1 });

                var consts = new List<DllConstantModel>();
                // S1 has two DLL_CONSTANT rows and S2 a SCALE row of its own, so a single result
                // shows filtering by both store and DLL name.
                Assert.Equal("S", DbBLL.DllControl("S1", "SCALE", ref consts).flag);
                Assert.Equal("IND", Assert.Single(consts).CONSTANT_VALUE);
            }
        }

        [Fact]
        public void TakeoutOrderFeaturesAndStoreImageLookUps()
        {
            using (new TempDb())
            {
                // The posting time is 10:00 today, yet a lookup by today's date matches. Only a
                // different platform or a different day gives "F".
                Insert("INSERT INTO TAKEAWAY_ORDER_HEADER(ORDER_ID,PLAT_ORDER_ID,PLATFORM,PRODUCT_STORE_ID,POSTING_DATE) VALUES ('SA9','MT77','MT','S1',@pd)", "@pd", DateTime.Today.AddHours(10));
                Assert.Equal("SA9", DbBLL.queryTakeOutOrder("S1", "MT77", DateTime.Today, "MT").msg);
                Assert.Equal("F", DbBLL.queryTakeOutOrder("S1", "MT77", DateTime.Today, "ELM").flag);
                Assert.Equal("F", DbBLL.queryTakeOutOrder("S1", "MT77", DateTime.Today.AddDays(1), "MT").flag);

                Insert("INSERT INTO PRODUCT_FEATURE_CATEGORY VALUES ('TASTE',NULL,'口味'),('SIZE',NULL,'规格')");
                Insert("INSERT INTO PRODUCT_FEATURE VALUES ('HOT','TASTE','辣'),('MILD','TASTE','微辣'),('BIG','SIZE','大')");
                // Only TASTE features apply to P1, so exactly one category comes back for it.
                Insert("INSERT INTO PRODUCT_FEATURE_APPL VALUES ('P1','HOT'),('P1','MILD'),('P2','BIG')");
                var cats = new List<ProductFeatureCategory>();
                Assert.Equal("S", DbBLL.getProuctFeature("P1", ref cats).flag);
                Assert.Equal("口味", Assert.Single(cats).description);
                var features = new List<ProductFeature>();
                Assert.Equal("S", DbBLL.getProuctFeatureData("P1", "TASTE", ref features).flag);
                // The order of the features is not assumed, so they are sorted before comparing.
                Assert.Equal(new[] { "HOT", "MILD" }, features.ConvertAll(f => f.productFeatureId).OrderBy(x => x));

                string current = null, latest = null, name = null;
                // Without a link row the result is "500"; with one it is "200", and the local name
                // is ad_<version>.png rather than the link's file name.
                Assert.Equal("500", DbBLL.getStoreImgs("S1", ref current, ref latest, ref name));   // no link row
                Insert("INSERT INTO ZY_STORE_FILE_LINK(PRODUCT_STORE_ID,VERSION_LOCAL,VERSION_NEW,FILE_LINK) VALUES ('S1',3,3,'banner.png'),('S2',1,1,'x.jpg')");
                Assert.Equal("200", DbBLL.getStoreImgs("S1", ref current, ref latest, ref name));   // up to date: no download
                Assert.Equal(new[] { "ad_3.png", "3" }, new[] { name, current });
                // after a download the DAL records the new local version for that store only
                Insert("UPDATE ZY_STORE_FILE_LINK SET VERSION_NEW = 4");
                // Both rows now have VERSION_NEW 4, but only S1 is marked as downloaded. S2 must
                // keep VERSION_LOCAL 1.
                new DbDAL().updateZyStoreFileLink("S1", "4");
                Assert.Equal("200", DbBLL.getStoreImgs("S1", ref current, ref latest, ref name));
                Assert.Equal("ad_4.png", name);
                DataRow other = null;
                new DbDAL().getZyStoreFileLink("S2", ref other);
                Assert.Equal("1", other["VERSION_LOCAL"].ToString());

            }
        }

        [Fact]
        public void LogAndTempInsertsLandAndTempRowsCanBeDeleted()
        {
            using (new TempDb())
            {
                DateTime now = DateTime.Now;
                Assert.Equal("S", DbBLL.InsertAllItemData(new List<SalePosLog> { new SalePosLog { STORE_ID = "S1", SERIALNO = "SA1", OPERAT_TYPE = "DEL", OPERAT_TOTAL = 12.5m, OPERAT_DATE = now, POSTING_DATE = now, CREATED_STAMP = now } }).flag);
                Assert.Equal("S", DbBLL.insertDownloadLog(new List<DownloadLog> { new DownloadLog { LOG_ID = "L1", PRODUCT_STORE_ID = "S1", STATUS = "S", IS_SYNC = "0", CREATED_STAMP = now } }).flag);
                Assert.Equal("S", DbBLL.InsertEvaluator(new List<ProductStoreEvaluator> { new ProductStoreEvaluator { DOC_ID = "E1", EVALUATOR_ID = "U1", CREATED_TIME = now, UPDATED_TIME = now } }).flag);
                Assert.Equal("S", DbBLL.importScanCode(new List<ProductStocktakingWeighTwo> {
                    new ProductStocktakingWeighTwo { DOC_ID = "D1", PRODUCT_ID = "P1", QUANTITY = 1.25m, CREATED_STAMP = now },
                    new ProductStocktakingWeighTwo { DOC_ID = "D1", PRODUCT_ID = "P2", QUANTITY = null, CREATED_STAMP = now } }).flag);
                Assert.Equal(12.5, Convert.ToDouble(new DataBase().GetDataRow("SELECT OPERAT_TOTAL FROM SALE_POS_LOG WHERE SERIALNO = 'SA1'")["OPERAT_TOTAL"]));
                // The stocktaking count of 2 shows that the row with a null QUANTITY is inserted
                // too.
                Assert.Equal(new long[] { 1, 1, 2 }, new[] { Count("DOWNLOAD_LOG"), Count("PRODUCT_STORE_EVALUATOR"), Count("PRODUCT_STOCKTAKING_WEIGH_TWO") });

                Assert.Equal("S", DbBLL.insertBlanking(new List<ZyStoreTasteTempModel> {
                    new ZyStoreTasteTempModel { PRODUCT_ID = "P1", PRODUCT_NAME = "粥", TASTE = "辣", ORDER_ID = "O1", CORNET = "2", POSTING_DATE = now.Date },
                    new ZyStoreTasteTempModel { PRODUCT_ID = "P2", ORDER_ID = "O2", POSTING_DATE = now.Date } }).flag);
                var temp = new List<ZyStoreTasteTemp>();
                Assert.Equal("S", DbBLL.selectFeedingTemp(ref temp).flag);
                ZyStoreTasteTemp first = temp.Find(t => t.orderId == "O1");
                Assert.Equal(new[] { "P1", "粥", "辣", "2" }, new[] { first.productId, first.productName, first.taste, first.cornet });
                Assert.Equal(now.Date, first.postingDate);

                // The second argument is SQL text appended as a condition, so it starts with "
                // and".
                Assert.Equal("S", DbBLL.deleteTenpData("ZY_STORE_TASTE_TEMP", " and ORDER_ID = 'O1'").flag);
                DbBLL.selectFeedingTemp(ref temp);
                Assert.Equal("O2", Assert.Single(temp).orderId);
                // the prep rows go with the condition DbBLL documents
                Assert.Equal("S", DbBLL.deleteTenpData("ZY_STORE_TASTE_TEMP", " and BLANKING_ID = ''").flag);
                DbBLL.selectFeedingTemp(ref temp);
                Assert.Empty(temp);
                // An unknown table yields "F" instead of an exception.
                Assert.Equal("F", DbBLL.deleteTenpData("NO_SUCH_TABLE", "").flag);
            }
        }

        [Fact]
        public void IpStatusIsSForAListeningPortAndFForAClosedOne()
        {
            // Port 0 lets the OS choose a free port, which is read back from LocalEndpoint. After
            // Stop the same port is closed, so the second check expects "F".
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            try
            {
                Assert.Equal("S", DbBLL.getIPSatusData("127.0.0.1", port).flag);
            }
            finally
            {
                listener.Stop();
            }
            Assert.Equal("F", DbBLL.getIPSatusData("127.0.0.1", port).flag);
        }
    }
}
