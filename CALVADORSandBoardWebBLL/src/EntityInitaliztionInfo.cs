/*
 * Bundles one List per entity type into a single serializable object, so a whole set of entity
 * rows can be passed or stored as one value. It has no logic. Each app-prefixed property only
 * reads or writes its private backing field, nothing is created in a constructor, and no property
 * checks its value. Callers fill the lists they need and read them back, and any list never
 * assigned stays null.
 */
using System;
using System.Collections.Generic;

namespace CALVADOR.SandBoard.Web.BLL
{
    /// <summary>
    /// 对应对象上下文所有属性，用于初始化实体。
    /// </summary>
    [Serializable]
    public class EntityInitaliztionInfo
    {
        /// <summary>
        /// Starts null; code reading appT资产负债表 or any sibling property must cope with a null list
        /// when the creator did not assign one.
        /// </summary>
        private List<T资产负债表> _T资产负债表;

        /// <summary>
        /// The setter keeps the caller's List reference, not a copy, so adding to or clearing that
        /// list afterwards changes what this property returns, and the other way round.
        /// </summary>
        public List<T资产负债表> appT资产负债表
        {
            get { return _T资产负债表; }
            set { _T资产负债表 = value; }
        }
        private List<公司信息> _公司信息;

        public List<公司信息> app公司信息
        {
            get { return _公司信息; }
            set { _公司信息 = value; }
        }
        private List<公司业务标志信息> _公司业务标志信息;

        public List<公司业务标志信息> app公司业务标志信息
        {
            get { return _公司业务标志信息; }
            set { _公司业务标志信息 = value; }
        }
        private List<公司员工表> _公司员工表;

        public List<公司员工表> app公司员工表
        {
            get { return _公司员工表; }
            set { _公司员工表 = value; }
        }
        private List<广告费> _广告费;

        public List<广告费> app广告费
        {
            get { return _广告费; }
            set { _广告费 = value; }
        }
        private List<记录产成品> _记录产成品;

        public List<记录产成品> app记录产成品
        {
            get { return _记录产成品; }
            set { _记录产成品 = value; }
        }
        private List<记录厂房> _记录厂房;

        public List<记录厂房> app记录厂房
        {
            get { return _记录厂房; }
            set { _记录厂房 = value; }
        }
        private List<记录现金> _记录现金;

        public List<记录现金> app记录现金
        {
            get { return _记录现金; }
            set { _记录现金 = value; }
        }
        private List<记录研发> _记录研发;

        public List<记录研发> app记录研发
        {
            get { return _记录研发; }
            set { _记录研发 = value; }
        }
        private List<记录应收账款> _记录应收账款;

        public List<记录应收账款> app记录应收账款
        {
            get { return _记录应收账款; }
            set { _记录应收账款 = value; }
        }
        private List<记录原材料> _记录原材料;

        public List<记录原材料> app记录原材料
        {
            get { return _记录原材料; }
            set { _记录原材料 = value; }
        }
        private List<生产线记录> _生产线记录;

        public List<生产线记录> app生产线记录
        {
            get { return _生产线记录; }
            set { _生产线记录 = value; }
        }
        private List<市场竞单秩序> _市场竞单秩序;

        public List<市场竞单秩序> app市场竞单秩序
        {
            get { return _市场竞单秩序; }
            set { _市场竞单秩序 = value; }
        }
        private List<市场预测> _市场预测;

        public List<市场预测> app市场预测
        {
            get { return _市场预测; }
            set { _市场预测 = value; }
        }
        private List<业务链> _业务链;

        public List<业务链> app业务链
        {
            get { return _业务链; }
            set { _业务链 = value; }
        }
        private List<原材料业务> _原材料业务;

        public List<原材料业务> app原材料业务
        {
            get { return _原材料业务; }
            set { _原材料业务 = value; }
        }
        /// <summary>
        /// 市场订单 and 市场竞单辅助 are independent lists; nothing here links their entries, so keeping them
        /// consistent is up to whoever fills both.
        /// </summary>
        private List<市场订单> _市场订单;

        public List<市场订单> app市场订单
        {
            get { return _市场订单; }
            set { _市场订单 = value; }
        }
        private List<市场竞单辅助> _市场竞单辅助;

        public List<市场竞单辅助> app市场竞单辅助
        {
            get { return _市场竞单辅助; }
            set { _市场竞单辅助 = value; }
        }
        /// <summary>
        /// Binary serialization of a [Serializable] class writes private fields such as _贷款融资,
        /// while code goes through app贷款融资.
        /// </summary>
        private List<贷款融资> _贷款融资;

        public List<贷款融资> app贷款融资
        {
            get { return _贷款融资; }
            set { _贷款融资 = value; }
        }
    }
}
