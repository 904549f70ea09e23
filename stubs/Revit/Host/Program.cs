// Stand-in for Revit's part in running an add-in: like Revit reading an .addin manifest, it loads
// the external application class from its assembly, calls OnStartup with the
// UIControlledApplication and, when startup succeeded, OnShutdown as Revit does on closing.
using System;
using System.IO;
using System.Reflection;
using Autodesk.Revit.UI;

namespace RevitHost
{
    internal static class Program
    {
        /// <summary>Arguments: [assembly path] [full class name]; by default the add-in of 002 beside this program.</summary>
        private static int Main(string[] args)
        {
            string assemblyPath = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Melvemex.dll");
            string className = args.Length > 1 ? args[1] : "Melvemex.SwitchRangeConfigurator.Client.SelvoTec.UL.QuavaRaExternalApplication";
            UIControlledApplication application = new UIControlledApplication(IntPtr.Zero);
            IExternalApplication externalApplication;
            Result result;
            try
            {
                externalApplication = (IExternalApplication)Assembly.LoadFrom(assemblyPath).CreateInstance(className, false);
                result = externalApplication.OnStartup(application);
            }
            catch (Exception exception)
            {
                Console.WriteLine($"{className} failed to start: {exception}");
                return 1;
            }
            Console.WriteLine($"OnStartup: {result}");
            if (result != Result.Succeeded)
            {
                return 1;
            }
            result = externalApplication.OnShutdown(application);
            Console.WriteLine($"OnShutdown: {result}");
            return result == Result.Succeeded ? 0 : 1;
        }
    }
}
