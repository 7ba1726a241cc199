/*
 * Wraps adding, updating, deleting and listing 资源池 rows around one WisdomEntities context, which
 * each instance creates and all its methods share. Writes end in SaveChanges, and the bool results
 * report whether it counted any changed rows.
 */
using System.Collections.Generic;
using System.Linq;
namespace CALVADOR.SandBoard.Web.BLL
{
    public class B资源池
    {
        WisdomEntities we = new WisdomEntities();
        public bool Insert(资源池 info)
        {
            bool v = false;
            we.AddTo资源池(info);
            int s = we.SaveChanges();
            if (s > 0)
            {
                v = true;
            }
            return v;
        }
        public 资源池 Update(资源池 info)
        {
            // First throws when no row has this 资源池ID. Only the six listed fields are copied, so
            // 资源池ID never changes.
            资源池 r = we.资源池.Where(ds => ds.资源池ID == info.资源池ID).First();
            r.资源名称 = info.资源名称;
            r.资源地址 = info.资源地址;
            r.有效标志 = info.有效标志;
            r.使用人 = info.使用人;
            r.分类 = info.分类;
            r.关键字 = info.关键字;
            we.SaveChanges();
            return r;
        }
        public bool Delete(资源池 info)
        {
            bool v = false;
            资源池 r = we.资源池.Where(ds => ds.资源池ID == info.资源池ID).First();
            we.DeleteObject(r);
            int s = we.SaveChanges();
            if (s > 0)
            {
                v = true;
            }
            return v;
        }
        public IList<资源池> GetAll()
        {
            return we.资源池.ToList();
        }
        public IList<资源池> GetAllbyUser(string u)
        {
            return we.资源池.Where(ds => ds.使用人 == u).ToList();
        }
    }
}
