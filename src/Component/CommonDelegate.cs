using System;

namespace sw_fa_prod_selector_online.UI.Component
{
    /// <summary>
    /// 分页对象自定义事件委托声明
    /// </summary>
    /// <param name="e"></param>
    public delegate void EventPagingHandler( EventArgs e);//定义委托
}
