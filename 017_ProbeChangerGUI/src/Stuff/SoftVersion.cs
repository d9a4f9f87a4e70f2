/*
 * Holds the version and product name of the executing assembly. They are read once, on first
 * access to Instance, and shared for the life of the process. The constructor is private, so
 * Instance is the only way to get the object.
 */
using System;
using System.Reflection;
using System.Diagnostics;





namespace Stuff
{
    public class SoftVersion
    {
        private static object syncRoot = new Object();

        /// <summary>
        /// volatile makes a thread that skips the lock see a fully constructed instance.
        /// </summary>
        private static volatile SoftVersion m_Instance;

        public readonly FileVersionInfo Version;
        public readonly string VersionString = string.Empty;
        public readonly string ProductName = string.Empty;




        public static SoftVersion Instance
        {
            get
            {
                // Double-checked locking: the lock is taken only while no instance exists yet.
                if (m_Instance == null)
                {
                    lock (syncRoot)
                    {
                        if ((m_Instance == null) && (m_Instance == null))
                        {
                            m_Instance = new SoftVersion();
                        }
                    }
                }

                return m_Instance;
            }
        }



        private SoftVersion()
        {
            Assembly AssemblyToProcess = Assembly.GetExecutingAssembly();
            Version = FileVersionInfo.GetVersionInfo(AssemblyToProcess.Location);
            VersionString = Version.ProductMajorPart.ToString() + "." + Version.ProductMinorPart.ToString();

            // Gets the ProductName information about the program.
            object[] ProductAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            // ProductName stays empty when the assembly has no AssemblyProductAttribute.
            if (ProductAttributes.Length > 0)
            {
                ProductName = ((AssemblyProductAttribute)ProductAttributes[0]).Product;
            }
        }
    }
}
