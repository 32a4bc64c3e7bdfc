namespace Sollalin
{
    public class null_accept_arithmetic_operator
    {
        //第1引数が割られる数,第2引数が割る数,nullは除数がnullの場合に返される
        public static double? null_accept_division(double? numerator, double? denominator)
        {
            if (numerator == null && denominator != null)
            {
                //分子はnullだが,分母が存在する場合に返される
                return 0;
            }
            else if (denominator == null | denominator == 0)
            {
                //分母がゼロでもnullが返される
                return null;
            }
            else
            {
                return numerator / denominator;
            }
        }
        public static double null_accept_multiply(double? X, double? Y)
        {
            double ret_num = 0;
            if(X != null && Y != null)
            {
                ret_num = (double)X * (double)Y;
            }

            return ret_num;
        }

        public static double null_accept_subtraction(double? X, double? Y)
        {
            if (X == null)
            {
                X = 0;
            }
            if (Y == null)
            {
                Y = 0;
            }
            return (double)X - (double)Y;
        }


        public static double null_accept_addition(double? X, double? Y)
        {
            if (X == null)
            {
                X = 0;
            }
            if (Y == null)
            {
                Y = 0;
            }
            return (double)X + (double)Y;
        }
    }
}
