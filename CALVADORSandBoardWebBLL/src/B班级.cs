/*
 * Adds, replaces, deletes and lists 班级 rows through one WisdomEntities context per instance, and
 * reports success as SaveChanges writing at least one change.
 */
using System.Collections.Generic;
using System.Linq;

namespace CALVADOR.SandBoard.Web.BLL
{
    public class B班级
    {
        WisdomEntities we = new WisdomEntities();
        public bool Insert(班级 info)
        {
            bool flag = false;

            // An existing nonzero ID is replaced: the old row is marked deleted and the new one
            // added, so one SaveChanges writes both, returning 2.
            if (info.班级ID != 0)
            {
                var p = from ds in we.班级 where ds.班级ID == info.班级ID select ds;
                if (p.Count() > 0)
                {
                    we.DeleteObject(p.First());
                }
            }
            we.AddTo班级(info);
            int i = we.SaveChanges();
            if (i > 0)
            {
                flag = true;
            }
            return flag;
        }
        public bool Delete(班级 info)
        {
            bool flag = false;
            // First throws when no row has this ID, so a missing class raises an error instead of
            // returning false.
            班级 info1 = (from ds in we.班级 where ds.班级ID == info.班级ID select ds).First();
            we.DeleteObject(info1);
            int i = we.SaveChanges();
            if (i > 0)
            {
                flag = true;
            }
            return flag;
        }

        public IList<班级> GetAll(string v状态)
        {
            IList<班级> list;
            if (v状态 == "")
            {
                list = we.班级.ToList();
            }
            else
            {
                list = we.班级.Where(ds => ds.状态 == v状态).ToList();

            }
            return list;
        }
    }
}
