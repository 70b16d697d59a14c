using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Melmetix.Core;
using Melmetix.Core.UI;
using Xunit;

namespace Melmetix.Tests
{
    [Collection("device")]
    public class ScanTests
    {
        private readonly List<string> heard = new List<string>();
        private readonly ManualResetEvent done = new ManualResetEvent(false);

        private ConverterScanHandler Handler()
        {
            return new ConverterScanHandlerImpl(
                (address, model) => heard.Add(string.Format("{0}@0x{1:X2}", model.Name, address)),
                address => { },
                () => { heard.Add("completed"); done.Set(); },
                message => { heard.Add(message); done.Set(); });
        }

        [Fact]
        public void ScanFindsEachSupportedConverterThenInitializesThem()
        {
            DeviceFile.Use(DeviceFile.Device("20", "20").Concat(DeviceFile.Device("21", "42")).ToArray());
            var initializer = new ProgramInitilizerImpl();
            initializer.onCreate();
            initializer.onStartConverterScan(Handler());
            Assert.True(done.WaitOne(60000));
            Assert.Equal(new[] { "LGA80D-00DADJJ@0x20", "LGA50D-01DADJJ@0x42", "completed" }, heard);

            var polled = new List<byte>();
            var initialized = new ManualResetEvent(false);
            initializer.onInitializeConverters(new ConverterInitializationHandlerImpl(polled.Add, () => initialized.Set()));
            Assert.True(initialized.WaitOne(60000));
            initializer.onClose();
            Assert.Contains((byte)0x20, polled);
            Assert.Contains((byte)0x42, polled);
        }

        [Fact]
        public void ScanWithNoConverterReportsIt()
        {
            DeviceFile.Use("# no converter");
            var initializer = new ProgramInitilizerImpl();
            initializer.onCreate();
            initializer.onStartConverterScan(Handler());
            Assert.True(done.WaitOne(60000));
            Assert.Equal(new[] { "No converter is found. Please check H/W connection." }, heard);
        }
    }
}
