using System;
using System.Collections.Generic;
using System.Linq;

namespace CALVADOR.SandBoard.Web.BLL
{
    public class ChatEngine
    {
        /// <summary>
        /// Messages live in the process, shared by every request, like OnlineUsers.OnlineuserList.
        /// </summary>
        public static IList<MessageInfo> MessageList = new List<MessageInfo>();

        public bool insertdata(MessageInfo mi)
        {
            mi.adddate = DateTime.Now;
            mi.ReceiveFlag = "0";
            MessageList.Add(mi);
            return true;
        }

        /// <summary>
        /// The messages sent to receiveID or sent by sendID, oldest first; those sent to receiveID
        /// are marked received.
        /// </summary>
        public IList<MessageInfo> ReceiveData(string receiveID, string sendID)
        {
            IList<MessageInfo> list = MessageList.Where(ds => ds.ReceiveID == receiveID || ds.SendID == sendID).OrderBy(ds => ds.adddate).ToList();
            foreach (MessageInfo mi in list.Where(ds => ds.ReceiveID == receiveID))
            {
                mi.ReceiveFlag = "1";
            }
            return list;
        }
    }
}
