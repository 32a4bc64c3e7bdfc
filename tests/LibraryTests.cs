using System.Data;
using System.IO;
using System.Linq;
using Sollalin;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        static string Temp(string name)
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), name);
        }

        [Fact]
        public void Csv_written_is_read_back_with_and_without_header()
        {
            DataTable table = new DataTable();
            table.Columns.Add("part");
            table.Columns.Add("size");
            table.Rows.Add("bolt", "5");
            table.Rows.Add("nut", "3");

            string with_header = Temp("with_header.csv");
            CSV_DataTable_tools.ConvertDataTableToCsv(table, with_header, true, true);
            DataTable read = CSV_DataTable_tools.csv_to_datatable(with_header, true);
            Assert.Equal(new[] { "part", "size" }, read.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "nut", "3" }, read.Rows[1].ItemArray);

            string no_header = Temp("no_header.csv");
            CSV_DataTable_tools.ConvertDataTableToCsv(table, no_header, false, false);
            read = CSV_DataTable_tools.csv_to_datatable(no_header, false);
            Assert.Equal(2, read.Rows.Count);
            Assert.Equal(new object[] { "bolt", "5" }, read.Rows[0].ItemArray);
            Assert.Equal(new object[] { "nut", "3" }, read.Rows[1].ItemArray);
        }

        [Fact]
        public void Excel_sheets_are_read_with_and_without_header_row()
        {
            string path = Path.Combine("data", "two_sheets.xlsx");

            DataTableCollection tables = excel_to_DataTable_tools.excel_to_DataTableCollection(path, true);
            Assert.Equal(new[] { "parts", "stock" }, tables.Cast<DataTable>().Select(t => t.TableName));
            Assert.Equal(new[] { "part", "size" }, tables["parts"].Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(2, tables["parts"].Rows.Count);
            Assert.Equal("shelf", tables["stock"].Rows[0]["place"]);
            Assert.Equal(12.0, tables["stock"].Rows[0]["count"]);

            tables = excel_to_DataTable_tools.excel_to_DataTableCollection(path, false);
            Assert.Equal(3, tables["parts"].Rows.Count);
            Assert.Equal("part", tables["parts"].Rows[0][0]);
        }
    }
}
