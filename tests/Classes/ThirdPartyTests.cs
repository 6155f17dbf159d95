using System.Linq;
using System.Net.NetworkInformation;
using FENLETEC.Classes;
using FENLETEC.Classes.Internet;
using FENLETEC.Classes.Themes;
using Net.Sgoliver.NRtfTree;
using Xunit;

namespace AKT3.Tests
{
	public class ThirdPartyTests
	{
		/// <summary>
		/// Records each parser callback as a bracketed token, so the whole call sequence can be
		/// compared as one string.
		/// </summary>
		private class Zapis : SARParser
		{
			public string log = "";
			public override void StartRtfDocument() { log += "<"; }
			public override void EndRtfDocument() { log += ">"; }
			public override void StartRtfGroup() { log += "{"; }
			public override void EndRtfGroup() { log += "}"; }
			public override void RtfKeyword(string key, bool hasParam, int param) { log += "[" + key + (hasParam ? param.ToString() : "") + "]"; }
			public override void RtfControl(string key, bool hasParam, int param) { log += "(" + key + (hasParam ? param.ToString() : "") + ")"; }
			public override void RtfText(string text) { log += "'" + text + "'"; }
		}

		[Fact]
		public void RtfReaderHandsTokensToTheParser()
		{
			Zapis zapis = new Zapis();
			RtfReader reader = new RtfReader(zapis);
			reader.LoadRtfText("{\\rtf1\\ansi{\\fonttbl{\\f0 Times;}}\\b Akt\\b0  nr \\'b3\\u-3 \\{x\\}\\par\r\n}");

			Assert.Equal(0, reader.Parse());
			Assert.Equal("<{[rtf1][ansi]{[fonttbl]{[f0]'Times;'}}[b]'Akt'[b0]' nr '('179)[u-3]({)'x'(})[par]}>", zapis.log);
		}

		[Fact]
		public void InternetStateFollowsNetworkInterfaces()
		{
			// This is the rule IsConnectedToInternet must match: some non-loopback interface that
			// is not down and has a unicast address.
			bool up = NetworkInterface.GetAllNetworkInterfaces().Any(n =>
				n.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
				n.OperationalStatus != OperationalStatus.Down &&
				n.GetIPProperties().UnicastAddresses.Count > 0);

			Assert.Equal(up, Conection.IsConnectedToInternet());
		}

		[Fact]
		public void ThemeColoursReachPensAndControls()
		{
			Assert.Equal(GraphicObjects.Theme.Dark, GraphicObjects.DarkPen.Color);

			System.Windows.Forms.UserControl c = new System.Windows.Forms.UserControl();
			System.Windows.Forms.GroupBox box = new System.Windows.Forms.GroupBox();
			c.Controls.Add(box);
			// The theme is applied to the container only, so the GroupBox assert shows it reaches
			// nested controls.
			Theme.SetControlTheme(c);

			Assert.Equal(GraphicObjects.Theme.Dark, box.ForeColor);
			Assert.Equal(GraphicObjects.Theme.Light, c.BackColor);
		}
	}
}
