/*
 * Writes text to a stream, replacing each section between a .encrypt(key) line and a .endencrypt
 * line with base64 TripleDES ciphertext wrapped at 60 characters. Write splits its input into
 * CRLF-terminated pieces and passes each through a small state machine. Outside a section, pieces
 * go straight to the inner writer. Inside one, they pile up in plainString, and at .endencrypt the
 * pile is encrypted and written ahead of the .endencrypt line. The encrypting flag, key and buffer
 * persist between calls, while the other Write and WriteLine overloads all funnel into
 * Write(string). EncryptString wraps this whole path for a single string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using NUnit.Framework;

namespace CalteZa.Common
{
    public class EncryptedStreamWriter : TextWriter
    {
        /// <summary>
        /// Maximum number of characters per ciphertext line produced by SplitString.
        /// </summary>
        const int LINELEN = 60;
        StreamWriter internalStreamWriter;
        /// <summary>
        /// Plaintext gathered for the open section, CRLFs included. It is encrypted in one piece at
        /// .endencrypt.
        /// </summary>
        string plainString;
        string encryptedString;
        TripleDES encAlg;
        string currentKey;
        /// <summary>
        /// The IV and the key padding rules are the same as in EncryptedStreamReader. Changing them
        /// on one side only stops written text from reading back unchanged.
        /// </summary>
        string initVector = "M4QP11RfWrw=";
        /// <summary>
        /// True from a matched .encrypt piece until its .endencrypt, and carried across Write
        /// calls.
        /// </summary>
        private bool encrypting = false;

        public EncryptedStreamWriter(Stream stream)
        {
            internalStreamWriter = new StreamWriter(stream);
        }

        public EncryptedStreamWriter(String filename)
        {
            internalStreamWriter = new StreamWriter(File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.ReadWrite));
        }

        /// <summary>
        /// Reports the inner writer's encoding, which is the one used for the bytes put on the
        /// stream.
        /// </summary>
        public override Encoding Encoding
        {
            get
            {
                return internalStreamWriter.Encoding;
            }
        }

        /// <summary>
        /// Stricter than the reader's pattern because only whitespace may follow the closing
        /// parenthesis. Pieces keep their CRLF, and the trailing whitespace class absorbs it, so
        /// directive pieces still match.
        /// </summary>
        static Regex encryptPattern = new Regex(
            @"^                             # beginning of line
              \s*                           # whitespace
              .encrypt                      # the .encrypt keyword
              \s*                           # whitespace
              \(                            # paren
              \s*                           # whitespace
              (?<Key>[a-zA-Z0-9+/]{1,32})   # a base64 string
              \s*                           # whitespace
              \)                            # closing paren
              \s*                           # whitespace
              $                             # end of line
            ",
            RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);

        /// <summary>
        /// Matches a piece that holds only .endencrypt and whitespace.
        /// </summary>
        static Regex endencryptPattern = new Regex(
            @"^                             # beginning of line
              \s*                           # whitespace
              .endencrypt                   # the .endencrypt keyword
              \s*                           # whitespace
              $                             # end of line
            ",
            RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);

        /// <summary>
        /// Cuts s into pieces of at most LINELEN characters; for example, 130 characters give 60,
        /// 60 and 10. Null or empty input gives an empty list.
        /// </summary>
        internal List<string> SplitString(string s)
        {
            List<string> r = new List<string>();

            while (!string.IsNullOrEmpty(s))
            {
                int l = Math.Min(s.Length, LINELEN);
                r.Add(s.Substring(0, l));
                s = s.Remove(0, l);
            }
            return r;
        }

        /// <summary>
        /// Runs s through a throwaway writer over a MemoryStream and returns what was written. The
        /// flush must come before the rewind, or buffered text would be missing from the read.
        /// Reading must finish before Close, because closing the writer also closes the
        /// MemoryStream.
        /// </summary>
        public static string EncryptString(string s)
        {
            MemoryStream ms = new MemoryStream();
            EncryptedStreamWriter esw = new EncryptedStreamWriter(ms);
            esw.Write(s);
            esw.Flush();
            ms.Seek(0, SeekOrigin.Begin);
            StreamReader sr = new StreamReader(ms);
            string r = sr.ReadToEnd();
            esw.Close();
            ms.Close();
            return r;
        }

        /// <summary>
        /// Directives are recognised only within the pieces of a single call, so a .encrypt or
        /// .endencrypt line is acted on only if it arrives whole in one call. lineNum counts the
        /// pieces of this call and is reported in EncryptException.
        /// </summary>
        public override void Write(string s)
        {
            int lineNum = 0;
            List<string> strs = new List<string>();
            // Each piece keeps its trailing CRLF. A final piece has none when s does not end in
            // CRLF. Null or empty input yields no pieces, so nothing is written.
            while (!string.IsNullOrEmpty(s))
            {
                int idx = s.IndexOf("\r\n");
                if (idx == -1)
                {
                    idx = s.Length;
                }
                else
                {
                    idx += 2;
                }
                strs.Add(s.Substring(0, idx));
                s = s.Substring(idx);
            }
            foreach (string str in strs)
            {
                lineNum++;
                {
                    Match match = encryptPattern.Match(str);
                    Match endmatch = endencryptPattern.Match(str);
                    // Any piece mentioning .encrypt must fit encryptPattern, or EncryptException
                    // is thrown. A second .encrypt before the section's .endencrypt throws
                    // ArgumentException.
                    if (str.Contains(".encrypt"))
                    {
                        if (match.Success)
                        {
                            if (encrypting)
                            {
                                throw new ArgumentException(".encrypt found while inside encrypted section");
                            }
                            encrypting = true;
                            plainString = string.Empty;
                            currentKey = match.Groups["Key"].ToString();
                            // The key is shaped the same way as in the reader: truncated to 32
                            // characters, then padded with '0' so that 32 base64 characters decode
                            // to the 24-byte, 192-bit key. A nine-character key gains 23 zeros.
                            currentKey = currentKey.Substring(0, Math.Min(32, currentKey.Length));
                            currentKey = currentKey.PadRight(32, '0');
                            encAlg = TripleDES.Create();
                            encAlg.KeySize = 192;
                            encAlg.Key = Convert.FromBase64String(currentKey);
                            encAlg.IV = Convert.FromBase64String(initVector);
                            // The .encrypt piece is written as plain text. The continue keeps it
                            // out of plainString and skips the end check below.
                            internalStreamWriter.Write(str);
                            continue;
                        }
                        else
                        {
                            throw new EncryptException(str, lineNum);
                        }
                    }
                    // An .endencrypt outside a section throws ArgumentException.
                    if (endmatch.Success)
                    {
                        if (!encrypting)
                        {
                            throw new ArgumentException(".endencrypt found without matching .encrypt");
                        }
                        // Encrypts the buffered text as UTF-8 in a single call. With the default
                        // padding, three 10-character lines (30 bytes) become 32 bytes, which is
                        // 44 base64 characters and one output line.
                        byte[] b = Encoding.UTF8.GetBytes(plainString);
                        encryptedString = Convert.ToBase64String(
                            encAlg.CreateEncryptor().TransformFinalBlock(b, 0, b.Length));
                        // Clearing encrypting here lets the check below write the .endencrypt
                        // piece itself, after the ciphertext lines.
                        encrypting = false;
                        currentKey = string.Empty;
                        List<string> list = SplitString(encryptedString);
                        foreach (string item in list)
                        {
                            // Every ciphertext line ends in CRLF, including the last, so
                            // .endencrypt always starts on its own line.
                            internalStreamWriter.Write(item + "\r\n");
                        }
                    }
                    // Pieces inside a section are buffered with their CRLF. All other pieces are
                    // written unchanged.
                    if (encrypting)
                    {
                        plainString += str;
                    }
                    else
                    {
                        internalStreamWriter.Write(str);
                    }
                }
            }
        }

        /// <summary>
        /// Appending CRLF makes the line one complete piece for Write(string).
        /// </summary>
        public override void WriteLine(string s)
        {
            Write(s + "\r\n");
        }

        public override void Write(char value)
        {
            Write(value.ToString());
        }

        /// <summary>
        /// Sends buffered char writes through the same piece logic.
        /// </summary>
        public override void Write(char[] buffer, int index, int count)
        {
            Write(new string(buffer, index, count));
        }

        /// <summary>
        /// Closes the inner writer, which flushes it. Text buffered in an unfinished section is
        /// never written.
        /// </summary>
        public override void Close()
        {
            internalStreamWriter.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                internalStreamWriter.Close();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Pushes the inner writer's buffer to the stream. Text of an open section stays in
        /// plainString.
        /// </summary>
        public override void Flush()
        {
            internalStreamWriter.Flush();
        }

        /// <summary>
        /// Each test gets a fresh MemoryStream and writer. It writes, flushes, rewinds, then
        /// compares the raw text on the stream.
        /// </summary>
        [TestFixture]
        public class EncryptedStreamWriterTests
        {
            EncryptedStreamWriter sw;
            MemoryStream stream;

            [SetUp]
            public void Init()
            {
                stream = new MemoryStream();
                sw = new EncryptedStreamWriter(stream);
            }

            [TearDown]
            public void Fin()
            {
                sw.Close();
                stream.Close();
            }

            [Test]
            public void WriteTest1()
            {
                sw.Write("\r\nTesting1\r\nTesting2\r\n");
                sw.Flush();
                stream.Flush();
                stream.Seek(0, SeekOrigin.Begin);
                StreamReader sr = new StreamReader(stream);
                Assert.AreEqual("\r\nTesting1\r\nTesting2\r\n",
                    sr.ReadToEnd());
            }

            [Test]
            public void WriteTest2()
            {
                sw.Write(@"
.encrypt(12345678901234567890123456789012)
Testing1
Testing2
Testing1
.endencrypt
");
                sw.Flush();
                stream.Seek(0, SeekOrigin.Begin);
                StreamReader sr = new StreamReader(stream);
                string s = sr.ReadToEnd();
                Assert.AreEqual(@"
.encrypt(12345678901234567890123456789012)
pbOg6DZXlt9DsbRxnogIMSofKmzx4j9Eos7HcxGQ0Yg=
.endencrypt
",
                            s);
            }

            [Test]
            public void WriteTest3()
            {
                // A final piece with no CRLF is written unchanged.
                sw.Write(@"
Testing1
Testing2");
                sw.Flush();
                stream.Flush();
                stream.Seek(0, SeekOrigin.Begin);
                StreamReader sr = new StreamReader(stream);
                Assert.AreEqual(@"
Testing1
Testing2",
                sr.ReadToEnd());
            }

            [Test]
            public void WriteTest4()
            {
                sw.Write("");
                sw.Flush();
                stream.Flush();
                stream.Seek(0, SeekOrigin.Begin);
                StreamReader sr = new StreamReader(stream);
                Assert.AreEqual(@"",
                    sr.ReadToEnd());
            }

            [Test]
            public void WriteTest5()
            {
                sw.Write(@"
.encrypt(12345678901234567890123456789012)
NOP| ADD(ACC,MR,NONE,ACC)|	NOP|		LD(%%prop(InstanceId)_J_B2,MC)|	NOP
NOP| ADD(ACC,MR,NONE,MDB)|	NOP|		LD(%%prop(InstanceId)_J_B0,MC)|	NOP
NOP| ADD(ACC,MR,NONE,ACC)|	LD(%%prop(InstanceId)_J_Xn1_D,MD)|		LD(%%prop(InstanceId)_J_B1,MC)|	ST(B,DATA,%%prop(InstanceId)_J_Xn1_D)
NOP| ADD(ACC,MR,NONE,ACC)|	LD(%%prop(InstanceId)_J_Yn1_D,MD)|		LD(%%prop(InstanceId)_J_A1,MC)|	ST(MD,DATA,%%prop(InstanceId)_J_Xn2_D)
NOP| ADD(ACC,MR,NONE,ACC)|	LD(%%prop(InstanceId)_J_Yn2_D,MD)|		LD(%%prop(InstanceId)_J_A2,MC)|	ST(MD,DATA,%%prop(InstanceId)_J_Yn2_D)
NOP| ADD(ACC,MR,NONE,ACC)|	NOP|		NOP|			NOP
NOP| ADD(ACC,MR,NONE,B)|	NOP|		NOP|			NOP
NOP| CLRACC()|		NOP|		NOP|			ST(B,DATA,%%prop(InstanceId)_J_Yn1_D)
.endencrypt
");
                sw.Flush();
                stream.Seek(0, SeekOrigin.Begin);
                StreamReader sr = new StreamReader(stream);
                string s = sr.ReadToEnd();
                Assert.AreEqual(@"
.encrypt(12345678901234567890123456789012)
xcNTvO5XcEVtVulnZhdNymmMshumnl1QZff4zTTrFORRGa3ev+whml0tNK9v
9o5vBP+KLsKgXzetj10L+XsnY+MtZGa4EWEUwHrNhcP/6fpUL1v+K1RqObhI
BM7VCiZXKE8j3VwUqS30iPnFlkpKDh6OZsosJtMipLsqql/bQUMVbkQlcnCs
5alGAWIsSGgfQ9zXcOvtoElgO/zcOto9fRqqNjwce7X/ta+sx9wgY0yZh2dc
erL021IZb1hkdafiAAVrlBDjx5m7u6YeiR4pCJBsNcpq4afZPeClo56247Ko
RuSBYN525p4PmEGfFfBu0q7mWfs5fLVMe0zGoXyVaWwr8Q6ocQJPa7OaSju3
bSjXFFFwLlElIP+Xc3AOwcZp7sab48aTWKWy9CFTRsvWzmbwdXbD3H5ZyCg4
ZO+MQmo1keuZD+mEKQaBGU8/ZB2WyvqHGbSCQsHrvBEHBd9zIeXILDl1icNa
uIFneEmO5mUDkVdzlE0rQYGLFIfkUl9immKtl2AhUKexM9HbwFDryBXkx938
aN/FEuiumbitCSwes62WEFQ0jTw2oHtW6KWyn/xflSpTdmDDoNqHnhE4v3Qv
Y4b1CntL9IS8dMzoUpSuCdaJvdi2SY0K0Azsws2cXPTj9GWgJeEPoGJJMHa9
zdvVN8fBJ3ZENffXRe2IotAf7Gr/Vma0WirR+4n02kvl9tGs4eklGgzc6pxA
iWr02Av6yRqUMlZqQG1aPDXbaO58UpHeX9ntdJC9lFjHKEMf1VDXcafzGGDz
YqfFg6gmucsqtBzhZtfFBRWsRwtNf5f/zCLWlZMnOp5/OROSDXupaDDCP2zn
XOgwC0V1UVWwGoPx2Z+BlMlkKmwRG/5icnc4Mm+214FQPQVY/+2r92JCYKYH
GsqKEmlYeeGOB3s6gTQNF4GvpSQvEdtqeihkXQs=
.endencrypt
",
                s);
            }

            [Test]
            public void EncryptStringTest()
            {
                string s = EncryptedStreamWriter.EncryptString(@"
.encrypt(12345678901234567890123456789012)
Testing1
Testing2
Testing1
.endencrypt
");
                Assert.AreEqual(@"
.encrypt(12345678901234567890123456789012)
pbOg6DZXlt9DsbRxnogIMSofKmzx4j9Eos7HcxGQ0Yg=
.endencrypt
",
                            s);
            }

            [Test]
            public void KeyTest1()
            {
                // The key tests check parsing. An empty key, a 33-character key, and keys
                // containing $ or - throw EncryptException. A full 32-character key and a short
                // key containing + and / are accepted.
                try
                {
                    string s = EncryptedStreamWriter.EncryptString(@"
.encrypt()
.endencrypt");

                }
                catch (EncryptException)
                {
                    return;
                }
                Assert.Fail();
            }

            [Test]
            public void KeyTest2()
            {
                try
                {
                    string s = EncryptedStreamWriter.EncryptString(@"
.encrypt(123456789123456789123456789123123)
.endencrypt");

                }
                catch (EncryptException)
                {
                    return;
                }
                Assert.Fail();
            }

            [Test]
            public void KeyTest3()
            {
                try
                {
                    string s = EncryptedStreamWriter.EncryptString(@"
.encrypt(12345678912345678912345678912312)
NOP | NOP | NOP | NOP | NOP
.endencrypt");

                }
                catch (EncryptException)
                {
                    Assert.Fail();
                }
            }

            [Test]
            public void KeyTest4()
            {
                try
                {
                    string s = EncryptedStreamWriter.EncryptString(@"
.encrypt(1234567891234567891234567891231$)
NOP | NOP | NOP | NOP | NOP
.endencrypt");

                }
                catch (EncryptException)
                {
                    return;
                }
                Assert.Fail();
            }

            [Test]
            public void KeyTest5()
            {
                try
                {
                    string s = EncryptedStreamWriter.EncryptString(@"
.encrypt(1234567+/)
NOP | NOP | NOP | NOP | NOP
.endencrypt");

                }
                catch (EncryptException)
                {
                    Assert.Fail();
                }
            }

            [Test]
            public void KeyTest6()
            {
                try
                {
                    string s = EncryptedStreamWriter.EncryptString(@"
.encrypt(123Aa-567+/)
NOP | NOP | NOP | NOP | NOP
.endencrypt");

                }
                catch (EncryptException)
                {
                    return;
                }
                Assert.Fail();
            }
        }

    }
}
