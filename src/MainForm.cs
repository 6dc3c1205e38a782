/*
 * Loads a keyed word list from wordDic.txt beside the executable into a TextOpe and gives it this
 * form; each button click calls makeKaiwa, and texprintln1 appends one line to the text box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace LoonyPoetA
{
    public partial class MainForm : Form
    {
        private TextOpe textOpe = new TextOpe();

        public MainForm()
        {
            InitializeComponent();
            // The dictionary is loaded once, in the constructor; if the file is missing or a key
            // is not a number, this throws and the form is never built.
            textOpe.setWordDic(loadWordDic(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wordDic.txt")));
            textOpe.setMainForm(this);
        }

        /// <summary>
        /// Reads lines of key, tab, word into one list of words a key.
        /// </summary>
        private Dictionary<int, List<string>> loadWordDic(string path)
        {
            var dic = new Dictionary<int, List<string>>();
            foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
            {
                // Columns after the second are ignored, a line with no tab is skipped, and
                // duplicate words under one key are all kept.
                var cols = line.Split('\t');
                if (cols.Length < 2)
                    continue;
                var key = int.Parse(cols[0]);
                if (!dic.ContainsKey(key))
                    dic[key] = new List<string>();
                dic[key].Add(cols[1]);
            }
            return dic;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            textOpe.makeKaiwa();
        }

        public void texprintln1(string str)
        {
            textBox1.AppendText(str + Environment.NewLine);
        }
    }
}
