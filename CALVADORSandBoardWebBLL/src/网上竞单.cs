/*
 * Turns stored market-order rows into 订单 objects. One query returns the orders a given company
 * took in a year; the other returns the unclaimed orders for a year, market and product. Both
 * queries use one shared entity context, copy the same fields, fix 交货期 to "4Q", and build the ISO
 * label from 条件2 and 条件3.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CALVADOR.SandBoard.Web.BLL
{
    public class 网上竞单
    {
        /// <summary>
        /// The context is created once per 网上竞单 instance and reused by both query methods.
        /// </summary>
        SandBoardEntities se = SandBoardConnection.ReturnSandBoardEntities();

        public IList<订单> Get已选订单(string s年度, string s公司)
        {
            List<订单> l订单 = new List<订单>();
            se.市场订单.ToList();
            // Only rows whose 选择公司 equals s公司 exactly and whose 年度 equals s年度 are returned.
            foreach (var v市场订单 in se.市场订单.Where(ds => ds.年度 == s年度 && ds.选择公司 == s公司))
            {
                订单 a = new 订单();
                a.id = v市场订单.id;
                a.订单号 = v市场订单.订单号;
                a.产品 = v市场订单.产品;
                a.数量 = v市场订单.数量;
                a.单价 = v市场订单.单价;
                a.总额 = v市场订单.总额;
                a.账期 = v市场订单.账期;
                a.市场 = v市场订单.市场;
                // Every returned order gets "4Q", whatever the stored row holds.
                a.交货期 = "4Q";
                // Order matters: 条件3 overwrites 条件2, and the combined check must run last so both
                // flags yield "9K+14K". A null 条件2 or 条件3 counts as not "1".
                if(v市场订单.条件2 == "1")
                {
                    a.ISO = "9K";
                }
                if (v市场订单.条件3 == "1")
                {
                    a.ISO = "14K";
                }
                if (v市场订单.条件2 == "1" && v市场订单.条件3 == "1")
                {
                    a.ISO = "9K+14K";
                }
                l订单.Add(a);
            }
            return l订单;
        }
        public IList<订单> Get未选订单(string s年度,string s市场,string s产品)
        {
            List<订单> l订单 = new List<订单>();
            se.市场订单.ToList();
            // An unclaimed order has an empty-string 选择公司, so a row with null 选择公司 does not match.
            foreach (var v市场订单 in se.市场订单.Where(ds => ds.年度 == s年度 && ds.选择公司 =="" && ds.市场==s市场 && ds.产品==s产品))
            {
                订单 a = new 订单();
                a.id = v市场订单.id;
                a.订单号 = v市场订单.订单号;
                a.产品 = v市场订单.产品;
                a.数量 = v市场订单.数量;
                a.单价 = v市场订单.单价;
                a.总额 = v市场订单.总额;
                a.账期 = v市场订单.账期;
                a.市场 = v市场订单.市场;
                a.交货期 = "4Q";
                // When neither flag is "1", ISO stays null. For example, 条件2 "1" with 条件3 "0"
                // gives "9K".
                if (v市场订单.条件2 == "1")
                {
                    a.ISO = "9K";
                }
                if (v市场订单.条件3 == "1")
                {
                    a.ISO = "14K";
                }
                if (v市场订单.条件2 == "1" && v市场订单.条件3 == "1")
                {
                    a.ISO = "9K+14K";
                }
                l订单.Add(a);
            }
            return l订单;
        }
    }
}
