/*
 * Checks that the window language comes from Lang in VArio/LastSet.xml under the data directory,
 * and is index 0 when the file is absent. Choosing another language in cmbLang relabels the
 * controls and rewrites the file at once.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BelsaNex.Tests
{
	public class LanguageTests
	{
		[Fact]
		public void SavedLanguageIsRestoredAndAChosenOneIsSaved()
		{
			using (var s = new Session())
			{
				Directory.CreateDirectory(Path.Combine(s.Data, "VArio"));
				File.WriteAllText(Path.Combine(s.Data, "VArio", "LastSet.xml"), "<LastSet><Lang>1</Lang></LastSet>");
				s.Open();
				Assert.Equal("Connect", s.Text("btnSpojeni"));
				Assert.Equal("Load from DIN", s.Text("btnServis"));

				// Index 2 also replaces cmbRele2's items, not only the button texts.
				s.Get<ComboBox>("cmbLang").SelectedIndex = 2;
				Assert.Equal("Verbinden", s.Text("btnSpojeni"));
				Assert.Equal("Dosierung", s.Get<ComboBox>("cmbRele2").Items[0]);
				Assert.Contains("<Lang>2</Lang>", File.ReadAllText(Path.Combine(s.Data, "VArio", "LastSet.xml")));
			}
		}

		[Fact]
		public void WithoutSavedLanguageTheWindowIsCzechAndSavesIt()
		{
			using (var s = new Session())
			{
				s.Open();
				Assert.Equal("Připojit", s.Text("btnSpojeni"));
				Assert.Contains("<Lang>0</Lang>", File.ReadAllText(Path.Combine(s.Data, "VArio", "LastSet.xml")));
			}
		}
	}
}
