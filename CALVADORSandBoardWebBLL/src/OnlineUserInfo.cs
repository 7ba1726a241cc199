/*
 * Tracks logged-in users in one process-wide in-memory list and allows one active session per 登录名.
 * A login first goes through SingleSignOnCheck, which either refuses it or hands off to
 * InsertOnlineUser to replace the old entry. Later activity goes through UpdateOnlineUser, which
 * refreshes the timestamp and evicts entries idle for more than 60 seconds. Every method locks the
 * shared static list, and the nested calls into InsertOnlineUser take the same lock again, which
 * Monitor allows on the owning thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace CALVADOR.SandBoard.Web.BLL
{
    public class OnlineUsers
    {
        /// <summary>
        /// 单点登录检测。
        /// </summary>
        /// <param name="oui"></param>
        /// <returns></returns>
        public string SingleSignOnCheck(OnlineUserInfo oui)
        {
            lock (OnlineuserList)
            {
                string s = "";
                if (OnlineuserList.Where(ds => ds.登录名 == oui.登录名).Count() > 0)
                {
                    DateTime dt时间 = OnlineuserList.Where(ds => ds.登录名 == oui.登录名).First().在线时间;
                    // Example: last seen 45 seconds ago is still active; 61 seconds ago lets the new
                    // login take over.
                    if ((DateTime.Now - dt时间).TotalSeconds < 60)
                    {
                        // Within 60 seconds, a different 单点标记 means another session holds the
                        // name, so the login is refused. A matching token is the same session
                        // logging in again, and its timestamp is not refreshed here.
                        if (OnlineuserList.Where(ds => ds.登录名 == oui.登录名).First().单点标记 != oui.单点标记)
                        {
                            s = "用户在其他地点登录，请稍后再试。";
                        }
                        else
                        {
                            s="用户已登录";
                        }
                    }
                    else
                    {
                        // An entry exactly 60 seconds or older lands here because the test is <
                        // 60, and InsertOnlineUser replaces it with oui stamped now.
                        InsertOnlineUser(oui);
                        s = "登录成功";
                    }
                }
                else
                {
                    InsertOnlineUser(oui);
                    s = "登录成功";
                }
                return s;
            }
        }

        private IList<经营记录> _经营记录;

        public IList<经营记录> app经营记录
        {
            get { return _经营记录; }
            set { _经营记录 = value; }
        }

        //插入一个当前在线用户
        public bool InsertOnlineUser(OnlineUserInfo oui)
        {
            lock (OnlineuserList)
            {
                bool s = false;
                try
                {
                    // ToList() snapshots the matches first, because removing items from
                    // OnlineuserList while the live Where query enumerates it would throw.
                    foreach (OnlineUserInfo dsure in OnlineuserList.Where(ds => ds.登录名 == oui.登录名).ToList())
                    {
                        OnlineuserList.Remove(dsure);
                    }
                    // Overwrites any 在线时间 the caller set, and the caller's own object is stored,
                    // so later changes to oui show in the list.
                    oui.在线时间 = DateTime.Now;
                    OnlineuserList.Add(oui);
                    s = true;
                }
                catch
                {
                    s = false;
                }

                return s;
            }
        }

        //删除一个当前在线用户 by 登录名
        public bool ReMoveOnlineUser(string v登录名)
        {
            lock (OnlineuserList)
            {
                bool s = false;
                try
                {
                    foreach (OnlineUserInfo dsure in OnlineuserList.Where(ds => ds.登录名 == v登录名).ToList())
                    {
                        OnlineuserList.Remove(dsure);
                    }
                    s = true;
                }
                catch
                {
                    s = false;
                }

                return s;
            }
        }

        //更新用户状态
        //如果带不存在，将插入，并刷新不活动用户
        public bool UpdateOnlineUser(OnlineUserInfo oui)
        {
            lock (OnlineuserList)
            {
                bool s = false;
                try
                {
                    if (OnlineuserList.Where(ds => ds.登录名 == oui.登录名).Count() > 0)
                    {
                        // Only the first match is refreshed; InsertOnlineUser removes same-name
                        // entries before adding, so there is normally just one.
                        OnlineuserList.Where(ds => ds.登录名 == oui.登录名).First().在线时间 = DateTime.Now;

                        // Idle eviction runs only on this path. Example: entries seen 61 and 30
                        // seconds ago give the first removed and the second kept, and one at
                        // exactly 60 seconds also stays because the test is > 60.
                        foreach (OnlineUserInfo dsure in OnlineuserList.Where(ds => (DateTime.Now - ds.在线时间).TotalSeconds > 60).ToList())
                        {
                            OnlineuserList.Remove(dsure);
                        }
                    }
                    else//如果不存在则插入
                    {
                        // A missing entry is inserted instead, and no idle entries are purged on
                        // that call.
                        InsertOnlineUser(oui);
                    }
                    s = true;
                }
                catch
                {
                    s = false;
                }

                return s;
            }
        }

        /// <summary>
        /// Static, so it is shared by every OnlineUsers instance and every request in the process
        /// and lives until the process ends. A plain List has no locking of its own, so every
        /// reader and writer locks the list itself.
        /// </summary>
        public static IList<OnlineUserInfo> OnlineuserList = new List<OnlineUserInfo>();


    }

    /// <summary>
    /// Holds one session. SingleSignOnCheck compares 登录名, 在线时间 and 单点标记, while 赛区ID, 桌号 and 沙盘用户
    /// are only carried along.
    /// </summary>
    public class OnlineUserInfo
    {
        string _登录名;
        public string 登录名
        {
            get { return _登录名; }
            set { _登录名 = value; }
        }
        int _赛区ID;
        public int 赛区ID
        {
            get { return _赛区ID; }
            set { _赛区ID = value; }
        }
        int _桌号;
        public int 桌号
        {
            get { return _桌号; }
            set { _桌号 = value; }
        }
        int _沙盘用户;
        public int 沙盘用户
        {
            get { return _沙盘用户; }
            set { _沙盘用户 = value; }
        }
        DateTime _在线时间;
        public DateTime 在线时间
        {
            get { return _在线时间; }
            set { _在线时间 = value; }
        }
        /// <summary>
        /// Compared with plain string equality, so two null tokens count as the same session.
        /// </summary>
        string _单点标记;
        public string 单点标记
        {
            get { return _单点标记; }
            set { _单点标记 = value; }
        }



    }
}
