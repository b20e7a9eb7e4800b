// STAND-IN: the original program used an outside FTP client library ("GoFTP") that cannot be
// obtained. This small replacement offers only the members FTPMan.SendToFTP uses and hands the
// FTP protocol to the framework's System.Net.FtpWebRequest. The README names this stand-in.
using System;
using System.IO;
using System.Net;

/// <summary>
/// Minimal FTP client: set the public fields, then Connect, ChangeDir, OpenUpload, Disconnect.
/// Every failure throws (WebException carries the server's reply in its Message).
/// </summary>
public class GoFTP
{
    public string user;
    public string pass;
    public string server;
    public int port = 21;
    /// <summary>
    /// Timeout in SECONDS (what a user types in the small settings box, e.g. "30").
    /// 0 or a negative value means no timeout.
    /// </summary>
    public int timeout;
    public bool PassiveMode = true;

    private bool m_connected;
    private string m_dir = string.Empty;

    public bool IsConnected { get { return m_connected; } }

    /// <summary>
    /// Logs in and asks for the working folder, so a wrong host, port, user or password throws.
    /// </summary>
    public void Connect()
    {
        m_connected = false;
        FtpWebRequest request = CreateRequest(string.Empty, WebRequestMethods.Ftp.PrintWorkingDirectory);
        request.GetResponse().Close();
        m_connected = true;
    }

    /// <summary>Remembers the remote folder (relative to the login folder) for OpenUpload.</summary>
    public void ChangeDir(string dir)
    {
        m_dir = (dir ?? string.Empty).Replace('\\', '/').Trim('/');
    }

    /// <summary>
    /// Uploads the whole local file, under its own name, into the folder given to ChangeDir.
    /// Resuming is not supported by this stand-in.
    /// </summary>
    public void OpenUpload(string file, bool resume)
    {
        if (!m_connected)
            throw new InvalidOperationException("Not connected to an FTP server.");
        if (resume)
            throw new NotSupportedException("Resuming an upload is not supported.");

        string path = m_dir.Length > 0 ? m_dir + "/" + Path.GetFileName(file) : Path.GetFileName(file);
        FtpWebRequest request = CreateRequest(path, WebRequestMethods.Ftp.UploadFile);
        // The file is usually a log that another program still writes to, so share it fully.
        using (FileStream source = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
        {
            request.ContentLength = source.Length;
            using (Stream target = request.GetRequestStream())
                source.CopyTo(target);
        }
        request.GetResponse().Close();
    }

    public void Disconnect()
    {
        m_connected = false;
        m_dir = string.Empty;
    }

    private FtpWebRequest CreateRequest(string path, string method)
    {
        string escaped = string.Join("/", Array.ConvertAll(path.Split('/'), Uri.EscapeDataString));
        Uri uri = new Uri("ftp://" + server + ":" + port + "/" + escaped);
        FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
        request.Method = method;
        request.Credentials = new NetworkCredential(user, pass);
        request.UsePassive = PassiveMode;
        request.UseBinary = true;
        request.KeepAlive = false;
        int ms = timeout > 0 ? Math.Min(timeout, int.MaxValue / 1000) * 1000 : System.Threading.Timeout.Infinite;
        request.Timeout = ms;
        request.ReadWriteTimeout = ms;
        return request;
    }
}
