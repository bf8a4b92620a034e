/*
 * Shows the MessagesModel list in a grid with four fixed columns, with a Clear button that empties
 * the model.
 */
using Common.Model;
using ZalrevelSimulatorAPI;
using System;
using System.Windows.Forms;

namespace Common.View
{
    public partial class MessagesForm : Form
    {
        MessagesModel model;

        public MessagesForm(MessagesModel model)
        {
            this.model = model;
            InitializeComponent();

            // With auto-generation off, only the four columns added below appear, each bound by
            // DataPropertyName to the ExceptionData property of the same name.
            messagesGrid.AutoGenerateColumns = false;
            messagesGrid.RowHeadersVisible = false;
            messagesGrid.AllowUserToAddRows = false;

            DataGridViewColumn col0 = new DataGridViewTextBoxColumn()
            {
                HeaderText = "DateTime",
                Width = 100,
                DataPropertyName = "DateTime"
            };
            messagesGrid.Columns.Add(col0);

            DataGridViewColumn col1 = new DataGridViewTextBoxColumn()
            {
                HeaderText = "Priority",
                Width = 60,
                DataPropertyName = "Priority"
            };
            messagesGrid.Columns.Add(col1);

            DataGridViewColumn col2 = new DataGridViewTextBoxColumn()
            {
                HeaderText = "Message",
                Width = 120,
                DataPropertyName = "Message"
            };

            messagesGrid.Columns.Add(col2);
            // Fill makes the Parameters column take the width left over by the three fixed-width
            // columns.
            DataGridViewColumn col3 = new DataGridViewTextBoxColumn()
                {
                    HeaderText = "Parameters",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    DataPropertyName = "Parameters"
                };
            messagesGrid.Columns.Add(col3);
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            model.Clear();
        }

        private void MessagesForm_Load(object sender, EventArgs e)
        {
            // Binding to the model's list makes later Add and Clear calls update the grid with no
            // further code.
            messagesGrid.DataSource = model.GetBindingData();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void messagesGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (messagesGrid.Rows.Count > 0)
            {
                // New entries are inserted at index 0, so selecting the first cell keeps the
                // newest message current and in view.
                messagesGrid.CurrentCell = messagesGrid.Rows[0].Cells[0];
            }
        }
    }
}
