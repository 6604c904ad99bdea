/*
 * Checks the notifications of the shared Settings.Default. A PropertyChanged handler added twice
 * is still called once, and the reported property name is the accessor's name
 * ("set_Channel1Color", or "set_Item" for the string indexer). Save, Reset and Upgrade each raise
 * their own event, and Reset is followed by a PropertyChanged named "Reset". Every handler is
 * removed in finally because the object is shared by all tests.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using CommonControls;
using Xunit;

namespace ZenroFen.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void HandlerAddedTwiceIsCalledOnceAndIndexerReachesProperties()
        {
            var names = new List<string>();
            PropertyChangedEventHandler handler = (s, e) => names.Add(e.PropertyName);
            Settings.Default.PropertyChanged += handler;
            // The second subscription of the same delegate must not add a second call, so only one
            // name is recorded.
            Settings.Default.PropertyChanged += handler;
            try
            {
                Settings.Default.Channel1Color = Color.Gold;
                Assert.Equal(new[] { "set_Channel1Color" }, names);

                // The indexer takes a property name and writes the typed property behind it.
                Settings.Default["SimDuty"] = 25f;
                Assert.Equal(25f, Settings.Default.SimDuty);
                Assert.Equal(25f, Settings.Default["SimDuty"]);
                Assert.Equal("set_Item", names[names.Count - 1]);
            }
            finally
            {
                Settings.Default.PropertyChanged -= handler;
            }
            Settings.Default.Channel1Color = Color.Red;
            // GetRange skips the first entry, the earlier set_Channel1Color. Nothing may be
            // recorded after the handler was removed.
            Assert.DoesNotContain("set_Channel1Color", names.GetRange(1, names.Count - 1));
        }

        [Fact]
        public void SaveResetAndUpgradeRaiseTheirEventsAndResetNotifiesAfterwards()
        {
            var order = new List<string>();
            System.EventHandler save = (s, e) => order.Add("save");
            System.EventHandler reset = (s, e) => order.Add("reset");
            System.EventHandler upgrade = (s, e) => order.Add("upgrade");
            PropertyChangedEventHandler changed = (s, e) => order.Add("changed:" + e.PropertyName);
            Settings.Default.SaveRequested += save;
            Settings.Default.ResetRequested += reset;
            Settings.Default.UpgradeRequested += upgrade;
            Settings.Default.PropertyChanged += changed;
            try
            {
                Settings.Default.Save();
                Settings.Default.Reset();
                Settings.Default.Upgrade();
            }
            finally
            {
                Settings.Default.SaveRequested -= save;
                Settings.Default.ResetRequested -= reset;
                Settings.Default.UpgradeRequested -= upgrade;
                Settings.Default.PropertyChanged -= changed;
            }
            // Reset's change notification comes right after its own event and before Upgrade's.
            Assert.Equal(new[] { "save", "reset", "changed:Reset", "upgrade" }, order);
        }
    }
}
