namespace FreeLayout.Properties
{
	[global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
	internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default
		{
			get
			{
				return Settings.defaultInstance;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCode, global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("0")]
		public int language
		{
			get
			{
				return (int)this["language"];
			}
			set
			{
				this["language"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCode, global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("")]
		public string RegC
		{
			get
			{
				return (string)this["RegC"];
			}
			set
			{
				this["RegC"] = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCode, global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("210, 297")]
		public global::System.Drawing.Size userFormat
		{
			get
			{
				return (global::System.Drawing.Size)this["userFormat"];
			}
			set
			{
				this["userFormat"] = value;
			}
		}
	}
}
