using System.Linq;
using System.Windows.Forms;
using Melmetix.Core;
using Melmetix.Core.UI;
using Xunit;

namespace Melmetix.Tests
{
    [Collection("device")]
    public class SettingsTests
    {
        private readonly Session session = new Session();
        private readonly SettingsTabControl tab = new SettingsTabControl();

        public SettingsTests()
        {
            new UIInitializerImpl().initSettingsTab(tab, session.Controller, index => session.Controller.ExpandConverterAt(index));
            session.Controller.RegisterMonitorItems(tab.MonitorItems);
            Session.Until(() => Box("OVA (V)").Text != "");
        }

        private Control Box(string label)
        {
            return tab.Controls.Find("text" + label.Replace(" ", "").Replace("(", "").Replace(")", ""), true).First();
        }

        private Button Button(string name)
        {
            return (Button)tab.Controls.Find(name, true).First();
        }

        [Fact]
        public void SetWritesTheSettingsToTheConverter()
        {
            Assert.Equal("1.8", Box("OVA (V)").Text);
            Box("OVA (V)").Text = "1.9";
            Assert.Equal("Configuration completed", Session.ClickThroughProgress(Button("buttonSet")));
            Assert.Equal(1.9, new L16uMarshaler().unmarshal(session.Read(0x20, 0, 0x21, 2)), 3);
        }

        [Fact]
        public void RefusedValueIsShownAndNothingIsSent()
        {
            Box("OVA (V)").Text = "7";
            Button("buttonSet").PerformClick();
            Assert.Contains("OVA", tab.Controls.Find("labelMessage", true).First().Text);
            Assert.Empty(Application.OpenForms.OfType<FormSettingProgress>());
            Assert.Equal(1.8, new L16uMarshaler().unmarshal(session.Read(0x20, 0, 0x21, 2)), 3);
        }

        [Fact]
        public void RestoreBringsBackTheDeviceFilesSettings()
        {
            session.Device.Write(0x20, 0x00, new byte[] { 0 });
            session.Device.Write(0x20, 0x21, new L16uMarshaler().marshal(1.0));
            Assert.Equal("Restore completed", Session.ClickThroughProgress(Button("buttonRestore")));
            Assert.Equal(1.8, new L16uMarshaler().unmarshal(session.Read(0x20, 0, 0x21, 2)), 3);
        }

        [Fact]
        public void ResetFaultClearsTheStatus()
        {
            session.Device.Write(0x20, 0x7C, new byte[] { 0x80 });
            Assert.Equal("Reset Fault completed", Session.ClickThroughProgress(Button("buttonResetFault")));
            Assert.Equal(0, session.Read(0x20, 0, 0x7C, 1)[0]);
        }
    }
}
