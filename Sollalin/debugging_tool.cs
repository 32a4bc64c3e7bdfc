using System;
using System.IO;
using System.Reflection;

namespace Sollalin
{
    public class debugging_tool
    {
        #region 簡易出力機能

        //実行ファイル名・クラス名・メソッド名・現在時刻を取得する
        public void now_func_writter()
        {
            //ファイル名を確認したいとき
            string filename = Path.GetFileName(this.GetType().Assembly.Location);

            //名前空間とクラスをフルネームで呼び出したい場合　名前空間.クラス名で呼び出される
            string fullname = this.GetType().FullName;

            //現在実行中のメソッド名を呼出時点で当てはめる
            string methodName = MethodBase.GetCurrentMethod().Name;

            //システム時刻の呼出し
            DateTime dt = DateTime.Now;

            Console.WriteLine(filename + " " + fullname + " " + methodName + " " + dt.ToString());

        }
        #endregion
    }
}
