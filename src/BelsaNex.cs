/*
 * Drives a settings tool for a module on a serial port, using one-letter commands: 'j' identity,
 * 'k' connect with a serial code, 's' read settings, 'n' write settings, 't' set clock, 'c'
 * download the log. Every exchange opens the port named in cmbSeznam, writes, reads with a timeout
 * and closes it again, so no connection is held between button clicks. Settings read from the
 * module are snapshotted as startData on the first load and as endData after a successful write.
 * Konec later posts both as one activity record over HTTP, or appends it encoded to a local file
 * that the next startup tries to send again. The chosen interface language is kept in a small XML
 * file and drives every caption through Txt.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Windows.Forms;
using System.Text;
using System.Xml;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BelsaNex
{
	public partial class BelsaNex : Form
	{
		#region "Textace"
		/// <summary>
		/// The four language tables are indexed in parallel: a given position holds the same
		/// message in each, and the array order in Txt must match the order of the items in cmbLang
		/// (CZ, EN, DE, HR).
		/// </summary>
		private string[] CZ = { "DIN modul připojen"
		, "Načítám nastavení..."
		, "Úspěšně načteno"
		, "Úspěšně odesláno"
		, "Odesílám nastavení..."
		, "Komunikační port"
		, "Nelze se připojit"
		, "Připojit"
		, "Uložit hodnoty z EEPROM"
		, "Uložit"
		, "Čas a datum"
		, "Synchronizovat"
		, "Nastavení DIN modulu"
		, "Parametry"
		, "Načíst z DIN"
		, "Odeslat do DIN"
		, "Heslo              (0000 - 9999)"
		, "Max. teplota          (15-38°C)"
		, "Filtrace      ZAP/xxCL (2-30h)"
		, "Zpoždění ohřevu (2-15min)"
		, "VýkonRF(1-7)"
		, "Konfigurace relé R2"
		, "Čas proplachu        (2-5min)"
		, "Reset hesla lokální ObdaNiaWiFi"
		, "Dávkování"
		, "Atrakce 2"
		, "Hodnoty mimo rozsah"
		, "Přenos "
		, "Synchronizuji..."
		, "Nastavit čas "
		, "Neplatné S/N"
		, "Zaznam"
		, "Stahuji...(4-5min)"
		, "Uloženo"};

		private string[] EN = { "DIN module connected"
		, "Importing settings..."
		, "Import completed"
		, "Changes saved"
		, "Saving settings..."
		, "COM port"
		, "Unable to connect"
		, "Connect"
		, "Download EEPROM log"
		, "Download"
		, "Time and date"
		, "Synchronize"
		, "DIN module settings"
		, "Parameters"
		, "Load from DIN"
		, "Save to DIN"
		, "Password         (0000 - 9999)"
		, "Max. temperature   (15-38°C)"
		, "Filtration MAN/xxCL    (2-30h)"
		, "Heating delay         (2-15min)"
		, "RF power(1-7)"
		, "R2-Relay configuration"
		, "Flush duration (2-5min)"
		, "Local ObdaNiaWiFi Password reset"
		, "Dosing"
		, "Attraction 2"
		, "Value out of Range"
		, "Transfer "
		, "Synchronizing"
		, "Set Time "
		, "Invalid S/N"
		, "Log"
		, "Loading...(4-5min)"
		, "Saved"};

		private string[] DE = { "DIN-Modul verbunden"
		, "Importiere Einstellungen"
		, "Import erfolgreich"
		, "Änderungen gespeichert"
		, "Speichere Änderungen..."
		, "COM Anschluss"
		, "Keine Verbindung"
		, "Verbinden"
		, "EEPROM-Log speichern"
		, "Speichern"
		, "Uhrzeit und Datum"
		, "Synchronisieren"
		, "DIN-Modul Einstellungen"
		, "Parametern"
		, "Hochladen vom DIN"
		, "In DIN senden"
		, "Passwort           (0000 - 9999)"
		, "Max. Temperatur     (15-38°C)"
		, "Filtrierung MAN/xxCL   (2-30h)"
		, "Heizverzögerung"
		, "Stärke RF (1-7)"
		, "R2-Relais Konfiguration"
		, "Spülungsdauer  (2-5min)"
		, "ObdaNiaWIFI Passwort zurücksetzen"
		, "Dosierung"
		, "Attraktion 2"
		, "Wert außer Bereich"
		, "Transfer"
		, "Synchronisiere..."
		, "Zeiteinstellung"
		, "Ungültige S/N"
		, "Logbuch"
		, "Lade Logbuch...(4-5min)"
		, "Gespeichert"};

		private string[] HR = { "DIN modul spojen"
		, "Učitavanje postavki ..."
		, "Uspješno je učitano"
		, "Poslano uspješno"
		, "Postavke slanja ..."
		, "Komunikacijski port"
		, "Povezivanje nije moguće"
		, "Poveži"
		, "Spremiti zapis iz EEPROM-a"
		, "Spremiti"
		, "Vrijeme i datum"
		, "Sinkronizirati"
		, "Postavke DIN modula"
		, "Parametri"
		, "Učitati sa  DIN"
		, "Pošalji na DIN"
		, "Zaporka (0000 - 9999)"
		, "Maks. temperatura   (15-38 °C)"
		, "Filtriranje ON / xxCL    (2-30sat)"
		, "Odgoda grijanja       (2-15 min)"
		, "RF snaga (1-7)"
		, "Konfiguracija releja R2"
		, "Vrijeme ispiranja (2-5 min)"
		, "Resetirajte lokalnu lozinku za ObdaNiaWiFi"
		, "Doziranje"
		, "Atrakcija 2"
		, "Vrijednosti izvan raspona"
		, "Prijenos"
		, "Sinkronizacija ..."
		, "Postavite vrijeme"
		, "Nevažeći S / N"
		, "Zapis"
		, "Preuzimanje ... (4-5 min)"
		, "Spremljeno"};
		#endregion

		/// <summary>
		/// Picks the table for the current language and returns entry radek; an unselected combo
		/// (index -1) falls back to the first table, just as index 0 does.
		/// </summary>
		private string Txt(int radek)
		{
			var txt = new string[][] { CZ, EN, DE, HR };
			int ind = 0;
			if (cmbLang.SelectedIndex > 0)
				ind = cmbLang.SelectedIndex;
			return txt[ind][radek];
		}

		/// <summary>
		/// Rewrites every caption from the current language table; it also replaces the two fixed
		/// items of cmbRele2 in place, so their order stays index 0 then 1.
		/// </summary>
		private void Otextuj()
		{
			// textace pole
			lblTime.Text = Txt(10);
			Label4.Text = Txt(12);
			lblParametry.Text = Txt(13);
			Label2.Text = Txt(8);
			btnStart.Text = Txt(9);
			Label5.Text = Txt(16);
			Label6.Text = Txt(17);
			Label7.Text = Txt(18);
			Label8.Text = Txt(19);
			Label9.Text = Txt(20);
			Label10.Text = Txt(21);
			Label11.Text = Txt(22);
			chcbPassRes.Text = Txt(23);
			btnSpojeni.Text = Txt(7);
			btnDateTime.Text = Txt(11);
			btnServis.Text = Txt(14);
			btnPosliKonst.Text = Txt(15);
			cmbRele2.Items[0] = Txt(24);
			cmbRele2.Items[1] = Txt(25);
			Label1.Text = Txt(5);
		}

		/// <summary>
		/// Fills the port list and preselects it only when exactly one port exists, so Identita can
		/// query the module at startup without user input. LastSetInfo must come first because
		/// setting the language fires cmbLang_SelectedIndexChanged, which applies all captions.
		/// </summary>
		private void BelsaNex_Load(object sender, EventArgs e)
		{
			var portNames = SerialPort.GetPortNames();
			foreach (string portName in portNames)
				cmbSeznam.Items.Add(portName);
			if (portNames.Length == 1)
				cmbSeznam.SelectedItem = cmbSeznam.Items[0];
			LastSetInfo();
			Identita();
			SendLastActivity();
		}

		/// <summary>
		/// Restores the saved language index; every branch assigns SelectedIndex, and since the
		/// combo starts unselected this always raises the change event that captions the form.
		/// </summary>
		private void LastSetInfo()
		{
			if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VArio"))
			{
				string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VArio\LastSet.xml";
				if (File.Exists(path))
				{
					var xdoc = new XmlDocument();
					// External references in the XML are not resolved while the settings file is
					// loaded.
					xdoc.XmlResolver = null;
					xdoc.Load(path);
					var node = xdoc.GetElementsByTagName("Lang");
					if (node.Count > 0)
						cmbLang.SelectedIndex = Conversions.ToInteger(node.Item(0).InnerText);
					else
					{
						cmbLang.SelectedIndex = 0;
					}
				}
				else
				{
					cmbLang.SelectedIndex = 0;
				}
			}
			else
			{
				cmbLang.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Replaces the settings file with a single Lang element holding the current combo index,
		/// for example &lt;LastSet&gt;&lt;Lang&gt;2&lt;/Lang&gt;&lt;/LastSet&gt; after choosing DE.
		/// </summary>
		private void SaveLastSet()
		{
			if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VArio") == false)
				Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VArio");
			string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VArio\LastSet.xml";
			if (File.Exists(path))
				File.Delete(path);
			var xdoc = new XmlDocument();
			xdoc.LoadXml("<LastSet><Lang>" + cmbLang.SelectedIndex + "</Lang></LastSet>");
			xdoc.Save(path);
		}

		/// <summary>
		/// Runs both on user choice and on the programmatic assignment in LastSetInfo, so loading
		/// also rewrites the settings file.
		/// </summary>
		private void cmbLang_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Otextuj();
			SaveLastSet();
		}

		/// <summary>
		/// Accepts only 10 characters whose first two form a number above 17 and whose last four
		/// are numeric, and keeps characters 2–3 plus 6–9. Example: "1812345678" becomes "125678";
		/// "1712345678" gives "Notok".
		/// </summary>
		private string TransformSN(string kod)
		{
			if (kod.Length == 10 && Information.IsNumeric(kod.Substring(0, 2)) && Conversions.ToInteger(kod.Substring(0, 2)) > 17 && Information.IsNumeric(kod.Substring(6, 4)))
				return kod.Substring(2, 2) + kod.Substring(6, 4);
			else
				return "Notok";
		}// transformSN

		private void btnSpojeni_Click(object sender, System.EventArgs e)
		{
			string retazec = TransformSN(txbKomKod.Text);
			if (retazec.Equals("Notok"))
			{
				Interaction.MsgBox(Txt(30), MsgBoxStyle.OkOnly);
				return;
			}

			// The connect packet is 'k', one check byte, then the last four characters of the
			// transformed code. For "125678" the check byte is '1'(49) + '2'(50) = 99 and the
			// characters sent are "5678".
			byte[] pole = { 0x00, 0x00 };
			pole[0] = checked((byte)(Strings.Asc(retazec[0]) + Strings.Asc(retazec[1])));
			if (cmbSeznam.SelectedItem != null)
			{
				Usb1.PortName = Conversions.ToString(cmbSeznam.SelectedItem);
				try
				{
					Usb1.Open();
					Usb1.Write("k");
					Usb1.Write(pole, 0, 1);
					Usb1.Write(retazec.ToCharArray(), 2, 4);
					Usb1.ReadTimeout = 5000;
					Label1.Text = Usb1.ReadLine();
				}
				catch (Exception)
				{
					Label1.Text = Txt(6);
				}
				Usb1.Close();
				// Only a reply line beginning with "OK" unlocks the action buttons; a timeout or
				// failed open leaves Label1 with the connection-error text and locks them.
				if (Label1.Text.StartsWith("OK"))
				{
					btnStart.Enabled = true;
					btnServis.Enabled = true;
					btnDateTime.Enabled = true;
					Label1.Text = Txt(0);
					btnServis.Select();
				}
				else
				{
					btnStart.Enabled = false;
					btnServis.Enabled = false;
					btnPosliKonst.Enabled = false;
					btnDateTime.Enabled = false;
				}
			}
			else
			{
				// With no port chosen, nothing is sent; the port label turns red as the only
				// signal.
				Label1.ForeColor = Color.Red;
			}
		}// BtnSpojeni_Click


		private void Identita()
		{
			if (cmbSeznam.SelectedItem != null)
			{
				Usb1.PortName = Conversions.ToString(cmbSeznam.SelectedItem);
				try
				{
					Usb1.Open();
					Usb1.Write("j");
					// The short timeout keeps form load quick when nothing answers; a timeout, like a
					// port that cannot be opened, leaves the identity as "unknown".
					Usb1.ReadTimeout = 100;
					identifikace = Usb1.ReadLine();
					identifikace = VyjmiZnak(identifikace, '\n');
					identifikace = VyjmiZnak(identifikace, '\r');
				}
				catch (Exception)
				{
					identifikace = "unknown";
				}
				if (Usb1.IsOpen)
					Usb1.DiscardInBuffer();
				Usb1.Close();
			}
		}

		/// <summary>
		/// Builds the opening of an activity record with local short date and time, the module
		/// identity from Identita and the typed S/N; the closing &lt;/activity&gt; tag is left to
		/// Konec.
		/// </summary>
		private string CreateActivity()
		{
			string datumStr = DateTime.Now.ToShortDateString();
			string casStr = DateTime.Now.ToShortTimeString();
			string str = "<activity>" +
						 "<date>" + datumStr + "</date>" +
						 "<time>" + casStr + "</time>" +
						 "<serialNumber>" + identifikace + "</serialNumber>" +
						 "<sndin>" + txbKomKod.Text + "</sndin>";
			return str;
		}

		private string ScanData()
		{
			// The power sent in the record is the field value plus difVykon, so a field showing 7
			// with an extra of 2 is logged as 9.
			string str = "<heslo>" + txbHeslo.Text + "</heslo>" + "<maxTepl>" + txbTepMax.Text + "</maxTepl>" + "<dobaFiltrace>" + txbFiltrMax.Text + "</dobaFiltrace>" + "<zpozdeniTopeni>" + txbOffTime.Text + "</zpozdeniTopeni>" + "<vykon>" + (Conversions.ToInteger(txbVykon.Text) + difVykon) + "</vykon>";
			// Relay index 0 is written as the first mode name and every other index, including -1
			// when nothing is selected, as the second.
			if (cmbRele2.SelectedIndex == 0)
				str += "<rele2>davkovani</rele2>";
			else
			{
				str += "<rele2>atrakce2</rele2>";
			}
			if (chcbPassRes.Checked)
				str += "<localPaswReset>True</localPaswReset>";
			else
			{
				str += "<localPaswReset>False</localPaswReset>";
			}
			return str;
		}

		/// <summary>
		/// Inserts one ';' at a random position from 1 to the string length. Rnd is in [0,1), so
		/// for length 6 the position is Int(6·r + 1), giving 1 to 6, and the separator never comes
		/// first.
		/// </summary>
		private string VlozZnak(string str)
		{
			int ind = (int)Conversion.Int(str.Length * VBMath.Rnd() + 1f);
			return str.Substring(0, ind) + ";" + str.Substring(ind);
		}

		/// <summary>
		/// Turns each character code into uppercase hex ("AB" → "4142"), then adds eleven random
		/// ';' separators, because the loop runs for i = 0 through 10; Odkoduj strips them again.
		/// </summary>
		private string Zakoduj(string str)
		{
			var result = "";
			foreach (char ch in str)
			{
				result = result + Strings.Asc(ch).ToString("X");
			}
			int i = 0;
			do
			{
				result = VlozZnak(result);
				i++;
			}
			while (i <= 10);
			return result;
		}

		/// <summary>
		/// Removes every occurrence of ch by repeatedly joining the text before and after the first
		/// match, so "a;b;c" with ';' becomes "abc".
		/// </summary>
		private string VyjmiZnak(string str, char ch)
		{
			string str1, str2;
			while (str.IndexOf(ch) > -1)
			{
				str1 = str.Substring(0, str.IndexOf(ch));
				str2 = str.Substring(str.IndexOf(ch) + 1, str.Length - str1.Length - 1);
				str = str1 + str2;
			}
			return str;
		}

		/// <summary>
		/// Drops separators and line breaks, which also joins several appended records into one
		/// run, then reads the rest two hex digits at a time as character codes. An odd trailing
		/// digit is ignored by the loop bound.
		/// </summary>
		private string Odkoduj(string codeStr)
		{
			codeStr = VyjmiZnak(codeStr, ';');
			codeStr = VyjmiZnak(codeStr, '\r');
			codeStr = VyjmiZnak(codeStr, '\n');
			string odkod = "";
			for (int i = 0; i <= codeStr.Length - 2; i += 2)
			{
				string s = codeStr.Substring(i, 2);
				odkod = odkod + Conversions.ToString(Strings.Chr(Conversions.ToInteger("&H" + s)));
			}
			return odkod;
		}

		/// <summary>
		/// Appends one encoded record per line to a file in local application data, keeping earlier
		/// unsent records.
		/// </summary>
		private void ActivitySave(string logStr)
		{
			string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\alog.dat";
			var sw = new StreamWriter(path, true);
			sw.WriteLine(Zakoduj(logStr));
			sw.Flush();
			sw.Close();
		}

		/// <summary>
		/// Resends all stored records in one request; the file is deleted only when the server
		/// answers "OK", so failures keep it for the next start.
		/// </summary>
		private void SendLastActivity()
		{
			string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\alog.dat";
			if (File.Exists(path))
			{
				var sr = new StreamReader(path);
				bool poslano = SendActivityOk(Odkoduj(sr.ReadToEnd()));
				sr.Close();
				sr.Dispose();
				if (poslano)
					File.Delete(path);
			}
		}

		/// <summary>
		/// Posts the record wrapped in &lt;body&gt; with fixed user-agent and authorization
		/// headers; any exception, and any reply not starting with "OK", counts as not sent.
		/// </summary>
		private bool SendActivityOk(string logStr)
		{
			string str = "";
			try
			{
				using (var w = new WebClient())
				{
					w.Headers.Add("user-agent", "ObdaNia Service Module");
					w.Headers.Add("Authorization: Basic <BASIC_AUTH_CREDENTIALS>");
					str = w.UploadString("https://activity.example/sm.php", "<body>" + logStr + "</body>");
				}
				return str.StartsWith("OK");
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Closes the current session's record: it always includes startData and adds endData only
		/// if a write succeeded. It then clears both and nacteno so the next S/N starts a fresh
		/// record.
		/// </summary>
		private void Konec()
		{
			string str = CreateActivity() + "<startData>" + startData + "</startData>";
			if (endData != "")
				str += "<endData>" + endData + "</endData>";
			str += "</activity>";
			if (!SendActivityOk(str))
				ActivitySave(str);
			startData = "";
			endData = "";
			nacteno = false;
		}

		/// <summary>
		/// Appends one line to a per-S/N folder under local application data, creating folders as
		/// needed. The file is named from year, month and day without zero padding plus the
		/// localized log word.
		/// </summary>
		private void Uloz(string save_str)
		{
			if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VArio") == false)
				Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VArio");
			if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VArio\sn" + txbKomKod.Text) == false)
				Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VArio\sn" + txbKomKod.Text);
			var dateOnly = DateTime.Now;
			string datumvse = dateOnly.Year + "_" + dateOnly.Month + "_" + dateOnly.Day + "_";
			string filePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VArio\sn" + txbKomKod.Text + @"\" + datumvse + Txt(31) + ".txt";
			var enc = new UTF8Encoding();
			var sw = new StreamWriter(filePath, true, enc);
			sw.WriteLine(save_str);
			sw.Flush();
			sw.Close();
		}// Uloz

		/// <summary>
		/// Builds the same dated path Uloz used, so the file name depends on the language still
		/// being the same as when the log was downloaded.
		/// </summary>
		private void SaveDialog()
		{
			var dateOnly = DateTime.Now;
			string datumvse = dateOnly.Year + "_" + dateOnly.Month + "_" + dateOnly.Day + "_";
			string filePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VArio\sn" + txbKomKod.Text + @"\" + datumvse + Txt(31) + ".txt";
			const string filter = "txt files (*.txt)|*.txt";
			SaveFileDialog1.DefaultExt = "txt";
			SaveFileDialog1.Filter = filter;
			SaveFileDialog1.FilterIndex = 1;
			SaveFileDialog1.RestoreDirectory = true;
			SaveFileDialog1.FileName = datumvse + Txt(31) + ".txt";
			SaveFileDialog1.OverwritePrompt = true;
			if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\VArio") == false)
				Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\VArio");
			if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\VArio\sn" + txbKomKod.Text) == false)
				Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\VArio\sn" + txbKomKod.Text);
			SaveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\VArio\sn" + txbKomKod.Text;
			string odFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VArio\sn" + txbKomKod.Text;
			// Moves the downloaded log to the chosen file, overwriting, but only if the dialog is
			// confirmed and the temporary file exists. Cancelling leaves the file in local
			// application data, where later downloads on the same day append to it.
			if (SaveFileDialog1.ShowDialog() == DialogResult.OK && File.Exists(filePath))
			{
				string kfilePath = SaveFileDialog1.FileName;
				Microsoft.VisualBasic.FileIO.FileSystem.MoveFile(filePath, kfilePath, true);
				if (Directory.GetFiles(odFolder).Length == 0)
					Microsoft.VisualBasic.FileIO.FileSystem.DeleteDirectory(odFolder, Microsoft.VisualBasic.FileIO.DeleteDirectoryOption.DeleteAllContents);
			}
		}

		/// <summary>
		/// Sends command znak, then reads UTF-8 lines with a 5 s timeout each. A line starting
		/// "END" or a timeout stops the loop; with oneOnly the loop ends after the first line,
		/// which is shown in Label2. The last line read is returned through radek.
		/// </summary>
		private void Nacti(char znak, bool oneOnly, bool ulozit, ref string radek)
		{
			var enc = new UTF8Encoding();
			if (cmbSeznam.SelectedItem != null)
			{
				Usb1.PortName = Conversions.ToString(cmbSeznam.SelectedItem); // USB1
				Usb1.Open();
				Usb1.ReadTimeout = 5000;
				Usb1.Write(znak.ToString());
				Label1.Text = Txt(32);
				do
				{
					try
					{
						Usb1.Encoding = enc;
						radek = Usb1.ReadLine();
					}
					catch (Exception)
					{
						Label1.Text = Txt(6);
						break;
					}
					// The END marker is checked before saving, so it never reaches the log file.
					if (radek.StartsWith("END"))
					{
						Label1.Text = Txt(33);
						break;
					}
					if (ulozit)
						Uloz(radek);
					if (oneOnly)
						Label2.Text = radek;
				}
				while (!oneOnly);
				Usb1.Close();
			}
			else
			{
				Label1.ForeColor = Color.Red;
			}
		}

		/// <summary>
		/// Sends a single command character with no reply read.
		/// </summary>
		private void PosliZnak(char znak)
		{
			if (cmbSeznam.SelectedItem != null)
			{
				Usb1.PortName = Conversions.ToString(cmbSeznam.SelectedItem);
				Usb1.Open();
				Usb1.Write(znak.ToString());
				Usb1.Close();
			}
			else
			{
				Label1.ForeColor = Color.Red;
			}
		}

		/// <summary>
		/// Only the first load in a session sets startData, so repeated loads do not overwrite the
		/// values the module had when the session began.
		/// </summary>
		private void btnServis_Click(object sender, System.EventArgs e)
		{
			NactiKonst();
			if (!nacteno)
			{
				startData = ScanData();
				nacteno = true;
			}
		}

		/// <summary>
		/// Reads the 's' reply as eleven raw bytes: one unused byte, four password digits, max
		/// temperature, filtration time, heating delay, power, relay mode and flush time, in that
		/// order.
		/// </summary>
		private void NactiKonst()
		{
			byte rezerva, digit, vykon, rele2;
			int pass, i;
			string strpass;
			if (cmbSeznam.SelectedItem != null)
			{
				Usb1.PortName = Conversions.ToString(cmbSeznam.SelectedItem);
				Usb1.Open();
				Label1.Text = Txt(1);
				Usb1.ReadTimeout = 5000;
				pass = 0;
				vykon = 0;
				Usb1.Write("s");
				try
				{
					rezerva = checked((byte)Usb1.ReadByte());
					i = 3;
					do
					{
						digit = checked((byte)Usb1.ReadByte());
						// Digits arrive most significant first, so bytes 0,0,4,2 give 0·1000 +
						// 0·100 + 4·10 + 2 = 42, which is then padded to "0042".
						pass = checked((int)Math.Round(pass + Math.Pow(10d, i) * digit));
						i--;
					}
					while (i >= 0);
					strpass = pass.ToString();
					while (strpass.Length < 4)
						strpass = "0" + strpass;
					txbHeslo.Text = strpass;
					txbTepMax.Text = Conversions.ToString(checked((byte)Usb1.ReadByte()));
					txbFiltrMax.Text = Conversions.ToString(checked((byte)Usb1.ReadByte()));
					txbOffTime.Text = Conversions.ToString(checked((byte)Usb1.ReadByte()));
					vykon = checked((byte)Usb1.ReadByte());
					rele2 = checked((byte)Usb1.ReadByte());
					txbProplach.Text = Conversions.ToString(checked((byte)Usb1.ReadByte()));
					// Only the lowest bit of the relay byte is used: even selects index 0, odd
					// selects index 1.
					if (rele2 % 2 == 0)
						cmbRele2.SelectedIndex = 0;
					else
					{
						cmbRele2.SelectedIndex = 1;
					}
					Label1.Text = Txt(2);
					btnPosliKonst.Enabled = true;
				}
				catch (Exception)
				{
					Label1.Text = Txt(6);
				}
				Usb1.Close();
				// Runs even after a read failure, so vykon may still be 0 and the field then shows
				// 0.
				txbVykon.Text = ZobrazVykon(vykon);
			}
			else
			{
				Label1.ForeColor = Color.Red;
			}
		}



		/// <summary>
		/// Splits the stored power byte into the field value and difVykon. An offset of 80 is
		/// removed first, so 89 → 9; anything above 7 shows "7" with the rest as the extra (9 →
		/// field 7, difVykon 2, tooltip "+ 2").
		/// </summary>
		private string ZobrazVykon(byte vykon)
		{
			if (vykon > 79)
				vykon = checked((byte)(vykon - 80));
			if (vykon > 7)
			{
				difVykon = vykon - 7;
				ToolTip1.SetToolTip(Label9, "RFM69 FSK + " + difVykon.ToString());
				return "7";
			}
			else
			{
				difVykon = 0;
				ToolTip1.SetToolTip(Label9, "RFM69 FSK + " + difVykon.ToString());
				return vykon.ToString();
			}
		}

		/// <summary>
		/// Validates all fields, then sends 'n' and a packet whose byte 0 is the password-reset
		/// flag (0x80 or 0), bytes 1–4 the password digits and bytes 5–10 the limited settings. A
		/// reply line counts as success and sets endData.
		/// </summary>
		private void btnPosliKonst_Click(object sender, System.EventArgs e)
		{
			if (cmbSeznam.SelectedItem != null)
			{
				Usb1.PortName = Conversions.ToString(cmbSeznam.SelectedItem);
				var data = new byte[12];
				if (chcbPassRes.Checked)
					data[0] = 0x80;
				else
				{
					data[0] = 0;
				}
				// The password must be numeric and in 0–9999; otherwise the field is cleared and
				// nothing is sent.
				if ((Information.IsNumeric(txbHeslo.Text) && Conversions.ToDouble(txbHeslo.Text) >= 0 && Conversions.ToDouble(txbHeslo.Text) < 10000) == false)
				{
					txbHeslo.ForeColor = Color.Red;
					Interaction.MsgBox(Txt(26), MsgBoxStyle.OkOnly);
					txbHeslo.Text = "";
					txbHeslo.ForeColor = Color.Black;
					return;
				}
				int pass = Conversions.ToInteger(txbHeslo.Text);
				if (Information.IsNumeric(txbFiltrMax.Text) == false || Information.IsNumeric(txbOffTime.Text) == false || Information.IsNumeric(txbTepMax.Text) == false || Information.IsNumeric(txbVykon.Text) == false || Information.IsNumeric(txbProplach.Text) == false)
				{
					Interaction.MsgBox(Txt(26), MsgBoxStyle.OkOnly);
					return;
				}
				data[5] = PriradHodnotu(txbTepMax, 15, 38);
				data[6] = PriradHodnotu(txbFiltrMax, 2, 30);
				data[7] = PriradHodnotu(txbOffTime, 2, 15);
				string vykonText = txbVykon.Text;
				byte vykon = VykonValue(ref vykonText);
				// Setting the field raises TextChanged, which must not drop the extra just taken.
				int dif = difVykon;
				txbVykon.Text = vykonText;
				difVykon = dif;
				// Power is sent with 80 added, mirroring ZobrazVykon; field 7 with extra 2 gives 9
				// + 80 = 89.
				data[8] = checked((byte)(vykon + 80));
				data[9] = checked((byte)cmbRele2.SelectedIndex);
				data[10] = PriradHodnotu(txbProplach, 2, 5);
				// Poslani..
				int i;
				Usb1.Open();
				Usb1.Write("n");
				i = 3;
				do
				{
					// Splits the password into decimal digits, most significant first; 42 gives
					// data[1..4] = 0, 0, 4, 2, and pass shrinks to the remainder at each step.
					data[4 - i] = checked((byte)(pass / Math.Round(Math.Pow(10d, i))));
					pass = checked((int)Math.Round(pass % Math.Pow(10d, i)));
					i--;
				}
				while (i >= 0);
				Label1.Text = Txt(4);
				Usb1.Write(data, 0, 11);
				try
				{
					Usb1.ReadTimeout = 5000;
					Label1.Text = Txt(27) + Usb1.ReadLine();
					endData = ScanData();
				}
				catch (Exception)
				{
					Label1.Text = Txt(6);
				}
				Usb1.Close();
			}
			else
			{
				Label1.ForeColor = Color.Red;
			}
		}

		/// <summary>
		/// Clamps a numeric field to min..max, warning and rewriting the field when out of range.
		/// For example 40 with 15–38 becomes 38, so the module receives the nearest allowed value
		/// instead of nothing.
		/// </summary>
		private byte PriradHodnotu(TextBox txb, byte min, byte max)
		{
			int i = Conversions.ToInteger(txb.Text);
			if (i < min || i > max)
			{
				txb.ForeColor = Color.Red;
				Interaction.MsgBox(Txt(26), MsgBoxStyle.OkOnly);
				txb.ForeColor = Color.Black;
				if (i < min)
				{
					i = min;
					txb.Text = min.ToString();
				}
				else
				{
					i = max;
					txb.Text = max.ToString();
				}
			}
			return checked((byte)i);
		}

		/// <summary>
		/// Returns the total power to send and shows at most 7 in the field. Values 8–15 keep the
		/// surplus as difVykon (9 → field "7", extra 2, returns 9); values above 15 become 7 with
		/// no extra, and negatives become 0. For 0–7 the existing extra from loading is kept and
		/// added.
		/// </summary>
		private byte VykonValue(ref string val)
		{
			int result = Conversions.ToInteger(val);
			if (result > 15)
			{
				txbVykon.ForeColor = Color.Red;
				Interaction.MsgBox(Txt(26), MsgBoxStyle.OkOnly);
				txbVykon.ForeColor = Color.Black;
				val = "7";
				difVykon = 0;
				result = 7;
			}
			else if (result > 7)
			{
				txbVykon.ForeColor = Color.Red;
				Interaction.MsgBox(Txt(26), MsgBoxStyle.OkOnly);
				txbVykon.ForeColor = Color.Black;
				difVykon = result - 7;
				result = 7;
				val = "7";
			}
			else if (result < 0)
			{
				txbVykon.ForeColor = Color.Red;
				Interaction.MsgBox(Txt(26), MsgBoxStyle.OkOnly);
				txbVykon.ForeColor = Color.Black;
				difVykon = 0;
				result = 0;
				val = "0";
			}
			ToolTip1.SetToolTip(Label9, "RFM69 FSK + " + difVykon.ToString());
			return checked((byte)(result + difVykon));
		}

		/// <summary>
		/// Clicking the S/N box closes any open session record, then clears the code and all
		/// setting fields and locks the buttons until a new connect.
		/// </summary>
		private void txbKomKod_Click(object sender, System.EventArgs e)
		{
			if (startData != "")
				Konec();
			txbKomKod.Text = "";
			btnStart.Enabled = false;
			btnServis.Enabled = false;
			btnPosliKonst.Enabled = false;
			btnDateTime.Enabled = false;
			txbHeslo.Text = "";
			txbTepMax.Text = "";
			txbFiltrMax.Text = "";
			txbOffTime.Text = "";
			txbVykon.Text = "";
			txbProplach.Text = "";
			cmbRele2.SelectedIndex = -1;
			chcbPassRes.Checked = false;
		}

		/// <summary>
		/// Confirms the PC's current time with the user first; the prompt shows the date-time text
		/// with its last three characters removed.
		/// </summary>
		private void btnDateTime_Click(object sender, System.EventArgs e)
		{
			if (Interaction.MsgBox(Txt(29) + DateAndTime.Now.ToString().Substring(0, DateAndTime.Now.ToString().Length - 3) + " ?", MsgBoxStyle.OkCancel) == MsgBoxResult.Ok)
			{
				if (cmbSeznam.SelectedItem != null)
				{
					Usb1.PortName = Conversions.ToString(cmbSeznam.SelectedItem);
					var dtar = new byte[5];
					// Each field is packed as two BCD digits, tens in the high nibble: hour 23 →
					// 2·16 + 3 = 0x23. The year is sent as its last two digits after subtracting
					// 2000.
					dtar[0] = checked((byte)(DateAndTime.Now.Hour / 10 * 16 + DateAndTime.Now.Hour % 10));
					dtar[1] = checked((byte)(DateAndTime.Now.Minute / 10 * 16 + DateAndTime.Now.Minute % 10));
					dtar[2] = checked((byte)(DateAndTime.Now.Day / 10 * 16 + DateAndTime.Now.Day % 10));
					dtar[3] = checked((byte)(DateAndTime.Now.Month / 10 * 16 + DateAndTime.Now.Month % 10));
					dtar[4] = checked((byte)((DateAndTime.Now.Year - 2000) / 10 * 16 + (DateAndTime.Now.Year - 2000) % 10));
					// Poslani..
					Usb1.Open();
					Usb1.Write("t");
					Label1.Text = Txt(28);
					Usb1.Write(dtar, 0, 5);
					try
					{
						Usb1.ReadTimeout = 5000;
						Label1.Text = Txt(27) + Usb1.ReadLine();
					}
					catch (Exception)
					{
						Label1.Text = Txt(6);
					}
					Usb1.Close();
				}
				else
				{
					Label1.ForeColor = Color.Red;
				}
			}
		}

		/// <summary>
		/// Downloads the whole log with 'c', saving every line through Uloz, and then offers to
		/// move the file with SaveDialog.
		/// </summary>
		private void btnStart_Click(object sender, System.EventArgs e)
		{
			string radek = "";
			Nacti('c', false, true, ref radek);
			SaveDialog();
		}

		/// <summary>
		/// Moves focus to the connect button once the S/N reaches 10 characters, the only length
		/// TransformSN accepts.
		/// </summary>
		private void txbKomKod_TextChanged(object sender, System.EventArgs e)
		{
			if (txbKomKod.Text.Length == 10)
				btnSpojeni.Select();
		}
		/// <summary>
		/// After the first load, any change to the power field drops the hidden extra, so a
		/// manually typed value is sent as is.
		/// </summary>
		private void txbVykon_TextChanged(object sender, System.EventArgs e)
		{
			if (nacteno)
				difVykon = 0;
		}
	}
}
