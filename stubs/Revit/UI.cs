// Stand-in for Revit's Autodesk.Revit.UI (RevitAPIUI.dll): the external application contract and
// the UI application objects Revit hands to add-ins.
using System;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Succeeded = 0
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);

        Result OnShutdown(UIControlledApplication application);
    }

    /// <summary>The application as seen by an external application during startup and shutdown.</summary>
    public class UIControlledApplication
    {
        public UIControlledApplication(IntPtr mainWindowHandle)
        {
            MainWindowHandle = mainWindowHandle;
        }

        /// <summary>The handle of Revit's main window.</summary>
        public IntPtr MainWindowHandle { get; }
    }

    /// <summary>The application as seen by an external command.</summary>
    public class UIApplication
    {
        public UIApplication(Application application)
        {
            Application = application;
        }

        public Application Application { get; }
    }
}
