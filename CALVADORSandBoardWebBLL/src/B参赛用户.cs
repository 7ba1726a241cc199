/*
 * Business layer for 参赛用户 records and their online presence. CRUD calls go through one
 * WisdomEntities context per instance, while presence lives in the shared static
 * OnlineUsers.OnlineuserList. Get验证登录 checks credentials, may auto-register a name, rejects users
 * already online and then calls JoinOnlineUser. Update在线 acts as a heartbeat: it either refreshes
 * presence and fetches the newest pending 消息2, or removes the user. Update释放用户 removes both
 * presence and the user's data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CALVADOR.SandBoard.Web.BLL
{
    public class B参赛用户
    {
        /// <summary>
        /// Each instance owns its own context, so entities returned by one instance are tracked
        /// only by that instance's context.
        /// </summary>
        WisdomEntities we = new WisdomEntities();
        public bool Insert(参赛用户 info)
        {
            bool v = false;
            we.AddTo参赛用户(info);
            // SaveChanges returns the number of affected entries, so true means at least one row
            // was written.
            int s = we.SaveChanges();
            if (s > 0)
            {
                v = true;
            }
            return v;
        }
        public bool Update(参赛用户 info)
        {
            bool v = false;
            // First throws when no row has this ID, so updating a missing user raises an exception
            // rather than returning false.
            参赛用户 r = we.参赛用户.Where(ds => ds.参赛用户ID == info.参赛用户ID).First();
            r.登录名 = info.登录名;
            r.姓名 = info.姓名;
            r.密码 = info.密码;
            r.班级 = info.班级;
            r.学号 = info.学号;
            r.专业 = info.专业;
            r.密码保护问题 = info.密码保护问题;
            r.密码保护问题答案 = info.密码保护问题答案;
            int s = we.SaveChanges();
            if (s > 0)
            {
                v = true;
            }
            return v;
        }
        /// <summary>
        /// v是否在线 is not read here, and the method always returns true.
        /// </summary>
        public bool JoinOnlineUser(参赛用户 info, string v是否在线, ref IList<OnlineUserInfo> v在线用户)
        {
            OnlineUserInfo m参赛用户 = new OnlineUserInfo() { 登录名 = info.登录名 };
            new OnlineUsers().UpdateOnlineUser(m参赛用户);
            lock (OnlineUsers.OnlineuserList)
            {
                // Reading inside the lock gives a snapshot of entries refreshed within the last 60
                // seconds, so a user last refreshed 61 seconds ago is left out.
                v在线用户 = OnlineUsers.OnlineuserList.Where(ds => (DateTime.Now - ds.在线时间).TotalSeconds < 60).ToList<OnlineUserInfo>();
            }
            return true;
        }
        public bool Update在线(参赛用户 info, string v是否在线, ref IList<OnlineUserInfo> v在线用户, ref 消息2 v消息2)
        {
            bool v = false;

            // Any value other than "1" is treated as going offline.
            if (v是否在线 == "1")
            {
         
                 v = JoinOnlineUser(info, v是否在线, ref  v在线用户);
                // Matches unread, uncontrolled messages addressed to this user or to "U", or sent
                // by this user; only the newest by 发送时间 is handed back.
                IQueryable<消息2> r = from ds in we.消息2
                                      where (
                                      ds.目标用户 == info.登录名 || ds.目标用户 == "U"
                                     || ds.用户编号 == info.登录名) && ds.读取标志 == "0" && ds.控制标志 == "0"
                                      orderby ds.发送时间 descending
                                      select ds;
                if (r.Count() > 0)
                {
                    v消息2 = r.First<消息2>();
                }

            }
            else
                v = new OnlineUsers().ReMoveOnlineUser(info.登录名);
                 
            return v;
        }
        public bool Delete(参赛用户 info)
        {
            bool v = false;
            参赛用户 r = we.参赛用户.Where(ds => ds.参赛用户ID == info.参赛用户ID).First();
            we.DeleteObject(r);
            int s = we.SaveChanges();
            if (s > 0)
            {
                v = true;
            }
            return v;
        }
        public IList<参赛用户> GetAll()
        {
            return we.参赛用户.ToList<参赛用户>();
         }
       
   

	    public 参赛用户 GetAllbyID(int id)
        {
            return we.参赛用户.Where(ds => ds.参赛用户ID == id).First();
        }
        public IList<参赛用户> GetAllby登录名(string str)
        {
            return we.参赛用户.Where(ds => ds.登录名 == str).ToList() ;
        }
        public IList<参赛用户> GetAllby其他(string str)
        {
            return we.参赛用户.Where(ds => ds.其他 == str).ToList();
        }

        public int Get验证登录(string str,string pwd, ref 参赛用户 v参赛用户,string v是否在线, ref IList<OnlineUserInfo> v在线用户, ref 消息2 v消息2)
        {
            IQueryable<参赛用户> r;
            参赛用户 m参赛用户;
            // Return codes: 0 logged in, 1 credentials rejected, 2 already online, 3 when CheckDog
            // gives an empty string, and -1 for any exception, including a failed Insert.
            try
            {
                r = from ds in we.参赛用户
                    where ds.登录名 == str && ds.密码 == pwd
                    select ds;

           
                if (r.Count() <= 0)
                {
                    // With no credential match, this returns 1 when the name lacks "@6.com" or the
                    // name already exists (a wrong password); otherwise the name is
                    // auto-registered, with the name also used as 姓名.
                    if (str.IndexOf("@6.com") < 0 || we.参赛用户.Any(ds => ds.登录名 == str))
                        return 1;
                    m参赛用户 = new 参赛用户();
                    m参赛用户.登录名 = str;
                    m参赛用户.密码 = pwd;
                    m参赛用户.姓名 = str;
                    m参赛用户.班级 = "注册用户";
                    Insert(m参赛用户);
                }
                lock (OnlineUsers.OnlineuserList)
                {
                    // This uses the same 60-second window as JoinOnlineUser, so a user can log in
                    // again once their last refresh is older than that.
                    if ( OnlineUsers.OnlineuserList.Where(ds => ds.登录名 == str && (DateTime.Now - ds.在线时间).TotalSeconds < 60).Count() > 0)
                    {
                        return 2;//在线存在
                    }
                }
         
                if (new CALVADOR.SandBoard.Web.BLL.Dog().CheckDog() == "")
                {
                    return 3;//用户数已达上限
                }

                // r is a deferred query and runs again here, so it also finds the row just
                // inserted for an auto-registered user.
                v参赛用户 = r.First<参赛用户>();
                JoinOnlineUser(v参赛用户, v是否在线, ref v在线用户);
     
                return 0;
            }
            catch
            { return -1; }//异常错误
        }
   
        public bool Update释放用户(string v登录名)
        {
            bool v = false;

            v = new OnlineUsers().ReMoveOnlineUser(v登录名);
            // v is overwritten, so the return value reflects only DeleteData.
            v = new BEntityInitaliztion().DeleteData(v登录名);

            return v;
        
        
        }
  

        
  
    }
}
