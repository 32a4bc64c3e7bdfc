using System.Collections.Generic;
using System.IO;

namespace Sollalin
{
    public class File_Folder_lister
    {
        //何処のフォルダ内のどの拡張子のファイルを探すのか
        public static List<string> file_in_folder_list(string search_folder,string target_extension,bool check_sub_folder)
        {
            List<string> ret_list = new List<string>();

            if (check_sub_folder)
            {
                //サブフォルダをチェックする場合1
                var files = Directory.EnumerateFiles(search_folder, "*." + target_extension, SearchOption.AllDirectories);
                foreach (var i in files)
                {
                    ret_list.Add(i);
                }
            }
            else
            {
                //サブフォルダをチェックしない場合　２
                var files = Directory.EnumerateFiles(search_folder, "*." + target_extension);
                foreach (var i in files)
                {
                    ret_list.Add(i);
                }
            }
            return ret_list;
        }
    }
}
