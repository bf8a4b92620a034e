using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace LanviviaCommonResources
{
	/// <summary>
	/// A message box with OK, Cancel and a "remember" check box. When the box is checked, the answer is kept
	/// in the registry under the given name and the box is not shown again: showMeModal gives the kept answer.
	/// </summary>
	public class MessageBoxWithCheckbox : Form
	{
		const string RegistryPath = @"Software\Zalrevel Medical\MessageBoxWithCheckbox";

		private string regKeyName;
		private PictureBox picture = new PictureBox();
		private Label label = new Label();
		private CheckBox check = new CheckBox();
		private Button ok = new Button();
		private Button cancel = new Button();

		public MessageBoxWithCheckbox(Form parent, string regKeyName)
		{
			this.regKeyName = regKeyName;
			Owner = parent;
			StartPosition = parent == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			ClientSize = new Size(420, 150);

			picture.SetBounds(12, 12, 32, 32);
			label.SetBounds(56, 12, 352, 70);
			check.SetBounds(12, 90, 396, 20);
			ok.SetBounds(124, 116, 140, 24);
			cancel.SetBounds(268, 116, 140, 24);
			ok.DialogResult = DialogResult.OK;
			cancel.DialogResult = DialogResult.Cancel;
			AcceptButton = ok;
			CancelButton = cancel;
			Controls.AddRange(new Control[] { picture, label, check, ok, cancel });
		}

		public void set(string title, string text, string okText, string cancelText, string checkText, Icon icon)
		{
			Text = title;
			label.Text = text;
			ok.Text = okText;
			cancel.Text = cancelText;
			check.Text = checkText;
			picture.Image = icon == null ? null : icon.ToBitmap();
		}

		public DialogResult showMeModal()
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryPath))
			{
				object kept = key == null ? null : key.GetValue(regKeyName);
				if (kept is string)
					return (DialogResult)Enum.Parse(typeof(DialogResult), (string)kept);
			}

			DialogResult result = ShowDialog(Owner);
			if (check.Checked)
			{
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
					key.SetValue(regKeyName, result.ToString());
			}
			return result;
		}

		public static void clearAllRegKeys()
		{
			Registry.CurrentUser.DeleteSubKeyTree(RegistryPath, false);
		}
	}
}
