// Stand-in for Prism 6's XAML namespace mapping: xmlns:prism="http://prismlibrary.com/" reaches the region and view-model attached properties.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Regions")]
[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Mvvm")]
