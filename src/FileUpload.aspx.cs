/*
 * Handles the upload button. It rejects a missing file or one over 5 MB, then saves it under
 * ~/UploadFiles/, adding a GUID prefix if the name is taken. Every branch registers a startup
 * script under the same key "myscript".
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRASABEX.Web
{
    public partial class FileUpload : System.Web.UI.Page
    {
        protected void btnUpload_Clicked(object sender, EventArgs e)
        {
            if (fu.HasFile)
            {
                // Dividing by 1024.0 forces floating-point maths, so 5,242,880 bytes gives exactly
                // 5.0 and is accepted.
                double size = fu.PostedFile.ContentLength/1024.0/1024;

                if (size > 5)
                {
                    ClientScript.RegisterStartupScript(this.ClientScript.GetType(),
                                                       "myscript", "<script>alert('文件过大，支持最大5M的文件上传');</script>");
                    return;
                }

                string file_name = Path.GetFileName(fu.FileName);
                string upload_dir = Path.GetFullPath(Server.MapPath("~/UploadFiles/"));
                string save_path = Path.GetFullPath(Path.Combine(upload_dir, file_name));

                // The method returns without saving or any message when the name is empty or the
                // resolved path falls outside upload_dir.
                if (String.IsNullOrEmpty(file_name) ||
                    !save_path.StartsWith(upload_dir, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                if (File.Exists(save_path))
                {
                    // "N" gives 32 hex digits without hyphens.
                    file_name = Guid.NewGuid().ToString("N") + "_" + file_name;
                    save_path = Path.Combine(upload_dir, file_name);
                }

                fu.SaveAs(save_path);

                // Encoding escapes quotes, so the name stays inside the single-quoted argument to
                // SetSelectedFile.
                ClientScript.RegisterStartupScript(this.ClientScript.GetType(),
                                                   "myscript", "<script>SetSelectedFile('" + HttpUtility.JavaScriptStringEncode(file_name) + "');</script>");
            }
            else
            {
                ClientScript.RegisterStartupScript(this.ClientScript.GetType(),
                                                   "myscript", "<script>alert('新先选择要上传的文件');</script>");
            }
        }
    }
}
