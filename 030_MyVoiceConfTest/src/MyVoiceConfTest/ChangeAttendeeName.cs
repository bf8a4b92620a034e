/*
 * Dialog for entering a new participant name: the OK and Cancel buttons carry DialogResult values
 * and are also the form's AcceptButton and CancelButton, so a click, Enter or Escape closes a
 * modal showing with that result.
 */
using System.Windows.Forms;
namespace MyVoiceConfTest
{
    public class ChangeAttendeeName : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label changeAttendeeNameFormNameLabel;
        private System.Windows.Forms.Button changeAttendeeNameFormOKButton;
        private System.Windows.Forms.Button changeAttendeeNameFormCancelButton;
        /// <summary>
        /// Public so code outside the form can read the typed name after the dialog closes.
        /// </summary>
        public System.Windows.Forms.TextBox changeAttendeeNameFormNewAttendeeNameTextBox;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeAttendeeName));
            this.changeAttendeeNameFormNameLabel = new System.Windows.Forms.Label();
            this.changeAttendeeNameFormNewAttendeeNameTextBox = new System.Windows.Forms.TextBox();
            this.changeAttendeeNameFormOKButton = new System.Windows.Forms.Button();
            this.changeAttendeeNameFormCancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // changeAttendeeNameFormNameLabel
            // 
            resources.ApplyResources(this.changeAttendeeNameFormNameLabel, "changeAttendeeNameFormNameLabel");
            this.changeAttendeeNameFormNameLabel.Name = "changeAttendeeNameFormNameLabel";
            // 
            // changeAttendeeNameFormNewAttendeeNameTextBox
            // 
            resources.ApplyResources(this.changeAttendeeNameFormNewAttendeeNameTextBox, "changeAttendeeNameFormNewAttendeeNameTextBox");
            this.changeAttendeeNameFormNewAttendeeNameTextBox.Name = "changeAttendeeNameFormNewAttendeeNameTextBox";
            // 
            // changeAttendeeNameFormOKButton
            // 
            this.changeAttendeeNameFormOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.changeAttendeeNameFormOKButton, "changeAttendeeNameFormOKButton");
            this.changeAttendeeNameFormOKButton.Name = "changeAttendeeNameFormOKButton";
            this.changeAttendeeNameFormOKButton.UseVisualStyleBackColor = true;
            // 
            // changeAttendeeNameFormCancelButton
            // 
            this.changeAttendeeNameFormCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.changeAttendeeNameFormCancelButton, "changeAttendeeNameFormCancelButton");
            this.changeAttendeeNameFormCancelButton.Name = "changeAttendeeNameFormCancelButton";
            this.changeAttendeeNameFormCancelButton.UseVisualStyleBackColor = true;
            // 
            // ChangeAttendeeName
            // 
            this.AcceptButton = this.changeAttendeeNameFormOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.changeAttendeeNameFormCancelButton;
            this.Controls.Add(this.changeAttendeeNameFormCancelButton);
            this.Controls.Add(this.changeAttendeeNameFormOKButton);
            this.Controls.Add(this.changeAttendeeNameFormNewAttendeeNameTextBox);
            this.Controls.Add(this.changeAttendeeNameFormNameLabel);
            this.Name = "ChangeAttendeeName";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public ChangeAttendeeName()
        {
            InitializeComponent();
        }
    }
}
