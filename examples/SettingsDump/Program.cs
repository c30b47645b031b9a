/*
 * Prints what TUserSettings reads from the configuration file named by the first argument. It then
 * prints the object GetConfig returns for each further argument, formatted by its runtime type.
 * Any exception is printed as one line and gives exit code 1; with no arguments, that exception is
 * an IndexOutOfRangeException from Args[0].
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;
using Commons;
using Options;

namespace SettingsDump
{
	/// <summary>
	/// Builds a TOptions from a section declared with this handler's type.
	/// </summary>
	public class TOptionsSectionHandler: TSettingsSectionHandler
	{
		/// <summary>
		/// Lets a configuration file declare a section with this class's type, so that GetConfig
		/// builds a TOptions for it.
		/// </summary>
		public override object Create(object Parent, object ConfigContext, XmlNode Section)
		{
			return CreateForClass(typeof(TOptions), Parent, ConfigContext, Section);
		}
	}

	/// <summary>
	/// Usage: SettingsDump CONFIGFILE [SECTION ...]. Loads the file with TUserSettings, prints
	/// what it found, then what GetConfig returns for each named section.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] Args)
		{
			try
			{
				var Settings = new TUserSettings(Args[0]);
				Console.WriteLine("FileName: " + Settings.FileName);
				Console.WriteLine("Valid: " + Settings.Valid);
				Console.WriteLine("AllSections: " + string.Join(", ", Settings.AllSections.ToArray()));
				Console.WriteLine("ConfigSections: " + string.Join(", ", Settings.ConfigSections.ToArray()));
				Console.WriteLine("AppSettings:");
				Print(Settings.AppSettings);
				for (var I = 1; I < Args.Length; I++)
				{
					Console.WriteLine("[" + Args[I] + "]");
					Print(Settings.GetConfig(Args[I]));
				}
				return 0;
			}
			catch (Exception E)
			{
				Console.WriteLine(E.GetType().FullName + ": " + E.Message);
				return 1;
			}
		}

		private static void Print(object Config)
		{
			if (Config is NameValueCollection)
			{
				var Collection = (NameValueCollection)Config;
				foreach (string Key in Collection)
				{
					// For a key with several values, the indexer returns them joined with commas,
					// as in "a,b".
					Console.WriteLine("  " + Key + "=" + Collection[Key]);
				}
			}
			else if (Config is TSettingsObject)
			{
				// StoreTo makes the object the document's root element, so DocumentElement holds
				// all of its XML.
				var Document = new XmlDocument();
				((TSettingsObject)Config).StoreTo(Document);
				Console.WriteLine(Document.DocumentElement.OuterXml);
			}
			else if (Config is IDictionary)
			{
				foreach (DictionaryEntry Entry in (IDictionary)Config)
				{
					Console.WriteLine("  " + Entry.Key + "=" + Entry.Value);
				}
			}
			else
			{
				// A null result, which GetConfig gives for an undeclared section, prints as
				// "(none)".
				Console.WriteLine("  " + (Config ?? "(none)"));
			}
		}
	}
}
