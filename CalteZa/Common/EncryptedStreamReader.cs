/*
 * Reads a text stream in which each section between a .encrypt(key) line and a .endencrypt line
 * holds base64 TripleDES ciphertext, and returns the lines with those sections decrypted.
 * ReadContents does all the work in one pass. It fills the contents list with ordinary lines, the
 * decrypted lines, and one .sync(n) marker after each section. ReadLine and ReadToEnd then serve
 * lines from that list through curStringIndex, calling ReadContents first if it has not run yet.
 * Key and IV handling match EncryptedStreamWriter, so text that class writes reads back unchanged,
 * as the nested round-trip test shows.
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
    public class EncryptedStreamReader : TextReader
    {
        /// <summary>
        /// Source of the raw lines. ReadContents reads it to the end once, and Close or Dispose
        /// closes it.
        /// </summary>
        StreamReader internalStreamReader;
        /// <summary>
        /// Lines handed out by ReadLine. ReadContents builds the list and curStringIndex walks it.
        /// </summary>
        List<string> contents = new List<string>();
        string plainString;
        /// <summary>
        /// Base64 text gathered from the current section's lines, joined with no separators, so the
        /// ciphertext may wrap over any number of lines.
        /// </summary>
        string encryptedString;
        /// <summary>
        /// Cipher and key for the section being read. Both are set when a .encrypt line matches and
        /// are replaced at the next one.
        /// </summary>
        TripleDES encAlg;
        string currentKey;
        /// <summary>
        /// IV used for every section. It must equal the IV EncryptedStreamWriter uses for text
        /// written there to read back unchanged.
        /// </summary>
        const string initVector = "M4QP11RfWrw=";
        /// <summary>
        /// True between a matched .encrypt line and its .endencrypt. While it is set, lines are
        /// gathered as ciphertext instead of being added to contents.
        /// </summary>
        private bool encrypting = false;
        /// <summary>
        /// Set once a full pass has finished, so neither ReadContents nor ReadLine reads the stream
        /// again.
        /// </summary>
        private bool contentsFilled = false;
        private int curStringIndex = 0;

        public EncryptedStreamReader(System.IO.Stream stream)
        {
            internalStreamReader = new StreamReader(stream);
        }

        public EncryptedStreamReader(String filename)
        {
            FileStream fs = File.Open(filename, FileMode.Open, FileAccess.Read);
            internalStreamReader = new StreamReader(fs);
        }

        /// <summary>
        /// Reads the contents from the underlying stream and decrypts
        /// encrypted sections into plain-text lines.
        /// </summary>
        public void ReadContents()
        {
            // The stream is consumed only once. Later calls leave both the list and the read
            // position as they are.
            if (contentsFilled)
            {
                return;
            }
            // A pass starts from an empty list and plain mode, so entries left by a pass that
            // threw part way are dropped. The stream itself is not rewound.
            contents.Clear();
            encrypting = false;
            int lineNum = 0;
            string line;
            // Counts the ciphertext lines of the current section, for the .sync value.
            int suffix = 0;
            while ((line = internalStreamReader.ReadLine()) != null)
            {
                lineNum++;
                // Both patterns are tried on every line, but each result is only acted on in the
                // mode that uses it.
                Match match = encryptPattern.Match(line);
                Match endmatch = endencryptPattern.Match(line);
                if (encrypting)
                {
                    if (endmatch.Success)
                    {
                        // The whole section is decrypted at once with the key from its .encrypt
                        // line. Bad base64 or bad padding throws a FormatException or
                        // CryptographicException here, not an EncryptException.
                        byte[] ciphertextBytes = Convert.FromBase64String(encryptedString);
                        plainString = Encoding.UTF8.GetString(encAlg.CreateDecryptor().TransformFinalBlock
                            (ciphertextBytes, 0, ciphertextBytes.Length));

                        int i;
                        // Splits the plaintext at CRLF into one contents entry per line, with i
                        // counting them. A final CRLF gives no empty trailing entry, because the
                        // loop stops once the rest is empty.
                        for (i = 0; !string.IsNullOrEmpty(plainString); i++)
                        {
                            int idx = plainString.IndexOf("\r\n");
                            if (idx == -1)
                            {
                                // When no CRLF is left, treating one as sitting just past the end
                                // makes idx - 2 the whole remainder. The next Substring then
                                // starts at Length, which empties the string and ends the loop.
                                idx = plainString.Length + 2;
                            }
                            else
                            {
                                idx += 2;
                            }
                            contents.Add(plainString.Substring(0, idx - 2));
                            // Min keeps the start index in range for the no-CRLF case above.
                            plainString = plainString.Substring(Math.Min(idx, plainString.Length));
                        }
                        // The .endencrypt line is passed through after the decrypted lines.
                        contents.Add(line);
                        // The marker holds how many more source lines the section used than were
                        // emitted for it. The source had suffix ciphertext lines plus .endencrypt;
                        // the output has i plaintext lines, .endencrypt and this marker, giving
                        // suffix - i - 1. One ciphertext line holding three plaintext lines gives
                        // .sync(-3); sixteen lines holding eight give .sync(7).
                        string s = string.Format(".sync({0})", suffix - i - 1);
                        contents.Add(s);
                        encrypting = false;
                    }
                    else
                    {
                        // Every line up to .endencrypt is appended to the ciphertext. A blank line
                        // adds no text but still counts in suffix.
                        encryptedString += line;
                        suffix++;
                    }
                }
                else
                {
                    // A line that mentions .encrypt but does not fit encryptPattern is an error,
                    // not plain text.
                    if (line.Contains(".encrypt"))
                    {
                        if (match.Success)
                        {
                            currentKey = match.Groups["Key"].ToString();
                            // The pattern already limits the key to 32 characters. Padding with
                            // '0' brings a shorter key up to 32 base64 characters, which decode to
                            // 24 bytes, the 192-bit size set below. For example, 1234567+/ gains
                            // 23 zeros.
                            currentKey = currentKey.Substring(0, Math.Min(32, currentKey.Length));
                            currentKey = currentKey.PadRight(32, '0');
                            encAlg = TripleDES.Create();
                            encAlg.KeySize = 192;
                            encAlg.Key = Convert.FromBase64String(currentKey);
                            // Setting the IV throws unless it decodes to the algorithm's block
                            // size.
                            encAlg.IV = Convert.FromBase64String(initVector);
                            encrypting = true;
                            // Ciphertext and the line count start fresh for each section.
                            encryptedString = string.Empty;
                            suffix = 0;
                        }
                        else
                        {
                            throw new EncryptException(line, lineNum);
                        }
                    }
                    // Ordinary lines and the .encrypt line itself are kept, so the directive
                    // appears ahead of its decrypted lines.
                    contents.Add(line);
                }
            }
            // End of input inside a section is an error. The lines read so far stay in contents,
            // but contentsFilled stays false.
            if (encrypting)
            {
                throw new EncryptException(".endencrypt missing", lineNum);
            }
            contentsFilled = true;
            // Reading starts at the first entry after a completed pass.
            curStringIndex = 0;
        }

        /// <summary>
        /// Joins contents with a CRLF after every entry, so a non-empty list always yields text
        /// ending in CRLF. The nested tests compare this text with their input.
        /// </summary>
        private string EchoContents()
        {
            string ret = string.Empty;
            foreach (string s in contents)
            {
                ret += s + "\r\n";
            }
            return ret;
        }

        /// <summary>
        /// Matches a .encrypt(key) line whose key is 1 to 32 characters from A-Z, a-z, 0-9, + and
        /// /, with no '=' padding. This pattern has no end-of-line anchor, so text after the
        /// closing parenthesis is allowed.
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
            ",
            RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);

        /// <summary>
        /// Matches any line that starts, after optional whitespace, with the .endencrypt keyword.
        /// Any text after it is ignored.
        /// </summary>
        static Regex endencryptPattern = new Regex(
            @"^                             # beginning of line
              \s*                           # whitespace
              .endencrypt                   # the .endencrypt keyword
            ",
            RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);
        
        /// <summary>
        /// Runs ReadContents on first use, so its EncryptException can surface from here. Returns
        /// null once every entry has been handed out.
        /// </summary>
        public override string ReadLine()
        {
            if (!contentsFilled)
            {
                ReadContents();
            }
            if (curStringIndex >= contents.Count)
            {
                return null;
            }
            return contents[curStringIndex++];
        }

        /// <summary>
        /// Adds a CRLF after every line, so the result ends in CRLF even when the source's last
        /// line had none.
        /// </summary>
        public override string ReadToEnd()
        {
            string r = string.Empty;
            string s = ReadLine();
            while (s != null)
            {
                r += s + "\r\n";
                s = ReadLine();
            }
            return r;
        }

        /// <summary>
        /// Close and Dispose close only the inner StreamReader, which also closes the stream it was
        /// given.
        /// </summary>
        public override void Close()
        {
            internalStreamReader.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                internalStreamReader.Close();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// One MemoryStream is shared by this reader, an EncryptedStreamWriter and a plain
        /// StreamWriter. Each test writes through one of them, rewinds, then reads.
        /// </summary>
        [TestFixture]
        public class EncryptedStreamReaderTests
        {
            EncryptedStreamReader esr;
            EncryptedStreamWriter esw;
            StreamWriter sw;
            MemoryStream stream;

            [SetUp]
            public void Init()
            {
                stream = new MemoryStream();
                esr = new EncryptedStreamReader(stream);
                esw = new EncryptedStreamWriter(stream);
                sw = new StreamWriter(stream);
            }

            [TearDown]
            public void Fin()
            {
                esr.Close();
                stream.Close();
            }

            [Test]
            public void ReadContentsTest1()
            {
                sw.Write("\r\nTesting1\r\nTesting2\r\n");
                sw.Flush();
                // The reader's inner StreamReader has not read anything yet, so rewinding the
                // shared stream is enough for it to see the written text.
                stream.Seek(0, SeekOrigin.Begin);
                esr.ReadContents();
                Assert.AreEqual("\r\nTesting1\r\nTesting2\r\n",
                    esr.EchoContents());
            }

            [Test]
            public void ReadContentsTest2()
            {
                sw.Write(@"
.encrypt(12345678901234567890123456789012)
pbOg6DZXlt9DsbRxnogIMSofKmzx4j9Eos7HcxGQ0Yg=
.endencrypt
");
                sw.Flush();
                stream.Seek(0, SeekOrigin.Begin);
                esr.ReadContents();
                Assert.AreEqual(@"
.encrypt(12345678901234567890123456789012)
Testing1
Testing2
Testing1
.endencrypt
.sync(-3)
",
                            esr.EchoContents());
            }

            [Test]
            public void ReadContentsTest3()
            {
                sw.Write(@"
.encrypt(12345678901234567890123456789012)
pbOg6DZXlt9DsbRxnogIMS
ofKmzx4j9Eos7HcxGQ0Yg=
.endencrypt
");
                sw.Flush();
                stream.Seek(0, SeekOrigin.Begin);
                esr.ReadContents();
                Assert.AreEqual(@"
.encrypt(12345678901234567890123456789012)
Testing1
Testing2
Testing1
.endencrypt
.sync(-2)
",
                            esr.EchoContents());
            }

            [Test]
            public void ReadContentsTest4()
            {
                sw.Write("");
                sw.Flush();
                stream.Seek(0, SeekOrigin.Begin);
                esr.ReadContents();
                Assert.AreEqual("",
                    esr.EchoContents());
            }

            [Test]
            public void ReadContentsTest5()
            {
                sw.Write("\r\n\r\n\r\n");
                sw.Flush();
                stream.Seek(0, SeekOrigin.Begin);
                esr.ReadContents();
                Assert.AreEqual("\r\n\r\n\r\n",
                    esr.EchoContents());
            }

            [Test]
            public void ReadContentsTest6()
            {
                sw.Write("Hello\r\n\r\nThere\r\n");
                sw.Flush();
                stream.Seek(0, SeekOrigin.Begin);
                string s = string.Empty;
                string line = esr.ReadLine();
                while (line != null)
                {
                    s += line + "\r\n";
                    line = esr.ReadLine();
                }
                Assert.AreEqual("Hello\r\n\r\nThere\r\n", s);
            }

            /// <summary>
            /// Writes plaintext through the writer and checks the exact ciphertext. It then rewinds
            /// and checks that the reader returns the plaintext followed by the .sync(7) marker.
            /// </summary>
            [Test]
            public void RoundTripTest1()
            {
                esw.Write(@"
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
                esw.Flush();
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

                stream.Seek(0, SeekOrigin.Begin);
                string s1 = string.Empty;
                string line = esr.ReadLine();
                while (line != null)
                {
                    s1 += line + "\r\n";
                    line = esr.ReadLine();
                }
                Assert.AreEqual(@"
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
.sync(7)
",
                s1);
            }
        }
    }

}
