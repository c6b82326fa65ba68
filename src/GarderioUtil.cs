/*
 * Moves binary save and resource data between disk and caller-supplied delegates that do the
 * field-by-field BinaryReader and BinaryWriter work. Writers serialize into a MemoryStream first
 * and then copy that buffer to a file. WriteFile and WriteFile_path store it as one
 * length-prefixed base64 string, which ReadFile and ReadFile_path decode back into a MemoryStream
 * before calling the reader. ReadResFile and WriteResFile use raw bytes with no base64 layer. A
 * reader delegate must take fields in the order its writer wrote them.
 */
using UnityEngine;
using System;
using System.IO;

public class GarderioUtil {

    public delegate void ReadDataDelegate(BinaryReader br);
    public delegate void WriteDataDelegate(BinaryWriter bw);

    public static bool ReadResFile(string _filename, ReadDataDelegate _readData)
    {
        // An empty name returns false before anything is loaded.
        if (0 >= _filename.Length)
            return false;

        try
        {
            TextAsset textAsset = ResUtil.LoadTextAsset(_filename);

            if (null == textAsset)
            {
                return false;
            }

            // The asset's raw bytes go straight to the reader, matching the unencoded output of
            // WriteResFile.
            MemoryStream ms = new MemoryStream(textAsset.bytes);
            BinaryReader reader = new BinaryReader(ms);

            _readData(reader);

            reader.Close();
            ms.Close();
        }
        catch (Exception)
        {

        }

        return true;
    }

    public static bool WriteResFile(string _filename, WriteDataDelegate _writeData)
    {
        if (_writeData == null)
            return false;

        // Writes into the Resources folder under Application.dataPath, so "stage" becomes
        // dataPath/Resources/stage.bytes.
        string path = string.Format("{0}/Resources/{1}.bytes", Application.dataPath, _filename);

        // FileMode.Create truncates any existing file before the delegate runs.
        FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);

        MemoryStream ms = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(ms);

        _writeData(writer);

        writer.Close();

        byte[] data = ms.GetBuffer();
        ms.Close();

        writer = new BinaryWriter(fs);
        writer.Write(data);

        writer.Close();
        fs.Close();

        return true;
    }

    public static bool ReadFile_path(string _filename, ReadDataDelegate _readData)
    {
        FileStream fs = null;
        try
        {
            if (!File.Exists(_filename))
            {
                return false;
            }

            fs = new FileStream(_filename, FileMode.Open, FileAccess.ReadWrite);

            BinaryReader reader = new BinaryReader(fs);
            // Expects the layout that WriteFile_path produces: a length prefix followed by base64
            // text.
            string base64Text = reader.ReadString();

            // Malformed base64 throws here and is caught below, which returns false.
            byte[] data = Convert.FromBase64String(base64Text);
            reader.Close();
            fs.Close();

            MemoryStream ms = new MemoryStream(data);
            reader = new BinaryReader(ms);

            _readData(reader);

            reader.Close();
            ms.Close();
        }
        catch
        {
            // fs is null when File.Exists or the FileStream constructor fails, and it may still be
            // open if a later step threw.
            if (null != fs)
                fs.Close();
            return false;
        }

        return true;
    }


    public static bool ReadFile(string _filename, ReadDataDelegate _readData)
    {
        FileStream fs = null;
        try
        {
            // Resolves a bare name such as "save" to persistentDataPath/save.bytes, the same path
            // WriteFile uses.
            string path = string.Format("{0}/{1}.bytes", Application.persistentDataPath, _filename);

            if (!File.Exists(path))
            {
                return false;
            }

            fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);

            BinaryReader reader = new BinaryReader(fs);
            string base64Text = reader.ReadString();

            byte[] data = Convert.FromBase64String(base64Text);
            reader.Close();
            fs.Close();

            MemoryStream ms = new MemoryStream(data);
            reader = new BinaryReader(ms);

            _readData(reader);

            reader.Close();
            ms.Close();
        }
        catch (Exception)
        {
            if (null != fs)
                fs.Close();
            return false;
        }

        return true;
    }

    public static bool WriteFile_path(string _filename, WriteDataDelegate _writeData)
    {
        if (_writeData == null)
            return false;

        try
        {
            FileStream fs = new FileStream(_filename, FileMode.Create, FileAccess.ReadWrite);

            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);

            _writeData(writer);

            writer.Close();

            byte[] data = ms.GetBuffer();
            ms.Close();

            writer = new BinaryWriter(fs);

            // Write(string) adds the length prefix that ReadString in ReadFile_path expects in
            // front of the base64 text.
            string base64Text = Convert.ToBase64String(data);
            writer.Write(base64Text);

            writer.Close();
            fs.Close();
        }
        catch (Exception)
        {
            // Any I/O or delegate exception is reported as false instead of being thrown.
            return false;
        }

        return true;
    }

    public static bool WriteFile(string _filename, WriteDataDelegate _writeData)
    {
        if (_writeData == null)
            return false;

        try
        {
            string path = string.Format("{0}/{1}.bytes", Application.persistentDataPath, _filename);

            FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);

            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);

            _writeData(writer);

            writer.Close();

            byte[] data = ms.GetBuffer();
            ms.Close();

            writer = new BinaryWriter(fs);

            string base64Text = Convert.ToBase64String(data);
            writer.Write(base64Text);

            writer.Close();
            fs.Close();
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }
}
