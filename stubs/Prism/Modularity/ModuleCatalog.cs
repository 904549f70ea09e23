// Stand-in for Prism 6's Prism.Modularity IModule, IModuleCatalog and ModuleCatalog: the modules the bootstrapper initializes.
using System;
using System.Collections.Generic;

namespace Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    public interface IModuleCatalog
    {
    }

    public class ModuleCatalog : IModuleCatalog
    {
        internal readonly List<Type> ModuleTypes = new List<Type>();

        public ModuleCatalog AddModule(Type moduleType)
        {
            this.ModuleTypes.Add(moduleType);
            return this;
        }
    }
}
