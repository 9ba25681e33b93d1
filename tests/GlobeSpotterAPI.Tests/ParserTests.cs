/*
 * Drives the Parser converters with small XML fragments, each given both as a whole document (the
 * form an answer takes) and as the bare element (the form an event takes). Both forms must give
 * the same Client.Show text or the same IOException. It then checks the fallback rules of the
 * TableUtils getters, and how VersionUtil parses version text and compares it level by level.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Xunit;

namespace GlobeSpotterAPI.Tests
{
    /// <summary>
    /// The readers the jobs rest on: Parser, TableUtils and VersionUtil.
    /// </summary>
    public class ParserTests
    {
        /// <summary>
        /// A value as an event hands it on: the type node itself.
        /// </summary>
        private static XmlNode Node(string xml)
        {
            var document = new XmlDocument();
            document.LoadXml(xml);
            return document.DocumentElement;
        }

        /// <summary>
        /// A value as an answer hands it on: wrapped one level up.
        /// </summary>
        private static XmlNode Answer(string xml)
        {
            var document = new XmlDocument();
            document.LoadXml(xml);
            return document;
        }

        /// <summary>
        /// Maps a converter name onto its Parser method and renders the result with Client.Show, so
        /// one expected string serves both node forms. Any unlisted name, here "bitmap", lands on
        /// xml2Bitmap, and only xml2Array receives isReturnValue.
        /// </summary>
        private static string Read(string converter, XmlNode node, bool isReturnValue)
        {
            switch (converter)
            {
                case "int": return Client.Show(Parser.xml2Int(node));
                case "uint": return Client.Show(Parser.xml2Uint(node));
                case "double": return Client.Show(Parser.xml2Double(node));
                case "string": return Client.Show(Parser.xml2String(node));
                case "bool": return Client.Show(Parser.xml2Bool(node));
                case "array": return Client.Show(Parser.xml2Array(node, isReturnValue));
                case "table": return Client.Show(Parser.xml2Table(node));
                case "tableArray": return Client.Show(Parser.xml2TableArray(node));
                default: return Client.Show(Parser.xml2Bitmap(node));
            }
        }

        /// <summary>
        /// Array slots follow the property ids: ids 0 and 2 give three slots with null at 1, and in
        /// tableArray id 1 alone gives [null k=v]. A &lt;null/&gt; table reads as empty, a
        /// &lt;null/&gt; tableArray as [], and an empty &lt;number&gt; as 0.
        /// </summary>
        [Theory]
        [InlineData("int", "<number>-3</number>", "-3")]
        [InlineData("int", "<number></number>", "0")]
        [InlineData("uint", "<number>4294967295</number>", "4294967295")]
        [InlineData("double", "<number>1.5</number>", "1.5")]
        [InlineData("string", "<string>a &amp; b</string>", "a & b")]
        [InlineData("string", "<null/>", "null")]
        [InlineData("bool", "<false/>", "False")]
        [InlineData("array", "<array><property id=\"0\"><string>a</string></property><property id=\"2\"><true/></property></array>", "[a null true]")]
        [InlineData("array", "<array></array>", "[]")]
        [InlineData("table", "<object><property id=\"k\"><string>v</string></property><property id=\"b\"><true/></property></object>", "k=v b=true")]
        [InlineData("table", "<null/>", "")]
        [InlineData("tableArray", "<array><property id=\"1\"><object><property id=\"k\"><string>v</string></property></object></property></array>", "[null k=v]")]
        [InlineData("tableArray", "<array></array>", "[]")]
        [InlineData("tableArray", "<null/>", "[]")]
        [InlineData("bitmap", "<null/>", "null")]
        public void Converters_ReadTheirTypeFromAnAnswerAndFromAnEvent(string converter, string xml, string expected)
        {
            // isReturnValue is true only for the answer form, which is the wrapping that xml2Array
            // is told to expect.
            Assert.Equal(expected, Read(converter, Answer(xml), true));
            Assert.Equal(expected, Read(converter, Node(xml), false));
        }

        /// <summary>
        /// A node of another type fails, and so does a number that does not fit the target, such as
        /// 1.5 for int or -1 for uint.
        /// </summary>
        [Theory]
        [InlineData("int", "<string>1</string>")]
        [InlineData("int", "<number>1.5</number>")]
        [InlineData("uint", "<number>-1</number>")]
        [InlineData("double", "<string>1</string>")]
        [InlineData("string", "<number>1</number>")]
        [InlineData("bool", "<string>true</string>")]
        [InlineData("array", "<object/>")]
        [InlineData("table", "<array/>")]
        [InlineData("tableArray", "<object><property id=\"0\"/></object>")]
        [InlineData("bitmap", "<number>1</number>")]
        public void Converters_OnAnotherType_ThrowIOException(string converter, string xml)
        {
            Assert.Throws<IOException>(() => Read(converter, Answer(xml), true));
            Assert.Throws<IOException>(() => Read(converter, Node(xml), false));
        }

        [Fact]
        public void NumberArrays_KeepZeroForWhatDoesNotParse()
        {
            // Ids 0, 1 and 3 make four slots. The string at 1 and the absent id 2 stay 0, and
            // 4294967295 is above int.MaxValue, so the int array keeps 0 there while the uint
            // array holds it.
            var answer = Answer("<array><property id=\"0\"><number>5</number></property><property id=\"1\"><string>x</string></property><property id=\"3\"><number>4294967295</number></property></array>");
            Assert.Equal(new[] { 5, 0, 0, 0 }, Parser.xml2IntArray(answer));
            Assert.Equal(new uint[] { 5, 0, 0, 4294967295 }, Parser.xml2UintArray(answer));
            Assert.Null(Parser.xml2Bitmap(null));
        }

        [Fact]
        public void TableUtils_FallBackOnMissingKeysAndBadText()
        {
            // "1,000" reads as 1000 for int and double, and "-1" is no uint, so GetUint returns 7.
            // " TRUE " reads as true despite its spaces and case, while "1" yields false. A stored
            // null string comes back as null; the fallback appears only for an absent key.
            var table = new Dictionary<string, string> { { "n", "1,000" }, { "neg", "-1" }, { "bad", "x" }, { "b", " TRUE " }, { "one", "1" }, { "nul", null } };
            Assert.Equal(1000, TableUtils.GetInt(table, "n", -7));
            Assert.Equal(-7, TableUtils.GetInt(table, "bad", -7));
            Assert.Equal(-7, TableUtils.GetInt(table, "missing", -7));
            Assert.Equal(7u, TableUtils.GetUint(table, "neg", 7));
            Assert.Equal(1000d, TableUtils.GetDouble(table, "n", double.NaN));
            Assert.True(double.IsNaN(TableUtils.GetDouble(table, "missing", double.NaN)));
            Assert.True(TableUtils.GetBool(table, "b", false));
            Assert.False(TableUtils.GetBool(table, "one", false));
            Assert.Null(TableUtils.GetString(table, "nul", "fallback"));
            Assert.Equal("fallback", TableUtils.GetString(table, "missing", "fallback"));
        }

        [Theory]
        [InlineData("WIN 11,2,202,228", "11.2.202.228")]
        [InlineData("LNX  32,0,0,465", "32.0.0.465")]
        [InlineData("11.2", "11.2")]
        public void ParseVersion_TakesTheNumbersAfterThePlatform(string text, string expected)
        {
            // For "WIN 11,2,202,228" the platform word is dropped and the numbers become {11, 2,
            // 202, 228}, printed joined by dots; already dotted text parses the same way.
            Assert.Equal(expected, VersionUtil.VersionToString(VersionUtil.ParseVersion(text)));
        }

        [Theory]
        [InlineData("")]
        [InlineData("WIN 11,x")]
        [InlineData("WIN -1,2")]
        public void ParseVersion_OfBadText_ThrowsIOException(string text)
        {
            // Empty text, a non-number and a negative number all throw rather than giving a
            // partial version.
            Assert.Throws<IOException>(() => VersionUtil.ParseVersion(text));
        }

        [Theory]
        [InlineData("11.2", true)]
        [InlineData("11.3", true)]
        [InlineData("12.0", true)]
        [InlineData("11.1.999", false)]
        [InlineData("10.9", false)]
        [InlineData("11", false)]
        public void VersionCheck_DecidesOnTheFirstLevelThatDiffers(string actual, bool expected)
        {
            // Against {11, 2} over two levels, 12.0 passes on the first level alone and 11.3
            // passes because 3 > 2. 11.1.999 fails because 1 < 2, and its third level is never
            // reached. 11 fails because it has no second level.
            Assert.Equal(expected, VersionUtil.VersionCheck(new uint[] { 11, 2 }, VersionUtil.ParseVersion(actual), 2));
        }
    }
}
