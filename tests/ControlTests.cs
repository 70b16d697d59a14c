/*
 * Checks that the monitor and settings controls render a known model. A PowerConversionModel whose
 * first converter has a fixed part number, input and two outputs is pushed into a control, either
 * by registering the control's monitor items and notifying them once or by calling update
 * directly. The test then reads back the Text of controls found by a path of names. The values are
 * chosen so that derived figures, such as power as voltage times current, can be checked exactly.
 * Further tests cover update callbacks, image hiding, stable item names, dialogs that load their
 * resources, and CSV export of the error list through its settings dialog.
 */
using System.Linq;
using System.Windows.Forms;
using Melmetix.Core;
using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.Core.UI;
using Melmetix.MonitorControlLibrary;
using Melmetix.Util;
using Xunit;

namespace Melmetix.Tests
{
    public class ControlTests
    {
        /// <summary>
        /// Output A gives 1.2 V × 10 A = 12 W and output B gives 3.3 V × 2 A = 6.6 W, so the tests
        /// expect a total of 18.6 W; the input gives 12 V × 2.5 A = 30 W.
        /// </summary>
        private static PowerConversionModel ModelWithValues()
        {
            var model = new PowerConversionModel();
            // The 0x20 given here is the slave address that the settings-tab test expects to read
            // back as the text 0x20.
            DCDCConverter converter = DCDCConverterFactory.create1PhaseConverter(0x20, 0, 1);
            converter.PartNumber = Op.Some("LGA80D-00DADJJ");
            converter.Input = new ElectricalInOut(Op.Some(12.0), Op.Some(2.5));
            converter.OutputA = new ElectricalInOut(Op.Some(1.2), Op.Some(10.0));
            converter.OutputB = new ElectricalInOut(Op.Some(3.3), Op.Some(2.0));
            model.DCDCConverter0.Converter = converter;
            return model;
        }

        /// <summary>
        /// Each name is searched recursively under the control found for the previous name, so a
        /// path such as loadInfoA then monitorVoltage tells apart controls that share a name; First
        /// throws when a name is missing, which fails the test.
        /// </summary>
        private static string TextOf(Control root, params string[] path)
        {
            Control control = root;
            foreach (string name in path)
            {
                control = control.Controls.Find(name, true).First();
            }
            return control.Text;
        }

        /// <summary>
        /// Drives a group once, with no polling thread: its items go into a fresh registry, and all
        /// of them are notified with the same model.
        /// </summary>
        private static void Show(MonitorItemGroup group, object model)
        {
            var registry = new MonitorRegistryImpl();
            registry.register(group.MonitorItems);
            registry.notifyAll(model);
        }

        [Fact]
        public void PowerArchitectureShowsEachConvertersLoadAndTotals()
        {
            var control = new PowerArchitectureControl();
            Show(control, ModelWithValues());
            Assert.Equal("1.20 V", TextOf(control, "dcdcConverter0", "loadInfoA", "monitorVoltage"));
            Assert.Equal("10.00 A", TextOf(control, "dcdcConverter0", "loadInfoA", "monitorCurrent"));
            Assert.Equal("12.00 W", TextOf(control, "dcdcConverter0", "loadInfoA", "monitorPower"));
            Assert.Equal("6.60 W", TextOf(control, "dcdcConverter0", "loadInfoB", "monitorPower"));
            Assert.Contains("18.60", TextOf(control, "monitorTotalOPPower"));
        }

        [Fact]
        public void ExpandedConverterShowsPartNumberInputAndOutputs()
        {
            var control = new ExpandedConverterDetailsControl();
            Show(control, ModelWithValues());
            Assert.Equal("Part Number: LGA80D-00DADJJ", TextOf(control, "groupConverterDetails"));
            Assert.Equal("12.00 V", TextOf(control, "inputInfo", "monitorVoltage"));
            Assert.Equal("30.00 W", TextOf(control, "inputInfo", "monitorPower"));
            Assert.Equal("3.30 V", TextOf(control, "converter", "loadInfoB", "monitorVoltage"));
            Assert.Equal("18.60 W", TextOf(control, "monitorOutputPower"));
        }

        /// <summary>
        /// Each view must pass itself, not a child item, to its after-update callback, in the order
        /// the updates were made; Assert.Equal on the lists checks both the items and their order.
        /// </summary>
        [Fact]
        public void ConverterViewsTellWhoWaitsForTheirUpdate()
        {
            var told = new System.Collections.Generic.List<MonitorItem>();
            var expanded = new ExpandedConverterControl { MonitorItemName = "ExpandedConverter" };
            var architecture = new PowerArchitectureControl();
            expanded.SetOnAfterUpdate((item, value) => told.Add(item));
            architecture.SetOnAfterUpdate((item, value) => told.Add(item));
            PowerConversionModel model = ModelWithValues();
            expanded.update(model);
            architecture.update(model);
            Assert.Equal(new MonitorItem[] { expanded, architecture }, told);
        }

        [Fact]
        public void ImageWithNoPictureForItsValueHides()
        {
            // Hiding is expected even though HiddenIfValueIsNone is false and the value is Some,
            // so it must come from the fresh control having no picture for index 2.
            var image = new MonitorImageControl { HiddenIfValueIsNone = false };
            image.SetImageIndex(Op.Some(2));
            Assert.False(image.Visible);
        }

        [Fact]
        public void MonitorItemNamesStayTheSameWhenReadAgain()
        {
            var groups = new MonitorItemGroup[]
            {
                new FaultStatusControl { MonitorNamePrefix = "ExpandedConverter." },
                new ExpandedConverterDetailsControl(),
                new DCDCConverterControl { MonitorNamePrefix = "DCDCConverter0." },
            };
            // The names read a second time must equal the first read, element by element, so
            // reading MonitorItems must leave the names unchanged.
            foreach (MonitorItemGroup group in groups)
            {
                string[] first = group.MonitorItems.Items.Select(item => item.MonitorItemName).ToArray();
                Assert.Equal(first, group.MonitorItems.Items.Select(item => item.MonitorItemName).ToArray());
            }
        }

        /// <summary>
        /// Apart from the slave address text, this test has no asserts: it passes if building the
        /// controls and dialogs, and showing an error in the progress dialog, throw nothing.
        /// </summary>
        [Fact]
        public void SettingsTabPartsAndDialogsLoadTheirResources()
        {
            PowerConversionModel model = ModelWithValues();
            var simple = new SimplePowerArchitectureControl();
            Show(simple, model);
            Assert.Equal("0x20", TextOf(simple, "dcdcConverter0", "monitorSlaveAddress"));
            var config = new PowerArchitectureConfiguration(new System.Collections.Generic.List<RailConverterConfiguration>());
            using (var form = new FormPowerArchitectureSettings(config)) { }
            using (var progress = new FormSettingProgress())
            {
                progress.ShowError(new ErrorItem("0x20", "Set", "refused"), "Configuration");
            }
        }
    
        [Fact]
        public void ErrorListExportsTheErrorsOfTheSelectedConverter()
        {
            var list = new ErrorListControl();
            list.update(ModelWithValues());
            list.update(new ErrorItem("0x20", ErrorType.QUERY.Signature, "read failed"));
            list.update(new ErrorItem("0x21", ErrorType.COMMAND.Signature, "write failed"));
            // Session.Until pumps UI messages until both errors are listed, so the export does not
            // start before the list holds them.
            Session.Until(() => ((ListView)list.Controls.Find("listErrors", true).First()).Items.Count == 2);
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid() + ".csv");
            // The file is read as soon as PerformClick returns, so the test relies on the export
            // dialog being modal; a WinForms timer ticks on the message loop the dialog runs and
            // fills the dialog in: file path, converter 0x20, then OK.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form export = Application.OpenForms.OfType<FormExportSettings>().FirstOrDefault();
                if (export != null)
                {
                    // The timer is stopped first, so the handler acts only once, on the first tick
                    // that finds the dialog.
                    timer.Stop();
                    export.Controls.Find("textExportFile", true).First().Text = path;
                    ((ComboBox)export.Controls.Find("comboConverter", true).First()).SelectedItem = "0x20";
                    ((Button)export.Controls.Find("buttonOK", true).First()).PerformClick();
                }
            };
            timer.Start();
            ((Button)list.Controls.Find("buttonExport", true).First()).PerformClick();
            // Only the 0x20 error may be exported: the file holds the header plus one row.
            // Matching the end of the line leaves the time column unchecked, and the QUERY error
            // type is expected as Failed Query.
            string[] lines = System.IO.File.ReadAllLines(path);
            Assert.Equal("Time,Source,Type,Details", lines[0]);
            Assert.Single(lines.Skip(1));
            Assert.EndsWith(",0x20,Failed Query,read failed", lines[1]);
        }
    }
}
