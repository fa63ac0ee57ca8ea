/*
 * Registers the running executable's name under the browser-emulation feature key in three
 * registry locations. This sets the emulation mode used by the embedded WebBrowser control.
 */
using System;

namespace ShoploClient
{
    class WebBrowserHelper
    {
        static string[] FEATURE_BROWSER_EMULATION_KEYS = new string[3]
        {
            @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION",
            @"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION",
            @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION"
        };

        static int FEATURE_BROWSER_EMULATION_VALUE = 11000;

        public static bool SetEmulationKeys()
        {
            bool ret = true;

            foreach (String key in FEATURE_BROWSER_EMULATION_KEYS)
            {
                try
                {
                    // Each key is tried independently; a failure, such as no write access to
                    // HKEY_LOCAL_MACHINE, only makes the result false.
                    Microsoft.Win32.Registry.SetValue(key, AppDomain.CurrentDomain.FriendlyName, FEATURE_BROWSER_EMULATION_VALUE);
                }
                catch
                {
                    ret = false;
                }
            }

            return ret;
        }   
    }
}
