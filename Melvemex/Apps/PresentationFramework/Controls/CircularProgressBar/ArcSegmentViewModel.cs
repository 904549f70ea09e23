namespace Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Arc segment view model; the progress bar changes it in place, so every property notifies.
    /// </summary>
    public class ArcSegmentViewModel : INotifyPropertyChanged
    {
        #region Fields

        private double _angle;

        private bool _arcSegmentIsLargeArc;

        private int _radius;

        private SolidColorBrush _segmentColor;

        private Point _startPoint;

        private int _strokeThickness;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the swept angle in degrees.
        /// </summary>
        public double Angle
        {
            get => _angle;
            set
            {
                _angle = value;
                RaisePropertyChanged(nameof(Angle));
            }
        }

        /// <summary>
        /// Gets or sets whether the arc spans more than 180 degrees.
        /// </summary>
        public bool ArcSegmentIsLargeArc
        {
            get => _arcSegmentIsLargeArc;
            set
            {
                _arcSegmentIsLargeArc = value;
                RaisePropertyChanged(nameof(ArcSegmentIsLargeArc));
            }
        }

        /// <summary>
        /// Gets or sets the arc radius; the start point moves to the top of the circle.
        /// </summary>
        public int Radius
        {
            get => _radius;
            set
            {
                _radius = value;
                RaisePropertyChanged(nameof(Radius));
                StartPoint = CircularProgressBarHelper.CalculatePointInCircle(0, value);
            }
        }

        /// <summary>
        /// Gets or sets the arc colour.
        /// </summary>
        public SolidColorBrush SegmentColor
        {
            get => _segmentColor;
            set
            {
                _segmentColor = value;
                RaisePropertyChanged(nameof(SegmentColor));
            }
        }

        /// <summary>
        /// Gets or sets the point the arc starts from.
        /// </summary>
        public Point StartPoint
        {
            get => _startPoint;
            set
            {
                _startPoint = value;
                RaisePropertyChanged(nameof(StartPoint));
            }
        }

        /// <summary>
        /// Gets or sets the arc's stroke thickness.
        /// </summary>
        public int StrokeThickness
        {
            get => _strokeThickness;
            set
            {
                _strokeThickness = value;
                RaisePropertyChanged(nameof(StrokeThickness));
            }
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
