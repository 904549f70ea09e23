/*
 * Version numbers that are either set through the properties or copied from a System.Version.
 */
using System;
using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    [Obfuscation(Exclude = true)]
    public class VersionModel
    {
        public VersionModel()
        {
        }

        public VersionModel(Version version)
        {
            // A null version throws a NullReferenceException here.
            Major = version.Major;
            Minor = version.Minor;
            // System.Version reports -1 for parts it was built without; new Version(2, 5), for
            // example, gives Build and Revision of -1.
            Revision = version.Revision;
            Build = version.Build;
        }

        /// <summary>
        /// Major version
        /// </summary>
        public int Major { get; set; }

        /// <summary>
        /// Minor version
        /// </summary>
        public int Minor { get; set; }

        /// <summary>
        /// Build
        /// </summary>
        public int Build { get; set; }

        /// <summary>
        /// Revision
        /// </summary>
        public int Revision { get; set; }
    }
}
