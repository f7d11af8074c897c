/*
 * A sales-record page that narrows its date range to today at construction. Both ends are
 * DateTime.Today, so start and end are the same date with time zero.
 */
using System;
using Com.KHSYS.Forms.Salerecord;

namespace Com.App.Receipt.Forms.JXCSystem
{
    /// <summary>
    /// 销售登记（首页 "pos"）：今天的销售记录，新建即登记
    /// </summary>
    public class UCCPOSPage : UCSalerecord
    {
        public UCCPOSPage()
        {
            this.SetRange(DateTime.Today, DateTime.Today);
            this.Size = new System.Drawing.Size(777, 478);
        }
    }
}
