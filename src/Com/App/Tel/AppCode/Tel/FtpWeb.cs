/*
 * Uploads a local file to an FTP directory fixed at construction. The constructor builds the base
 * URI once from the host, an optional port and the directory. Upload appends the remote file name,
 * sends the whole file as binary with the stored credentials and turns any exception into false.
 */
using System;
using System.IO;
using System.Net;

namespace Com.App.Tel.AppCode.Tel
{
    /// <summary>
    /// 录音文件上传到 FTP 服务器：ftp://host[:port]/url/文件名
    /// </summary>
    public class FtpWeb
    {
        private readonly string ftpUri;
        private readonly string ftpUserID;
        private readonly string ftpPassword;

        /// <param name="url">服务器上的存放目录</param>
        /// <param name="port">端口，空为 21</param>
        public FtpWeb(string url, string port, string ftpServerIP, string ftpUserID, string ftpPassword)
        {
            this.ftpUri = "ftp://" + ftpServerIP + (string.IsNullOrEmpty(port) ? "" : ":" + port) + "/" + url.Trim('/') + "/";
            this.ftpUserID = ftpUserID;
            this.ftpPassword = ftpPassword;
        }

        /// <summary>
        /// 上传文件，成功返回 true
        /// </summary>
        public bool Upload(string localPath, string remoteName)
        {
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(ftpUri + remoteName));
                request.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.UseBinary = true;
                request.KeepAlive = false;
                // The whole file is read into memory so ContentLength can be set before the stream
                // opens.
                byte[] data = File.ReadAllBytes(localPath);
                request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                // Reading the response waits for the server to finish the transfer. A missing
                // file, a bad login or a network error all end in the catch.
                request.GetResponse().Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
