/*
 * Reads and writes company records through one Entity Framework object context, created when the
 * instance is built and shared by all its methods. Insert adds a record. Update overwrites the
 * fields of the record matched by company number and login name. Three queries return lists
 * narrowed by login name, then company number, then password.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Objects;
using System.Data.Objects.DataClasses;

namespace CALVADOR.SandBoard.Web.BLL
{
    public class B公司信息
    {
        private SandBoardEntities se = SandBoardConnection.ReturnSandBoardEntities();

       /*添加公司信息*/
        public bool Insert(公司信息 info)
        {
            bool b = false;
            se.AddTo公司信息(info);
            // SaveChanges returns the count of saved rows, and any count above zero gives true;
            // with no try here, a save error reaches the caller.
            int i = se.SaveChanges();
            if (i > 0)
            {
                b = true;
            }
            return b;
        }

        /*更新公司信息*/
        public bool Update(公司信息 info)
        {
            bool b = false;
            int i = 0;
            try
            {
                var demand = from ds in se.公司信息
                             where ds.公司编号 == info.公司编号 & ds.登录名 == info.登录名
                             select ds;
                // First throws when nothing matches; the empty catch swallows that and any save
                // error, leaving i at 0 so the method returns false.
                var c = demand.First();
                c.公司名称 = info.公司名称;
                c.密码 = info.密码;
                c.当前权益 = info.当前权益;
                c.当前时间 = info.当前时间;
                c.当前业务 = info.当前业务;
                c.总经理 = info.总经理;
                c.财务 = info.财务;
                c.生产 = info.生产;
                c.供应 = info.供应;
                c.销售 = info.销售;
                c.财务助理 = info.财务助理;
                c.信息主管 = info.信息主管;
                c.企业战略目标 = info.企业战略目标;
                c.状态 = info.状态;
                c.公司名 = info.公司名;
                c.股本 = info.股本;
                c.回退能力 = info.回退能力;
                i = se.SaveChanges();
            }
            catch
            { }
            if (i > 0)
            {
                b = true;
            }
            return b;
        }

        /*查找所有结果*/
        public IList<公司信息> GetAll(string loginname)
        {
            // Yields an empty list when the login name has no records.
            return (from ds in se.公司信息
                    where ds.登录名 == loginname
                    select ds).ToList<公司信息>();
        }

        /*查找特定结果*/
        public IList<公司信息> GetAllby公司编号(string str, string loginname)
        {
            return (from ds in se.公司信息
                    where ds.登录名 == loginname & ds.公司编号 == str
                    select ds).ToList<公司信息>();
        }

       //查找某一登陆的公司信息
       public IList<公司信息> Get登录(string str,string pwd,string loginname)
       {
           // All three values must match, so an empty list means no record has this number,
           // password and login name.
           return (from ds in se.公司信息
                   where ds.公司编号 == str & ds.密码 == pwd & ds.登录名 == loginname
                   select ds).ToList<公司信息>();

       }
    }
}
