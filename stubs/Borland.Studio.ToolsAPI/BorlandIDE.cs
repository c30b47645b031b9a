// A plain stand-in for the IDE itself: one instance of each service the add-in asks for, the
// IDE's menu and option values, and what the IDE does (clicks, builds, file events, shutdown)
// for a host program or a test to call.
using System;
using System.Collections.Generic;

namespace Borland.Studio.ToolsAPI
{
	public static class BorlandIDE
	{
		public static readonly MainMenuService MainMenu = new MainMenuService();
		public static readonly Service Service = new Service();
		public static readonly WizardService Wizards = new WizardService();

		public static object GetService(Type ServiceType)
		{
			if (ServiceType == typeof(IOTAMainMenuService))
			{
				return MainMenu;
			}
			if (ServiceType == typeof(IOTAService))
			{
				return Service;
			}
			return ServiceType == typeof(IOTAWizardService) ? Wizards : null;
		}
	}

	public class MenuItem: IOTAMenuItem
	{
		public string Name;
		public string Text;
		public OTAMenuItemLocation Location;
		/// <summary>
		/// The item that this one was put before, or under as a child.
		/// </summary>
		public string Target;
		public bool Checked { get; set; }
		public int Shortcut { get; set; }
		public event EventHandler Executed;

		/// <summary>
		/// What the IDE does when the user clicks the item.
		/// </summary>
		public void Click()
		{
			if (Executed != null)
			{
				Executed(this, EventArgs.Empty);
			}
		}
	}

	public class MainMenuService: IOTAMainMenuService
	{
		public readonly List<MenuItem> Items = new List<MenuItem> { new MenuItem { Name = "ProjectCompileItem", Text = "&Compile" } };

		public MenuItem Item(string Name)
		{
			return Items.Find(Each => Each.Name == Name);
		}

		public IOTAMenuItem AddMenuItem(string ParentName, OTAMenuItemLocation Location, string Name, string Text)
		{
			var Result = new MenuItem { Name = Name, Text = Text, Location = Location, Target = ParentName };
			Items.Add(Result);
			return Result;
		}

		public IOTAMenuItem AddMenuItem(string ParentName, OTAMenuItemLocation Location, string Name, string Text, IntPtr ImageHandle)
		{
			return AddMenuItem(ParentName, Location, Name, Text);
		}

		public void RemoveMenuItem(string Name)
		{
			Items.Remove(Item(Name));
		}
	}

	public class EnvironmentOptions: IOTAEnvironmentOptions
	{
		public readonly Dictionary<string, object> Values = new Dictionary<string, object> { { "EditorOptionsErrorInsight", true } };

		public object GetOptionValue(string Name)
		{
			return Values[Name];
		}

		public void SetOptionValue(string Name, object Value)
		{
			Values[Name] = Value;
		}
	}

	public class Service: IOTAService
	{
		public event AfterCompileHandler AfterCompile;
		public event FileNotificationHandler FileNotification;
		public readonly EnvironmentOptions Options = new EnvironmentOptions();

		public IOTAEnvironmentOptions EnvironmentOptions
		{
			get { return Options; }
		}

		/// <summary>
		/// What the IDE does when a compile ends.
		/// </summary>
		public void Compile(bool Succeeded, bool IsCodeInsight)
		{
			if (AfterCompile != null)
			{
				AfterCompile(this, new AfterCompileArgs(Succeeded, IsCodeInsight));
			}
		}

		public void Notify(OTAFileNotification NotifyCode)
		{
			if (FileNotification != null)
			{
				FileNotification(this, new FileNotificationEventArgs(NotifyCode));
			}
		}
	}

	public class WizardService: IOTAWizardService
	{
		public readonly Dictionary<int, IOTAWizard> Wizards = new Dictionary<int, IOTAWizard>();
		private int NextIndex;

		public int AddWizard(IOTAWizard Wizard)
		{
			Wizards.Add(NextIndex, Wizard);
			return NextIndex++;
		}

		public void RemoveWizard(int Index)
		{
			if (!Wizards.Remove(Index))
			{
				throw new ArgumentOutOfRangeException("Index", Index, "No wizard is registered at this index");
			}
		}

		/// <summary>
		/// What the IDE does as it shuts down: each registered wizard is told it is destroyed.
		/// </summary>
		public void Shutdown()
		{
			foreach (var Wizard in new List<IOTAWizard>(Wizards.Values))
			{
				Wizard.Destroyed();
			}
		}
	}
}
