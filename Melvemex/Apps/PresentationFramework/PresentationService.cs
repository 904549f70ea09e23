/*
 * Shows WPF message boxes and a save-file dialog for callers, and picks an owner for each new
 * window. DialogWindows holds the windows open through this service, plus one passed to a
 * constructor. It supplies the owner for the next window and is what CloseAll and CloseLast act
 * on. When the set gives no window, ApplicationOwnerHandle, a native handle, is used as owner
 * instead. Each Display method builds a MessageBoxViewModel, binds it to a
 * MessageBoxWithHyperlink, sets the owner, tracks the window while it shows and reads the outcome
 * back from the view model.
 */
using Microsoft.Win32;
using Melvemex.Apps.PresentationFramework.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace Melvemex.Apps.PresentationFramework
{
    /// <summary>
    /// Presentation abstraction for Window-related operations.
    /// </summary>
    public class PresentationService : PresentationServiceBase, IPresentationService, IDialogService
    {
        /// <summary>
        /// Dialogs are added just before they show and removed in a finally block, so the set is
        /// kept up to date even when showing throws.
        /// </summary>
        protected readonly HashSet<Window> DialogWindows;
        /// <summary>
        /// Zero means there is no native owner, and SetWindowOwner and DisplaySaveFileDialog then
        /// rely on DialogWindows alone.
        /// </summary>
        protected IntPtr ApplicationOwnerHandle;

        private ImageSource _applicationIcon;

        public PresentationService()
        {
            DialogWindows = new HashSet<Window>();
        }

        public PresentationService(IntPtr applicationOwnerHandle)
        {
            DialogWindows = new HashSet<Window>();
            ApplicationOwnerHandle = applicationOwnerHandle;
        }

        public PresentationService(Window applicationOwner)
        {
            DialogWindows = new HashSet<Window>();
            // The given window joins the set, so it owns new dialogs and CloseAll also closes it.
            DialogWindows.Add(applicationOwner);
        }

        #region Public Methods

        /// <summary>
        /// Gets or sets an image source to be used as the application's icon i.e. seen
        /// on Message Boxes.
        /// </summary>
        public virtual ImageSource ApplicationIcon
        {
            // Read when each view model is built, so a change affects only boxes shown afterwards.
            get => _applicationIcon;               
            set { _applicationIcon = value; }
        }

        public void CloseAll()
        {
            // Enumerable.Reverse buffers the set first, so changes to DialogWindows while windows
            // close cannot break the loop.
            foreach (var window in DialogWindows.Reverse())
            {
                window.Close();
            }
        }

        public void CloseLast()
        {
            // Null when the set is empty, and then nothing is closed.
            var window = DialogWindows.LastOrDefault();
            window?.Close();
        }

        public Window GetLast()
        {
            return DialogWindows.LastOrDefault();
        }

        /// <summary>
        /// Owner order is an explicit handle turned into its WPF window, otherwise the window
        /// LastOrDefault gives from DialogWindows, then the window behind ApplicationOwnerHandle.
        /// file is the suggested name on entry and takes the dialog's FileName on return, whatever
        /// the result.
        /// </summary>
        public bool? DisplaySaveFileDialog(ref string file, string fileDialogFilter, IntPtr owner = default(IntPtr))
        {
            Window ownerWindow;

            if (owner == default(IntPtr))
            {
                ownerWindow = DialogWindows.LastOrDefault();

                if (ownerWindow == null && ApplicationOwnerHandle != IntPtr.Zero)
                {
                    // Null when the handle does not belong to a WPF HwndSource.
                    ownerWindow = GetWPFOwnerWindowFromHandle(ApplicationOwnerHandle);
                }
            }
            else
            {
                ownerWindow = GetWPFOwnerWindowFromHandle(owner);
            }

            var sfd = new SaveFileDialog()
            {
                Filter = fileDialogFilter,
                FileName = file
            };
            var bRes = sfd.ShowDialog(ownerWindow);
            file = sfd.FileName;
            return bRes;
        }

        public MessageBoxResult DisplayDialog(string messageBoxText, string caption, MessageBoxButton button,
            IntPtr owner = default(IntPtr))
        {
            // Whitespace-only text is rejected too, with ArgumentNullException even though the
            // value is not null.
            if (string.IsNullOrWhiteSpace(messageBoxText))
            {
                throw new ArgumentNullException(nameof(messageBoxText));
            }

            MessageBoxViewModel vm = new MessageBoxViewModel(messageBoxText, caption, button, ApplicationIcon);

            MessageBoxWithHyperlink w = new MessageBoxWithHyperlink();
            w.DataContext = vm;

            // A zero handle means the caller gave no owner, so SetWindowOwner picks one. Otherwise
            // setting Owner on a WindowInteropHelper makes the handle the native owner.
            if (owner == default(IntPtr))
            {
                SetWindowOwner(w);
            }
            else
            {
                //Platform agnostic handle so should should work in WPF and WinForms
                var wih = new WindowInteropHelper(w) {Owner = owner};
            }

            try
            {
                // Added before ShowDialog so dialogs opened from inside this one take it as owner,
                // and CloseAll can reach it while it blocks.
                DialogWindows.Add(w);
                w.ShowDialog();
            }
            finally
            {
                DialogWindows.Remove(w);
            }

            // Set by the button commands, and MessageBoxResult.None if the window closed without
            // one.
            return vm.Result;
        }

        /// <summary>
        /// Non-modal: Show returns at once, so the finally removes the window from DialogWindows
        /// while it is still open, and the caller keeps the view model to read its state later.
        /// </summary>
        public MessageBoxViewModel DisplayAlert(string messageBox, string caption,
            IntPtr owner = default(IntPtr))
        {
            // This view model constructor rejects a null or blank caption and defines no buttons
            // or commands.
            MessageBoxViewModel vm = new MessageBoxViewModel(messageBox, caption, ApplicationIcon);

            MessageBoxWithHyperlink w = new MessageBoxWithHyperlink();
            w.DataContext = vm;

            if (owner == default(IntPtr))
            {
                SetWindowOwner(w);
            }
            else
            {
                //Platform agnostic handle so should should work in WPF and WinForms
                var wih = new WindowInteropHelper(w) {Owner = owner};
            }

            try
            {
                DialogWindows.Add(w);
                w.Show();
            }
            finally
            {
                DialogWindows.Remove(w);
            }

            return vm;
        }

        public MessageBoxResult DisplayDialogLinkText(string messageBoxText, string caption, MessageBoxButton button, string navigateUri, string hyperlinkText,
            IntPtr owner = default(IntPtr))
        {
            // All three strings must be non-blank, and each failure throws ArgumentNullException
            // named after its parameter.
            if (string.IsNullOrWhiteSpace(messageBoxText))
            {
                throw new ArgumentNullException(nameof(messageBoxText));
            }
            if (string.IsNullOrWhiteSpace(hyperlinkText))
            {
                throw new ArgumentNullException(nameof(hyperlinkText));
            }
            if (string.IsNullOrWhiteSpace(navigateUri))
            {
                throw new ArgumentNullException(nameof(navigateUri));
            }

            // Test navigateUri
            try
            {
                // new Uri(string) accepts only absolute URIs, so a relative value such as
                // "docs/page" fails here and is rethrown as ArgumentException carrying the
                // parameter name.
                new Uri(navigateUri);
            }
            catch (Exception)
            {
                throw new ArgumentException(nameof(navigateUri));
            }

            // messageBoxText may contain "{0}", which marks where the hyperlink goes.
            MessageBoxViewModel vm = new MessageBoxViewModel(messageBoxText, caption, button, navigateUri, hyperlinkText, ApplicationIcon);

            MessageBoxWithHyperlink w = new MessageBoxWithHyperlink();
            w.DataContext = vm;

            if (owner == default(IntPtr))
            {
                SetWindowOwner(w);
            }
            else
            {
                //Platform agnostic handle so should should work in WPF and WinForms
                var wih = new WindowInteropHelper(w) {Owner = owner};
            }

            try
            {
                DialogWindows.Add(w);
                w.ShowDialog();
            }
            finally
            {
                DialogWindows.Remove(w);
            }

            return vm.Result;
        }

        #endregion

        #region Private Methods 
        /// <summary>
        /// Makes the window LastOrDefault gives from DialogWindows the WPF owner, else sets
        /// ApplicationOwnerHandle as native owner, else leaves the window unowned.
        /// </summary>
        protected void SetWindowOwner(Window window)
        {
            Window owner = DialogWindows.LastOrDefault();

            if (owner != null)
            {
                window.Owner = owner;
            }
            else if (ApplicationOwnerHandle != IntPtr.Zero)
            {
                //Platform agnostic handle so should should work in WPF and WinForms
                var wih = new WindowInteropHelper(window) {Owner = ApplicationOwnerHandle};
            }
        }

        private Window GetWPFOwnerWindowFromHandle(IntPtr nativEWindowHandle)
        {
            // HwndSource.FromHwnd returns null for handles WPF did not create, and ?. then passes
            // null back to the caller.
            HwndSource source = HwndSource.FromHwnd(nativEWindowHandle);
            return (Window) source?.RootVisual;
        }
        #endregion
    }
}
