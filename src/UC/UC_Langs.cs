/*
 * Edits the shared translation list, which is bound to the grid and mirrors the JSON file at
 * N2703Helper.m_langPath. On load, the grid columns are bound to the shared list before the file
 * is read into it, so the rows appear as soon as the list is filled. Clicking a row copies it into
 * the edit boxes. Saving adds or updates the entry and rewrites the file. Query and delete re-read
 * the file and then refill the list. Closing refills the list from the file.
 */
using Lornenix.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Lornenix.UC
{
    public partial class UC_Langs : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public UC_Langs()
        {
            InitializeComponent();
            // Limits the screen to the document area of the dock panel.
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            this.Load += UC_Langs_Load;
            this.Enter += UC_Langs_Enter;
        }

        private void UC_Langs_Load(object sender, EventArgs e)
        {
            Initial();
        }

        /// <summary>
        /// Styling must run before data loading, because InitialStyle binds the grid to the shared
        /// list that InitialData fills.
        /// </summary>
        private void Initial()
        {
            InitialLangs();

            InitialStyle();

            InitialEvent();

            InitialData();

        }

        private void InitialLangs()
        {
            lblName.Text = N2703Helper.GetLangsText(Model.LangsEnum.Name);
            lblCNname.Text = N2703Helper.GetLangsText(Model.LangsEnum.CN_Name);
            lblENname.Text = N2703Helper.GetLangsText(Model.LangsEnum.EN_Name);
            btnQuery.Text = N2703Helper.GetLangsText(Model.LangsEnum.Query);
            btnAddSave.Text = N2703Helper.GetLangsText(Model.LangsEnum.Save);
            TabText = N2703Helper.GetLangsText(Model.LangsEnum.Language);
        }

        private void InitialData()
        {
            // Any error from reading the file or parsing the JSON is not caught here.
            var data = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Model.N2703Langs>>(System.IO.File.ReadAllText(N2703Helper.m_langPath));
            // A file whose JSON is null leaves the current list as it is.
            if (data == null) return;
            // The shared list is refilled in place rather than replaced, so the grid's DataSource
            // still points at the same object.
            N2703Helper.n2703LangsDatas.Clear();
            data.ForEach(t => N2703Helper.n2703LangsDatas.Add(t));
        }

        private void InitialEvent()
        {
            btnDelete.Click += BtnDelete_Click;
            btnAddSave.Click += BtnAddSave_Click;
            dataGridView1.CellClick += DataGridView1_CellClick;
            btnQuery.Click += BtnQuery_Click;
            this.FormClosing += UC_Langs_FormClosing;
        }

        /// <summary>
        /// Reapplies label and tab texts each time the screen gains focus, so a language switch
        /// made elsewhere shows here. Grid headers are not refreshed.
        /// </summary>
        private void UC_Langs_Enter(object sender, EventArgs e)
        {
            InitialLangs();
        }

        private void UC_Langs_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reloads the shared list from the file, dropping any query filter it held.
            InitialData();
        }

        private void BtnQuery_Click(object sender, EventArgs e)
        {
            string strFind = txtQuery.Text.Trim();
            var data = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Model.N2703Langs>>(System.IO.File.ReadAllText(N2703Helper.m_langPath));
            if (data == null) return;
            // The match is a case-sensitive substring test on Name. An empty box matches every
            // entry.
            var query = data.FindAll(t => t.Name.Contains(strFind));
            N2703Helper.n2703LangsDatas.Clear();
            query.ForEach(t => N2703Helper.n2703LangsDatas.Add(t));
        }

        private void DataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            var row = dataGridView1.CurrentRow;
            if (row == null) return;
            // Uses the bound object behind the current row rather than the clicked cell's value.
            var sys_data = row.DataBoundItem as Model.N2703Langs;
            txtName.Text = sys_data.Name;
            txtCNname.Text = sys_data.CN_Name;
            txtENname.Text = sys_data.EN_Name;
        }

        private void BtnAddSave_Click(object sender, EventArgs e)
        {
            // All three fields are required; whitespace-only input counts as empty.
            if (string.IsNullOrWhiteSpace(txtName.Text) ||
                string.IsNullOrWhiteSpace(txtCNname.Text) ||
                string.IsNullOrWhiteSpace(txtENname.Text))
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(Model.LangsEnum.CheckInput), false);
                return;
            }
            var newData = new Model.N2703Langs()
            {
                Name = txtName.Text.Trim(),
                CN_Name = txtCNname.Text.Trim(),
                EN_Name = txtENname.Text.Trim()
            };
            // Name is the key, matched exactly and case-sensitively after trimming. An existing
            // entry is updated in place and no duplicate is added.
            if (N2703Helper.n2703LangsDatas.Any(t => t.Name == newData.Name))
            {
                var ex_data = N2703Helper.n2703LangsDatas.First(t => t.Name == newData.Name);
                ex_data.CN_Name = newData.CN_Name;
                ex_data.EN_Name = newData.EN_Name;
            }
            else
            {
                N2703Helper.n2703LangsDatas.Add(newData);
            }
            // Forces the grid to re-read every row, so in-place edits to an existing entry become
            // visible.
            N2703Helper.n2703LangsDatas.ResetBindings();
            // The list may hold only a query's matches, so the change is applied to the file's own
            // entries, which are then written back whole.
            var save_data = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Model.N2703Langs>>(System.IO.File.ReadAllText(N2703Helper.m_langPath));
            int index = save_data.FindIndex(t => t.Name == newData.Name);
            if (index < 0)
                save_data.Add(newData);
            else
                save_data[index] = newData;
            System.IO.File.WriteAllText(N2703Helper.m_langPath, Newtonsoft.Json.JsonConvert.SerializeObject(save_data));
            FormMsg.ShowMsg(N2703Helper.GetLangsText(Model.LangsEnum.SaveSuccess), false);
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            var row = dataGridView1.CurrentRow;
            if (row == null)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(Model.LangsEnum.PleaseSelect), false);
                return;
            }
            var sys_data = row.DataBoundItem as Model.N2703Langs;
            // Nothing changes unless the user confirms with OK.
            if (FormMsg.ShowMsgDialog(N2703Helper.GetLangsText(Model.LangsEnum.IsDelete) + sys_data.Name + "?") == DialogResult.OK)
            {
                var data = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Model.N2703Langs>>(System.IO.File.ReadAllText(N2703Helper.m_langPath));
                if (data == null) return;
                // The entry whose Name matches the selected one is removed from the freshly read
                // list. If none matches, neither the file nor the grid changes.
                if (data.RemoveAll(t => t.Name == sys_data.Name) > 0)
                {
                    System.IO.File.WriteAllText(N2703Helper.m_langPath, Newtonsoft.Json.JsonConvert.SerializeObject(data));
                    // The list is refilled from the list that was just written, so grid and file
                    // match.
                    N2703Helper.n2703LangsDatas.Clear();
                    data.ForEach(t => N2703Helper.n2703LangsDatas.Add(t));
                }
            }

        }

        private void InitialStyle()
        {

            // Columns are added by hand and tied to N2703Langs properties through
            // DataPropertyName.
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn()
            {
                HeaderText = N2703Helper.GetLangsText(Model.LangsEnum.Name),
                Name = "Col_Name",
                DataPropertyName = "Name"
            });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn()
            {
                HeaderText = N2703Helper.GetLangsText(Model.LangsEnum.CN_Name),
                Name = "Col_CN_Name",
                DataPropertyName = "CN_Name"
            });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn()
            {
                HeaderText = N2703Helper.GetLangsText(Model.LangsEnum.EN_Name),
                Name = "Col_EN_Name",
                DataPropertyName = "EN_Name"
            });
            ControlHelper.InitialGrid(dataGridView1, true);
            dataGridView1.DataSource = N2703Helper.n2703LangsDatas;
            // Replaces the designer's row header width of 82.
            dataGridView1.RowHeadersWidth = 50;
        }
    }
}
