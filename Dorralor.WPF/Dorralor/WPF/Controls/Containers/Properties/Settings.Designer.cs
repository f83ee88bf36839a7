using System; using System.Runtime.CompilerServices; using System.CodeDom.Compiler; using System.Configuration; namespace Dorralor.WPF.Controls.Containers.Properties;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.3.0")]
internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
	private static Settings defaultInstance = (Settings)Synchronized(new Settings());
	public static Settings Default {
		get => defaultInstance;
	}

	public Settings() { }
}
