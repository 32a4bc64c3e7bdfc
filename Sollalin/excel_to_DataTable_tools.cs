using ExcelDataReader;
using System.IO;
using System.Data;

namespace Sollalin
{
    public class excel_to_DataTable_tools
    {
        //エクセルファイルを読み込み、DataSetをreturnする
        public static DataTableCollection excel_to_DataTableCollection(string file_path, bool check_header)
        {
            FileStream fst = new FileStream(file_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            //IExcelDataReaderを用いて読み込みを行う
            var reader = ExcelReaderFactory.CreateReader(fst);

            //各シートの１行目をヘッダーにするかどうか
            var datas = reader.AsDataSet(new ExcelDataSetConfiguration()
            {
                ConfigureDataTable = (_) => new ExcelDataTableConfiguration()
                {
                    UseHeaderRow = check_header
                }
            });

            fst.Close();
            return datas.Tables;
        }
    }
}
