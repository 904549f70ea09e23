namespace Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Threading;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Threading;

    /// <summary>
    /// Circular progress bar view model.
    /// </summary>
    public class CircularProgressBarViewModel : INotifyPropertyChanged, ICircularProgressBarViewModel
    {
        #region Fields

        /// <summary>
        /// Offset added to the indeterminate worker's reported value, so the arc always shows a
        /// visible length; e.g. report 0 gives Percentage 15.
        /// </summary>
        private readonly int _ideterminateInitialStep;

        private int _fontSize;

        private double _height;

        private bool _isIndeterminate;

        private Thickness _padding;

        private BackgroundWorker _indeterminateProgressWorker;

        private AutoResetEvent _indeterminateAutoResetEvent;

        private double _percentage;

        private ArcSegmentViewModel _progressModelView;

        private int _radius;

        private int _step;

        private int _strokeThickness;

        private double _width;

        protected double _increment;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor, for creating a default display for the CircularProgressBar.
        /// </summary>
        public CircularProgressBarViewModel()
        {
            // Set before Radius and Steps, because those setters build arc models and reset
            // Percentage, which reads ProgressColor and the arc view model.
            _ideterminateInitialStep = 15;
            ProgressColor = new SolidColorBrush(Color.FromArgb(255, 55, 123, 181));
            Radius = 50;
            // Steps also forces IsIndeterminate to false and sets _increment, so with 100 steps
            // each GoNextStep adds 1 percent.
            Steps = 100;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets circular progress bar dispatcher.
        /// </summary>
        public Dispatcher Dispatcher { get; set; }

        /// <summary>
        /// Gets or sets text font size.
        /// </summary>
        public int FontSize
        {
            get => _fontSize;
            set
            {
                _fontSize = value;
                RaisePropertyChanged(nameof(FontSize));
            }
        }

        /// <summary>
        /// Gets or sets full circle view model.
        /// </summary>
        public ArcSegmentViewModel FullCircleViewModel { get; set; }

        /// <summary>
        /// Gets or sets circular progress bar height.
        /// </summary>
        public double Height
        {
            get => _height;
            set
            {
                _height = value;
                RaisePropertyChanged(nameof(Height));
            }
        }

        /// <summary>
        /// Gets or sets indeterminate state.
        /// </summary>
        public bool IsIndeterminate
        {
            get => _isIndeterminate;
            set
            {
                // Only a real change acts, so the wait below never blocks on a worker that was not
                // started.
                if (_isIndeterminate != value)
                {
                    _isIndeterminate = value;

                    // Leaving indeterminate mode cancels the worker and blocks until DoWork
                    // signals the event, so cleanup never disposes objects the worker still uses.
                    if (!_isIndeterminate)
                    {
                        _indeterminateProgressWorker.CancelAsync();
                        _indeterminateAutoResetEvent.WaitOne();

                        CleanupUndeterminedState();
                    }

                    // Reset before the arc models are rebuilt, so the new arcs start from an empty
                    // progress.
                    Percentage = 0;

                    RaisePropertyChanged(nameof(IsIndeterminate));

                    // Rebuilt so the progress arc drops the start point moved by the worker in
                    // indeterminate mode and is drawn from the top again.
                    CreateArcModels();

                    if (_isIndeterminate)
                    {
                        StartProgressIndeterminate();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets container's padding.
        /// </summary>
        public Thickness Padding
        {
            get => _padding;
            set
            {
                _padding = value;
                RaisePropertyChanged(nameof(Padding));
            }
        }

        /// <summary>
        /// Gets or sets progress percentage.
        /// </summary>
        public double Percentage
        {
            get => _percentage;
            set
            {
                var percentage = value;

                // In indeterminate mode values past 100 wrap, e.g. 110 becomes 10; otherwise they
                // clamp to 100. Negative values pass through.
                if (value > 100)
                {
                    percentage = IsIndeterminate ? value - 100 : 100;
                }

                // Changes of 0.01 or less are ignored, so repeated near-equal values raise no
                // notification.
                if (Math.Abs(_percentage - percentage) > 0.01)
                {
                    _percentage = percentage;
                    ProgressModelView.Angle = CircularProgressBarHelper.CalculateAngle(_percentage);

                    // In indeterminate mode the large-arc flag is left as the model has it, since
                    // the start point moves with the sweep.
                    if (!IsIndeterminate)
                    {
                        ProgressModelView.ArcSegmentIsLargeArc = ProgressModelView.Angle > 180;
                    }

                    RaisePropertyChanged(nameof(Percentage));
                    RaisePropertyChanged(nameof(PercentageDescription));
                }
            }
        }

        /// <summary>
        /// Gets progress percentage description.
        /// </summary>
        public string PercentageDescription
        {
            get
            {
                // PercentPositivePattern 1 puts the sign right after the number with no space,
                // e.g. 0.42 formats as "42%".
                var percentFormat = new NumberFormatInfo { PercentPositivePattern = 1 };

                // Empty while indeterminate or at zero, so no "0%" text shows before progress
                // starts.
                return IsIndeterminate
                        || Math.Abs(Percentage) < 0.01 ? string.Empty : (Percentage / 100.0).ToString("P0", percentFormat);
            }
        }

        /// <summary>
        /// Gets or sets progress color.
        /// </summary>
        public SolidColorBrush ProgressColor { get; set; }

        /// <summary>
        /// Gets or sets progress arc segment view model.
        /// </summary>
        public ArcSegmentViewModel ProgressModelView
        {
            get => _progressModelView;
            set
            {
                _progressModelView = value;
                RaisePropertyChanged(nameof(ProgressModelView));
            }
        }

        /// <summary>
        /// Gets or sets progress circle radius.
        /// </summary>
        public int Radius
        {
            get => _radius;
            set
            {
                _radius = value;
                // Width, height, font size and padding all follow the radius; e.g. radius 50 gives
                // a 100 by 100 box, font 50 and padding 25.
                Width = 2 * Radius;
                Height = 2 * Radius;
                FontSize = Radius;
                Padding = new Thickness(_radius / 2.0);

                // Arcs are rebuilt, so their stroke thickness returns to Radius / 10 and any
                // earlier StrokeThickness value is not reapplied.
                CreateArcModels();
            }
        }

        /// <summary>
        /// Gets or sets step in which the progress needs to run in.
        /// </summary>
        public int Steps
        {
            get => _step;
            set
            {
                // Zero or negative steps fall back to 100, which keeps the division below from
                // producing infinity.
                if (value <= 0)
                {
                    value = 100;
                }

                // Reset runs before the new step is stored, so derived resets see a cleared
                // progress.
                ResetProgress();
                _step = value;
                IsIndeterminate = false;
                _increment = 100.0 / _step;
            }
        }

        /// <summary>
        /// Gets or sets arc's stroke thickness.
        /// </summary>
        public int StrokeThickness
        {
            get => _strokeThickness;
            set
            {
                if (value != _strokeThickness)
                {
                    _strokeThickness = value;
                    FullCircleViewModel.StrokeThickness = value;
                    ProgressModelView.StrokeThickness = value;
                    RaisePropertyChanged(nameof(StrokeThickness));
                }
            }
        }

        /// <summary>
        /// Gets or sets circular progress bar width.
        /// </summary>
        public double Width
        {
            get => _width;
            set
            {
                _width = value;
                RaisePropertyChanged(nameof(Width));
            }
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Action to perform before finishing progressing.
        /// </summary>
        /// <param name="message">Message for next step.</param>
        public virtual void BeforeFinish(string message)
        {
        }

        /// <summary>
        /// Action to perform to get to next step.
        /// </summary>
        /// <param name="message">Message for next step.</param>
        public virtual void GoNextStep(string message)
        {
        }

        /// <summary>
        /// Adds one step's share; Percentage clamps at 100 outside indeterminate mode, so extra
        /// calls stay at 100.
        /// </summary>
        public void GoNextStep()
        {
            Percentage += _increment;
        }

        /// <summary>
        /// Raise proprty changed on ui thread.
        /// </summary>
        /// <param name="propertyName">Property that invokes property change.</param>
        public void RaisePropertyChanged(string propertyName)
        {
            // With no dispatcher set, subscribers are notified on the calling thread.
            if (Dispatcher == null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                return;
            }

            // Invoke is synchronous at Background priority, so the setter waits until the UI
            // thread has raised the event.
            Dispatcher.Invoke(DispatcherPriority.Background, new System.Action(() =>
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName))));
        }

        /// <summary>
        /// Override to add reset actions to derived progress bars.
        /// </summary>
        protected virtual void ResetProgress()
        {
            _increment = 0;
            Percentage = 0;
        }

        /// <summary>
        /// Calculate new point to modify progress arc start point
        /// since we cannot data bind Point properties in uwp.
        /// </summary>
        /// <returns>New point.</returns>
        private Point CalculateNewStartPoint(double percentage)
        {
            // The point is offset by the radius, so it is in the coordinate space of a box of
            // twice the radius with the circle centred in it.
            return CircularProgressBarHelper.CalculatePointInCircle(CircularProgressBarHelper.CalculateAngle(percentage), Radius);
        }

        /// <summary>
        /// Create circular progress arc models.
        /// </summary>
        private void CreateArcModels()
        {
            FullCircleViewModel = new ArcSegmentViewModel
            {
                StrokeThickness = Radius / 10,
                Angle = 360,
                ArcSegmentIsLargeArc = true,
                Radius = Radius
            };

            ProgressModelView = new ArcSegmentViewModel
            {
                SegmentColor = ProgressColor,
                StrokeThickness = Radius / 10,
                Angle = 0,
                Radius = Radius,
            };
        }

        private void StartProgressIndeterminate()
        {
            // The event starts unsignalled; only the worker's exit sets it, which releases the
            // wait in IsIndeterminate.
            _indeterminateAutoResetEvent = new AutoResetEvent(false);

            _indeterminateProgressWorker = new BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };

            _indeterminateProgressWorker.DoWork += worker_DoWork;
            _indeterminateProgressWorker.ProgressChanged += worker_ProgressChanged;
            _indeterminateProgressWorker.RunWorkerAsync();
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            // Setting i to 0 at 99 makes the loop run until cancelled; after the first pass values
            // run 1 to 99.
            for (int i = 0; i < 100; i++)
            {
                if (worker.CancellationPending)
                {
                    break;
                }

                worker.ReportProgress(i);

                // Skips the 25 ms sleep once cancelled, so the wait in IsIndeterminate is not held
                // back.
                if (!worker.CancellationPending)
                {
                    Thread.Sleep(25);

                    if (i + 1 == 100)
                    {
                        i = 0;
                    }
                }
            }

            _indeterminateAutoResetEvent.Set();
        }

        /// <summary>
        /// Runs on the thread that started the worker; the start point and the arc angle move
        /// together so the arc appears to spin.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressModelView.StartPoint = CalculateNewStartPoint(e.ProgressPercentage);
            Percentage = e.ProgressPercentage + _ideterminateInitialStep;
        }

        /// <summary>
        /// Handlers are detached before disposal so the old worker keeps no reference to this view
        /// model.
        /// </summary>
        private void CleanupUndeterminedState()
        {
            _indeterminateAutoResetEvent.Dispose();
            _indeterminateAutoResetEvent = null;
            _indeterminateProgressWorker.DoWork -= worker_DoWork;
            _indeterminateProgressWorker.ProgressChanged -= worker_ProgressChanged;
            _indeterminateProgressWorker.Dispose();
            _indeterminateProgressWorker = null;
        }
    }
}
