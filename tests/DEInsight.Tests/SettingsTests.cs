/*
 * Tests TUserSettings, TSettingsObject and TOptions against one configuration text, written to a
 * fresh temporary file for each test that Dispose deletes. Load writes the text anew each time it
 * is called. The text declares one section for each case GetConfig meets: a name-value section, a
 * single-tag section, a TOptions section, a declared section with no element, an unknown handler
 * type, and a type that is no handler.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Commons;
using Options;
using Xunit;

namespace DEInsight.Tests
{
	/// <summary>
	/// Declared in this assembly so the configuration's type name
	/// 'DEInsight.Tests.TOptionsSectionHandler, DEInsight.Tests' resolves to it.
	/// </summary>
	public class TOptionsSectionHandler: TSettingsSectionHandler
	{
		public override object Create(object Parent, object ConfigContext, XmlNode Section)
		{
			return CreateForClass(typeof(TOptions), Parent, ConfigContext, Section);
		}
	}

	public class SettingsTests: IDisposable
	{
		/// <summary>
		/// In appSettings, 'gone' is dropped by clear, 'removed' is dropped by remove, and 'twice'
		/// keeps its last value 'b'. In servers, 'host' keeps both values and the capitalised Add
		/// is not counted. In window, height '12a' is not a number.
		/// </summary>
		private const string Config = @"<configuration>
  <configSections>
    <section name='servers' type='System.Configuration.NameValueSectionHandler, System' />
    <section name='window' type='System.Configuration.SingleTagSectionHandler' />
    <section name='TOptions' type='DEInsight.Tests.TOptionsSectionHandler, DEInsight.Tests' />
    <section name='absent' type='System.Configuration.SingleTagSectionHandler' />
    <section name='unknown' type='System.NoSuchHandler' />
    <section name='nothandler' type='System.Collections.Specialized.StringCollection' />
  </configSections>
  <appSettings>
    <add key='gone' value='1' /><clear /><add key='kept' value='2' /><add key='removed' value='3' />
    <remove key='removed' /><add key='twice' value='a' /><add key='twice' value='b' />
  </appSettings>
  <servers>
    <add key='gone' value='1' /><clear /><add key='host' value='a' /><add key='host' value='b' />
    <add key='removed' value='3' /><remove key='removed' /><Add key='ignored' value='4' />
  </servers>
  <unknown /><nothandler />
  <window width='640' height='12a' visible='Yes' docked='on' floating='no' />
  <TOptions><DynamicEnabledDefault>true</DynamicEnabledDefault><ItemCheckShortcut>Control F9</ItemCheckShortcut></TOptions>
</configuration>";

		private readonly string FileName = Path.GetTempFileName();

		public void Dispose()
		{
			File.Delete(FileName);
		}

		private TUserSettings Load()
		{
			File.WriteAllText(FileName, Config);
			return new TUserSettings(FileName);
		}

		private static void AssertOptions(object Loaded)
		{
			var Options = Assert.IsType<TOptions>(Loaded);
			Assert.True(Options.DynamicEnabledDefault);
			// The combined flags match the 'Control F9' text in the configuration.
			Assert.Equal(Keys.Control | Keys.F9, Options.ItemCheckShortcut);
		}

		[Fact]
		public void SettingsObjectGoesToXmlAndBack()
		{
			var Options = new TOptions { DynamicEnabledDefault = true, ItemCheckShortcut = Keys.Control | Keys.F9 };
			Options.StoreTo(FileName);
			AssertOptions(TSettingsObject.LoadFrom(typeof(TOptions), FileName));
			var Stream = new MemoryStream();
			Options.StoreTo(Stream);
			// Rewound so LoadFrom reads from the start of what StoreTo wrote.
			Stream.Position = 0;
			AssertOptions(TSettingsObject.LoadFrom(typeof(TOptions), Stream));
			var Document = new XmlDocument();
			// The existing root element is there to show that StoreTo replaces it with a TOptions
			// root.
			Document.LoadXml("<old />");
			Options.StoreTo(Document);
			Assert.Equal("TOptions", Document.DocumentElement.Name);
			AssertOptions(TSettingsObject.LoadFrom(typeof(TOptions), Document));
			AssertOptions(Options.Clone());
		}

		[Fact]
		public void ConfigFileIsRead()
		{
			var Settings = Load();
			Assert.True(Settings.Valid);
			Assert.Equal(FileName, Settings.FileName);
			Assert.Equal(new[] { "kept", "twice" }, Settings.AppSettings.AllKeys);
			Assert.Equal("b", Settings.AppSettings["twice"]);
			// AllSections follows the element order in the file and leaves out 'absent', which has
			// no element. ConfigSections follows the declarations, so it includes 'absent' but not
			// appSettings.
			Assert.Equal(new[] { "configSections", "appSettings", "servers", "unknown", "nothandler", "window", "TOptions" }, Settings.AllSections.ToArray());
			Assert.Equal(new[] { "servers", "window", "TOptions", "absent", "unknown", "nothandler" }, Settings.ConfigSections.ToArray());
			Assert.Equal("640", Settings.GetValue("/configuration/window", "width", "none"));
			Assert.Equal("none", Settings.GetValue("/configuration/window", "depth", "none"));
			// The int overload converts '640' but falls back to the default, 7, for '12a'.
			Assert.Equal(640, Settings.GetValue("/configuration/window", "width", 7));
			Assert.Equal(7, Settings.GetValue("/configuration/window", "height", 7));
			// 'Yes' and 'on' read as true and 'no' as false, while a missing attribute keeps the
			// default.
			Assert.True(Settings.GetValue("/configuration/window", "visible", false));
			Assert.True(Settings.GetValue("/configuration/window", "docked", false));
			Assert.False(Settings.GetValue("/configuration/window", "floating", true));
			Assert.True(Settings.GetValue("/configuration/window", "missing", true));
		}

		[Fact]
		public void GetConfigBuildsEachSectionThroughItsHandler()
		{
			var Settings = Load();
			// An undeclared name gives null, but a declared section without an element throws, as
			// tested below.
			Assert.Null(Settings.GetConfig("undeclared"));
			var Servers = Assert.IsType<NameValueCollection>(Settings.GetConfig("servers"));
			Assert.Equal(new[] { "host" }, Servers.AllKeys);
			Assert.Equal("a,b", Servers["host"]);
			// The single-tag handler gives the element's attributes as strings in a dictionary.
			Assert.Equal("640", ((IDictionary)Settings.GetConfig("window"))["width"]);
			AssertOptions(Settings.GetConfig("TOptions"));
			// Each failure has its own exception: a missing element, a handler type that cannot be
			// found, and a type that is not a handler.
			Assert.Throws<EConfigurationSection>(() => Settings.GetConfig("absent"));
			Assert.Throws<EConfigurationSectionHandler>(() => Settings.GetConfig("unknown"));
			Assert.Throws<EConfigurationSectionHandlerInterface>(() => Settings.GetConfig("nothandler"));
		}

		[Fact]
		public void ConfigFileIsSavedAndReloaded()
		{
			var Settings = Load();
			var Copy = FileName + ".copy";
			try
			{
				Settings.SaveConfigFileAs(Copy);
				Assert.Equal(Settings.ConfigSections, new TUserSettings(Copy).ConfigSections);
				Assert.Throws<EConfigurationFileName>(() => Settings.SaveConfigFileAs(""));
				// A TUserSettings made without a file has nothing loaded to save.
				Assert.Throws<EConfigurationNotLoaded>(() => new TUserSettings().SaveConfigFile());
				// The XML is truncated, and the failed load clears Valid and FileName rather than
				// keeping the earlier file.
				File.WriteAllText(Copy, "<configuration>");
				Assert.ThrowsAny<XmlException>(() => Settings.LoadConfigFile(Copy));
				Assert.False(Settings.Valid);
				Assert.Equal("", Settings.FileName);
				Assert.Throws<EConfigurationNotLoaded>(() => Settings.SaveConfigFile());
			}
			finally
			{
				File.Delete(Copy);
			}
			Settings = Load();
			File.Delete(FileName);
			// ReloadCurrentFile reads the file from disk again, so deleting it first gives
			// FileNotFoundException.
			Assert.Throws<FileNotFoundException>(() => Settings.ReloadCurrentFile());
		}

		[Fact]
		public void OptionsLoadReadsTheShippedFileOrGivesTheDefaults()
		{
			// TOptions.Load reads DEInsight.xml beside the TOptions assembly, and the shipped file
			// turns dynamic mode on with Ctrl+Shift+E.
			var Options = TOptions.Load();
			Assert.True(Options.DynamicEnabledDefault);
			Assert.Equal(Keys.Control | Keys.Shift | Keys.E, Options.ItemCheckShortcut);
			var Shipped = Path.Combine(Path.GetDirectoryName(typeof(TOptions).Assembly.Location), "DEInsight.xml");
			File.Move(Shipped, FileName + ".xml");
			try
			{
				Assert.Equal(Keys.None, TOptions.Load().ItemCheckShortcut);
				// A truncated file also gives the defaults: false and Keys.None.
				File.WriteAllText(Shipped, "<TOptions><DynamicEnabledDefault>");
				Options = TOptions.Load();
				Assert.False(Options.DynamicEnabledDefault);
				Assert.Equal(Keys.None, Options.ItemCheckShortcut);
			}
			finally
			{
				// Puts the shipped file back even when an assertion fails, since other tests read
				// it.
				File.Delete(Shipped);
				File.Move(FileName + ".xml", Shipped);
			}
		}

		[Fact]
		public void ClassInformationDescribesTheSettingsClass()
		{
			Assert.Equal("TOptions", TSettingsObject.ClassName(typeof(TOptions)));
			// Class names are compared without regard to case, so 'toptions' matches.
			Assert.True(TSettingsObject.ClassNameIs(typeof(TOptions), "toptions"));
			Assert.False(TSettingsObject.ClassNameIs(typeof(TOptions), "TSettingsObject"));
			var Parent = TSettingsObject.ClassParent(typeof(TOptions)) as TSettingsObject.MetaTSettingsObject;
			Assert.Equal("TSettingsObject", TSettingsObject.ClassName(Parent));
			Assert.True(TSettingsObject.InheritsFrom(typeof(TOptions), Parent));
			// Inheritance runs one way: TOptions inherits from its parent, but not the reverse.
			Assert.False(TSettingsObject.InheritsFrom(Parent, (TSettingsObject.MetaTSettingsObject)typeof(TOptions)));
			var Options = new TOptions { ItemCheckShortcut = Keys.F9 };
			Assert.Equal(typeof(TOptions), TSettingsObject.ClassInfo(Options.ClassType() as TSettingsObject.MetaTSettingsObject));
			// Method lookup ignores case, so 'load' finds Load, and MethodName gives its declared
			// spelling.
			Assert.Equal("Load", TSettingsObject.MethodName(typeof(TOptions), TSettingsObject.MethodAddress(typeof(TOptions), "load")));
			Assert.Null(TSettingsObject.MethodAddress(typeof(TOptions), "NoSuchMethod"));
			// FieldAddress returns the field's value, here Keys.F9, and null for an unknown name.
			Assert.Equal(Keys.F9, Options.FieldAddress("ItemCheckShortcut"));
			Assert.Null(Options.FieldAddress("NoSuchField"));
		}
	}
}
