/*
 * Converts an STL mesh into a flattened or cylindrical-coordinate copy, driven from a Windows
 * Forms window. The input path, typed or dropped, sets a default output path. Pressing the button
 * reads the file into a one-column DataTable, either through the CSV helper for ASCII input or by
 * rendering binary facets as ASCII lines. Every vertex is then moved relative to the centre of the
 * vertex bounding box and re-expressed around the chosen axis, facet normals are replaced with a
 * fixed direction, and the table is written to the output path.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Sollalin;

namespace STL_Deployer
{
    public partial class STL_Deployer : Form
    {
        public STL_Deployer()
        {
            InitializeComponent();
        }

        private void Input_txt_TextChanged(object sender, EventArgs e)
        {
            // Keeps the input's directory and swaps a trailing ".stl" (any letter case) for
            // "_deployed.stl", so work\part.STL becomes work\part_deployed.stl.
            string Output=Path.GetDirectoryName(Input_txt.Text)+Path.DirectorySeparatorChar+Regex.Replace(Path.GetFileName(Input_txt.Text),@"\.STL$", @"_deployed.stl",RegexOptions.IgnoreCase);
            Output_txt.Text = Output;
        }


        private void Input_txt_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            // Each path overwrites the text box, so when several files are dropped only the last
            // one stays; setting Text also runs Input_txt_TextChanged, which fills in the output
            // path.
            for (int i = 0; i < files.Length; i++)
            {
                string path = files[i];
                Input_txt.Text = path;
            }
 
        }

        private void Input_txt_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted, with the copy cursor; anything else is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void STL_Deployer_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the file read-only, renders it as ASCII STL text through GetText, then closes the
        /// stream.
        /// </summary>
        private string LoadBinaryFile(string filePath)
        {
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            string stl_text = GetText(fileStream);

            fileStream.Close();
            return stl_text;
        }

        /// <summary>
        /// Walks the binary STL layout chunk by chunk: an 80-byte header, a 4-byte facet count,
        /// then for each facet twelve 4-byte floats (the normal and three vertices) and a 2-byte
        /// attribute. Each chunk becomes one fragment in str_list, and joining the fragments with
        /// no separator yields ASCII STL lines.
        /// </summary>
        private string GetText(FileStream fileStream)
        {
            FileInfo fileInformation = new FileInfo(Input_txt.Text);
            long Filelen = fileInformation.Length;
            // Every chunk is at least 2 bytes long, so the number of chunks never exceeds
            // length/2+1; this bounds both the progress bar and str_list.
            this.progressBar1.Maximum = (int)Filelen/2+1;
            int str_num=0;

            int skip_count = 0;
            string[] str_list = new string[(int)Filelen/2+1];
            string ret_str = string.Empty;

            byte[] buffer = new byte[80];
            while (fileStream.Position < fileStream.Length)        {

                int Trans_length = 0;
                // skip_count numbers the float chunks of a facet from 1 to 12; on the 13th step it
                // reads the 2-byte attribute and resets to 0, giving 50 bytes per facet.
                if (str_num >= 2)
                {
                    skip_count++;
                    if (skip_count % 13 != 0)
                    {
                        Trans_length = 4;
                    }
                    else
                    {
                        Trans_length = 2;
                        skip_count = 0;
                    }



                }
                else if (str_num == 1)
                {
                    Trans_length = 4;
                }else
                {
                    Trans_length = 80;
                }

                fileStream.Read(buffer, 0, Trans_length);

                string str_tmp = BitConverter.ToString(buffer,0,Trans_length);
 

                // Header, count and attribute chunks (skip_count 0) are dropped; float chunks
                // start empty, and their keyword and value are appended below.
                if(0 <= skip_count  && skip_count <= 12)
                {
                    str_tmp = "";
                 }
 

                // Chunk 1 starts the normal line; chunk 4 opens the loop and, like chunks 7 and
                // 10, starts a vertex line.
                if (skip_count == 1)
                {
                    str_tmp = "facet normal";
                }

                if (skip_count == 4)
                {
                    str_tmp = "  outer loop"+"\n";
                }

                
                if (skip_count == 4 ||skip_count == 7 ||skip_count == 10)
                {
                    str_tmp = str_tmp + "vertex";
                }


                // Only 4-byte chunks after the header and count hold floats; each value is
                // appended after a space, so chunks 1 to 3 yield "facet normal nx ny nz".
                if (str_num >= 2 && Trans_length == 4 )
                {
                    float outnum = BitConverter.ToSingle(buffer, 0);
                    str_tmp = str_tmp + " " + outnum.ToString();
                }

                this.progressBar1.Value = str_num;


                // Chunks 3, 6, 9 and 12 end the normal line and the three vertex lines; chunk 12
                // also closes the loop and the facet.
                if (skip_count == 3 || skip_count == 6 || skip_count == 9 || skip_count == 12)
                {
                    str_tmp = str_tmp + "\n";
                }

                if (skip_count == 12)
                {
                    str_tmp = str_tmp + "                endloop"+ "\n" + "               endfacet" + "\n";
                }
                
                str_list[str_num] = str_tmp;


                str_num++;
            }

            // The header slot, emptied above, is replaced with a fixed solid line; entries never
            // filled stay null, and string.Join treats them as empty.
            str_list[0] = "solid Visualization Toolkit generated SLA File" + "\n";
  

            ret_str = string.Join("", str_list);
            ret_str = ret_str + "endsolid";

            return ret_str;
        }


        /// <summary>
        /// The axis buttons share one group, so only one is checked and axis ends up as X, Y or Z.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string axis="";
            if (X_axis.Checked) axis="X";
            if (Y_axis.Checked) axis="Y";
            if (Z_axis.Checked) axis="Z";


            string filepath = Input_txt.Text;
            DataTable Data_tbl = new DataTable();

            this.progressBar1.Maximum = 10;
            this.progressBar1.Minimum = 0;
            this.progressBar1.Value = 1;
            // ASCII input is loaded through the CSV helper; the code below reads only column 0 of
            // each row.
            if (Input_Ascii.Checked) Data_tbl = CSV_DataTable_tools.csv_to_datatable(filepath, false);

            if (Input_binaly.Checked)
            {
                string stl_text = LoadBinaryFile(filepath);
                // Each text line becomes one row in a single unnamed column, matching the column-0
                // access used below.
                string[] stl_lines = stl_text.Split('\n');
                Data_tbl.Columns.Add();
                foreach(string line in stl_lines) {
                    DataRow row = Data_tbl.NewRow();
                    row[0] = line;
                    Data_tbl.Rows.Add(row);
                 }
            }
            this.progressBar1.Value = 4;


            double max_x, min_x, max_y, min_y, max_z, min_z;
            double center_x, center_y, center_z;

            // Each call rescans every row; the centre is the midpoint of the bounding box, so x
            // values from -2 to 6 give center_x 2.
            max_x = get_XYZ_min_max(Data_tbl, "max_x");
            min_x = get_XYZ_min_max(Data_tbl, "min_x");
            max_y = get_XYZ_min_max(Data_tbl, "max_y");
            min_y = get_XYZ_min_max(Data_tbl, "min_y");
            max_z = get_XYZ_min_max(Data_tbl, "max_z");
            min_z = get_XYZ_min_max(Data_tbl, "min_z");

            center_x = (max_x + min_x) / 2.0;
            center_y = (max_y + min_y) / 2.0;
            center_z = (max_z + min_z) / 2.0;

            foreach (DataRow row in Data_tbl.Rows)
            {
                bool flg = true;
                string oldstr = row[0].ToString();

                // Leading spaces are stripped so that the keyword checks and the rewritten line
                // start at the keyword; the indentation is not restored.
                while (flg && oldstr.Length > 0)
                {
                    if (oldstr.Substring(0, 1) == " ")
                    {
                        oldstr = oldstr.Substring(1, oldstr.Length - 1);
                    }
                    else
                    {
                        flg = false;
                    }
                }

                double x_pos_old = 0, y_pos_old = 0, z_pos_old = 0;
                double r, theta,  x_pos2 = 0, y_pos2 = 0,z_pos2 = 0;
                string RepStr_clm = "";

                if (oldstr.IndexOf("vertex") >= 0) {
                    // The last three space-separated tokens are taken as x, y and z, shifted so
                    // that the bounding-box centre becomes the origin.
                    string[] xyz = oldstr.Split(' ');
                    int num_p = xyz.Length;
                    x_pos_old = double.Parse(xyz[num_p - 3]) -center_x;
                    y_pos_old = double.Parse(xyz[num_p - 2]) -center_y;
                    z_pos_old = double.Parse(xyz[num_p - 1]) -center_z;
                    // r is the distance from the chosen axis through the centre, measured in the
                    // plane of the other two coordinates.
                    if (axis=="Z")
                    {
                        r = Math.Sqrt(x_pos_old * x_pos_old + y_pos_old * y_pos_old);
                    }else if (axis == "X")
                    {
                        r = Math.Sqrt(z_pos_old * z_pos_old + y_pos_old * y_pos_old);
                    }else if (axis == "Y")
                    {
                        r = Math.Sqrt(x_pos_old * x_pos_old + z_pos_old * z_pos_old);
                    }
                    else
                    {
                        r = 0;
                    }

                    if (r != 0)
                    {
                        // The acos angle, signed by the third coordinate into (-π, π], is
                        // multiplied by r, so the stored theta is an arc length. For axis Z, the
                        // relative vertex (0, 1, 5) gives r 1 and theta π/2 ≈ 1.571, so the output
                        // is (1, 1.571, 5).
                        if (R_theta_Z_trans.Checked)
                        {
                            if (axis == "Z")
                            {
                                theta = r * (y_pos_old < 0 ? -1 : 1) * Math.Acos(x_pos_old / r);
                                x_pos2 = r;
                                y_pos2 = theta;
                                z_pos2 = z_pos_old;
                            }
                            else if (axis == "X")
                            {
                                theta = r * (z_pos_old < 0 ? -1 : 1) * Math.Acos(y_pos_old / r);
                                x_pos2 = x_pos_old;
                                y_pos2 = theta;
                                z_pos2 = r;

                            }else if (axis == "Y")
                            {
                                theta = r * (x_pos_old < 0 ? -1 : 1) * Math.Acos(z_pos_old / r);
                                x_pos2 = theta;
                                y_pos2 = y_pos_old;
                                z_pos2 = r;
                            }
                            else
                            {
                                theta = 0;
                                x_pos2 = 0; y_pos2 = 0; z_pos2 = 0;
                            }
                        }

                        // The surface is unrolled around the axis onto a plane: the arc length r·θ
                        // becomes one coordinate, the axial coordinate is kept, and the third is
                        // set to 0. For axis Z, the relative vertex (-2, 0, 3) gives r 2 and
                        // acos(-1) = π, so the output is (0, 2π ≈ 6.283, 3).
                        if (Deply.Checked)
                        {

                            if (axis == "Z")
                            {
                                theta = (y_pos_old < 0 ? -1 : 1) * Math.Acos(x_pos_old / r);
                                x_pos2 = 0;
                                y_pos2 = r * theta;
                                z_pos2 = z_pos_old;
                            }
                            else if (axis == "X")
                            {
                               theta = (z_pos_old < 0 ? -1 : 1) * Math.Acos(y_pos_old / r);
                               x_pos2 = x_pos_old;
                               y_pos2 = r * theta;
                               z_pos2 = 0;
                            }
                            else if (axis == "Y")
                            {
                                theta =(x_pos_old < 0 ? -1 : 1) * Math.Acos(z_pos_old / r);
                                x_pos2 = r * theta;
                                y_pos2 = y_pos_old;
                                z_pos2 = 0;
                            }
                            else
                            {
                                theta = 0;
                                x_pos2 = 0; y_pos2 = 0; z_pos2 = 0;
                            }
                        }
                    }
                    else
                    {
                        // Vertices with r 0 lie on the axis, where acos would divide by zero.
                        theta = 0;
                        //軸上の頂点は軸方向の座標だけを残す
                        if (axis == "Z") z_pos2 = z_pos_old;
                        if (axis == "X") x_pos2 = x_pos_old;
                        if (axis == "Y") y_pos2 = y_pos_old;
                    }

                    xyz[num_p - 3] = x_pos2.ToString();
                    xyz[num_p - 2] =  y_pos2.ToString();
                    xyz[num_p -1] = z_pos2.ToString();
                    RepStr_clm = string.Join(" ", xyz);
                }else if (oldstr.IndexOf("facet normal") >= 0)
                {
                    // The parsed normal is not used: it is overwritten with +X for axis Z and with
                    // +Z for axes X and Y.
                    if (axis == "Z") RepStr_clm = "facet normal 1 0 0";
                    if (axis == "X") RepStr_clm = "facet normal 0 0 1";
                    if (axis == "Y") RepStr_clm = "facet normal 0 0 1";
  

                }
                else
                {
                    // Loop, facet-end and solid lines pass through unchanged apart from the
                    // stripped indentation.
                    RepStr_clm = oldstr;
                }


                row[0] = RepStr_clm;

            }
            this.progressBar1.Value = 9;
            // The rewritten table is written through the CSV helper to the path currently shown in
            // Output_txt.
            CSV_DataTable_tools.ConvertDataTableToCsv(Data_tbl, this.Output_txt.Text, false, false);
            this.progressBar1.Value = 10;
            MessageBox.Show("変換ファイルを出力しました");
        }

        /// <summary>
        /// Scans every row whose text contains "vertex" and returns the one extent named by
        /// ret_type, such as "max_x" or "min_z"; any other ret_type gives 0. With no vertex rows
        /// the maxima stay double.MinValue and the minima double.MaxValue.
        /// </summary>
        private static double get_XYZ_min_max(DataTable Data_tbl,string ret_type)
        {
            double max_x = double.MinValue, min_x = double.MaxValue;
            double max_y = double.MinValue, min_y = double.MaxValue;
            double max_z = double.MinValue, min_z = double.MaxValue;



            foreach (DataRow row in Data_tbl.Rows)
            {

                string oldstr = row[0].ToString();
                if (oldstr.IndexOf("vertex") >= 0)
                {
                    double x_pos, y_pos, z_pos;

                    string[] xyz = oldstr.Split(' ');
                    int num_p = xyz.Length;
                    x_pos = double.Parse(xyz[num_p - 3]);
                    y_pos = double.Parse(xyz[num_p - 2]);
                    z_pos = double.Parse(xyz[num_p - 1]);

                    if (x_pos > max_x) max_x = x_pos;
                    if (x_pos < min_x) min_x = x_pos;
                    if (y_pos > max_y) max_y = y_pos;
                    if (y_pos < min_y) min_y = y_pos;
                    if (z_pos > max_z) max_z = z_pos;
                    if (z_pos < min_z) min_z = z_pos;
                }

            }
            double ret_value = 0;
            if (ret_type == "max_x")
            {
                ret_value = max_x;
            }else if (ret_type == "min_x")
            {
                ret_value = min_x;
            }
            else if (ret_type == "max_y")
            {
                ret_value = max_y;
            }
            else if (ret_type == "min_y")
            {
                ret_value = min_y;
            }
            else if (ret_type == "max_z")
            {
                ret_value = max_z;
            }
            else if (ret_type == "min_z")
            {
                ret_value = min_z;
            }

            return ret_value;
        }
    }
}
