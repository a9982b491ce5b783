/*
 * Enumerates three bar kinds, numbered 0 to 2 in declaration order.
 */
using sw_fa_prod_selector_online.UI.Component;

namespace sw_fa_prod_selector_online.UI.Extend
{
    public enum BarType
    {
        Catogery,
        Product,
        Filter
    }
}
