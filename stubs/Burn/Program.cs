// Stands in for Burn's managed host (mbahost) and the bundle executable: loads the bootstrapper application
// from its folder in an AppDomain configured by the folder's BootstrapperCore.config, as the real host does,
// creates the stand-in engine there and runs the application until it quits.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Burn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: BurnHost.exe <folder of the bootstrapper application and its BootstrapperCore.config> [-quiet|-passive] [-uninstall|-repair|-modify] [KEY=VALUE...] [-package:ID[,peruser][,exit=N]...] [-feature:PACKAGE,FEATURE[,State]...] [-related-bundle:ID,VERSION,Operation[,peruser]...] [-related-msi:PACKAGE,PRODUCTCODE,VERSION,Operation[,peruser]...]");
                return 2;
            }
            var domain = CreateDomain(Path.GetFullPath(args[0]));
            var engine = (BurnEngine)domain.CreateInstanceFromAndUnwrap(typeof(BurnEngine).Assembly.Location, typeof(BurnEngine).FullName, false, BindingFlags.Default, null, new object[] { args.Skip(1).ToArray() }, null, null);
            var exitCode = engine.Run();
            Console.WriteLine("burn: exit code {0}", exitCode);
            return exitCode;
        }

        /// <summary>The AppDomain the application runs in: based on its folder and configured by its BootstrapperCore.config.</summary>
        public static AppDomain CreateDomain(string applicationFolder) => AppDomain.CreateDomain("BootstrapperApplication", null, new AppDomainSetup
        {
            ApplicationBase = applicationFolder,
            ConfigurationFile = Path.Combine(applicationFolder, "BootstrapperCore.config")
        });
    }
}
