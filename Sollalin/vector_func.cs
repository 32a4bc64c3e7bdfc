using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Reflection;

namespace Sollalin
{
    public class vector_func
    {
        #region メインメソッド

        //ベクトルの内積Aとベクトルの内積Bを指定して、この２つの内積を返す
        public static double vector_dot_product(object X, object Y)
        {
            double ret_num = 0;

            List<string> prop_name_list = new List<string>();

            //X型の次元を確認
            foreach (PropertyInfo prop in X.GetType().GetProperties())
            {
                prop_name_list.Add(prop.Name);
            }

            //X * Yを次元ごとに掛け算して、加算してく
            foreach (string prop_name in prop_name_list)
            {
                double? X_value = null;
                double? Y_value = null;

                PropertyInfo obj_prop = X.GetType().GetProperty(prop_name);
                if (!(obj_prop.GetValue(X) == null))
                {
                    X_value = tryParse_null.tryParse_or_null(obj_prop.GetValue(X).ToString(), X_value);
                }
                if (!(obj_prop.GetValue(Y) == null))
                {
                    Y_value = tryParse_null.tryParse_or_null(obj_prop.GetValue(Y).ToString(), Y_value);
                }
                ret_num += null_accept_arithmetic_operator.null_accept_multiply(X_value, Y_value);
            }

            return ret_num;
        }



        //ベクトルの絶対値を返す
        public static double vector_abs_length(object X)
        {
            double ret_num = 0;

            List<string> prop_name_list = new List<string>();

            //X型の次元を確認
            foreach (PropertyInfo prop in X.GetType().GetProperties())
            {
                prop_name_list.Add(prop.Name);
            }
            //X * Xを次元ごとに掛け算して、加算してく
            foreach (string prop_name in prop_name_list)
            {
                double? X_value = null;
                PropertyInfo obj_prop = X.GetType().GetProperty(prop_name);
                if (!(obj_prop.GetValue(X) == null))
                {
                    X_value = tryParse_null.tryParse_or_null(obj_prop.GetValue(X).ToString(), X_value);
                }
                ret_num += null_accept_arithmetic_operator.null_accept_multiply(X_value, X_value);
            }

            return Math.Sqrt(ret_num);
        }


        //２つのベクトルのユークリッド距離を返す
        public static double vector_Euclid_distance(object X, object Y)
        {
            double ret_num = 0;

            List<string> prop_name_list = new List<string>();

            //X型の次元を確認
            foreach (PropertyInfo prop in X.GetType().GetProperties())
            {
                prop_name_list.Add(prop.Name);
            }
            //X - Yを次元ごとに引き算して、差の平方数を積算
            foreach (string prop_name in prop_name_list)
            {
                double? X_value = null;
                double? Y_value = null;
                PropertyInfo obj_prop = X.GetType().GetProperty(prop_name);
                if (!(obj_prop.GetValue(X) == null))
                {
                    X_value = tryParse_null.tryParse_or_null(obj_prop.GetValue(X).ToString(), X_value);
                }
                if (!(obj_prop.GetValue(Y) == null))
                {
                    Y_value = tryParse_null.tryParse_or_null(obj_prop.GetValue(Y).ToString(), Y_value);
                }
                ret_num += Math.Pow(null_accept_arithmetic_operator.null_accept_subtraction(X_value, Y_value), 2);
            }

            return Math.Sqrt(ret_num);
        }

        #endregion

        #region　クラスオブジェクトをDataTableオブジェクトに変換
        public static DataTable vector_list_to_datatable(List<object> vector_list)
        {
            //戻り地のデータテーブル
            DataTable ret_tbl = new DataTable();

            //列要素の作成 Vectorの次元を確認
            List<string> prop_name_list = new List<string>();
            foreach (PropertyInfo prop in vector_list[0].GetType().GetProperties())
            {
                ret_tbl.Columns.Add(prop.Name);
                //プロパティの名前をしっかり記憶しておく
                prop_name_list.Add(prop.Name);
            }

            foreach (object obj in vector_list)
            {
                DataRow add_row = ret_tbl.NewRow();
                foreach (string prop_name in prop_name_list)
                {
                    //型番変換用の文字列
                    string value_str = "";

                    PropertyInfo obj_prop = obj.GetType().GetProperty(prop_name);
                    if (!(obj_prop.GetValue(obj) == null))
                    {
                        if (obj_prop.GetValue(obj).ToString() != null)
                        {
                            value_str = obj_prop.GetValue(obj).ToString();
                        }
                    }
                    if (value_str == "")
                    {
                        value_str = "0";
                    }


                    add_row[prop_name] = double.Parse(value_str);
                }
                ret_tbl.Rows.Add(add_row);
            }

            return ret_tbl;
        }
        #endregion

        #region datatable平均値算出
        public static DataTable datatable_to_averate_datatable(DataTable vector_list)
        {
            //戻り地のデータテーブル
            DataTable ret_tbl = new DataTable();

            //列要素の作成 
            foreach (DataColumn colimuns in vector_list.Columns)
            {
                string colimun_str = colimuns.ColumnName;
                ret_tbl.Columns.Add(colimun_str);
            }

            DataRow adddrow = ret_tbl.NewRow();
            foreach (DataColumn column in vector_list.Columns)
            {
                string column_name = column.ColumnName;
                List<double> column_list = new List<double>();
                foreach (DataRow row in vector_list.Rows)
                {
                    double? value = null;
                    value = tryParse_null.tryParse_or_null(row[column_name].ToString(), value);
                    if (value != null)
                    {
                        column_list.Add((double)value);
                    }
                }
                //0除算回避
                if(column_list.Count == 0)
                {
                    adddrow[column_name] = 0;
                }
                else
                {
                    adddrow[column_name] = column_list.Average();
                }
            }
            ret_tbl.Rows.Add(adddrow);
            return ret_tbl;
        }
        #endregion

        #region Calc Vector PBLの内容を精査する！

        #region マハラノビス距離を算出する
        //マハラノビス距離を算出する
        public static double Mahalanobis_distance_calc(DataTable vector_group,DataTable vector_single)
        {
            //平均ベクトルを算出する,平均ベクトルを減じた、ベクトルの塊を算出
            DataTable vector_group_average = datatable_to_averate_datatable(vector_group);
            DataTable vector_group_bias = vector_group.Copy();
            
            foreach(DataColumn columns in vector_group_bias.Columns)
            {
                int column_num = vector_group_bias.Columns.IndexOf(columns);
                foreach(DataRow row in vector_group_bias.Rows)
                {
                    int row_num = vector_group_bias.Rows.IndexOf(row);

                    double? a = null;
                    a = tryParse_null.tryParse_or_null(vector_group.Rows[row_num][column_num].ToString(),a);

                    double? b = null;
                    b = tryParse_null.tryParse_or_null(vector_group_average.Rows[0][column_num].ToString(),b);

                    
                    vector_group_bias.Rows[row_num][column_num] = null_accept_arithmetic_operator.null_accept_subtraction(a, b);
                }
            }

            //平均の偏移を待とめる
            DataTable vector_avergae_bias = new DataTable();

            DataRow add_row = vector_avergae_bias.NewRow();

            foreach(DataColumn column in vector_group_average.Columns)
            {
                string column_name = column.ColumnName;
                vector_avergae_bias.Columns.Add(column_name);
                double? A = null;
                A = tryParse_null.tryParse_or_null(vector_group_average.Rows[0][column_name].ToString(), A);
                double? B = null;
                B = tryParse_null.tryParse_or_null(vector_single.Rows[0][column_name].ToString(), B);

                add_row[column_name] = null_accept_arithmetic_operator.null_accept_subtraction(A, B);
            }
            vector_avergae_bias.Rows.Add(add_row);

            #region 転置行列への変換

            //ここから転置行列化の作業を行う
            DataTable vector_avergae_bias_T = new DataTable();
            vector_avergae_bias_T.Columns.Add();

            foreach(DataColumn column in vector_avergae_bias.Columns)
            {
                string column_name = column.ColumnName;
                
                DataRow Ttable_Row = vector_avergae_bias_T.NewRow();
                Ttable_Row[0] = vector_avergae_bias.Rows[0][column_name];
                vector_avergae_bias_T.Rows.Add(Ttable_Row);

            }
            #endregion

            int bias_length = vector_group_bias.Columns.Count;


            //分散共分散行列の算出
            DataTable covariance_matrix = new DataTable();
            double sigma_evaluate(int row_num, int col_num)
            {
                List<double> value_list = new List<double>();

                foreach (DataRow row in vector_group_bias.Rows)
                {
                    int row_index = vector_group_bias.Rows.IndexOf(row);

                    double? value1 = null;
                    value1 = tryParse_null.tryParse_or_null(vector_group_bias.Rows[row_index][row_num].ToString(), value1);

                    double? value2 = null;
                    value2 = tryParse_null.tryParse_or_null(vector_group_bias.Rows[row_index][col_num].ToString(), value2);

                    double value3 = null_accept_arithmetic_operator.null_accept_multiply(value1, value2);
                    value_list.Add(value3);
                }

                double ave_value1 = value_list.Average();
                return ave_value1;
            }


            DataTable Inverse_matrix(DataTable input_tbl)
            {
                DataTable ret_tbl = input_tbl.Copy();
                
                double determinant = Determinant_expansion(covariance_matrix);

                for (int row = 0; row < ret_tbl.Rows.Count; row++)
                {
                    for (int col = 0; col < ret_tbl.Columns.Count; col++)
                    {
                        //余因子行列の転置を行列式で割る　1x1は1/a
                        double cofactor = 1;
                        if (ret_tbl.Rows.Count > 1)
                        {
                            cofactor = Math.Pow(-1, row + col) * Determinant_expansion(Submatrix(input_tbl, col, row));
                        }
                        ret_tbl.Rows[row][col] = cofactor / determinant;
                    }
                }
                return ret_tbl;
            }


            //分散共分散行列
            #region 分散共分散行列生成までの手順　完了！
            //ここからX11,X12,X21,X22をそれぞれ計算して行く
            //X11　just Sigma
            //X12 * Y21 = Sigma

            for (int row = 0; row < bias_length; row++)
            {
                covariance_matrix.Columns.Add();
            }
            for (int row = 0; row < bias_length; row++)
            {
                covariance_matrix.Rows.Add();
            }
            foreach (DataRow row in covariance_matrix.Rows)
            {
                int row_num = covariance_matrix.Rows.IndexOf(row);

                foreach (DataColumn column in covariance_matrix.Columns)
                {
                    int column_num = covariance_matrix.Columns.IndexOf(column);

                    //シグマ値を求める
                    double value = sigma_evaluate(row_num, column_num);
                    covariance_matrix.Rows[row_num][column_num] = value;
                }
            }
            #endregion
            #endregion
            #region 分散共分散行列逆行列化

            DataTable covariance_matrix_inverse = Inverse_matrix(covariance_matrix);

            #endregion


            //マハラノビス距離計算のための行列式を算出
            double[,] vector_avergae_bias_T_arr = Datatable_to_arr(vector_avergae_bias_T);
            double[,] vector_avergae_bias_arr = Datatable_to_arr(vector_avergae_bias);
            double[,] covariance_matrix_inverse_arr = Datatable_to_arr(covariance_matrix_inverse);


            return Math.Sqrt(Matrix_multiplication_Matrix(Matrix_multiplication_Matrix(vector_avergae_bias_arr, covariance_matrix_inverse_arr), vector_avergae_bias_T_arr)[0, 0]);
        }

        #region 配列の行列式の計算

        //行列のDatatableの逆行列を求めるためのメソッド

        //余因子展開を行う関数
        public static double Determinant_expansion(DataTable input_tbl)
        {
            DataTable check_tbl = input_tbl.Copy();

            int columun_count = check_tbl.Columns.Count;
            int row_count = check_tbl.Rows.Count;
            if (columun_count != row_count)
            {
                Console.WriteLine("DataTableの形状が不正です．");
                throw new ArithmeticException();
            }
            else
            {
                double ret_value_2 = 0;
                if (columun_count == 1)
                {
                    ret_value_2 = double.Parse(input_tbl.Rows[0][0].ToString());
                }
                else
                {
                    List<double> ret_value_1 = new List<double>();
                    foreach (DataRow row in input_tbl.Rows)
                    {
                        //この関数の仕組みを利用して再帰的に決定値を算出する
                        int row_num = input_tbl.Rows.IndexOf(row);

                        DataTable Sub_tbl = Submatrix(input_tbl, row_num, 0);
                        
                        double pivot = double.Parse(input_tbl.Rows[row_num][0].ToString());
                        double act_value = Math.Pow(-1, row_num % 2) * pivot * Determinant_expansion(Sub_tbl);

                        ret_value_1.Add(act_value);

                    }
                    ret_value_2 = ret_value_1.Sum();

                }
                return ret_value_2;



            }
        }


        //Determonant_expansionの下請け
        private static DataTable Submatrix(DataTable input_tbl, int row_num, int col_num)
        {
            DataTable ret_tbl = input_tbl.Copy();

            //行列matrix[i][j]の要素matrix[i][j]に対応する小行列を取得する
            ret_tbl.Columns.RemoveAt(col_num);
            ret_tbl.Rows.RemoveAt(row_num);

            return ret_tbl;
        }
        #endregion


        //defoutのDatatable to 配列
        public static double[,] Datatable_to_arr(DataTable input_tbl)
        {

            //アウトプット用の配列を生成
            int row_count = input_tbl.Rows.Count;
            int col_count = input_tbl.Columns.Count;
            double[,] ret_arr = new double[row_count, col_count];

            for (int col = 0; col < input_tbl.Columns.Count; col++)
            {
                for (int row = 0; row < input_tbl.Rows.Count; row++)
                {
                    ret_arr[row, col] = double.Parse(input_tbl.Rows[row][col].ToString());
                }
            }
            return ret_arr;
        }


        //defoutのデータタイプの配列操作2
        public static DataTable arr_to_datatable(double[,] input_arr)
        {
            int row_count = input_arr.GetLength(0);
            int col_Count = input_arr.GetLength(1);

            DataTable ret_tbl = new DataTable();

            for (int col = 0; col < col_Count; col++)
            {
                ret_tbl.Columns.Add();
            }

            for (int row = 0; row < row_count; row++)
            {
                DataRow add_row = ret_tbl.NewRow();
                for (int col = 0; col < col_Count; col++)
                {
                    add_row[col] = input_arr[row, col];
                }
                ret_tbl.Rows.Add(add_row);
            }
            return ret_tbl;
        }


        //defoutのデータタイプの配列操作2
        public static DataTable arr_to_datatable_single(double[] input_arr)
        {
            int col = input_arr.Length;

            DataTable ret_tbl = new DataTable();
        
            ret_tbl.Columns.Add();
            for (int row = 0; row < col; row++)
            {
                DataRow add_row = ret_tbl.NewRow();
                add_row[0] = input_arr[row];
                ret_tbl.Rows.Add(add_row);
            }
            return ret_tbl;
        }

        //defoutのDatatable to 配列
        public static double[] Datatable_to_arr_single(DataTable input_tbl)
        {

            //アウトプット用の配列を生成
            double[] ret_arr = new double[input_tbl.Rows.Count];

            for (int col = 0; col < input_tbl.Columns.Count; col++)
            {
                for (int row = 0; row < input_tbl.Rows.Count; row++)
                {
                    double? value = null;
                    value = tryParse_null.tryParse_or_null(input_tbl.Rows[row][col].ToString(),value);
                    if (value == null)
                    {
                        value = 0;
                    }
                    ret_arr[row] = (double)value;
                }
            }
            return ret_arr;
        }



        //2次配列同士を掛け算する
        //2次配列ならなんでもできちゃうんだなこれが


        private static double[,] Matrix_multiplication_Matrix(double[,] X, double[,] Y)
        {
            double[,] ret_mat = new double[X.GetLength(0), Y.GetLength(1)];
            for (int i = 0; i < X.GetLength(0); i++)
                for (int j = 0; j < Y.GetLength(1); j++)
                    for (int k = 0; k < X.GetLength(1); k++)
                        ret_mat[i, j] += X[i, k] * Y[k, j];
            return ret_mat;
        }



        #endregion

        #region MahlanobisBoundary

        //シグモイド関数
        public static double Sigmoid(double value)
        {
            double ret_value = 1/ (1 + Math.Exp(-1 * value));

            return ret_value;
        }

        //正規分布を模したボコスコシュアット関数
        public static double ratio_gaussian(double value)
        {
            double ret_value = Math.Exp(-Math.Pow((value -1),2)/2);
            return ret_value;
        }


        //対数正規分布を模したボコスコシュアット
        public static double log_gaussian(double base_value, double anti_value)
        {
            if(anti_value == 0)
            {
                return 0;
            }
            if(base_value == 0)
            {
                return 0;
            }
            double ret_value = Math.Exp(-Math.Pow(((Math.Log(anti_value,base_value))-1), 2) / 2);
            return ret_value;
        }


        #endregion
    }
}
