
/*
 * Groups fourteen separately settable lists of U8_ entity types into one container object with no
 * behaviour of its own. Each property is an auto-property with no initializer, so every list is
 * null until a caller assigns it, and readers must check for null before enumerating. The class
 * does no copying or validation: the list instance assigned is the one returned, so changes made
 * through it are seen by every holder of the container.
 */
namespace CALVADOR.SandBoard.Web.BLL
{
    /// <summary>
    /// Entity模型集
    /// </summary>
    public class EntityListU8
    {
        /// <summary>
        /// Typed as IList, so any implementation may be assigned, including an array, which throws
        /// NotSupportedException on Add.
        /// </summary>
        public System.Collections.Generic.IList<U8_记账凭证> appU8_记账凭证
        {
            get;
            set;

        } //记账凭证
        public System.Collections.Generic.IList<U8_原料采购订单> appU8_原料采购订单
        {
            get;
            set;

        } //原料采购订单
        public System.Collections.Generic.IList<U8_采购到货单> appU8_采购到货单
        {
            get;
            set;

        } //采购到货单
        public System.Collections.Generic.IList<U8_采购入库单> appU8_采购入库单
        {
            get;
            set;

        } //采购入库单
        public System.Collections.Generic.IList<U8_采购发票> appU8_采购发票
        {
            get;
            set;

        } //采购发票
        public System.Collections.Generic.IList<U8_生产订单> appU8_生产订单
        {
            get;
            set;

        } //生产订单
        public System.Collections.Generic.IList<U8_材料出库单> appU8_材料出库单
        {
            get;
            set;

        } //材料出库单
        public System.Collections.Generic.IList<U8_完工入库单> appU8_完工入库单
        {
            get;
            set;

        } //完工入库单
        public System.Collections.Generic.IList<U8_销售发货单> appU8_销售发货单
        {
            get;
            set;

        } //销售发货单
        public System.Collections.Generic.IList<U8_销售出库单> appU8_销售出库单
        {
            get;
            set;

        } //销售出库单
        public System.Collections.Generic.IList<U8_销售发票> appU8_销售发票
        {
            get;
            set;

        } //销售发票
        public System.Collections.Generic.IList<U8_应收账款> appU8_应收账款
        {
            get;
            set;

        } //应收账款
        public System.Collections.Generic.IList<U8_固定资产卡片> appU8_固定资产卡片
        {
            get;
            set;

        } //固定资产卡片
        /// <summary>
        /// Nothing in this class ties the contents of this list to the other thirteen lists.
        /// </summary>
        public System.Collections.Generic.IList<U8_业务检视> appU8_业务检视
        {
            get;
            set;

        } //业务检视

    }
}
