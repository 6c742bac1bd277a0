/*
 * Tests MXmlHelper parsing, printing and value lookups on a small configuration document, and
 * round trips PBEWithMD5AndDES encryption with passwords. Lookups that find no key, attribute or
 * text give empty strings rather than null.
 */
using System.IO;
using System.Security.Cryptography;
using melriTra;
using Xunit;

// HwpDefinitions holds static values and the forms share one UI thread: no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace melriTra.Tests
{
    public class XmlTests
    {
        /// <summary>
        /// Holds a key with a value, a key without a value attribute, an element with text and an
        /// empty element, so both found and missing lookups can be tested against the same XML.
        /// </summary>
        const string Config = "<configuration><appSettings><add key=\"server\" value=\"localhost\" /><add key=\"novalue\" /></appSettings><meta><title>제목</title><empty /></meta></configuration>";

        [Fact]
        public void ParsesPrintsAndReadsValues()
        {
            var fromString = MXmlHelper.GetDocRoot(Config);
            string file = Path.GetTempFileName();
            File.WriteAllText(file, Config);
            var fromFile = MXmlHelper.GetDocRootFromFile(file);
            File.Delete(file);

            Assert.Equal("configuration", fromString.root.Name);
            // Parsing from a string and from a file must print the same XML.
            Assert.Equal(fromString.XmlStr(), fromFile.XmlStr());
            Assert.Contains("<title>제목</title>", MXmlHelper.XmlDocToStr(fromString.Document));
            // GetConfig reads the value attribute of the appSettings entry with that key, and
            // GetValueFromXml reads the text of the named element.
            Assert.Equal("localhost", MXmlHelper.GetConfig(Config, "server"));
            Assert.Equal("제목", MXmlHelper.GetValueFromXml(Config, "title", false));
        }

        [Fact]
        public void XmlDocToStrWritesTheNodeOrOnlyItsContent()
        {
            var title = MXmlHelper.GetDocRoot(Config).root.SelectSingleNode("descendant::title");

            // The output may start with a byte-order mark, so it is trimmed before comparing. With
            // true the element's own tags are written; with false only its content is.
            Assert.Equal("<title>제목</title>", MXmlHelper.XmlDocToStr(title, true).TrimStart('\uFEFF'));
            Assert.Equal("제목", MXmlHelper.XmlDocToStr(title, false).TrimStart('\uFEFF'));
        }

        [Fact]
        public void GetDocRootDropsFragmentMarksAndTakesNoEmptyString()
        {
            Assert.Null(MXmlHelper.GetDocRoot(""));
            // An empty string gives null. The fragment marker and the backquote are removed before
            // parsing, so the element's text is just "x".
            Assert.Equal("x", MXmlHelper.GetDocRoot("<!--StartFragment--/><a>`x</a>").root.InnerText);
            Assert.Equal(string.Empty, new MXmlHelper.doc_root().XmlStr());
        }

        [Fact]
        public void MissingValuesGiveEmptyStrings()
        {
            Assert.Equal(string.Empty, MXmlHelper.GetConfig(string.Empty, "server"));
            Assert.Equal(string.Empty, MXmlHelper.GetConfig(Config, "absent"));
            Assert.Equal(string.Empty, MXmlHelper.GetConfig(Config, "novalue"));
            Assert.Equal(string.Empty, MXmlHelper.GetValueFromXml(Config, "empty", false));
            Assert.Equal(string.Empty, MXmlHelper.GetValueFromXml(Config, "absent", false));
        }
    }

    public class PBEWithMD5AndDESTests
    {
        [Fact]
        public void DecryptsWhatJavaEncryptedAndItsOwnOutput()
        {
            // The fixed ciphertext must decrypt with its key. The second check round trips text
            // with Korean characters through Encrypt and Decrypt.
            Assert.Equal("안녕하세요 hello 123", PBEWithMD5AndDES.Decrypt("AQIDBAUGBwjyV5HO6XubBFhnmBFQIkrV2WoKgd6wN6UX6kZ3j6GQmw==", "melri-key"));

            string encrypted = PBEWithMD5AndDES.Encrypt("비밀 text", "pw");
            Assert.Equal("비밀 text", PBEWithMD5AndDES.Decrypt(encrypted, "pw"));
        }

        [Fact]
        public void EachEncryptionTakesANewSalt()
        {
            // A fresh salt is drawn for every call, so the same text and password never give the
            // same output twice.
            Assert.NotEqual(PBEWithMD5AndDES.Encrypt("same", "pw"), PBEWithMD5AndDES.Encrypt("same", "pw"));
        }

        [Fact]
        public void AWrongPasswordDoesNotDecrypt()
        {
            // ThrowsAny also accepts subclasses of CryptographicException, so any failure the DES
            // decryption raises on the wrong key passes the test.
            Assert.ThrowsAny<CryptographicException>(() => PBEWithMD5AndDES.Decrypt("AQIDBAUGBwjyV5HO6XubBFhnmBFQIkrV2WoKgd6wN6UX6kZ3j6GQmw==", "wrong-key"));
        }
    }
}
