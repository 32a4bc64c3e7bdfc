// Stand-in for Microsoft.VisualBasic.FileIO of the .NET Framework, which Debian's Mono lacks:
// only the members that Sollalin calls, reading and checking real files.
using System;
using System.IO;
using System.Text;

namespace Microsoft.VisualBasic.FileIO
{
    public enum FieldType
    {
        Delimited
    }

    public class FileSystem
    {
        public static bool FileExists(string file)
        {
            return File.Exists(file);
        }
    }

    public class TextFieldParser : IDisposable
    {
        private readonly string[] lines;
        private int next_line;

        public TextFieldParser(string path, Encoding defaultEncoding)
        {
            lines = File.ReadAllLines(path, defaultEncoding);
        }

        public FieldType TextFieldType { get; set; }

        public bool HasFieldsEnclosedInQuotes { get; set; }

        public bool TrimWhiteSpace { get; set; }

        //区切り文字は項目単位の読み込みで使うもの。ReadLineは行をそのまま返す
        public void SetDelimiters(params string[] delimiters)
        {
        }

        //空白でない行が残っていなければtrue
        public bool EndOfData
        {
            get
            {
                for (int i = next_line; i < lines.Length; i++)
                {
                    if (lines[i].Trim().Length > 0)
                        return false;
                }
                return true;
            }
        }

        //次の行をそのまま返す。終わりならnull
        public string ReadLine()
        {
            if (next_line >= lines.Length)
                return null;
            return lines[next_line++];
        }

        public void Close()
        {
            next_line = lines.Length;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
