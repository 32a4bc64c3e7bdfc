using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Deployer = STL_Deployer.STL_Deployer;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class FormTests
    {
        //中心化前の頂点。2つの面。中心化後にX軸上・Z軸上の頂点と、角度πの頂点を含む
        static readonly double[][] Vertices =
        {
            new[] { 4.5, 1, -0.5 }, new[] { 1, -1, 1.0 }, new[] { 3.5, -1, 0.5 },
            new[] { 2, -3, 1.5 }, new[] { 5, -2, 0.5 }, new[] { 3, -1, 0.75 },
        };

        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        //フォームを開き、ユーザーと同じく入力・選択して変換ボタンを押す
        static string[] Convert(string input, string format, string axis, string mode)
        {
            using (Deployer form = new Deployer())
            {
                form.Show();
                Find<RadioButton>(form, format).Checked = true;
                Find<RadioButton>(form, axis).Checked = true;
                Find<RadioButton>(form, mode).Checked = true;
                Find<TextBox>(form, "Input_txt").Text = input;

                bool message_closed = false;
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    {
                        open.Close();
                        message_closed = true;
                    }
                };
                timer.Start();
                Find<Button>(form, "button1").PerformClick();
                timer.Stop();
                Assert.True(message_closed);
                return File.ReadAllLines(Path.Combine(Path.GetDirectoryName(input), "mesh_deployed.stl"));
            }
        }

        static double[] Centre()
        {
            return Enumerable.Range(0, 3).Select(i => (Vertices.Max(v => v[i]) + Vertices.Min(v => v[i])) / 2.0).ToArray();
        }

        //出力のvertex行をexpectedと比べる
        static void AssertVertices(string[] output, Func<double, double, double, double[]> expected)
        {
            double[] c = Centre();
            double[][] got = output.Where(l => l.StartsWith("vertex")).Select(l => l.Split(' ').Skip(1).Select(double.Parse).ToArray()).ToArray();
            Assert.Equal(Vertices.Length, got.Length);
            for (int i = 0; i < Vertices.Length; i++)
            {
                double[] want = expected(Vertices[i][0] - c[0], Vertices[i][1] - c[1], Vertices[i][2] - c[2]);
                for (int k = 0; k < 3; k++)
                    Assert.Equal(want[k], got[i][k], 9);
            }
        }

        [Fact]
        public void Form_opens_with_its_icon()
        {
            using (Deployer form = new Deployer())
            {
                form.Show();
                Assert.True(form.Visible);
                Assert.IsType<System.Drawing.Icon>(new ComponentResourceManager(typeof(Deployer)).GetObject("$this.Icon"));
            }
        }

        [Fact]
        public void Output_path_is_suggested_in_the_input_folder()
        {
            using (Deployer form = new Deployer())
            {
                string dir = Path.GetDirectoryName(LibraryTests.Temp("band.stl"));
                Find<TextBox>(form, "Input_txt").Text = Path.Combine(dir, "band.stl");
                Assert.Equal(Path.Combine(dir, "band_deployed.stl"), Find<TextBox>(form, "Output_txt").Text);
                Find<TextBox>(form, "Input_txt").Text = Path.Combine(dir, "PART.STL");
                Assert.Equal(Path.Combine(dir, "PART_deployed.stl"), Find<TextBox>(form, "Output_txt").Text);
            }
        }

        [Fact]
        public void Dropped_file_lands_in_the_input_box()
        {
            using (Deployer form = new Deployer())
            {
                TextBox input_txt = Find<TextBox>(form, "Input_txt");
                string path = LibraryTests.Temp("drop.stl");
                DataObject files = new DataObject(DataFormats.FileDrop, new[] { path });

                DragEventArgs enter = new DragEventArgs(files, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                Raise(form, "Input_txt_DragEnter", input_txt, enter);
                Assert.Equal(DragDropEffects.Copy, enter.Effect);
                DragEventArgs text = new DragEventArgs(new DataObject(DataFormats.Text, "drop.stl"), 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy);
                Raise(form, "Input_txt_DragEnter", input_txt, text);
                Assert.Equal(DragDropEffects.None, text.Effect);

                Raise(form, "Input_txt_DragDrop", input_txt, new DragEventArgs(files, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.Equal(path, input_txt.Text);
                Assert.Equal(Path.Combine(Path.GetDirectoryName(path), "drop_deployed.stl"), Find<TextBox>(form, "Output_txt").Text);
            }
        }

        //フォームの非公開イベントハンドラを呼ぶ
        static void Raise(Deployer form, string handler, object sender, DragEventArgs e)
        {
            typeof(Deployer).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new[] { sender, e });
        }

        [Fact]
        public void Ascii_stl_is_deployed_around_z()
        {
            string input = LibraryTests.Temp("mesh.stl");
            List<string> lines = new List<string> { "solid mesh" };
            for (int f = 0; f < 2; f++)
            {
                lines.Add("  facet normal 0 0 1");
                lines.Add("    outer loop");
                for (int v = 0; v < 3; v++)
                    lines.Add("      vertex " + string.Join(" ", Vertices[f * 3 + v]));
                lines.Add("    endloop");
                lines.Add("  endfacet");
            }
            lines.Add("endsolid mesh");
            File.WriteAllLines(input, lines);

            string[] output = Convert(input, "Input_Ascii", "Z_axis", "Deply");

            Assert.Equal(2, output.Count(l => l == "facet normal 1 0 0"));
            AssertVertices(output, (x, y, z) =>
            {
                double r = Math.Sqrt(x * x + y * y);
                return new[] { 0.0, r == 0 ? 0 : r * (y < 0 ? -1 : 1) * Math.Acos(x / r), z };
            });
        }

        [Fact]
        public void Binary_stl_is_turned_to_r_theta_z_around_x()
        {
            string input = LibraryTests.Temp("mesh.stl");
            using (BinaryWriter writer = new BinaryWriter(File.Create(input)))
            {
                writer.Write(new byte[80]);
                writer.Write(2u);
                for (int f = 0; f < 2; f++)
                {
                    foreach (float n in new float[] { 1, 0, 0 })
                        writer.Write(n);
                    for (int v = 0; v < 3; v++)
                        foreach (double p in Vertices[f * 3 + v])
                            writer.Write((float)p);
                    writer.Write((ushort)0);
                }
            }

            string[] output = Convert(input, "Input_binaly", "X_axis", "R_theta_Z_trans");

            Assert.Equal(2, output.Count(l => l == "facet normal 0 0 1"));
            AssertVertices(output, (x, y, z) =>
            {
                double r = Math.Sqrt(z * z + y * y);
                return new[] { x, r == 0 ? 0 : r * (z < 0 ? -1 : 1) * Math.Acos(y / r), r };
            });
        }
    }
}
