/*
 * Plain data holder grouping three lists, 市场竞单池GetAll, Get已选订单 and Get未选订单, exposed through simple
 * get/set properties with no logic or validation.
 */
using System.Collections.Generic;

namespace CALVADOR.SandBoard.Web.BLL
{
    public class 竞单池组
    {
        IList<市场竞单池> _市场竞单池GetAll;

        public IList<市场竞单池> 市场竞单池GetAll
        {
            get { return _市场竞单池GetAll; }
            set { _市场竞单池GetAll = value; }
        }
        IList<订单> _Get已选订单;

        public IList<订单> Get已选订单
        {
            get { return _Get已选订单; }
            set { _Get已选订单 = value; }
        }
        IList<订单> _Get未选订单;

        public IList<订单> Get未选订单
        {
            get { return _Get未选订单; }
            set { _Get未选订单 = value; }
        }
    }
}
