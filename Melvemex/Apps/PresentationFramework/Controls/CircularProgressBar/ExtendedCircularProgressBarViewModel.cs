namespace Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar
{
    using System;

    /// <summary>
    /// Extended circular progress bar.
    /// </summary>
    public class ExtendedCircularProgressBarViewModel : CircularProgressBarViewModel
    {
        #region Fields

        private string _description;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets progress description.
        /// </summary>
        public string Description
        {
            get => _description;
            set
            {
                // Case-insensitive check: a message differing only in letter case does not replace
                // the text or raise a notification.
                if (!string.Equals(_description, value, StringComparison.InvariantCultureIgnoreCase))
                {
                    _description = value;
                    RaisePropertyChanged(nameof(Description));
                }
            }
        }

        /// <summary>
        /// Gets text height.
        /// </summary>
        public int TextHeight
        {
            // Follows Radius, but no change notification is raised for it when Radius changes.
            get => Radius;
        }

        /// <summary>
        /// Gets text maximum width.
        /// </summary>
        public int TextMaxWidth
        {
            // Text may be wider than the circle; e.g. radius 50 allows 150.
            get => 3 * Radius;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor, for creating a default display for the ExtendedCircularProgressBarViewModel.
        /// </summary>
        public ExtendedCircularProgressBarViewModel()
        {
        }

        #endregion

        /// <summary>
        /// Action to perform before finishing progressing.
        /// </summary>
        /// <param name="message">Message for last step.</param>
        public override void BeforeFinish(string message)
        {
            // The final message shows only when progress has reached 100, within 0.01.
            if (Math.Abs(Percentage - 100) < 0.01)
            {
                Description = message;
            }
        }

        /// <summary>
        /// Action to perform to get to next step.
        /// </summary>
        /// <param name="message">Message for next step.</param>
        public override void GoNextStep(string message)
        {
            // The percentage is raised before the description, so the text changes after the arc
            // does.
            Percentage += _increment;
            Description = message;
        }

        /// <summary>
        /// Reset progress and clear description.
        /// </summary>
        protected override void ResetProgress()
        {
            base.ResetProgress();
            // Runs after the base reset, so the description is cleared every time Steps is set,
            // including in the constructor.
            Description = string.Empty;
        }
    }
}
