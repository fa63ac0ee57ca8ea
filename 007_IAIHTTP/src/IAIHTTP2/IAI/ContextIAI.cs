using System;
using BrariVio;

namespace IAIHTTP2.IAI {
    /// <summary>
    /// The shop address and login of the IAI "HTTP Api" (login/password). With fromSettings the values come from
    /// the settings the IAI page stores: IAI_ShopUrl, IAI_UserName, IAI_Password (masked) and IAI_StockId
    /// ("id - name" from the warehouse list).
    /// </summary>
    public class ContextIAI {
        public string shop_url { get; set; }
        public string user_name { get; set; }
        public string password { get; set; }
        public StorePlatform storePlatform { get; set; }
        public int stock_id { get; set; }

        public ContextIAI(StorePlatform storePlatform, bool fromSettings = false) {
            if (storePlatform != StorePlatform.IAI) {
                throw new ArgumentException($"Platforma {storePlatform} nie jest obsługiwana przez IAI HTTP Api", nameof(storePlatform));
            }
            this.storePlatform = storePlatform;

            if (fromSettings) {
                shop_url = Settings.GetString("IAI_ShopUrl");
                user_name = Settings.GetString("IAI_UserName");
                password = Settings.GetStringMasked("IAI_Password");
                stock_id = Settings.GetPrefixValueInt("IAI_StockId");
            }
        }
    }
}
