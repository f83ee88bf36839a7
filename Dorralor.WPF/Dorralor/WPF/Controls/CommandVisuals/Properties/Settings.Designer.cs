using System.CodeDom.Compiler;
using System.Configuration;

namespace Dorralor.WPF.Controls.CommandVisuals.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.3.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public Settings()
        {
        }

        public static Settings Default => defaultInstance;
    }
}
