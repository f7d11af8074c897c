/*
 * Shares files by copying each chosen file into a shared folder and recording it in the fileupload
 * table. The folder comes from the file_path parameter group through ParamService. When that
 * setting is empty, AddFile falls back to a files folder under the application path. GetFiles
 * lists the records with the highest tid first.
 */
using System;
using System.Data;
using System.IO;
using GPZ.AppCommons;
using GPZ.TService.AppCode.Rule;
using RaldeRa.AppCode.SysParam;

namespace Com.APP.FileUpload.AppCode
{
    /// <summary>
    /// 共享资料：文件复制到共享目录（common_parameter 的 file_path，空为程序目录下的 files），记录在 fileupload
    /// </summary>
    public class FileService : BusinessRule
    {
        #region 共享目录
        /// <summary>
        /// 设置的共享目录（未设置时为空串）
        /// </summary>
        public string GetFolderSetting()
        {
            DataTable dt = new ParamService().SearchParam_ByGroup("file_path");
            // Only the group's first row is read; a null table or no rows gives an empty string,
            // which AddFile treats as unset.
            return dt != null && dt.Rows.Count > 0 ? dt.Rows[0]["paramvalue"].ToString() : string.Empty;
        }

        public bool SetFolder(string folder)
        {
            return new ParamService().UpdateParamValue_ByGroup("file_path", "共享目录", folder);
        }
        #endregion

        #region 文件
        public DataTable GetFiles()
        {
            return this.SearchList("select * from fileupload order by tid desc");
        }

        /// <summary>
        /// 把文件复制到共享目录并记录；返回影响的行数
        /// </summary>
        public int AddFile(string source)
        {
            string folder = GetFolderSetting();
            folder = folder.Length > 0 ? folder : Path.Combine(FunctionParam.AppPath, "files");
            Directory.CreateDirectory(folder);
            // A yyyyMMddHHmmssfff prefix keeps repeated uploads of the same name apart; File.Copy
            // throws if the target already exists.
            string target = Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + Path.GetFileName(source));
            File.Copy(source, target);
            // The stored filename is the source name without the prefix, and the size is read from
            // the copied file.
            return this.ExecuteDatabase("insert into fileupload(filename,filepath,filesize,username,uploadtime) values(@p0,@p1,@p2,@p3,now())",
                Path.GetFileName(source), target, new FileInfo(target).Length, FunctionParam.UserName);
        }
        #endregion
    }
}
