/*
 * Writes one login's operating data for a given year from the collections in el back to the
 * SandBoard database, then records the result and updates a matching 经营记录 row in a second
 * database. Saves goes through the tables in a fixed order, and each table is handled in one of
 * three ways. Opening-balance and report tables only gain new copies. Loans, rent, payables,
 * receivables and raw-material orders are deleted for their scope and then reinserted. Most other
 * record tables are loaded by key and overwritten field by field. Each section ends with its own
 * SaveChanges on the shared se context, so the sections commit one after another.
 */
using System;
using System.Linq;


namespace CALVADOR.SandBoard.Web.BLL
{
    /// <summary>
    /// Its only state is the se context, so every Saves call on one instance works through the same
    /// context and the objects it tracks.
    /// </summary>
    public class SandBoardSaves           ///完成保存经营数据操作
    {
        /// <summary>
        /// Every section of Saves uses this context: AddTo calls, DeleteObject calls and field
        /// edits on loaded rows stay pending until the next se.SaveChanges writes them.
        /// </summary>
        private SandBoardEntities se = SandBoardConnection.ReturnSandBoardEntities();     ///创建新的实体表示操作数据库

        /// <summary>
        /// 保存操作
        /// </summary>
        /// <param name="el">输入实体</param>
        /// <returns>表示操作是否成功</returns>
        public bool Saves(EntityList el, string v年度, 参赛成绩 info,string loginname)       ///执行保存经营数据的操作
        {
            bool z;       ///函数结果
            #region 初始化变量
            // The year is kept as both int and string because some tables compare 年度 as text and
            // others as a number. Example: v年度 "3" gives i年度 3, i年度Pre 2 and v年度Pre "2".
            int i年度 = int.Parse(v年度);
            int i年度Pre = int.Parse(v年度) - 1;
            string v年度Pre = (i年度Pre).ToString();
            #endregion

            #region 先插表、先删后插的表
            #region 期初 记录应收账款 先插表
            // Opening receivables are copied only for company "U1", this login and the previous
            // year, compared as a string; no stored rows are removed first, so each matching row
            // is added as a new one.
            foreach (var ds in el.app期初_记录应收账款.Where(ds => ds.公司 == "U1" && ds.登录名 == loginname && ds.年度 == v年度Pre))
            {
                期初_记录应收账款 s期初记录 = new 期初_记录应收账款();
                s期初记录.公司 = ds.公司;
                // This is the same value as ds.年度, because the filter above only lets rows of
                // v年度Pre through.
                s期初记录.年度 = v年度Pre;
                s期初记录.季度 = ds.季度;
                s期初记录.应收账款数量 = ds.应收账款数量;
                s期初记录.应收账款期数 = ds.应收账款期数;
                s期初记录.到期日 = ds.到期日;
                s期初记录.贴现完毕 = ds.贴现完毕;
                s期初记录.初始数量 = ds.初始数量;
                s期初记录.来自订单 = ds.来自订单;
                s期初记录.登录名 = ds.登录名;
                se.AddTo期初_记录应收账款(s期初记录);
            }
            // This section commits on its own, so a failure in a later section does not undo these
            // inserts.
            se.SaveChanges();
            #endregion
            #region 期初 生产线记录 先插表
            // This holds the same value as i年度Pre; the opening tables below store 年度 as an int, so
            // they compare against this number rather than v年度Pre.
            int iPre年度 = Convert.ToInt32(v年度) - 1;
            // Production lines use the same test as receivables: company "U1", this login,
            // previous year. Each match is added as a new row.
            foreach (var ds in el.app期初_生产线记录.Where(ds => ds.公司 == "U1" && ds.登录名 == loginname && ds.年度 == iPre年度).ToList())
            {
                期初_生产线记录 s期初记录 = new 期初_生产线记录();
                s期初记录.年度 = iPre年度;
                s期初记录.公司 = ds.公司;
                s期初记录.生产线编号 = ds.生产线编号;
                s期初记录.生产线状态 = ds.生产线状态;
                s期初记录.净值 = ds.净值;
                s期初记录.标识 = ds.标识;
                s期初记录.建成时间 = ds.建成时间;
                s期初记录.登录名 = ds.登录名;
                se.AddTo期初_生产线记录(s期初记录);
            }
            se.SaveChanges();
            #endregion
            #region 期初 记录厂房 先插表
            // Factory state for the previous year is copied with the same company, login and year
            // test.
            foreach (var ds in el.app期初_记录厂房.Where(ds => ds.公司 == "U1" && ds.登录名 == loginname && ds.年度 == iPre年度).ToList())
            {
                期初_记录厂房 s期初记录 = new 期初_记录厂房();
                s期初记录.年度 = iPre年度;
                s期初记录.公司 = ds.公司;
                s期初记录.大厂房状态 = ds.大厂房状态;
                s期初记录.大厂房方式 = ds.大厂房方式;
                s期初记录.小厂房状态 = ds.小厂房状态;
                s期初记录.小厂房方式 = ds.小厂房方式;
                s期初记录.登录名 = ds.登录名;
                se.AddTo期初_记录厂房(s期初记录);
            }
            se.SaveChanges();
            #endregion
            #region 期初 原材料业务 先插表
            // Raw-material orders test 下单公司 instead of 公司, but otherwise use the same company,
            // login and previous-year filter.
            foreach (var ds in el.app期初_原材料业务.Where(ds => ds.下单公司 == "U1" && ds.登录名 == loginname && ds.年度 == iPre年度).ToList())
            {
                期初_原材料业务 s期初记录 = new 期初_原材料业务();
                s期初记录.年度 = iPre年度;
                s期初记录.下单公司 = ds.下单公司;
                s期初记录.材料名称 = ds.材料名称;
                s期初记录.数量 = ds.数量;
                s期初记录.下单时间 = ds.下单时间;
                s期初记录.到期时间 = ds.到期时间;
                s期初记录.完毕标志 = ds.完毕标志;
                s期初记录.方式 = ds.方式;
                s期初记录.登录名 = ds.登录名;
                se.AddTo期初_原材料业务(s期初记录);
            }
            se.SaveChanges();
            #endregion
            #region 期初 记录原材料 先插表
            // Raw-material stock R1 to R4 for the previous year is added as new rows under the
            // same filter.
            foreach (var ds in el.app期初_记录原材料.Where(ds => ds.公司 == "U1" && ds.登录名 == loginname && ds.年度 == iPre年度).ToList())
            {
                期初_记录原材料 s期初记录 = new 期初_记录原材料();
                s期初记录.年度 = iPre年度;
                s期初记录.公司 = ds.公司;
                s期初记录.R1库存 = ds.R1库存;
                s期初记录.R2库存 = ds.R2库存;
                s期初记录.R3库存 = ds.R3库存;
                s期初记录.R4库存 = ds.R4库存;
                s期初记录.登录名 = ds.登录名;
                se.AddTo期初_记录原材料(s期初记录);
            }
            se.SaveChanges();
            #endregion
            #region 期初 记录产成品 先插表
            // Finished-goods stock P1 to P4 follows the same pattern as the raw-material stock
            // above.
            foreach (var ds in el.app期初_记录产成品.Where(ds => ds.公司 == "U1" && ds.登录名 == loginname && ds.年度 == iPre年度).ToList())
            {
                期初_记录产成品 s期初记录 = new 期初_记录产成品();
                s期初记录.年度 = iPre年度;
                s期初记录.公司 = ds.公司;
                s期初记录.P1库存 = ds.P1库存;
                s期初记录.P2库存 = ds.P2库存;
                s期初记录.P3库存 = ds.P3库存;
                s期初记录.P4库存 = ds.P4库存;
                s期初记录.登录名 = ds.登录名;
                se.AddTo期初_记录产成品(s期初记录);
            }
            se.SaveChanges();
            #endregion
            #region 利润表 先插表
            // The three report tables filter only on 经营年度 equal to the current year string. Unlike
            // the opening tables, there is no company or login test, so every row for that year is
            // added and keeps its own 登录名.
            foreach (var ds in el.appT利润表.Where(ds => ds.经营年度 == v年度))
            {
                T利润表 s利润表 = new T利润表();
                s利润表.公司名称 = ds.公司名称;
                s利润表.经营年度 = ds.经营年度;
                s利润表.销售收入 = ds.销售收入;
                s利润表.直接成本 = ds.直接成本;
                s利润表.毛利 = ds.毛利;
                s利润表.综合费用 = ds.综合费用;
                s利润表.折旧前利润 = ds.折旧前利润;
                s利润表.折旧 = ds.折旧;
                s利润表.支付利息前利润 = ds.支付利息前利润;
                s利润表.财务收入或支出 = ds.财务收入或支出;
                s利润表.其他收入或支出 = ds.其他收入或支出;
                s利润表.税前利润 = ds.税前利润;
                s利润表.所得税 = ds.所得税;
                s利润表.净利润 = ds.净利润;
                s利润表.登录名 = ds.登录名;
                se.AddToT利润表(s利润表);
            }
            // The profit table commits before the expense detail table is touched.
            se.SaveChanges();
            #endregion
            #region 综合费用明细表 先插表
            // This table uses the same current-year-only filter as the profit table.
            foreach (var ds in el.appT综合费用明细表.Where(ds => ds.经营年度 == v年度).ToList())
            {
                T综合费用明细表 s综合费用明细表 = new T综合费用明细表();
                s综合费用明细表.公司名称 = ds.公司名称;
                s综合费用明细表.经营年度 = ds.经营年度;
                s综合费用明细表.管理费 = ds.管理费;
                s综合费用明细表.广告费 = ds.广告费;
                s综合费用明细表.维修费 = ds.维修费;
                s综合费用明细表.租金 = ds.租金;
                s综合费用明细表.转产费 = ds.转产费;
                s综合费用明细表.市场准入开拓 = ds.市场准入开拓;
                s综合费用明细表.ISO资格认证 = ds.ISO资格认证;
                s综合费用明细表.产品研发 = ds.产品研发;
                s综合费用明细表.其他 = ds.其他;
                s综合费用明细表.合计 = ds.合计;
                s综合费用明细表.登录名 = ds.登录名;
                se.AddToT综合费用明细表(s综合费用明细表);
            }
            se.SaveChanges();
            #endregion
            #region 资产负债表 先插表
            // The balance sheet uses the same current-year-only filter; each row is added as new.
            foreach (var ds in el.appT资产负债表.Where(ds => ds.经营年度 == v年度).ToList())
            {
                T资产负债表 s资产负债表 = new T资产负债表();
                s资产负债表.公司名称 = ds.公司名称;
                s资产负债表.经营年度 = ds.经营年度;
                s资产负债表.现金 = ds.现金;
                s资产负债表.应收款 = ds.应收款;
                s资产负债表.在制品 = ds.在制品;
                s资产负债表.成品 = ds.成品;
                s资产负债表.原料 = ds.原料;
                s资产负债表.土地和建筑 = ds.土地和建筑;
                s资产负债表.机器和设备 = ds.机器和设备;
                s资产负债表.在建工程 = ds.在建工程;
                s资产负债表.长期负债 = ds.长期负债;
                s资产负债表.短期负债 = ds.短期负债;
                s资产负债表.应付账款 = ds.应付账款;
                s资产负债表.应交税金 = ds.应交税金;
                s资产负债表.一年内到期的长期负债 = ds.一年内到期的长期负债;
                s资产负债表.股东资本 = ds.股东资本;
                s资产负债表.利润留存 = ds.利润留存;
                s资产负债表.年度净利 = ds.年度净利;
                s资产负债表.登录名 = ds.登录名;
                se.AddToT资产负债表(s资产负债表);
            }
            se.SaveChanges();
            #endregion
            #region 贷款融资 先删后插
            // Loans are replaced wholesale. Every stored row of this login, of any year, is marked
            // for deletion, and every row in el.app贷款融资 is added with no filter.
            foreach (var ds in se.贷款融资.Where(ds => ds.登录名 == loginname).ToList())
            {
                se.DeleteObject(ds);
            }
            // Deletes and inserts stay pending together until the SaveChanges below, so one commit
            // removes the old rows and adds the new ones.
            foreach (var s in el.app贷款融资.ToList())
            {
                贷款融资 s贷款融资 = new 贷款融资();
                s贷款融资.贷款类型 = s.贷款类型;
                s贷款融资.数量 = s.数量;
                s贷款融资.到期时间 = s.到期时间;
                s贷款融资.贷款公司 = s.贷款公司;
                s贷款融资.开始时间 = s.开始时间;
                s贷款融资.放出标志 = s.放出标志;
                s贷款融资.偿还标志 = s.偿还标志;
                s贷款融资.登录名 = s.登录名;
                se.AddTo贷款融资(s贷款融资);
            }
            se.SaveChanges();
            #endregion
            #endregion


            #region 公司信息 先不删直修改
            // Update-in-place sections load the stored row by its key plus loginname and overwrite
            // its fields. The context tracks the change, so no AddTo call is needed. First throws
            // InvalidOperationException when no stored row matches, so each row being saved must
            // already exist in the database.
            foreach (var tmpT in el.app公司信息.ToList())
            {
                公司信息 公司信息 = se.公司信息.Where(ds => ds.公司编号 == tmpT.公司编号 && ds.登录名 == loginname).First();
                公司信息.公司名称 = tmpT.公司名称;
                公司信息.密码 = tmpT.密码;
                公司信息.当前权益 = tmpT.当前权益;
                公司信息.当前时间 = tmpT.当前时间;
                公司信息.当前业务 = tmpT.当前业务;
                公司信息.总经理 = tmpT.总经理;
                公司信息.财务 = tmpT.财务;
                公司信息.生产 = tmpT.生产;
                公司信息.供应 = tmpT.供应;
                公司信息.销售 = tmpT.销售;
                公司信息.财务助理 = tmpT.财务助理;
                公司信息.信息主管 = tmpT.信息主管;
                公司信息.企业战略目标 = tmpT.企业战略目标;
                公司信息.状态 = tmpT.状态;
                公司信息.公司名 = tmpT.公司名;
                公司信息.股本 = tmpT.股本;
                公司信息.回退能力 = tmpT.回退能力;
                // The lookup used loginname, but 登录名 is overwritten from the source row, so if the
                // two differ the row is saved under the source value.
                公司信息.登录名 = tmpT.登录名;
            }
            se.SaveChanges();
            #endregion
            #region 公司流程标志 先不删直修改
            foreach (var tmpT in el.app公司业务标志信息.ToList())
            {
                // Flags are matched by id rather than by company number. Only the ad flag, the
                // finance flag, the ad time and the login name are copied.
                公司业务标志信息 公司流程标志 = se.公司业务标志信息.Where(ds => ds.id == tmpT.id && ds.登录名 == loginname).First();
                公司流程标志.广告标志 = tmpT.广告标志;
                公司流程标志.财务标志 = tmpT.财务标志;
                公司流程标志.广告投递时间 = tmpT.广告投递时间;
                公司流程标志.登录名 = tmpT.登录名;
            }
            se.SaveChanges();
            #endregion

            #region 公司员工表 先不删直修改
            // Only employees of company "U1" are written back, matched by 序号 and loginname.
            foreach (var tmpT in el.app公司员工表.Where(ds => ds.公司编号 == "U1").ToList())
            {
                公司员工表 公司员工表 = se.公司员工表.Where(ds => ds.序号 == tmpT.序号 && ds.登录名 == loginname).First();
                公司员工表.姓名 = tmpT.姓名;
                公司员工表.职务 = tmpT.职务;
                公司员工表.班级 = tmpT.班级;
                公司员工表.照片 = tmpT.照片;
                公司员工表.描述 = tmpT.描述;
                公司员工表.登录名 = tmpT.登录名;
            }
            se.SaveChanges();
            #endregion

            #region 广告费 先不删直修改
            // Only the current year's ad spending rows are updated; rows of other years keep their
            // stored values.
            foreach (var tmpT in el.app广告费.Where(ds => ds.年度 == v年度).ToList())
            {
                广告费 广告费 = se.广告费.Where(ds => ds.id == tmpT.id && ds.登录名 == loginname).First();
                广告费.P1 = tmpT.P1;
                广告费.P2 = tmpT.P2;
                广告费.P3 = tmpT.P3;
                广告费.P4 = tmpT.P4;
                广告费.登录名 = tmpT.登录名;
            }
            se.SaveChanges();
            #endregion
            #region 记录产成品 先不删直修改
            // These record sections have no year filter: every row in the collection must already
            // exist under the same 序号 and loginname.
            foreach (var tmpT in el.app记录产成品.ToList())
            {
                记录产成品 记录产成品 = se.记录产成品.Where(ds => ds.序号 == tmpT.序号 && ds.登录名 == loginname).First();
                记录产成品.P1库存 = tmpT.P1库存;
                记录产成品.P2库存 = tmpT.P2库存;
                记录产成品.P3库存 = tmpT.P3库存;
                记录产成品.P4库存 = tmpT.P4库存;
                记录产成品.登录名 = tmpT.登录名;
            }
            se.SaveChanges();
            #endregion
            #region 记录厂房 先不删直修改
            foreach (var tmpT in el.app记录厂房.ToList())
            {
                // Both factory sizes get their state and mode copied as they are.
                记录厂房 记录厂房 = se.记录厂房.Where(ds => ds.序号 == tmpT.序号 && ds.登录名 == loginname).First();
                记录厂房.大厂房状态 = tmpT.大厂房状态;
                记录厂房.大厂房方式 = tmpT.大厂房方式;
                记录厂房.小厂房状态 = tmpT.小厂房状态;
                记录厂房.小厂房方式 = tmpT.小厂房方式;
                记录厂房.登录名 = tmpT.登录名;
            }
            se.SaveChanges();
            #endregion
            #region 记录费用
            // Expense rows of the current year are only added; nothing is deleted beforehand.
            foreach (var ds in el.app记录费用.Where(ds => ds.年度 == v年度).ToList())
            {
                记录费用 s记录费用 = new 记录费用();
                s记录费用.公司 = ds.公司;
                s记录费用.年度 = ds.年度;
                s记录费用.季度 = ds.季度;
                s记录费用.费用类型 = ds.费用类型;
                s记录费用.费用数量 = ds.费用数量;
                s记录费用.支出项目 = ds.支出项目;
                s记录费用.时间 = ds.时间;
                s记录费用.步伐 = ds.步伐;
                s记录费用.登录名 = ds.登录名;
                se.AddTo记录费用(s记录费用);
            }
            se.SaveChanges();
            #endregion
            #region 记录其他收支
            // Other income and expense rows of the current year are appended the same way as
            // expenses.
            foreach (var ds in el.app记录其他收支.Where(ds => ds.年度 == v年度).ToList())
            {
                记录其他收支 s记录其他收支 = new 记录其他收支();
                s记录其他收支.公司 = ds.公司;
                s记录其他收支.年度 = ds.年度;
                s记录其他收支.季度 = ds.季度;
                s记录其他收支.收支类型 = ds.收支类型;
                s记录其他收支.收支数量 = ds.收支数量;
                s记录其他收支.收支项目 = ds.收支项目;
                s记录其他收支.时间 = ds.时间;
                s记录其他收支.步伐 = ds.步伐;
                s记录其他收支.登录名 = ds.登录名;
                se.AddTo记录其他收支(s记录其他收支);
            }
            se.SaveChanges();
            #endregion
            #region 记录现金 先不删直修改
            foreach (var tmpT in el.app记录现金.ToList())
            {
                // Only the 现金 value and the login name are copied for each cash record.
                记录现金 记录现金 = se.记录现金.Where(ds => ds.序号 == tmpT.序号 && ds.登录名 == loginname).First();
                记录现金.现金 = tmpT.现金;
                记录现金.登录名 = tmpT.登录名;
            }
            se.SaveChanges();
            #endregion
            #region 记录研发 先不删直修改
            foreach (var tmpT in el.app记录研发.ToList())
            {
                // All five market fields, P1 to P4 and both ISO fields are overwritten from the
                // source row.
                记录研发 记录研发 = se.记录研发.Where(ds => ds.序号 == tmpT.序号 && ds.登录名 == loginname).First();
                记录研发.本地市场 = tmpT.本地市场;
                记录研发.区域市场 = tmpT.区域市场;
                记录研发.国内市场 = tmpT.国内市场;
                记录研发.亚洲市场 = tmpT.亚洲市场;
                记录研发.国际市场 = tmpT.国际市场;
                记录研发.P1 = tmpT.P1;
                记录研发.P2 = tmpT.P2;
                记录研发.P3 = tmpT.P3;
                记录研发.P4 = tmpT.P4;
                记录研发.ISO9000 = tmpT.ISO9000;
                记录研发.ISO14000 = tmpT.ISO14000;
                记录研发.登录名 = tmpT.登录名;
            }
            se.SaveChanges();
            #endregion
            #region 记录材料 先不删直修改
            foreach (var tmpT in el.app记录原材料.ToList())
            {
                // The variable name differs from the table name; it still loads the 记录原材料 row.
                记录原材料 记录材料 = se.记录原材料.Where(ds => ds.序号 == tmpT.序号 && ds.登录名 == loginname).First();
                记录材料.R1库存 = tmpT.R1库存;
                记录材料.R2库存 = tmpT.R2库存;
                记录材料.R3库存 = tmpT.R3库存;
                记录材料.R4库存 = tmpT.R4库存;
                记录材料.登录名 = tmpT.登录名;
            }
            se.SaveChanges();
            #endregion
            #region 记录租金 先删后插
            // Rent is replaced for the current year only. Stored rows for this year and login are
            // deleted, then the current-year rows from el.app记录租金 are added, all in one
            // SaveChanges.
            foreach (var ds in se.记录租金.Where(ds => ds.年度 == v年度 && ds.登录名 == loginname).ToList())
            {
                se.DeleteObject(ds);
            }
            foreach (var ds in el.app记录租金.Where(ds => ds.年度 == v年度).ToList())
            {
                记录租金 s记录租金 = new 记录租金();
                s记录租金.公司 = ds.公司;
                s记录租金.厂房 = ds.厂房;
                s记录租金.租金 = ds.租金;
                s记录租金.季度 = ds.季度;
                s记录租金.年度 = ds.年度;
                s记录租金.时间 = ds.时间;
                s记录租金.登录名 = ds.登录名;
                se.AddTo记录租金(s记录租金);
            }
            se.SaveChanges();
            #endregion
            #region 日志
            // Log rows of the current year are appended, including the TA to TF fields and the
            // process id and name.
            foreach (var ds in el.app日志.Where(ds => ds.年度 == v年度).ToList())
            {
                日志 s日志 = new 日志();
                s日志.公司 = ds.公司;
                s日志.年度 = ds.年度;
                s日志.季度 = ds.季度;
                s日志.业务类型 = ds.业务类型;
                s日志.数量 = ds.数量;
                s日志.业务代号 = ds.业务代号;
                s日志.收付类型 = ds.收付类型;
                s日志.摘要 = ds.摘要;
                s日志.TA = ds.TA;
                s日志.TB = ds.TB;
                s日志.TC = ds.TC;
                s日志.TD = ds.TD;
                s日志.TE = ds.TE;
                s日志.TF = ds.TF;
                s日志.操作流程ID = ds.操作流程ID;
                s日志.操作流程名称 = ds.操作流程名称;
                s日志.登录名 = ds.登录名;
                se.AddTo日志(s日志);
            }
            se.SaveChanges();
            #endregion
            #region 生产线记录 先不删直修改
            foreach (var tmpT in el.app生产线记录.ToList())
            {
                // Production lines are matched by 序号 and loginname; number and company are not
                // changed.
                生产线记录 生产线记录 = se.生产线记录.Where(ds => ds.序号 == tmpT.序号 && ds.登录名 == loginname).First();
                生产线记录.生产线状态 = tmpT.生产线状态;
                生产线记录.净值 = tmpT.净值;
                生产线记录.标识 = tmpT.标识;
                生产线记录.建成时间 = tmpT.建成时间;
                生产线记录.登录名 = tmpT.登录名;
            }
            se.SaveChanges();
            #endregion
            #region 市场订单 先不删直修改
            // Orders are updated only for the current year and a 选择公司 other than the empty string.
            // A null 选择公司 still passes this test, and First then needs a stored row with the same
            // id.
            foreach (var tmpT in el.app市场订单.Where(ds => ds.年度 == v年度 && ds.选择公司 != "").ToList())
            {
                市场订单 市场订单 = se.市场订单.Where(ds => ds.id == tmpT.id && ds.登录名 == loginname).First();
                市场订单.选择公司 = tmpT.选择公司;
                市场订单.开始时间 = tmpT.开始时间;
                市场订单.到期时间 = tmpT.到期时间;
                市场订单.完毕标志 = tmpT.完毕标志;
                市场订单.登录名 = tmpT.登录名;
            }
            se.SaveChanges();
            #endregion
            #region 记录罚分
            // 记录罚分 keeps 年度 as an int, so the year string is parsed again inside the filter.
            foreach (var ds in el.app记录罚分.Where(ds => ds.年度 == int.Parse(v年度)).ToList())
            {
                记录罚分 s记录罚分 = new 记录罚分();
                s记录罚分.公司 = ds.公司;
                s记录罚分.年度 = ds.年度;
                s记录罚分.超时项目 = ds.超时项目;
                s记录罚分.分数 = ds.分数;
                s记录罚分.细节 = ds.细节;
                s记录罚分.登录名 = ds.登录名;
                se.AddTo记录罚分(s记录罚分);
            }
            se.SaveChanges();
            #endregion
            #region 违约情况
            // 违约情况 rows of the current year are appended without removing stored ones.
            foreach (var ds in el.app违约情况.Where(ds => ds.年度 == v年度).ToList())
            {
                违约情况 s违约情况 = new 违约情况();
                s违约情况.公司 = ds.公司;
                s违约情况.市场 = ds.市场;
                s违约情况.年度 = ds.年度;
                s违约情况.订单号 = ds.订单号;
                s违约情况.总额 = ds.总额;
                s违约情况.罚金 = ds.罚金;
                s违约情况.登录名 = ds.登录名;
                se.AddTo违约情况(s违约情况);
            }
            se.SaveChanges();
            #endregion
            #region 项目开发
            // 开发时间 counts quarters across years, four per year, so year n covers quarters 4(n-1)+1
            // through 4n. Example: v年度 "3" keeps 开发时间 from 9 to 12.
            foreach (var ds in el.app项目开发.Where(ds => ds.开发时间 <= int.Parse(v年度) * 4 && ds.开发时间 > (int.Parse(v年度) - 1) * 4).ToList())
            {
                项目开发 s项目开发 = new 项目开发();
                s项目开发.开发公司 = ds.开发公司;
                s项目开发.开发类型 = ds.开发类型;
                s项目开发.项目名称 = ds.项目名称;
                s项目开发.开发时间 = ds.开发时间;
                s项目开发.到期时间 = ds.到期时间;
                s项目开发.完毕标志 = ds.完毕标志;
                s项目开发.登录名 = ds.登录名;
                se.AddTo项目开发(s项目开发);
            }
            se.SaveChanges();
            #endregion
            #region 记录应付账款
            // Payables are replaced for both the current and the previous year. Stored rows of
            // either year for this login are deleted, then rows of either year from el are added.
            // Rows of older years are left as they are.
            foreach (var ds1 in se.记录应付账款.Where(ds => (ds.年度 == v年度 || ds.年度 == v年度Pre) && ds.登录名 == loginname).ToList())
            {
                se.DeleteObject(ds1);
            }
            foreach (var ds in el.app记录应付账款.Where(ds => ds.年度 == v年度 || ds.年度 == v年度Pre).ToList())
            {
                记录应付账款 s记录应付账款 = new 记录应付账款();
                s记录应付账款.公司 = ds.公司;
                s记录应付账款.年度 = ds.年度;
                s记录应付账款.季度 = ds.季度;
                s记录应付账款.数量 = ds.数量;
                s记录应付账款.账期 = ds.账期;
                s记录应付账款.到期日 = ds.到期日;
                s记录应付账款.登录名 = ds.登录名;
                se.AddTo记录应付账款(s记录应付账款);
            }
            se.SaveChanges();

            #endregion
            #region 记录应收账款
            // Receivables use the same two-year replacement, keyed on the 年 field instead of 年度.
            foreach (var ds1 in se.记录应收账款.Where(ds => (ds.年 == v年度 || ds.年 == v年度Pre) && ds.登录名 == loginname).ToList())
            {
                se.DeleteObject(ds1);
            }
            foreach (var ds in el.app记录应收账款.Where(ds => ds.年 == v年度 || ds.年 == v年度Pre).ToList())
            {
                记录应收账款 s记录应收账款 = new 记录应收账款();
                s记录应收账款.公司 = ds.公司;
                s记录应收账款.年 = ds.年;
                s记录应收账款.季 = ds.季;
                s记录应收账款.应收账款数量 = ds.应收账款数量;
                s记录应收账款.应收账款期数 = ds.应收账款期数;
                s记录应收账款.到期日 = ds.到期日;
                s记录应收账款.贴现完毕 = ds.贴现完毕;
                s记录应收账款.初始数量 = ds.初始数量;
                s记录应收账款.来自订单 = ds.来自订单;
                s记录应收账款.登录名 = ds.登录名;
                se.AddTo记录应收账款(s记录应收账款);
            }
            se.SaveChanges();
            #endregion
            #region 原材料业务表
            // Raw-material orders are replaced by quarter range rather than by year: 下单时间 must be
            // above i年度Pre*4 and at most i年度*4. Example: year 3 deletes and reinserts orders
            // placed in quarters 9 to 12.
            foreach (var ds1 in se.原材料业务.Where(ds => ((ds.下单时间 <= i年度 * 4 && ds.下单时间 > i年度Pre * 4)) && ds.登录名 == loginname).ToList())
            {
                se.DeleteObject(ds1);
            }
            foreach (var ds in el.app原材料业务.Where(ds => ds.下单时间 <= i年度 * 4 && ds.下单时间 > i年度Pre * 4).ToList())
            {
                原材料业务 s原材料业务 = new 原材料业务();
                s原材料业务.下单公司 = ds.下单公司;
                s原材料业务.材料名称 = ds.材料名称;
                s原材料业务.数量 = ds.数量;
                s原材料业务.下单时间 = ds.下单时间;
                s原材料业务.到期时间 = ds.到期时间;
                s原材料业务.完毕标志 = ds.完毕标志;
                s原材料业务.方式 = ds.方式;
                s原材料业务.登录名 = ds.登录名;
                se.AddTo原材料业务(s原材料业务);
            }
            se.SaveChanges();
            #endregion
            #region 参赛成绩插表
            // The id is looked up from info.登录名, not from the loginname parameter. It is passed to
            // SubmitResult together with info and is also stored below as 场次.
            Int32 iIndex = new BEntityInitaliztion().getIdbyusername(info.登录名);
            B参赛成绩 b参赛成绩 = new B参赛成绩();
            b参赛成绩.SubmitResult(info, iIndex);
            #endregion

            // This is a second context, separate from se. Its changes are committed only by
            // p.SaveChanges at the end, whatever the SandBoard sections above have already saved.
            WisdomEntities p = new WisdomEntities();
            // The 经营记录 key is read from company U1's 企业战略目标. The match goes through ToUpper, so
            // "u1" also matches. First throws if no such company exists, and the value must
            // convert to a 64-bit number.
            long id = Convert.ToInt64(el.app公司信息.Where(ds => ds.公司编号.ToUpper() == "U1").First().企业战略目标);
            #region 经营记录表 先不删直修改
            // Each source row with this 序号 is looked up in p by 序号 alone, without a login filter,
            // and First throws if p has no such row.
            foreach (var tmpT in el.app经营记录.Where(ds => ds.序号 == id).ToList())
            {
                经营记录 经营记录 = p.经营记录.Where(ds => ds.序号 == tmpT.序号).First();
                // Score, session index and year come from this call rather than from the source
                // row; the fields that follow are copied unchanged.
                经营记录.分数 = info.成绩;
                经营记录.场次 = iIndex;
                经营记录.经营年度 = i年度;
                // The fields below repeat one block six times, numbered n = 1 to 6. Each block has
                // 广告业务n, 订货会n and 长期贷款n, then 短期贷款, 原料订单, 购买厂房, 生产管理, 订单交货, 出售厂房 and 产品研发 as kXn
                // for k = 1 to 4, then 市场开拓n, 相关认证n and 财务报表n. All six blocks are copied on every
                // save, whatever the year.
                经营记录.广告业务1 = tmpT.广告业务1;
                经营记录.订货会1 = tmpT.订货会1; ;
                经营记录.长期贷款1 = tmpT.长期贷款1;
                经营记录.短期贷款1X1 = tmpT.短期贷款1X1;
                经营记录.原料订单1X1 = tmpT.原料订单1X1;
                经营记录.购买厂房1X1 = tmpT.购买厂房1X1;
                经营记录.生产管理1X1 = tmpT.生产管理1X1;
                经营记录.订单交货1X1 = tmpT.订单交货1X1;
                经营记录.出售厂房1X1 = tmpT.出售厂房1X1;
                经营记录.产品研发1X1 = tmpT.产品研发1X1;
                经营记录.短期贷款2X1 = tmpT.短期贷款2X1;
                经营记录.原料订单2X1 = tmpT.原料订单2X1;
                经营记录.购买厂房2X1 = tmpT.购买厂房2X1;
                经营记录.生产管理2X1 = tmpT.生产管理2X1;
                经营记录.订单交货2X1 = tmpT.订单交货2X1;
                经营记录.出售厂房2X1 = tmpT.出售厂房2X1;
                经营记录.产品研发2X1 = tmpT.产品研发2X1;
                经营记录.短期贷款3X1 = tmpT.短期贷款3X1;
                经营记录.原料订单3X1 = tmpT.原料订单3X1;
                经营记录.购买厂房3X1 = tmpT.购买厂房3X1;
                经营记录.生产管理3X1 = tmpT.生产管理3X1;
                经营记录.订单交货3X1 = tmpT.订单交货3X1;
                经营记录.出售厂房3X1 = tmpT.出售厂房3X1;
                经营记录.产品研发3X1 = tmpT.产品研发3X1;
                经营记录.短期贷款4X1 = tmpT.短期贷款4X1;
                经营记录.原料订单4X1 = tmpT.原料订单4X1;
                经营记录.购买厂房4X1 = tmpT.购买厂房4X1;
                经营记录.生产管理4X1 = tmpT.生产管理4X1;
                经营记录.订单交货4X1 = tmpT.订单交货4X1;
                经营记录.出售厂房4X1 = tmpT.出售厂房4X1;
                经营记录.产品研发4X1 = tmpT.产品研发4X1;
                经营记录.市场开拓1 = tmpT.市场开拓1;
                经营记录.相关认证1 = tmpT.相关认证1;
                经营记录.财务报表1 = tmpT.财务报表1;
                // Block 2 begins here, with the same layout as block 1.
                经营记录.广告业务2 = tmpT.广告业务2;
                经营记录.订货会2 = tmpT.订货会2; ;
                经营记录.长期贷款2 = tmpT.长期贷款2;
                经营记录.短期贷款1X2 = tmpT.短期贷款1X2;
                经营记录.原料订单1X2 = tmpT.原料订单1X2;
                经营记录.购买厂房1X2 = tmpT.购买厂房1X2;
                经营记录.生产管理1X2 = tmpT.生产管理1X2;
                经营记录.订单交货1X2 = tmpT.订单交货1X2;
                经营记录.出售厂房1X2 = tmpT.出售厂房1X2;
                经营记录.产品研发1X2 = tmpT.产品研发1X2;
                经营记录.短期贷款2X2 = tmpT.短期贷款2X2;
                经营记录.原料订单2X2 = tmpT.原料订单2X2;
                经营记录.购买厂房2X2 = tmpT.购买厂房2X2;
                经营记录.生产管理2X2 = tmpT.生产管理2X2;
                经营记录.订单交货2X2 = tmpT.订单交货2X2;
                经营记录.出售厂房2X2 = tmpT.出售厂房2X2;
                经营记录.产品研发2X2 = tmpT.产品研发2X2;
                经营记录.短期贷款3X2 = tmpT.短期贷款3X2;
                经营记录.原料订单3X2 = tmpT.原料订单3X2;
                经营记录.购买厂房3X2 = tmpT.购买厂房3X2;
                经营记录.生产管理3X2 = tmpT.生产管理3X2;
                经营记录.订单交货3X2 = tmpT.订单交货3X2;
                经营记录.出售厂房3X2 = tmpT.出售厂房3X2;
                经营记录.产品研发3X2 = tmpT.产品研发3X2;
                经营记录.短期贷款4X2 = tmpT.短期贷款4X2;
                经营记录.原料订单4X2 = tmpT.原料订单4X2;
                经营记录.购买厂房4X2 = tmpT.购买厂房4X2;
                经营记录.生产管理4X2 = tmpT.生产管理4X2;
                经营记录.订单交货4X2 = tmpT.订单交货4X2;
                经营记录.出售厂房4X2 = tmpT.出售厂房4X2;
                经营记录.产品研发4X2 = tmpT.产品研发4X2;
                经营记录.市场开拓2 = tmpT.市场开拓2;
                经营记录.相关认证2 = tmpT.相关认证2;
                经营记录.财务报表2 = tmpT.财务报表2;
                // Block 3 begins here; the digit after X is now 3.
                经营记录.广告业务3 = tmpT.广告业务3;
                经营记录.订货会3 = tmpT.订货会3; ;
                经营记录.长期贷款3 = tmpT.长期贷款3;
                经营记录.短期贷款1X3 = tmpT.短期贷款1X3;
                经营记录.原料订单1X3 = tmpT.原料订单1X3;
                经营记录.购买厂房1X3 = tmpT.购买厂房1X3;
                经营记录.生产管理1X3 = tmpT.生产管理1X3;
                经营记录.订单交货1X3 = tmpT.订单交货1X3;
                经营记录.出售厂房1X3 = tmpT.出售厂房1X3;
                经营记录.产品研发1X3 = tmpT.产品研发1X3;
                经营记录.短期贷款2X3 = tmpT.短期贷款2X3;
                经营记录.原料订单2X3 = tmpT.原料订单2X3;
                经营记录.购买厂房2X3 = tmpT.购买厂房2X3;
                经营记录.生产管理2X3 = tmpT.生产管理2X3;
                经营记录.订单交货2X3 = tmpT.订单交货2X3;
                经营记录.出售厂房2X3 = tmpT.出售厂房2X3;
                经营记录.产品研发2X3 = tmpT.产品研发2X3;
                经营记录.短期贷款3X3 = tmpT.短期贷款3X3;
                经营记录.原料订单3X3 = tmpT.原料订单3X3;
                经营记录.购买厂房3X3 = tmpT.购买厂房3X3;
                经营记录.生产管理3X3 = tmpT.生产管理3X3;
                经营记录.订单交货3X3 = tmpT.订单交货3X3;
                经营记录.出售厂房3X3 = tmpT.出售厂房3X3;
                经营记录.产品研发3X3 = tmpT.产品研发3X3;
                经营记录.短期贷款4X3 = tmpT.短期贷款4X3;
                经营记录.原料订单4X3 = tmpT.原料订单4X3;
                经营记录.购买厂房4X3 = tmpT.购买厂房4X3;
                经营记录.生产管理4X3 = tmpT.生产管理4X3;
                经营记录.订单交货4X3 = tmpT.订单交货4X3;
                经营记录.出售厂房4X3 = tmpT.出售厂房4X3;
                经营记录.产品研发4X3 = tmpT.产品研发4X3;
                经营记录.市场开拓3 = tmpT.市场开拓3;
                经营记录.相关认证3 = tmpT.相关认证3;
                经营记录.财务报表3 = tmpT.财务报表3;
                // Block 4 begins here, with the same field order.
                经营记录.广告业务4 = tmpT.广告业务4;
                经营记录.订货会4 = tmpT.订货会4; ;
                经营记录.长期贷款4 = tmpT.长期贷款4;
                经营记录.短期贷款1X4 = tmpT.短期贷款1X4;
                经营记录.原料订单1X4 = tmpT.原料订单1X4;
                经营记录.购买厂房1X4 = tmpT.购买厂房1X4;
                经营记录.生产管理1X4 = tmpT.生产管理1X4;
                经营记录.订单交货1X4 = tmpT.订单交货1X4;
                经营记录.出售厂房1X4 = tmpT.出售厂房1X4;
                经营记录.产品研发1X4 = tmpT.产品研发1X4;
                经营记录.短期贷款2X4 = tmpT.短期贷款2X4;
                经营记录.原料订单2X4 = tmpT.原料订单2X4;
                经营记录.购买厂房2X4 = tmpT.购买厂房2X4;
                经营记录.生产管理2X4 = tmpT.生产管理2X4;
                经营记录.订单交货2X4 = tmpT.订单交货2X4;
                经营记录.出售厂房2X4 = tmpT.出售厂房2X4;
                经营记录.产品研发2X4 = tmpT.产品研发2X4;
                经营记录.短期贷款3X4 = tmpT.短期贷款3X4;
                经营记录.原料订单3X4 = tmpT.原料订单3X4;
                经营记录.购买厂房3X4 = tmpT.购买厂房3X4;
                经营记录.生产管理3X4 = tmpT.生产管理3X4;
                经营记录.订单交货3X4 = tmpT.订单交货3X4;
                经营记录.出售厂房3X4 = tmpT.出售厂房3X4;
                经营记录.产品研发3X4 = tmpT.产品研发3X4;
                经营记录.短期贷款4X4 = tmpT.短期贷款4X4;
                经营记录.原料订单4X4 = tmpT.原料订单4X4;
                经营记录.购买厂房4X4 = tmpT.购买厂房4X4;
                经营记录.生产管理4X4 = tmpT.生产管理4X4;
                经营记录.订单交货4X4 = tmpT.订单交货4X4;
                经营记录.出售厂房4X4 = tmpT.出售厂房4X4;
                经营记录.产品研发4X4 = tmpT.产品研发4X4;
                经营记录.市场开拓4 = tmpT.市场开拓4;
                经营记录.相关认证4 = tmpT.相关认证4;
                经营记录.财务报表4 = tmpT.财务报表4;
                // Block 5 begins here, with the same field order.
                经营记录.广告业务5 = tmpT.广告业务5;
                经营记录.订货会5 = tmpT.订货会5; ;
                经营记录.长期贷款5 = tmpT.长期贷款5;
                经营记录.短期贷款1X5 = tmpT.短期贷款1X5;
                经营记录.原料订单1X5 = tmpT.原料订单1X5;
                经营记录.购买厂房1X5 = tmpT.购买厂房1X5;
                经营记录.生产管理1X5 = tmpT.生产管理1X5;
                经营记录.订单交货1X5 = tmpT.订单交货1X5;
                经营记录.出售厂房1X5 = tmpT.出售厂房1X5;
                经营记录.产品研发1X5 = tmpT.产品研发1X5;
                经营记录.短期贷款2X5 = tmpT.短期贷款2X5;
                经营记录.原料订单2X5 = tmpT.原料订单2X5;
                经营记录.购买厂房2X5 = tmpT.购买厂房2X5;
                经营记录.生产管理2X5 = tmpT.生产管理2X5;
                经营记录.订单交货2X5 = tmpT.订单交货2X5;
                经营记录.出售厂房2X5 = tmpT.出售厂房2X5;
                经营记录.产品研发2X5 = tmpT.产品研发2X5;
                经营记录.短期贷款3X5 = tmpT.短期贷款3X5;
                经营记录.原料订单3X5 = tmpT.原料订单3X5;
                经营记录.购买厂房3X5 = tmpT.购买厂房3X5;
                经营记录.生产管理3X5 = tmpT.生产管理3X5;
                经营记录.订单交货3X5 = tmpT.订单交货3X5;
                经营记录.出售厂房3X5 = tmpT.出售厂房3X5;
                经营记录.产品研发3X5 = tmpT.产品研发3X5;
                经营记录.短期贷款4X5 = tmpT.短期贷款4X5;
                经营记录.原料订单4X5 = tmpT.原料订单4X5;
                经营记录.购买厂房4X5 = tmpT.购买厂房4X5;
                经营记录.生产管理4X5 = tmpT.生产管理4X5;
                经营记录.订单交货4X5 = tmpT.订单交货4X5;
                经营记录.出售厂房4X5 = tmpT.出售厂房4X5;
                经营记录.产品研发4X5 = tmpT.产品研发4X5;
                经营记录.市场开拓5 = tmpT.市场开拓5;
                经营记录.相关认证5 = tmpT.相关认证5;
                经营记录.财务报表5 = tmpT.财务报表5;
                // Block 6 is the last block; its 财务报表6 ends the copy.
                经营记录.广告业务6 = tmpT.广告业务6;
                经营记录.订货会6 = tmpT.订货会6; ;
                经营记录.长期贷款6 = tmpT.长期贷款6;
                经营记录.短期贷款1X6 = tmpT.短期贷款1X6;
                经营记录.原料订单1X6 = tmpT.原料订单1X6;
                经营记录.购买厂房1X6 = tmpT.购买厂房1X6;
                经营记录.生产管理1X6 = tmpT.生产管理1X6;
                经营记录.订单交货1X6 = tmpT.订单交货1X6;
                经营记录.出售厂房1X6 = tmpT.出售厂房1X6;
                经营记录.产品研发1X6 = tmpT.产品研发1X6;
                经营记录.短期贷款2X6 = tmpT.短期贷款2X6;
                经营记录.原料订单2X6 = tmpT.原料订单2X6;
                经营记录.购买厂房2X6 = tmpT.购买厂房2X6;
                经营记录.生产管理2X6 = tmpT.生产管理2X6;
                经营记录.订单交货2X6 = tmpT.订单交货2X6;
                经营记录.出售厂房2X6 = tmpT.出售厂房2X6;
                经营记录.产品研发2X6 = tmpT.产品研发2X6;
                经营记录.短期贷款3X6 = tmpT.短期贷款3X6;
                经营记录.原料订单3X6 = tmpT.原料订单3X6;
                经营记录.购买厂房3X6 = tmpT.购买厂房3X6;
                经营记录.生产管理3X6 = tmpT.生产管理3X6;
                经营记录.订单交货3X6 = tmpT.订单交货3X6;
                经营记录.出售厂房3X6 = tmpT.出售厂房3X6;
                经营记录.产品研发3X6 = tmpT.产品研发3X6;
                经营记录.短期贷款4X6 = tmpT.短期贷款4X6;
                经营记录.原料订单4X6 = tmpT.原料订单4X6;
                经营记录.购买厂房4X6 = tmpT.购买厂房4X6;
                经营记录.生产管理4X6 = tmpT.生产管理4X6;
                经营记录.订单交货4X6 = tmpT.订单交货4X6;
                经营记录.出售厂房4X6 = tmpT.出售厂房4X6;
                经营记录.产品研发4X6 = tmpT.产品研发4X6;
                经营记录.市场开拓6 = tmpT.市场开拓6;
                经营记录.相关认证6 = tmpT.相关认证6;
                经营记录.财务报表6 = tmpT.财务报表6;
            }
            // One commit covers all 经营记录 changes; if the loop matched no source row, this saves
            // nothing.
            p.SaveChanges();
            #endregion
            // This is reached only when every section above has completed.
            z = true;
            return z;
        }
    }
}
