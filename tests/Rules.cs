/*
 * Calls WCFServices and the business classes directly and asserts what they answer: login codes,
 * single sign-on, online expiry, the data package, how results are kept and ordered, the ranking
 * list and chat. Each test makes its own login names from fresh GUIDs, because the data and the
 * static OnlineUsers.OnlineuserList live on from test to test in the process. Expiry is simulated
 * by setting an entry's 在线时间 61 seconds back instead of waiting, which takes it past the 60 second
 * window the tests name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using CALVADOR.SandBoard.Web.BLL;
using CALVADOR.SandBoard.Web.WCF;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using Xunit;

namespace Tests
{
    /// <summary>The rules, branches and error paths that the jobs rest on.</summary>
    public class Rules
    {
        readonly WCFServices service = new WCFServices();

        static string NewName(string domain = "@163.com")
        {
            return Guid.NewGuid().ToString("N").Substring(0, 10) + domain;
        }

        /// <summary>
        /// Passes the flag "1", throws away the user, online list and message handed back through
        /// ref, and keeps only the number, which these tests expect to be 1 for a refused password,
        /// 2 for a user already online and 3 for an accepted login.
        /// </summary>
        int Login(string name, string password)
        {
            参赛用户 user = null;
            IList<OnlineUserInfo> online = null;
            消息2 message = null;
            return service.B参赛用户Get验证登录(name, password, ref user, "1", ref online, ref message);
        }

        [Fact]
        public void Login_answers_wrong_password_already_online_and_self_registration()
        {
            string name = NewName(), guest = NewName("@6.com");
            service.B参赛用户Insert(new 参赛用户 { 登录名 = name, 密码 = "p" });
            Assert.Equal(1, Login(name, "x"));

            service.UpdateOnlineUser(new OnlineUserInfo { 登录名 = name });
            Assert.Equal(2, Login(name, "p"));
            // Once the entry is older than 60 seconds the user counts as gone, so the same
            // password now gets 3 instead of 2.
            OnlineUsers.OnlineuserList.Single(ds => ds.登录名 == name).在线时间 = DateTime.Now.AddSeconds(-61);
            Assert.Equal(3, Login(name, "p"));

            // A login under "@6.com" that was never inserted is expected to register itself with
            // 班级 "注册用户". A later wrong password still answers 1 and must not add a second row.
            Assert.Equal(3, Login(guest, "g"));
            Assert.Equal("注册用户", service.B参赛用户GetAllby登录名(guest).Single().班级);
            Assert.Equal(1, Login(guest, "other"));
            Assert.Single(service.B参赛用户GetAllby登录名(guest));
        }

        [Fact]
        public void Single_sign_on_answers_by_marker_and_the_60_second_window()
        {
            string name = NewName();
            Assert.Equal("登录成功", service.SingleSignOnCheck(new OnlineUserInfo { 登录名 = name, 单点标记 = "A" }));
            // The same marker again gets "already logged in". A different marker is refused until
            // the entry is 61 seconds old, and then it takes over and replaces the stored marker.
            Assert.Equal("用户已登录", service.SingleSignOnCheck(new OnlineUserInfo { 登录名 = name, 单点标记 = "A" }));
            Assert.Equal("用户在其他地点登录，请稍后再试。", service.SingleSignOnCheck(new OnlineUserInfo { 登录名 = name, 单点标记 = "B" }));
            OnlineUsers.OnlineuserList.Single(ds => ds.登录名 == name).在线时间 = DateTime.Now.AddSeconds(-61);
            Assert.Equal("登录成功", service.SingleSignOnCheck(new OnlineUserInfo { 登录名 = name, 单点标记 = "B" }));
            Assert.Equal("B", OnlineUsers.OnlineuserList.Single(ds => ds.登录名 == name).单点标记);
        }

        [Fact]
        public void Users_silent_for_60_seconds_are_not_online_and_a_heartbeat_drops_them()
        {
            string silent = NewName(), active = NewName();
            service.UpdateOnlineUser(new OnlineUserInfo { 登录名 = silent, 赛区ID = 7 });
            service.UpdateOnlineUser(new OnlineUserInfo { 登录名 = active, 赛区ID = 7 });
            OnlineUsers.OnlineuserList.Single(ds => ds.登录名 == silent).在线时间 = DateTime.Now.AddSeconds(-61);
            // The silent user is left out of both listings but stays in the stored list. Only the
            // heartbeat of another user that follows removes it.
            Assert.DoesNotContain(service.OnlineuserList(), ds => ds.登录名 == silent);
            Assert.DoesNotContain(service.OnlineuserListBy赛区(7), ds => ds.登录名 == silent);
            Assert.Contains(OnlineUsers.OnlineuserList, ds => ds.登录名 == silent);
            service.UpdateOnlineUser(new OnlineUserInfo { 登录名 = active });
            Assert.DoesNotContain(OnlineUsers.OnlineuserList, ds => ds.登录名 == silent);
        }

        [Fact]
        public void Concurrent_logins_heartbeats_and_logouts_keep_the_online_list_whole()
        {
            string[] names = Enumerable.Range(0, 4).Select(i => NewName()).ToArray();
            bool[] ok = new bool[names.Length];
            // Four workers each run 3000 rounds of check, list, heartbeat and remove on their own
            // name. All stops at the first false answer, so ok[i] is true only if every call of
            // that worker succeeded.
            Parallel.For(0, names.Length, i => ok[i] = Enumerable.Range(0, 3000).All(n =>
                service.SingleSignOnCheck(new OnlineUserInfo { 登录名 = names[i] }) == "登录成功" && service.OnlineuserList().Count > 0
                && service.UpdateOnlineUser(new OnlineUserInfo { 登录名 = names[i] }) && service.ReMoveOnlineUser(names[i])));
            Assert.All(ok, Assert.True);
            Assert.DoesNotContain(OnlineUsers.OnlineuserList, ds => names.Contains(ds.登录名));
        }

        [Fact]
        public void The_data_package_snapshots_every_row_of_last_year_and_packs_readably()
        {
            string name = NewName();
            SandBoardEntities se = SandBoardConnection.ReturnSandBoardEntities();
            se.AddTo公司信息(new 公司信息 { 公司编号 = "U1", 登录名 = name, 当前时间 = "4", 企业战略目标 = "" });
            se.AddTo市场竞单辅助(new 市场竞单辅助 { 登录名 = name });
            se.AddTo记录应收账款(new 记录应收账款 { 公司 = "U1", 登录名 = name, 年 = "1" });
            se.AddTo记录应收账款(new 记录应收账款 { 公司 = "U1", 登录名 = name, 年 = "0" });
            se.AddTo生产线记录(new 生产线记录 { 公司 = "U1", 登录名 = name });
            se.AddTo生产线记录(new 生产线记录 { 公司 = "U1", 登录名 = name });
            se.AddTo原材料业务(new 原材料业务 { 下单公司 = "U1", 登录名 = name, 下单时间 = 5 });
            se.AddTo原材料业务(new 原材料业务 { 下单公司 = "U1", 登录名 = name, 下单时间 = 8 });
            se.SaveChanges();

            // For company U1 of this login, the package must carry both receivable rows (年 "1" and
            // "0"), both production lines and both material orders, the last in the order 5 then
            // 8.
            EntityList list = service.BEntityListGetAllData(new 赛区 { 说明 = "教学" }, name, "U1");
            Assert.Equal(2, list.app期初_记录应收账款.Count(ds => ds.登录名 == name));
            Assert.Equal(2, list.app期初_生产线记录.Count(ds => ds.登录名 == name));
            Assert.Equal(new int?[] { 5, 8 }, list.app期初_原材料业务.Where(ds => ds.登录名 == name).Select(ds => ds.下单时间));
            // SerializerCompress must return a stream that SharpZipLib's InflaterInputStream
            // inflates into EntityList XML readable by DataContractSerializer.
            using (Stream s = new InflaterInputStream(new SandBoardList().SerializerCompress(list)))
            {
                Assert.Equal(2, ((EntityList)new DataContractSerializer(typeof(EntityList)).ReadObject(s)).app期初_生产线记录.Count);
            }
        }

        [Fact]
        public void A_result_is_kept_once_per_round_login_and_region()
        {
            string name = NewName();
            B参赛成绩 results = new B参赛成绩();
            // Two different results for one login, region and round are both accepted, and an
            // exact repeat of the last is refused. The second region is kept apart, so the listing
            // holds 30 and 20, which means the 20 replaced the 10.
            Assert.True(results.SubmitResult(new 参赛成绩 { 登录名 = name, 赛区名称 = "一区", 成绩 = 10 }, 1));
            Assert.True(results.SubmitResult(new 参赛成绩 { 登录名 = name, 赛区名称 = "一区", 成绩 = 20 }, 1));
            Assert.False(results.SubmitResult(new 参赛成绩 { 登录名 = name, 赛区名称 = "一区", 成绩 = 20 }, 1));
            Assert.True(results.SubmitResult(new 参赛成绩 { 登录名 = name, 赛区名称 = "二区", 成绩 = 30 }, 1));
            Assert.Equal(new decimal?[] { 30, 20 }, service.B参赛成绩GetAll("", name, "", "").Select(ds => ds.成绩).ToArray());
        }

        [Fact]
        public void Results_are_ordered_by_class_login_then_best_result()
        {
            // The "a" and "b" prefixes fix the login order. b is in 一班, which sorts before 二班, so
            // the teacher's listing starts with b's 2 and then gives a's results best first: 3,
            // then 1.
            string teacher = NewName(), a = "a" + NewName(), b = "b" + NewName();
            service.B参赛用户Insert(new 参赛用户 { 登录名 = a, 班级 = "二班", 其他 = teacher });
            service.B参赛用户Insert(new 参赛用户 { 登录名 = b, 班级 = "一班", 其他 = teacher });
            B参赛成绩 results = new B参赛成绩();
            results.SubmitResult(new 参赛成绩 { 登录名 = a, 成绩 = 1, 经营年度 = "1" }, 1);
            results.SubmitResult(new 参赛成绩 { 登录名 = a, 成绩 = 3, 经营年度 = "2" }, 2);
            results.SubmitResult(new 参赛成绩 { 登录名 = b, 成绩 = 2, 经营年度 = "1" }, 1);
            Assert.Equal(new decimal?[] { 2, 3, 1 }, service.B参赛成绩GetAll("", "", "", teacher).Select(ds => ds.成绩).ToArray());
            Assert.Equal(new decimal?[] { 3, 1 }, service.B参赛成绩GetAll("二班", "", "", teacher).Select(ds => ds.成绩).ToArray());
            Assert.Equal(new decimal?[] { 1 }, service.B参赛成绩GetAll("", a, "1", "").Select(ds => ds.成绩).ToArray());
        }

        [Fact]
        public void The_ranking_list_holds_the_top_30_and_appends_the_asker()
        {
            B参赛成绩 results = new B参赛成绩();
            List<string> top = Enumerable.Range(0, 31).Select(i => NewName()).ToList();
            // The scores 10000000 - i make top[0] the best, and all 31 lie far above the scores
            // the other tests here submit. The first 30 places are therefore top[0] to top[29],
            // and the asker with -1 falls outside.
            for (int i = 0; i < top.Count; i++) results.SubmitResult(new 参赛成绩 { 登录名 = top[i], 成绩 = 10000000 - i }, 1);
            string asker = NewName();
            results.SubmitResult(new 参赛成绩 { 登录名 = asker, 成绩 = -1 }, 1);

            IList<积分排名> list = service.B参赛成绩积分列表30(asker);
            // An asker outside the top 30 is appended as a 31st entry after ranks 1 to 30. An
            // asker inside the top 30, or an unknown name, gets just 30 entries.
            Assert.Equal(top.Take(30).Concat(new[] { asker }), list.Select(ds => ds.登录名));
            Assert.Equal(Enumerable.Range(1, 30), list.Take(30).Select(ds => ds.排名));
            Assert.Equal(top.Take(30), service.B参赛成绩积分列表30(top[3]).Select(ds => ds.登录名));
            Assert.Equal(30, service.B参赛成绩积分列表30(NewName()).Count);
        }

        [Fact]
        public void Chat_returns_messages_to_or_from_a_user_oldest_first_and_marks_only_those_received()
        {
            string me = NewName(), friend = NewName();
            service.chatinsertdata(new MessageInfo { SendID = friend, ReceiveID = me, memo = "1" });
            service.chatinsertdata(new MessageInfo { SendID = me, ReceiveID = friend, memo = "2" });
            service.chatinsertdata(new MessageInfo { SendID = friend, ReceiveID = me, memo = "3" });
            IList<MessageInfo> mine = service.chatReceiveData(new MessageInfo { ReceiveID = me });
            Assert.Equal(new[] { "1", "2", "3" }, mine.Select(ds => ds.memo));
            Assert.Equal(new[] { "1", "0", "1" }, mine.Select(ds => ds.ReceiveFlag));
            Assert.Equal(new[] { "2" }, new ChatEngine().ReceiveData(friend, "").Select(ds => ds.memo));
        }
    }
}
