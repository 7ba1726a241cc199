/*
 * Business layer for 赛区 records over a per-instance WisdomEntities context. Besides CRUD, GetAll
 * reads a total from Dog().CheckDog() and spreads it evenly across the enabled zones, writing each
 * zone's share into 组数 and 最大组数 in memory only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace CALVADOR.SandBoard.Web.BLL
{
    public class B赛区
    {
        WisdomEntities we = new WisdomEntities();
        public bool Insert(赛区 info)
        {
            bool v = false;
            we.AddTo赛区(info);
            int s = we.SaveChanges();
            if (s > 0)
            {
                v = true;
            }
            return v;
        }
        public 赛区 Update(赛区 info)
        {
            // First throws if no row matches; every listed field is then overwritten from info.
            赛区 r = we.赛区.Where(ds => ds.赛区ID == info.赛区ID).First();
            r.赛区名称 = info.赛区名称;
            r.数据库标识 = info.数据库标识;
            r.用户名 = info.用户名;
            r.密码 = info.密码;
            r.说明 = info.说明;
            r.停用标志 = info.停用标志;
            r.自动备份时间 = info.自动备份时间;
            r.管理员 = info.管理员;
            r.组数 = info.组数;
            r.最大组数 = info.最大组数;
            r.开始时间 = info.开始时间;
            r.结束时间 = info.结束时间;
            r.进入标记 = info.进入标记;
            we.SaveChanges();
          
            
            return r;
         }
        public bool Delete(赛区 info)
        {
            bool v = false;
            赛区 r = we.赛区.Where(ds => ds.赛区ID == info.赛区ID).First();
            we.DeleteObject(r);
            int s = we.SaveChanges();
            if (s > 0)
            {
                v = true;
            }
            return v;
        }
        public IList<赛区> GetAll(ref string dt)
        {
            // Count is set only when the result contains ":->", and the part after it is taken as
            // the total.
            string td = new CALVADOR.SandBoard.Web.BLL.Dog().CheckDog();
            string Count = "";
            if (td.IndexOf(":->")>=0)
            {
                Count = new CALVADOR.SandBoard.Web.BLL.Dog().CheckDog().Split(new string[] { ":->" },StringSplitOptions.RemoveEmptyEntries)[1];
            }

            // dt returns today's date in the current culture's short date format.
            dt =DateTime.Now.ToShortDateString();

            IList<赛区> test = we.赛区.Where(ds => ds.停用标志 == "0").ToList<赛区>();
           // Ceiling division: a total of 10 over 3 enabled zones gives 10/3 = 3 with remainder 1,
           // so each zone gets 4.
           int countT=Convert.ToInt16(Count) / test.Count;
            if (Convert.ToInt16(Count) % test.Count > 0)
                countT++;
            foreach (赛区 a in test)
            {
                // Zones whose 说明 is "院校专区" keep their stored counts but are still counted in the
                // divisor.
                if (a.说明 == "院校专区") continue;
                a.组数 = countT;
                a.最大组数 = countT;
            }
            

            // The assigned counts are changes on tracked entities and are not saved by this
            // method.
            return test;

        }
       
   

	    public 赛区 GetAllbyID(int id)
        {
            return we.赛区.Where(ds => ds.赛区ID == id).First();
        }

  
    }
}
