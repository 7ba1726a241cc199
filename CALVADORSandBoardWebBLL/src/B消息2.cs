/*
 * Saves a 消息2 after stamping its send time with the server's local clock, and returns every stored
 * 消息2 through one context per instance.
 */
using System.Collections.Generic;
using System.Linq;

namespace CALVADOR.SandBoard.Web.BLL
{
    public class B消息2
    {
        WisdomEntities we = new WisdomEntities();

        public 消息2 Insert(消息2 info)
        {
            info.发送时间 = System.DateTime.Now;
            we.AddTo消息2(info);
            we.SaveChanges();
            return info;
        }

        public IList<消息2> GetAll()
        {
            return we.消息2.ToList();
        }
    }
}
