// Stand-in for the store's user-interface library (SimStore), which is not part of this code base.
// Plain WinForms screens over the store client (Lannoro.Client.LannoroManager): the options window
// (last synchronization, browse, register, synchronize, import), the support material window and the
// message box service, found through a service locator and a view locator.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Input;
using Lannoro.Client;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;

namespace SimStore
{
    public static class Config
    {
        public static void InitializeLocators()
        {
            // A factory: under Mono the service's WPF enum types load only when it is asked for.
            ServiceLocator.Instance.Register<IMessageBoxService>(() => new MessageBoxService());
            ViewModelLocator.Instance.Register<OptionsViewModel>(() => new OptionsView());
        }
    }

    public interface IMessageBoxService
    {
        DialogResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage image);
    }

    public class ServiceLocator
    {
        public static ServiceLocator Instance { get; } = new ServiceLocator();
        private readonly Dictionary<Type, Func<object>> services = new Dictionary<Type, Func<object>>();

        public void Register<T>(Func<object> createService) { services[typeof(T)] = createService; }
        public T GetService<T>() { return (T)services[typeof(T)](); }
    }

    public interface IView
    {
        object DataContext { get; set; }
        void BringIntoView();
        void Close();
        void ShowModal();
    }

    public class ViewModelLocator
    {
        public static ViewModelLocator Instance { get; } = new ViewModelLocator();
        private readonly Dictionary<Type, Func<IView>> views = new Dictionary<Type, Func<IView>>();

        public void Register<T>(Func<IView> createView) { views[typeof(T)] = createView; }
        public IView CreateView<T>() { return views[typeof(T)](); }
    }

    internal class MessageBoxService : IMessageBoxService
    {
        // The WPF and WinForms button and icon enums share their values.
        public DialogResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            return MessageBox.Show(text, caption, (MessageBoxButtons)button, (MessageBoxIcon)image);
        }
    }

    public class Command : ICommand
    {
        private readonly Action execute;
        public Command(Action execute) { this.execute = execute; }
        public event EventHandler CanExecuteChanged { add { } remove { } }
        public bool CanExecute(object parameter) { return true; }
        public void Execute(object parameter) { execute(); }
    }

    public class OptionsViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler RequestClose;

        public string LastSynchronization { get { return LannoroManager.GetLastSynced(); } }

        public ICommand BrowseCommand { get { return new Command(() => Process.Start(LannoroManager.BrowseUrl)); } }
        public ICommand RegisterCommand { get { return new Command(() => Process.Start(LannoroManager.RegisterUrl + LannoroManager.DeviceId())); } }
        public ICommand SynchronizeCommand { get { return new Command(Synchronize); } }
        public ICommand ImportCommand { get { return new Command(Import); } }
        public ICommand CloseCommand { get { return new Command(() => RequestClose?.Invoke(this, EventArgs.Empty)); } }

        private void Synchronize()
        {
            LannoroManager.SyncStart(scenarios => SyncAnswer.Yes);
            Result result;
            int progress;
            string currentFile;
            List<string> failed;
            while ((result = LannoroManager.SyncTick(out progress, out currentFile, out failed)) == Result.SyncInProgress)
            {
                Thread.Sleep(100);
            }
            Report("Synchronize", result);
        }

        private void Import()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Scenario bundles (*.scx)|*.scx" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Report("Import", LannoroManager.ImportScenarios(dialog.FileName));
                }
            }
        }

        private void Report(string action, Result result)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("LastSynchronization"));
            if (result != Result.Ok)
            {
                MessageBox.Show(action + ": " + result, "SimStore", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }

    internal class OptionsView : Form, IView
    {
        private readonly Label lastSynchronization = new Label { AutoSize = true, Location = new Point(12, 12) };
        private OptionsViewModel viewModel;

        public OptionsView()
        {
            Text = "SimStore";
            ClientSize = new Size(360, 90);
            Controls.Add(lastSynchronization);
            string[] names = { "Browse", "Register", "Synchronize", "Import", "Close" };
            for (int i = 0; i < names.Length; i++)
            {
                string name = names[i];
                Button button = new Button { Text = name, Location = new Point(12 + i * 68, 50), Width = 64 };
                button.Click += (s, e) => Command(name).Execute(null);
                Controls.Add(button);
            }
            FormClosed += (s, e) => viewModel.CloseCommand.Execute(null);
        }

        private ICommand Command(string name)
        {
            switch (name)
            {
                case "Browse": return viewModel.BrowseCommand;
                case "Register": return viewModel.RegisterCommand;
                case "Synchronize": return viewModel.SynchronizeCommand;
                case "Import": return viewModel.ImportCommand;
                default: return viewModel.CloseCommand;
            }
        }

        public object DataContext
        {
            get { return viewModel; }
            set
            {
                viewModel = (OptionsViewModel)value;
                viewModel.PropertyChanged += (s, e) => ShowLastSynchronization();
                ShowLastSynchronization();
            }
        }

        private void ShowLastSynchronization()
        {
            lastSynchronization.Text = "Last synchronization: " + viewModel.LastSynchronization;
        }

        public void BringIntoView() { Activate(); }
        public void ShowModal() { ShowDialog(); }
    }

    /// <summary>Shows a support material file: text files in the window, other files with their program.</summary>
    public class SupportMaterialWindow : Form
    {
        private readonly TextBox content = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };

        public SupportMaterialWindow()
        {
            Text = "Support material";
            ClientSize = new Size(640, 480);
            Controls.Add(content);
        }

        public void Show(string fileName)
        {
            string extension = System.IO.Path.GetExtension(fileName).ToLowerInvariant();
            if (extension == ".txt" || extension == ".xml")
            {
                content.Text = System.IO.File.ReadAllText(fileName);
                Show();
            }
            else
            {
                Process.Start(fileName);
            }
        }
    }
}
