/*
 * Gives each test its own data directory through XDG_DATA_HOME and starts the Python scripts from
 * the stubs folder as child processes. It drives the BelsaNex window by reaching private fields,
 * properties and methods through reflection. A test starts the scripts it needs before Open, then
 * uses Click, Type, Get and Call, wrapping any call that shows message boxes in PressingOk.
 * Dispose ends the scripts, closes the window and deletes the directory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BelsaNex.Tests
{
	/// <summary>
	/// One test's world: a new XDG_DATA_HOME, the stand-ins it starts and the program's window,
	/// whose private members are reached by reflection.
	/// </summary>
	internal sealed class Session : IDisposable
	{
		public const string Port = "/dev/ttyUSB0";
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly string Stubs = FindStubs();
		public readonly string Data = Path.Combine(Path.GetTempPath(), "belsanex-" + Guid.NewGuid().ToString("N"));
		public BelsaNex Form;
		readonly List<Process> standIns = new List<Process>();

		public Session()
		{
			Directory.CreateDirectory(Data);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Data);
		}

		public string DinState => Path.Combine(Data, "din.json");

		/// <summary>Starts the DIN module stand-in on its own state, given as JSON.</summary>
		public void StartDin(string json)
		{
			File.WriteAllText(DinState, json);
			// Deleting the port path first means the wait succeeds only once the new script has
			// created it.
			File.Delete(Port);
			Start("din_module.py", DinState);
			Wait(() => File.Exists(Port));
		}

		public Dictionary<string, object> Din =>
			new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(File.ReadAllText(DinState));

		/// <summary>Starts the activity server stand-in; returns the file its records go to.</summary>
		public string StartServer()
		{
			var records = Path.Combine(Data, "records.txt");
			Start("activity_server.py", records);
			Wait(() => Listening(443));
			return records;
		}

		/// <summary>
		/// Runs python3 on the quoted script path and argument without a shell, keeping the process
		/// so Dispose can end it.
		/// </summary>
		void Start(string script, string arg) =>
			standIns.Add(Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(Stubs, script)}\" \"{arg}\"") { UseShellExecute = false }));

		public static void Wait(Func<bool> ready)
		{
			// Polls up to 100 times at 100 ms, about ten seconds, then fails the test if still not
			// ready.
			for (int i = 0; i < 100 && !ready(); i++)
				Thread.Sleep(100);
			Assert.True(ready());
		}

		public static bool Listening(int port)
		{
			try { using (new TcpClient("127.0.0.1", port)) return true; }
			catch (SocketException) { return false; }
		}

		public void Open()
		{
			Form = new BelsaNex();
			Form.Show();
			// DoEvents lets the window's queued messages run before the test touches it.
			Application.DoEvents();
		}

		public void UseDin() => Get<ComboBox>("cmbSeznam").SelectedItem = Port;

		public T Get<T>(string name)
		{
			var type = typeof(BelsaNex);
			var prop = type.GetProperty(name, Any);
			// A property is tried before a field of the same name.
			return (T)(prop != null ? prop.GetValue(Form) : type.GetField(name, Any).GetValue(Form));
		}

		public string Text(string control) => Get<Control>(control).Text;

		public void Type(string control, string text) => Get<Control>(control).Text = text;

		public object Call(string method, params object[] args) =>
			typeof(BelsaNex).GetMethod(method, Any).Invoke(Form, args);

		public void Click(string handler) => Call(handler, Form, EventArgs.Empty);

		/// <summary>Runs the action, pressing OK on each message box it shows (or closing it when ok is
		/// false); returns how many it showed.</summary>
		public int PressingOk(Action action, bool ok = true)
		{
			int boxes = 0;
			// A Windows Forms timer ticks on the UI thread, so it fires while the action waits in
			// a modal message box. Every 200 ms, each open form other than the main window counts
			// as one box.
			var timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList())
				{
					boxes++;
					if (ok)
						((Button)box.AcceptButton).PerformClick();
					else
						box.Close();
				}
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
			return boxes;
		}

		public void Dispose()
		{
			foreach (var p in standIns)
			{
				// A script still running is ended with the kill command before waiting on it.
				if (!p.HasExited)
					Process.Start("kill", p.Id.ToString()).WaitForExit();
				p.WaitForExit();
			}
			Form?.Close();
			Form?.Dispose();
			Directory.Delete(Data, true);
		}

		static string FindStubs()
		{
			var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			// Walks up from the test binaries' directory until a parent holds a stubs folder.
			while (!Directory.Exists(Path.Combine(dir.FullName, "stubs")))
				dir = dir.Parent;
			return Path.Combine(dir.FullName, "stubs");
		}
	}
}
