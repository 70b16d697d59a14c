/*
 * Checks the byte codecs for PMBus values against hand-worked bytes: the two linear number
 * formats, length-prefixed strings, and the packed ON_OFF_CONFIG and DDC configuration bytes.
 */
using Melmetix.Core;
using Xunit;

namespace Melmetix.Tests
{
    public class DataFormatTests
    {
        [Fact]
        public void L11ReadsExponentAndMantissaAndWritesBack()
        {
            var l11 = new L11Marshaler();
            // Bytes come low first, so the word is 0xE860: its top five bits 11101 give exponent
            // -3, and its low eleven bits give mantissa 96.
            Assert.Equal(12.0, l11.unmarshal(new byte[] { 0x60, 0xE8 }));   // 96 * 2^-3
            Assert.Equal(-0.5, l11.unmarshal(new byte[] { 0xFF, 0xFF }));   // -1 * 2^-1, both fields sign-extended
            Assert.Equal(27.25, l11.unmarshal(l11.marshal(27.25)));
            Assert.Equal(-3.5, l11.unmarshal(l11.marshal(-3.5)));
        }

        [Fact]
        public void L16uUsesFixedExponentMinus13()
        {
            var l16 = new L16uMarshaler();
            // Word 0x2000 is 8192, and 8192 × 2^-13 = 1.0; likewise 3.0 × 8192 = 24576 = 0x6000,
            // written low byte first.
            Assert.Equal(1.0, l16.unmarshal(new byte[] { 0x00, 0x20 }));
            Assert.Equal(new byte[] { 0x00, 0x60 }, l16.marshal(3.0));
        }

        [Fact]
        public void StringsCarryTheirLengthInTheFirstByte()
        {
            Assert.Equal(new byte[] { 3, (byte)'L', (byte)'G', (byte)'A' }, StringMarshaler.marshal("LGA"));
            // The first byte sets how many characters to read and extra bytes are ignored; a
            // length larger than the data gives only the characters that are there.
            Assert.Equal("LG", StringMarshaler.unmarshal(new byte[] { 2, (byte)'L', (byte)'G', (byte)'X' }));
            Assert.Equal("LGA", StringMarshaler.unmarshal(new byte[] { 9, (byte)'L', (byte)'G', (byte)'A' }));
        }

        [Fact]
        public void OnOffConfigKeepsControlBitsAndTurnOffMode()
        {
            Assert.Equal(new byte[] { 0x16 }, OnOffConfigMarshaler.marshal(new OnOffConfig(OnOffControl.PIN_ONLY, TurnOffMode.RAMP_DOWN)));
            OnOffConfig read = OnOffConfigMarshaler.unmarshal(new byte[] { 0x1B });
            Assert.Equal(OnOffControl.COMMAND_ONLY, read.Control);
            Assert.Equal(TurnOffMode.OFF_IMMEDIATELY, read.OffMode);
        }

        [Fact]
        public void DDCConfigPacksPhaseRailAndPhasesInRail()
        {
            // The second byte 0x25 is 5 | (1 << 5): the rail id sits in the low five bits and
            // maxRailPhaseId above them.
            byte[] data = DDCConfigMarshaler.marshal(new DDCConfig(phaseIdA: 1, railId: 5, maxRailPhaseId: 1));
            Assert.Equal(new byte[] { 0x01, 0x25 }, data);
            DDCConfig read = DDCConfigMarshaler.unmarshal(data);
            Assert.Equal(new DDCConfig(1, 5, 1), read);
        }
    }
}
