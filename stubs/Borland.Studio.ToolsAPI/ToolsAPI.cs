// Stands in for the IDE's tools API (namespace Borland.Studio.ToolsAPI): only what the add-in
// uses, with the signatures it uses. BorlandIDE.cs stands in for the IDE behind it.
using System;

namespace Borland.Studio.ToolsAPI
{
	public enum OTAMenuItemLocation
	{
		Before,
		Child
	}

	public interface IOTAMenuItem
	{
		bool Checked { get; set; }
		/// <summary>
		/// The IDE's shortcut encoding: Ctrl 16384, Shift 8192, Alt 32768, plus the key code.
		/// </summary>
		int Shortcut { get; set; }
		event EventHandler Executed;
	}

	public interface IOTAMainMenuService
	{
		IOTAMenuItem AddMenuItem(string ParentName, OTAMenuItemLocation Location, string Name, string Text);
		IOTAMenuItem AddMenuItem(string ParentName, OTAMenuItemLocation Location, string Name, string Text, IntPtr ImageHandle);
		void RemoveMenuItem(string Name);
	}

	public class AfterCompileArgs: EventArgs
	{
		public AfterCompileArgs(bool Succeeded, bool IsCodeInsight)
		{
			this.Succeeded = Succeeded;
			this.IsCodeInsight = IsCodeInsight;
		}
		public bool Succeeded { get; private set; }
		/// <summary>
		/// True for the background compile that code insight runs, not a build the user asked for.
		/// </summary>
		public bool IsCodeInsight { get; private set; }
	}

	public delegate void AfterCompileHandler(object Sender, AfterCompileArgs Args);

	public enum OTAFileNotification
	{
		FileOpened,
		PackageInstalled,
		PackageUninstalled,
		ActiveProjectChanged
	}

	public class FileNotificationEventArgs: EventArgs
	{
		public FileNotificationEventArgs(OTAFileNotification NotifyCode)
		{
			this.NotifyCode = NotifyCode;
		}
		public OTAFileNotification NotifyCode { get; private set; }
	}

	public delegate void FileNotificationHandler(object Sender, FileNotificationEventArgs Args);

	public interface IOTAEnvironmentOptions
	{
		object GetOptionValue(string Name);
		void SetOptionValue(string Name, object Value);
	}

	public interface IOTAService
	{
		event AfterCompileHandler AfterCompile;
		event FileNotificationHandler FileNotification;
		IOTAEnvironmentOptions EnvironmentOptions { get; }
	}

	public interface IOTAWizard
	{
		string IDString { get; }
		string Name { get; }
		void Execute();
		/// <summary>
		/// Called when the IDE tears down its wizards as it shuts down.
		/// </summary>
		void Destroyed();
	}

	public interface IOTAWizardService
	{
		int AddWizard(IOTAWizard Wizard);
		void RemoveWizard(int Index);
	}
}
