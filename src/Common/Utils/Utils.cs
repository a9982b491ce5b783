using sw_fa_prod_selector_online.Common.Extend;

namespace sw_fa_prod_selector_online.Common.Utils
{
    public static class ApiUtils
    {
        /// <summary>
        /// The UseScan setting: search through the scan variant of the search.
        /// </summary>
        public static bool UseScan()
        {
            return ConfigHelper.GetConfigString("UseScan") == "true";
        }
    }

    public class UserInfo
    {
        public string userId { get; set; }
    }

    public static class UserInfoUtils
    {
        public static UserInfo GetUserInfo()
        {
            return new UserInfo { userId = Cache.UserId ?? string.Empty };
        }
    }
}
