/*
 * Defines the shared context and its row classes. Eight tables are read through Table<T>() from
 * the InMemoryContext base and added through typed AddTo wrappers. Two getter-only views are built
 * from those tables: 参赛成绩用户 joins score rows to participants, and 积分排名 reduces scores to one best
 * value per 登录名 and ranks it. B资源池 works against one instance, calling AddTo资源池, DeleteObject and
 * SaveChanges on it.
 */
using System;
using System.Linq;
using Stubs;

namespace CALVADOR.SandBoard.Web.BLL
{
    /// <summary>
    /// The shared database (catalog Wisdom_old): classes, regions, teachers, participants, results, messages and runs.
    /// </summary>
    public class WisdomEntities : InMemoryContext
    {
        /// <summary>
        /// It takes no argument: every instance passes the same fixed connection name to the base,
        /// so callers can't point it at another store.
        /// </summary>
        public WisdomEntities() : base("name=WisdomEntities") { }

        /// <summary>
        /// As in SandBoardEntities, each of these eight properties calls Table&lt;T&gt;() on every
        /// read.
        /// </summary>
        public IQueryable<班级> 班级 { get { return Table<班级>(); } }
        public IQueryable<赛区> 赛区 { get { return Table<赛区>(); } }
        public IQueryable<教师> 教师 { get { return Table<教师>(); } }
        public IQueryable<资源池> 资源池 { get { return Table<资源池>(); } }
        public IQueryable<参赛用户> 参赛用户 { get { return Table<参赛用户>(); } }
        public IQueryable<参赛成绩> 参赛成绩 { get { return Table<参赛成绩>(); } }
        public IQueryable<消息2> 消息2 { get { return Table<消息2>(); } }
        public IQueryable<经营记录> 经营记录 { get { return Table<经营记录>(); } }
        /// <summary>A 参赛成绩 row with its participant's 班级 and 其他, joined on 登录名.</summary>
        public IQueryable<参赛成绩用户> 参赛成绩用户
        {
            // This is a left outer join. The group join plus DefaultIfEmpty keeps every 参赛成绩 row,
            // and when no 参赛用户 has that 登录名, u is null and the conditionals give null 班级 and 其他.
            // If two users share a 登录名, the score row appears once per match. The query is
            // composed on each read and runs only when enumerated.
            get
            {
                return from c in 参赛成绩
                       join u in 参赛用户 on c.登录名 equals u.登录名 into users
                       from u in users.DefaultIfEmpty()
                       select new 参赛成绩用户 { id = c.id, 场次 = c.场次, 成绩 = c.成绩, 最终权益 = c.最终权益, 登录名 = c.登录名, 经营年度 = c.经营年度, 赛区名称 = c.赛区名称, 班级 = u == null ? null : u.班级, 其他 = u == null ? null : u.其他 };
            }
        }
        /// <summary>Per 登录名 the best 成绩 as 积分; 排名 by 积分, 1 for the highest.</summary>
        public IQueryable<积分排名> 积分排名
        {
            // This runs in two stages. The grouping is materialized with ToList, and ranks are
            // then computed in memory over that list. 排名 counts users with a strictly greater 积分
            // and adds 1, so ties share a rank and the next rank skips: best scores 95, 88, 88, 70
            // give 1, 2, 2, 4. Each rank scans the whole list, so n users cost n×n comparisons.
            // AsQueryable wraps the list, so further filters run in memory, and every read repeats
            // the query.
            get
            {
                var best = (from c in 参赛成绩 group c by c.登录名 into g select new { 登录名 = g.Key, 积分 = g.Max(c => c.成绩) }).ToList();
                return best.Select(b => new 积分排名 { 登录名 = b.登录名, 积分 = b.积分, 排名 = best.Count(o => o.积分 > b.积分) + 1 }).AsQueryable();
            }
        }

        /// <summary>
        /// These are typed wrappers over AddObject for the eight tables, to be followed by
        /// SaveChanges as B资源池.Insert does. The two views have no wrapper; their rows can only be
        /// derived, never added.
        /// </summary>
        public void AddTo班级(班级 entity) { AddObject(entity); }
        public void AddTo赛区(赛区 entity) { AddObject(entity); }
        public void AddTo教师(教师 entity) { AddObject(entity); }
        public void AddTo资源池(资源池 entity) { AddObject(entity); }
        public void AddTo参赛用户(参赛用户 entity) { AddObject(entity); }
        public void AddTo参赛成绩(参赛成绩 entity) { AddObject(entity); }
        public void AddTo消息2(消息2 entity) { AddObject(entity); }
        public void AddTo经营记录(经营记录 entity) { AddObject(entity); }
    }

    /// <summary>
    /// It holds only 班级ID and a string 状态. 参赛用户.班级 is a string with no matching name field here, so
    /// a participant can't be linked to a 班级 row from these fields alone.
    /// </summary>
    public class 班级
    {
        public int 班级ID { get; set; }
        public string 状态 { get; set; }
    }

    /// <summary>
    /// 开始时间, 结束时间 and 自动备份时间 are strings, while 组数 and 最大组数 are int?. Nothing here keeps 组数 at or
    /// below 最大组数, and a null in either makes a lifted comparison false. 停用标志 and 进入标记 are string
    /// flags with no declared values.
    /// </summary>
    public class 赛区
    {
        public int 赛区ID { get; set; }
        public string 停用标志 { get; set; }
        public string 密码 { get; set; }
        public string 开始时间 { get; set; }
        public string 数据库标识 { get; set; }
        public int? 最大组数 { get; set; }
        public string 用户名 { get; set; }
        public string 管理员 { get; set; }
        public int? 组数 { get; set; }
        public string 结束时间 { get; set; }
        public string 自动备份时间 { get; set; }
        public string 说明 { get; set; }
        public string 赛区名称 { get; set; }
        public string 进入标记 { get; set; }
    }

    /// <summary>
    /// Its login column is 教师登录名 rather than 登录名, so the joins and groupings on 登录名 in this file
    /// never include teachers.
    /// </summary>
    public class 教师
    {
        public int 教师ID { get; set; }
        public string 备注 { get; set; }
        public string 教师密码 { get; set; }
        public string 教师登录名 { get; set; }
    }

    /// <summary>
    /// 资源池ID is the int that B资源池.Update and Delete match on. 使用人 is the string GetAllbyUser
    /// compares for equality. 有效标志 is a string flag that none of the shown queries filter on, so
    /// GetAll returns rows whatever it holds.
    /// </summary>
    public class 资源池
    {
        public int 资源池ID { get; set; }
        public string 资源名称 { get; set; }
        public string 资源地址 { get; set; }
        public string 有效标志 { get; set; }
        public string 使用人 { get; set; }
        public string 分类 { get; set; }
        public string 关键字 { get; set; }
    }

    /// <summary>
    /// 登录名 is the join key for 参赛成绩用户, and 班级 and 其他 are the two fields that view copies out. 是否在线
    /// is a string, not a bool.
    /// </summary>
    public class 参赛用户
    {
        public int 参赛用户ID { get; set; }
        public string 专业 { get; set; }
        public string 其他 { get; set; }
        public string 姓名 { get; set; }
        public string 学号 { get; set; }
        public string 密码 { get; set; }
        public string 密码保护问题 { get; set; }
        public string 密码保护问题答案 { get; set; }
        public string 班级 { get; set; }
        public string 登录名 { get; set; }
        public string 是否在线 { get; set; }
    }

    /// <summary>
    /// 成绩 is decimal? and feeds both views: 积分排名 keeps each 登录名's maximum, and 参赛成绩用户 copies it
    /// unchanged. 经营年度 is a string here but int? on 经营记录.
    /// </summary>
    public class 参赛成绩
    {
        public long id { get; set; }
        public int? 场次 { get; set; }
        public decimal? 成绩 { get; set; }
        public string 最终权益 { get; set; }
        public string 登录名 { get; set; }
        public string 经营年度 { get; set; }
        public string 赛区名称 { get; set; }
    }

    /// <summary>
    /// 发送时间 is the only DateTime? in this file. 读取标志 and 控制标志 are string flags, and 用户编号 and 目标用户
    /// are strings with no declared link to 参赛用户 or 教师.
    /// </summary>
    public class 消息2
    {
        public long id { get; set; }
        public DateTime? 发送时间 { get; set; }
        public string 控制标志 { get; set; }
        public string 用户编号 { get; set; }
        public string 目标用户 { get; set; }
        public string 读取标志 { get; set; }
    }

    /// <summary>
    /// Apart from 序号, 分数 (decimal?), 场次 and 经营年度 (int?), 模式 and 经营者, every column is a string in a
    /// fixed grid. Single-index groups such as 广告业务 and 长期贷款 use a name plus 1 to 6. Grouped ones
    /// such as 生产管理 use a name plus a row from 1 to 4, X, and a column from 1 to 6. There is no
    /// indexer, so reaching a cell means naming it, for example 生产管理2X3, or using reflection or a
    /// switch in loops.
    /// </summary>
    public class 经营记录
    {
        public long 序号 { get; set; }
        public string 产品研发1X1 { get; set; }
        public string 产品研发1X2 { get; set; }
        public string 产品研发1X3 { get; set; }
        public string 产品研发1X4 { get; set; }
        public string 产品研发1X5 { get; set; }
        public string 产品研发1X6 { get; set; }
        public string 产品研发2X1 { get; set; }
        public string 产品研发2X2 { get; set; }
        public string 产品研发2X3 { get; set; }
        public string 产品研发2X4 { get; set; }
        public string 产品研发2X5 { get; set; }
        public string 产品研发2X6 { get; set; }
        public string 产品研发3X1 { get; set; }
        public string 产品研发3X2 { get; set; }
        public string 产品研发3X3 { get; set; }
        public string 产品研发3X4 { get; set; }
        public string 产品研发3X5 { get; set; }
        public string 产品研发3X6 { get; set; }
        public string 产品研发4X1 { get; set; }
        public string 产品研发4X2 { get; set; }
        public string 产品研发4X3 { get; set; }
        public string 产品研发4X4 { get; set; }
        public string 产品研发4X5 { get; set; }
        public string 产品研发4X6 { get; set; }
        public string 出售厂房1X1 { get; set; }
        public string 出售厂房1X2 { get; set; }
        public string 出售厂房1X3 { get; set; }
        public string 出售厂房1X4 { get; set; }
        public string 出售厂房1X5 { get; set; }
        public string 出售厂房1X6 { get; set; }
        public string 出售厂房2X1 { get; set; }
        public string 出售厂房2X2 { get; set; }
        public string 出售厂房2X3 { get; set; }
        public string 出售厂房2X4 { get; set; }
        public string 出售厂房2X5 { get; set; }
        public string 出售厂房2X6 { get; set; }
        public string 出售厂房3X1 { get; set; }
        public string 出售厂房3X2 { get; set; }
        public string 出售厂房3X3 { get; set; }
        public string 出售厂房3X4 { get; set; }
        public string 出售厂房3X5 { get; set; }
        public string 出售厂房3X6 { get; set; }
        public string 出售厂房4X1 { get; set; }
        public string 出售厂房4X2 { get; set; }
        public string 出售厂房4X3 { get; set; }
        public string 出售厂房4X4 { get; set; }
        public string 出售厂房4X5 { get; set; }
        public string 出售厂房4X6 { get; set; }
        public decimal? 分数 { get; set; }
        public string 原料订单1X1 { get; set; }
        public string 原料订单1X2 { get; set; }
        public string 原料订单1X3 { get; set; }
        public string 原料订单1X4 { get; set; }
        public string 原料订单1X5 { get; set; }
        public string 原料订单1X6 { get; set; }
        public string 原料订单2X1 { get; set; }
        public string 原料订单2X2 { get; set; }
        public string 原料订单2X3 { get; set; }
        public string 原料订单2X4 { get; set; }
        public string 原料订单2X5 { get; set; }
        public string 原料订单2X6 { get; set; }
        public string 原料订单3X1 { get; set; }
        public string 原料订单3X2 { get; set; }
        public string 原料订单3X3 { get; set; }
        public string 原料订单3X4 { get; set; }
        public string 原料订单3X5 { get; set; }
        public string 原料订单3X6 { get; set; }
        public string 原料订单4X1 { get; set; }
        public string 原料订单4X2 { get; set; }
        public string 原料订单4X3 { get; set; }
        public string 原料订单4X4 { get; set; }
        public string 原料订单4X5 { get; set; }
        public string 原料订单4X6 { get; set; }
        public int? 场次 { get; set; }
        public string 市场开拓1 { get; set; }
        public string 市场开拓2 { get; set; }
        public string 市场开拓3 { get; set; }
        public string 市场开拓4 { get; set; }
        public string 市场开拓5 { get; set; }
        public string 市场开拓6 { get; set; }
        public string 广告业务1 { get; set; }
        public string 广告业务2 { get; set; }
        public string 广告业务3 { get; set; }
        public string 广告业务4 { get; set; }
        public string 广告业务5 { get; set; }
        public string 广告业务6 { get; set; }
        public string 模式 { get; set; }
        public string 生产管理1X1 { get; set; }
        public string 生产管理1X2 { get; set; }
        public string 生产管理1X3 { get; set; }
        public string 生产管理1X4 { get; set; }
        public string 生产管理1X5 { get; set; }
        public string 生产管理1X6 { get; set; }
        public string 生产管理2X1 { get; set; }
        public string 生产管理2X2 { get; set; }
        public string 生产管理2X3 { get; set; }
        public string 生产管理2X4 { get; set; }
        public string 生产管理2X5 { get; set; }
        public string 生产管理2X6 { get; set; }
        public string 生产管理3X1 { get; set; }
        public string 生产管理3X2 { get; set; }
        public string 生产管理3X3 { get; set; }
        public string 生产管理3X4 { get; set; }
        public string 生产管理3X5 { get; set; }
        public string 生产管理3X6 { get; set; }
        public string 生产管理4X1 { get; set; }
        public string 生产管理4X2 { get; set; }
        public string 生产管理4X3 { get; set; }
        public string 生产管理4X4 { get; set; }
        public string 生产管理4X5 { get; set; }
        public string 生产管理4X6 { get; set; }
        public string 相关认证1 { get; set; }
        public string 相关认证2 { get; set; }
        public string 相关认证3 { get; set; }
        public string 相关认证4 { get; set; }
        public string 相关认证5 { get; set; }
        public string 相关认证6 { get; set; }
        public string 短期贷款1X1 { get; set; }
        public string 短期贷款1X2 { get; set; }
        public string 短期贷款1X3 { get; set; }
        public string 短期贷款1X4 { get; set; }
        public string 短期贷款1X5 { get; set; }
        public string 短期贷款1X6 { get; set; }
        public string 短期贷款2X1 { get; set; }
        public string 短期贷款2X2 { get; set; }
        public string 短期贷款2X3 { get; set; }
        public string 短期贷款2X4 { get; set; }
        public string 短期贷款2X5 { get; set; }
        public string 短期贷款2X6 { get; set; }
        public string 短期贷款3X1 { get; set; }
        public string 短期贷款3X2 { get; set; }
        public string 短期贷款3X3 { get; set; }
        public string 短期贷款3X4 { get; set; }
        public string 短期贷款3X5 { get; set; }
        public string 短期贷款3X6 { get; set; }
        public string 短期贷款4X1 { get; set; }
        public string 短期贷款4X2 { get; set; }
        public string 短期贷款4X3 { get; set; }
        public string 短期贷款4X4 { get; set; }
        public string 短期贷款4X5 { get; set; }
        public string 短期贷款4X6 { get; set; }
        public int? 经营年度 { get; set; }
        public string 经营者 { get; set; }
        public string 订单交货1X1 { get; set; }
        public string 订单交货1X2 { get; set; }
        public string 订单交货1X3 { get; set; }
        public string 订单交货1X4 { get; set; }
        public string 订单交货1X5 { get; set; }
        public string 订单交货1X6 { get; set; }
        public string 订单交货2X1 { get; set; }
        public string 订单交货2X2 { get; set; }
        public string 订单交货2X3 { get; set; }
        public string 订单交货2X4 { get; set; }
        public string 订单交货2X5 { get; set; }
        public string 订单交货2X6 { get; set; }
        public string 订单交货3X1 { get; set; }
        public string 订单交货3X2 { get; set; }
        public string 订单交货3X3 { get; set; }
        public string 订单交货3X4 { get; set; }
        public string 订单交货3X5 { get; set; }
        public string 订单交货3X6 { get; set; }
        public string 订单交货4X1 { get; set; }
        public string 订单交货4X2 { get; set; }
        public string 订单交货4X3 { get; set; }
        public string 订单交货4X4 { get; set; }
        public string 订单交货4X5 { get; set; }
        public string 订单交货4X6 { get; set; }
        public string 订货会1 { get; set; }
        public string 订货会2 { get; set; }
        public string 订货会3 { get; set; }
        public string 订货会4 { get; set; }
        public string 订货会5 { get; set; }
        public string 订货会6 { get; set; }
        public string 财务报表1 { get; set; }
        public string 财务报表2 { get; set; }
        public string 财务报表3 { get; set; }
        public string 财务报表4 { get; set; }
        public string 财务报表5 { get; set; }
        public string 财务报表6 { get; set; }
        public string 购买厂房1X1 { get; set; }
        public string 购买厂房1X2 { get; set; }
        public string 购买厂房1X3 { get; set; }
        public string 购买厂房1X4 { get; set; }
        public string 购买厂房1X5 { get; set; }
        public string 购买厂房1X6 { get; set; }
        public string 购买厂房2X1 { get; set; }
        public string 购买厂房2X2 { get; set; }
        public string 购买厂房2X3 { get; set; }
        public string 购买厂房2X4 { get; set; }
        public string 购买厂房2X5 { get; set; }
        public string 购买厂房2X6 { get; set; }
        public string 购买厂房3X1 { get; set; }
        public string 购买厂房3X2 { get; set; }
        public string 购买厂房3X3 { get; set; }
        public string 购买厂房3X4 { get; set; }
        public string 购买厂房3X5 { get; set; }
        public string 购买厂房3X6 { get; set; }
        public string 购买厂房4X1 { get; set; }
        public string 购买厂房4X2 { get; set; }
        public string 购买厂房4X3 { get; set; }
        public string 购买厂房4X4 { get; set; }
        public string 购买厂房4X5 { get; set; }
        public string 购买厂房4X6 { get; set; }
        public string 长期贷款1 { get; set; }
        public string 长期贷款2 { get; set; }
        public string 长期贷款3 { get; set; }
        public string 长期贷款4 { get; set; }
        public string 长期贷款5 { get; set; }
        public string 长期贷款6 { get; set; }
    }

    /// <summary>
    /// This is the shape of the joined view: the seven 参赛成绩 fields plus 其他 and 班级 from 参赛用户, which
    /// are null when no user matched.
    /// </summary>
    public class 参赛成绩用户
    {
        public long id { get; set; }
        public int? 场次 { get; set; }
        public decimal? 成绩 { get; set; }
        public string 最终权益 { get; set; }
        public string 登录名 { get; set; }
        public string 经营年度 { get; set; }
        public string 赛区名称 { get; set; }
        public string 其他 { get; set; }
        public string 班级 { get; set; }
    }

    /// <summary>
    /// 排名 is a plain int, and the property's count-plus-one always makes it 1 or more. 积分 stays
    /// decimal?, holding the maximum 成绩.
    /// </summary>
    public class 积分排名
    {
        public string 登录名 { get; set; }
        public decimal? 积分 { get; set; }
        public int 排名 { get; set; }
    }
}
