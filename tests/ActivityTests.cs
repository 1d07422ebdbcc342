/*
 * Checks that a DIN service session is reported to the local activity server as one XML record.
 * Without a server, the record is kept in alog.dat and uploaded on the next start.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace BelsaNex.Tests
{
	/// <summary>The session report and the upload of kept records at start.</summary>
	public class ActivityTests
	{
		const string Module = "{\"identity\": \"USB-DIN 2.1\", \"sn\": \"1903001234\", \"max_temp\": 28}";

		/// <summary>Connects, loads, saves a changed value and ends the session by clicking the S/N field.</summary>
		static void ServiceSession(Session s)
		{
			s.Open();
			s.UseDin();
			// Identita is called so the record's serialNumber holds the adapter identity, while
			// the typed code ends up in sndin.
			s.Call("Identita");
			s.Type("txbKomKod", "1903001234");
			s.Click("btnSpojeni_Click");
			s.Click("btnServis_Click");
			s.Type("txbTepMax", "30");
			// An in-range save of 30 shows no message box, and it makes endData differ from
			// startData's 28.
			Assert.Equal(0, s.PressingOk(() => s.Click("btnPosliKonst_Click")));
			s.Click("txbKomKod_Click");
		}

		static void AssertOneRecord(string records)
		{
			var record = XElement.Parse(File.ReadAllLines(records).Single());
			Assert.Equal("USB-DIN 2.1", record.Element("serialNumber").Value);
			Assert.Equal("1903001234", record.Element("sndin").Value);
			Assert.Equal("28", record.Element("startData").Element("maxTepl").Value);
			Assert.Equal("30", record.Element("endData").Element("maxTepl").Value);
		}

		[Fact]
		public void SessionIsReportedToTheServer()
		{
			using (var s = new Session())
			{
				s.StartDin(Module);
				var records = s.StartServer();
				ServiceSession(s);
				AssertOneRecord(records);
				Assert.False(File.Exists(Path.Combine(s.Data, "alog.dat")));
			}
		}

		[Fact]
		public void AnUnsentSessionIsKeptEncodedAndSentAtTheNextStart()
		{
			using (var s = new Session())
			{
				s.StartDin(Module);
				ServiceSession(s);
				var alog = Path.Combine(s.Data, "alog.dat");
				// The kept file must not show the record's tag name or the serial number as plain
				// text.
				Assert.DoesNotContain("activity", File.ReadAllText(alog));
				Assert.DoesNotContain("1903001234", File.ReadAllText(alog));

				var records = s.StartServer();
				// Closing and reopening the window is what sends the kept record once the server
				// is listening.
				s.Form.Close();
				s.Open();
				AssertOneRecord(records);
				Assert.False(File.Exists(alog));
			}
		}
	}
}
