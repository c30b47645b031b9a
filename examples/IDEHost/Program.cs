/*
 * Runs the add-in outside the IDE. It registers the add-in once, then turns each command-line
 * argument, in order, into a menu click, a compile result, a file notification or a shutdown on
 * the shared BorlandIDE objects. After each one it prints the add-in's menu items and the
 * ErrorInsight option. An argument it does not know is reported and gets no state print.
 */
using System;
using Borland.Studio.ToolsAPI;
using IDEPlugin;

namespace IDEHost
{
	/// <summary>
	/// Plays the IDE's part: loads the add-in as the IDE does, then plays the IDE events named on
	/// the command line in order, printing the add-in's menu and the ErrorInsight option after each.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] Events)
		{
			// Registration comes first because the click events look up their items by name. Until
			// the add-in adds those items, the menu holds only ProjectCompileItem.
			TIDEPlugin.IDERegister();
			PrintState("loaded");
			foreach (var Event in Events)
			{
				switch (Event)
				{
					case "click-check": BorlandIDE.MainMenu.Item("DynamicErrorInsightCheckItem").Click(); break;
					case "click-dynamic": BorlandIDE.MainMenu.Item("DynamicErrorInsightEnableItem").Click(); break;
					// Compile takes (Succeeded, IsCodeInsight), and codeinsight-failed is the only
					// event that passes true as the second argument.
					case "build-ok": BorlandIDE.Service.Compile(true, false); break;
					case "build-failed": BorlandIDE.Service.Compile(false, false); break;
					case "codeinsight-failed": BorlandIDE.Service.Compile(false, true); break;
					case "file-opened": BorlandIDE.Service.Notify(OTAFileNotification.FileOpened); break;
					case "package-installed": BorlandIDE.Service.Notify(OTAFileNotification.PackageInstalled); break;
					case "package-uninstalled": BorlandIDE.Service.Notify(OTAFileNotification.PackageUninstalled); break;
					case "project-changed": BorlandIDE.Service.Notify(OTAFileNotification.ActiveProjectChanged); break;
					case "shutdown": BorlandIDE.Wizards.Shutdown(); break;
					default:
						Console.WriteLine("unknown event, skipped: " + Event);
						continue;
				}
				PrintState(Event);
			}
		}

		private static void PrintState(string Event)
		{
			Console.WriteLine("after " + Event + ":");
			foreach (var Item in BorlandIDE.MainMenu.Items)
			{
				// Selects the submenu by its own name and its children by Target, the item they
				// were added under.
				if (Item.Name == "DynamicErrorInsightItem" || Item.Target == "DynamicErrorInsightItem")
				{
					Console.WriteLine("  {0} \"{1}\" Checked={2} Shortcut={3}", Item.Name, Item.Text, Item.Checked, Item.Shortcut);
				}
			}
			Console.WriteLine("  EditorOptionsErrorInsight={0}", BorlandIDE.Service.EnvironmentOptions.GetOptionValue("EditorOptionsErrorInsight"));
		}
	}
}
