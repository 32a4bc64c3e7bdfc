// Stand-in for the package ExcelDataReader.DataSet, which the registry does not serve:
// AsDataSet and its two configuration classes, with only the members that Sollalin calls.
using System;
using System.Data;

namespace ExcelDataReader
{
    public class ExcelDataSetConfiguration
    {
        public Func<IExcelDataReader, ExcelDataTableConfiguration> ConfigureDataTable { get; set; }
    }

    public class ExcelDataTableConfiguration
    {
        public bool UseHeaderRow { get; set; }
    }

    public static class ExcelDataReaderExtensions
    {
        //シートごとにDataTableを作り、シート名を付けてDataSetに入れる
        public static DataSet AsDataSet(this IExcelDataReader reader, ExcelDataSetConfiguration configuration)
        {
            DataSet ret_set = new DataSet();
            do
            {
                DataTable sheet = new DataTable(reader.Name);
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    sheet.Columns.Add(null, typeof(object));
                }
                bool header_row = configuration.ConfigureDataTable(reader).UseHeaderRow;
                while (reader.Read())
                {
                    if (header_row)
                    {
                        //1行目を列名にする。空のセルは自動の列名のまま
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string name = Convert.ToString(reader.GetValue(i));
                            if (name != "") sheet.Columns[i].ColumnName = name;
                        }
                        header_row = false;
                        continue;
                    }
                    DataRow row = sheet.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        row[i] = reader.GetValue(i) ?? DBNull.Value;
                    }
                    sheet.Rows.Add(row);
                }
                ret_set.Tables.Add(sheet);
            } while (reader.NextResult());
            return ret_set;
        }
    }
}
