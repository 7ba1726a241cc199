/*
 * Reads, adds and removes rows in fourteen U8 record sets through one entity context held in the
 * field se, with rows selected by a company name and a year value. Each record set has an Insert
 * that queues the given items and saves, a Delete that marks matching rows deleted and saves, and
 * a Get that returns matching rows as a list. InsertU8All, DeleteU8All and GetAllbyU8公司和年度 run the
 * matching per-set method for all fourteen sets. Every Insert and Delete calls SaveChanges on its
 * own, so each set commits separately rather than in one batch.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
namespace CALVADOR.SandBoard.Web.BLL
{
    public class U8
    {
        /// <summary>
        /// Obtained once when the instance is built and reused by every method of this instance.
        /// SaveChanges writes everything still pending on this context, so the count it returns can
        /// include changes queued by another method of this instance that were never saved.
        /// </summary>
        SandBoardEntities se = SandBoardConnection.ReturnSandBoardEntities();
        /// <summary>
        /// 插入入U8相关的所有表
        /// </summary>
        public bool InsertU8All(EntityListU8 info)
        {
            // A null list is skipped, but a non-null empty list still reaches its Insert, which
            // then has nothing new to save and returns false. The order here fixes which set is
            // written first. Each Insert commits before the next one starts, so an exception in a
            // later Insert propagates out with the earlier sets already saved.
            if (info.appU8_记账凭证 != null) U8_记账凭证Insert(info.appU8_记账凭证);
            if (info.appU8_原料采购订单 != null) U8_原料采购订单Insert(info.appU8_原料采购订单);
            if (info.appU8_采购到货单 != null) U8_采购到货单Insert(info.appU8_采购到货单);
            if (info.appU8_采购入库单 != null) U8_采购入库单Insert(info.appU8_采购入库单);
            if (info.appU8_采购发票 != null) U8_采购发票Insert(info.appU8_采购发票);
            if (info.appU8_生产订单 != null) U8_生产订单Insert(info.appU8_生产订单);
            if (info.appU8_材料出库单 != null) U8_材料出库单Insert(info.appU8_材料出库单);
            if (info.appU8_完工入库单 != null) U8_完工入库单Insert(info.appU8_完工入库单);
            if (info.appU8_销售发货单 != null) U8_销售发货单Insert(info.appU8_销售发货单);
            if (info.appU8_销售出库单 != null) U8_销售出库单Insert(info.appU8_销售出库单);
            if (info.appU8_销售发票 != null) U8_销售发票Insert(info.appU8_销售发票);
            if (info.appU8_应收账款 != null) U8_应收账款Insert(info.appU8_应收账款);
            if (info.appU8_固定资产卡片 != null) U8_固定资产卡片Insert(info.appU8_固定资产卡片);
            if (info.appU8_业务检视 != null) U8_业务检视Insert(info.appU8_业务检视);
            // True is returned whatever the individual Insert calls returned, so a false from any
            // set, such as one given an empty list, is not passed on to the caller.
            return true;
        }

        /// <summary>
        /// 删除入U8相关的所有表
        /// </summary>
        public bool DeleteU8All(string companyname, string years)
        {
            // Deletes run in the same set order as InsertU8All and each commits on its own. An
            // exception in one stops the remaining deletes and leaves the earlier deletions saved.
            U8_记账凭证Delete(companyname, years);
            U8_原料采购订单Delete(companyname, years);
            U8_采购到货单Delete(companyname, years);
            U8_采购入库单Delete(companyname, years);
            U8_采购发票Delete(companyname, years);
            U8_生产订单Delete(companyname, years);
            U8_材料出库单Delete(companyname, years);
            U8_完工入库单Delete(companyname, years);
            U8_销售发货单Delete(companyname, years);
            U8_销售出库单Delete(companyname, years);
            U8_销售发票Delete(companyname, years);
            U8_应收账款Delete(companyname, years);
            U8_固定资产卡片Delete(companyname, years);
            U8_业务检视Delete(companyname, years);
            // The per-set results are ignored, so true comes back even when no row matched in any
            // set.
            return true;
        }


        /// <summary>
        /// 查询年度相关的所有元素
        /// </summary>
        public EntityListU8 GetAllbyU8公司和年度(string companyname, string years)
        {
            // Each property is filled by a new U8 instance, not by this one, so every query runs
            // through that instance's own se field and the returned entities are tracked there. A
            // set with no matching rows comes back as an empty list, not null, because each Get
            // ends in ToList.
            EntityListU8 el = new EntityListU8()
            {
                appU8_记账凭证 = new BLL.U8().U8_记账凭证Get公司和年度(companyname, years),
                appU8_原料采购订单 = new BLL.U8().U8_原料采购订单Get公司和年度(companyname, years),
                appU8_采购到货单 = new BLL.U8().U8_采购到货单Get公司和年度(companyname, years),
                appU8_采购入库单 = new BLL.U8().U8_采购入库单Get公司和年度(companyname, years),
                appU8_采购发票 = new BLL.U8().U8_采购发票Get公司和年度(companyname, years),
                appU8_生产订单 = new BLL.U8().U8_生产订单Get公司和年度(companyname, years),
                appU8_材料出库单 = new BLL.U8().U8_材料出库单Get公司和年度(companyname, years),
                appU8_完工入库单 = new BLL.U8().U8_完工入库单Get公司和年度(companyname, years),
                appU8_销售发货单=new BLL.U8().U8_销售发货单Get公司和年度(companyname, years),
                appU8_销售出库单=new BLL.U8().U8_销售出库单Get公司和年度(companyname, years),
                appU8_销售发票=new BLL.U8().U8_销售发票Get公司和年度(companyname, years),
                appU8_应收账款=new BLL.U8().U8_应收账款Get公司和年度(companyname, years),
                appU8_固定资产卡片=new BLL.U8().U8_固定资产卡片Get公司和年度(companyname, years),
                appU8_业务检视=new BLL.U8().U8_业务检视Get公司和年度(companyname, years),
            };
            return el;

        }

        #region 记账凭证

        /// <summary>
        /// Adds every item to the context's 记账凭证 set and then saves once. True means SaveChanges
        /// reported at least one written entity. A null info throws in the foreach before anything
        /// is added.
        /// </summary>
        public bool U8_记账凭证Insert(IList<U8_记账凭证> info)
        {
            bool b = false;
            foreach (var temp in info)
            {
                se.AddToU8_记账凭证(temp);
            }
            // The count covers every change pending on se, not only the items just added. With an
            // empty info the count is 0 and false is returned, unless something else was still
            // pending.
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;
        }



        /// <summary>
        /// Removes every 记账凭证 row whose 公司名称 equals companyname and whose 制单日期 matches years by the
        /// rule below. Returns false when no row matched and nothing else was pending.
        /// </summary>
        public bool U8_记账凭证Delete(string companyname, string years)
        {

            bool b = false;
             
           
            // Substring(1, 1) takes only the single character at index 1 of 制单日期, so years is
            // compared with one character. For a 制单日期 of "a7bc" the value is "7", which matches a
            // years of "7" but never a longer string such as "17".
            var query = se.U8_记账凭证.Where(ds => ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years);
            foreach (var temp in query)
            {
                // Each matching entity is only marked deleted here; nothing reaches the database
                // until the SaveChanges below.
                se.DeleteObject(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;

        }

        /// <summary>
        /// Uses the same company filter and character-at-index-1 filter as the Delete above, so it
        /// returns exactly the rows that Delete would remove. ToList runs the query at once, and
        /// the entities stay tracked by se.
        /// </summary>
        public IList<U8_记账凭证> U8_记账凭证Get公司和年度(string companyname, string years)
        {
            var query = from ds in se.U8_记账凭证
                        where ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years
                        select ds;
            return query.ToList();
        }
        #endregion

        #region 原料采购订单

        /// <summary>
        /// Same pattern as the 记账凭证 Insert: all items are queued on se, one SaveChanges commits
        /// them, and true is returned only for a positive saved count.
        /// </summary>
        public bool U8_原料采购订单Insert(IList<U8_原料采购订单> info)
        {
            bool b = false;
            foreach (var temp in info)
            {
                se.AddToU8_原料采购订单(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;
        }



        public bool U8_原料采购订单Delete(string companyname, string years)
        {

            bool b = false; 
            // Selects rows whose 公司名称 equals companyname and whose 制单日期 has years as its character
            // at index 1, the same filter as the Get below.
            var query = se.U8_原料采购订单.Where(ds => ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years);
            foreach (var temp in query)
            {
                se.DeleteObject(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;

        }

        /// <summary>
        /// Returns the rows that the Delete above would remove for the same arguments, as a list
        /// built at call time.
        /// </summary>
        public IList<U8_原料采购订单> U8_原料采购订单Get公司和年度(string companyname, string years)
        {
            var query = from ds in se.U8_原料采购订单
                        where ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years
                        select ds;
            return query.ToList();
        }
       
        #endregion

        #region 采购到货单

        /// <summary>
        /// Queues the items and commits them with one save; an empty list yields false unless other
        /// changes were pending on se.
        /// </summary>
        public bool U8_采购到货单Insert(IList<U8_采购到货单> info)
        {
            bool b = false;
            foreach (var temp in info)
            {
                se.AddToU8_采购到货单(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;
        }



        public bool U8_采购到货单Delete(string companyname, string years)
        {

            bool b = false;
            // As in the other 制单日期-based sets, a years value longer than one character matches no
            // row here.
            var query = se.U8_采购到货单.Where(ds => ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years);
            foreach (var temp in query)
            {
                se.DeleteObject(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;

        }

        /// <summary>
        /// Same filter as the Delete above, run immediately through ToList.
        /// </summary>
        public IList<U8_采购到货单> U8_采购到货单Get公司和年度(string companyname, string years)
        {
            var query = from ds in se.U8_采购到货单
                        where ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years
                        select ds;
            return query.ToList();
        }
       
        #endregion

        #region 采购入库单

        /// <summary>
        /// Queues every item on se, then commits them all in one SaveChanges.
        /// </summary>
        public bool U8_采购入库单Insert(IList<U8_采购入库单> info)
        {
            bool b = false;
            foreach (var temp in info)
            {
                se.AddToU8_采购入库单(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;
        }



        public bool U8_采购入库单Delete(string companyname, string years)
        {

            bool b = false;
            // A row is deleted only when the company and the character at index 1 of 制单日期 both
            // match.
            var query = se.U8_采购入库单.Where(ds => ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years);
            foreach (var temp in query)
            {
                se.DeleteObject(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;

        }

        /// <summary>
        /// Returns the same rows that the Delete above selects.
        /// </summary>
        public IList<U8_采购入库单> U8_采购入库单Get公司和年度(string companyname, string years)
        {
            var query = from ds in se.U8_采购入库单
                        where ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years
                        select ds;
            return query.ToList();
        }
       
        #endregion

        #region 采购发票

        /// <summary>
        /// Adds each invoice entity and saves once; true only when the saved count is positive.
        /// </summary>
        public bool U8_采购发票Insert(IList<U8_采购发票> info)
        {
            bool b = false;
            foreach (var temp in info)
            {
                se.AddToU8_采购发票(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;
        }



        public bool U8_采购发票Delete(string companyname, string years)
        {

            bool b = false;
            // Uses the usual filter: 公司名称 must equal companyname, and the character at index 1 of
            // 制单日期 must equal years.
            var query = se.U8_采购发票.Where(ds => ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years);
            foreach (var temp in query)
            {
                se.DeleteObject(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;

        }

        /// <summary>
        /// Materialises the matching rows at once, with the same filter as the Delete above.
        /// </summary>
        public IList<U8_采购发票> U8_采购发票Get公司和年度(string companyname, string years)
        {
            var query = from ds in se.U8_采购发票
                        where ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years
                        select ds;
            return query.ToList();
        }
       
        #endregion

        #region 生产订单

        /// <summary>
        /// Commits all queued items in one SaveChanges; an empty list normally returns false.
        /// </summary>
        public bool U8_生产订单Insert(IList<U8_生产订单> info)
        {
            bool b = false;
            foreach (var temp in info)
            {
                se.AddToU8_生产订单(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;
        }



        public bool U8_生产订单Delete(string companyname, string years)
        {

            bool b = false;
            // Unlike most sets, this one takes the year from 开工日期 instead of 制单日期, again as the
            // single character at index 1.
            var query = se.U8_生产订单.Where(ds => ds.公司名称 == companyname && ds.开工日期.Substring(1, 1) == years);
            foreach (var temp in query)
            {
                se.DeleteObject(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;

        }

        /// <summary>
        /// Filters on 开工日期 like the Delete above. A change to the date field must be made in both
        /// methods, or Get and Delete will select different rows.
        /// </summary>
        public IList<U8_生产订单> U8_生产订单Get公司和年度(string companyname, string years)
        {
            var query = from ds in se.U8_生产订单
                        where ds.公司名称 == companyname && ds.开工日期.Substring(1, 1) == years
                        select ds;
            return query.ToList();
        }
        #endregion

        #region 材料出库单

        /// <summary>
        /// Adds each item to the 材料出库单 set, then saves once.
        /// </summary>
        public bool U8_材料出库单Insert(IList<U8_材料出库单> info)
        {
            bool b = false;
            foreach (var temp in info)
            {
                se.AddToU8_材料出库单(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;
        }



        public bool U8_材料出库单Delete(string companyname, string years)
        {

            bool b = false;
            // Matching uses 公司名称 and the character at index 1 of 制单日期, like most other sets.
            var query = se.U8_材料出库单.Where(ds => ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years);
            foreach (var temp in query)
            {
                se.DeleteObject(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;

        }

        /// <summary>
        /// Returns the rows that the Delete above removes for the same arguments.
        /// </summary>
        public IList<U8_材料出库单> U8_材料出库单Get公司和年度(string companyname, string years)
        {
            var query = from ds in se.U8_材料出库单
                        where ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years
                        select ds;
            return query.ToList();
        }
        #endregion

        #region 完工入库单

        /// <summary>
        /// Queues the items and commits them together; a saved count of zero yields false.
        /// </summary>
        public bool U8_完工入库单Insert(IList<U8_完工入库单> info)
        {
            bool b = false;
            foreach (var temp in info)
            {
                se.AddToU8_完工入库单(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;
        }



        public bool U8_完工入库单Delete(string companyname, string years)
        {

            bool b = false;
            // Deletes rows with the usual company filter and 制单日期 character filter.
            var query = se.U8_完工入库单.Where(ds => ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years);
            foreach (var temp in query)
            {
                se.DeleteObject(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;

        }

        /// <summary>
        /// Same filter as the Delete above, evaluated at once through ToList.
        /// </summary>
        public IList<U8_完工入库单> U8_完工入库单Get公司和年度(string companyname, string years)
        {
            var query = from ds in se.U8_完工入库单
                        where ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years
                        select ds;
            return query.ToList();
        }
        #endregion

        #region 销售发货单

        /// <summary>
        /// Adds every item, then saves once for the whole list.
        /// </summary>
        public bool U8_销售发货单Insert(IList<U8_销售发货单> info)
        {
            bool b = false;
            foreach (var temp in info)
            {
                se.AddToU8_销售发货单(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;
        }



        public bool U8_销售发货单Delete(string companyname, string years)
        {

            bool b = false;
            // The year is taken from the character at index 1 of 制单日期, so only a one-character
            // years can match.
            var query = se.U8_销售发货单.Where(ds => ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years);
            foreach (var temp in query)
            {
                se.DeleteObject(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;

        }

        /// <summary>
        /// Returns the rows that the Delete above would remove.
        /// </summary>
        public IList<U8_销售发货单> U8_销售发货单Get公司和年度(string companyname, string years)
        {
            var query = from ds in se.U8_销售发货单
                        where ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years
                        select ds;
            return query.ToList();
        }
        #endregion

        #region 销售出库单

        /// <summary>
        /// Queues each item on se and commits with a single SaveChanges.
        /// </summary>
        public bool U8_销售出库单Insert(IList<U8_销售出库单> info)
        {
            bool b = false;
            foreach (var temp in info)
            {
                se.AddToU8_销售出库单(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;
        }



        public bool U8_销售出库单Delete(string companyname, string years)
        {

            bool b = false;
            // Uses the usual company filter and 制单日期 character filter; false is returned when
            // nothing matched.
            var query = se.U8_销售出库单.Where(ds => ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years);
            foreach (var temp in query)
            {
                se.DeleteObject(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;

        }

        /// <summary>
        /// Materialises the same row selection as the Delete above.
        /// </summary>
        public IList<U8_销售出库单> U8_销售出库单Get公司和年度(string companyname, string years)
        {
            var query = from ds in se.U8_销售出库单
                        where ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years
                        select ds;
            return query.ToList();
        }
        #endregion

        #region 销售发票

        /// <summary>
        /// Adds each invoice entity and saves once; true means at least one entity was written.
        /// </summary>
        public bool U8_销售发票Insert(IList<U8_销售发票> info)
        {
            bool b = false;
            foreach (var temp in info)
            {
                se.AddToU8_销售发票(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;
        }



        public bool U8_销售发票Delete(string companyname, string years)
        {

            bool b = false;
            // Same selection rule as most sets: 公司名称 equals companyname, and the character at
            // index 1 of 制单日期 equals years.
            var query = se.U8_销售发票.Where(ds => ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years);
            foreach (var temp in query)
            {
                se.DeleteObject(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;

        }

        /// <summary>
        /// Returns the rows that the Delete above would remove, as a list.
        /// </summary>
        public IList<U8_销售发票> U8_销售发票Get公司和年度(string companyname, string years)
        {
            var query = from ds in se.U8_销售发票
                        where ds.公司名称 == companyname && ds.制单日期.Substring(1, 1) == years
                        select ds;
            return query.ToList();
        }
        #endregion

        #region 应收账款

        /// <summary>
        /// Queues the items and commits them together in one save.
        /// </summary>
        public bool U8_应收账款Insert(IList<U8_应收账款> info)
        {
            bool b = false;
            foreach (var temp in info)
            {
                se.AddToU8_应收账款(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;
        }



        public bool U8_应收账款Delete(string companyname, string years)
        {

            bool b = false;
            // Here the company is matched on the field 公司, not on 公司名称 as in most other sets,
            // while the year still comes from the character at index 1 of 制单日期.
            var query = se.U8_应收账款.Where(ds => ds.公司 == companyname && ds.制单日期.Substring(1, 1) == years);
            foreach (var temp in query)
            {
                se.DeleteObject(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;

        }

        /// <summary>
        /// Matches on 公司, not 公司名称, exactly like the Delete above.
        /// </summary>
        public IList<U8_应收账款> U8_应收账款Get公司和年度(string companyname, string years)
        {
            var query = from ds in se.U8_应收账款
                        where ds.公司 == companyname && ds.制单日期.Substring(1, 1) == years
                        select ds;
            return query.ToList();
        }
        #endregion

        #region 固定资产卡片

        /// <summary>
        /// Adds every card entity, then commits them with one SaveChanges.
        /// </summary>
        public bool U8_固定资产卡片Insert(IList<U8_固定资产卡片> info)
        {
            bool b = false;
            foreach (var temp in info)
            {
                se.AddToU8_固定资产卡片(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;
        }



        public bool U8_固定资产卡片Delete(string companyname, string years)
        {

            bool b = false;
            // In this set the year comes from 建立日期: its character at index 1 must equal years.
            var query = se.U8_固定资产卡片.Where(ds => ds.公司名称 == companyname && ds.建立日期.Substring(1, 1) == years);
            foreach (var temp in query)
            {
                se.DeleteObject(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;

        }

        /// <summary>
        /// Filters on 建立日期 in the same way as the Delete above, so both select the same rows.
        /// </summary>
        public IList<U8_固定资产卡片> U8_固定资产卡片Get公司和年度(string companyname, string years)
        {
            var query = from ds in se.U8_固定资产卡片
                        where ds.公司名称 == companyname && ds.建立日期.Substring(1, 1) == years
                        select ds;
            return query.ToList();
        }
        #endregion

        #region 业务检视

        /// <summary>
        /// Queues each item on se and saves once; true only for a positive saved count.
        /// </summary>
        public bool U8_业务检视Insert(IList<U8_业务检视> info)
        {
            bool b = false;
            foreach (var temp in info)
            {
                se.AddToU8_业务检视(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;
        }



        public bool U8_业务检视Delete(string companyname, string years)
        {

            bool b = false;
            // The only set that compares years with a whole field, 年度, by plain equality, so a
            // years value of several characters can match here. The company is matched on 公司.
            var query = se.U8_业务检视.Where(ds => ds.公司 == companyname && ds.年度 == years);
            foreach (var temp in query)
            {
                se.DeleteObject(temp);
            }
            int count = se.SaveChanges();
            if (count > 0)
            {
                b = true;
            }
            return b;

        }

        /// <summary>
        /// Uses full equality on 年度 and 公司, like the Delete above, so a years value that works here
        /// may match nothing in the 制单日期-based sets.
        /// </summary>
        public IList<U8_业务检视> U8_业务检视Get公司和年度(string companyname, string years)
        {
            var query = from ds in se.U8_业务检视
                        where ds.公司 == companyname && ds.年度 == years
                        select ds;
            return query.ToList();
        }
        #endregion
    }
}
