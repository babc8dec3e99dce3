using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using PosCommons.Database;
using PosCommons.Model.UserModel;
using PosCommons.UUID;
using Xunit;

namespace PosCommons.Tests
{
    // A fresh database per test: a temp working folder with its own pos.ini, restored on Dispose.
    public sealed class TempDb : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so this captures the directory from
        /// before the switch to Dir, which Dispose puts back.
        /// </summary>
        private readonly string oldDir = Environment.CurrentDirectory;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "posdb_" + Guid.NewGuid().ToString("N"));

        public TempDb()
        {
            Directory.CreateDirectory(Dir);
            // The scaleId 07 and marketid 123 written here appear in the sale numbers asserted
            // below, for example as "00123" and "07" in the old scheme.
            File.WriteAllText(Path.Combine(Dir, "pos.ini"),
                "[System]\nscaleId=07\nmarketid=123\ndatabase=" + Path.Combine(Dir, "pos.db") + "\n");
            // The current directory is process-wide, so tests using TempDb share one working
            // folder at a time. The code under test is expected to find this pos.ini and database
            // there.
            Environment.CurrentDirectory = Dir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDir;
            // Only IOException is swallowed, for example a database file still held open, so
            // Dispose does not throw for a leftover folder. Other exceptions still propagate.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    public class DatabaseTests
    {
        [Fact]
        public void ParameterisedInsertAndSelectRoundTrip()
        {
            using (new TempDb())
            {
                var db = new DataBase();
                Assert.Equal(1, db.updateData("INSERT INTO UOM(UOM_ID,DESCRIPTION) VALUES (@UOM_ID,@DESCRIPTION)",
                    new[] { new SqlParameter("@UOM_ID", "KG"), new SqlParameter("@DESCRIPTION", "千克'x") }));
                var p = new Dictionary<string, object> { { "uomId", "KG" } };
                Assert.Equal("千克'x", db.GetDataRow("SELECT DESCRIPTION FROM UOM WHERE UOM_ID = @uomId", p)["DESCRIPTION"]);
                // A query with no row gives null rather than throwing, and the list form gives an
                // empty list.
                Assert.Null(db.GetDataRow("SELECT DESCRIPTION FROM UOM WHERE UOM_ID = 'G'"));
                Assert.Empty(db.getDictionaryList("SELECT * FROM UOM WHERE UOM_ID = 'G'"));
            }
        }

        [Fact]
        public void SaleOrderNumbersOnAFreshDatabaseStepByOne()
        {
            using (new TempDb())
            {
                UserLoginModel.PRODUCT_STORE_ID = "S1";
                string first = SetUpUUID.getSaleOrderUUID();
                string second = SetUpUUID.getSaleOrderUUID();
                // prefix, market id padded to 5, scale id, yyMMddHHmmss, 2-digit counter
                Assert.Matches("^SA000S107[0-9]{12}01$", first);
                Assert.EndsWith("02", second);
            }
        }

        [Fact]
        public void OldSchemeNumberStartsAtZeroAndKeepsSixDigits()
        {
            using (new TempDb())
            {
                Assert.Equal("S0012307" + DateTime.Now.ToString("yyMMdd") + "000000", PosCommons.UUID.UUID.getSaleUUID());
                Assert.EndsWith("000001", PosCommons.UUID.UUID.getSaleUUID());
            }
        }

        [Fact]
        public void SaleOrderCounterWrapsAfterThirty()
        {
            using (new TempDb())
            {
                UserLoginModel.PRODUCT_STORE_ID = "S1";
                SetUpUUID.getSaleOrderUUID();
                // The stored counter is set to its top of 30, so the next number starts again at
                // 01.
                new DataBase().update("UPDATE TAKE_NO SET SERIAL_NO = 30 WHERE TYPE_ID = 'SA'");
                Assert.EndsWith("01", SetUpUUID.getSaleOrderUUID());
            }
        }

        [Fact]
        public void TakeNumberWrapsToTheStartOfTheConfiguredRange()
        {
            using (new TempDb())
            {
                string day = DateTime.Now.ToString("yyyyMMdd");
                // On a fresh database the first take number of the day is the day followed by
                // 0201.
                Assert.Equal(day + "0201", SetUpUUID.getTakeNoUUID());
                var db = new DataBase();
                db.update("INSERT INTO ORDER_SORT(TYPE_ID,SERIAL_START,SERIAL_END) VALUES ('SX',300,500)");
                // With SX limited to 300–500 and its counter already at 500, the next number goes
                // back to the range start, 0300.
                db.update("UPDATE TAKE_NO SET SERIAL_NO = 500 WHERE TYPE_ID = 'SX'");
                Assert.Equal(day + "0300", SetUpUUID.getTakeNoUUID());
            }
        }
    }
}
