using ObriTix.Common;
using ObriTix.Setting;
using Xunit;

// The tests that create forms share Mono's one Windows Forms driver, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObriTix.Tests
{
    /// <summary>
    /// The start job: MainForm's constructor loads these two definitions from the embedded files.
    /// </summary>
    public class SettingTests
    {
        [Fact]
        public void EmbeddedDefinitionsLoad()
        {
            var frameDef = new FrameDef();
            var plain = frameDef.GetDef("011234567890");
            Assert.Equal(4, plain.SequenceNum);
            Assert.Equal(1, plain.GlazingIDNum);
            Assert.Empty(plain.TypeWh1Structure);
            Assert.Equal(Constants.OptionSizeTypes.Ph, frameDef.GetDef("050000000000").OptionSizeType);
            var wh = frameDef.GetDef("04");
            Assert.Equal(new[] { 1, 2, 3 }, wh.TypeWh1Structure);
            Assert.Equal(new[] { 1, 2, 4 }, wh.TypeWh2Structure);
            Assert.Null(frameDef.GetDef("990000000000"));

            var structure = new FrameDataStructure();
            Assert.Equal("形状入力", structure.GetString("area.sheetName"));
            Assert.Equal(16, structure.GetInt("area.frameArea.start.row"));
            Assert.Equal("", structure.GetString("no.such.key"));
            Assert.Equal(-1, structure.GetInt("no.such.key"));
        }
    }
}
