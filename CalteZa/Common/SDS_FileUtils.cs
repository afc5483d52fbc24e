using System;
using System.IO;
using System.Collections.Generic;
using NUnit.Framework;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;

namespace CalteZa.Common
{
  /// <summary>
  /// Static class that provides common file related utilities.
  /// </summary>
  public sealed class SDS_FileUtils
  {
    /// <summary>
    /// Set by the first failed write or append and never cleared by the code shown, so true means
    /// some earlier call failed, not necessarily the last one.
    /// </summary>
    static bool isError = false; 
    /// <summary>
    /// Holds the message of the most recent failed write or append. A later successful call leaves
    /// it unchanged.
    /// </summary>
    static string error;
    public static bool IsError
    {
        get { return SDS_FileUtils.isError; }
    }
    public static string Error
    {
        get { return SDS_FileUtils.error; }
    }

    //This class can not be instantiated.
    private SDS_FileUtils()
    {
    }

    /// <summary>
    /// Writes the existing text to the specified file.  If the file exists 
    /// it is overwritten and if it does not exist, it is created.
    /// </summary>
    /// <param name="file">The file to open, overwrite or create.</param>
    /// <param name="text">The text to write to the file.</param>
    public static void WriteToFile(string file, string text)
    {
        // Both are declared outside the try so the finally block can close whichever one was
        // opened before a failure.
        FileStream fs = null;
        StreamWriter writer = null;
        try
        {
            // FileMode.Create truncates an existing file, so the old contents are lost even if the
            // write below then fails.
            fs = new FileStream(file, FileMode.Create, FileAccess.Write);
            writer = new StreamWriter(fs);
            writer.Write(text);
            writer.Flush();
        }
        catch (System.Exception ex)
        {
            // The exception is not rethrown. Callers learn of a failure only through IsError and
            // Error, or through the console.
            string error = String.Format("Error: There was an error opening or writing to file. ({0})", ex.Message);
            Console.Error.WriteLine(error);    
            isError = true;
            SDS_FileUtils.error = error;
        }
        finally
        {
            // The writer is closed before the stream so any buffered text reaches the stream
            // first.
            if (writer != null) writer.Close();
            if (fs != null) fs.Close();
            
        }
    }

    /// <summary>
    /// Appends the text to the end of the file, or if the file does not 
    /// exist, it is created.
    /// </summary>
    /// <param name="file">The file to append to.</param>
    /// <param name="text">The text to write to the file.</param>
    public static void AppendToFile(string file, string text)
    {
        FileStream fs = null;
        StreamWriter writer = null;
        try
        {
            // FileMode.Append creates a missing file and starts writing at its end. It requires
            // write-only access, as used here.
            fs = new FileStream(file, FileMode.Append, FileAccess.Write);
            writer = new StreamWriter(fs);
            writer.Write(text);
            writer.Flush();
        }
        catch (System.Exception ex)
        {
            // Same message format as WriteToFile, so Error alone does not tell which of the two
            // calls failed.
            string error = String.Format ("Error: There was an error opening or writing to file. ({0})", ex.Message);
            Console.Error.WriteLine(error);
            isError = true;
            SDS_FileUtils.error = error;
        }
        finally
        {
            if (writer != null) writer.Close();
            if (fs != null) fs.Close();
        }
    }


    /// <summary>
    /// Creates a zip archive of multiple input files.
    /// </summary>
    /// <param name="filenames">List of full file paths to archive.</param>
    /// <param name="zipFile">The file for the created zip archive.</param>
    public static void CreateZip(string[] filenames, string zipFile)
    {
        // A single checksum object serves every entry and is reset before each file.
        Crc32 crc = new Crc32();
        // Exceptions are not caught here, so a failure leaves the archive and any open input file
        // unclosed.
        ZipOutputStream outputStream = new ZipOutputStream(File.Create(zipFile));
        
        // Set compression level - 0-9, with 9 being more compressed.
        outputStream.SetLevel(6);

        // Each whole file is loaded into memory, so file size is bounded by memory and by the
        // maximum byte array length.
        foreach (string file in filenames)
        {
            // Open the file.
            if (file == null) continue;
            // A null entry in the list is skipped, but a missing file throws and stops the whole
            // archive.
            FileStream fs = File.OpenRead(file);
            
            // Read the file for archive.
            byte[] buffer = new byte[fs.Length];
            // A single Read call is relied on to fill the whole buffer.
            fs.Read(buffer, 0, buffer.Length);
            // Only the file name is stored, so two inputs with the same name in different folders
            // give duplicate entry names.
            ZipEntry entry = new ZipEntry(Path.GetFileName(file));
            
            // Fill in entry info and close the file.
            entry.DateTime = DateTime.Now;
            // Size and Crc are set before PutNextEntry so they go into the entry header.
            entry.Size = fs.Length;
            fs.Close();

            // Set entry CRC checksum.
            crc.Reset();
            crc.Update(buffer);
            entry.Crc = crc.Value;

            // Add the entry to the archive.
            outputStream.PutNextEntry(entry);
            outputStream.Write(buffer, 0, buffer.Length);
        }

        // Close up zip file.
        outputStream.Finish();
        outputStream.Close();
    }

    /// <summary>
    /// Determines if a potential archive name is valid for the OS.
    /// </summary>
    /// <param name="name">The tentative file name.</param>
    /// <returns>True if valid - false otherwise.</returns>
    public static bool IsValidFileName(string name)
    {
        // Check for null or empty.
        if (name == null || name.Trim().Length == 0) return false;
        
        // Check for invalid path characters.
        if (name.IndexOfAny(Path.GetInvalidPathChars()) != -1) return false;

        // Check for filelist.
        if (name.IndexOf ("*") != -1) return false;

        // Check for directory specifiers.
        char[] dirs =
        {
            Path.AltDirectorySeparatorChar,
            Path.DirectorySeparatorChar,
            Path.PathSeparator,
            Path.VolumeSeparatorChar           
        };
        // Any separator is rejected, so only a bare name is accepted, never a path. Example:
        // "a/b.zip" returns false.
        if (name.IndexOfAny(dirs) != -1) return false;
        // Names starting with a dot are rejected, which includes "." and "..".
        if (name.StartsWith(".")) return false;

        // Nothing wrong?
        return true;
    }

    /// <summary>
    /// Extracts a Zip archive to the specified destination directory.
    /// </summary>
    /// <param name="zipFile">The zip file to extract.</param>
    /// <param name="destinationDir">The directory to create and extract to.</param>
    public static void ExtractZipToDir(string zipFile, string destinationDir)
    {
        // Create input stream to read from zip file.
        ZipInputStream inputStream = new ZipInputStream(File.OpenRead(zipFile));

        // Create destination directory if it does not exist.
        if (!Directory.Exists(destinationDir))
        {
            Directory.CreateDirectory(destinationDir);
        }
        // Every entry must resolve under this full path. It ends in a separator so that a sibling
        // folder such as "out2" does not pass a check made against "out".
        string baseDir = Path.GetFullPath(destinationDir);
        if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            baseDir += Path.DirectorySeparatorChar;
        }
        // This changes the working directory of the whole process and does not restore it, which
        // affects later relative paths.
        Directory.SetCurrentDirectory(destinationDir);

        // Extract each entry one at a time.
        ZipEntry entry;
        // Entries arrive in archive order. A directory entry has an empty file name and only
        // creates folders.
        while ((entry = inputStream.GetNextEntry()) != null)
        {
            // Only extract entries that resolve to a location inside the destination directory.
            string entryPath = Path.GetFullPath(Path.Combine(baseDir, entry.Name));
            // An entry such as "../x.txt" resolves outside baseDir and is skipped without any
            // error. Case is ignored because Windows paths are case-insensitive.
            if (!entryPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }

            // These parts are taken from the stored entry name, but what is created and written is
            // the checked full path.
            string dirName = Path.GetDirectoryName(entry.Name);
            string fileName = Path.GetFileName(entry.Name);

            // Create the directory.
            if (dirName.Length > 0)
            {
                // The parent of the resolved path is created, so nested folders exist even when no
                // directory entry comes before the file.
                Directory.CreateDirectory(Path.GetDirectoryName(entryPath));
            }

            // Write the file.
            if (fileName.Length > 0)
            {
                // File.Create overwrites an existing file with the same name.
                FileStream fs = File.Create(entryPath);
                // A size of zero leaves an empty file. An unknown size (-1) still has its data
                // read.
                if (entry.Size != 0)
                {
                    int size = 2048;
                    byte[] buffer = new byte[size];
                    
                    while (true)
                    {
                        // Read returns 0 at the end of the current entry, not at the end of the
                        // archive.
                        size = inputStream.Read(buffer, 0, buffer.Length);
                        if (size > 0)
                        {
                            fs.Write(buffer, 0, size);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                fs.Close();
            }
        }
        // This is not reached if an entry throws, and the input stream then stays open.
        inputStream.Close();
    }

    /// <summary>
    /// Test fixture for SDS_FileUtils for NUnit.
    /// </summary>
    [TestFixture]
    public class SDS_FileUtilsTestFixture
    {
      [SetUp]
      public void Init()
      {
      }


      /// <summary>
      /// Write to a new file.
      /// </summary>
      [Test]
      public void WriteToFileSmokeTest()
      {
        string textToWrite = "Hello world!";
        // The path is relative, so it resolves against the current directory, which
        // ExtractZipToDir can change.
        string fileName = "hello.txt";

        // Check that the correct text was written.
        SDS_FileUtils.WriteToFile(fileName, textToWrite);
        FileInfo fi = new FileInfo(fileName);
        FileStream fs = fi.OpenRead();
        StreamReader sr = new StreamReader(fs);

        Assert.AreEqual(textToWrite, sr.ReadToEnd());
        
        sr.Close();
        fs.Close();
        fi.Delete();
      }


      /// <summary>
      /// Overwrite an existing file.
      /// </summary>
      [Test]
      public void OverwriteExistingFileTest()
      {
        // File to overwrite.
        string fileName = "overwrite_me.txt";

        // Create a file with junk text.
        FileInfo fi = new FileInfo(fileName);
        FileStream fs = fi.OpenWrite();
        StreamWriter sw = new StreamWriter(fs);
        sw.WriteLine("This entire file will get overwritten.");
        sw.Close();
        fs.Close();

        // Overwrite the file.
        string textToWrite = "New text.";
        SDS_FileUtils.WriteToFile(fileName, textToWrite);
        
        // Check that the correct text was written.
        FileStream fs2 = fi.OpenRead();
        StreamReader sr2 = new StreamReader(fs2);
        
        Assert.AreEqual(textToWrite, sr2.ReadToEnd());
       
        sr2.Close();
        fs2.Close();
        fi.Delete();

      }

      /// <summary>
      /// Insert text with an invalid path.
      /// </summary>
      [Test]
      public void BadPathTest()
      {
          string textToWrite = "This won't get written.";
          // A folder with a new random name does not exist on any system. The expected text is
          // the framework's English exception message.
          string fileName = Path.Combine(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), "bad.txt");
          
          // Should fail due to invalid path.
          SDS_FileUtils.WriteToFile(fileName, textToWrite);
          
          // Confirm occurrence of error.
          Assert.IsTrue(SDS_FileUtils.IsError);
          // This also passes if an earlier test set the flag, because IsError is never cleared.
          // Mono quotes the path with " where the .NET Framework uses '.
          Assert.AreEqual(String.Format("Error: There was an error opening or writing to file. (Could not find a part of the path '{0}'.)", fileName), SDS_FileUtils.Error.Replace('"', '\''));

      }

      /// <summary>
      /// Create an invalid file.
      /// </summary>
      [Test]
      public void BadNameTest()
      {
          // The explicit "*" check rejects this even where "*" is not in the invalid path
          // characters.
          string name = "*.*";
          
          // Check for bad characters
          Assert.IsFalse (SDS_FileUtils.IsValidFileName(name));
      }
    }
  }
}
