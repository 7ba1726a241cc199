/*
 * Seeds, wipes and exports one player's simulation data, working on two Entity Framework contexts:
 * the shared SandBoardEntities field and a WisdomEntities context created inside each method that
 * needs it. InsertData deserializes a scenario XML file into EntityInitaliztionInfo, saves a new
 * 经营记录 run, writes that run's 序号 into the U1 company row, then stamps every loaded row with the
 * login name and adds it to se in one save. DeleteData reverses this: it reads U1's 企业战略目标 to find
 * the run to remove, then deletes the login's rows from each se table. WriteFileInitData builds
 * the same EntityInitaliztionInfo shape from one fixed template login and writes it out as XML.
 * DeleteData needs the U1 row that InsertData creates, so it can only run after a successful
 * InsertData for that login.
 */
using System;
using System.Data.Objects;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Web;
using System.Xml.XPath;

namespace CALVADOR.SandBoard.Web.BLL
{
    /// <summary>
    /// 备份数据或删除数据的bll层
    /// </summary>
    public class BEntityInitaliztion
    {
        /// <summary>
        /// Every method uses this one context, so any entity added or deleted on it but not yet
        /// saved stays tracked and is written by the next SaveChanges call on the same instance.
        /// </summary>
        private SandBoardEntities se = SandBoardConnection.ReturnSandBoardEntities();

        /// <summary>
        /// 删除由会员名为loginname的所有数据
        /// </summary>
        /// <param name="loginname"></param>
        /// <returns></returns>
        public bool DeleteData(string loginname)
        {
            // success is only set to true just before the return, so the method returns true or
            // throws and never returns false.
            var success = false;
            // db is separate from se, and each context is saved on its own, so the 经营记录 deletion
            // is already committed if the later se save throws.
            WisdomEntities db = new WisdomEntities();

            // The "0" prefix makes a null or empty 企业战略目标 parse as 0, so no 经营记录 row matches and
            // nothing is deleted from db. First() throws if this login has no 公司信息 row for U1.
            // InsertData stores the new 经营记录 序号 in U1's 企业战略目标, so this reads back the id of the
            // player's own run.
            var id = Convert.ToInt64("0" + (from ds in se.公司信息 where ds.公司编号.ToUpper() == "U1" && ds.登录名 == loginname select ds).First().企业战略目标);
            // Only a run still under year 6 is deleted. A finished run (经营年度 6) is kept, so it
            // stays in the pool that InsertData ranks by 分数.
            var data = from ds in db.经营记录 where ds.序号 == id && ds.经营年度 < 6 select ds;
            foreach (var item in data)
            {
                // DeleteObject only marks the entity; the row is removed when db.SaveChanges runs.
                db.DeleteObject(item);
            }
            db.SaveChanges();

            ///查找经营者名下的所有记录并删除
            var result = from ds in se.T利润表 where ds.登录名 == loginname select ds;
            // 删除T利润表
            foreach (var item in result)
            {
                // All deletions on se from here on are only marked, and the single se.SaveChanges
                // at the end writes them together.
                se.DeleteObject(item);
            }
            // 删除T资产负债表
            var balanceResult = from ds in se.T资产负债表 where ds.登录名 == loginname select ds;
            foreach (var item in balanceResult)
            {
                se.DeleteObject(item);
            }
            // 删除T综合费用明细表
            var expenseResult = from ds in se.T综合费用明细表 where ds.登录名 == loginname select ds;
            foreach (var item in expenseResult)
            {
                se.DeleteObject(item);
            }
            // 删除贷款融资表
            var loanResult = from ds in se.贷款融资 where ds.登录名 == loginname select ds;
            foreach (var item in loanResult)
            {
                se.DeleteObject(item);
            }

            // 公司
            var result2 = from ds in se.公司信息 where ds.登录名 == loginname select ds;
            foreach (var item in result2)
            {
                se.DeleteObject(item);
            }
            // 公司业务标志信息
            var result3 = from ds in se.公司业务标志信息 where ds.登录名 == loginname select ds;
            foreach (var item in result3)
            {
                se.DeleteObject(item);
            }
            // 公司员工表
            var result4 = from ds in se.公司员工表 where ds.登录名 == loginname select ds;
            foreach (var item in result4)
            {
                se.DeleteObject(item);
            }
            // 生产线记录
            var result5 = from ds in se.生产线记录 where ds.登录名 == loginname select ds;
            foreach (var item in result5)
            {
                se.DeleteObject(item);
            }
            // 记录产成品
            var result6 = from ds in se.记录产成品 where ds.登录名 == loginname select ds;
            foreach (var item in result6)
            {
                se.DeleteObject(item);
            }
            // 记录费用
            var result7 = from ds in se.记录费用 where ds.登录名 == loginname select ds;
            foreach (var item in result7)
            {
                se.DeleteObject(item);
            }
            // 记录现金
            var result8 = from ds in se.记录现金 where ds.登录名 == loginname select ds;
            foreach (var item in result8)
            {
                se.DeleteObject(item);
            }
            // 记录原材料
            var result9 = from ds in se.记录原材料 where ds.登录名 == loginname select ds;
            foreach (var item in result9)
            {
                se.DeleteObject(item);
            }
            // 记录租金
            var result10 = from ds in se.记录租金 where ds.登录名 == loginname select ds;
            foreach (var item in result10)
            {
                se.DeleteObject(item);
            }
            // 市场订单
            var result11 = from ds in se.市场订单 where ds.登录名 == loginname select ds;
            foreach (var item in result11)
            {
                se.DeleteObject(item);
            }
            // 记录其他收支
            var result12 = from ds in se.记录其他收支 where ds.登录名 == loginname select ds;
            foreach (var item in result12)
            {
                se.DeleteObject(item);
            }
            // 记录厂房
            var result13 = from ds in se.记录厂房 where ds.登录名 == loginname select ds;
            foreach (var item in result13)
            {
                se.DeleteObject(item);
            }
            // 记录研发
            var result14 = from ds in se.记录研发 where ds.登录名 == loginname select ds;
            foreach (var item in result14)
            {
                se.DeleteObject(item);
            }
            // 记录应收账款
            var result15 = from ds in se.记录应收账款 where ds.登录名 == loginname select ds;
            foreach (var item in result15)
            {
                se.DeleteObject(item);
            }
            // 记录罚分
            var result16 = from ds in se.记录罚分 where ds.登录名 == loginname select ds;
            foreach (var item in result16)
            {
                se.DeleteObject(item);
            }
            // 记录应付账款
            var result17 = from ds in se.记录应付账款 where ds.登录名 == loginname select ds;
            foreach (var item in result17)
            {
                se.DeleteObject(item);
            }
            // 广告费
            var result18 = from ds in se.广告费 where ds.登录名 == loginname select ds;
            foreach (var item in result18)
            {
                se.DeleteObject(item);
            }
            // 市场预测
            var result19 = from ds in se.市场预测 where ds.登录名 == loginname select ds;
            foreach (var item in result19)
            {
                se.DeleteObject(item);
            }
            // 违约情况
            var result20 = from ds in se.违约情况 where ds.登录名 == loginname select ds;
            foreach (var item in result20)
            {
                se.DeleteObject(item);
            }
            // 项目开发
            var result21 = from ds in se.项目开发 where ds.登录名 == loginname select ds;
            foreach (var item in result21)
            {
                se.DeleteObject(item);
            }
            // 原材料业务
            var result22 = from ds in se.原材料业务 where ds.登录名 == loginname select ds;
            foreach (var item in result22)
            {
                se.DeleteObject(item);
            }
            // 日志
            var result23 = from ds in se.日志 where ds.登录名 == loginname select ds;
            foreach (var item in result23)
            {
                se.DeleteObject(item);
            }
            // 市场竞单辅助
            var result24 = from ds in se.市场竞单辅助 where ds.登录名 == loginname select ds;
            foreach (var item in result24)
            {
                se.DeleteObject(item);
            }
            // 市场竞单池
            var result25 = from ds in se.市场竞单池 where ds.登录名 == loginname select ds;
            foreach (var item in result25)
            {
                se.DeleteObject(item);
            }

            // 广告_竞单池排名
            var result26 = from ds in se.广告_竞单池排名 where ds.登录名 == loginname select ds;
            foreach (var item in result26)
            {
                se.DeleteObject(item);
            }
            // One ObjectContext save covers all of these tables and runs in a single transaction,
            // so either every marked row is removed or none is.
            se.SaveChanges();
            success = true;
            return success;
        }

        #region 导出所有登录名为loginname的用户的记录信息
        /// <summary>
        /// 为登录名为loginname的用户导入初始化数据
        /// </summary>
        /// <param name="v赛区说明"></param>
        /// <param name="loginname"></param>
        /// <returns></returns>
        public bool InsertData(string v赛区说明, string loginname,string v公司编号)
        {
            
            // As in DeleteData, the result is true on success and any failure surfaces as an
            // exception, because the finally block is empty.
            var success = false;
            FileStream fs = null;
            try
            {
                // v模式 is the mode written to the new 经营记录. Only 创业 changes it; 超手工, 初级, 中级 and 高级
                // are all recorded as 教学.
                var v模式 = "教学";
                // The serializer expects the same EntityInitaliztionInfo layout that
                // WriteFileInitData produces.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(EntityInitaliztionInfo));
                // Any v赛区说明 not matched below, 教学 among them, loads this default file.
                var filename = "InitializtionData.xml";
                if (v赛区说明 == "超手工")
                {
                    filename = "InitializtionData-超手工.xml";
                }
                if (v赛区说明 == "创业")
                {
                    v模式 = "创业";
                    filename = "InitializtionData-创业.xml";
                }

                // Example: "中级" loads "InitializtionData-中级.xml", and v赛区说明 is then set to 教学.
                if (v赛区说明 == "初级" || v赛区说明 == "中级" || v赛区说明 == "高级")
                {
                    filename = "InitializtionData-" + v赛区说明 + ".xml";
                    // The file name was already fixed with the original level; the run is stored
                    // and ranked under v模式, 教学.
                    v赛区说明 = "教学";
                }

                // MapPath("../") resolves against the current request's path, so this needs a live
                // HttpContext and looks for the file one level above the requesting page.
                fs = new FileStream(HttpContext.Current.Server.MapPath("../") + "\\" + filename, FileMode.Open, FileAccess.Read);
                var entityInitaliztionInfo = xmlSerializer.Deserialize(fs) as EntityInitaliztionInfo;
                fs.Close();

                ///增加经营记录
                WisdomEntities we = new WisdomEntities();
                经营记录 jy = new 经营记录();
                jy.经营者 = loginname;
                jy.模式 = v模式;
                jy.经营年度 = 0;
                // The run is saved at once so that the database assigns its 序号 before the query
                // below reads it.
                we.AddTo经营记录(jy);
                we.SaveChanges();
                // This takes the largest 序号 among the login's runs. That is the row just saved
                // when 序号 grows with each insert.
                var id = (from ds in we.经营记录 where ds.经营者 == loginname select ds).OrderByDescending(ds => ds.序号).First().序号;
                // enter is never changed, so every `enter == ""` test below is true and rows for
                // all companies are added, not only v公司编号's.
                var enter = "";
                ///第一次插入数据时还没有记录，要先添加下记录，并通过获取其最后一条的记录的id来插入其它记录
                long[] ids = new long[6];
                // Finished runs (经营年度 == 6) in the mode the new run is stored under, best 分数 first,
                // so every scenario but 创业 ranks against 教学 runs.
                var data = (from ds in we.经营记录 where ds.模式 == v模式 && ds.经营年度 == 6 select ds).OrderByDescending(ds => ds.分数).ToList();

                // i fills ids from slot 0; it is separate from d, which later reads the slots back
                // out.
                var i = 0;
                // Slots 0 to 4 get the top five ids, as far as there are finished runs, and slot 5
                // stays 0.
                for (var b = 0; b < 5 && b < data.Count; b++)
                {
                    ids[i++] = data[b].序号;
                }

                ///插入其它记录
                int d = 0;
                // S1 rows are the only ones dropped by company here; no other table filters out
                // S1.
                foreach (var item in entityInitaliztionInfo.app公司信息.Where(ds => ds.公司编号 != "S1"))//排除销售中心
                {
                    item.登录名 = loginname;
                   
                    // While enter is "", this is true for every company, so the v公司编号 comparison
                    // has no effect.
                    if (item.公司编号 == v公司编号 || enter == "")//排"超手工"全部赛区
                    {
                        if (item.公司编号 == "U1")
                        {
                            // DeleteData reads this value back through Convert.ToInt64 to find the
                            // run to delete.
                            item.企业战略目标 = id.ToString();
                        }
                        else
                        {
                            // Non-U1 companies take ids in file order. With ids [a,b,c,d,e,0], the
                            // first five get the top five runs and a sixth gets 0; a seventh would
                            // overrun the array. A company with no finished run left gets "".
                            item.企业战略目标 = d < data.Count ? ids[d++].ToString() : "";
                        }
                        // AddTo only queues the insert on se; nothing is written until the
                        // SaveChanges after the last loop.
                        this.se.AddTo公司信息(item);
                    }
                }

                foreach (var item in entityInitaliztionInfo.app公司业务标志信息)
                {
                    // This table is matched on 公司名称 against the company code, unlike the 公司 or
                    // 公司编号 columns used elsewhere.
                    if (item.公司名称 == v公司编号 || enter == "")//排"超手工"全部赛区
                    {
                        item.登录名 = loginname;
                        this.se.AddTo公司业务标志信息(item);
                    }
                }
                
                foreach (var item in entityInitaliztionInfo.app公司员工表)
                {
                    if (item.公司编号 == v公司编号 || enter == "")//排"超手工"全部赛区
                    {
                        item.登录名 = loginname;
                        this.se.AddTo公司员工表(item);
                    }

                }

                foreach (var item in entityInitaliztionInfo.app广告费)
                {
                    if (item.公司 == v公司编号 || enter == "")//排"超手工"全部赛区
                    {
                        item.登录名 = loginname;
                        this.se.AddTo广告费(item);
                    }
                }

                foreach (var item in entityInitaliztionInfo.appT资产负债表)
                {
                    if (item.公司名称 == v公司编号 || enter == "")//排"超手工"全部赛区
                    {
                        item.登录名 = loginname;
                        this.se.AddToT资产负债表(item);
                    }
                }

                foreach (var item in entityInitaliztionInfo.app记录产成品)
                {
                    if (item.公司 == v公司编号 || enter == "")//排"超手工"全部赛区
                    {
                        item.登录名 = loginname;
                        this.se.AddTo记录产成品(item);
                    }
                }

                foreach (var item in entityInitaliztionInfo.app记录厂房)
                {
                    if (item.公司 == v公司编号 || enter == "")//排"超手工"全部赛区
                    {
                        item.登录名 = loginname;
                        this.se.AddTo记录厂房(item);
                    }
                }
                foreach (var item in entityInitaliztionInfo.app记录现金)
                {
                    if (item.公司 == v公司编号 || enter == "")//排"超手工"全部赛区
                    {
                        item.登录名 = loginname;
                        this.se.AddTo记录现金(item);
                    }
                }

                foreach (var item in entityInitaliztionInfo.app记录研发)
                {
                    if (item.公司 == v公司编号 || enter == "")//排"超手工"全部赛区
                    {
                        item.登录名 = loginname;
                        this.se.AddTo记录研发(item);
                    }
                }

                foreach (var item in entityInitaliztionInfo.app记录应收账款)
                {
                    if (item.公司 == v公司编号 || enter == "")//排"超手工"全部赛区
                    {
                        item.登录名 = loginname;
                        this.se.AddTo记录应收账款(item);
                    }
                }

                foreach (var item in entityInitaliztionInfo.app记录原材料)
                {
                    if (item.公司 == v公司编号 || enter == "")//排"超手工"全部赛区
                    {
                        item.登录名 = loginname;
                        this.se.AddTo记录原材料(item);
                    }
                }

                foreach (var item in entityInitaliztionInfo.app生产线记录)
                {
                    if (item.公司 == v公司编号 || enter == "")//排"超手工"全部赛区
                    {
                        item.登录名 = loginname;
                        this.se.AddTo生产线记录(item);
                    }
                }

                // 市场竞单辅助, 市场预测 and 市场订单 have no company test at all, so every row in the file is
                // added for the login.
                foreach (var item in entityInitaliztionInfo.app市场竞单辅助)
                {
                    item.登录名 = loginname;
                    this.se.AddTo市场竞单辅助(item);
                }

                foreach (var item in entityInitaliztionInfo.app市场预测)
                {
                    item.登录名 = loginname;
                    this.se.AddTo市场预测(item);
                }

                foreach (var item in entityInitaliztionInfo.app市场订单)
                {
                    item.登录名 = loginname;
                    this.se.AddTo市场订单(item);
                }

                foreach (var item in entityInitaliztionInfo.app原材料业务)
                {
                    // 原材料业务 is matched on 下单公司 and 贷款融资 below on 贷款公司.
                    if (item.下单公司 == v公司编号 || enter == "")//排"超手工"全部赛区
                    {
                        item.登录名 = loginname;
                        this.se.AddTo原材料业务(item);
                    }
                }

                foreach (var item in entityInitaliztionInfo.app贷款融资)
                {
                    if (item.贷款公司 == v公司编号 || enter == "")//排"超手工"全部赛区
                    {
                        item.登录名 = loginname;
                        this.se.AddTo贷款融资(item);
                    }

                }
                // If this save throws, the 经营记录 row saved earlier through we remains, and the
                // queued entities stay tracked on se.
                this.se.SaveChanges();

                success = true;
            }
            finally
            {
            }

            return success;
        }

        /// <summary>
        /// 备份数据到文件中
        /// </summary>
        /// <returns></returns>
        public string WriteFileInitData()
        {
            // Fills the same 17 lists that InsertData reads, so the result can be read back by the
            // same serializer.
            var entityInitaliztionInfo = new EntityInitaliztionInfo();
            // Only this template login's rows are exported; other players' rows are ignored.
            var admin = "admin@163.com";
            entityInitaliztionInfo.appT资产负债表 = (from ds in this.se.T资产负债表 where ds.登录名 == admin select ds).ToList();
            entityInitaliztionInfo.app公司信息 = (from ds in this.se.公司信息 where ds.登录名 == admin select ds).ToList();
            entityInitaliztionInfo.app公司业务标志信息 = (from ds in this.se.公司业务标志信息 where ds.登录名 == admin select ds).ToList();
            entityInitaliztionInfo.app公司员工表 = (from ds in this.se.公司员工表 where ds.登录名 == admin select ds).ToList();
            entityInitaliztionInfo.app生产线记录 = (from ds in this.se.生产线记录 where ds.登录名 == admin select ds).ToList();
            entityInitaliztionInfo.app记录产成品 = (from ds in this.se.记录产成品 where ds.登录名 == admin select ds).ToList();
            entityInitaliztionInfo.app记录现金 = (from ds in this.se.记录现金 where ds.登录名 == admin select ds).ToList();
            entityInitaliztionInfo.app记录原材料 = (from ds in this.se.记录原材料 where ds.登录名 == admin select ds).ToList();
            entityInitaliztionInfo.app市场订单 = (from ds in this.se.市场订单 where ds.登录名 == admin select ds).ToList();
            entityInitaliztionInfo.app市场预测 = (from ds in this.se.市场预测 where ds.登录名 == admin select ds).ToList();
            entityInitaliztionInfo.app记录厂房 = (from ds in this.se.记录厂房 where ds.登录名 == admin select ds).ToList();
            entityInitaliztionInfo.app记录研发 = (from ds in this.se.记录研发 where ds.登录名 == admin select ds).ToList();
            entityInitaliztionInfo.app记录应收账款 = (from ds in this.se.记录应收账款 where ds.登录名 == admin select ds).ToList();
            entityInitaliztionInfo.app广告费 = (from ds in this.se.广告费 where ds.登录名 == admin select ds).ToList();
            entityInitaliztionInfo.app原材料业务 = (from ds in this.se.原材料业务 where ds.登录名 == admin select ds).ToList();
            entityInitaliztionInfo.app市场竞单辅助 = (from ds in this.se.市场竞单辅助 where ds.登录名 == admin select ds).ToList();
            entityInitaliztionInfo.app贷款融资 = (from ds in this.se.贷款融资 where ds.登录名 == admin select ds).ToList();
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(EntityInitaliztionInfo));
            StringBuilder xmlText = new StringBuilder();
            // The serializer writes into xmlText through this StringWriter, so the whole document
            // is built in memory before parsing.
            TextWriter tw = new StringWriter(xmlText);
            xmlSerializer.Serialize(tw, entityInitaliztionInfo);

            var xmd = new XmlDocument();
            xmd.LoadXml(xmlText.ToString());
            // ChildNodes[0] is the XML declaration, so [1] is the root; each root child is one
            // list, and each of its children is one entity.
            foreach (XmlNode childNode in xmd.ChildNodes[1].ChildNodes)
            {
                XmlElement XEL0 = (XmlElement)childNode;
                foreach (XmlNode childNode2 in XEL0.ChildNodes)
                {
                    XmlElement XEL = (XmlElement)childNode2;
                    // Drops the first child node of each entity element, whatever the serializer
                    // wrote first for that type, so the saved file no longer carries that node.
                    XEL.RemoveChild(XEL.ChildNodes[0]);
                }
            }

            // A leading slash maps from the web site root, while InsertData opens fixed names
            // relative to the request, so the file must be renamed before InsertData can load it.
            // hh is the 12-hour clock, so 2 a.m. and 2 p.m. both give 02.
            var url = HttpContext.Current.Server.MapPath("/InitializtionData" + DateTime.Now.ToString("yyyyMMddhhmmss") + ".xml");
            xmd.Save(url);
            // The caller gets the physical path of the file written.
            return url;
        }
        #endregion
        /// <summary>
        /// 通过登录名获得利润表的记录数
        /// </summary>
        /// <param name="loginname">登录名</param>
        /// <returns></returns>
        public int getIdbyusername(string loginname)
        {
            // This counts T利润表 rows for the login rather than looking up an id; a login with no
            // rows gives 0.
            var data = from ds in se.T利润表 where ds.登录名 == loginname select ds;
            return data.Count();
        }
    }
}
