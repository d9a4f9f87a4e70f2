/*
 * Lazily builds one shared object holding version details of the executing assembly file: the
 * FileVersionInfo, a major.minor product string and the product name from
 * AssemblyProductAttribute. All fields are filled once in the private constructor and are readonly
 * afterwards.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace SpectrumExportGUI.Stuff
{
    /// <summary>
    /// Класс, реализующий получение информации о версии
    /// </summary>
    public class SoftVersion
    {
        private static object syncRoot = new Object();

        /// <summary>
        /// Marked volatile so a thread reading it outside the lock sees a fully constructed
        /// instance.
        /// </summary>
        private static volatile SoftVersion m_Instance;

        public static SoftVersion Instance
        {
            get
            {
                // The check outside the lock avoids locking once the instance exists. The check
                // inside stops two threads that both saw null from each building one.
                if (m_Instance == null)
                {
                    lock (syncRoot)
                    {
                        if (m_Instance == null)
                        {
                            if (m_Instance == null)
                            {
                                m_Instance = new SoftVersion();
                            }
                        }
                    }
                }

                return m_Instance;
            }
        }

        #region Fields

        public readonly FileVersionInfo Version;

        public readonly string VersionString = string.Empty;

        public readonly string ProductName = string.Empty;

        #endregion //Fields

        /// <summary>
        /// Конструктор
        /// </summary>
        private SoftVersion()
        {
            Assembly assemblyVersion = System.Reflection.Assembly.GetExecutingAssembly();
            this.Version = System.Diagnostics.FileVersionInfo.GetVersionInfo(assemblyVersion.Location);
            this.VersionString = this.Version.ProductMajorPart.ToString() + "." + this.Version.ProductMinorPart.ToString();

            // Получим название продукта
            object[] productAttr = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            // Without the attribute, ProductName stays an empty string.
            if (productAttr.Length != 0)
            {
                ProductName = ((AssemblyProductAttribute)productAttr[0]).Product;
            }
        }
    }
}
