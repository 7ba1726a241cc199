/*
 * Receives an uploaded spreadsheet in the request body and saves it to the server directory, named
 * from the guidstr parameter plus the original extension. It then reads the first sheet row by row
 * and inserts each complete row with a new login name as a 参赛用户 through B参赛用户. The reply is plain
 * text with one report line per row, or only an exception message if anything in the try block
 * fails. The loginname parameter is written into every imported record.
 */
using System;
using System.Web;
using System.IO;
using FarPoint.Win.Spread;
using CALVADOR.SandBoard.Web.BLL;



namespace CALVADOR.SandBoard.Web.UploadFilesOperation
{
    public class UploadFiles : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {

            //获得文件内容
            Stream stream = context.Request.InputStream;
            int bufferSize = 0;
            byte[] buffer = new byte[255];
            //保存到服务器
            string FileName = context.Request["FileName"].ToString();
            // The extension is the text after the last dot: "a.b.xls" gives "xls", and a name with
            // no dot gives "", which the check below rejects.
            string[] filetype = FileName.Split('.');
            string istr = "";
            if (filetype.Length > 1) istr = filetype[filetype.Length - 1];
            string guidstr = context.Request["guidstr"].ToString();
            string loginname = context.Request["loginname"].ToString();
            try
            {
                string path = System.Web.HttpContext.Current.Server.MapPath("");
                // guidstr becomes the saved file name, so it may not contain invalid file-name
                // characters, and only xls or xlsx are accepted, in any letter case.
                if (guidstr.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !(istr.ToLower() == "xls" || istr.ToLower() == "xlsx"))
                {
                    throw new ArgumentException("文件名无效。");
                }
                // Copies the request body to disk in 255-byte chunks until Read returns 0.
                using (FileStream fs = File.Create(path + guidstr + "." + istr, 255))
                {
                    //开始写入
                    while ((bufferSize = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        fs.Write(buffer, 0, bufferSize);
                    }
                }

                //数据存储
                string rstr = "";
                FpSpread FPSpread1 = new FpSpread();
                FPSpread1.OpenExcel(path + guidstr + "." + istr);
                // Row 0 is never read, and reading stops before NonEmptyRowCount; with a
                // NonEmptyRowCount of 4, rows 1 to 3 are processed.
                for (int i = 1; i < FPSpread1.Sheets[0].NonEmptyRowCount; i++)
                {
                    //获得行数据；存数据
                    参赛用户 entity = new 参赛用户();
                    // Columns 0 to 5 fill the six required fields in order, and an empty cell
                    // (null Value) becomes "".
                    entity.登录名 = FPSpread1.Sheets[0].Cells[i, 0].Value == null ? "" : FPSpread1.Sheets[0].Cells[i, 0].Value.ToString();
                    entity.姓名 = FPSpread1.Sheets[0].Cells[i, 1].Value == null ? "" : FPSpread1.Sheets[0].Cells[i, 1].Value.ToString();
                    entity.密码 = FPSpread1.Sheets[0].Cells[i, 2].Value == null ? "" : FPSpread1.Sheets[0].Cells[i, 2].Value.ToString();
                    entity.班级 = FPSpread1.Sheets[0].Cells[i, 3].Value == null ? "" : FPSpread1.Sheets[0].Cells[i, 3].Value.ToString();
                    entity.学号 = FPSpread1.Sheets[0].Cells[i, 4].Value == null ? "" : FPSpread1.Sheets[0].Cells[i, 4].Value.ToString();
                    entity.专业 = FPSpread1.Sheets[0].Cells[i, 5].Value == null ? "" : FPSpread1.Sheets[0].Cells[i, 5].Value.ToString();
                    entity.其他 = loginname;
                    entity.是否在线 = "0";
                    // A row with any required field empty is reported and skipped, and the rest of
                    // the sheet is still processed.
                    if (entity.登录名 == "" || entity.姓名 == "" || entity.密码 == "" || entity.班级 == "" || entity.学号 == "" || entity.专业 == "")
                    {
                        rstr += "第" + i.ToString() + "行，登录名为" + entity.登录名 + "有必填项没有填写，本条数据没有导入。" + Environment.NewLine;
                    }
                    else
                    {
                        B参赛用户 bll = new B参赛用户();
                        // The duplicate check runs before Insert, so an existing login name is
                        // reported and never inserted again.
                        if (bll.GetAllby登录名(entity.登录名).Count > 0) //登录名已经存在
                        {
                            rstr += "第" + i.ToString() + "行，登录名为" + entity.登录名 + ",登录名已经存在，本条数据没有导入。" + Environment.NewLine;
                        }
                        else
                        {
                            // If Insert returns false, no report line is added for that row.
                            if (bll.Insert(entity)) //登录名没有存在，且接入。
                            {
                                rstr += "第" + i.ToString() + "行，登录名为" + entity.登录名 + "导入成功。" + Environment.NewLine;

                            }
                        }
                    }
                }

                context.Response.ContentType = "text/plain";

                context.Response.Write(rstr);

            }
            catch (Exception en)
            {
                context.Response.ContentType = "text/plain";
                context.Response.Write(en.Message);
            }
            finally
            {
                // Runs on success and on failure, so the request input stream is always disposed.
                stream.Dispose();
            }
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

    }
}
