// Stand-in for MvvmCross 5's view model loading of Android views, written from the app's views: an Mvx activity or
// fragment whose ViewModel is still null in OnCreate gets a new one built by the IoC container (constructor injection).
// As MvvmCross does, the view model type is the type of the view's most derived "ViewModel" property
// (MvxAppCompatActivity<T>.ViewModel, or an app base class's "new TViewModel ViewModel").
using System;
using System.Reflection;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace MvvmCross.Droid.Views
{
    internal static class MvxViewModelLoader
    {
        public static IMvxViewModel CreateFor(object view)
        {
            for (Type type = view.GetType(); type != null; type = type.BaseType)
            {
                var property = type.GetProperty("ViewModel", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property == null)
                    continue;
                var viewModelType = property.PropertyType;
                if (!viewModelType.IsClass || viewModelType.IsAbstract || !typeof(IMvxViewModel).IsAssignableFrom(viewModelType))
                    return null;
                return (IMvxViewModel)Mvx.IocConstruct(viewModelType);
            }
            return null;
        }
    }
}
