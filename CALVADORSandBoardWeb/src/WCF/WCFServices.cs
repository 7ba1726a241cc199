/*
 * Exposes the sand-board business layer as a WCF service whose operations mostly create a fresh
 * business-class instance per call and forward to it. Business data packs travel as EntityList
 * objects, either serialized directly or as DataContract XML compressed with SharpZipLib deflate;
 * download and upload use mirror-image pipelines. Two operations write into the ASP.NET session
 * ("ConnectionString" and "userLogin"), which only works when the host runs in ASP.NET
 * compatibility mode. The in-memory online-user list is static shared state; the operations here
 * read or change it under a lock on that same list object. Uploaded files are either written below
 * the application directory and registered in the resource pool, or parsed as a spreadsheet to
 * bulk-insert 参赛用户 records.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using CALVADOR.SandBoard.Web.BLL;
using FarPoint.Win.Spread;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System.Xml.Serialization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.IO;
using System.IO.Compression;
using System.Data;
using System.Xml.XPath;
using System.Data.OleDb;

namespace CALVADOR.SandBoard.Web.WCF
{
    /// <summary>
    /// With the mode set to Allowed, HttpContext.Current is only non-null when the host config
    /// enables aspNetCompatibilityEnabled; SessionInsert and B参赛用户Get验证登录 dereference it and throw
    /// otherwise.
    /// </summary>
    [ServiceContract(Namespace = "")]
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(
        RequirementsMode =
        System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    public class WCFServices
    {
        /// <summary>
        /// 获取经营数据包DataSet-直接序列化-可能有压缩问题
        /// </summary>     
        [OperationContract]
        public EntityList BEntityListGetAllData(赛区 v赛区, string loginname, string v公司编号)
        {
            // The zone is passed on by its 说明 text, not its ID; a null v赛区 throws
            // NullReferenceException before the business layer is reached.
            return new SandBoardList().GetAllData(v赛区.说明, loginname, v公司编号);
        }
        /// <summary>
        /// 获取经营数据包DataSet-先序列化-再压缩；整体压缩-优化
        /// </summary>    
        [OperationContract]
        public byte[] CompressBEntityListGetAllData(赛区 v赛区, string loginname, string v公司编号)
        {
            // Returns the same data as BEntityListGetAllData but as zlib-wrapped deflate bytes of
            // the DataContract XML, so the client must inflate and then deserialize it as
            // EntityList, the reverse of CompressSandBoardSaves.
            return SerializerAndCompress(new SandBoardList().GetAllData(v赛区.说明, loginname, v公司编号));
        }
        /// <summary>
        /// 将赛区ID存入Session
        /// </summary>      
        [OperationContract]
        public bool SessionInsert(赛区 info)
        {
            // The zone ID is stored under the key "ConnectionString"; the operation always returns
            // true and fails only by throwing.
            HttpContext.Current.Session["ConnectionString"] = info.赛区ID;
            return true;
        }
        /// <summary>
        /// 上传CSV或XLS
        /// </summary>     
        [OperationContract]
        public string wcfUploadfiles(byte[] FileByte, string FileName, string SavePath)
        {
            #region  保存文件至服务器
            string psi = System.AppDomain.CurrentDomain.BaseDirectory + SavePath + FileName;
            // The base is normalized and given a trailing separator so the prefix test below
            // cannot accept a sibling folder, e.g. "C:\app2\x.csv" does not start with "C:\app\".
            string baseDir = Path.GetFullPath(System.AppDomain.CurrentDomain.BaseDirectory);
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves ".." segments, so "..\x.csv" becomes a path outside the base
            // directory and is rejected by the prefix test.
            string fullPath = Path.GetFullPath(psi);
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("The upload path must be inside the application directory.");
            }
            // The extension is taken from the resolved path and lower-cased, so "A.XLS" passes
            // while "a.txt" or a name with no extension throws.
            if (!new[] { ".csv", ".xls", ".xlsx" }.Contains(Path.GetExtension(fullPath).ToLower()))
            {
                throw new UnauthorizedAccessException("Only CSV or XLS files can be uploaded.");
            }
            // FileMode.CreateNew throws IOException on an existing file, so any existing file of
            // the same name is deleted first; uploads therefore overwrite.
            if (File.Exists(fullPath))
            {
                File.Delete(fullPath);
            }
            using (FileStream fs = new FileStream(fullPath, FileMode.CreateNew))
            {
                fs.Write(FileByte, 0, FileByte.Length);
            }
            // After the file is written, a resource-pool record is registered with both name and
            // address set to the bare FileName, not the full path.
            资源池 info = new 资源池();
            info.资源名称 = FileName;
            info.有效标志 = "1";
            info.资源地址 = FileName;
            info.使用人 = "2";//表示需要管理员审核入库
            info.分类 = "2";
            info.关键字 = "2"; //表示需要管理员操作

            // Calls this class's own operation directly; its bool result is ignored, so the path
            // is returned whether or not the insert succeeded.
            B资源池Insert(info);
            return psi; //上传成功
            #endregion
        }
        /// <summary>
        /// 保存经营数据包DataSet 
        /// </summary>     
        [OperationContract]
        public bool CompressSandBoardSaves(byte[] el, string v年度, 参赛成绩 info, string loginname)
        {
            // The input must be a zlib-wrapped deflate stream as produced by Compress. The loop
            // drains the inflater in chunks of up to 32 KB until Read returns 0; a 70 KB payload
            // is read as 32 KB, 32 KB and 6 KB, then 0.
            MemoryStream mo = new MemoryStream(el, 0, el.Length);

            Stream stream = new InflaterInputStream(mo);
            byte[] writeData = new byte[32 * 1024];
            MemoryStream sw = new MemoryStream();
            int length;
            while (true)
            {
                length = stream.Read(writeData, 0, writeData.Length);
                if (length > 0)
                {
                    sw.Write(writeData, 0, length);
                }
                else
                {
                    break;
                }
            }

            // The inflated bytes must be DataContract XML whose root is EntityList; any other root
            // or malformed data throws a SerializationException.
            DataContractSerializer serializer = new DataContractSerializer(typeof(EntityList));
            MemoryStream ms = new MemoryStream(sw.ToArray());
            EntityList en = (EntityList)serializer.ReadObject(ms);

            return new SandBoardSaves().Saves(en, v年度, info, loginname);
        }
        /// <summary>
        /// 新增赛区 
        /// </summary>     
        [OperationContract]
        public bool B赛区Insert(赛区 info)
        {
            return new B赛区().Insert(info);
        }
        /// <summary>
        /// 更新赛区 
        /// </summary>       
        [OperationContract]
        public 赛区 B赛区Update(赛区 info)
        {
            return new B赛区().Update(info);
        }
        /// <summary>
        /// 删除赛区 
        /// </summary>      
        [OperationContract]
        public bool B赛区Delete(赛区 info)
        {
            return new B赛区().Delete(info);
        }
        /// <summary>
        /// 获取所有赛区 
        /// </summary>      
        [OperationContract]
        public IList<赛区> B赛区GetAll(ref string dt)
        {
            return new B赛区().GetAll(ref dt);
        }
        /// <summary>
        /// 按ID获取赛区 
        /// </summary>
        [OperationContract]
        public 赛区 B赛区GetAllbyID(int id)
        {
            return new B赛区().GetAllbyID(id);
        }     

        /// <summary>
        /// 新增班级 
        /// </summary>     
        [OperationContract]
        public bool B班级Insert(班级 info)
        {
            return new B班级().Insert(info);
        }

        /// <summary>
        /// 删除班级 
        /// </summary>      
        [OperationContract]
        public bool B班级Delete(班级 info)
        {
            return new B班级().Delete(info);
        }
        /// <summary>
        /// 获取所有班级 
        /// </summary>      
        [OperationContract]
        public IList<班级> B班级GetAll(string v状态)
        {
            return new B班级().GetAll(v状态);
        }
       

        /// <summary>
        /// 新增教师 
        /// </summary>     
        [OperationContract]
        public bool B教师Insert(教师 info)
        {
            return new B教师().Insert(info);
        }
        /// <summary>
        /// 更新教师 
        /// </summary>       
        [OperationContract]
        public 教师 B教师Update(教师 info)
        {
            return new B教师().Update(info);
        }
        /// <summary>
        /// 删除教师 
        /// </summary>      
        [OperationContract]
        public bool B教师Delete(教师 info)
        {
            return new B教师().Delete(info);
        }
        /// <summary>
        /// 获取所有教师 
        /// </summary>      
        [OperationContract]
        public IList<教师> B教师GetAll()
        {
            return new B教师().GetAll();
        }
        /// <summary>
        /// 按ID获取教师 
        /// </summary>
        [OperationContract]  
        public 教师 B教师GetAllbyID(int id)
        {
            return new B教师().GetAllbyID(id);
        }


        /// <summary>
        /// 新增资源池 
        /// </summary>     
        [OperationContract]
        public bool B资源池Insert(资源池 info)
        {
            return new B资源池().Insert(info);
        }
        /// <summary>
        /// 更新资源池 
        /// </summary>       
        [OperationContract]
        public 资源池 B资源池Update(资源池 info)
        {
            return new B资源池().Update(info);
        }
        /// <summary>
        /// 删除资源池 
        /// </summary>      
        [OperationContract]
        public bool B资源池Delete(资源池 info)
        {
            return new B资源池().Delete(info);
        }
        /// <summary>
        /// 获取所有资源池
        /// </summary>      
        [OperationContract]
        public IList<资源池> B资源池GetAll()
        {
            return new B资源池().GetAll();
        }
        [OperationContract]
        public IList<资源池> B资源池GetAllbyUser(string u)
        {
            return new B资源池().GetAllbyUser(u);
        } 

        /// <summary>
        /// 获取参赛成绩 
        /// </summary>      
        [OperationContract]
        public IList<参赛成绩用户> B参赛成绩GetAll(string v班级, string v登录名, string v经营年度, string v查询者)
        {
            return new B参赛成绩().GetAll(v班级, v登录名, v经营年度,v查询者);
        }


        [OperationContract]
        public 积分排名 B参赛成绩积分(string loginname)
        {
            return new B参赛成绩().积分排名GetALLby登录名(loginname);
        }
        [OperationContract]
        public IList<积分排名> B参赛成绩积分列表30(string loginname)
        {
            // Takes the 30 lowest 排名 values, i.e. ranks 1 to 30 when ranks are unique, as a
            // mutable list so the caller can be appended.
            IList<积分排名> p = new B参赛成绩().积分排名GetALL().OrderBy(ds => ds.排名).Take(30).ToList();

            // When the caller is not in the top 30, their own entry is appended unsorted as a 31st
            // item; a caller ranked 45 appears last after ranks 1 to 30. If no entry exists for
            // them, the list stays at 30 or fewer.
            if (p.Where(ds => ds.登录名 == loginname).Count() == 0)
            {
                积分排名 p1 = new B参赛成绩().积分排名GetALLby登录名(loginname);
                if (p1 != null) p.Add(p1);
            }

            return p;
        }
        

        /// <summary>
        /// 新增消息 
        /// </summary>
        [OperationContract]
        public 消息2 B消息2Insert(消息2 info)
        {
            return new B消息2().Insert(info);
        }


        /// <summary>
        /// 新增参赛用户 
        /// </summary>     
        [OperationContract]
        public bool B参赛用户Insert(参赛用户 info)
        {
            return new B参赛用户().Insert(info);
        }
        /// <summary>
        /// 更新参赛用户 
        /// </summary>       
        [OperationContract]
        public bool B参赛用户Update(参赛用户 info)
        {
            return new B参赛用户().Update(info);
        }
        /// <summary>
        /// 获取所有参赛用户
        /// </summary>      
        [OperationContract]
        public IList<参赛用户> B参赛用户GetAll()
        {
            return new B参赛用户().GetAll();
        }
        /// <summary>
        /// 删除参赛用户 
        /// </summary>      
        [OperationContract]
        public bool B参赛用户Delete(参赛用户 info)
        {
            return new B参赛用户().Delete(info);
        }
        /// <summary>
        /// 按登录名获取参赛用户 
        /// </summary>      
        [OperationContract]
        public IList<参赛用户> B参赛用户GetAllby登录名(string str)
        {
            return new B参赛用户().GetAllby登录名(str);
        }

        /// <summary>
        /// 按其他获取参赛用户 
        /// </summary>      
        [OperationContract]
        public IList<参赛用户> B参赛用户GetAllby其他(string str)
        {
            return new B参赛用户().GetAllby其他(str);
        }


        
        
        /// <summary>
        /// 验证参赛用户登录 
        /// </summary>      
        [OperationContract]
        public int B参赛用户Get验证登录(string str, string pwd, ref 参赛用户 v参赛用户, string v是否在线, ref IList<OnlineUserInfo> v在线用户, ref 消息2 v消息2)
        {
            // The logged-in user is put into the session only when the business layer returns 0;
            // any other code is returned unchanged and the session is left untouched.
            int ret= new B参赛用户().Get验证登录(str, pwd, ref v参赛用户, v是否在线, ref  v在线用户,ref v消息2);
            if (ret == 0)
            {
                HttpContext.Current.Session["userLogin"] = v参赛用户;
            }
            return ret;
        }
        /// <summary>
        /// 更新参赛用户是否在线 
        /// </summary>       
        [OperationContract]
        public bool B参赛用户Update在线(参赛用户 info, string v是否在线, ref IList<OnlineUserInfo> v参赛用户, ref 消息2 v消息2)
        {
            return new B参赛用户().Update在线(info, v是否在线, ref v参赛用户, ref v消息2);
        }
        /// <summary>
        /// 更新 在线用户 为不在线 
        /// </summary>       
        [OperationContract]
        public bool Update释放用户(string v管理员)
        {
            return new B参赛用户().Update释放用户(v管理员);
        }

       

        /// <summary>
        /// 获取所有公司 
        /// </summary>      
        [OperationContract]
        public IList<公司信息> B公司信息GetAll(string loginname)
        {
            return new B公司信息().GetAll(loginname);
        }
        /// <summary>
        /// 更新公司 
        /// </summary>       
        [OperationContract]
        public bool B公司信息Update(公司信息 info)
        {
            return new B公司信息().Update(info);
        }
        /// <summary>
        /// 按公司编号获取公司 
        /// </summary>      
        [OperationContract]
        public IList<公司信息> B公司信息GetAllby公司编号(string str, string loginname)
        {
            return new B公司信息().GetAllby公司编号(str, loginname);
        }
        [OperationContract]
        public IList<公司信息> B公司信息Get登录(string str, string pwd, string id, string loginname)
        {
            return null;
        }
        /// <summary>
        /// 验证公司登录 
        /// </summary>      
        [OperationContract]
        public IList<公司信息> B公司信息Get验证登录(string str, string pwd, string loginname)
        {
            // Both name and password are trimmed, so surrounding spaces are ignored; a null str or
            // pwd throws NullReferenceException here.
            return new B公司信息().Get登录(str.Trim(), pwd.Trim(), loginname);
        }

      

        [OperationContract]
        public IList<OnlineUserInfo> OnlineuserList()
        {
            // Locks the shared static list so heartbeat and seat updates cannot change it
            // mid-query. ToList runs inside the lock; without it, the deferred Where would
            // enumerate after the lock is released. An entry counts as online only if its 在线时间 is
            // under 60 s old: 59 s ago is included, 61 s ago is not.
            lock (OnlineUsers.OnlineuserList)
            {
                return OnlineUsers.OnlineuserList.Where(ds => (DateTime.Now - ds.在线时间).TotalSeconds < 60).ToList();
            }
        }
        [OperationContract]
        public OnlineUserInfo SignTable(OnlineUserInfo oui)
        {
            lock (OnlineUsers.OnlineuserList)
            {
                // The seat is claimed only when no entry already holds this 赛区ID and 桌号, and the
                // caller's 登录名 is already in the list. The caller's entry then moves to that seat
                // with a fresh timestamp. The occupancy test has no 60-second window, so an entry
                // without recent heartbeats still holds its seat.
                if (OnlineUsers.OnlineuserList.Where(ds => ds.赛区ID == oui.赛区ID && ds.桌号 == oui.桌号).Count() == 0 && OnlineUsers.OnlineuserList.Any(ds => ds.登录名 == oui.登录名))
                {
                    OnlineUsers.OnlineuserList.Where(ds => ds.登录名 == oui.登录名).First().在线时间 = DateTime.Now;
                    OnlineUsers.OnlineuserList.Where(ds => ds.登录名 == oui.登录名).First().赛区ID = oui.赛区ID;
                    OnlineUsers.OnlineuserList.Where(ds => ds.登录名 == oui.登录名).First().桌号 = oui.桌号;
                }
                // Returns whoever now holds the seat: the caller if the claim succeeded, the
                // earlier occupant if it was taken, or null if the seat is empty and the caller is
                // not in the list.
                return OnlineUsers.OnlineuserList.Where(ds => ds.赛区ID == oui.赛区ID && ds.桌号 == oui.桌号).FirstOrDefault();
            }
        }

        [OperationContract]
        public IList<OnlineUserInfo> OnlineuserListBy赛区(int saiqu)
        {
            lock (OnlineUsers.OnlineuserList)
            {
                // Uses the same 60-second online window as OnlineuserList, limited to one zone.
                return OnlineUsers.OnlineuserList.Where(ds => (DateTime.Now - ds.在线时间).TotalSeconds < 60 && ds.赛区ID == saiqu ).ToList();
            }
        }

        [OperationContract]
        public string SingleSignOnCheck(OnlineUserInfo oui)
        {
            return new OnlineUsers().SingleSignOnCheck(oui);
        }
        //心跳更新在线
        [OperationContract]
        public bool UpdateOnlineUser(OnlineUserInfo oui)
        {           
            return new OnlineUsers().UpdateOnlineUser(oui);
        }
        //注销登录
        [OperationContract]
        public bool ReMoveOnlineUser(string v登录名)
        {
            return new OnlineUsers().ReMoveOnlineUser(v登录名);
        }

        /// <summary>
        /// 检测加密锁
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        public string BGetDog()
        {
            return new Dog().CheckDog();
        }

        /// <summary>
        /// 获取服务器当前时间
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        public DateTime B业务控制Get服务器时间()
        {
            // DateTime.Now is the server's local time, so clients in another time zone receive the
            // server-local clock value, not UTC.
            return DateTime.Now;
        }
        /// <summary>
        /// 先序列化-再压缩
        /// </summary>
        /// <param name="CompressData"></param>
        /// <returns></returns>
        public byte[] SerializerAndCompress(object CompressData)
        {
            //先序列化
            Byte[] bytXml = Serialize(CompressData);   
            //再压缩
            Byte[] bytCompress = Compress(bytXml);
            return bytCompress;
        }
        public Byte[] Serialize(Object inst)
        {
            // The serializer is built for the runtime type, so the XML root names the object's
            // actual type; a null inst throws NullReferenceException.
            Type t = inst.GetType();

            DataContractSerializer ser = new DataContractSerializer(t);
            MemoryStream ms = new MemoryStream();
            ser.WriteObject(ms, inst);
            return ms.ToArray();
        }
        public Byte[] Compress(byte[] bytData)
        {
            MemoryStream ms = new MemoryStream();
            // Level 9 compression; passing false keeps the zlib header and Adler-32 trailer, which
            // InflaterInputStream expects by default.
            Deflater deflater = new Deflater(Deflater.BEST_COMPRESSION, false);
            Stream outZStream = new DeflaterOutputStream(ms, deflater);
            outZStream.Write(bytData, 0, bytData.Length);
            // Close must run before ToArray so the final deflate block and trailer are flushed
            // into ms; MemoryStream.ToArray still works after the stream is closed.
            outZStream.Close();
            return ms.ToArray();
        }

        /// <summary>
        /// 插入聊天数据
        /// </summary>
        /// <param name="mi"></param>
        /// <returns></returns>
        [OperationContract]
        public bool chatinsertdata(MessageInfo mi)
        {
            return new ChatEngine().insertdata(mi);

        }

        /// <summary>
        /// 接收聊天信息
        /// </summary>
        /// <param name="mi"></param>
        /// <returns></returns>
        [OperationContract]        
        public IList<MessageInfo> chatReceiveData(MessageInfo mi)
        {
            return new ChatEngine().ReceiveData(mi.ReceiveID, mi.ReceiveID);
        }  

        /// <summary>
        /// 重置经营数据包-删除
        /// </summary>
        /// <param name="loginname"></param>
        /// <returns></returns>
        [OperationContract]
        public bool InitUserDataDelIns(string loginname)
        {
            // Returns true whenever DeleteData does not throw; there is no other failure signal.
            new BEntityInitaliztion().DeleteData(loginname);
            return true;
        }

        /// <summary>
        /// 重置经营数据包-目录下存盘-只读取；缺点：读取慢
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        public string InitUserDataWriteFile()
        {
            return new BEntityInitaliztion().WriteFileInitData();
        }

        /// <summary>
        /// 导入学生信息-仅入库
        /// </summary>                 
        [OperationContract]
        public string UploadFile(byte[] FileByte, string FileName, string loginname)
        {
            using (MemoryStream ms = new MemoryStream(FileByte))     
            {
                #region  excel版
                string msg = "";
                #region excel版
                FpSpread fpSpread1 = new FpSpread();
                fpSpread1.OpenExcel(ms);
                // Row 0 is treated as the header and skipped. The row number in messages is this
                // zero-based index, so the sheet's second visible row is reported as "第1行". If the
                // sheet has only a header row, the loop does not run and an empty string is
                // returned.
                for (int i = 1; i < fpSpread1.Sheets[0].NonEmptyRowCount; i++)
                {
                    参赛用户 info = new 参赛用户();
                    // Expected column order is 0 登录名, 1 姓名, 2 密码, 3 班级, 4 学号, 5 专业; empty cells
                    // become "" and all values are trimmed.
                    info.登录名 = fpSpread1.Sheets[0].Cells[i, 0].Value == null ? "" : fpSpread1.Sheets[0].Cells[i, 0].Value.ToString().Trim();
                    info.姓名 = fpSpread1.Sheets[0].Cells[i, 1].Value == null ? "" : fpSpread1.Sheets[0].Cells[i, 1].Value.ToString().Trim();

                    info.密码 = fpSpread1.Sheets[0].Cells[i, 2].Value == null ? "" : fpSpread1.Sheets[0].Cells[i, 2].Value.ToString().Trim();
                    info.班级 = fpSpread1.Sheets[0].Cells[i, 3].Value == null ? "" : fpSpread1.Sheets[0].Cells[i, 3].Value.ToString().Trim();
                    info.学号 = fpSpread1.Sheets[0].Cells[i, 4].Value == null ? "" : fpSpread1.Sheets[0].Cells[i, 4].Value.ToString().Trim();
                    info.专业 = fpSpread1.Sheets[0].Cells[i, 5].Value == null ? "" : fpSpread1.Sheets[0].Cells[i, 5].Value.ToString().Trim();
                    info.其他 = loginname;//为教研室登录名
                    info.是否在线 = "0";
                    // All six columns are required; if any is empty, the row is skipped and a
                    // message is added, and later rows continue.
                    if (info.登录名 == "" || info.姓名 == "" || info.密码 == "" || info.班级 == "" || info.学号 == "" || info.专业 == "")
                    {
                        msg = msg + "第" + i.ToString() + "行，登录名为" + info.登录名 + "有必填项没有填写，本条数据没有导入。" + Environment.NewLine;
                        continue;
                    }
                    Regex reg = new Regex(@"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*", RegexOptions.Singleline);
                    var ism = reg.IsMatch(info.登录名);
                    if (!ism)
                    {
                        msg = msg + "第" + i.ToString() + "行，登录名为" + info.登录名 + "不是有效的E-Mail格式，本条数据没有导入。" + Environment.NewLine;
                        continue;
                    }
                    B参赛用户 bsu = new B参赛用户();
                    // Rows whose login name is already returned by GetAllby登录名 are skipped with a
                    // message rather than overwritten.
                    if (bsu.GetAllby登录名(info.登录名).Count > 0)
                    {
                        msg = msg + "第" + i.ToString() + "行，登录名为" + info.登录名 + ",登录名已经存在，本条数据没有导入。" + Environment.NewLine;
                        continue;
                    }
                    // A false result from Insert adds no message, so that row is absent from the
                    // returned report.
                    bool kb = bsu.Insert(info);
                    if (kb)
                    {
                        msg = msg + "第" + i.ToString() + "行，登录名为" + info.登录名 + "导入成功。" + Environment.NewLine;
                    }
                }
                #endregion 
                // msg holds one line per reported row (skipped or imported), each ending in
                // Environment.NewLine.
                return msg;
                #endregion
            }
        }
    }
}
