using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sollalin;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        //新しい一時フォルダの中のファイルパス
        internal static string Temp(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name);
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
            Assert.Equal(new[] { "timeout 0", "rmdir /s /q \"" + folder + "\"", "rmdir /s /q \"" + Path.GetTempPath() + @"\temp""" },
                File.ReadAllLines(Path.GetTempPath() + @"\temp\temp.bat"));
        }

        static DataTable Parts()
        {
            DataTable parts = new DataTable();
            parts.Columns.Add("id");
            parts.Columns.Add("part");
            parts.Rows.Add("1", "bolt");
            parts.Rows.Add("2", "nut");
            return parts;
        }

        [Fact]
        public void Outer_join_keeps_keys_of_either_table()
        {
            DataTable first = Parts();
            DataTable second = new DataTable();
            second.Columns.Add("id");
            second.Columns.Add("stock");
            second.Rows.Add("1", "12");
            second.Rows.Add("3", "7");

            DataTable joined = CSV_DataTable_tools.complitely_outer_join(first, second, "id");

            Assert.Equal(new[] { "id", "part", "stock" }, joined.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "1|bolt|12", "2|nut|", "3||7" }, joined.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
        }

        [Fact]
        public void Vlookup_finds_the_value_or_gives_empty()
        {
            Assert.Equal("nut", CSV_DataTable_tools.DataTable_Vlookup(Parts(), "id", "part", "2"));
            Assert.Equal("", CSV_DataTable_tools.DataTable_Vlookup(Parts(), "id", "part", "9"));
        }

        [Fact]
        public void Grid_rows_are_copied_without_the_blank_new_row()
        {
            using (DataGridView grid = new DataGridView())
            {
                grid.Columns.Add("part", "part");
                grid.Columns.Add("size", "size");
                grid.Rows.Add("bolt", "5");
                grid.Rows.Add("nut", null);
                Assert.Equal(3, grid.Rows.Count);

                DataTable table = CSV_DataTable_tools.DataGridView_to_Datatable(grid);

                Assert.Equal(new[] { "bolt|5", "nut|" }, table.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));

                grid.AllowUserToAddRows = false;
                Assert.Equal(2, CSV_DataTable_tools.DataGridView_to_Datatable(grid).Rows.Count);
            }
        }

        [Fact]
        public void Files_of_one_extension_are_listed_with_or_without_sub_folders()
        {
            string folder = Path.GetDirectoryName(Temp("a.txt"));
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            foreach (string name in new[] { "a.txt", "b.csv", Path.Combine("sub", "c.txt") })
                File.WriteAllText(Path.Combine(folder, name), "");

            Assert.Equal(new[] { Path.Combine(folder, "a.txt") }, File_Folder_lister.file_in_folder_list(folder, "txt", false));
            Assert.Equal(new[] { Path.Combine(folder, "a.txt"), Path.Combine(folder, "sub", "c.txt") },
                File_Folder_lister.file_in_folder_list(folder, "txt", true).OrderBy(f => f));
        }

        [Fact]
        public void Parse_gives_the_number_or_null()
        {
            Assert.Equal(12L, tryParse_null.tryParse_or_null("12", (long?)0));
            Assert.Null(tryParse_null.tryParse_or_null("x", (long?)0));
            Assert.Equal(12, tryParse_null.tryParse_or_null("12", (int?)0));
            Assert.Null(tryParse_null.tryParse_or_null("1.5", (int?)0));
            Assert.Equal(1.5m, tryParse_null.tryParse_or_null("1.5", (decimal?)0));
            Assert.Null(tryParse_null.tryParse_or_null("", (decimal?)0));
            Assert.Equal(1.5, tryParse_null.tryParse_or_null("1.5", (double?)0));
            Assert.Null(tryParse_null.tryParse_or_null("x", (double?)0));
        }

        [Fact]
        public void Arithmetic_accepts_null()
        {
            Assert.Equal(2, null_accept_arithmetic_operator.null_accept_division(6, 3));
            Assert.Null(null_accept_arithmetic_operator.null_accept_division(6, null));
            Assert.Null(null_accept_arithmetic_operator.null_accept_division(6, 0));
            Assert.Equal(0, null_accept_arithmetic_operator.null_accept_division(null, 3));
            Assert.Equal(6, null_accept_arithmetic_operator.null_accept_multiply(2, 3));
            Assert.Equal(0, null_accept_arithmetic_operator.null_accept_multiply(null, 3));
            Assert.Equal(-2, null_accept_arithmetic_operator.null_accept_subtraction(null, 2));
            Assert.Equal(5, null_accept_arithmetic_operator.null_accept_addition(5, null));
        }

        public class Point
        {
            public double? X { get; set; }
            public double? Y { get; set; }
        }

        [Fact]
        public void Vectors_of_properties_are_multiplied_and_measured()
        {
            Point a = new Point { X = 1, Y = 2 };
            Point b = new Point { X = 4, Y = 6 };
            Assert.Equal(16, vector_func.vector_dot_product(a, b));
            Assert.Equal(Math.Sqrt(52), vector_func.vector_abs_length(b));
            Assert.Equal(5, vector_func.vector_Euclid_distance(a, b));
        }

        [Fact]
        public void Objects_become_a_table_and_its_column_averages()
        {
            DataTable table = vector_func.vector_list_to_datatable(new List<object> { new Point { X = 1 }, new Point { X = 3, Y = 4 } });
            Assert.Equal(new object[] { "1", "0" }, table.Rows[0].ItemArray);

            DataTable average = vector_func.datatable_to_averate_datatable(table);
            Assert.Equal(new object[] { "2", "2" }, average.Rows[0].ItemArray);
        }

        [Fact]
        public void Tables_and_arrays_convert_both_ways()
        {
            double[,] square = { { 1, 2 }, { 3, 4.5 } };
            Assert.Equal(square, vector_func.Datatable_to_arr(vector_func.arr_to_datatable(square)));

            double[] column = { 1, 2.5, -3 };
            Assert.Equal(column, vector_func.Datatable_to_arr_single(vector_func.arr_to_datatable_single(column)));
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
