/*
 * View model behind the message box window. The button constructor checks the text, loads
 * localized button captions and sets which buttons show. The hyperlink constructor builds on it
 * and splits the text around the link. The caption-only constructor builds an alert with no
 * buttons or commands. Each command records its outcome in Result and sets DialogResult to true
 * for OK and Yes, false for No and Cancel. Overloads that take an ImageSource only add
 * ApplicationIcon after chaining.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Melvemex.Apps.PresentationFramework.Commands;
using Melvemex.Apps.PresentationFramework.MVVM;

namespace Melvemex.Apps.PresentationFramework.Windows
{
    public sealed class MessageBoxViewModel : BaseViewModel
    {
        /// <summary>
        /// Set only by the hyperlink constructor, and RequestNavigate passes it to Process.Start.
        /// </summary>
        private readonly string _navigateUri;

        public MessageBoxViewModel(string messageBoxText, string caption, MessageBoxButton button, ImageSource applicationIcon) : this(messageBoxText, caption, button)
        {
            ApplicationIcon = applicationIcon;
        }

        public MessageBoxViewModel(string messageBoxText, string caption, MessageBoxButton button)
        {
            if (string.IsNullOrWhiteSpace(messageBoxText))
            {
                throw new ArgumentNullException(nameof(messageBoxText));
            }

            // A null caption becomes an empty title here, unlike the caption-only constructor,
            // which rejects it.
            WindowTitle = caption ?? string.Empty;
            MessageText = messageBoxText;

            LoadStrings();

            // Each of the four MessageBoxButton values has a case, so YesNoCancel, for example,
            // shows Yes, No and Cancel.
            switch (button)
            {
                case MessageBoxButton.OK:
                    HasOkButton = true;
                    break;
                case MessageBoxButton.OKCancel:
                    HasOkButton = true;
                    HasCancelButton = true;
                    break;
                case MessageBoxButton.YesNo:
                    HasYesButton = true;
                    HasNoButton = true;
                    break;
                case MessageBoxButton.YesNoCancel:
                    HasYesButton = true;
                    HasNoButton = true;
                    HasCancelButton = true;
                    break;
            }

            // All four commands exist whatever buttons show, and the Has flags decide which are
            // visible.
            YesCommand = new RelayCommand(Yes);
            NoCommand = new RelayCommand(No);
            OkCommand = new RelayCommand(Ok);
            CancelCommand = new RelayCommand(Cancel);
            SizetoContent = SizeToContent.Height;
        }

        public MessageBoxViewModel(string messageBoxText, string caption, ImageSource applicationIcon) : this(messageBoxText, caption)
        {
            ApplicationIcon = applicationIcon;
        }

        /// <summary>
        /// Alert form: it runs no LoadStrings and sets no flags or commands, so no button caption
        /// is set and the caption must be non-blank.
        /// </summary>
        public MessageBoxViewModel(string messageBoxText, string caption)
        {
            if (string.IsNullOrWhiteSpace(messageBoxText))
            {
                throw new ArgumentNullException(nameof(messageBoxText));
            }
            if (string.IsNullOrWhiteSpace(caption))
            {
                throw new ArgumentNullException(nameof(caption));
            }

            WindowTitle = caption;
            MessageText = messageBoxText;
            SizetoContent = SizeToContent.WidthAndHeight;
        }

        public MessageBoxViewModel(string messageBoxText, string caption, MessageBoxButton button, string navigateUri, string hyperlinkText, ImageSource applicationIcon) : this(messageBoxText, caption, button, navigateUri, hyperlinkText)
        {
            ApplicationIcon = applicationIcon;
        }

        /// <summary>
        /// Runs after the button constructor, then replaces MessageText with the part before the
        /// link.
        /// </summary>
        public MessageBoxViewModel(string messageBoxText, string caption, MessageBoxButton button, string navigateUri, string hyperlinkText) : this(messageBoxText, caption, button)
        {
            _navigateUri = navigateUri;

            // "Read {0} now." splits into "Read " and " now.", and text without "{0}" stays whole
            // with empty after-link text. Anything after a second "{0}" is dropped.
            string[] parts = messageBoxText.Split(new string[] { "{0}" }, StringSplitOptions.None);

            MessageText = parts[0];
            MessageTextAfterLink = parts.Length > 1 ? parts[1] : string.Empty;
            HyperlinkText = hyperlinkText;
            HasHyperlink = true;

            RequestNavigateCommand = new RelayCommand(RequestNavigate);
            SizetoContent = SizeToContent.Height;
        }

        public ICommand OkCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public ICommand YesCommand { get; private set; }

        public ICommand NoCommand { get; private set; }

        public ICommand RequestNavigateCommand { get; private set; }

        public bool HasOkButton { get; private set; }

        public bool HasCancelButton { get; private set; }

        public bool HasYesButton { get; private set; }

        public bool HasNoButton { get; private set; }

        public string MessageText { get; }

        public string HyperlinkText { get; }

        public string MessageTextAfterLink { get; }

        public bool HasHyperlink { get; }

        /// <summary>
        /// Stays MessageBoxResult.None, its default value, until a command runs.
        /// </summary>
        public MessageBoxResult Result { get; private set; }

        /// <summary>
        /// Each constructor sets it: Height for button and hyperlink boxes, WidthAndHeight for
        /// alerts.
        /// </summary>
        public SizeToContent SizetoContent { get; set; }

        public string CancelButtonText { get; private set; }

        public string NoButtonText { get; private set; }

        public string OkButtonText { get; private set; }

        public string YesButtonText { get; private set; }

        /// <summary>
        /// Cancel and No both set DialogResult false, and only Result tells them apart.
        /// </summary>
        private void Cancel()
        {
            Result = MessageBoxResult.Cancel;
            DialogResult = false;
        }

        private void LoadStrings()
        {
            // Captions come from the project's localized resources, so button text follows the UI
            // culture.
            YesButtonText = Properties.Resources.YES;
            NoButtonText = Properties.Resources.NO;
            OkButtonText = Properties.Resources.OK;
            CancelButtonText = Properties.Resources.CANCEL;
        }

        private void No()
        {
            Result = MessageBoxResult.No;
            DialogResult = false;
        }

        private void Ok()
        {
            Result = MessageBoxResult.OK;
            DialogResult = true;
        }

        private void RequestNavigate()
        {
            // Opens the address with the shell's default handler, and PresentationService checks
            // the Uri before it builds this view model.
            Process.Start(_navigateUri);
        }

        private void Yes()
        {
            Result = MessageBoxResult.Yes;
            DialogResult = true;
        }
    }
}
