/*
 * Adds a "Dynamic Error Insight" submenu before the Project Compile item, with a dynamic-mode
 * toggle and a Check toggle that mirrors the IDE option EditorOptionsErrorInsight. When dynamic
 * mode is on, compile results drive Check: a successful compile turns error insight off, and a
 * failed compile that is not a code-insight compile turns it on. File notifications set the
 * configured shortcut again, and a project switch clears Check under dynamic mode. A nested wizard
 * registered with the IDE raises IDEShutdown when destroyed, and the handler then unhooks the
 * events, removes the menu items and unregisters the wizard.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Borland.Studio.ToolsAPI;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Resources;
using Options;

namespace IDEPlugin
{
	public class TIDEPlugin : Component
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ImageList ImageList;

		/// <summary>
		/// Loaded once in the constructor and never reloaded, so later shortcut updates reuse the
		/// same value.
		/// </summary>
		private Options.TOptions Options;

        private TIDEPlugin.TShutdownWizard ShutdownWizard;

        private IOTAService OTAService;

        private IOTAMainMenuService MainMenuService;

        private IOTAMenuItem MenuItemDynamicEnabled;

        private IOTAMenuItem MenuItemCheck;

        /// <summary>
        /// The Check menu item later takes image index 0, so the resource stream must hold at least
        /// one image.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ResourceManager resources = new System.Resources.ResourceManager(typeof(IDEPlugin.TIDEPlugin));
            ImageList = new ImageList(components);
            ImageList.ImageSize = new System.Drawing.Size(16, 16);

            ImageList.ImageStream = resources.GetObject("ImageList.ImageStream") as ImageListStreamer;
            ImageList.TransparentColor = System.Drawing.Color.Transparent;
        }

        protected override void Dispose(bool Disposing)
        {
            if (Disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(Disposing);
        }

        private void IDEShutdownHandler(object Sender, EventArgs Args)
        {
            OTAService.AfterCompile -= new Borland.Studio.ToolsAPI.AfterCompileHandler(OnAfterCompile);
            OTAService.FileNotification -= new Borland.Studio.ToolsAPI.FileNotificationHandler(FileNotificationHandler);
            // The two child items are removed before their parent, the reverse of the order they
            // were added in.
            MainMenuService.RemoveMenuItem("DynamicErrorInsightCheckItem");
            MainMenuService.RemoveMenuItem("DynamicErrorInsightEnableItem");
            MainMenuService.RemoveMenuItem("DynamicErrorInsightItem");

	        // Unregisters the wizard from the IDE; its Dispose does nothing on a second call.
	        ShutdownWizard.Dispose();
        }

        private void FileNotificationHandler(object Sender, FileNotificationEventArgs Args)
        {
            // The shortcut is set again on these notifications in the same way as in the
            // constructor; Keys.None leaves whatever shortcut the item already has.
            if (Args.NotifyCode == OTAFileNotification.PackageInstalled || Args.NotifyCode == OTAFileNotification.PackageUninstalled || Args.NotifyCode == OTAFileNotification.FileOpened)
            {
                if (Options.ItemCheckShortcut != Keys.None)
                {
                    MenuItemCheck.Shortcut = KeysToShortCut(Options.ItemCheckShortcut);
                }
            }
            else if (Args.NotifyCode == OTAFileNotification.ActiveProjectChanged)
            {
               // Under dynamic mode, a new active project starts with error insight off until a
               // failed compile turns it back on.
               if ((MenuItemDynamicEnabled.Checked) && (MenuItemCheck.Checked))
                {
                    MenuItemCheck.Checked = false;
                    OTAService.EnvironmentOptions.SetOptionValue("EditorOptionsErrorInsight", false);
                }
            }
        }

        private void OnMenuExecutedDynamicEnabled(object Sender, EventArgs Args)
        {
            // Only the check mark changes here; OnAfterCompile and FileNotificationHandler read it
            // to decide whether dynamic mode applies.
            MenuItemDynamicEnabled.Checked = !MenuItemDynamicEnabled.Checked;
        }

        private void OnMenuExecutedCheck(object Sender, EventArgs Args)
        {
            MenuItemCheck.Checked = !MenuItemCheck.Checked;
            // The menu check and the IDE option are always written together so they stay in step.
            OTAService.EnvironmentOptions.SetOptionValue("EditorOptionsErrorInsight", MenuItemCheck.Checked);
        }

        private void OnAfterCompile(object Sender, AfterCompileArgs Args)
        {
            if (MenuItemDynamicEnabled.Checked)
            {
                // With dynamic mode on: Check on and success gives off; Check off, a failure and
                // not code insight gives on; Check on with failure, or Check off with success,
                // changes nothing.
                if ((MenuItemCheck.Checked) && Args.Succeeded)
                {
                    MenuItemCheck.Checked = false;
                    OTAService.EnvironmentOptions.SetOptionValue("EditorOptionsErrorInsight", false);
                }
                else if (!Args.IsCodeInsight && !MenuItemCheck.Checked && !Args.Succeeded)
                {
                    MenuItemCheck.Checked = true;
                    OTAService.EnvironmentOptions.SetOptionValue("EditorOptionsErrorInsight", true);
                }
            }
        }
        public static void IDERegister()
        {
            // No reference is kept; the instance stays reachable through the handlers it
            // subscribes to IDE services.
            new TIDEPlugin();
        }

        public TIDEPlugin()
        {
            InitializeComponent();
	        // TOptions.Load returns defaults rather than throwing, so Options is never left unset.
	        Options = TOptions.Load();

            MainMenuService = (IOTAMainMenuService)BorlandIDE.GetService(typeof(IOTAMainMenuService));

            // Only the parent is placed relative to ProjectCompileItem; the two children attach to
            // it by the name "DynamicErrorInsightItem".
            MainMenuService.AddMenuItem("ProjectCompileItem", OTAMenuItemLocation.Before, "DynamicErrorInsightItem", "Dynamic Error Insight");
            MenuItemDynamicEnabled = MainMenuService.AddMenuItem("DynamicErrorInsightItem", OTAMenuItemLocation.Child,
                      "DynamicErrorInsightEnableItem", "&Dynamic Mode Enable");
            MenuItemDynamicEnabled.Checked = Options.DynamicEnabledDefault;
            // GetHbitmap creates a GDI bitmap handle from the first image in the list.
            MenuItemCheck = MainMenuService.AddMenuItem("DynamicErrorInsightItem", OTAMenuItemLocation.Child,
                      "DynamicErrorInsightCheckItem", "&Check", (ImageList.Images[0] as System.Drawing.Bitmap).GetHbitmap());
            if (Options.ItemCheckShortcut != Keys.None)
            {
                MenuItemCheck.Shortcut = KeysToShortCut(Options.ItemCheckShortcut);
            }

        ShutdownWizard = new TShutdownWizard();
            

            OTAService = (IOTAService)BorlandIDE.GetService(typeof(IOTAService));
            OTAService.AfterCompile += new Borland.Studio.ToolsAPI.AfterCompileHandler(OnAfterCompile);

            // Check starts from the IDE's current option; the cast expects the IDE to return a
            // boxed bool.
            MenuItemCheck.Checked = (bool)OTAService.EnvironmentOptions.GetOptionValue("EditorOptionsErrorInsight");

            OTAService.FileNotification += new Borland.Studio.ToolsAPI.FileNotificationHandler(FileNotificationHandler);

            // IDEShutdownHandler depends on OTAService and MainMenuService, both already set by
            // this point.
            ShutdownWizard.IDEShutdown += new EventHandler(IDEShutdownHandler);

            MenuItemDynamicEnabled.Executed += new EventHandler(OnMenuExecutedDynamicEnabled);
            MenuItemCheck.Executed += new EventHandler(OnMenuExecutedCheck);
         }

        /// <summary>
        /// Registers itself with the IDE wizard service on construction and exists only to report,
        /// through Destroyed, that the IDE is shutting down.
        /// </summary>
        public class TShutdownWizard : IOTAWizard, IDisposable
        {
            private int WizardIndex;

            private IOTAWizardService Service;

            /// <summary>
            /// Backing delegate for IDEShutdown; null while no handler is attached.
            /// </summary>
            private EventHandler FIDEShutdown;

            protected internal bool Disposed;

            public string IDString
            {
                get
                {
                    return "TIDEPlugin.DEInsight.TShutdownWizard";
                }
            }

            public string Name
            {
                get
                {
                    return "IDEPlugin DEInsight ShutdownWizard";
                }
            }

            [Browsable(false)]
            public event EventHandler IDEShutdown
            {
                // Synchronized locks the instance, so concurrent add and remove calls cannot lose
                // a handler.
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    FIDEShutdown = System.Delegate.Combine(FIDEShutdown, value) as EventHandler;
                }

                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    FIDEShutdown = System.Delegate.Remove(FIDEShutdown, value) as EventHandler;
                }
            }

            public void Execute()
            {
            }

            /// <summary>
            /// Called by the IDE when the wizard is destroyed; with no subscribers it does nothing.
            /// </summary>
            public void Destroyed()
            {
                if (FIDEShutdown != null)
                {
                    FIDEShutdown(this, new EventArgs());
                }
            }

            public TShutdownWizard()
            {
                Service = (IOTAWizardService)BorlandIDE.GetService(typeof(IOTAWizardService));
                // The returned index is the only handle needed later for RemoveWizard.
                WizardIndex = Service.AddWizard(this);
            }

            public virtual void Dispose()
            {
                // The Disposed flag keeps RemoveWizard from running twice for the same index.
                if (!Disposed)
                {
                    Service.RemoveWizard(WizardIndex);
                    Disposed = true;
                }
            }
        }

	    /// <summary>
	    /// Converts a WinForms Keys value into the IDE's menu shortcut encoding. Modifier flags are
	    /// moved to different bits and the key code keeps its low 16 bits. For example, Ctrl+F9 is
	    /// Keys.Control | Keys.F9, which becomes 16384 | 120 = 16504.
	    /// </summary>
	    private static int KeysToShortCut(System.Windows.Forms.Keys ShortCut)
	    {
		    int result = 0;
		    // Keys.Control maps to 16384 in the shortcut encoding.
		    if ((ShortCut & Keys.Control) != 0)
		    {
			    result |= 16384;
		    }
		    // Keys.Shift maps to 8192.
		    if ((ShortCut & Keys.Shift) != 0)
		    {
			    result |= 8192;
		    }
		    // Keys.Alt maps to 32768.
		    if ((ShortCut & Keys.Alt) != 0)
		    {
			    result |= 32768;
		    }
		    ShortCut &= Keys.KeyCode;
		    result |= (int)ShortCut;
		    return result;
	    }
    }
}
