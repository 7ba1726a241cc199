/*
 * Business layer for 教师 records over a per-instance WisdomEntities context. Insert and delete
 * report whether SaveChanges wrote anything, update copies three fields onto the tracked row and
 * returns it, and lookups read directly from the context.
 */
using System.Collections.Generic;
using System.Linq;
namespace CALVADOR.SandBoard.Web.BLL
{
    public class B教师
    {
        WisdomEntities we = new WisdomEntities();
        public bool Insert(教师 info)
        {
            bool v = false;
            we.AddTo教师(info);
            int s = we.SaveChanges();
            if (s > 0)
            {
                v = true;
            }
            return v;
        }
        public 教师 Update(教师 info)
        {
            // First throws if no 教师 has this ID.
            教师 r = we.教师.Where(ds => ds.教师ID == info.教师ID).First();
            r.教师登录名 = info.教师登录名;
            r.教师密码 = info.教师密码;
            r.备注 = info.备注;
     
            // The affected count is ignored, and the returned entity is the instance tracked by
            // this context.
            we.SaveChanges();
            return r;
         }
        public bool Delete(教师 info)
        {
            bool v = false;
            教师 r = we.教师.Where(ds => ds.教师ID == info.教师ID).First();
            we.DeleteObject(r);
            int s = we.SaveChanges();
            if (s > 0)
            {
                v = true;
            }
            return v;
        }
        public IList<教师> GetAll()
        {

            try
            {
                return we.教师.ToList();
            }
            catch
            {
                // Any query failure yields null instead of an exception, so callers must check for
                // null.
                return null;
            }
        }
       
   

	    public 教师 GetAllbyID(int id)
        {
            return we.教师.Where(ds => ds.教师ID == id).First();
        }

  
    }
}
