using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Reflection;

namespace Sollalin
{
    public class standard_tools
    {
        //自殺ツール
        public static void suiceder()
        {

            string location_path = Directory.GetParent(Assembly.GetEntryAssembly().Location).ToString();
            List<string> bat_lines = new List<string>();
            bat_lines.Add("timeout 0");
            bat_lines.Add("rmdir /s /q \"" + location_path + "\"");
            bat_lines.Add("rmdir /s /q \"" + Path.GetTempPath() + @"\temp""");
            string bat_path = Path.GetTempPath() + @"\temp\temp.bat";
            //パスを囲む「"」がCSVとして囲み直されないよう、行をそのまま書き出す
            Directory.CreateDirectory(Path.GetDirectoryName(bat_path));
            File.WriteAllLines(bat_path, bat_lines, System.Text.Encoding.GetEncoding("Shift_JIS"));

            ProcessStartInfo processStartInfo = new ProcessStartInfo()
            {
                FileName = System.Environment.GetEnvironmentVariable("ComSpec"), //cmd.exeのパスを取得する
                CreateNoWindow = true, //黒い画面は出さない
                UseShellExecute = false, //シェル機能をオフにする
                Arguments = @"/c """ + bat_path + @"""" // /c は終了するにはcmd.exeに必要な引数 ＠は@の中の\をそのまま文字列として認識する演算子
            };
            System.Diagnostics.Process.Start(processStartInfo);

        }



    }
}
