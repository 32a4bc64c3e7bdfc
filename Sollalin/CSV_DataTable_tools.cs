using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Sollalin
{
    public class CSV_DataTable_tools
    {
        //データテーブルの結合
        private static DataTable dt_combine(DataTable X,DataTable Y)
        {
            DataTable Z = new DataTable();

            //データセットに入れる
            DataSet ds = new DataSet();
            ds.Tables.Add(X);
            ds.Tables.Add(Y);
            ds.Tables.Add(Z);

            //DTからカラムを作成
            foreach(DataColumn i in X.Columns)
            {
                Z.Columns.Add(i);
            }

            //DTからレコードを作成
            foreach(DataRow row in X.Rows)
            {
                Z.Rows.Add(row);
            }

            foreach(DataRow row in Y.Rows)
            {
                DataRow add_row = Z.NewRow();
                foreach(DataColumn colimuns in Y.Columns)
                {
                    add_row[colimuns.ColumnName] = colimuns;
                }
                Z.Rows.Add(add_row);
            }
            return Z;
        }

        //datatableの完全外部結合を実施する
        public static DataTable complitely_outer_join(DataTable Datatable1,DataTable Datatable2,string key_name)
        {
            List<string> colimun_tbl1_list = new List<string>();
            foreach(DataColumn column in Datatable1.Columns)
            {
                string col_name = column.ColumnName;
                colimun_tbl1_list.Add(col_name);
            }

            List<string> colimun_tbl2_list = new List<string>();
            foreach (DataColumn column in Datatable2.Columns)
            {
                string col_name = column.ColumnName;
                colimun_tbl2_list.Add(col_name);
            }


            //return用のデータテーブルを生成する
            DataTable ret_tbl = new DataTable();
            ret_tbl.Columns.Add(key_name);
            foreach(string colname in colimun_tbl1_list)
            {
                if(colname != key_name)
                {
                    ret_tbl.Columns.Add(colname);
                }

            }
            foreach (string colname in colimun_tbl2_list)
            {
                if (colname != key_name)
                {
                    ret_tbl.Columns.Add(colname);
                }

            }
            ret_tbl.Merge(Datatable1, true, MissingSchemaAction.Add);


            //ここから列の追記を行う
            Dictionary<string, int> ret_tbl_dictionary = new Dictionary<string, int>();
            foreach(DataRow row in ret_tbl.Rows)
            {
                int row_index = ret_tbl.Rows.IndexOf(row);
                string keystring = row[key_name].ToString();
                ret_tbl_dictionary.Add(keystring,row_index);
            }

            //check flow
            foreach(DataRow row in Datatable2.Rows)
            {
                string keystring = row[key_name].ToString();
                if (ret_tbl_dictionary.ContainsKey(keystring))
                {
                    //キーが存在する
                    int index = ret_tbl_dictionary[keystring];
                    foreach (string colname in colimun_tbl2_list)
                    {
                        ret_tbl.Rows[index][colname] = row[colname].ToString();
                    }
                }
                else
                {
                    DataRow add_row = ret_tbl.NewRow();
                    foreach (string colname in colimun_tbl2_list)
                    {
                        add_row[colname] = row[colname].ToString();
                    }
                    ret_tbl.Rows.Add(add_row);
                }
            }
            return ret_tbl;
        }

        #region テキストファイルに出力するメソッド
        //テキストファイルに書き出す
        public static void ConvertDataTableToCsv(DataTable dt, String csvPath, Boolean writeHeader ,bool hidden)
        {
            //ディレクトリがない場合は作成する
            string dir_path = System.IO.Path.GetDirectoryName(csvPath);
            if(!Directory.Exists(dir_path))
            {
                System.IO.Directory.CreateDirectory(dir_path);
            }


            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");

            //改行、カンマの除去のためのテンポラリを通す
            System.IO.StreamWriter sw = new System.IO.StreamWriter(csvPath + "temp", false, enc);

            int colCount = dt.Columns.Count;
            int lastColIndex = colCount - 1;

            if (writeHeader)
            {
                for (int i = 0; i < colCount; i++)
                {
                    string field = EncloseDoubleQuotesIfNeed(dt.Columns[i].Caption);
                    //改行はrパレットの特性上　前に置き換えフラグの置き換えフラグを入れる
                    field = field.Replace("\r\n", "\a");
                    field = field.Replace('\n', '\a');
                    field = field.Replace('\r', '\a');
                    field = field.Replace(',', '\b');
                    sw.Write(field);
                    if (lastColIndex > i)
                        sw.Write(',');
                }
                sw.Write("\r\n");
            }

            foreach (DataRow row in dt.Rows)
            {
                for (int i = 0; i < colCount; i++)
                {
                    string field = EncloseDoubleQuotesIfNeed(row[i].ToString());
                    //改行・カンマの処理を個々の文字列単位に置ける
                    field = field.Replace("\r\n", "\a");
                    field = field.Replace('\n', '\a');
                    field = field.Replace('\r', '\a');
                    field = field.Replace(',', '\b');
                    sw.Write(field);
                    if (lastColIndex > i)
                        sw.Write(',');
                }
                sw.Write("\r\n");
            }
            sw.Close();
            sw.Dispose();

            //隠しファイル化する際の挙動を合わせるために、一度削除してから、テンポラリを移動する
            if(Microsoft.VisualBasic.FileIO.FileSystem.FileExists(csvPath))
            {
                //既存の同名ファイルがある場合は削除
                System.IO.File.Delete(csvPath);
            }

            System.IO.File.Move(csvPath + "temp", csvPath);

            if (hidden)
            {
                System.IO.File.SetAttributes(csvPath, System.IO.FileAttributes.Hidden);
            }
        }

        //ファイル書き出し時に西洋文字のカンマなどがないか確認する
        private static string EncloseDoubleQuotesIfNeed(string field)
        {
            if (NeedEncloseDoubleQuotes(field))
                return EncloseDoubleQuotes(field);
            return field;
        }

        //ファイル書き出し時に西洋文字が「をダブルクォーテーション「""」に置き換える
        private static string EncloseDoubleQuotes(string field)
        {
            if (field.IndexOf('"') > -1)
                // 「"」が含まれていた場合は「""」に置き換える
                field = field.Replace("\"", "\"\"");

            return "\"" + field + "\"";
        }

        //ファイル書き出し時に西洋文字を変更すべきかどうか
        private static bool NeedEncloseDoubleQuotes(string field)
        {
            return field.IndexOf('"') > -1 || // 「"」が含まれている
                   field.IndexOf(',') > -1 || // 「,」が含まれている
                   field.IndexOf('\r') > -1 || // 「\r」が含まれている
                   field.IndexOf('\n') > -1 || // 「\n」が含まれている
                   field.StartsWith(" ") ||    // スペースで始まっている
                   field.StartsWith("\t") ||   // TABで始まっている
                   field.EndsWith(" ") ||      // スペースで終わっている
                   field.EndsWith("\t");       // TABで終わっている
        }
        #endregion

        #region テキストに関するデータテーブルの操作
        public static DataTable csv_to_datatable(string csv_path,bool check_header)
        {
            //戻り値のデータテーブル
            DataTable ret_tbl = new DataTable();

            TextFieldParser csv_reader = new TextFieldParser(csv_path, System.Text.Encoding.GetEncoding("Shift_JIS"));
            csv_reader.TextFieldType = FieldType.Delimited;//フィールド形式がデリミタ
            csv_reader.SetDelimiters(",");//コンマをセパレータとする
            csv_reader.HasFieldsEnclosedInQuotes = true;//クォーテーションで囲まれるかも
            csv_reader.TrimWhiteSpace = true;//余計な空白削除

            List<string> header_list = new List<string>();

            #region for first line
            if (check_header)
            {
                //ヘッダー部と見なして文字列を入れる場合
                foreach (string item in csv_reader.ReadLine().Split(','))
                {
                    string str = item.Replace("\a","\r\n");
                    str = str.Replace("\b", ",");
                    ret_tbl.Columns.Add(str);
                    header_list.Add(str);
                }
            }
            else
            {
                //初回行はヘッダー部を生成　データ行は生成しない行の場合
                string[] first_line = csv_reader.ReadLine().Split(',');
                foreach (string item in first_line)
                {
                    ret_tbl.Columns.Add();
                }

                //初回のデータテーブルをレコード数１で入れる
                ret_tbl.Rows.Add(ret_tbl.NewRow());
                for (int i = 0; i < first_line.Count(); i++)
                {
                    ret_tbl.Rows[0][i] = first_line[i].Replace("\a", "\r\n").Replace("\b", ",").Replace("\"","");
                }
            }
            #endregion

            //csv_readerのコースは２回目以降に飛ばされる
            while (!csv_reader.EndOfData)
            {
                string[] line = csv_reader.ReadLine().Split(',');

                int i = 0;

                //データテーブル偽装
                if(line.Length > ret_tbl.Columns.Count)
                {
                    //データテーブルの列をデータ行数にあわせる 

                    int Col_count = line.Length - ret_tbl.Columns.Count;
                    for(int offset =0;offset< Col_count;offset++)
                    {
                        ret_tbl.Columns.Add();
                    }
                }


                //データテーブルに値を入れて行く
                DataRow ret_row = ret_tbl.NewRow();
                foreach (string item in line)
                {
                    string item_str = item.Replace("\a", "\r\n").Replace("\b", ",").Replace("\"","");
                    ret_row[i] = item_str;//行に当てはめる
                    i++;
                }
                ret_tbl.Rows.Add(ret_row);
            }
            csv_reader.Close();
            csv_reader.Dispose();
            return ret_tbl;
        }
        #endregion

        #region データテーブルの中から該当する値をVlookupを参考に探索する(要はExcel脳)
        public static string DataTable_Vlookup(DataTable input_tbl,string search_colmun, string lookup_column, string search_string)
        {
            string ret_value = "";
            foreach(DataRow row in input_tbl.Rows)
            {
                if(row[search_colmun].ToString() == search_string)
                {
                    ret_value = row[lookup_column].ToString();
                    break;
                }
            }
            return ret_value;
        }
        #endregion


        public static System.Data.DataTable DataGridView_to_Datatable(System.Windows.Forms.DataGridView input_dgv)
        {
            //返却用のデータテーブル
            DataTable ret_tbl = new DataTable();
            
            //カラムの追記
            foreach (DataGridViewColumn column in input_dgv.Columns)
            {
                string name = column.Name;
                ret_tbl.Columns.Add(name);
            }

            //レコードの追記
            foreach (DataGridViewRow row in input_dgv.Rows)
            {
                DataRow add_row = ret_tbl.NewRow();
                foreach (DataGridViewColumn column in input_dgv.Columns)
                {
                    string name = column.Name;
                    string value = "";
                    if (row.Cells[name].Value != null)
                    {
                        value = row.Cells[name].Value.ToString();
                    }
                    add_row[name] = value;
                }
                ret_tbl.Rows.Add(add_row);
            }
            #region AllBlank check

            int LastRowIndex = ret_tbl.Rows.Count-1;
            int LastColIndex = ret_tbl.Columns.Count-1;

            if(LastRowIndex >= 1)
                {
                    bool AllBlank = false;
                    for (int i = 0; i <= LastColIndex; i++)
                    {
                        if(ret_tbl.Rows[LastRowIndex][i].ToString() != "")
                        {
                            AllBlank = true;
                            break;
                        }
                    }
                    if(!AllBlank)
                    {
                        ret_tbl.Rows.RemoveAt(LastRowIndex);
                    }
                }
            #endregion
            return ret_tbl;
        }
    }
}
