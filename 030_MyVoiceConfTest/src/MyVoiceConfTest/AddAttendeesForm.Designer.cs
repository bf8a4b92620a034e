namespace MyVoiceConfTest
{
    partial class AddAttendeesForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView attendeesListView;
        private System.Windows.Forms.ColumnHeader nameColumnHeader;
        private System.Windows.Forms.ColumnHeader typeColumnHeader;
        private System.Windows.Forms.ColumnHeader addressColumnHeader;
        private System.Windows.Forms.Button addButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.attendeesListView = new System.Windows.Forms.ListView();
            this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.typeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.addressColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.addButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // attendeesListView
            // 
            this.attendeesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumnHeader,
            this.typeColumnHeader,
            this.addressColumnHeader});
            this.attendeesListView.FullRowSelect = true;
            this.attendeesListView.HideSelection = false;
            this.attendeesListView.Location = new System.Drawing.Point(8, 8);
            this.attendeesListView.Name = "attendeesListView";
            this.attendeesListView.Size = new System.Drawing.Size(330, 200);
            this.attendeesListView.TabIndex = 0;
            this.attendeesListView.UseCompatibleStateImageBehavior = false;
            this.attendeesListView.View = System.Windows.Forms.View.Details;
            this.attendeesListView.DoubleClick += new System.EventHandler(this.addButton_Click);
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Text = "Name";
            this.nameColumnHeader.Width = 130;
            // 
            // typeColumnHeader
            // 
            this.typeColumnHeader.Text = "Type";
            this.typeColumnHeader.Width = 90;
            // 
            // addressColumnHeader
            // 
            this.addressColumnHeader.Text = "Address";
            this.addressColumnHeader.Width = 100;
            // 
            // addButton
            // 
            this.addButton.Image = global::MyVoiceConfTest.Properties.Resources.addAttendeeButton;
            this.addButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.addButton.Location = new System.Drawing.Point(238, 216);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(100, 28);
            this.addButton.TabIndex = 1;
            this.addButton.Text = "Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // AddAttendeesForm
            // 
            this.AcceptButton = this.addButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(346, 252);
            this.Controls.Add(this.attendeesListView);
            this.Controls.Add(this.addButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AddAttendeesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Attendees";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddAttendeesForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
