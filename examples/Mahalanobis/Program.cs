using System;
using System.Data;
using Sollalin;

namespace Mahalanobis
{
    class Program
    {
        //ヘッダー付きの数値のCSVを読み、最後の行のそれより前の行からのマハラノビス距離を表示する
        static void Main(string[] args)
        {
            DataTable group = CSV_DataTable_tools.csv_to_datatable(args[0], true);
            DataTable single = group.Clone();
            single.ImportRow(group.Rows[group.Rows.Count - 1]);
            group.Rows.RemoveAt(group.Rows.Count - 1);

            Console.WriteLine(vector_func.Mahalanobis_distance_calc(group, single));
        }
    }
}
