/*
 * Gives WPF windows a view-model base and attached properties that act on the window.
 * BaseViewModel stores an icon, title, close flag and dialog result, and raises PropertyChanged
 * when they are set. WindowBehavior's attached properties run a callback when their value changes
 * on a Window, which then sets the window's DialogResult, closes it or activates it.
 * ImageResourceHelper keeps an Image's Source tied to whatever resource its key names, and
 * PresentationException is an Exception subtype with the standard constructors.
 */
namespace Melvemex.Apps.PresentationFramework.MVVM
{
  using System.Windows.Media;
  using System.Windows.Media.Imaging;
  using System.ComponentModel;
  using System;
  
  public abstract class BaseViewModel : INotifyPropertyChanged
  {
    private ImageSource _applicationIcon;
    private bool _closeSignal;
    private bool? _dialogResult;
    private string _windowTitle;

    public virtual ImageSource ApplicationIcon
    {
      get
      {
        // The icon is loaded lazily on first read. If the string is not a valid URI, the field
        // stays null and every later read tries again.
        if (_applicationIcon == null && Uri.TryCreate(StringTable.Get(270334), UriKind.RelativeOrAbsolute, out var result))
        {
          _applicationIcon = new BitmapImage(result);
        }
        return _applicationIcon;
      }
      set
      {
        // A null value is ignored and raises no notification, so once an icon is set or loaded it
        // cannot be cleared through this setter.
        if (value != null)
        {
          _applicationIcon = value;
          RaisePropertyChanged(StringTable.Get(5922));
        }
      }
    }

    public virtual bool CloseSignal
    {
      get
      {
        return _closeSignal;
      }
      set
      {
        // Unlike DialogResult, this always raises a notification, even when the value is
        // unchanged.
        _closeSignal = value;
        RaisePropertyChanged(StringTable.Get(270502));
      }
    }

    public bool? DialogResult
    {
      get
      {
        return _dialogResult;
      }
      set
      {
        // Both nullables are compared by HasValue and by value. For example, null and false both
        // give GetValueOrDefault() == false, but their HasValue differs, so the change is applied
        // and announced.
        bool? nullable = _dialogResult;
        bool? flag = value;
        if (nullable.GetValueOrDefault() == flag.GetValueOrDefault() && nullable.HasValue == flag.HasValue)
          return;
        _dialogResult = value;
        RaisePropertyChanged(StringTable.Get(270528));
      }
    }

    /// <summary>
    /// This is an auto-property, so changing it raises no PropertyChanged and a binding will not
    /// refresh.
    /// </summary>
    public bool ErrorOccurred { get; set; }

    public virtual string WindowTitle
    {
      get
      {
        return _windowTitle;
      }
      set
      {
        _windowTitle = value;
        RaisePropertyChanged(StringTable.Get(5896));
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public void RaisePropertyChanged(string propertyName)
    {
      // With no subscribers the null-conditional skips the call, so raising is harmless before any
      // view binds.
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    protected BaseViewModel() : base()
    {
      RuntimeInitializer.EnsureInitialized();
    }
  }
}
namespace Melvemex.Apps.PresentationFramework.Helpers
{
  using System;
  
  public class PresentationException : Exception
  {
    public PresentationException(string message) : base(message)
    {
      RuntimeInitializer.EnsureInitialized();
    }

    public PresentationException(string message, Exception innerException) : base(message, innerException)
    {
      RuntimeInitializer.EnsureInitialized();
    }

    /// <summary>
    /// The serialization constructor lets the exception be rebuilt from SerializationInfo.
    /// </summary>
    protected PresentationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
      RuntimeInitializer.EnsureInitialized();
    }
  }
}
namespace Melvemex.Apps.PresentationFramework.Helpers
{
  using System.Windows;
  using System.Windows.Controls;
  
  public class ImageResourceHelper
  {
    public static readonly DependencyProperty ResourceKeyProperty;

    public static object GetResourceKey(Image image)
    {
      return image.GetValue(ResourceKeyProperty);
    }

    public static void SetResourceKey(Image image, object value)
    {
      image.SetValue(ResourceKeyProperty, value);
    }

    private static void OnResourceKeyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      (sender as Image)?.SetResourceReference(Image.SourceProperty, e.NewValue);
    }

    public ImageResourceHelper() : base()
    {
      RuntimeInitializer.EnsureInitialized();
    }

    static ImageResourceHelper()
    {
      RuntimeInitializer.EnsureInitialized();
      // The default is an empty string, and the callback runs only when the value actually
      // changes, so an Image with no key set is never touched.
      ResourceKeyProperty = DependencyProperty.RegisterAttached(StringTable.Get(270752), typeof(object), typeof(ImageResourceHelper), new PropertyMetadata((object) string.Empty, new PropertyChangedCallback(OnResourceKeyChanged)));
    }
  }
}
namespace Melvemex.Apps.PresentationFramework.Helpers
{
  using System.Windows;
  public class WindowBehavior
  {
    public static readonly DependencyProperty DialogResultProperty;

    public static readonly DependencyProperty CloseSignalProperty;
    public static readonly DependencyProperty ActivateSignalProperty;

    public static bool GetCloseSignal(DependencyObject element)
    {
      if (element == null)
      {
        throw new System.ArgumentNullException(StringTable.Get(197228));
      }
      return (bool) element.GetValue(CloseSignalProperty);
    }

    public static bool? GetDialogResult(Window window)
    {
      // The DialogResult metadata gives no default, so an unset window yields null here.
      return window.GetValue(DialogResultProperty) as bool?;
    }

    public static bool GetActivateSignal(DependencyObject element)
    {
      if (element == null)
      {
        throw new System.ArgumentNullException(StringTable.Get(197228));
      }
      return (bool) element.GetValue(ActivateSignalProperty);
    }

    /// <summary>
    /// Set <paramref name="value"/> to true to close the <paramref name="element"/> when it is a window.
    /// </summary>
    /// <param name="element">The DependencyObject object to trigger dialog close upon.</param>
    /// <param name="value">Trigger close boolean value. True will close the window.</param>
    /// <exception cref="System.ArgumentNullException"></exception>
    public static void SetCloseSignal(DependencyObject element, bool value)
    {
      if (element == null)
      {
        throw new System.ArgumentNullException(StringTable.Get(197228));
      }
      element.SetValue(CloseSignalProperty, value);
    }

    public static void SetDialogResult(Window window, bool? value)
    {
      // Unlike the signal accessors, the dialog-result accessors do not check for a null argument.
      window.SetValue(DialogResultProperty, value);
    }

    public static void SetActivateSignal(DependencyObject element, bool value)
    {
      if (element == null)
      {
        throw new System.ArgumentNullException(StringTable.Get(197228));
      }
      element.SetValue(ActivateSignalProperty, value);
    }

    private static void OnDialogResultChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        // WPF only accepts DialogResult on a window opened with ShowDialog, and setting it also
        // closes that window.
        if (sender is Window w)
            w.DialogResult = e.NewValue as bool?;
    }

    private static void OnCloseSignalChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        // The window closes only on a change to true. Setting true again without first returning
        // to false raises no callback.
        if (sender is Window w && (bool)e.NewValue)
            w.Close();
    }

    private static void OnActivateSignalChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        // Activation follows the same rule: to activate again, the value must go back to false and
        // then to true.
        if (sender is Window w && (bool)e.NewValue)
            w.Activate();
    }
    
    public WindowBehavior() : base()
    {
      RuntimeInitializer.EnsureInitialized();
    }

    static WindowBehavior()
    {
      RuntimeInitializer.EnsureInitialized();
      DialogResultProperty = DependencyProperty.RegisterAttached(StringTable.Get(270528), typeof(bool?), typeof(WindowBehavior), new PropertyMetadata(new PropertyChangedCallback(OnDialogResultChanged)));
      // The default of false means the first true counts as a change and triggers the callback.
      CloseSignalProperty = DependencyProperty.RegisterAttached(StringTable.Get(270502), typeof(bool), typeof(WindowBehavior), new PropertyMetadata((object) false, new PropertyChangedCallback(OnCloseSignalChanged)));
      ActivateSignalProperty = DependencyProperty.RegisterAttached(StringTable.Get(270832), typeof(bool), typeof(WindowBehavior), new PropertyMetadata((object) false, new PropertyChangedCallback(OnActivateSignalChanged)));
    }
  }
}
