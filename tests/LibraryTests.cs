using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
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
            table.Rows.Add("a,b", "\"x\"");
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
            //1行目も後の行と同じくエスケープを戻す
            Assert.Equal(new object[] { "a,b", "x" }, read.Rows[0].ItemArray);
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

        [Fact]
        public void Mahalanobis_distance_uses_the_inverse_of_the_population_covariance()
        {
            DataTable line = Table(new[] { 1.0 }, new[] { 2.0 }, new[] { 3.0 }, new[] { 4.0 }, new[] { 5.0 });
            Assert.Equal(3 / Math.Sqrt(2), vector_func.Mahalanobis_distance_calc(line, Table(new[] { 6.0 })), 6);

            DataTable plane = Table(new[] { 1.0, 2 }, new[] { 2.0, 1 }, new[] { 3.0, 4 }, new[] { 4.0, 3 }, new[] { 5.0, 5 });
            Assert.Equal(3.374743, vector_func.Mahalanobis_distance_calc(plane, Table(new[] { 4.0, 1 })), 6);
        }

        [Fact]
        public void Determinant_is_expanded_by_cofactors()
        {
            Assert.Equal(-14, vector_func.Determinant_expansion(Table(new[] { 3.0, 8 }, new[] { 4.0, 6 })));
            Assert.Equal(0, vector_func.Determinant_expansion(Table(new[] { 2.0, 0, 1 }, new[] { 1.0, 3, 2 }, new[] { 1.0, 1, 1 })));
            Assert.Equal(-59, vector_func.Determinant_expansion(Table(new[] { 2.0, 1, 3 }, new[] { 0.0, 4, 1 }, new[] { 5.0, 2, 0 })));
        }

        [Fact]
        public void Sigmoid_is_the_logistic_function()
        {
            Assert.Equal(0.5, vector_func.Sigmoid(0));
            Assert.Equal(0.880797, vector_func.Sigmoid(2), 6);
        }

        [Fact]
        public void Debug_writer_names_the_class_and_method()
        {
            TextWriter console = Console.Out;
            StringWriter written = new StringWriter();
            Console.SetOut(written);
            try
            {
                new debugging_tool().now_func_writter();
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("Sollalin.debugging_tool now_func_writter", written.ToString());
        }

        [Fact]
        public void Suiceder_writes_a_batch_file_removing_the_program_folder()
        {
            string comspec = Environment.GetEnvironmentVariable("ComSpec");
            Environment.SetEnvironmentVariable("ComSpec", "/bin/true");
            try
            {
                standard_tools.suiceder();
            }
            finally
            {
                Environment.SetEnvironmentVariable("ComSpec", comspec);
            }
            string folder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            Assert.Equal("timeout 0\r\nrmdir /s /q " + folder + "\r\nrmdir /s /q " + Path.GetTempPath() + @"\temp" + "\r\n",
                File.ReadAllText(Path.GetTempPath() + @"\temp\temp.bat"));
        }

        //行ごとの数値から表を作る
        static DataTable Table(params double[][] rows)
        {
            DataTable table = new DataTable();
            foreach (double cell in rows[0])
                table.Columns.Add();
            foreach (double[] row in rows)
                table.Rows.Add(row.Cast<object>().ToArray());
            return table;
        }
    }
}
