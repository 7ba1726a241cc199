/*
 * Tests that drive server jobs through the running site using Site clients. The first InRegion
 * call creates one teaching region with a random database name and caches it for every later test.
 * Each test still registers that region in its own session, because sessions follow each client's
 * cookies. Load fetches the zlib-deflated, data-contract EntityList, and Pack produces the same
 * format for saves. Fresh random logins keep one test's data from affecting another's.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using CALVADOR.SandBoard.Web.BLL;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using Xunit;

namespace Tests
{
    /// <summary>One test a job that needs the ASP.NET context, through the running site over HTTP.</summary>
    public class SiteJobs
    {
        /// <summary>
        /// Set once by InRegion and reused by every test afterwards, so only one region row and
        /// database are created per test process.
        /// </summary>
        static 赛区 region;

        /// <summary>A new client whose session has chosen a teaching region of its own database.</summary>
        static Site InRegion()
        {
            Site site = new Site();
            if (region == null)
            {
                // "T" followed by eight hex characters gives a database identifier unique to this
                // run.
                string database = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
                Assert.True(site.Result<bool>("B赛区Insert", "info", new 赛区 { 数据库标识 = database, 说明 = "教学", 停用标志 = "0" }));
                // The insert only returns a bool, so the new row's id is found by probing ids
                // upward from 1 until its database identifier matches.
                for (int id = 1; region == null; id++)
                {
                    赛区 r = site.Result<赛区>("B赛区GetAllbyID", "id", id);
                    if (r.数据库标识 == database) region = r;
                }
            }
            // Done for every client, cached region or not, since the selection lives in that
            // client's session.
            Assert.True(site.Result<bool>("SessionInsert", "info", region));
            return site;
        }

        static string NewName()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 10) + "@163.com";
        }

        /// <summary>
        /// Without an explicit region, the cached one is used. The bytes are inflated with a zlib
        /// header, matching the Deflater created with nowrap false in Pack.
        /// </summary>
        static EntityList Load(Site site, string login, 赛区 v赛区 = null)
        {
            byte[] packed = site.Result<byte[]>("CompressBEntityListGetAllData", "v赛区", v赛区 ?? region, "loginname", login, "v公司编号", "U1");
            using (Stream s = new InflaterInputStream(new MemoryStream(packed)))
            {
                return (EntityList)new DataContractSerializer(typeof(EntityList)).ReadObject(s);
            }
        }

        [Fact]
        public void The_region_chosen_for_the_session_holds_its_game_data()
        {
            Site site = InRegion();
            string login = NewName();
            // The uncompressed variant of the same data, seeding six companies for the new login.
            EntityList list = site.Result<EntityList>("BEntityListGetAllData", "v赛区", region, "loginname", login, "v公司编号", "U1");
            Assert.Equal(6, list.app公司信息.Count);
            Assert.Equal(6, site.Result<List<公司信息>>("B公司信息GetAll", "loginname", login).Count);
            // A fresh client has no region in its session, so the same login sees no companies.
            Assert.Empty(new Site().Result<List<公司信息>>("B公司信息GetAll", "loginname", login));

            // A chosen region that no longer exists is an error, not a switch to the default database.
            Assert.True(site.Result<bool>("SessionInsert", "info", new 赛区 { 赛区ID = int.MaxValue }));
            Assert.Throws<InvalidOperationException>(() => site.Result<List<公司信息>>("B公司信息GetAll", "loginname", login));
        }

        [Fact]
        public void The_compressed_package_seeds_a_new_participant_once_and_returns_the_whole_list()
        {
            Site site = InRegion();
            string login = NewName();
            EntityList list = Load(site, login);
            Assert.Equal(new[] { "U1", "U2", "U3", "U4", "U5", "U6" }, list.app公司信息.Select(ds => ds.公司编号).ToArray());
            Assert.Equal(login, list.app市场竞单辅助.登录名);
            Assert.NotNull(list.app期初_记录产成品);
            Assert.Equal(6, list.app经营记录.Count);
            Assert.Equal(login, list.app经营记录[0].经营者);
            // The first run record belongs to the new participant, and the other five hold the
            // fixed scores 90 down to 50.
            Assert.Equal(new decimal?[] { 90, 80, 70, 60, 50 }, list.app经营记录.Skip(1).Select(ds => ds.分数).ToArray());
            // A second load must not seed again: the count stays 6, not 12.
            Assert.Equal(6, Load(site, login).app公司信息.Count);
            // A region described by other words than a mode name ranks against the 教学 runs.
            Assert.Equal(6, Load(site, NewName(), new 赛区 { 赛区ID = region.赛区ID, 说明 = "春季赛" }).app经营记录.Count);
        }

        [Fact]
        public void A_saved_year_is_written_back_with_its_result_and_run()
        {
            Site site = InRegion();
            string login = NewName();
            EntityList list = Load(site, login);
            list.app公司信息.First(ds => ds.公司编号 == "U1").当前权益 = "77";
            list.app原材料业务 = new List<原材料业务> { new 原材料业务 { 下单公司 = "U1", 登录名 = login, 下单时间 = 2 } };
            参赛成绩 result = new 参赛成绩 { 登录名 = login, 成绩 = 66, 经营年度 = "1", 赛区名称 = "一区" };
            // Year 1 is saved with a result scoring 66; the follow-up assertions check that the
            // company change, the result and the run record were all persisted.
            Assert.True(site.Result<bool>("CompressSandBoardSaves", "el", Pack(list), "v年度", "1", "info", result, "loginname", login));

            Assert.Equal("77", site.Result<List<公司信息>>("B公司信息GetAllby公司编号", "str", "U1", "loginname", login).Single().当前权益);
            Assert.Equal(66, site.Result<List<参赛成绩用户>>("B参赛成绩GetAll", "v班级", "", "v登录名", login, "v经营年度", "", "v查询者", "").Single().成绩);
            经营记录 run = Load(site, login).app经营记录[0];
            Assert.Equal(66, run.分数);
            Assert.Equal(1, run.经营年度);

            // Year 2 rewrites its own quarters' material orders only; the opening snapshot holds the current year's.
            list = Load(site, login);
            // The year-1 order's id is captured so that, after the year-2 save, it can be shown to
            // be unchanged rather than deleted and reinserted.
            long year1Order = list.app原材料业务.Single().id;
            list.app公司信息.First(ds => ds.公司编号 == "U1").当前时间 = "4";
            list.app原材料业务 = list.app原材料业务.Concat(new[] { new 原材料业务 { 下单公司 = "U1", 登录名 = login, 下单时间 = 6 } }).ToList();
            Assert.True(site.Result<bool>("CompressSandBoardSaves", "el", Pack(list), "v年度", "2", "info", result, "loginname", login));
            list = Load(site, login);
            Assert.Equal(year1Order, list.app原材料业务.Single(ds => ds.下单时间 == 2).id);
            Assert.Equal(new int?[] { 6 }, list.app期初_原材料业务.Where(ds => ds.登录名 == login).Select(ds => ds.下单时间));
        }

        /// <summary>
        /// The DeflaterOutputStream must be disposed before ToArray so its final block is written.
        /// ToArray still works on the MemoryStream after it is closed.
        /// </summary>
        static byte[] Pack(EntityList list)
        {
            MemoryStream packed = new MemoryStream();
            using (Stream s = new DeflaterOutputStream(packed, new Deflater(Deflater.BEST_COMPRESSION, false)))
            {
                new DataContractSerializer(typeof(EntityList)).WriteObject(s, list);
            }
            return packed.ToArray();
        }

        [Fact]
        public void The_template_export_writes_the_admin_data_for_new_participants()
        {
            Site site = InRegion();
            // Loading as the admin login seeds that login's data in the region before the export
            // runs.
            Load(site, "admin@163.com");
            string path = site.Result<string>("InitUserDataWriteFile");
            Assert.StartsWith("InitializtionData" + DateTime.Now.ToString("yyyyMMdd"), Path.GetFileName(path));
            EntityInitaliztionInfo info;
            using (Stream s = File.OpenRead(path))
            {
                // The export is XML from XmlSerializer, not the data contract format used
                // elsewhere.
                info = (EntityInitaliztionInfo)new XmlSerializer(typeof(EntityInitaliztionInfo)).Deserialize(s);
            }
            // Deleted before the assertions, so a failing check does not leave the file behind.
            File.Delete(path);
            Assert.Equal(6, info.app公司信息.Count);
            // Exported companies carry id 0, so importing them creates new rows.
            Assert.All(info.app公司信息, ds => Assert.Equal(0, ds.id));
            Assert.Equal("admin@163.com", info.app市场竞单辅助.Single().登录名);
        }

        [Fact]
        public void The_upload_handler_imports_a_spreadsheet()
        {
            string guid = Guid.NewGuid().ToString("N");
            // Posts the spreadsheet bytes from the data folder beside the test binaries.
            string report = new Site().Get("/UploadFilesOperation/UploadFiles.ashx?FileName=p.xlsx&guidstr=" + guid + "&loginname=t@163.com",
                File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "participants.xlsx")));
            Assert.Contains("第1行，登录名为import1@163.com导入成功。", report);
            Assert.Contains("第4行，登录名为import1@163.com,登录名已经存在", report);
            // With a .aspx name, even a one-byte body gets only the invalid-file-name reply.
            Assert.Equal("文件名无效。", new Site().Get("/UploadFilesOperation/UploadFiles.ashx?FileName=p.aspx&guidstr=" + guid + "&loginname=t@163.com", new byte[] { 1 }));
        }

        [Fact]
        public void An_uploaded_file_is_written_under_the_site_and_registered()
        {
            string name = Guid.NewGuid().ToString("N") + ".csv";
            // The returned path is read directly by the test, so this needs the site and tests on
            // the same file system.
            string path = new Site().Result<string>("wcfUploadfiles", "FileByte", new byte[] { 1, 2, 3 }, "FileName", name, "SavePath", "App_Data/");
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(path));
            File.Delete(path);
            // A fresh client queries user "2"'s resource pool, where the upload must be listed
            // under its file name.
            Assert.Contains(new Site().Result<List<资源池>>("B资源池GetAllbyUser", "u", "2"), ds => ds.资源名称 == name);
            Assert.Throws<InvalidOperationException>(() => new Site().Result<string>("wcfUploadfiles", "FileByte", new byte[] { 1 }, "FileName", name + ".aspx", "SavePath", ""));
            // Checks the directory above the one holding the csv, where an empty SavePath would
            // point.
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(path), "..", name + ".aspx")));
        }

        [Fact]
        public void Pages_open_and_the_first_three_reset_the_session_region()
        {
            Site site = InRegion();
            string login = NewName();
            Load(site, login);
            // The verification page renders its form both with empty parameters and with none.
            Assert.Contains("form1", new Site().Get("/Verify.aspx?User=&Verify="));
            Assert.Contains("form1", new Site().Get("/Verify.aspx"));
            foreach (string page in new[] { "/WebForm1.aspx", "/autologin.aspx", "/test.aspx" })
            {
                // The region is chosen again and shown to return data before each page. An empty
                // result after the page proves that opening it cleared the session's region.
                Assert.True(site.Result<bool>("SessionInsert", "info", region));
                Assert.NotEmpty(site.Result<List<公司信息>>("B公司信息GetAll", "loginname", login));
                Assert.Contains("form1", site.Get(page));
                Assert.Empty(site.Result<List<公司信息>>("B公司信息GetAll", "loginname", login));
            }
        }
    }
}
