/*
 * Gathers many entity collections into one object so they can be handed around together. Each
 * public property stores and returns a reference to an IList of one entity type, and 市场竞单辅助 is the
 * only member that holds a single object instead of a list. Nothing here loads, copies, sorts or
 * validates data. Whoever builds an instance fills the properties it needs, and a reader gets back
 * exactly the reference that was set, or null for any property never assigned. Members are grouped
 * by name prefix, such as 期初_, T, 规则库_, 记录 and 市场竞单.
 */
using System.Collections.Generic;

namespace CALVADOR.SandBoard.Web.BLL
{
    /// <summary>
    /// No constructor is declared, so the implicit one leaves every backing field null until its
    /// setter runs, and enumerating an unset property throws NullReferenceException.
    /// </summary>
    public class EntityList
    {
        /// <summary>
        /// _经营记录 and every field after it are private backing fields, reached only through the
        /// matching app-prefixed property.
        /// </summary>
        IList<经营记录> _经营记录;
        public IList<经营记录> app经营记录
        {
            get
            {
                // The getter returns the stored reference itself, so a caller that adds or removes
                // items changes the list that every other holder of this instance sees.
                return _经营记录;
            }
            set
            {
                // The setter accepts any IList of the right element type, null included, and
                // replaces the previous reference without clearing or changing the old list's
                // contents.
                _经营记录 = value;
            }
        }

        /// <summary>
        /// The 期初_ lists are separate fields from the unprefixed lists such as 记录产成品, 记录厂房 or
        /// 生产线记录, so assigning one never fills or changes its counterpart.
        /// </summary>
        IList<期初_记录产成品> _期初_记录产成品;
        public IList<期初_记录产成品> app期初_记录产成品
        {
            get
            {
                return _期初_记录产成品;
            }
            set
            {
                _期初_记录产成品 = value;
            }
        }

        IList<期初_记录厂房> _期初_记录厂房;
        public IList<期初_记录厂房> app期初_记录厂房
        {
            get
            {
                return _期初_记录厂房;
            }
            set
            {
                _期初_记录厂房 = value;
            }
        }

        IList<期初_记录应收账款> _期初_记录应收账款;
        public IList<期初_记录应收账款> app期初_记录应收账款
        {
            get
            {
                return _期初_记录应收账款;
            }
            set
            {
                _期初_记录应收账款 = value;
            }
        }

        IList<期初_记录原材料> _期初_记录原材料;
        public IList<期初_记录原材料> app期初_记录原材料
        {
            get
            {
                return _期初_记录原材料;
            }
            set
            {
                _期初_记录原材料 = value;
            }
        }

        /// <summary>
        /// 期初_生产线记录 is typed separately from 生产线记录 further down, so a list of one cannot be
        /// assigned to the other without converting each item.
        /// </summary>
        IList<期初_生产线记录> _期初_生产线记录;
        public IList<期初_生产线记录> app期初_生产线记录
        {
            get
            {
                return _期初_生产线记录;
            }
            set
            {
                _期初_生产线记录 = value;
            }
        }

        IList<期初_原材料业务> _期初_原材料业务;
        public IList<期初_原材料业务> app期初_原材料业务
        {
            get
            {
                return _期初_原材料业务;
            }
            set
            {
                _期初_原材料业务 = value;
            }
        }

        /// <summary>
        /// The T-prefixed members hold 利润表, 资产负债表 and 综合费用明细表 entities exactly as given, and no
        /// totals or balances are worked out in this class.
        /// </summary>
        IList<T利润表> _T利润表;
        public IList<T利润表> appT利润表
        {
            get
            {
                return _T利润表;
            }
            set
            {
                _T利润表 = value;
            }
        }

        IList<T资产负债表> _T资产负债表;
        public IList<T资产负债表> appT资产负债表
        {
            get
            {
                return _T资产负债表;
            }
            set
            {
                _T资产负债表 = value;
            }
        }

        IList<T综合费用明细表> _T综合费用明细表;
        public IList<T综合费用明细表> appT综合费用明细表
        {
            get
            {
                return _T综合费用明细表;
            }
            set
            {
                _T综合费用明细表 = value;
            }
        }

        /// <summary>
        /// An array of 贷款融资 also satisfies IList, but it is fixed size, so a later Add or Remove
        /// through this property would throw NotSupportedException.
        /// </summary>
        IList<贷款融资> _贷款融资;
        public IList<贷款融资> app贷款融资
        {
            get
            {
                return _贷款融资;
            }
            set
            {
                _贷款融资 = value;
            }
        }

        /// <summary>
        /// 公司信息, 公司业务标志信息 and 公司员工表 are kept in unrelated lists. Nothing here links their items, so
        /// any matching by company falls to the code that reads them.
        /// </summary>
        IList<公司信息> _公司信息;
        public IList<公司信息> app公司信息
        {
            get
            {
                return _公司信息;
            }
            set
            {
                _公司信息 = value;
            }
        }

        IList<公司业务标志信息> _公司业务标志信息;
        public IList<公司业务标志信息> app公司业务标志信息
        {
            get
            {
                return _公司业务标志信息;
            }
            set
            {
                _公司业务标志信息 = value;
            }
        }

        IList<公司员工表> _公司员工表;
        public IList<公司员工表> app公司员工表
        {
            get
            {
                return _公司员工表;
            }
            set
            {
                _公司员工表 = value;
            }
        }

        /// <summary>
        /// 广告费 is a list separate from 广告_竞单池排名 at the end of the class, and setting one leaves the
        /// other untouched.
        /// </summary>
        IList<广告费> _广告费;
        public IList<广告费> app广告费
        {
            get
            {
                return _广告费;
            }
            set
            {
                _广告费 = value;
            }
        }

        /// <summary>
        /// The 规则库_ members run from here through 规则库_资格认证. Each has its own entity type, so the
        /// four 规则库_融资 lists cannot share one instance and need four separate assignments.
        /// </summary>
        IList<规则库_产品研发> _规则库_产品研发;
        public IList<规则库_产品研发> app规则库_产品研发
        {
            get
            {
                return _规则库_产品研发;
            }
            set
            {
                _规则库_产品研发 = value;
            }
        }

        IList<规则库_厂房> _规则库_厂房;
        public IList<规则库_厂房> app规则库_厂房
        {
            get
            {
                return _规则库_厂房;
            }
            set
            {
                _规则库_厂房 = value;
            }
        }

        IList<规则库_分数> _规则库_分数;
        public IList<规则库_分数> app规则库_分数
        {
            get
            {
                return _规则库_分数;
            }
            set
            {
                _规则库_分数 = value;
            }
        }

        IList<规则库_功能可视化> _规则库_功能可视化;
        public IList<规则库_功能可视化> app规则库_功能可视化
        {
            get
            {
                return _规则库_功能可视化;
            }
            set
            {
                _规则库_功能可视化 = value;
            }
        }

        IList<规则库_计时> _规则库_计时;
        public IList<规则库_计时> app规则库_计时
        {
            get
            {
                return _规则库_计时;
            }
            set
            {
                _规则库_计时 = value;
            }
        }

        IList<规则库_紧急采购> _规则库_紧急采购;
        public IList<规则库_紧急采购> app规则库_紧急采购
        {
            get
            {
                return _规则库_紧急采购;
            }
            set
            {
                _规则库_紧急采购 = value;
            }
        }

        /// <summary>
        /// Because 规则库_融资1 to 规则库_融资4 are distinct types, a list built for one of them fails to
        /// compile if it is passed to another's setter.
        /// </summary>
        IList<规则库_融资1> _规则库_融资1;
        public IList<规则库_融资1> app规则库_融资1
        {
            get
            {
                return _规则库_融资1;
            }
            set
            {
                _规则库_融资1 = value;
            }
        }

        IList<规则库_融资2> _规则库_融资2;
        public IList<规则库_融资2> app规则库_融资2
        {
            get
            {
                return _规则库_融资2;
            }
            set
            {
                _规则库_融资2 = value;
            }
        }

        IList<规则库_融资3> _规则库_融资3;
        public IList<规则库_融资3> app规则库_融资3
        {
            get
            {
                return _规则库_融资3;
            }
            set
            {
                _规则库_融资3 = value;
            }
        }

        IList<规则库_融资4> _规则库_融资4;
        public IList<规则库_融资4> app规则库_融资4
        {
            get
            {
                return _规则库_融资4;
            }
            set
            {
                _规则库_融资4 = value;
            }
        }

        /// <summary>
        /// 规则库_生产线 is a separate list from 生产线规则 below. The two are typed differently and nothing
        /// in this class copies one into the other.
        /// </summary>
        IList<规则库_生产线> _规则库_生产线;
        public IList<规则库_生产线> app规则库_生产线
        {
            get
            {
                return _规则库_生产线;
            }
            set
            {
                _规则库_生产线 = value;
            }
        }

        IList<规则库_市场开拓> _规则库_市场开拓;
        public IList<规则库_市场开拓> app规则库_市场开拓
        {
            get
            {
                return _规则库_市场开拓;
            }
            set
            {
                _规则库_市场开拓 = value;
            }
        }

        IList<规则库_原材料> _规则库_原材料;
        public IList<规则库_原材料> app规则库_原材料
        {
            get
            {
                return _规则库_原材料;
            }
            set
            {
                _规则库_原材料 = value;
            }
        }

        IList<规则库_折旧> _规则库_折旧;
        public IList<规则库_折旧> app规则库_折旧
        {
            get
            {
                return _规则库_折旧;
            }
            set
            {
                _规则库_折旧 = value;
            }
        }

        IList<规则库_重要参数> _规则库_重要参数;
        public IList<规则库_重要参数> app规则库_重要参数
        {
            get
            {
                return _规则库_重要参数;
            }
            set
            {
                _规则库_重要参数 = value;
            }
        }

        IList<规则库_资格认证> _规则库_资格认证;
        public IList<规则库_资格认证> app规则库_资格认证
        {
            get
            {
                return _规则库_资格认证;
            }
            set
            {
                _规则库_资格认证 = value;
            }
        }

        /// <summary>
        /// The 记录 members from here to 记录租金 follow the same pattern. A null list and an empty list
        /// stay distinct, because no getter turns null into an empty list.
        /// </summary>
        IList<记录产成品> _记录产成品;
        public IList<记录产成品> app记录产成品
        {
            get
            {
                return _记录产成品;
            }
            set
            {
                _记录产成品 = value;
            }
        }

        IList<记录厂房> _记录厂房;
        public IList<记录厂房> app记录厂房
        {
            get
            {
                return _记录厂房;
            }
            set
            {
                _记录厂房 = value;
            }
        }

        /// <summary>
        /// 记录罚分 is stored like the rest: no getter or setter adds, sums or filters entries, so any
        /// penalty totals come from whoever reads the list.
        /// </summary>
        IList<记录罚分> _记录罚分;
        public IList<记录罚分> app记录罚分
        {
            get
            {
                return _记录罚分;
            }
            set
            {
                _记录罚分 = value;
            }
        }

        IList<记录费用> _记录费用;
        public IList<记录费用> app记录费用
        {
            get
            {
                return _记录费用;
            }
            set
            {
                _记录费用 = value;
            }
        }

        IList<记录其他收支> _记录其他收支;
        public IList<记录其他收支> app记录其他收支
        {
            get
            {
                return _记录其他收支;
            }
            set
            {
                _记录其他收支 = value;
            }
        }

        /// <summary>
        /// 记录现金 keeps whatever order the caller built, because no setter here reorders items.
        /// </summary>
        IList<记录现金> _记录现金;
        public IList<记录现金> app记录现金
        {
            get
            {
                return _记录现金;
            }
            set
            {
                _记录现金 = value;
            }
        }

        IList<记录研发> _记录研发;
        public IList<记录研发> app记录研发
        {
            get
            {
                return _记录研发;
            }
            set
            {
                _记录研发 = value;
            }
        }

        IList<记录应付账款> _记录应付账款;
        public IList<记录应付账款> app记录应付账款
        {
            get
            {
                return _记录应付账款;
            }
            set
            {
                _记录应付账款 = value;
            }
        }

        IList<记录应收账款> _记录应收账款;
        public IList<记录应收账款> app记录应收账款
        {
            get
            {
                return _记录应收账款;
            }
            set
            {
                _记录应收账款 = value;
            }
        }

        IList<记录原材料> _记录原材料;
        public IList<记录原材料> app记录原材料
        {
            get
            {
                return _记录原材料;
            }
            set
            {
                _记录原材料 = value;
            }
        }

        IList<记录租金> _记录租金;
        public IList<记录租金> app记录租金
        {
            get
            {
                return _记录租金;
            }
            set
            {
                _记录租金 = value;
            }
        }

        /// <summary>
        /// 生产线规则, 生产线记录, 生产线样本 and 搜索后继生产线 are four independent fields. Setting one never refreshes
        /// the others, so a caller that needs them consistent must assign each one.
        /// </summary>
        IList<生产线规则> _生产线规则;
        public IList<生产线规则> app生产线规则
        {
            get
            {
                return _生产线规则;
            }
            set
            {
                _生产线规则 = value;
            }
        }

        IList<生产线记录> _生产线记录;
        public IList<生产线记录> app生产线记录
        {
            get
            {
                return _生产线记录;
            }
            set
            {
                _生产线记录 = value;
            }
        }

        IList<生产线样本> _生产线样本;
        public IList<生产线样本> app生产线样本
        {
            get
            {
                return _生产线样本;
            }
            set
            {
                _生产线样本 = value;
            }
        }

        IList<搜索后继生产线> _搜索后继生产线;
        public IList<搜索后继生产线> app搜索后继生产线
        {
            get
            {
                return _搜索后继生产线;
            }
            set
            {
                _搜索后继生产线 = value;
            }
        }

        /// <summary>
        /// 市场订单 and 市场预测 are plain references like every other member, and an instance holding them
        /// has no link back to the context that loaded them.
        /// </summary>
        IList<市场订单> _市场订单;
        public IList<市场订单> app市场订单
        {
            get
            {
                return _市场订单;
            }
            set
            {
                _市场订单 = value;
            }
        }

        IList<市场预测> _市场预测;
        public IList<市场预测> app市场预测
        {
            get
            {
                return _市场预测;
            }
            set
            {
                _市场预测 = value;
            }
        }

        IList<违约情况> _违约情况;
        public IList<违约情况> app违约情况
        {
            get
            {
                return _违约情况;
            }
            set
            {
                _违约情况 = value;
            }
        }

        IList<项目开发> _项目开发;
        public IList<项目开发> app项目开发
        {
            get
            {
                return _项目开发;
            }
            set
            {
                _项目开发 = value;
            }
        }

        /// <summary>
        /// Reads and writes of these fields are not synchronized, so an instance shared between
        /// threads can return a list that was replaced between two reads.
        /// </summary>
        IList<业务链> _业务链;
        public IList<业务链> app业务链
        {
            get
            {
                return _业务链;
            }
            set
            {
                _业务链 = value;
            }
        }

        /// <summary>
        /// 原材料业务 is independent of 期初_原材料业务 above, and the two can hold lists of different lengths
        /// or one can be null.
        /// </summary>
        IList<原材料业务> _原材料业务;
        public IList<原材料业务> app原材料业务
        {
            get
            {
                return _原材料业务;
            }
            set
            {
                _原材料业务 = value;
            }
        }

        IList<日志> _日志;
        public IList<日志> app日志
        {
            get
            {
                return _日志;
            }
            set
            {
                _日志 = value;
            }
        }

        /// <summary>
        /// 市场竞单秩序 is returned in the order the caller supplied, and nothing here ranks or sorts it.
        /// </summary>
        IList<市场竞单秩序> _市场竞单秩序;
        public IList<市场竞单秩序> app市场竞单秩序
        {
            get
            {
                return _市场竞单秩序;
            }
            set
            {
                _市场竞单秩序 = value;
            }
        }

        /// <summary>
        /// 市场竞单辅助 is the only member typed as a single entity rather than an IList, so it holds at
        /// most one object and cannot be enumerated like the others.
        /// </summary>
        市场竞单辅助 _市场竞单辅助;
        public 市场竞单辅助 app市场竞单辅助
        {
            get
            {
                return _市场竞单辅助;
            }
            set
            {
                _市场竞单辅助 = value;
            }
        }

        /// <summary>
        /// 市场竞单池 and 广告_竞单池排名 are separate lists. Replacing the pool does not clear or rebuild the
        /// ranking, so a caller that changes one must set the other as well.
        /// </summary>
        IList<市场竞单池> _市场竞单池;
        public IList<市场竞单池> app市场竞单池
        {
            get
            {
                return _市场竞单池;
            }
            set
            {
                _市场竞单池 = value;
            }
        }

        IList<广告_竞单池排名> _广告_竞单池排名;
        public IList<广告_竞单池排名> app广告_竞单池排名
        {
            get
            {
                return _广告_竞单池排名;
            }
            set
            {
                _广告_竞单池排名 = value;
            }
        }
    }
}
