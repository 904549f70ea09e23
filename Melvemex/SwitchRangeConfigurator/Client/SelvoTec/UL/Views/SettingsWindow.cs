namespace Melvemex.SwitchRangeConfigurator.Client.SelvoTec.UL.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interactivity;

    public class SettingsWindow : Window, System.Windows.Markup.IComponentConnector
    {
        internal NGHNPOCEDFGEDEKBNIALGLKBOFKDCNNIEPDC.HNAIPBAFNJOIODMHGAMGGNJELMGHNJMABFBA viewModel;

        internal System.Windows.Interactivity.InvokeCommandAction LoadedCommand;

        internal System.Windows.Controls.TextBox txtMountingHeight;

        private bool _contentLoaded;

        public SettingsWindow()
        {
            RuntimeInitializer.EnsureInitialized();
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri(StringTable.Get(2092), System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.viewModel = ((NGHNPOCEDFGEDEKBNIALGLKBOFKDCNNIEPDC.HNAIPBAFNJOIODMHGAMGGNJELMGHNJMABFBA)(target));
            return;
            case 2:
            this.LoadedCommand = ((System.Windows.Interactivity.InvokeCommandAction)(target));
            return;
            case 3:
            this.txtMountingHeight = ((System.Windows.Controls.TextBox)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
