namespace sw_fa_prod_selector_online.Common.DbHelper.Entity { }
