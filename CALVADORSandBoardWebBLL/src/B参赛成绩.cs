/*
 * Adds, updates and deletes 参赛成绩 rows, and reads 参赛成绩用户 and 积分排名 records, all through one
 * WisdomEntities context per instance. Edits tracked by one call stay in that shared context until
 * a SaveChanges commits them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CALVADOR.SandBoard.Web.BLL
{
    public class B参赛成绩
    {
        private WisdomEntities we = new WisdomEntities();

        public bool SubmitResult(参赛成绩 info, int v场次)
        {
            bool s = false;
            // A row is matched on 场次, 登录名 and 赛区名称. A match gets only 经营年度, 成绩 and 最终权益
            // overwritten. With no match, info is inserted with its 场次 set to v场次.
            if (we.参赛成绩.Where(ds => ds.场次 == v场次 && ds.登录名 == info.登录名 && ds.赛区名称 == info.赛区名称).Count() > 0)
            {
                参赛成绩 v参赛成绩 = we.参赛成绩.Where(ds => ds.场次 == v场次 && ds.登录名 == info.登录名 && ds.赛区名称 == info.赛区名称).First();
                v参赛成绩.经营年度 = info.经营年度;
                v参赛成绩.成绩 = info.成绩;
                v参赛成绩.最终权益 = info.最终权益;
            }
            else
            {
                info.场次 = v场次;
                we.AddTo参赛成绩(info);
            }
            int r = we.SaveChanges();
            // The result is true only when SaveChanges reports at least one written row.
            if (r > 0) s = true;
            return s;
        }
        public bool Delete(参赛成绩 info)
        {
            bool s = false;
            // First throws when no row has info.id.
            var v = we.参赛成绩.Where(ds => ds.id == info.id).First();
            we.DeleteObject(v);
            int r = we.SaveChanges();
            if (r > 0) s = true;
            return s;
        }

        public IList<参赛成绩用户> GetAll(string v班级, string v登录名, string v经营年度, string v查询者)
        {
            // The whole set is loaded into memory before filtering. An empty string skips its
            // filter, but a null one still filters, matching only rows whose value is null.
            IList<参赛成绩用户> ls = we.参赛成绩用户.ToList();
            if (v班级 != "") { ls = ls.Where(ds => ds.班级 == v班级).ToList(); }
            if (v登录名 != "") { ls = ls.Where(ds => ds.登录名 == v登录名).ToList(); }
            if (v经营年度 != "") { ls = ls.Where(ds => ds.经营年度 == v经营年度).ToList(); }
            if (v查询者 != "") { ls = ls.Where(ds => ds.其他 == v查询者).ToList(); }
            // Rows are sorted by 班级, then 登录名, with the highest 成绩 first within each.
            ls = ls.OrderBy(ds => ds.班级).ThenBy(ds => ds.登录名).ThenByDescending(ds => ds.成绩).ToList();
            return ls;
        }


        public IList<积分排名> 积分排名GetALL()
        {
            return we.积分排名.ToList();
        }
        public 积分排名 积分排名GetALLby登录名(string str)
        {
            // Returns null when no row has this 登录名.
            return we.积分排名.Where(ds => ds.登录名 == str).FirstOrDefault();
        }

    }
}
