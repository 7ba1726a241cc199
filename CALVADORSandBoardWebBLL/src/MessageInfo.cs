/*
 * Carries one note from a sender to a receiver as plain settable data, pairing each ID with a
 * display name.
 */
using System;

namespace CALVADOR.SandBoard.Web.BLL
{
    /// <summary>
    /// 记事本信息实体
    /// </summary>
    public class MessageInfo
    {

        public string SendName
        {
            get;
            set;
        } //发布人姓名

        public string SendID
        {
            get;
            set;
        } //发布人
        public string ReceiveName
        {
            get;
            set;
        } //接收人姓名
        public string ReceiveID
        {
            get;
            set;
        } //接收人
        public string memo
        {
            get;
            set;
        } //备忘内容
        /// <summary>
        /// DateTime is a value type, so adddate is DateTime.MinValue, not null, when never set.
        /// </summary>
        public DateTime adddate
        {
            get;
            set;
        } //发布日期
        /// <summary>
        /// Stored as a string rather than a bool, and it is null when unset.
        /// </summary>
        public string ReceiveFlag
        {
            get;
            set;
        } //是否已接收

    }
}
