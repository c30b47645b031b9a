/*
 * Reads plugin settings from DEInsight.xml in the executing assembly's directory, falling back to
 * defaults (dynamic mode off, no shortcut) whenever loading throws.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Commons;

namespace Options
{
	public class TOptions : TSettingsObject
	{
		public bool DynamicEnabledDefault;

		public Keys ItemCheckShortcut;

		public static TOptions Load()
		{
			TOptions result;
			try
			{
				result = (TOptions)TSettingsObject.LoadFrom(typeof(TOptions), Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "DEInsight.xml");
			}
			catch (Exception)
			{
				result = new TOptions();
			}
			return result;
		}

		public TOptions()
		{
			ItemCheckShortcut = Keys.None;
		}
	}
}
