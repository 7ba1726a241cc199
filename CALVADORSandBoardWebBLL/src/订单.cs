/*
 * Plain data holder for one order as shown to users. 网上竞单 fills it field by field from a 市场订单 row.
 */
namespace CALVADOR.SandBoard.Web.BLL
{
    public class 订单
    {
        private long _id;

        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _订单号;

        public string 订单号
        {
            get { return _订单号; }
            set { _订单号 = value; }
        }
        private string _产品;

        public string 产品
        {
            get { return _产品; }
            set { _产品 = value; }
        }
        /// <summary>
        /// Nullable, so a stored row without a quantity comes through as null rather than 0.
        /// </summary>
        private int? _数量;

        public int? 数量
        {
            get { return _数量; }
            set { _数量 = value; }
        }
        private decimal? _单价;

        public decimal? 单价
        {
            get { return _单价; }
            set { _单价 = value; }
        }
        /// <summary>
        /// The total is copied as stored rather than computed from 数量 times 单价. It is an int while
        /// 单价 is a decimal.
        /// </summary>
        private int? _总额;

        public int? 总额
        {
            get { return _总额; }
            set { _总额 = value; }
        }
        private string _账期;

        public string 账期
        {
            get { return _账期; }
            set { _账期 = value; }
        }
        private string _交货期;

        /// <summary>
        /// Both 网上竞单 queries set this to "4Q".
        /// </summary>
        public string 交货期
        {
            get { return _交货期; }
            set { _交货期 = value; }
        }
        private string _ISO;

        /// <summary>
        /// When filled by 网上竞单, it holds "9K", "14K", "9K+14K" or null.
        /// </summary>
        public string ISO
        {
            get { return _ISO; }
            set { _ISO = value; }
        }
        private string _市场;

        public string 市场
        {
            get { return _市场; }
            set { _市场 = value; }
        }
    }
}
