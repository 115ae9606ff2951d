/*
 * Copies a J1939Parameter list into a DataTable shown in the grid, lets the user edit, add and
 * delete rows, and builds a new list from the table only when OK is pressed. ParametersList stays
 * null if the form closes any other way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CAN_расходомер
{
    /// <summary>
    /// Редактирование базы данных параметров J1939
    /// </summary>
    public partial class ParametersConfig : Form
    {
        private DataTable ParametersTable;

        /// <summary>
        /// Инициализация формы
        /// </summary>
        /// <param name="parametersList">База данных параметров</param>
        public ParametersConfig(List<J1939Parameter> parametersList)
        {
            InitializeComponent();

            // The column order must match the row indexes read in btOK_Click; the defaults give a
            // new row valid values, such as a coefficient of 1.
            ParametersTable = new DataTable();
            ParametersTable.Columns.Add(new DataColumn("Имя", typeof(string)) { AllowDBNull = false, DefaultValue = "" });
            ParametersTable.Columns.Add(new DataColumn("PGN", typeof(UInt16)) { AllowDBNull = false, DefaultValue = 0 });
            ParametersTable.Columns.Add(new DataColumn("Байт", typeof(byte)) { AllowDBNull = false, DefaultValue = 0 });
            ParametersTable.Columns.Add(new DataColumn("Кол-во", typeof(byte)) { AllowDBNull = false, DefaultValue = 0 });
            ParametersTable.Columns.Add(new DataColumn("Коэффициент", typeof(float)) { AllowDBNull = false, DefaultValue = 1 });
            ParametersTable.Columns.Add(new DataColumn("Смещение", typeof(float)) { AllowDBNull = false, DefaultValue = 0 });

            if (parametersList != null)
            {
                foreach (var param in parametersList)
                {
                    // Values go in by position, in the column order above.
                    ParametersTable.Rows.Add(param.Name, param.PGN, param.ByteNum, param.ByteCnt, param.Coeff, param.Offset);
                }
            }
            ParametersView.DataSource = ParametersTable;
            // The name column takes up whatever width is left.
            ParametersView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Отредактированная база данных параметров
        /// </summary>
        public List<J1939Parameter> ParametersList { get; private set; }

        private void btOK_Click(object sender, EventArgs e)
        {
            ParametersList = new List<J1939Parameter>();
            foreach (DataRow row in ParametersTable.Rows)
            {
                // A row in the Deleted state can't be read by index, so it is skipped.
                if (row.RowState == DataRowState.Deleted)
                    continue;
                ParametersList.Add(new J1939Parameter
                {
                    Name = (string)row[0],
                    PGN = (UInt16)row[1],
                    ByteNum = (byte)row[2],
                    ByteCnt = (byte)row[3],
                    Coeff = (float)row[4],
                    Offset = (float)row[5]
                });
            }
            // btOK has no preset DialogResult, so the form closes only here, after the list is
            // built.
            DialogResult = DialogResult.OK;
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            ParametersTable.Rows.Add();
            // The new row is last, because the grid shows no blank add row, and focus moves to its
            // name cell.
            ParametersView.CurrentCell = ParametersView.Rows[ParametersView.Rows.Count - 1].Cells[0];
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            // Deleting through the bound DataRowView changes the table itself, not just the grid.
            if (ParametersView.CurrentRow != null)
                ((DataRowView)ParametersView.CurrentRow.DataBoundItem).Delete();
        }

        private void ParametersView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Cancel keeps the cell in edit mode until the user enters a value of the column's
            // type.
            e.Cancel = true;
            MessageBox.Show("Введите корректное значение", Properties.Resources.MyName,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
