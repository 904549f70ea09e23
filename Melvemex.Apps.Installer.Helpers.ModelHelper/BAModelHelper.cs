/*
 * Collects the known platform features reported during MSI feature detection and compares them
 * with the installed platforms to find the ones not yet installed.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System.Collections.Generic;
using System.Linq;

namespace Melvemex.Apps.Installer.Helpers.ModelHelper
{
    public class BAModelHelper
    {
        //PRIVATE VAR
        private HashSet<string> availableFtrPlatforms;
        //COMPUTED PROPERTIES
        public List<string> AvailablePlatforms => availableFtrPlatforms.ToList();
        //VAR & PROPERTIES
        public List<string> FtrPlatforms = new List<string> { "FeatureRevit", "FeatureAcad", "FeatureR20R22", "FeatureR20R23" };
        //CLASS CONSTRUCTOR
        public BAModelHelper()
        {
            this.availableFtrPlatforms = new HashSet<string>();
        }
        // PUBLIC FUNCTION
        public List<string> getNewPlatforms(List<string> installedPlatforms)
        {
            if (installedPlatforms.Count > 0)
            {
                // Available {FeatureRevit, FeatureAcad} with installed [FeatureAcad] gives
                // [FeatureRevit].
                return availableFtrPlatforms.Except(installedPlatforms).ToList();
            }
            // An empty input list is returned as is, so the result is empty.
            return installedPlatforms;
        }
        // FUNCTION & CUSTOM EVENT HANDLER
        public void DetectMsiFeature(object sender, DetectMsiFeatureEventArgs e)
        {
            // Unknown feature ids are ignored, and the set drops repeated reports of the same
            // feature.
            if (FtrPlatforms.Contains(e.FeatureId))
                availableFtrPlatforms.Add(e.FeatureId);
        }
    }
}
