namespace Sollalin
{
    public class tryParse_null
    {
        public static long? tryParse_or_null(string try_str, long? ret_num)
        {
            #region null

            ret_num = null;

            #endregion
            long long_ret_num;
            bool TryResult = long.TryParse(try_str, out long_ret_num);
            if (TryResult)
            {
                ret_num = long_ret_num;
            }
            return ret_num;
        }

        public static int? tryParse_or_null(string try_str, int? ret_num)
        {
            #region null

            ret_num = null;

            #endregion
            int int_ret_num;
            bool TryResult = int.TryParse(try_str, out int_ret_num);
            if (TryResult)
            {
                ret_num = int_ret_num;
            }
            return ret_num;

        }

        public static decimal? tryParse_or_null(string try_str, decimal? ret_num)
        {
            #region null

            ret_num = null;

            #endregion
            decimal decimal_ret_num = new decimal();
            bool TryResult = decimal.TryParse(try_str, out decimal_ret_num);
            if (TryResult)
            {
                ret_num = decimal_ret_num;
            }
            return ret_num;
        }

        //doubleにnullを入れるため関数の前を？で装飾する
        public static double? tryParse_or_null(string try_str, double? ret_num)
        {
            #region null

            ret_num = null;

            #endregion
            double double_ret_num;
            bool TryResult = double.TryParse(try_str, out double_ret_num);
            if (TryResult)
            {
                ret_num = double_ret_num;
            }

            return ret_num;
        }
    }
}
