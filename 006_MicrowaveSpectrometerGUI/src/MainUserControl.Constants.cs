/*
 * Declares the fixed names and relative file paths the plug-in uses for its options, service
 * settings and method templates, along with the pages the module can show. It also defines two
 * small holders that keep an owner and an autosampler event's arguments; when invoked, they pass
 * only the exception or the status on to the owner's handler.
 */
using System;
using System.Windows.Forms;
using System.IO;
using AtomPluginNet;
using AtomNET;
using SettingsStuff;
using HardwareDevice_Microwave;
using XMLAdvanced_Net;

namespace MicrowaveSpectrometerGUI
{
    public partial class MainUserControl : AtomPluginNetBaseClass
    {
        // Это имя показывается в меню контролов
        protected static readonly string ExternalNameDefault = "СВЧ спектрометр";
        // По этому имени плагин будет сохраняться в менеджере плагинов. Не надо русских букв!  
        protected static readonly string InternalNameDefault = "MicrowaveSpectrometer";
        // Имя файла оптионов, который будт сохраняться в папке ini
        protected static readonly string OptionsFilename = InternalNameDefault + ".xml";
        protected static readonly string ServiceSettingsFilename = "MicrowaveServiceSettings.xml";

        private static readonly string WebCamera_Plugin_InnerName = "CameraPlugin.NET";

        /// <summary>
        /// Path.Combine only joins the parts, so both option paths stay relative paths under an ini
        /// folder rather than absolute locations.
        /// </summary>
        protected static readonly string PATH_FILE_OPTIONS_XML = Path.Combine("ini", OptionsFilename);
        protected static readonly string PATH_FILE_SERVICESETTINGS_XML = Path.Combine("ini", ServiceSettingsFilename);
        protected static readonly string internalName = InternalNameDefault;

      

        protected static readonly string PATH_METHODS_FOLDER = Path.Combine("Templates", "Microwave");

        /// <summary>
        /// DateTime.MinValue marks "no last plasma working time", so compare against this field
        /// rather than testing for a plausible date.
        /// </summary>
        public static readonly DateTime Statistics_LastPlasmaWorkingTime_NoneValue = DateTime.MinValue;

        public enum TModulePage
        {
            Method,
            MethodEdit,
            ServiceSettings,
            Analysis
        }

        private sealed class AutosamplerPausedByErrorInvoker
        {
            public MainUserControl owner;
            public AutoSampler2D.ExceptionEventArgs e;

            internal void Invoke()
            {
                // e?.Exception hands null to the handler when the stored arguments are null,
                // instead of throwing here.
                owner.OnAutosamplerPausedByError(e?.Exception);
            }
        }

        private sealed class AutosamplerStatusReadInvoker
        {
            public MainUserControl owner;
            public AutoSampler2D.StatusReadEventArgs e;

            internal void Invoke()
            {
                owner.OnAutosamplerStatusRead(e?.Status);
            }
        }
    }
}
