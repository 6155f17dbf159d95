// Stand-in for Microsoft Word's add-in interfaces (Extensibility) and Office command bars
// (Microsoft.Office.Core), so that the add-in can run here. Only the members the add-in uses.
// Command bars accept changes from any thread; the host window shows them on its own thread.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace Extensibility
{
	public enum ext_ConnectMode { ext_cm_Startup = 1 }

	public enum ext_DisconnectMode { ext_dm_HostShutdown = 0 }

	public interface IDTExtensibility2
	{
		void OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom);
		void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom);
		void OnAddInsUpdate(ref Array custom);
		void OnStartupComplete(ref Array custom);
		void OnBeginShutdown(ref Array custom);
	}
}

namespace Microsoft.Office.Core
{
	public enum MsoControlType { msoControlButton = 1, msoControlPopup = 10 }

	public enum MsoButtonStyle { msoButtonCaption = 2 }

	public enum MsoBarPosition { msoBarTop = 1 }

	public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

	public interface CommandBars
	{
		CommandBar this[object Index] { get; }
		CommandBar Add([Optional] object Name, [Optional] object Position, [Optional] object MenuBar, [Optional] object Temporary);
	}

	public interface CommandBar
	{
		bool Visible { get; set; }
		CommandBarControls Controls { get; }
		void Delete();
	}

	public interface CommandBarControls
	{
		CommandBarControl this[object Index] { get; }
		CommandBarControl Add([Optional] object Type, [Optional] object Id, [Optional] object Parameter, [Optional] object Before, [Optional] object Temporary);
	}

	public interface CommandBarControl
	{
		string Caption { get; set; }
		string Tag { get; set; }
		string OnAction { get; set; }
		bool Visible { get; set; }
		bool Enabled { get; set; }
		void Delete([Optional] object Temporary);
	}

	public interface CommandBarButton : CommandBarControl
	{
		MsoButtonStyle Style { get; set; }
		event _CommandBarButtonEvents_ClickEventHandler Click;
	}

	public interface CommandBarPopup : CommandBarControl
	{
		CommandBarControls Controls { get; }
	}

	internal class CommandBarsClass : CommandBars
	{
		internal static readonly object Zamek = new object();
		internal static int Wersja;
		internal List<CommandBarClass> Lista = new List<CommandBarClass>();

		internal CommandBarsClass()
		{
			// These built-in bars start with no controls, unlike Word's, and any other built-in
			// bar name is not found.
			foreach (string nazwa in new string[] { "Text", "Lists", "Spelling" })
				Lista.Add(new CommandBarClass(this, nazwa, true));
		}

		internal static void Zmiana()
		{
			Interlocked.Increment(ref Wersja);
		}

		public CommandBar this[object Index]
		{
			get
			{
				lock (Zamek)
				{
					// Only names match here, so an index number, which Office also accepts, never
					// finds a bar.
					CommandBarClass bar = Lista.Find(b => string.Equals(b.Name, Index as string, StringComparison.OrdinalIgnoreCase));
					if (bar == null)
						throw new ArgumentException("Brak paska poleceń " + Index);
					return bar;
				}
			}
		}

		public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
		{
			lock (Zamek)
			{
				CommandBarClass bar = new CommandBarClass(this, (string)Name, false);
				Lista.Add(bar);
				Zmiana();
				return bar;
			}
		}
	}

	internal class CommandBarClass : CommandBar
	{
		private CommandBarsClass paski;
		private bool visible;
		internal readonly string Name;
		internal readonly bool Kontekstowy;

		internal CommandBarClass(CommandBarsClass paski, string name, bool kontekstowy)
		{
			this.paski = paski;
			Name = name;
			Kontekstowy = kontekstowy;
			Controls = new CommandBarControlsClass(null);
		}

		public bool Visible { get => visible; set { visible = value; CommandBarsClass.Zmiana(); } }
		public CommandBarControls Controls { get; }

		public void Delete()
		{
			lock (CommandBarsClass.Zamek)
				paski.Lista.Remove(this);
			CommandBarsClass.Zmiana();
		}
	}

	internal class CommandBarControlsClass : CommandBarControls
	{
		internal List<CommandBarControlClass> Lista = new List<CommandBarControlClass>();
		internal readonly CommandBarPopupClass Popup;

		internal CommandBarControlsClass(CommandBarPopupClass popup)
		{
			Popup = popup;
		}

		public CommandBarControl this[object Index]
		{
			get
			{
				lock (CommandBarsClass.Zamek)
				{
					CommandBarControlClass c = Lista.Find(k => k.Caption == Index as string);
					if (c == null)
						throw new ArgumentException("Brak polecenia " + Index);
					return c;
				}
			}
		}

		public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
		{
			CommandBarControlClass c;
			// Id, Parameter, Before and Temporary are ignored, so a new control is always appended
			// at the end, whereas Office inserts it before the given position.
			if ((MsoControlType)Type == MsoControlType.msoControlPopup)
				c = new CommandBarPopupClass();
			else
				c = new CommandBarButtonClass();
			c.Rodzic = this;
			lock (CommandBarsClass.Zamek)
				Lista.Add(c);
			CommandBarsClass.Zmiana();
			return c;
		}
	}

	public abstract class CommandBarControlClass : CommandBarControl
	{
		private string caption;
		private bool visible = true, enabled = true;
		internal CommandBarControlsClass Rodzic;

		public string Caption { get => caption; set { caption = value; CommandBarsClass.Zmiana(); } }
		public string Tag { get; set; }
		/// <summary>
		/// The value is only stored. Clicking never runs the macro it names, as Office would.
		/// </summary>
		public string OnAction { get; set; }
		public bool Visible { get => visible; set { visible = value; CommandBarsClass.Zmiana(); } }
		public bool Enabled { get => enabled; set { enabled = value; CommandBarsClass.Zmiana(); } }

		public void Delete(object Temporary)
		{
			lock (CommandBarsClass.Zamek)
				Rodzic.Lista.Remove(this);
			CommandBarsClass.Zmiana();
		}
	}

	internal class CommandBarPopupClass : CommandBarControlClass, CommandBarPopup
	{
		public CommandBarPopupClass()
		{
			Controls = new CommandBarControlsClass(this);
		}

		public CommandBarControls Controls { get; }
	}

	public class CommandBarButtonClass : CommandBarControlClass, CommandBarButton
	{
		public MsoButtonStyle Style { get; set; }
		public event _CommandBarButtonEvents_ClickEventHandler Click;

		/// <summary>Clicks the button as the user would: raises Click; a disabled button (or one in a disabled popup) cannot be clicked.</summary>
		public void Execute()
		{
			for (CommandBarControlClass c = this; c != null; c = c.Rodzic.Popup)
				if (!c.Enabled)
					throw new InvalidOperationException("Polecenie " + c.Caption + " jest wyłączone");
			bool anuluj = false;
			Click?.Invoke(this, ref anuluj);
		}
	}
}
