/*
 * Tests the add-in through the static BorlandIDE objects, which every test shares. Each test
 * registers the add-in, drives it with clicks, compiles and file notifications, and checks the
 * menu items and the ErrorInsight option. Dispose shuts the IDE down after each test, so the next
 * test starts without the previous registration.
 */
using System;
using System.Linq;
using Borland.Studio.ToolsAPI;
using IDEPlugin;
using Xunit;

namespace DEInsight.Tests
{
	/// <summary>
	/// Each test loads the add-in into the stand-in IDE as the IDE does, and shuts it down after.
	/// </summary>
	public class PluginTests: IDisposable
	{
		// Ctrl+Shift+E from the shipped DEInsight.xml, in the IDE's encoding.
		private const int ShippedShortcut = 16384 | 8192 | 69;

		/// <summary>
		/// Looked up again on each read, so it returns null once the add-in has removed its items.
		/// </summary>
		private static MenuItem Check
		{
			get { return BorlandIDE.MainMenu.Item("DynamicErrorInsightCheckItem"); }
		}

		private static MenuItem Dynamic
		{
			get { return BorlandIDE.MainMenu.Item("DynamicErrorInsightEnableItem"); }
		}

		private static object ErrorInsight
		{
			get { return BorlandIDE.Service.Options.Values["EditorOptionsErrorInsight"]; }
		}

		/// <summary>
		/// Sets the option before registering, because it is shared static state that an earlier
		/// test may have changed.
		/// </summary>
		private static void Register(bool ErrorInsightOn)
		{
			BorlandIDE.Service.Options.Values["EditorOptionsErrorInsight"] = ErrorInsightOn;
			TIDEPlugin.IDERegister();
		}

		public void Dispose()
		{
			// After ShutdownUnhooksTheAddIn no wizard is left, so this second shutdown does
			// nothing.
			BorlandIDE.Wizards.Shutdown();
		}

		[Fact]
		public void LoadingAddsTheSubmenuFromTheOptionsAndTheIDE()
		{
			Register(false);
			var Submenu = BorlandIDE.MainMenu.Item("DynamicErrorInsightItem");
			Assert.Equal("Dynamic Error Insight", Submenu.Text);
			Assert.Equal(OTAMenuItemLocation.Before, Submenu.Location);
			Assert.Equal("ProjectCompileItem", Submenu.Target);
			// The children must appear in the order they were added to Items: Dynamic first, then
			// Check.
			Assert.Equal(new[] { Dynamic, Check }, BorlandIDE.MainMenu.Items.Where(Each => Each.Target == "DynamicErrorInsightItem"));
			Assert.Equal(OTAMenuItemLocation.Child, Check.Location);
			// ShippedShortcut is 16384 + 8192 + 69 = 24645.
			Assert.Equal(ShippedShortcut, Check.Shortcut);
			Assert.True(Dynamic.Checked);
			Assert.False(Check.Checked);
		}

		[Fact]
		public void ClickingFlipsTheItems()
		{
			Register(false);
			Check.Click();
			Assert.True(Check.Checked);
			Assert.Equal(true, ErrorInsight);
			Check.Click();
			Assert.False(Check.Checked);
			Assert.Equal(false, ErrorInsight);
			Dynamic.Click();
			Assert.False(Dynamic.Checked);
		}

		[Fact]
		public void BuildsDriveErrorInsightInDynamicModeOnly()
		{
			// ErrorInsight starts true here. A successful build turns Check and the option off,
			// and a failed code-insight compile leaves them off. A failed user build turns them
			// on, and once Dynamic is clicked off, a successful build leaves them on.
			Register(true);
			BorlandIDE.Service.Compile(true, false);
			Assert.False(Check.Checked);
			Assert.Equal(false, ErrorInsight);
			BorlandIDE.Service.Compile(false, true);
			Assert.Equal(false, ErrorInsight);
			BorlandIDE.Service.Compile(false, false);
			Assert.True(Check.Checked);
			Assert.Equal(true, ErrorInsight);
			Dynamic.Click();
			BorlandIDE.Service.Compile(true, false);
			Assert.True(Check.Checked);
			Assert.Equal(true, ErrorInsight);
		}

		[Fact]
		public void FileEventsApplyTheShortcutAndProjectChangesResetCheck()
		{
			Register(true);
			foreach (var Code in new[] { OTAFileNotification.FileOpened, OTAFileNotification.PackageInstalled, OTAFileNotification.PackageUninstalled })
			{
				// The shortcut is zeroed before each notification, so the assertion proves that
				// this notification set it again.
				Check.Shortcut = 0;
				BorlandIDE.Service.Notify(Code);
				Assert.Equal(ShippedShortcut, Check.Shortcut);
			}
			// With dynamic mode on, a project change clears Check and the option. With Check on
			// and dynamic mode off, the next project change leaves both on.
			BorlandIDE.Service.Notify(OTAFileNotification.ActiveProjectChanged);
			Assert.False(Check.Checked);
			Assert.Equal(false, ErrorInsight);
			Check.Click();
			Dynamic.Click();
			BorlandIDE.Service.Notify(OTAFileNotification.ActiveProjectChanged);
			Assert.True(Check.Checked);
			Assert.Equal(true, ErrorInsight);
		}

		[Fact]
		public void ShutdownUnhooksTheAddIn()
		{
			Register(true);
			var Wizard = BorlandIDE.Wizards.Wizards.Values.Single();
			var CheckItem = Check;
			// Zeroed so the FileOpened notification below can show it is not restored once the
			// handlers are gone. In the same way, the successful build shows it no longer clears
			// ErrorInsight.
			CheckItem.Shortcut = 0;
			BorlandIDE.Wizards.Shutdown();
			Assert.Null(BorlandIDE.MainMenu.Item("DynamicErrorInsightItem"));
			Assert.Null(Dynamic);
			Assert.Null(Check);
			Assert.Empty(BorlandIDE.Wizards.Wizards);
			BorlandIDE.Service.Compile(true, false);
			BorlandIDE.Service.Notify(OTAFileNotification.FileOpened);
			Assert.Equal(true, ErrorInsight);
			Assert.Equal(0, CheckItem.Shortcut);
			((IDisposable)Wizard).Dispose();
		}
	}
}
