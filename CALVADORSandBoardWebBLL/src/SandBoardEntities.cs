/*
 * Defines the context for one region's game data and the row classes it serves. Each IQueryable
 * property returns Table<T>() from the InMemoryContext base for one row type, and each AddTo
 * method forwards an entity to the base AddObject. Reading and adding therefore both go through
 * the base, and this class keeps no state of its own. The constructor's connection string picks
 * the store. The row classes are plain property bags: most figures are strings, and company or
 * user identity sits in fields such as 登录名, 公司 or 公司名称.
 */
using System.Linq;
using Stubs;

namespace CALVADOR.SandBoard.Web.BLL
{
    /// <summary>
    /// One competition region's game database, chosen by SandBoardConnection.
    /// </summary>
    public class SandBoardEntities : InMemoryContext
    {
        /// <summary>
        /// The connection string goes to the base unchanged. This class neither checks nor parses
        /// it, so the store a context reads depends only on what the caller passes.
        /// </summary>
        public SandBoardEntities(string connectionString) : base(connectionString) { }

        /// <summary>
        /// Each table property calls Table&lt;T&gt;() on every read rather than caching the result,
        /// so two reads of one property are two calls to the base. The generic argument is the only
        /// thing that tells the tables apart here.
        /// </summary>
        public IQueryable<T利润表> T利润表 { get { return Table<T利润表>(); } }
        public IQueryable<T综合费用明细表> T综合费用明细表 { get { return Table<T综合费用明细表>(); } }
        public IQueryable<T资产负债表> T资产负债表 { get { return Table<T资产负债表>(); } }
        /// <summary>
        /// Each U8_ table carries only an id, a company field and one date string, except U8_业务检视,
        /// whose second field is 年度. None of them has a 登录名 column, so they can't be filtered by
        /// 登录名 like many other tables here.
        /// </summary>
        public IQueryable<U8_业务检视> U8_业务检视 { get { return Table<U8_业务检视>(); } }
        public IQueryable<U8_原料采购订单> U8_原料采购订单 { get { return Table<U8_原料采购订单>(); } }
        public IQueryable<U8_固定资产卡片> U8_固定资产卡片 { get { return Table<U8_固定资产卡片>(); } }
        public IQueryable<U8_完工入库单> U8_完工入库单 { get { return Table<U8_完工入库单>(); } }
        public IQueryable<U8_应收账款> U8_应收账款 { get { return Table<U8_应收账款>(); } }
        public IQueryable<U8_材料出库单> U8_材料出库单 { get { return Table<U8_材料出库单>(); } }
        public IQueryable<U8_生产订单> U8_生产订单 { get { return Table<U8_生产订单>(); } }
        public IQueryable<U8_记账凭证> U8_记账凭证 { get { return Table<U8_记账凭证>(); } }
        public IQueryable<U8_采购入库单> U8_采购入库单 { get { return Table<U8_采购入库单>(); } }
        public IQueryable<U8_采购到货单> U8_采购到货单 { get { return Table<U8_采购到货单>(); } }
        public IQueryable<U8_采购发票> U8_采购发票 { get { return Table<U8_采购发票>(); } }
        public IQueryable<U8_销售出库单> U8_销售出库单 { get { return Table<U8_销售出库单>(); } }
        public IQueryable<U8_销售发票> U8_销售发票 { get { return Table<U8_销售发票>(); } }
        public IQueryable<U8_销售发货单> U8_销售发货单 { get { return Table<U8_销售发货单>(); } }
        /// <summary>
        /// 业务链 and 搜索后继生产线 rows hold nothing but id, so queries on these two tables can only count
        /// rows or match by id.
        /// </summary>
        public IQueryable<业务链> 业务链 { get { return Table<业务链>(); } }
        public IQueryable<公司业务标志信息> 公司业务标志信息 { get { return Table<公司业务标志信息>(); } }
        public IQueryable<公司信息> 公司信息 { get { return Table<公司信息>(); } }
        public IQueryable<公司员工表> 公司员工表 { get { return Table<公司员工表>(); } }
        public IQueryable<原材料业务> 原材料业务 { get { return Table<原材料业务>(); } }
        /// <summary>
        /// The three 市场竞单 tables, 市场预测 and 广告_竞单池排名 each expose only id and 登录名, so 登录名 is the only
        /// field besides id they can be selected by.
        /// </summary>
        public IQueryable<市场竞单池> 市场竞单池 { get { return Table<市场竞单池>(); } }
        public IQueryable<市场竞单秩序> 市场竞单秩序 { get { return Table<市场竞单秩序>(); } }
        public IQueryable<市场竞单辅助> 市场竞单辅助 { get { return Table<市场竞单辅助>(); } }
        public IQueryable<市场订单> 市场订单 { get { return Table<市场订单>(); } }
        public IQueryable<市场预测> 市场预测 { get { return Table<市场预测>(); } }
        public IQueryable<广告_竞单池排名> 广告_竞单池排名 { get { return Table<广告_竞单池排名>(); } }
        public IQueryable<广告费> 广告费 { get { return Table<广告费>(); } }
        public IQueryable<搜索后继生产线> 搜索后继生产线 { get { return Table<搜索后继生产线>(); } }
        public IQueryable<日志> 日志 { get { return Table<日志>(); } }
        /// <summary>
        /// The 期初_ tables are row types separate from their 记录, 生产线记录 and 原材料业务 counterparts and
        /// are read through their own Table&lt;T&gt;() calls. Rows move between the two sets only
        /// when code copies them field by field.
        /// </summary>
        public IQueryable<期初_原材料业务> 期初_原材料业务 { get { return Table<期初_原材料业务>(); } }
        public IQueryable<期初_生产线记录> 期初_生产线记录 { get { return Table<期初_生产线记录>(); } }
        public IQueryable<期初_记录产成品> 期初_记录产成品 { get { return Table<期初_记录产成品>(); } }
        public IQueryable<期初_记录厂房> 期初_记录厂房 { get { return Table<期初_记录厂房>(); } }
        public IQueryable<期初_记录原材料> 期初_记录原材料 { get { return Table<期初_记录原材料>(); } }
        public IQueryable<期初_记录应收账款> 期初_记录应收账款 { get { return Table<期初_记录应收账款>(); } }
        public IQueryable<生产线样本> 生产线样本 { get { return Table<生产线样本>(); } }
        public IQueryable<生产线规则> 生产线规则 { get { return Table<生产线规则>(); } }
        public IQueryable<生产线记录> 生产线记录 { get { return Table<生产线记录>(); } }
        /// <summary>
        /// The 16 规则库_ row types, like 生产线样本 and 生产线规则 above, declare only id. This class offers no
        /// AddTo method for any of them, so they are read here but never added through its
        /// wrappers.
        /// </summary>
        public IQueryable<规则库_产品研发> 规则库_产品研发 { get { return Table<规则库_产品研发>(); } }
        public IQueryable<规则库_分数> 规则库_分数 { get { return Table<规则库_分数>(); } }
        public IQueryable<规则库_功能可视化> 规则库_功能可视化 { get { return Table<规则库_功能可视化>(); } }
        public IQueryable<规则库_厂房> 规则库_厂房 { get { return Table<规则库_厂房>(); } }
        public IQueryable<规则库_原材料> 规则库_原材料 { get { return Table<规则库_原材料>(); } }
        public IQueryable<规则库_市场开拓> 规则库_市场开拓 { get { return Table<规则库_市场开拓>(); } }
        public IQueryable<规则库_折旧> 规则库_折旧 { get { return Table<规则库_折旧>(); } }
        public IQueryable<规则库_生产线> 规则库_生产线 { get { return Table<规则库_生产线>(); } }
        public IQueryable<规则库_紧急采购> 规则库_紧急采购 { get { return Table<规则库_紧急采购>(); } }
        public IQueryable<规则库_融资1> 规则库_融资1 { get { return Table<规则库_融资1>(); } }
        public IQueryable<规则库_融资2> 规则库_融资2 { get { return Table<规则库_融资2>(); } }
        public IQueryable<规则库_融资3> 规则库_融资3 { get { return Table<规则库_融资3>(); } }
        public IQueryable<规则库_融资4> 规则库_融资4 { get { return Table<规则库_融资4>(); } }
        public IQueryable<规则库_计时> 规则库_计时 { get { return Table<规则库_计时>(); } }
        public IQueryable<规则库_资格认证> 规则库_资格认证 { get { return Table<规则库_资格认证>(); } }
        public IQueryable<规则库_重要参数> 规则库_重要参数 { get { return Table<规则库_重要参数>(); } }
        public IQueryable<记录产成品> 记录产成品 { get { return Table<记录产成品>(); } }
        public IQueryable<记录其他收支> 记录其他收支 { get { return Table<记录其他收支>(); } }
        public IQueryable<记录厂房> 记录厂房 { get { return Table<记录厂房>(); } }
        public IQueryable<记录原材料> 记录原材料 { get { return Table<记录原材料>(); } }
        public IQueryable<记录应付账款> 记录应付账款 { get { return Table<记录应付账款>(); } }
        public IQueryable<记录应收账款> 记录应收账款 { get { return Table<记录应收账款>(); } }
        public IQueryable<记录现金> 记录现金 { get { return Table<记录现金>(); } }
        public IQueryable<记录研发> 记录研发 { get { return Table<记录研发>(); } }
        public IQueryable<记录租金> 记录租金 { get { return Table<记录租金>(); } }
        public IQueryable<记录罚分> 记录罚分 { get { return Table<记录罚分>(); } }
        public IQueryable<记录费用> 记录费用 { get { return Table<记录费用>(); } }
        public IQueryable<贷款融资> 贷款融资 { get { return Table<贷款融资>(); } }
        public IQueryable<违约情况> 违约情况 { get { return Table<违约情况>(); } }
        public IQueryable<项目开发> 项目开发 { get { return Table<项目开发>(); } }

        /// <summary>
        /// Each AddTo method is a typed wrapper that passes the entity straight to AddObject with
        /// no check or default. B资源池 shows the pattern on the sibling context: an AddTo call, then
        /// SaveChanges. The 23 table types with no wrapper here are 业务链, 市场竞单池, 市场竞单秩序, 广告_竞单池排名,
        /// 搜索后继生产线, 生产线样本, 生产线规则 and every 规则库_ type.
        /// </summary>
        public void AddToT利润表(T利润表 entity) { AddObject(entity); }
        public void AddToT综合费用明细表(T综合费用明细表 entity) { AddObject(entity); }
        public void AddToT资产负债表(T资产负债表 entity) { AddObject(entity); }
        public void AddToU8_业务检视(U8_业务检视 entity) { AddObject(entity); }
        public void AddToU8_原料采购订单(U8_原料采购订单 entity) { AddObject(entity); }
        public void AddToU8_固定资产卡片(U8_固定资产卡片 entity) { AddObject(entity); }
        public void AddToU8_完工入库单(U8_完工入库单 entity) { AddObject(entity); }
        public void AddToU8_应收账款(U8_应收账款 entity) { AddObject(entity); }
        public void AddToU8_材料出库单(U8_材料出库单 entity) { AddObject(entity); }
        public void AddToU8_生产订单(U8_生产订单 entity) { AddObject(entity); }
        public void AddToU8_记账凭证(U8_记账凭证 entity) { AddObject(entity); }
        public void AddToU8_采购入库单(U8_采购入库单 entity) { AddObject(entity); }
        public void AddToU8_采购到货单(U8_采购到货单 entity) { AddObject(entity); }
        public void AddToU8_采购发票(U8_采购发票 entity) { AddObject(entity); }
        public void AddToU8_销售出库单(U8_销售出库单 entity) { AddObject(entity); }
        public void AddToU8_销售发票(U8_销售发票 entity) { AddObject(entity); }
        public void AddToU8_销售发货单(U8_销售发货单 entity) { AddObject(entity); }
        public void AddTo公司业务标志信息(公司业务标志信息 entity) { AddObject(entity); }
        public void AddTo公司信息(公司信息 entity) { AddObject(entity); }
        public void AddTo公司员工表(公司员工表 entity) { AddObject(entity); }
        public void AddTo原材料业务(原材料业务 entity) { AddObject(entity); }
        public void AddTo市场竞单辅助(市场竞单辅助 entity) { AddObject(entity); }
        public void AddTo市场订单(市场订单 entity) { AddObject(entity); }
        public void AddTo市场预测(市场预测 entity) { AddObject(entity); }
        public void AddTo广告费(广告费 entity) { AddObject(entity); }
        public void AddTo日志(日志 entity) { AddObject(entity); }
        public void AddTo期初_原材料业务(期初_原材料业务 entity) { AddObject(entity); }
        public void AddTo期初_生产线记录(期初_生产线记录 entity) { AddObject(entity); }
        public void AddTo期初_记录产成品(期初_记录产成品 entity) { AddObject(entity); }
        public void AddTo期初_记录厂房(期初_记录厂房 entity) { AddObject(entity); }
        public void AddTo期初_记录原材料(期初_记录原材料 entity) { AddObject(entity); }
        public void AddTo期初_记录应收账款(期初_记录应收账款 entity) { AddObject(entity); }
        public void AddTo生产线记录(生产线记录 entity) { AddObject(entity); }
        public void AddTo记录产成品(记录产成品 entity) { AddObject(entity); }
        public void AddTo记录其他收支(记录其他收支 entity) { AddObject(entity); }
        public void AddTo记录厂房(记录厂房 entity) { AddObject(entity); }
        public void AddTo记录原材料(记录原材料 entity) { AddObject(entity); }
        public void AddTo记录应付账款(记录应付账款 entity) { AddObject(entity); }
        public void AddTo记录应收账款(记录应收账款 entity) { AddObject(entity); }
        public void AddTo记录现金(记录现金 entity) { AddObject(entity); }
        public void AddTo记录研发(记录研发 entity) { AddObject(entity); }
        public void AddTo记录租金(记录租金 entity) { AddObject(entity); }
        public void AddTo记录罚分(记录罚分 entity) { AddObject(entity); }
        public void AddTo记录费用(记录费用 entity) { AddObject(entity); }
        public void AddTo贷款融资(贷款融资 entity) { AddObject(entity); }
        public void AddTo违约情况(违约情况 entity) { AddObject(entity); }
        public void AddTo项目开发(项目开发 entity) { AddObject(entity); }
    }

    /// <summary>
    /// Every figure column, such as 净利润 and 销售收入, is a string next to the identifying 登录名, 公司名称 and
    /// 经营年度. Sums need parsing first, and ordering as text goes wrong: "100" sorts before "90".
    /// </summary>
    public class T利润表
    {
        public long id { get; set; }
        public string 公司名称 { get; set; }
        public string 其他收入或支出 { get; set; }
        public string 净利润 { get; set; }
        public string 所得税 { get; set; }
        public string 折旧 { get; set; }
        public string 折旧前利润 { get; set; }
        public string 支付利息前利润 { get; set; }
        public string 毛利 { get; set; }
        public string 登录名 { get; set; }
        public string 直接成本 { get; set; }
        public string 税前利润 { get; set; }
        public string 经营年度 { get; set; }
        public string 综合费用 { get; set; }
        public string 财务收入或支出 { get; set; }
        public string 销售收入 { get; set; }
    }

    /// <summary>
    /// Like T利润表, it pairs 登录名, 公司名称 and 经营年度 with string figures. 合计 is stored, not computed from
    /// the other columns, so nothing here keeps it equal to their sum.
    /// </summary>
    public class T综合费用明细表
    {
        public long id { get; set; }
        public string ISO资格认证 { get; set; }
        public string 产品研发 { get; set; }
        public string 公司名称 { get; set; }
        public string 其他 { get; set; }
        public string 合计 { get; set; }
        public string 市场准入开拓 { get; set; }
        public string 广告费 { get; set; }
        public string 登录名 { get; set; }
        public string 租金 { get; set; }
        public string 管理费 { get; set; }
        public string 经营年度 { get; set; }
        public string 维修费 { get; set; }
        public string 转产费 { get; set; }
    }

    /// <summary>
    /// It uses the same identifying trio as the other two T tables but has no total column, so a
    /// balance check has to parse and add the string figures itself. 经营年度 is a string here while
    /// most 期初_ tables use int? 年度, so joins across them need a conversion.
    /// </summary>
    public class T资产负债表
    {
        public long id { get; set; }
        public string 一年内到期的长期负债 { get; set; }
        public string 公司名称 { get; set; }
        public string 利润留存 { get; set; }
        public string 原料 { get; set; }
        public string 土地和建筑 { get; set; }
        public string 在制品 { get; set; }
        public string 在建工程 { get; set; }
        public string 年度净利 { get; set; }
        public string 应交税金 { get; set; }
        public string 应付账款 { get; set; }
        public string 应收款 { get; set; }
        public string 成品 { get; set; }
        public string 机器和设备 { get; set; }
        public string 现金 { get; set; }
        public string 登录名 { get; set; }
        public string 短期负债 { get; set; }
        public string 经营年度 { get; set; }
        public string 股东资本 { get; set; }
        public string 长期负债 { get; set; }
    }

    public class U8_业务检视
    {
        public long id { get; set; }
        public string 公司 { get; set; }
        public string 年度 { get; set; }
    }

    /// <summary>
    /// 制单日期 is a string, so ordering by date depends on its text layout. Only a sortable layout
    /// such as year-month-day orders correctly as text.
    /// </summary>
    public class U8_原料采购订单
    {
        public long id { get; set; }
        public string 公司名称 { get; set; }
        public string 制单日期 { get; set; }
    }

    /// <summary>
    /// Its date field is 建立日期, not 制单日期, and U8_生产订单 uses 开工日期. Code that reads the date across U8_
    /// types can't rely on one property name.
    /// </summary>
    public class U8_固定资产卡片
    {
        public long id { get; set; }
        public string 公司名称 { get; set; }
        public string 建立日期 { get; set; }
    }

    public class U8_完工入库单
    {
        public long id { get; set; }
        public string 公司名称 { get; set; }
        public string 制单日期 { get; set; }
    }

    /// <summary>
    /// It names its company field 公司, as U8_业务检视 does, while the other U8_ types use 公司名称. A
    /// company filter across all U8_ tables has to handle both names.
    /// </summary>
    public class U8_应收账款
    {
        public long id { get; set; }
        public string 公司 { get; set; }
        public string 制单日期 { get; set; }
    }

    public class U8_材料出库单
    {
        public long id { get; set; }
        public string 公司名称 { get; set; }
        public string 制单日期 { get; set; }
    }

    public class U8_生产订单
    {
        public long id { get; set; }
        public string 公司名称 { get; set; }
        public string 开工日期 { get; set; }
    }

    public class U8_记账凭证
    {
        public long id { get; set; }
        public string 公司名称 { get; set; }
        public string 制单日期 { get; set; }
    }

    public class U8_采购入库单
    {
        public long id { get; set; }
        public string 公司名称 { get; set; }
        public string 制单日期 { get; set; }
    }

    public class U8_采购到货单
    {
        public long id { get; set; }
        public string 公司名称 { get; set; }
        public string 制单日期 { get; set; }
    }

    public class U8_采购发票
    {
        public long id { get; set; }
        public string 公司名称 { get; set; }
        public string 制单日期 { get; set; }
    }

    public class U8_销售出库单
    {
        public long id { get; set; }
        public string 公司名称 { get; set; }
        public string 制单日期 { get; set; }
    }

    public class U8_销售发票
    {
        public long id { get; set; }
        public string 公司名称 { get; set; }
        public string 制单日期 { get; set; }
    }

    public class U8_销售发货单
    {
        public long id { get; set; }
        public string 公司名称 { get; set; }
        public string 制单日期 { get; set; }
    }

    public class 业务链
    {
        public long id { get; set; }
    }

    /// <summary>
    /// 广告标志 and 财务标志 are free strings next to 广告投递时间, which is also a string. The class declares no
    /// allowed values, so whatever writes the flags defines what they hold.
    /// </summary>
    public class 公司业务标志信息
    {
        public long id { get; set; }
        public string 公司名称 { get; set; }
        public string 广告投递时间 { get; set; }
        public string 广告标志 { get; set; }
        public string 登录名 { get; set; }
        public string 财务标志 { get; set; }
    }

    /// <summary>
    /// It has both 公司名 and 公司名称 as separate properties that nothing here keeps in step. It also has
    /// 公司编号, which 公司员工表 carries too, so staff rows can be matched to a company through that
    /// string.
    /// </summary>
    public class 公司信息
    {
        public long id { get; set; }
        public string 企业战略目标 { get; set; }
        public string 供应 { get; set; }
        public string 信息主管 { get; set; }
        public string 公司名 { get; set; }
        public string 公司名称 { get; set; }
        public string 公司编号 { get; set; }
        public string 回退能力 { get; set; }
        public string 密码 { get; set; }
        public string 当前业务 { get; set; }
        public string 当前时间 { get; set; }
        public string 当前权益 { get; set; }
        public string 总经理 { get; set; }
        public string 状态 { get; set; }
        public string 生产 { get; set; }
        public string 登录名 { get; set; }
        public string 股本 { get; set; }
        public string 财务 { get; set; }
        public string 财务助理 { get; set; }
        public string 销售 { get; set; }
    }

    /// <summary>
    /// It is keyed by a long 序号 rather than id, like 生产线记录, 记录产成品, 记录厂房, 记录原材料, 记录现金 and 记录研发.
    /// Generic code written against an id property won't compile for these types.
    /// </summary>
    public class 公司员工表
    {
        public long 序号 { get; set; }
        public string 公司编号 { get; set; }
        public string 姓名 { get; set; }
        public string 描述 { get; set; }
        public string 照片 { get; set; }
        public string 班级 { get; set; }
        public string 登录名 { get; set; }
        public string 职务 { get; set; }
    }

    /// <summary>
    /// 下单时间 is the only nullable int here. 到期时间, 数量 and 完毕标志 are strings, so comparing order time
    /// with due time means parsing 到期时间 first.
    /// </summary>
    public class 原材料业务
    {
        public long id { get; set; }
        public string 下单公司 { get; set; }
        public int? 下单时间 { get; set; }
        public string 到期时间 { get; set; }
        public string 完毕标志 { get; set; }
        public string 数量 { get; set; }
        public string 方式 { get; set; }
        public string 材料名称 { get; set; }
        public string 登录名 { get; set; }
    }

    public class 市场竞单池
    {
        public long id { get; set; }
        public string 登录名 { get; set; }
    }

    public class 市场竞单秩序
    {
        public long id { get; set; }
        public string 登录名 { get; set; }
    }

    public class 市场竞单辅助
    {
        public long id { get; set; }
        public string 登录名 { get; set; }
    }

    /// <summary>
    /// The field types are mixed: 单价 is decimal?, 总额 and 数量 are int?, and 年度, 账期 and the times are
    /// strings. Nothing ties 总额 to 单价 × 数量. For example, 单价 12.5 and 数量 3 give 37.5, which int? 总额
    /// can only hold after rounding. A null in either factor makes the lifted product null. 违约情况
    /// also has a string 订单号, so rows of the two types can be matched by it.
    /// </summary>
    public class 市场订单
    {
        public long id { get; set; }
        public string 产品 { get; set; }
        public string 到期时间 { get; set; }
        public string 完毕标志 { get; set; }
        public string 市场 { get; set; }
        public string 年度 { get; set; }
        public string 开始时间 { get; set; }
        public string 登录名 { get; set; }
        public string 选择公司 { get; set; }
        public decimal? 单价 { get; set; }
        public int? 总额 { get; set; }
        public int? 数量 { get; set; }
        public string 条件2 { get; set; }
        public string 条件3 { get; set; }
        public string 订单号 { get; set; }
        public string 账期 { get; set; }
    }

    public class 市场预测
    {
        public long id { get; set; }
        public string 登录名 { get; set; }
    }

    public class 广告_竞单池排名
    {
        public long id { get; set; }
        public string 登录名 { get; set; }
    }

    /// <summary>
    /// P1 to P4, 公司 and 年度 are all strings. A sum across P1 to P4 needs each one parsed, and a null
    /// column must be handled before parsing, since int.Parse throws on null.
    /// </summary>
    public class 广告费
    {
        public long id { get; set; }
        public string P1 { get; set; }
        public string P2 { get; set; }
        public string P3 { get; set; }
        public string P4 { get; set; }
        public string 公司 { get; set; }
        public string 年度 { get; set; }
        public string 登录名 { get; set; }
    }

    public class 搜索后继生产线
    {
        public long id { get; set; }
    }

    /// <summary>
    /// It carries six extra string columns, TA to TF, next to the named ones. Every field,
    /// including 季度, 年度 and 数量, is a string, so ordering log rows by year and quarter is textual
    /// unless parsed.
    /// </summary>
    public class 日志
    {
        public long id { get; set; }
        public string TA { get; set; }
        public string TB { get; set; }
        public string TC { get; set; }
        public string TD { get; set; }
        public string TE { get; set; }
        public string TF { get; set; }
        public string 业务代号 { get; set; }
        public string 业务类型 { get; set; }
        public string 公司 { get; set; }
        public string 季度 { get; set; }
        public string 年度 { get; set; }
        public string 摘要 { get; set; }
        public string 操作流程ID { get; set; }
        public string 操作流程名称 { get; set; }
        public string 收付类型 { get; set; }
        public string 数量 { get; set; }
        public string 登录名 { get; set; }
    }

    /// <summary>
    /// It has the same columns as 原材料业务 plus 年度 as int?. A copy to the other type has to drop 年度
    /// and carry every other field across.
    /// </summary>
    public class 期初_原材料业务
    {
        public long id { get; set; }
        public string 下单公司 { get; set; }
        public int? 下单时间 { get; set; }
        public string 到期时间 { get; set; }
        public string 完毕标志 { get; set; }
        public int? 年度 { get; set; }
        public string 数量 { get; set; }
        public string 方式 { get; set; }
        public string 材料名称 { get; set; }
        public string 登录名 { get; set; }
    }

    /// <summary>
    /// It mirrors 生产线记录, with id in place of 序号 and an added int? 年度. 净值 and 建成时间 stay strings in
    /// both types.
    /// </summary>
    public class 期初_生产线记录
    {
        public long id { get; set; }
        public string 公司 { get; set; }
        public string 净值 { get; set; }
        public int? 年度 { get; set; }
        public string 建成时间 { get; set; }
        public string 标识 { get; set; }
        public string 生产线状态 { get; set; }
        public string 生产线编号 { get; set; }
        public string 登录名 { get; set; }
    }

    /// <summary>
    /// It mirrors 记录产成品, with id in place of 序号 and an added int? 年度. That year column is what the
    /// other type lacks for telling periods apart.
    /// </summary>
    public class 期初_记录产成品
    {
        public long id { get; set; }
        public string P1库存 { get; set; }
        public string P2库存 { get; set; }
        public string P3库存 { get; set; }
        public string P4库存 { get; set; }
        public string 公司 { get; set; }
        public int? 年度 { get; set; }
        public string 登录名 { get; set; }
    }

    /// <summary>
    /// It has the same relation to 记录厂房: the four plant columns kept as strings, id for 序号 and an
    /// added int? 年度.
    /// </summary>
    public class 期初_记录厂房
    {
        public long id { get; set; }
        public string 公司 { get; set; }
        public string 大厂房方式 { get; set; }
        public string 大厂房状态 { get; set; }
        public string 小厂房方式 { get; set; }
        public string 小厂房状态 { get; set; }
        public int? 年度 { get; set; }
        public string 登录名 { get; set; }
    }

    public class 期初_记录原材料
    {
        public long id { get; set; }
        public string R1库存 { get; set; }
        public string R2库存 { get; set; }
        public string R3库存 { get; set; }
        public string R4库存 { get; set; }
        public string 公司 { get; set; }
        public int? 年度 { get; set; }
        public string 登录名 { get; set; }
    }

    /// <summary>
    /// It differs from 记录应收账款 by more than a year column. Here the period fields are named 季度 and
    /// 年度, while there they are 季 and 年. Both are strings, unlike the int? 年度 of the other 期初_
    /// types. A copy between the two has to map 季度 to 季 and 年度 to 年 by hand.
    /// </summary>
    public class 期初_记录应收账款
    {
        public long id { get; set; }
        public string 公司 { get; set; }
        public string 初始数量 { get; set; }
        public string 到期日 { get; set; }
        public string 季度 { get; set; }
        public string 年度 { get; set; }
        public string 应收账款数量 { get; set; }
        public string 应收账款期数 { get; set; }
        public string 来自订单 { get; set; }
        public string 登录名 { get; set; }
        public string 贴现完毕 { get; set; }
    }

    public class 生产线样本
    {
        public long id { get; set; }
    }

    public class 生产线规则
    {
        public long id { get; set; }
    }

    /// <summary>
    /// Rows are keyed by 序号. 生产线编号 and 标识 are strings, and 生产线状态 is free text with no allowed set
    /// declared here.
    /// </summary>
    public class 生产线记录
    {
        public long 序号 { get; set; }
        public string 公司 { get; set; }
        public string 净值 { get; set; }
        public string 建成时间 { get; set; }
        public string 标识 { get; set; }
        public string 生产线状态 { get; set; }
        public string 生产线编号 { get; set; }
        public string 登录名 { get; set; }
    }

    public class 规则库_产品研发
    {
        public long id { get; set; }
    }

    public class 规则库_分数
    {
        public long id { get; set; }
    }

    public class 规则库_功能可视化
    {
        public long id { get; set; }
    }

    public class 规则库_厂房
    {
        public long id { get; set; }
    }

    public class 规则库_原材料
    {
        public long id { get; set; }
    }

    public class 规则库_市场开拓
    {
        public long id { get; set; }
    }

    public class 规则库_折旧
    {
        public long id { get; set; }
    }

    public class 规则库_生产线
    {
        public long id { get; set; }
    }

    public class 规则库_紧急采购
    {
        public long id { get; set; }
    }

    public class 规则库_融资1
    {
        public long id { get; set; }
    }

    public class 规则库_融资2
    {
        public long id { get; set; }
    }

    public class 规则库_融资3
    {
        public long id { get; set; }
    }

    public class 规则库_融资4
    {
        public long id { get; set; }
    }

    public class 规则库_计时
    {
        public long id { get; set; }
    }

    public class 规则库_资格认证
    {
        public long id { get; set; }
    }

    public class 规则库_重要参数
    {
        public long id { get; set; }
    }

    /// <summary>
    /// It holds the four 库存 columns as strings with 公司 and 登录名 and no year column, so only the 期初_
    /// counterpart can separate rows by 年度.
    /// </summary>
    public class 记录产成品
    {
        public long 序号 { get; set; }
        public string P1库存 { get; set; }
        public string P2库存 { get; set; }
        public string P3库存 { get; set; }
        public string P4库存 { get; set; }
        public string 公司 { get; set; }
        public string 登录名 { get; set; }
    }

    /// <summary>
    /// 收支数量 is a string amount, and 收支类型 and 收支项目 are free text. 时间, 步伐, 季度 and 年度 are all strings
    /// too, so ordering entries in time means parsing them.
    /// </summary>
    public class 记录其他收支
    {
        public long id { get; set; }
        public string 公司 { get; set; }
        public string 季度 { get; set; }
        public string 年度 { get; set; }
        public string 收支数量 { get; set; }
        public string 收支类型 { get; set; }
        public string 收支项目 { get; set; }
        public string 时间 { get; set; }
        public string 步伐 { get; set; }
        public string 登录名 { get; set; }
    }

    public class 记录厂房
    {
        public long 序号 { get; set; }
        public string 公司 { get; set; }
        public string 大厂房方式 { get; set; }
        public string 大厂房状态 { get; set; }
        public string 小厂房方式 { get; set; }
        public string 小厂房状态 { get; set; }
        public string 登录名 { get; set; }
    }

    public class 记录原材料
    {
        public long 序号 { get; set; }
        public string R1库存 { get; set; }
        public string R2库存 { get; set; }
        public string R3库存 { get; set; }
        public string R4库存 { get; set; }
        public string 公司 { get; set; }
        public string 登录名 { get; set; }
    }

    /// <summary>
    /// 到期日, 季度, 年度, 数量 and 账期 are all strings. Nothing here derives 到期日 from the others, so each
    /// writer must set them consistently.
    /// </summary>
    public class 记录应付账款
    {
        public long id { get; set; }
        public string 公司 { get; set; }
        public string 到期日 { get; set; }
        public string 季度 { get; set; }
        public string 年度 { get; set; }
        public string 数量 { get; set; }
        public string 登录名 { get; set; }
        public string 账期 { get; set; }
    }

    /// <summary>
    /// It keeps 初始数量 and 应收账款数量 as separate strings, and nothing here derives one from the other,
    /// so code changing one must decide on the other itself. Its period fields are named 季 and 年.
    /// </summary>
    public class 记录应收账款
    {
        public long id { get; set; }
        public string 公司 { get; set; }
        public string 初始数量 { get; set; }
        public string 到期日 { get; set; }
        public string 季 { get; set; }
        public string 年 { get; set; }
        public string 应收账款数量 { get; set; }
        public string 应收账款期数 { get; set; }
        public string 来自订单 { get; set; }
        public string 登录名 { get; set; }
        public string 贴现完毕 { get; set; }
    }

    /// <summary>
    /// Each row holds one 现金 string next to 公司 and 登录名, with no period column, so this type keeps
    /// no history of the value by time.
    /// </summary>
    public class 记录现金
    {
        public long 序号 { get; set; }
        public string 公司 { get; set; }
        public string 现金 { get; set; }
        public string 登录名 { get; set; }
    }

    /// <summary>
    /// Besides 序号, 公司 and 登录名, it has eleven string columns, none typed as a number or a flag. Any
    /// test on them is a string test.
    /// </summary>
    public class 记录研发
    {
        public long 序号 { get; set; }
        public string ISO14000 { get; set; }
        public string ISO9000 { get; set; }
        public string P1 { get; set; }
        public string P2 { get; set; }
        public string P3 { get; set; }
        public string P4 { get; set; }
        public string 亚洲市场 { get; set; }
        public string 公司 { get; set; }
        public string 区域市场 { get; set; }
        public string 国内市场 { get; set; }
        public string 国际市场 { get; set; }
        public string 本地市场 { get; set; }
        public string 登录名 { get; set; }
    }

    /// <summary>
    /// 租金 and 厂房 are strings, like the period fields 季度, 年度 and 时间. Yearly totals need parsing, and
    /// a filter on 年度 must match the stored text exactly.
    /// </summary>
    public class 记录租金
    {
        public long id { get; set; }
        public string 公司 { get; set; }
        public string 厂房 { get; set; }
        public string 季度 { get; set; }
        public string 年度 { get; set; }
        public string 时间 { get; set; }
        public string 登录名 { get; set; }
        public string 租金 { get; set; }
    }

    /// <summary>
    /// 年度 is int? here while 分数 stays a string, so a yearly penalty sum needs 分数 parsed. A row with
    /// a null 年度 matches no equality filter on a year value, because lifted == against null is
    /// false.
    /// </summary>
    public class 记录罚分
    {
        public long id { get; set; }
        public string 公司 { get; set; }
        public string 分数 { get; set; }
        public int? 年度 { get; set; }
        public string 登录名 { get; set; }
        public string 细节 { get; set; }
        public string 超时项目 { get; set; }
    }

    /// <summary>
    /// It has the same layout as 记录其他收支, with 支出项目, 费用类型 and 费用数量 in place of the 收支 columns.
    /// </summary>
    public class 记录费用
    {
        public long id { get; set; }
        public string 公司 { get; set; }
        public string 季度 { get; set; }
        public string 年度 { get; set; }
        public string 支出项目 { get; set; }
        public string 时间 { get; set; }
        public string 步伐 { get; set; }
        public string 登录名 { get; set; }
        public string 费用数量 { get; set; }
        public string 费用类型 { get; set; }
    }

    /// <summary>
    /// 偿还标志 and 放出标志 are separate string flags, and 开始时间, 到期时间 and 数量 are strings too. The class
    /// doesn't check that 到期时间 comes after 开始时间.
    /// </summary>
    public class 贷款融资
    {
        public long id { get; set; }
        public string 偿还标志 { get; set; }
        public string 到期时间 { get; set; }
        public string 开始时间 { get; set; }
        public string 放出标志 { get; set; }
        public string 数量 { get; set; }
        public string 登录名 { get; set; }
        public string 贷款公司 { get; set; }
        public string 贷款类型 { get; set; }
    }

    /// <summary>
    /// 总额 and 罚金 are strings here, although 市场订单.总额 is int?. Comparing a row with its order through
    /// 订单号 needs 总额 converted.
    /// </summary>
    public class 违约情况
    {
        public long id { get; set; }
        public string 公司 { get; set; }
        public string 市场 { get; set; }
        public string 年度 { get; set; }
        public string 总额 { get; set; }
        public string 登录名 { get; set; }
        public string 罚金 { get; set; }
        public string 订单号 { get; set; }
    }

    /// <summary>
    /// 开发时间 is int? while 到期时间 is a string, the same split as in 原材料业务, so deciding whether a
    /// project is due means parsing 到期时间.
    /// </summary>
    public class 项目开发
    {
        public long id { get; set; }
        public string 到期时间 { get; set; }
        public string 完毕标志 { get; set; }
        public string 开发公司 { get; set; }
        public int? 开发时间 { get; set; }
        public string 开发类型 { get; set; }
        public string 登录名 { get; set; }
        public string 项目名称 { get; set; }
    }
}
