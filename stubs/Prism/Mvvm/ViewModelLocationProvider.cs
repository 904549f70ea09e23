// Stand-in for Prism 6's Prism.Mvvm.ViewModelLocationProvider: finds a view's view model type and creates it.
using System;

namespace Prism.Mvvm
{
    public static class ViewModelLocationProvider
    {
        private static Func<Type, Type> _viewTypeToViewModelTypeResolver;
        private static Func<Type, object> _viewModelFactory = Activator.CreateInstance;

        public static void SetDefaultViewTypeToViewModelTypeResolver(Func<Type, Type> viewTypeToViewModelTypeResolver)
        {
            _viewTypeToViewModelTypeResolver = viewTypeToViewModelTypeResolver;
        }

        public static void SetDefaultViewModelFactory(Func<Type, object> viewModelFactory)
        {
            _viewModelFactory = viewModelFactory;
        }

        /// <summary>
        /// Creates the view model of the view's type and hands both to the callback; a view
        /// without a view model type is left alone.
        /// </summary>
        public static void AutoWireViewModelChanged(object view, Action<object, object> setDataContextCallback)
        {
            Type viewModelType = _viewTypeToViewModelTypeResolver(view.GetType());
            if (viewModelType == null)
            {
                return;
            }
            setDataContextCallback(view, _viewModelFactory(viewModelType));
        }
    }
}
