/*
 * Wraps file access under Unity's persistent data folder: each public call joins a relative path
 * onto every base directory from dirs and tries them in turn. OpenFile sends Create mode to
 * CreateFile and other modes to OpenFileInt, and FilePutContents and TryReadByte are built on it.
 * The readers log and return null when no file is found or reading fails. The writers return false
 * or null after logging, so callers check results rather than catch exceptions.
 */
using System;
using System.IO;

namespace game
{
  public static class FS
  {
    /// <summary>
    /// Builds a new one-element array on each access, so every loop in this class runs once.
    /// Callers pass paths relative to this base.
    /// </summary>
    private static string[] dirs { get { return new string[] { UnityEngine.Application.persistentDataPath }; } }

    private static string MakePath(params string[] components)
    {
      return Path.DirectorySeparatorChar + string.Join(string.Empty + Path.DirectorySeparatorChar, components);
    }

    /// <summary>
    /// Returns true as soon as an existing file is found under a base directory. A path naming a
    /// directory gives false, because File.Exists checks files only.
    /// </summary>
    public static bool FileExists(string path)
    {
      for (int i = 0; i < dirs.Length; i++)
      {
        string rp = dirs[i] + Path.DirectorySeparatorChar + path;
        if (File.Exists(rp))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Deletes the file from every base directory that has one. A missing file is skipped, and a
    /// failed delete is logged without stopping the loop or throwing.
    /// </summary>
    public static void DeleteFile(string path)
    {
      for (int i = 0; i < dirs.Length; i++)
      {
        string rp = dirs[i] + Path.DirectorySeparatorChar + path;
        try
        {
          if (File.Exists(rp))
          {
            File.Delete(rp);
          }
        }
        catch (Exception ex)
        {
          Log.Error("Can't delete file. Path: " + path + " full_path: " + rp + " exception: " + ex.ToString());
        }
      }
    }

    /// <summary>
    /// CreateFile makes missing folders and truncates an existing file, while OpenFileInt only
    /// opens files that already exist. Either may return null, so callers must check.
    /// </summary>
    public static FileStream OpenFile(string path, FileMode mode)
    {
      if (mode == FileMode.Create)
      {
        return CreateFile(path);
      }
      else
      {
        return OpenFileInt(path, mode);
      }
    }

    /// <summary>
    /// A null stream is turned into an exception so it lands in the same catch. Every failure,
    /// including a null content array, then gives one logged false.
    /// </summary>
    public static bool FilePutContents(string path, byte[] content)
    {
      try
      {
        using (FileStream fs = OpenFile(path, FileMode.Create))
        {
          if (fs == null)
          {
            throw new Exception("Can't create file: " + path);
          }
          fs.Write(content, 0, content.Length);
          fs.Close();
        }
      }
      catch (Exception ex)
      {
        Log.Error("FilePutContents path: " + path + " exception: " + ex.ToString());
        return false;
      }
      return true;
    }

    /// <summary>
    /// Reads an existing copy found under the base directories. A missing file, an unreadable write
    /// time or a failed read each log an error and yield null.
    /// </summary>
    public static byte[] ReadAllBytes(string path)
    {
      DateTime latest_time = new DateTime(0);
      string actual_path = null;
      for (int i = 0; i < dirs.Length; i++)
      {
        string working_dir = dirs[i];
        string full_path = working_dir + Path.DirectorySeparatorChar + path;
        if (!File.Exists(full_path))
        {
          continue;
        }
        try
        {
          DateTime modif_time = File.GetLastWriteTime(full_path);
          if (DateTime.Compare(modif_time, latest_time) > 0)
          {
            actual_path = full_path;
          }
        }
        catch (Exception ex)
        {
          Log.Error("Can't get modification time for file " + full_path + " exception: " + ex.ToString());
        }
      }
      if (string.IsNullOrEmpty(actual_path))
      {
        Log.Error("Can't read file " + path);
        return null;
      }
      try
      {
        return File.ReadAllBytes(actual_path);
      }
      catch (Exception ex)
      {
        Log.Error("Can't read file: " + path + " real_path: " + actual_path + " exception: " + ex.ToString());
      }
      return null;
    }

    /// <summary>
    /// Writes to the first base directory that accepts the text and stops there. Per-directory
    /// exceptions are swallowed, and only the final failure is logged. File.WriteAllText does not
    /// create parent folders, unlike CreateFile.
    /// </summary>
    public static bool WriteAllText(string path, string text)
    {
      bool result = false;
      for (int i = 0; i < dirs.Length; i++)
      {
        string working_dir = dirs[i];
        string full_path = working_dir + Path.DirectorySeparatorChar + path;
        try
        {
          File.WriteAllText(full_path, text);
          result = true;
          break;
        }
        catch (Exception) { }
      }
      if (!result)
      {
        Log.Error("Can't write all text to " + path);
      }
      return result;
    }

    /// <summary>
    /// Works like ReadAllBytes but returns text. File.ReadAllText detects the encoding from a byte
    /// order mark and otherwise reads UTF-8.
    /// </summary>
    public static string ReadAllText(string path)
    {
      DateTime latest_time = new DateTime(0);
      string actual_path = null;
      for (int i = 0; i < dirs.Length; i++)
      {
        string working_dir = dirs[i];
        string full_path = working_dir + Path.DirectorySeparatorChar + path;
        if (!File.Exists(full_path))
        {
          continue;
        }
        try
        {
          DateTime modif_time = File.GetLastWriteTime(full_path);
          if (DateTime.Compare(modif_time, latest_time) > 0)
          {
            actual_path = full_path;
          }
        }
        catch (Exception ex)
        {
          Log.Error("Can't get modification time for file " + full_path + " exception: " + ex.ToString());
        }
      }
      if (string.IsNullOrEmpty(actual_path))
      {
        Log.Error("Can't read all text from file " + path);
        return null;
      }
      try
      {
        return File.ReadAllText(actual_path);
      }
      catch (Exception ex)
      {
        Log.Error("Can't read all text from file: " + path + " real_path: " + actual_path + " exception: " + ex.ToString());
      }
      return null;
    }

    /// <summary>
    /// Keeps the existing copy with the newest write time, closing the stream held so far whenever
    /// a newer one is opened. Append mode opens for writing at the end, and Open mode opens
    /// read-only. Errors per directory are swallowed; if nothing was opened, the failure is logged
    /// and null is returned.
    /// </summary>
    private static FileStream OpenFileInt(string path, FileMode mode)
    {
      DateTime latest_time = new DateTime(0);
      FileStream stream = null;
      for (int i = 0; i < dirs.Length; i++)
      {
        string working_dir = dirs[i];
        string full_path = working_dir + Path.DirectorySeparatorChar + path;
        if (!File.Exists(full_path))
        {
          continue;
        }

        try
        {
          DateTime modif_time = File.GetLastWriteTime(full_path);
          if (DateTime.Compare(modif_time, latest_time) > 0)
          {
            latest_time = modif_time;
            FileStream actual_stream = null;
            if (mode == FileMode.Append)
            {
              actual_stream = File.Open(full_path, FileMode.Append);
            }
            else if (mode == FileMode.Open)
            {
              actual_stream = File.Open(full_path, FileMode.Open, FileAccess.Read);
            }
            if (stream != null)
            {
              stream.Close();
            }
            stream = actual_stream;
          }
        }
        catch (Exception) { }
      }
      if (stream == null)
      {
        Log.Error("Failed to open file: " + path);
      }
      return stream;
    }

    /// <summary>
    /// Creates or truncates the file in the first base directory that allows it, making the parent
    /// folder first.
    /// </summary>
    private static FileStream CreateFile(string path)
    {
      for (int i = 0; i < dirs.Length; i++)
      {
        string working_dir = dirs[i];
        string full_path = working_dir + Path.DirectorySeparatorChar + path;

        // Preparing directory
        string dir = Path.GetDirectoryName(full_path);
        try
        {
          if (!Directory.Exists(dir))
          {
            Directory.CreateDirectory(dir);
          }
        }
        catch (Exception ex)
        {
          Log.Error("Error creating directory: " + dir + " exception: " + ex.ToString());
          // A folder that can't be made ends the whole call with null instead of trying the next
          // base directory.
          return null;
        }

        // Preparing file
        try
        {
          return File.Open(full_path, FileMode.Create);
        }
        catch (Exception ex)
        {
          Log.Error("Error creating file: " + full_path + " exception: " + ex.ToString());
          // A file that can't be opened moves on to the next base directory; null comes back only
          // after all of them fail.
          continue;
        }
      }
      return null;
    }

    /// <summary>
    /// Tries every base directory and returns true if the folder was made or already existed in at
    /// least one. If a file already has that name, Directory.CreateDirectory throws; the exception
    /// is swallowed and counts as a failure.
    /// </summary>
    public static bool CreateDirectory(string path)
    {
      bool result = false;
      bool exists = false;
      for (int i = 0; i < dirs.Length; i++)
      {
        string working_dir = dirs[i];
        string full_path = working_dir + Path.DirectorySeparatorChar + path;
        try
        {
          if (!Directory.Exists(full_path))
          {
            Directory.CreateDirectory(full_path);
            result = true;
          }
          else
          {
            exists = true;
          }
        }
        catch (Exception) { }
      }
      if (!result && !exists)
      {
        Log.Error("Failed to create directory " + path);
      }
      return (result || exists);
    }

    /// <summary>
    /// Opens the file read-only through OpenFile. Stream.ReadByte returns -1 at the end of the
    /// stream, so an empty file gives true with res = -1. A missing file, a null stream or a read
    /// error give false with res = 0.
    /// </summary>
    public static bool TryReadByte(string filename, out int res)
    {
      res = 0;
      if (!FileExists(filename))
      {
        return false;
      }
      using (FileStream stream = OpenFile(filename, FileMode.Open))
      {
        if (stream == null)
        {
          return false;
        }
        try
        {
          res = stream.ReadByte();
          return true;
        }
        catch (Exception ex)
        {
          Log.Error("ReadByte failed: " + ex.ToString());
        }
      }
      return false;
    }
  }
}
