/*
 * Drives the window's DIN jobs through their event handlers against a Python module script whose
 * JSON state the tests read back. The jobs covered are identity, unlocking by serial number,
 * loading and saving settings, setting the clock and downloading the log. Each test starts its own
 * module on fresh state. Handlers are invoked by reflection, so a button's Enabled flag never
 * stops a click.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BelsaNex.Tests
{
	/// <summary>The jobs that talk to the DIN module, each against the stand-in on its own state.</summary>
	public class DeviceTests
	{
		const string Module = "{\"sn\": \"1903001234\", \"password\": [0, 0, 4, 2], \"max_temp\": 28, \"filtration\": 12, "
			+ "\"heating_delay\": 6, \"rf_power\": 89, \"relay\": 3, \"flush\": 4}";

		/// <summary>
		/// Loads the settings without typing a serial number first; Click invokes the handler
		/// directly, so it runs whatever the button's state.
		/// </summary>
		static Session Loaded()
		{
			var s = new Session();
			s.StartDin(Module);
			s.Open();
			s.UseDin();
			s.Click("btnServis_Click");
			return s;
		}

		static object[] Stored(Session s, params string[] keys)
		{
			var din = s.Din;
			// The code treats JSON arrays as ArrayList and joins them, so password digits compare
			// as a string such as "0,0,4,2"; other values are returned as they are.
			return keys.Select(k => din[k] is System.Collections.ArrayList a ? string.Join(",", a.ToArray()) : din[k]).ToArray();
		}

		[Fact]
		public void IdentityIsTheAdapters()
		{
			using (var s = new Session())
			{
				s.StartDin("{\"identity\": \"USB-DIN 2.1\"}");
				s.Open();
				s.UseDin();
				s.Call("Identita");
				Assert.Equal("USB-DIN 2.1", s.Get<string>("identifikace"));

				// With the port file gone, the same call reports "unknown".
				File.Delete(Session.Port);
				s.Call("Identita");
				Assert.Equal("unknown", s.Get<string>("identifikace"));
			}
		}

		[Fact]
		public void OnlyTheModulesSerialNumberUnlocksTheButtons()
		{
			using (var s = new Session())
			{
				s.StartDin(Module);
				s.Open();
				s.UseDin();
				s.Type("txbKomKod", "123");
				// A code that is not the module's serial number shows one message box and gives no
				// connected status.
				Assert.Equal(1, s.PressingOk(() => s.Click("btnSpojeni_Click")));
				Assert.Equal("Komunikační port", s.Text("Label1"));

				s.Type("txbKomKod", "1903001234");
				s.Click("btnSpojeni_Click");
				Assert.True(s.Get<Button>("btnServis").Enabled);
				Assert.True(s.Get<Button>("btnDateTime").Enabled);
				Assert.Equal("DIN modul připojen", s.Text("Label1"));

				// A different serial number locks the buttons again, so an earlier successful
				// connect does not keep them unlocked.
				s.Type("txbKomKod", "1903005678");
				s.Click("btnSpojeni_Click");
				Assert.False(s.Get<Button>("btnServis").Enabled);
				Assert.False(s.Get<Button>("btnStart").Enabled);

				File.Delete(Session.Port);
				s.Click("btnSpojeni_Click");
				// With the port gone, Label1 is compared to the program's own Txt(6), so the check
				// holds in any language.
				Assert.Equal(s.Call("Txt", 6), s.Text("Label1"));
			}
		}

		[Fact]
		public void LoadShowsTheStoredValues()
		{
			using (var s = Loaded())
			{
				// The password digits [0,0,4,2] appear as "0042". rf_power 89 appears as 7 in
				// txbVykon, with 2 in difVykon and 9 as vykon in startData.
				Assert.Equal(new[] { "0042", "28", "12", "6", "7", "4" },
					new[] { "txbHeslo", "txbTepMax", "txbFiltrMax", "txbOffTime", "txbVykon", "txbProplach" }.Select(s.Text));
				Assert.Equal(2, s.Get<int>("difVykon"));
				// relay 3 selects index 1 of cmbRele2, which startData records as atrakce2.
				Assert.Equal(1, s.Get<ComboBox>("cmbRele2").SelectedIndex);
				Assert.True(s.Get<Button>("btnPosliKonst").Enabled);
				Assert.Contains("<heslo>0042</heslo><maxTepl>28</maxTepl>", s.Get<string>("startData"));
				Assert.Contains("<vykon>9</vykon><rele2>atrakce2</rele2>", s.Get<string>("startData"));
			}
		}

		[Fact]
		public void SaveStoresTheFieldsAndClampsOutOfRange()
		{
			using (var s = Loaded())
			{
				s.Type("txbHeslo", "4721");
				s.Type("txbTepMax", "40");
				s.Type("txbVykon", "5");
				s.Get<ComboBox>("cmbRele2").SelectedIndex = 0;
				s.Get<CheckBox>("chcbPassRes").Checked = true;
				// txbTepMax 40 is clamped to 38 in both the field and the module, with one message
				// box. Label1 may end with a carriage return, hence the trim.
				Assert.Equal(1, s.PressingOk(() => s.Click("btnPosliKonst_Click")));
				Assert.Equal("38", s.Text("txbTepMax"));
				Assert.Equal("Přenos OK", s.Text("Label1").TrimEnd('\r'));
				// Expected stored values: digits from "4721", 85 for txbVykon 5, relay 0 from
				// index 0, wifi_reset from the checked chcbPassRes, and the untouched values
				// unchanged.
				Assert.Equal(new object[] { "4,7,2,1", 38, 12, 6, 85, 0, 4, true },
					Stored(s, "password", "max_temp", "filtration", "heating_delay", "rf_power", "relay", "flush", "wifi_reset"));
				Assert.Contains("<heslo>4721</heslo><maxTepl>38</maxTepl>", s.Get<string>("endData"));
			}
		}

		[Fact]
		public void RfPowerKeepsItsHiddenExtraUpTo15()
		{
			using (var s = Loaded())
			{
				// An unchanged save writes rf_power 89 back without a message box, so the hidden 2
				// is kept.
				Assert.Equal(0, s.PressingOk(() => s.Click("btnPosliKonst_Click")));
				Assert.Equal(new object[] { 89 }, Stored(s, "rf_power"));
				s.Type("txbVykon", "12");
				// Typing 12 shows 7 in the field yet stores 92, so the part above 7 survives in
				// the module.
				Assert.Equal(1, s.PressingOk(() => s.Click("btnPosliKonst_Click")));
				Assert.Equal("7", s.Text("txbVykon"));
				Assert.Equal(new object[] { 92 }, Stored(s, "rf_power"));
				s.Type("txbVykon", "20");
				// 20 is past the kept range and stores 87, the same as 7 with no extra.
				Assert.Equal(1, s.PressingOk(() => s.Click("btnPosliKonst_Click")));
				Assert.Equal(new object[] { 87 }, Stored(s, "rf_power"));
				s.Type("txbVykon", "-3");
				// A negative entry stores 80, the same as 0.
				Assert.Equal(1, s.PressingOk(() => s.Click("btnPosliKonst_Click")));
				Assert.Equal(new object[] { 80 }, Stored(s, "rf_power"));
			}
		}

		[Fact]
		public void SaveRefusesABadPasswordAndRaisesALowValue()
		{
			using (var s = Loaded())
			{
				// A five-digit password is refused: one message box, an emptied field, no endData
				// and the stored digits untouched. The next entry, -5, is refused the same way.
				s.Type("txbHeslo", "10000");
				Assert.Equal(1, s.PressingOk(() => s.Click("btnPosliKonst_Click")));
				Assert.Equal("", s.Text("txbHeslo"));
				Assert.Equal("", s.Get<string>("endData"));
				Assert.Equal(new object[] { "0,0,4,2" }, Stored(s, "password"));
				s.Type("txbHeslo", "-5");
				Assert.Equal(1, s.PressingOk(() => s.Click("btnPosliKonst_Click")));
				Assert.Equal(new object[] { "0,0,4,2" }, Stored(s, "password"));

				s.Type("txbHeslo", "7");
				s.Type("txbFiltrMax", "1");
				// A one-digit password is padded to four digits, and filtration 1 is raised to 2
				// in the same save.
				Assert.Equal(1, s.PressingOk(() => s.Click("btnPosliKonst_Click")));
				Assert.Equal(new object[] { "0,0,0,7", 2 }, Stored(s, "password", "filtration"));
			}
		}

		[Fact]
		public void TimeIsTheComputersAfterConfirming()
		{
			using (var s = new Session())
			{
				s.StartDin("{}");
				s.Open();
				s.UseDin();
				// Closing the confirmation instead of pressing OK leaves the module without a
				// clock key.
				Assert.Equal(1, s.PressingOk(() => s.Click("btnDateTime_Click"), false));
				Assert.False(s.Din.ContainsKey("clock"));
				// The time is read before and after the click, so a minute that rolls over during
				// the call still matches.
				var before = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
				Assert.Equal(1, s.PressingOk(() => s.Click("btnDateTime_Click")));
				Assert.Contains(s.Din["clock"], new[] { before, DateTime.Now.ToString("yyyy-MM-dd HH:mm") });
			}
		}

		[Fact]
		public void LogIsDownloadedIntoTheDaysFile()
		{
			using (var s = new Session())
			{
				s.StartDin("{}");
				s.Open();
				s.UseDin();
				s.Type("txbKomKod", "1903001234");
				// An empty log leaves no file, so confirming the save dialog has nothing to move.
				Assert.Equal(1, s.PressingOk(() => s.Click("btnStart_Click")));

				var log = new[] { "2026-12-01 08:00 start", "2026-12-01 09:30 čas nastaven" };
				// A second module script is started with a two-line log, and Nacti is then invoked
				// directly rather than through btnStart_Click.
				s.StartDin("{\"log\": [\"" + string.Join("\", \"", log) + "\"]}");
				s.Call("Nacti", 'c', false, true, "");
				var now = DateTime.Now;
				// The file goes under VArio and "sn" plus the typed code, named from the unpadded
				// year, month and day.
				var file = Path.Combine(s.Data, "VArio", "sn1903001234", $"{now.Year}_{now.Month}_{now.Day}_Zaznam.txt");
				// Trailing carriage returns are dropped, so either line ending passes.
				Assert.Equal(log, File.ReadAllLines(file).Select(l => l.TrimEnd('\r')));
				Assert.Equal("Uloženo", s.Text("Label1"));
			}
		}
	}
}
