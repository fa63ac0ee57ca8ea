/*
 * A base user control for settings, where only subclasses can assign contextSetting.
 */
using System.Windows.Forms;
using Broker.BrokerTypes;

namespace Broker.Config
{
    public class SettingBase : UserControl
    {
        public ContextSetting contextSetting { get; protected set; }
    }
}
