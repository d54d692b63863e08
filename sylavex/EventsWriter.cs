/*
 * Appends ASCII event lines, each ending in a space, to a log file. When a write would pass the
 * size limit, or when rotate is called, the file is renamed to a numbered sibling (path.1, path.2,
 * …). getFileList scans the directory for these numbered files keyed by suffix, and getFileForSend
 * returns the lowest-numbered one. write and rotate share the lazily opened append stream under a
 * lock on the instance.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace sylavex
{

internal class EventsWriter
{
    private string path;
    private FileStream stream;
    // In bytes
    private long file_size_limit;

    public EventsWriter(string path_, long file_size_limit_)
    {
        path = path_;
        file_size_limit = file_size_limit_;
    }

    public string getBaseLogPath()
    {
        return path;
    }

    public void rotate()
    {
        lock(this)
        {
            if (stream == null)
                return;
            // In append mode the position is the file length, so an empty file is not rotated and
            // no empty numbered file appears.
            if (stream.Position == 0)
                return;

            rotateAndReopen();
        }
    }

    // write single line
    public bool write(string event_string)
    {
        try
        {
            lock(this)
            {
                //NOTE: adding a bit of spare memory for the space in the end
                byte[] data = Encoding.ASCII.GetBytes(event_string + " ");

                FileStream fs = openStream();
                // With a limit of 102400, position 102390 and a 20-byte line, the file is rotated
                // first and the line starts a fresh file. A line longer than the limit is still
                // written into the fresh file.
                if (fs != null && fs.Position + data.Length > file_size_limit)
                    fs = rotateAndReopen();

                if (fs == null)
                    return false;

                fs.Write(data, 0, data.Length);
                return true;
            }
        }
        catch(Exception e)
        {
            // On any exception the stream is closed and the current file is deleted, losing its
            // unrotated lines. The false result lets the caller keep the line some other way.
            clear();

            return false;
        }
    }

    public string getFileForSend()
    {
        IList<string> ls = getFileList().Values;

        if (ls.Count == 0)
            return null;

        return ls[0];
    }

    private FileStream openStream()
    {
        if (stream == null)
            stream = File.Open(path, System.IO.FileMode.Append);

        return stream;
    }

    private FileStream rotateAndReopen()
    {
        if (stream != null)
        {
            stream.Close();
            stream = null;
        }

        // The new suffix is one above the highest existing number. Lower numbers freed by deleted
        // files are not reused.
        if (File.Exists(path))
            File.Move(path, path + "." + (getMaxFileId() + 1));

        return openStream();
    }

    private void clear()
    {
        if (stream != null)
        {
            stream.Close();
            stream = null;
        }

        try { File.Delete(path); }
        catch(Exception e) { }
    }

    private long getMaxFileId()
    {
        IList<long> ls = getFileList().Keys;
        if (ls.Count == 0)
            return 0;

        // SortedList keys are in ascending order, so the last key is the highest. With no numbered
        // files this returns 0, and the first rotation uses suffix 1.
        return ls[ls.Count - 1];
    }

    //NOTE: ignores current "open" file
    public SortedList<long, string> getFileList()
    {
        var ls = new SortedList<long, string>();

        string[] items = Directory.GetFiles(Path.GetDirectoryName(path), Path.GetFileName(path) + ".*");
        foreach (var item in items)
        {
            // Entries whose text after the last dot does not parse as a positive number are
            // skipped.
            var toks = item.Split(new string[] {"."}, StringSplitOptions.None);
            if (toks.Length < 2)
                continue;

            long id = 0;
            try { id = Convert.ToInt64(toks[toks.Length - 1]); }
            catch (Exception e) {}

            if (id <= 0)
                continue;

            ls[id] = item;
        }

        return ls;
    }
}

}
