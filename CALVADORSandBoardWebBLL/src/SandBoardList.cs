/*
 * Loads everything one login needs from the SandBoard database into a single EntityList, and turns
 * any object into a compressed byte stream. GetAllData first creates starting data when the login
 * has no company row, then derives the current year from the company's time counter. It builds
 * opening snapshots from template rows plus copies of the company's current records, loads the
 * login's own tables and every shared rule table, and adds 经营记录 rows fetched from a second
 * context. SerializerCompress serializes with DataContractSerializer and deflates the bytes;
 * neither method calls the other.
 */
namespace CALVADOR.SandBoard.Web.BLL
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;
    using ICSharpCode.SharpZipLib.Zip.Compression;
    using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

    /// <summary>
    /// Holds no fields, so each call opens and disposes its own contexts and calls share no state.
    /// </summary>
    public class SandBoardList
    {
        /// <summary>
        /// Returns one EntityList for the login: opening snapshots, the login's own rows, every
        /// rule table, and linked 经营记录 rows. v赛区说明 is used only when starting data must be
        /// inserted. v公司编号 also selects whose records are copied into the snapshots.
        /// </summary>
        public EntityList GetAllData(string v赛区说明, string loginname, string v公司编号)
        {

            // i年度 is the current year, sPre年度 the previous year as text, and s the year before
            // that as text.
            int i年度;
            string sPre年度, s;

            using (SandBoardEntities db = SandBoardConnection.ReturnSandBoardEntities())
            {
                EntityList list = new EntityList();
                #region 初始化数据

                // A login with no company row gets its starting data inserted through InsertData
                // with the same three arguments, before any read below.
                if (!((from ds in db.公司信息 where (ds.登录名 == loginname) select ds).Count() > 0))
                {
                    new BEntityInitaliztion().InsertData(v赛区说明, loginname, v公司编号);
                }
                #endregion

                // The default year "1" stays only if there is still no company row after the
                // insert.
                string v年 = "1";
                if ((from ds in db.公司信息 where (ds.登录名 == loginname) select ds).Count() > 0)
                {
                    // 当前时间 is parsed as an integer, divided by 4 with integer division, and then 1
                    // is added, so 0 to 3 give year 1 and 4 to 7 give year 2; for example, "6"
                    // gives 6 / 4 + 1 = 2. First takes the first matching row, and int.Parse
                    // throws FormatException on non-numeric text.
                    v年 = (int.Parse((from ds in db.公司信息 where (ds.登录名 == loginname) select ds).First().当前时间) / 4 + 1).ToString();
                }

                i年度 = int.Parse(v年);
                int num;
                // For year 2, num is 1 and s is "0"; for year 1 they are 0 and "-1".
                num = int.Parse(v年) - 1;
                sPre年度 = num.ToString();
                s = (num - 1).ToString();

                #region 确定初始时间
                // Receivables are narrowed by company, login and the two prior years; the other
                // snapshots below are narrowed by company and login only.
                // The template rows of company U100 form the base of this snapshot list, and a
                // copy of the participant's record is appended.
                list.app期初_记录应收账款 = (from ds in db.期初_记录应收账款
                                        where ds.公司 == "U100"
                                        select ds).ToList<期初_记录应收账款>();
                // Every copied receivable gets 年度 set to the previous year, even rows whose 年 held
                // the year before that. 季 is stored in 季度, and the copies are appended after the
                // template rows.
                foreach (记录应收账款 记录应收账款量 in (from ds in db.记录应收账款
                                                 where (ds.公司 == v公司编号) && (ds.登录名 == loginname) && (ds.年 == sPre年度 || ds.年 == s)
                                                 select ds))
                {
                    期初_记录应收账款 item = new 期初_记录应收账款();
                    item.公司 = 记录应收账款量.公司;
                    item.年度 = sPre年度;
                    item.季度 = 记录应收账款量.季;
                    item.应收账款数量 = 记录应收账款量.应收账款数量;
                    item.应收账款期数 = 记录应收账款量.应收账款期数;
                    item.到期日 = 记录应收账款量.到期日;
                    item.贴现完毕 = 记录应收账款量.贴现完毕;
                    item.初始数量 = 记录应收账款量.初始数量;
                    item.来自订单 = 记录应收账款量.来自订单;
                    item.登录名 = 记录应收账款量.登录名;
                    list.app期初_记录应收账款.Add(item);
                }
                list.app期初_生产线记录 = (from ds in db.期初_生产线记录
                                    where ds.公司 == "U100"
                                    select ds).ToList<期初_生产线记录>();
                // ToList loads the rows into memory before the loop adds copies. Each copy takes
                // the integer previous year num as 年度, while receivables use the string form.
                foreach (生产线记录 生产线记录量 in (from ds in db.生产线记录
                                                where (ds.公司 == v公司编号) && (ds.登录名 == loginname)
                                                select ds).ToList<生产线记录>())
                {
                    期初_生产线记录 item = new 期初_生产线记录();
                    item.年度 = num;
                    item.公司 = 生产线记录量.公司;
                    item.生产线编号 = 生产线记录量.生产线编号;
                    item.生产线状态 = 生产线记录量.生产线状态;
                    item.净值 = 生产线记录量.净值;
                    item.标识 = 生产线记录量.标识;
                    item.建成时间 = 生产线记录量.建成时间;
                    item.登录名 = 生产线记录量.登录名;
                    list.app期初_生产线记录.Add(item);
                }
                list.app期初_记录厂房 = (from ds in db.期初_记录厂房
                                   where ds.公司 == "U100"
                                   select ds).ToList<期初_记录厂房>();
                // Both the large and small plant state and mode are copied, each stamped with year
                // num.
                foreach (记录厂房 记录厂房量 in (from ds in db.记录厂房
                                            where (ds.公司 == v公司编号) && (ds.登录名 == loginname)
                                            select ds).ToList<记录厂房>())
                {
                    期初_记录厂房 item = new 期初_记录厂房();
                    item.年度 = num;
                    item.公司 = 记录厂房量.公司;
                    item.大厂房状态 = 记录厂房量.大厂房状态;
                    item.大厂房方式 = 记录厂房量.大厂房方式;
                    item.小厂房状态 = 记录厂房量.小厂房状态;
                    item.小厂房方式 = 记录厂房量.小厂房方式;
                    item.登录名 = 记录厂房量.登录名;
                    list.app期初_记录厂房.Add(item);
                }
                list.app期初_原材料业务 = (from ds in db.期初_原材料业务
                                    where ds.下单公司 == "U100"
                                    select ds).ToList<期初_原材料业务>();
                // Raw-material orders are narrowed by ordering company and by order time, not by
                // login. 下单时间 must fall in the current year's four quarters, (i年度 - 1) * 4 < t <=
                // i年度 * 4, which is 5 to 8 for year 2.
                foreach (原材料业务 原材料业务量 in (from ds in db.原材料业务
                                              where (ds.下单公司 == v公司编号) && ((ds.下单时间 <= (i年度 * 4)) && (ds.下单时间 > ((i年度 - 1) * 4)))
                                              select ds).ToList<原材料业务>())
                {
                    期初_原材料业务 item = new 期初_原材料业务();
                    item.年度 = num;
                    item.下单公司 = 原材料业务量.下单公司;
                    item.材料名称 = 原材料业务量.材料名称;
                    item.数量 = 原材料业务量.数量;
                    item.下单时间 = 原材料业务量.下单时间;
                    item.到期时间 = 原材料业务量.到期时间;
                    item.完毕标志 = 原材料业务量.完毕标志;
                    item.方式 = 原材料业务量.方式;
                    item.登录名 = 原材料业务量.登录名;
                    list.app期初_原材料业务.Add(item);
                }
                list.app期初_记录原材料 = (from ds in db.期初_记录原材料
                                    where ds.公司 == "U100"
                                    select ds).ToList<期初_记录原材料>();
                // Raw-material stock R1 to R4 is copied per row, stamped with year num.
                foreach (记录原材料 记录原材料量 in (from ds in db.记录原材料
                                              where (ds.公司 == v公司编号) && (ds.登录名 == loginname)
                                              select ds).ToList<记录原材料>())
                {
                    期初_记录原材料 item = new 期初_记录原材料();
                    item.年度 = num;
                    item.公司 = 记录原材料量.公司;
                    item.R1库存 = 记录原材料量.R1库存;
                    item.R2库存 = 记录原材料量.R2库存;
                    item.R3库存 = 记录原材料量.R3库存;
                    item.R4库存 = 记录原材料量.R4库存;
                    item.登录名 = 记录原材料量.登录名;
                    list.app期初_记录原材料.Add(item);
                }
                list.app期初_记录产成品 = (from ds in db.期初_记录产成品
                                    where ds.公司 == "U100"
                                    select ds).ToList<期初_记录产成品>();
                // Finished-goods stock P1 to P4 is copied per row, stamped with year num.
                foreach (记录产成品 记录产成品量 in (from ds in db.记录产成品
                                              where (ds.公司 == v公司编号) && (ds.登录名 == loginname)
                                              select ds).ToList<记录产成品>())
                {
                    期初_记录产成品 item = new 期初_记录产成品();
                    item.年度 = num;
                    item.公司 = 记录产成品量.公司;
                    item.P1库存 = 记录产成品量.P1库存;
                    item.P2库存 = 记录产成品量.P2库存;
                    item.P3库存 = 记录产成品量.P3库存;
                    item.P4库存 = 记录产成品量.P4库存;
                    item.登录名 = 记录产成品量.登录名;
                    list.app期初_记录产成品.Add(item);
                }
                #endregion
                #region 数据传送
                // Each per-login query takes all rows whose 登录名 equals loginname, with no year or
                // company filter.
                list.appT利润表 = (from ds in db.T利润表
                              where ds.登录名 == loginname
                              select ds).ToList<T利润表>();
                list.appT资产负债表 = (from ds in db.T资产负债表
                                where ds.登录名 == loginname
                                select ds).ToList<T资产负债表>();
                list.appT综合费用明细表 = (from ds in db.T综合费用明细表
                                  where ds.登录名 == loginname
                                  select ds).ToList<T综合费用明细表>();
                list.app贷款融资 = (from ds in db.贷款融资
                               where ds.登录名 == loginname
                               select ds).ToList<贷款融资>();
                list.app公司信息 = (from ds in db.公司信息
                               where ds.登录名 == loginname
                               select ds).ToList<公司信息>();
                list.app公司业务标志信息 = (from ds in db.公司业务标志信息
                                    where ds.登录名 == loginname
                                    select ds).ToList<公司业务标志信息>();
                list.app公司员工表 = (from ds in db.公司员工表
                                where ds.登录名 == loginname
                                select ds).ToList<公司员工表>();
                // Rule tables are shared by all logins and loaded whole.
                list.app规则库_产品研发 = db.规则库_产品研发.ToList<规则库_产品研发>();
                list.app规则库_分数 = db.规则库_分数.ToList<规则库_分数>();
                list.app规则库_功能可视化 = db.规则库_功能可视化.ToList<规则库_功能可视化>();
                list.app规则库_厂房 = db.规则库_厂房.ToList<规则库_厂房>();
                list.app规则库_原材料 = db.规则库_原材料.ToList<规则库_原材料>();
                list.app规则库_市场开拓 = db.规则库_市场开拓.ToList<规则库_市场开拓>();
                list.app规则库_折旧 = db.规则库_折旧.ToList<规则库_折旧>();
                list.app规则库_生产线 = db.规则库_生产线.ToList<规则库_生产线>();
                list.app规则库_紧急采购 = db.规则库_紧急采购.ToList<规则库_紧急采购>();
                list.app规则库_融资1 = db.规则库_融资1.ToList<规则库_融资1>();
                list.app规则库_融资2 = db.规则库_融资2.ToList<规则库_融资2>();
                list.app规则库_融资3 = db.规则库_融资3.ToList<规则库_融资3>();
                list.app规则库_融资4 = db.规则库_融资4.ToList<规则库_融资4>();
                list.app规则库_计时 = db.规则库_计时.ToList<规则库_计时>();
                list.app规则库_资格认证 = db.规则库_资格认证.ToList<规则库_资格认证>();
                list.app规则库_重要参数 = db.规则库_重要参数.ToList<规则库_重要参数>();
                list.app生产线规则 = db.生产线规则.ToList<生产线规则>();
                list.app生产线记录 = (from ds in db.生产线记录
                                where ds.登录名 == loginname
                                select ds).ToList<生产线记录>();
                list.app生产线样本 = db.生产线样本.ToList<生产线样本>();
                list.app搜索后继生产线 = db.搜索后继生产线.ToList<搜索后继生产线>();
                list.app记录产成品 = (from ds in db.记录产成品
                                where ds.登录名 == loginname
                                select ds).ToList<记录产成品>();
                list.app记录费用 = (from ds in db.记录费用
                                where ds.登录名 == loginname
                                select ds).ToList<记录费用>();
                list.app记录现金 = (from ds in db.记录现金
                                where ds.登录名 == loginname
                                select ds).ToList<记录现金>();
                list.app记录原材料 = (from ds in db.记录原材料
                                where ds.登录名 == loginname
                                select ds).ToList<记录原材料>();
                list.app记录租金 = (from ds in db.记录租金
                                where ds.登录名 == loginname
                                select ds).ToList<记录租金>();
                list.app市场订单 = (from ds in db.市场订单
                                where ds.登录名 == loginname
                                select ds).ToList<市场订单>();
                list.app记录其他收支 = (from ds in db.记录其他收支
                                where ds.登录名 == loginname
                                select ds).ToList<记录其他收支>();
                list.app记录厂房 = (from ds in db.记录厂房
                                where ds.登录名 == loginname
                                select ds).ToList<记录厂房>();
                list.app记录研发 = (from ds in db.记录研发
                                where ds.登录名 == loginname
                                select ds).ToList<记录研发>();
                list.app记录应收账款 = (from ds in db.记录应收账款
                                where ds.登录名 == loginname
                                select ds).ToList<记录应收账款>();
                list.app记录罚分 = (from ds in db.记录罚分
                                where ds.登录名 == loginname
                                select ds).ToList<记录罚分>();
                // The list is cleared right after loading, so the caller receives it empty. The
                // same happens to 市场竞单秩序 and 广告_竞单池排名 below.
                list.app记录罚分.Clear();
                list.app记录应付账款 = (from ds in db.记录应付账款
                                where ds.登录名 == loginname
                                select ds).ToList<记录应付账款>();
                list.app广告费 = (from ds in db.广告费
                              where ds.登录名 == loginname
                              select ds).ToList<广告费>();
                list.app市场预测 = (from ds in db.市场预测
                                where ds.登录名 == loginname
                                select ds).ToList<市场预测>();
                list.app违约情况 = (from ds in db.违约情况
                                where ds.登录名 == loginname
                                select ds).ToList<违约情况>();
                list.app项目开发 = (from ds in db.项目开发
                                where ds.登录名 == loginname
                                select ds).ToList<项目开发>();
                list.app业务链 = db.业务链.ToList<业务链>();
                list.app原材料业务 = (from ds in db.原材料业务
                                where ds.登录名 == loginname
                                select ds).ToList<原材料业务>();
                list.app日志 = (from ds in db.日志
                              where ds.登录名 == loginname
                              select ds).ToList<日志>();
                list.app市场竞单秩序 = (from ds in db.市场竞单秩序
                                 where ds.登录名 == loginname
                                 select ds).ToList<市场竞单秩序>();
                list.app市场竞单秩序.Clear();
                // Loads the login's rows, then takes the first as a single object. First throws
                // InvalidOperationException when the login has none, which ends the whole call.
                list.app市场竞单辅助 = (from ds in (from ds in db.市场竞单辅助
                                                where ds.登录名 == loginname
                                                select ds).ToList<市场竞单辅助>()
                                   select ds).First<市场竞单辅助>();
                list.app市场竞单池 = (from ds in db.市场竞单池
                                where ds.登录名 == loginname
                                select ds).ToList<市场竞单池>();
                list.app广告_竞单池排名 = (from ds in db.广告_竞单池排名
                                    where ds.登录名 == loginname
                                    select ds).ToList<广告_竞单池排名>();
                list.app广告_竞单池排名.Clear();

                #endregion
                #region 经营记录

                // 经营记录 rows come from a separate WisdomEntities context, opened and disposed while
                // the SandBoard context is still open.
                using (WisdomEntities wisdomEntities = new WisdomEntities())
                {
                    // Starts empty, so a login whose company rows all have an empty 企业战略目标 gets an
                    // empty list rather than null.
                    list.app经营记录 = new List<经营记录>();
                    foreach (公司信息 item in list.app公司信息)
                    {
                        // A non-empty 企业战略目标 is read as the 序号 of a 经营记录 row. Convert.ToInt32
                        // throws FormatException on non-numeric text and turns null into 0. First
                        // throws if no row has that 序号.
                        if (item.企业战略目标 != "")
                        {
                            int id = Convert.ToInt32(item.企业战略目标);
                            经营记录 队列数据 = (from ds in wisdomEntities.经营记录 where ds.序号 == id select ds).First<经营记录>();
                            list.app经营记录.Add(队列数据);
                        }
                    }
                }
                #endregion

                // Returning inside the using disposes the SandBoard context after every list has
                // been materialized.
                return list;
            }

        }





        /// <summary>
        /// Serializes the object to XML bytes for its runtime type, then deflates them with zlib
        /// framing. To read it back, the caller inflates the bytes and deserializes with the same
        /// concrete type. The result is a new MemoryStream at position 0, and a null argument
        /// throws NullReferenceException at GetType.
        /// </summary>
        public Stream SerializerCompress(object CompressData)
        {
            try
            {
                Type AtypeInfo = CompressData.GetType();

                // The serializer is built for the runtime type rather than for object, so the same
                // type must be known when reading back. A type the serializer cannot handle throws
                // here or in WriteObject.
                DataContractSerializer ser = new DataContractSerializer(AtypeInfo);
                MemoryStream ms = new MemoryStream();
                ser.WriteObject(ms, CompressData);
                // ToArray copies the whole written buffer whatever the current Position is.
                byte[] buffer = ms.ToArray();
                MemoryStream outBuffer = new MemoryStream();
                // BEST_COMPRESSION is level 9, the strongest; passing false writes the zlib header and
                // checksum, so the reader must expect them.
                Deflater compressor = new Deflater(Deflater.BEST_COMPRESSION, false);
                Stream compressedzipStream = new DeflaterOutputStream(outBuffer, compressor);
                // The whole serialized payload goes to the compressor in a single write.
                compressedzipStream.Write(buffer, 0, buffer.Length);
                // Closing flushes the last compressed block into outBuffer and closes outBuffer too,
                // so its bytes are handed back in a new stream.
                compressedzipStream.Close();
                // ToArray still works on a closed MemoryStream, and the fresh stream starts at
                // position 0 so it can be read from the start.
                return new MemoryStream(outBuffer.ToArray());


            }
            catch
            {
                // The bare rethrow keeps the original exception and stack trace; nothing is
                // handled or wrapped here.
                throw;
            }
        }
    }
}
