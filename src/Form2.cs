using System;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

namespace Quick
{
    /// <summary>
    /// 氏名リスト: edits table namelist, which Form1_Activated creates and reads into the 氏名 box.
    /// </summary>
    public partial class Form2 : Form
    {
        public Form2()
        {
            InitializeComponent();
        }

        private void Form2_Load(object sender, EventArgs e)
        {
            SQLiteConnection SQL1 = new SQLiteConnection(Form1.strCon);
            SQL1.Open();
            try
            {
                SQLiteCommand Command1 = new SQLiteCommand("select name from namelist order by no asc;", SQL1);
                SQLiteDataReader Reader1 = Command1.ExecuteReader();
                while (Reader1.Read())
                {
                    dataGridView1.Rows.Add(Convert.ToString(Reader1["name"]));
                }
                Reader1.Close();
            }
            finally
            {
                SQL1.Close();
            }
        }

        /// <summary>
        /// Rewrites namelist from the grid, numbered 1, 2, 3 … in the order shown, without empty rows.
        /// </summary>
        private void Form2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Commits a name still being typed; a refused one keeps the cell's earlier value.
            dataGridView1.EndEdit();

            SQLiteConnection SQL1 = new SQLiteConnection(Form1.strCon);
            SQL1.Open();
            try
            {
                SQLiteCommand Command1 = new SQLiteCommand("delete from namelist", SQL1);
                Command1.ExecuteNonQuery();

                int no = 1;
                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    string name = Convert.ToString(r.Cells[0].Value);
                    if (name != "")
                    {
                        Command1 = new SQLiteCommand("insert into namelist values(@no, @name)", SQL1);
                        Command1.Parameters.AddWithValue("@no", no++);
                        Command1.Parameters.AddWithValue("@name", name);
                        Command1.ExecuteNonQuery();
                    }
                }
            }
            finally
            {
                SQL1.Close();
            }

            // Form1_Activated reloads the 氏名 box; under Mono the main window is not activated
            // again when this one closes.
            foreach (Form1 form1 in Application.OpenForms.OfType<Form1>())
            {
                form1.Form1_Activated(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Names end up in the comma-separated export, so a comma is refused as in Form1's grid.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.FormattedValue.ToString().Contains(","))
            {
                MessageBox.Show("カンマは入力できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
            }
        }
    }
}
