/*
 * Runs each service job once through WCFServices and the business classes and checks the results.
 * These cover storing, changing, reading and removing rows, company logins, results, resets,
 * spreadsheet import, online presence, U8 tables and bidding lists. Where a job has no insert of
 * its own, the test seeds rows straight through WisdomEntities or SandBoardEntities. GUID-based
 * names keep each test's rows apart in the shared data. The assembly attribute turns off parallel
 * runs for every test class, Rules included, so no two tests use the static online list or the
 * shared databases at the same time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CALVADOR.SandBoard.Web.BLL;
using CALVADOR.SandBoard.Web.WCF;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>One test a job that runs without the ASP.NET context: the service class over the business layer.</summary>
    public class ServiceJobs
    {
        readonly WCFServices service = new WCFServices();

        static string NewName(string domain = "@163.com")
        {
            return Guid.NewGuid().ToString("N").Substring(0, 10) + domain;
        }

        [Fact]
        public void Regions_are_stored_changed_read_and_removed_but_listing_needs_the_lock()
        {
            string name = NewName();
            Assert.True(service.B赛区Insert(new 赛区 { 赛区名称 = name, 数据库标识 = "R1", 说明 = "教学", 停用标志 = "0" }));
            // The region is read back through a new WisdomEntities to get its generated 赛区ID.
            // After deletion, the lookup by that ID is expected to throw InvalidOperationException
            // rather than return null.
            赛区 stored = new WisdomEntities().赛区.Single(ds => ds.赛区名称 == name);
            stored.说明 = "创业";
            Assert.Equal("创业", service.B赛区Update(stored).说明);
            Assert.Equal("创业", service.B赛区GetAllbyID(stored.赛区ID).说明);
            Assert.True(service.B赛区Delete(stored));
            Assert.Throws<InvalidOperationException>(() => service.B赛区GetAllbyID(stored.赛区ID));
            string dt = null;
            // Listing regions is expected to throw FormatException in this setup, where BGetDog
            // answers an empty string.
            Assert.Throws<FormatException>(() => service.B赛区GetAll(ref dt));
        }

        [Fact]
        public void Classes_are_inserted_replaced_listed_and_deleted()
        {
            string state = NewName();
            Assert.True(service.B班级Insert(new 班级 { 状态 = state }));
            班级 stored = service.B班级GetAll(state).Single();
            // Inserting with an existing 班级ID replaces that row instead of adding one. The old
            // state then lists nothing, the new state lists the same ID, and an empty state lists
            // every class.
            Assert.True(service.B班级Insert(new 班级 { 班级ID = stored.班级ID, 状态 = state + "x" }));
            Assert.Empty(service.B班级GetAll(state));
            Assert.Equal(stored.班级ID, service.B班级GetAll(state + "x").Single().班级ID);
            Assert.Contains(service.B班级GetAll(""), ds => ds.班级ID == stored.班级ID);
            Assert.True(service.B班级Delete(stored));
            Assert.DoesNotContain(service.B班级GetAll(""), ds => ds.班级ID == stored.班级ID);
        }

        [Fact]
        public void Teachers_are_stored_changed_read_and_removed()
        {
            string name = NewName();
            Assert.True(service.B教师Insert(new 教师 { 教师登录名 = name, 教师密码 = "1" }));
            教师 stored = service.B教师GetAll().Single(ds => ds.教师登录名 == name);
            stored.教师密码 = "2";
            service.B教师Update(stored);
            Assert.Equal("2", service.B教师GetAllbyID(stored.教师ID).教师密码);
            Assert.True(service.B教师Delete(stored));
            Assert.DoesNotContain(service.B教师GetAll(), ds => ds.教师ID == stored.教师ID);
        }

        [Fact]
        public void Resource_pool_rows_are_stored_changed_read_and_removed()
        {
            string user = NewName();
            Assert.True(service.B资源池Insert(new 资源池 { 资源名称 = "a.doc", 使用人 = user }));
            资源池 stored = service.B资源池GetAllbyUser(user).Single();
            stored.资源名称 = "b.doc";
            service.B资源池Update(stored);
            Assert.Equal("b.doc", service.B资源池GetAll().Single(ds => ds.资源池ID == stored.资源池ID).资源名称);
            Assert.True(service.B资源池Delete(stored));
            Assert.Empty(service.B资源池GetAllbyUser(user));
        }

        [Fact]
        public void Participants_are_stored_changed_looked_up_and_removed()
        {
            string name = NewName(), teacher = NewName();
            Assert.True(service.B参赛用户Insert(new 参赛用户 { 登录名 = name, 密码 = "1", 其他 = teacher }));
            参赛用户 stored = service.B参赛用户GetAllby登录名(name).Single();
            // The teacher's login stored in 其他 finds the participant.
            Assert.Equal(name, service.B参赛用户GetAllby其他(teacher).Single().登录名);
            stored.姓名 = "张三";
            Assert.True(service.B参赛用户Update(stored));
            Assert.Equal("张三", service.B参赛用户GetAll().Single(ds => ds.登录名 == name).姓名);
            Assert.True(service.B参赛用户Delete(stored));
            Assert.Empty(service.B参赛用户GetAllby登录名(name));
        }

        [Fact]
        public void Messages_are_stored_with_the_server_time()
        {
            DateTime before = DateTime.Now;
            // The 发送时间 passed in is replaced by the server clock. The returned time lies between
            // before and now, and the stored row carries the same value.
            消息2 sent = service.B消息2Insert(new 消息2 { 目标用户 = NewName(), 发送时间 = new DateTime(2000, 1, 1) });
            Assert.InRange(sent.发送时间.Value, before, DateTime.Now);
            Assert.Contains(new WisdomEntities().消息2, ds => ds.id == sent.id && ds.发送时间 == sent.发送时间);
        }

        [Fact]
        public void The_lock_check_answers_what_the_lock_answers()
        {
            Assert.Equal("", service.BGetDog());
        }

        [Fact]
        public void The_server_time_is_the_clock()
        {
            // Allows five seconds either side of the test's own clock.
            Assert.InRange(service.B业务控制Get服务器时间(), DateTime.Now.AddSeconds(-5), DateTime.Now.AddSeconds(5));
        }

        [Fact]
        public void Companies_are_listed_updated_looked_up_and_logged_into()
        {
            string name = NewName();
            new B公司信息().Insert(new 公司信息 { 公司编号 = "U1", 登录名 = name, 密码 = "p" });
            new B公司信息().Insert(new 公司信息 { 公司编号 = "U2", 登录名 = name, 密码 = "p" });
            Assert.Equal(2, service.B公司信息GetAll(name).Count);
            // The update with U2 and this login changes only U2's 当前权益. An update for U9, which
            // does not exist, answers false.
            Assert.True(service.B公司信息Update(new 公司信息 { 公司编号 = "U2", 登录名 = name, 密码 = "q", 当前权益 = "60" }));
            Assert.Equal("60", service.B公司信息GetAllby公司编号("U2", name).Single().当前权益);
            // The login check is expected to ignore spaces around the company number and the
            // password. The old password p no longer opens U2 once it has been changed to q.
            Assert.Equal("U2", service.B公司信息Get验证登录(" U2 ", " q ", name).Single().公司编号);
            Assert.Empty(service.B公司信息Get验证登录("U2", "p", name));
            Assert.False(service.B公司信息Update(new 公司信息 { 公司编号 = "U9", 登录名 = name }));
        }

        [Fact]
        public void Results_are_listed_and_ranked()
        {
            string teacher = NewName(), name = NewName();
            service.B参赛用户Insert(new 参赛用户 { 登录名 = name, 班级 = "一班", 其他 = teacher });
            new B参赛成绩().SubmitResult(new 参赛成绩 { 登录名 = name, 成绩 = 5 }, 1);
            Assert.Equal("一班", service.B参赛成绩GetAll("", "", "", teacher).Single().班级);
            // With one result of 5 the score is 5. A login without results gives null, and the
            // ranking list contains the asker whatever its place.
            Assert.Equal(5, service.B参赛成绩积分(name).积分);
            Assert.Null(service.B参赛成绩积分(NewName()));
            Assert.Contains(service.B参赛成绩积分列表30(name), ds => ds.登录名 == name);
        }

        [Fact]
        public void Resetting_a_participant_removes_all_of_its_game_rows_and_only_its_own()
        {
            string name = NewName(), other = NewName();
            WisdomEntities we = new WisdomEntities();
            // SaveChanges fills run.序号 and otherRun.序号, and each company row stores its run's 序号
            // as text in 企业战略目标. The reset is expected to delete the run linked this way and to
            // leave the other login's run and company alone.
            经营记录 run = new 经营记录 { 经营者 = name, 经营年度 = 2 }, otherRun = new 经营记录 { 经营者 = other, 经营年度 = 2 };
            we.AddTo经营记录(otherRun);
            we.AddTo经营记录(run);
            we.SaveChanges();
            new B公司信息().Insert(new 公司信息 { 公司编号 = "U1", 登录名 = other, 企业战略目标 = otherRun.序号.ToString() });
            new B公司信息().Insert(new 公司信息 { 公司编号 = "U1", 登录名 = name, 企业战略目标 = run.序号.ToString() });
            SandBoardEntities se = SandBoardConnection.ReturnSandBoardEntities();
            se.AddTo记录现金(new 记录现金 { 登录名 = name });
            se.AddTo市场订单(new 市场订单 { 登录名 = name });
            se.SaveChanges();

            Assert.True(service.InitUserDataDelIns(name));
            se = SandBoardConnection.ReturnSandBoardEntities();
            Assert.Empty(se.公司信息.Where(ds => ds.登录名 == name));
            Assert.Empty(se.记录现金.Where(ds => ds.登录名 == name));
            Assert.Empty(se.市场订单.Where(ds => ds.登录名 == name));
            Assert.Single(se.公司信息.Where(ds => ds.登录名 == other));
            Assert.Empty(new WisdomEntities().经营记录.Where(ds => ds.序号 == run.序号));
            Assert.Single(new WisdomEntities().经营记录.Where(ds => ds.序号 == otherRun.序号));
        }

        [Fact]
        public void Participants_are_imported_from_a_spreadsheet_with_a_report_per_row()
        {
            // Imports data/participants.xlsx from the test output folder for the given teacher
            // login. The report has one line per spreadsheet row, and the four rows are expected
            // to give, in order: success, a missing required field, an invalid e-mail and an
            // existing login.
            string report = service.UploadFile(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "participants.xlsx")), "participants.xlsx", "teacher@163.com");
            string[] rows = report.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(4, rows.Length);
            Assert.Contains("导入成功", rows[0]);
            Assert.Contains("有必填项没有填写", rows[1]);
            Assert.Contains("不是有效的E-Mail格式", rows[2]);
            Assert.Contains("登录名已经存在", rows[3]);
            // The imported participant records the uploading teacher in 其他.
            Assert.Equal("teacher@163.com", service.B参赛用户GetAllby登录名("import1@163.com").Single().其他);
        }

        [Fact]
        public void Online_presence_joins_signs_up_beats_and_leaves()
        {
            string name = NewName();
            service.B消息2Insert(new 消息2 { 目标用户 = name, 读取标志 = "0", 控制标志 = "0" });
            消息2 newest = service.B消息2Insert(new 消息2 { 目标用户 = name, 读取标志 = "0", 控制标志 = "0" });
            IList<OnlineUserInfo> online = null;
            消息2 message = null;
            // Going online with "1" hands back through ref the newer of the two unread messages
            // and the online list, which now holds the user.
            Assert.True(service.B参赛用户Update在线(new 参赛用户 { 登录名 = name }, "1", ref online, ref message));
            Assert.Equal(newest.id, message.id);
            Assert.Contains(online, ds => ds.登录名 == name);
            Assert.Contains(service.OnlineuserList(), ds => ds.登录名 == name);

            // A random region keeps this table apart from other tests' regions. A second user
            // asking for table 3 there gets back the first user's entry, and only the first user
            // is listed in the region.
            int region = new Random().Next(100000, 200000);
            Assert.Equal(name, service.SignTable(new OnlineUserInfo { 登录名 = name, 赛区ID = region, 桌号 = 3 }).登录名);
            Assert.Equal(name, service.SignTable(new OnlineUserInfo { 登录名 = NewName(), 赛区ID = region, 桌号 = 3 }).登录名);
            Assert.Equal(name, service.OnlineuserListBy赛区(region).Single().登录名);
            Assert.True(service.UpdateOnlineUser(new OnlineUserInfo { 登录名 = name }));

            // Going online with "0" logs the user out. A heartbeat after that still answers true,
            // and removing the name keeps it out of the listing.
            Assert.True(service.B参赛用户Update在线(new 参赛用户 { 登录名 = name }, "0", ref online, ref message));
            Assert.DoesNotContain(service.OnlineuserList(), ds => ds.登录名 == name);
            Assert.True(service.UpdateOnlineUser(new OnlineUserInfo { 登录名 = name }));
            Assert.True(service.ReMoveOnlineUser(name));
            Assert.DoesNotContain(service.OnlineuserList(), ds => ds.登录名 == name);
        }

        [Fact]
        public void Releasing_a_user_logs_it_out_and_resets_its_data()
        {
            string name = NewName();
            new B公司信息().Insert(new 公司信息 { 公司编号 = "U1", 登录名 = name });
            service.UpdateOnlineUser(new OnlineUserInfo { 登录名 = name });
            // Releasing logs the user out and removes its company rows.
            Assert.True(service.Update释放用户(name));
            Assert.DoesNotContain(service.OnlineuserList(), ds => ds.登录名 == name);
            Assert.Empty(service.B公司信息GetAll(name));
        }

        [Fact]
        public void U8_tables_of_a_company_and_year_are_stored_read_and_removed()
        {
            string company = NewName();
            U8 u8 = new U8();
            // For year "2" only the rows dated "Y2-…" and the 业务检视 row with 年度 "2" are expected
            // back. A table given no rows, such as 销售发票, comes back empty, not null.
            Assert.True(u8.InsertU8All(new EntityListU8
            {
                appU8_记账凭证 = new List<U8_记账凭证> { new U8_记账凭证 { 公司名称 = company, 制单日期 = "Y2-1" }, new U8_记账凭证 { 公司名称 = company, 制单日期 = "Y3-1" } },
                appU8_生产订单 = new List<U8_生产订单> { new U8_生产订单 { 公司名称 = company, 开工日期 = "Y2-2" } },
                appU8_业务检视 = new List<U8_业务检视> { new U8_业务检视 { 公司 = company, 年度 = "2" } }
            }));
            EntityListU8 year2 = u8.GetAllbyU8公司和年度(company, "2");
            Assert.Equal("Y2-1", year2.appU8_记账凭证.Single().制单日期);
            Assert.Single(year2.appU8_生产订单);
            Assert.Single(year2.appU8_业务检视);
            Assert.Empty(year2.appU8_销售发票);
            // Deleting year "2" must leave the same company's year "3" voucher in place.
            Assert.True(new U8().DeleteU8All(company, "2"));
            year2 = new U8().GetAllbyU8公司和年度(company, "2");
            Assert.Empty(year2.appU8_记账凭证);
            Assert.Empty(year2.appU8_生产订单);
            Assert.Single(new U8().GetAllbyU8公司和年度(company, "3").appU8_记账凭证);
        }

        [Fact]
        public void Online_bidding_lists_a_company_s_orders_and_the_open_ones()
        {
            string company = NewName();
            SandBoardEntities se = SandBoardConnection.ReturnSandBoardEntities();
            // All orders are for year "9". A and D belong to the company, B, C and E are unchosen,
            // and C is in another market.
            se.AddTo市场订单(new 市场订单 { 年度 = "9", 选择公司 = company, 订单号 = "A", 市场 = "本地", 产品 = "P1", 条件2 = "1", 条件3 = "1" });
            se.AddTo市场订单(new 市场订单 { 年度 = "9", 选择公司 = "", 订单号 = "B", 市场 = "本地", 产品 = "P1", 条件2 = "0", 条件3 = "1" });
            se.AddTo市场订单(new 市场订单 { 年度 = "9", 选择公司 = "", 订单号 = "C", 市场 = "区域", 产品 = "P1", 条件2 = "1", 条件3 = "0" });
            se.AddTo市场订单(new 市场订单 { 年度 = "9", 选择公司 = company, 订单号 = "D" });
            se.AddTo市场订单(new 市场订单 { 年度 = "9", 选择公司 = "", 订单号 = "E", 市场 = "本地", 产品 = "P1" });
            se.SaveChanges();
            IList<订单> chosen = new 网上竞单().Get已选订单("9", company);
            Assert.Equal(new[] { "A", "D" }, chosen.Select(ds => ds.订单号));
            // The cases show how ISO follows 条件2 and 条件3: both "1" give "9K+14K", only 条件3 "1"
            // gives "14K", and neither set gives null. A is expected to report delivery "4Q"
            // although the test set no delivery value.
            Assert.Equal(new[] { "9K+14K", null }, chosen.Select(ds => ds.ISO));
            Assert.Equal("4Q", chosen[0].交货期);
            IList<订单> open = new 网上竞单().Get未选订单("9", "本地", "P1");
            // Open orders are the unchosen ones of the asked market and product. C in 区域 is left
            // out, and B and E come back in that order.
            Assert.Equal(new[] { "B", "E" }, open.Select(ds => ds.订单号));
            Assert.Equal(new[] { "14K", null }, open.Select(ds => ds.ISO));
        }
    }
}
